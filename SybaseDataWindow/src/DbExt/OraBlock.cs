/*
 * Implements an Oracle driver block over ODP.NET. It opens or adopts a connection, binds and runs
 * stored procedures, RPC calls and parameterized statements, reads and writes LOB and RAW columns,
 * and reshapes catalog query rows into the column layouts the base block expects. The
 * parameterless constructor builds a template that holds the catalog SQL and three parallel type
 * tables. The (uint, DbBlock) constructor builds a working block that shares those tables and
 * attaches an info-message handler to the connection. For procedure calls, parameter metadata
 * comes from a per-block cache, from the argument catalog (servers before 10) or from
 * OracleCommandBuilder, and values are then bound from flat triples supplied by the caller.
 * Provider errors are caught and folded into mb_errMessage, mb_errCode and mb_return; other
 * exceptions propagate.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections;
using System.Text;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using Sybase.DataWindow.Db.Data;
using Sybase.DataWindow.Db;

namespace Sybase.DataWindow.DbExt
{
	public class OraBlock : DbBlock 
	{
		// externals that may be referenced by the driver. All system table accesses should by 
		// isolated and stored in these variables
		// include fully qualified names to the table, i.e. "sysobjects" not merely
		// "objects"
		// qualify parameter names with the string "_PB_" instead of a ":" e.g. "_PB_name"
				
		// fine points
		//
		// 1. The driver will assume that the user-id has been added to all unqualified table
		// references at position [1] in the command string.  It will substitute the internal
		//	value of "USERIDreplace" at that position, so DBADO01MM in this case 
		// 2. The table names in this group are case sensitive and are compared BEFORE the 
		//	search portion of the command is mapped to, if appropriate the lower or upper case
		// 3. Currently only one parameter, the table or query name, may be referenced in each command
		// 4. the type of the column 'description' is implied from the position of the column in the 
		//    command string. The description types are as follows:

		// cmdTables -	type, name, owner
		public static readonly string m_dummy = "dummystring";
		/// <summary>
		/// Catalog list for servers below major version 10. It returns tables and views not owned
		/// by SYS, synonyms whose target is a local table or view, and every synonym over a
		/// database link whatever its target. Each row is owner, name, type.
		/// </summary>
		static readonly string m_CCmdTables = 
			"SELECT OWNER, TABLE_NAME, TABLE_TYPE FROM SYS.ALL_CATALOG "
			+ "WHERE OWNER <> 'SYS' AND TABLE_TYPE IN ('TABLE','VIEW') " 
			+ "UNION SELECT S.OWNER, S.SYNONYM_NAME, 'SYNONYM' TABLE_TYPE "
			+ "FROM SYS.ALL_SYNONYMS S, SYS.ALL_OBJECTS O "
			+ "WHERE (S.TABLE_OWNER <> 'SYS' AND " 
			+ " O.OBJECT_NAME = S.TABLE_NAME AND " 
			+ " O.OWNER = S.TABLE_OWNER AND " 
			+ " O.OBJECT_TYPE IN ('VIEW','TABLE')" 
			+ ") UNION SELECT Q.OWNER, Q.SYNONYM_NAME, 'SYNONYM' TABLE_TYPE " 
			+ "FROM SYS.ALL_SYNONYMS Q WHERE (NVL(Q.TABLE_OWNER,'?') <> 'SYS' AND " 
			+ " Q.DB_LINK IS NOT NULL" 
			+ ")";


		/// <summary>
		/// Replaces m_CCmdTables once Connect or GetConnect sees a server major version of 10 or
		/// more. It reads ALL_TABLES and ALL_VIEWS separately so the DROPPED = 'NO' filter can keep
		/// tables in the recycle bin out of the list.
		/// </summary>
		static readonly string m_CCmdTables10g =
			"SELECT OWNER, TABLE_NAME, 'TABLE' TABLE_TYPE FROM SYS.ALL_TABLES "
			+ "WHERE OWNER <> 'SYS' AND DROPPED='NO' "
			+ " UNION SELECT OWNER, VIEW_NAME, 'VIEW' TABLE_TYPE FROM SYS.ALL_VIEWS "
			+ "WHERE OWNER <> 'SYS' "
			+ " UNION SELECT S.OWNER, S.SYNONYM_NAME, 'SYNONYM' TABLE_TYPE "
			+ "FROM SYS.ALL_SYNONYMS S, SYS.ALL_OBJECTS O "
			+ "WHERE (S.TABLE_OWNER <> 'SYS' AND " 
			+ " O.OBJECT_NAME = S.TABLE_NAME AND " 
			+ " O.OWNER = S.TABLE_OWNER AND " 
			+ " O.OBJECT_TYPE IN ('VIEW','TABLE')" 
			+ ") UNION SELECT Q.OWNER, Q.SYNONYM_NAME, 'SYNONYM' TABLE_TYPE " 
			+ "FROM SYS.ALL_SYNONYMS Q WHERE (NVL(Q.TABLE_OWNER,'?') <> 'SYS' AND " 
			+ " Q.DB_LINK IS NOT NULL" 
			+ ")";



		// cmdColumns - owner, table, name, type, width, [decimals], nulls
		static readonly string m_CCmdColumns = 
			"SELECT COLUMN_NAME, DATA_TYPE, CHAR_LENGTH, " 
			+ "DATA_PRECISION, DATA_LENGTH, DATA_SCALE, NULLABLE, DATA_DEFAULT, COLUMN_ID " 
			+ "FROM SYS.ALL_TAB_COLUMNS "
			+ "WHERE OWNER = '{0}' AND TABLE_NAME = '{1}' "
			+ "ORDER BY COLUMN_ID";

		// cmdPKey -	owner, table, column, name
		static readonly string m_CCmdPKey = 
			"SELECT C.COLUMN_NAME, N.CONSTRAINT_NAME " 
			+ "FROM SYS.ALL_CONSTRAINTS N, SYS.ALL_CONS_COLUMNS C "
			+ "WHERE N.CONSTRAINT_TYPE = 'P' AND N.OWNER = '{0}' AND N.TABLE_NAME = '{1}' " 
			+ "AND N.CONSTRAINT_NAME = C.CONSTRAINT_NAME " 
			+ "AND N.TABLE_NAME = C.TABLE_NAME AND N.OWNER = C.OWNER "
			+ "ORDER BY N.CONSTRAINT_NAME, C.POSITION";


		// cmdFKeys - primaryOwner, primaryTable, column, Name, keyNbr, updateRule
		static readonly string m_CCmdFKeys = 
			"SELECT P.OWNER, P.TABLE_NAME, C.COLUMN_NAME, " 
			+ "C.POSITION, F.DELETE_RULE, F.CONSTRAINT_NAME " 
			+ "FROM SYS.ALL_CONSTRAINTS F, SYS.ALL_CONS_COLUMNS C, SYS.ALL_CONSTRAINTS P "
			+ "WHERE F.OWNER = '{0}' AND F.TABLE_NAME = '{1}' AND " 
			+ "F.CONSTRAINT_TYPE = 'R' AND C.CONSTRAINT_NAME = F.CONSTRAINT_NAME AND "
			+ "C.OWNER = '{0}' AND C.TABLE_NAME = '{1}'  AND P.OWNER = F.R_OWNER AND " 
			+ "P.CONSTRAINT_NAME = F.R_CONSTRAINT_NAME " 
			+ "ORDER BY F.CONSTRAINT_NAME, C.POSITION";

		// cmdFKeys1 - FK_FOwner, FK_FTable, KeyNbr
		static readonly string m_CCmdFKeys1 = 
			"SELECT F.OWNER, F.TABLE_NAME, 1 FROM SYS.ALL_CONSTRAINTS P, " 
			+ "SYS.ALL_CONSTRAINTS F "
			+ " WHERE P.OWNER = '{0}' AND P.TABLE_NAME  = '{1}' AND "
			+ "P.CONSTRAINT_TYPE = 'P' AND "
			+ "F.R_CONSTRAINT_NAME = P.CONSTRAINT_NAME AND F.CONSTRAINT_TYPE = 'R'";

		// cmdIndexes -	tableName, uniqueTable, indexOwner, Name, KeyNbr, Description
		static readonly string m_CCmdIndexes = 
			"SELECT X.TABLE_NAME, X.UNIQUENESS, X.OWNER, X.INDEX_NAME, "
			+ "C.COLUMN_POSITION, C.COLUMN_NAME FROM SYS.ALL_INDEXES X , SYS.ALL_IND_COLUMNS C " 
			+ "WHERE X.TABLE_OWNER = '{0}' AND X.TABLE_NAME = '{1}' " 
			+ "AND X.TABLE_OWNER = C.TABLE_OWNER "
			+ "AND X.TABLE_NAME = C.TABLE_NAME "
			+ "AND X.INDEX_NAME = C.INDEX_NAME "
			+ "ORDER BY  X.INDEX_NAME, C.COLUMN_POSITION";

		// cmdPKName -	primary key name
		static readonly string m_CCmdPKName = 
			"SELECT CONSTRAINT_NAME FROM SYS.ALL_CONSTRAINTS " 
			+ "WHERE CONSTRAINT_TYPE = 'P' AND OWNER = '{0}' AND TABLE_NAME = '{1}'";

		// cmdProcs - owner, name, type
		static readonly string m_CCmdProcs =
			 "SELECT OWNER, OBJECT_NAME, OBJECT_TYPE FROM SYS.ALL_OBJECTS "
			 + "WHERE STATUS = 'VALID' AND (OBJECT_TYPE = 'PROCEDURE' OR OBJECT_TYPE = 'FUNCTION' "
			 + ") "
			 + "UNION SELECT DISTINCT OWNER, "
			 + "PACKAGE_NAME||'.'||OBJECT_NAME, 'PACKAGE' FROM SYS.ALL_ARGUMENTS " 
			 + "WHERE OWNER <> 'SYS' AND PACKAGE_NAME IS NOT NULL " 
			 + " AND OBJECT_ID IN (SELECT OBJECT_ID FROM SYS.ALL_OBJECTS WHERE STATUS = 'VALID' "
			 + "AND OBJECT_TYPE = 'PACKAGE' "
			 + "AND OWNER <> 'SYS')";

		// cmdProcParms -	name, 0, type, width, [decimals], nulls, Proc_Parm_Number
		static readonly string m_CCmdProcParms = 
			"SELECT A.ARGUMENT_NAME, A.IN_OUT, A.DATA_TYPE, A.DATA_PRECISION, A.DATA_LENGTH, "
			+ "A.DATA_SCALE, A.POSITION, A.DATA_LEVEL "
			+ "FROM SYS.ALL_ARGUMENTS A, SYS.ALL_OBJECTS O  "
			+ "WHERE A.OWNER = '{0}' AND A.OBJECT_NAME = '{1}' AND A.DATA_LEVEL < 2 " 
			+ "AND A.OBJECT_ID = O.OBJECT_ID AND (O.OBJECT_TYPE = 'PROCEDURE' OR "
			+ "O.OBJECT_TYPE = 'FUNCTION') ORDER BY A.SEQUENCE";

		/// <summary>
		/// Package variant of the argument query: {0} is the owner, {1} the member name and {2} the
		/// package name, joined to a PACKAGE object. GetSPParmInfo picks it for two-part names
		/// whose first part is not the current user, and for three-part names.
		/// </summary>
		static readonly string m_CCmdProcParms1=
			"SELECT A.ARGUMENT_NAME, A.IN_OUT, A.DATA_TYPE, A.DATA_PRECISION, A.DATA_LENGTH, "
			+ "A.DATA_SCALE, A.POSITION, A.DATA_LEVEL "
			+ "FROM SYS.ALL_ARGUMENTS A, SYS.ALL_OBJECTS O  "
			+ "WHERE A.OWNER = '{0}' AND A.OBJECT_NAME = '{1}' "
			+ "AND A.PACKAGE_NAME = '{2}' AND A.DATA_LEVEL < 2 " 
			+ "AND A.OBJECT_ID = O.OBJECT_ID AND O.OBJECT_TYPE = 'PACKAGE' "
			+ "ORDER BY A.SEQUENCE";

		// cmdAssignedTable - tablename [owner, name, type, width, [decimals], nulls, identity]
		static readonly string m_CCmdAssignedTable = 
			"SELECT T.OWNER, T.TABLE_NAME, T.TABLE_TYPE FROM SYS.ALL_CATALOG T "
			+ "WHERE T.TABLE_TYPE IN ('TABLE','VIEW') AND T.OWNER = '{0}' AND T.TABLE_NAME = '{1}' " 
			+ "UNION SELECT S.OWNER, S.SYNONYM_NAME, 'SYNONYM' TABLE_TYPE "
			+ "FROM SYS.ALL_SYNONYMS S WHERE  S.OWNER = '{0}' AND S.SYNONYM_NAME = '{1}'";

		/// <summary>
		/// Fetch sizes in bytes, chosen by SetFetchBuffer from the estimated row size: up to 1000
		/// bytes per row gets the minimum, up to 5000 the default, anything larger the maximum.
		/// </summary>
		private const int MINFETCHBUFFER = 300000;
		private const int DEFFETCHBUFFER = 640000;
		private const int MAXFETCHBUFFER = 1280000;
		/// <summary>
		/// Size given to LONG and LONG RAW parameters declared smaller than this. It is also the
		/// width reported for LONG procedure arguments that have no length in the catalog.
		/// </summary>
		private const int LONGSIZE = 32500;

		/// <summary>
		/// Constructor and State functions
		/// </summary>

		// Oracle Client types 

		private OracleDbType[] m_dbTypes;

		// Type names of Oracle Client types 

		private string[] m_typeName;

		// PBADOTYPE to OracleClient types
		private const int m_CTypes = 26;
		/// <summary>
		/// m_TypeAll sizes the three type tables. m_CTypes, just above, limits the type-code
		/// searches to the leading entries, so the two entries after it (ROWID and FLOAT) can only
		/// be reached by name through TypeNameToOracleType.
		/// </summary>
		private const int m_TypeAll = 28;
		private const string m_SYNONYM = "SYNONYM";

		/// <summary>
		/// Builds the template block: selects the Oracle driver, fills the type tables and installs
		/// the pre-10 catalog queries. Connect and GetConnect later switch to the 10g table list
		/// when the server is newer.
		/// </summary>
		public OraBlock() 
		{
			mb_driver = DbDrivers.OraClientDriver;

			InitialTypeMap();

			mb_cmdTables  = m_CCmdTables;
			mb_cmdAssignedTable  = m_CCmdAssignedTable;
			mb_cmdColumns  = m_CCmdColumns;
			mb_cmdProcs  = m_CCmdProcs;
			mb_cmdPKey  = m_CCmdPKey;
			mb_cmdFKeys  = m_CCmdFKeys;
			mb_cmdFKeys1  = m_CCmdFKeys1;
			mb_cmdIndexes  = m_CCmdIndexes;
			mb_cmdProcParms  = m_CCmdProcParms;
			mb_cmdProcParms1  = m_CCmdProcParms1;
			mb_cmdPKName = m_CCmdPKName;
					
		}

		/// <summary>
		/// Builds a working block from a template, which must be an OraBlock. The type tables are
		/// shared by reference, not copied, so InitialTypeMap runs only for the template.
		/// </summary>
		public OraBlock(uint id, DbBlock blk) : base(id, blk)
		{
			OraBlock temp = blk as OraBlock;
			if (temp == null)
			{
				throw new System.Exception("Wrong command block object, expect OraBlock type"); 
			}

			m_dbTypes = temp.m_dbTypes;
            m_typeName = temp.m_typeName;

			// The base constructor has already run, so mb_iCnn must hold an OracleConnection here
			// or this cast throws. The delegate is kept in m_InfoMessage so Disconnect can detach
			// the same one.
			m_InfoMessage = new OracleInfoMessageEventHandler(OnInfoMessage);
			((OracleConnection)mb_iCnn).InfoMessage += m_InfoMessage;
		}

		/// <summary>
		/// Each of the second constructor, Connect and GetConnect assigns a new delegate here and
		/// subscribes it to the connection.
		/// </summary>
		private event OracleInfoMessageEventHandler m_InfoMessage = null;

		/// <summary>
		/// Turns provider info messages into a warning. Each error's index, source, message and
		/// number is appended to any text already in mb_warningMessage, mb_errCode ends as the last
		/// error's number, and mb_return becomes DbWarning in every case.
		/// </summary>
		protected void OnInfoMessage(object sender, OracleInfoMessageEventArgs args)
		{
			// An empty collection has no per-error detail, so the collection's own string and code
			// 1 are stored instead.
			if (args.Errors.Count == 0) 
			{
				mb_warningMessage = args.Errors.ToString();
				mb_errCode = 1;
			}
			else 
			{
				for (int i = 0; i < args.Errors.Count; i++) 
				{
					mb_warningMessage = mb_warningMessage + "Index #" + i + " Source: " + args.Errors[i].Source +
						" Message: " + args.Errors[i].Message + " Number: " + args.Errors[i].Number + " ";
					mb_errCode = args.Errors[i].Number;
				}
			}
			mb_return = DbReturn.DbWarning;
		}	
		#region Required overrides for Driver functions

		/// <summary>
		/// input holds, in order: connection string, isolation level, command timeout, user name or
		/// null, and stored-procedure cache size. Only OracleException is caught and recorded
		/// through ProcessError. Failed casts or conversions, and a missing user name, propagate to
		/// the caller.
		/// </summary>
		public override void Connect(Object[] input, out Dbms dbms, out DBVersion dbVer, out string user)
		{
			ClearErrors();

			mb_dbms = Dbms.OraDB;
			dbms = Dbms.OraDB;
			dbVer = DBVersion.OraClient_ODP;
			user = null;

			try
			{	
				mb_iCnn = new OracleConnection();
				// The handler is attached before Open, so info messages raised while opening are
				// also captured.
				m_InfoMessage = new OracleInfoMessageEventHandler(OnInfoMessage);
				((OracleConnection)mb_iCnn).InfoMessage += m_InfoMessage;
				mb_iCnn.ConnectionString = (string) input[0];
				mb_iCnn.Open();

				// set the pb isolation level to known level
				mb_isoLevel = GetSysIsolation((IsoLevel) input[1]);
				// set to unspecified for cases that don't work with default in .NET
				if(mb_isoLevel != IsolationLevel.ReadCommitted 
					&& mb_isoLevel != IsolationLevel.Serializable && mb_isoLevel != IsolationLevel.Unspecified)
				{
					// Only ReadCommitted and Serializable are passed on. Any other level mapped
					// from the caller's code is downgraded to Unspecified.
					mb_isoLevel = IsolationLevel.Unspecified;
				}

				mb_iCmdTimeOut = Convert.ToInt32(input[2]);
				string[] vers = ((OracleConnection)mb_iCnn).ServerVersion.Split('.');
				int iVer = Convert.ToInt32(vers[0]);
				if (iVer < 10)
				{
					dbVer = DBVersion.OraClient_ODP;
				}
				else
				{
					dbVer = DBVersion.OraClient_ODP_10G;
					mb_cmdTables = m_CCmdTables10g;
				}
				mb_version = dbVer;
				if (input[3] != null)
				{
					// A supplied user name is upper-cased so it compares equal to the upper-case
					// owner names the catalog holds for unquoted identifiers, and to the name
					// parts tested in GetSPParmInfo.
					mb_user = ((string)input[3]).ToUpper();
				}
				else
				{
					// With no name supplied, the current user is looked up. A null result aborts
					// the connect because the catalog queries and GetSPParmInfo need an owner.
					GetDBUserName();
					if (mb_user == null)
					{
						throw new System.Exception("Failed to get current user name.");
					}
				}

				user = mb_user;
				// A value of zero or less turns the procedure parameter cache off, since
				// PutSPParms and GetSPParms both return early then.
				mb_iSPCache = Convert.ToInt32(input[4]);
			}
			catch (OracleException e)
			{
				ProcessError(e);
			}
		}

		/// <summary>
		/// Adopts a connection or transaction registered elsewhere; input holds the sharing key,
		/// the command timeout and the cache size. Unlike Connect it has no catch, so provider
		/// errors propagate. The user name is always looked up, never supplied.
		/// </summary>
		public override void GetConnect(Object[] input, out Dbms dbms, out DBVersion dbVer, out string user)
		{
			ClearErrors();

			mb_dbms = Dbms.OraDB;
			dbms = Dbms.OraDB;
			dbVer = DBVersion.OraClient_ODP;
			user = null;

			object sharingObj =	Sybase.DataWindow.Db.Sharing.GetSharingObject((int)input[0]);
		
			// The shared object may be a connection, in which case no transaction is recorded. It
			// may instead be a transaction, which stays in mb_iTrans while its connection is used.
			mb_iCnn = sharingObj as IDbConnection;
			if(mb_iCnn != null)
			{
				mb_iTrans.transaction = null;
			}
			else
			{
				mb_iTrans.transaction = sharingObj as IDbTransaction;
				if(mb_iTrans.transaction != null)
				{
					mb_iCnn = mb_iTrans.transaction.Connection;
				}				
				else
				{
					mb_iCnn = null;
					throw new System.Exception("Wrong object was sent to pbado.");
				}
			}

			m_InfoMessage = new OracleInfoMessageEventHandler(OnInfoMessage);
			((OracleConnection)mb_iCnn).InfoMessage += m_InfoMessage;
			mb_iCmdTimeOut = Convert.ToInt32(input[1]);

			string[] vers = ((OracleConnection)mb_iCnn).ServerVersion.Split('.');
			int iVer = Convert.ToInt32(vers[0]);
			if (iVer < 10)
			{
				dbVer = DBVersion.OraClient_ODP;
			}
			else
			{
				dbVer = DBVersion.OraClient_ODP_10G;
				mb_cmdTables = m_CCmdTables10g;
			}
			mb_version = dbVer;

			GetDBUserName();
			if (mb_user == null)
			{
				throw new System.Exception("Failed to get current user name.");
			}
			user = mb_user;

			mb_iSPCache = Convert.ToInt32(input[2]);

			// Marks the connection as borrowed, so Disconnect drops the reference instead of
			// closing it.
			mb_bShared = true;
		}

		/// <summary>
		/// Runs a stored procedure through ExecuteReader and returns its rows. It reports output
		/// parameters through parmInfo and mb_spOutParmIndex for later reading. parameters is a
		/// flat list of triples: name, use flag, value. A first triple with flag 100 switches to
		/// positional (RPC) binding. Otherwise flag 2 asks for the return value, flag 1 marks an
		/// output matched by name, and other flags an input matched by name.
		/// </summary>
		public override void ExecuteProcedure(string procName, Object[] parameters, int iRst, out Object[] parmInfo, out int fields, out Object[] datas)
		{
			int index = 0;
			ArrayList tempinfo = null;
			ArrayList outIndex = null;
			OracleParameter spParm = null;

			fields = 0;
			datas = null;
			mb_schemaTable = null;
			mb_colLenArray = null;
			parmInfo = null;
			mb_spOutParmIndex = null;

			bool bFirstOne = true;
			bool bRpc = false;
			bool bNoValue = false;
			bool bAll = false;

			// Earlier error state is cleared only when the previous call did not end in DbOk; the
			// other entry points follow the same rule.
			if (mb_return != DbReturn.DbOk)
			{
				ClearErrors();
			}

			try 
			{
				CreateCommand(procName);
				mb_iCommand.CommandType = CommandType.StoredProcedure;

				// get procedure parameter informations.
				if (!GetSPParms())
				{
					// On a cache miss, servers before 10 read parameter metadata from the argument
					// catalog through GetSPParmInfo, and newer ones ask the provider through
					// DeriveParameters. The result is cached when caching is on.
					if (mb_version == DBVersion.OraClient_ODP)
					{
						GetSPParmInfo(procName, out tempinfo);
						if (tempinfo != null) 
						{
							for (int i = 0; i < tempinfo.Count; i++)
							{
								mb_iCommand.Parameters.Add(tempinfo[i]);
							}

							tempinfo.Clear();
						}
					}
					else
					{
						OracleCommandBuilder.DeriveParameters((OracleCommand)mb_iCommand);
					}

					if (mb_iSPCache > 0) 
					{
						PutSPParms();
					}
				}

				// A procedure that reports no parameters cannot take caller values, so any list at
				// all is rejected. With a null list, a parameterless procedure still runs.
				if ((mb_iCommand.Parameters.Count == 0) && (parameters != null))
				{
					throw (new System.Exception("Procedure " + procName + " has not parameters or does not exist."));
				}

				// ain't nobody said this is pretty.  Basically, Powerbuilder passes all of the params in one stream.
				// Cursors are ignored, procedures which have no inputs but may have multiple return values are coded
				// with one pass thru with the Position 1 flag defining the return value, then three representing the IN/OUT return
				int ii = 0;
				string paramName = null;
				int useFlags = 0;
				object colWidth = null;
				object paramType = null;

				tempinfo = new ArrayList();
				outIndex = new ArrayList();

				// With no caller list, binding is positional and bAll suppresses input binding, so
				// only output and return slots are prepared and recorded.
				if (parameters == null)
				{
					bRpc = true;
					bAll = true;
				}

				for (index = 0; index < mb_iCommand.Parameters.Count; index++)
				{
					// Ref cursor parameters consume no triple; their rows come back through the
					// reader.
					spParm = (OracleParameter)mb_iCommand.Parameters[index]; 
					if (spParm.OracleDbType == OracleDbType.RefCursor)
					{
						continue;
					}

					// A new triple is taken only after the previous name was consumed and
					// paramName reset to null. In name-matching mode, an unmatched name stays
					// pending while later parameters are checked against it.
					if (parameters != null && paramName == null)
					{
						if (ii < parameters.Length)
						{
							paramName = parameters[ii] as string;
							if (paramName == null)
							{
								paramName = string.Empty;
							}
							else
							{
								paramName = paramName.ToUpper();
							}
							ii++;
							useFlags = Convert.ToInt32(parameters[ii]);
							ii++;
							colWidth = parameters[ii];
							ii++;

							// if the first parm is for RETURN_VALUE
							// all parameters should be rpc parameters
							if (bFirstOne)
							{
								bFirstOne = false;
								// Flag 100 on the first triple means positional binding. If that
								// triple also carries a name, inputs are matched by name across
								// the whole list (bNoValue) instead of taken in order.
								if (useFlags == 100)
								{
									bRpc = true;
									if (paramName != string.Empty)
									{
										bNoValue = true;
									}
								}
							}
						}
						else if (!bRpc)
						{
							// When the triples run out in name-matching mode, the remaining
							// procedure parameters are left unbound.
							break;
						}
						else
						{
							// In positional mode, running out of triples only stops input binding;
							// outputs that follow are still recorded.
							bAll = true;
						}
					}

					if (bRpc)
					{
						// Positional mode records every return, output and in-out parameter as
						// three tempinfo entries: name (RETURN_VALUE for the return slot), mapped
						// type and size. Its index goes into outIndex.
						if (spParm.Direction == ParameterDirection.ReturnValue || spParm.Direction == ParameterDirection.InputOutput ||
							spParm.Direction == ParameterDirection.Output)
						{
							spParm.Value = null;
							if (spParm.OracleDbType == OracleDbType.Long && spParm.Size < LONGSIZE)
							{
								spParm.Size = LONGSIZE;
							}
							paramType = spParm.OracleDbType;
							DbTypeToPBADOType(ref paramType);

							if (spParm.Direction == ParameterDirection.ReturnValue)
							{
								tempinfo.Add("RETURN_VALUE");
							}
							else
							{
								tempinfo.Add(spParm.ParameterName);
							}
							tempinfo.Add(paramType);
							tempinfo.Add(spParm.Size);
							outIndex.Add(index);

							// Before version 10, a NUMBER with no precision or scale is rebound as
							// a string of size 40, so its value comes back as text.
							if (mb_version == DBVersion.OraClient_ODP && spParm.OracleDbType == OracleDbType.Decimal 
								&& spParm.Precision == 0 && spParm.Scale == 0)
							{
								spParm.DbType = DbType.String;
								spParm.Size = 40;
							}
						}

						if (spParm.Direction != ParameterDirection.ReturnValue && spParm.Direction != ParameterDirection.Output &&
							!bAll)
						{
							if (!bNoValue)
							{
								SetParmValue(spParm, colWidth, true);
								// Zeroing the consumed triple's flag marks it as used for the
								// leftover check after the loop. ii - 2 is the flag slot of the
								// triple just read: a triple at 3, 4, 5 leaves ii at 6, giving
								// slot 4.
								parameters[ii - 2] = 0;
								paramName = null;
							}
							else
							{
								// Name matching scans all triples for one with a non-zero flag and
								// this parameter's name. An input with no such triple stays
								// unbound.
								for (int n = 0; n < parameters.Length; )
								{
									paramName = Convert.ToString(parameters[n]).ToUpper();
									n++;
									useFlags = Convert.ToInt32(parameters[n]);
									n++;
									colWidth = parameters[n];
									n++;
									if (useFlags != 0 && spParm.ParameterName.Equals(paramName))
									{
										SetParmValue(spParm, colWidth, true);
										parameters[n - 2] = 0;
										break;
									}
								}
							}
						}
					}
					else if (useFlags == 2)
					{
						// Flag 2 binds the return slot. Here tempinfo gets only type and size,
						// without a name, unlike positional mode.
						if (spParm.Direction == ParameterDirection.ReturnValue)
						{
							spParm.Value = null;
							if (spParm.OracleDbType == OracleDbType.Long && spParm.Size < LONGSIZE)
							{
								spParm.Size = LONGSIZE;
							}
							paramType = spParm.OracleDbType;
							DbTypeToPBADOType(ref paramType);

							tempinfo.Add(paramType);
							tempinfo.Add(spParm.Size);
							paramName = null;
							outIndex.Add(index);

							if (mb_version == DBVersion.OraClient_ODP && spParm.OracleDbType == OracleDbType.Decimal 
								&& spParm.Precision == 0 && spParm.Scale == 0)
							{
								spParm.DbType = DbType.String;
								spParm.Size = 40;
							}
						}
						else
						{
							throw (new System.Exception("Procedure " + procName + " has no Return Value.")); 
						}
					}
					else if (spParm.ParameterName != null && spParm.ParameterName.Equals(paramName))
					{
						// Flag 1 with a matching name records the parameter as an output. In-out
						// parameters also receive the caller's value, and pure outputs are
						// cleared.
						if (useFlags == 1)
						{
							paramType = spParm.OracleDbType;
							DbTypeToPBADOType(ref paramType);
							tempinfo.Add(paramType);
							tempinfo.Add(spParm.Size);
							outIndex.Add(index);
							if (mb_version == DBVersion.OraClient_ODP && spParm.OracleDbType == OracleDbType.Decimal 
								&& spParm.Precision == 0 && spParm.Scale == 0)
							{
								spParm.DbType = DbType.String;
								spParm.Size = 40;
							}

							if (spParm.Direction == ParameterDirection.Input)
							{
								throw new System.Exception(spParm.ParameterName + " is declared by PB as OUTPUT but it is not defined as OUTPUT in the procedure.");
							}

							if (spParm.Direction == ParameterDirection.InputOutput)
							{
								SetParmValue(spParm, colWidth, true);
							}
							else
							{
								spParm.Value = null;
							}
							if (spParm.OracleDbType == OracleDbType.Long && spParm.Size < LONGSIZE)
							{
								spParm.Size = LONGSIZE;
							}
						}
						else if (spParm.Direction != ParameterDirection.Output)
						{
							SetParmValue(spParm, colWidth, true);
						}
						else
						{
							spParm.Value = null;
						}
						paramName = null;
					}
				} // end for

				// In name-matching mode, a name still pending after all parameters were visited
				// belongs to no parameter of the procedure.
				if (!bRpc && paramName != null)
				{
					throw new System.Exception(paramName + " is not a parameter of procedure " + procName);
				}

				// In positional mode every triple must have been used. Any flag still non-zero
				// means a value found no slot, and the error names it when it has a name.
				if (bRpc && parameters != null)
				{
					//We have other parameters to bind, but from pb it was RPC.
					for (int n = 0; n < parameters.Length; )
					{
						paramName = parameters[n] as string; 
						if (paramName != null)
						{
							paramName = paramName.ToUpper();
						}
						n++;
						useFlags = Convert.ToInt32(parameters[n]);
						n++;
						n++;
 						if (useFlags != 0)
						{
							if (paramName != null)
							{
								throw new System.Exception(paramName + " is not a parameter of procedure " + procName + ".");
							}
							else
							{
								throw new System.Exception("Too many input values.");
							}
						}							
					}
				}

				// Rows go through ProcessReader with the caller's result-set number iRst. Outputs
				// are not read here; only their positions are kept in mb_spOutParmIndex.
				mb_iReader = mb_iCommand.ExecuteReader();
				// process data
				fields = ProcessReader(true, iRst, out datas);

				if (tempinfo != null && tempinfo.Count > 0)
				{
					parmInfo = tempinfo.ToArray();
				}

				if (outIndex != null && outIndex.Count > 0)
				{
					mb_spOutParmIndex = outIndex.ToArray();
				}
			}
			catch (OracleException e)
			{
				ProcessError(e);
			}
		}

		/// <summary>
		/// Executes a procedure with ExecuteNonQuery and returns its output values. paramsInfo is a
		/// flat list of triples: property (2 return value, 1 output, other input), the caller's
		/// type code used to convert outputs, and the value. For PL/SQL associative arrays the
		/// value is an object array. The name is upper-cased before lookup, and a null list runs
		/// the procedure with nothing bound.
		/// </summary>
		public override void RpcExecute(string name, Object[] paramsInfo, out Object[] values, out int iNumber)
		{
			OracleParameter spParm;
			int index = 0;
			object data;
			object[] parmArray = null;
			int property;
			PBADOTYPE paramType;
			ArrayList outIndex = null;
			ArrayList outType = null;

			values = null;
			iNumber = 0;

			if (mb_return != DbReturn.DbOk)
			{
				ClearErrors();
			}

			try 
			{
				name = name.ToUpper();
				CreateCommand(name);
				mb_iCommand.CommandType = CommandType.StoredProcedure;

				if (paramsInfo != null)
				{
					// get procedure parameter informations.
					if (!GetSPParms())
					{
						if (mb_version == DBVersion.OraClient_ODP)
						{
							ArrayList oraParms;
							GetSPParmInfo(name, out oraParms);
							if (oraParms != null) 
							{
								for (int i = 0; i < oraParms.Count; i++)
								{
									mb_iCommand.Parameters.Add(oraParms[i]);
								}

								oraParms.Clear();
							}
						}
						else
						{
							OracleCommandBuilder.DeriveParameters((OracleCommand)mb_iCommand);
						}

						if (mb_iSPCache > 0) 
						{
							PutSPParms();
						}
					}

					if (mb_iCommand.Parameters.Count == 0)
					{
						throw (new System.Exception("Procedure " + name + " has not parameters or does not exist."));
					}

					outIndex = new ArrayList();
					outType = new ArrayList();

					for (int pb = 0; pb < mb_iCommand.Parameters.Count; pb++)
					{
						spParm = (OracleParameter)mb_iCommand.Parameters[pb];
						// Ref cursor parameters take no triple.
						if (spParm.OracleDbType == OracleDbType.RefCursor)
						{
							continue;
						}

						// When the triples run out before the parameters, the rest stay unbound.
						if (index >= paramsInfo.Length)
						{
							break;
						}

						//data type flag
						property = Convert.ToInt32(paramsInfo[index]);
						index++;
						paramType = (PBADOTYPE)Convert.ToInt32(paramsInfo[index]);
						index++;

						//parameter data or data array
						data = paramsInfo[index];
						index++;

						parmArray = null;
						// Associative-array parameters need an object array as data. A non-array
						// is accepted only for the return slot, and only when property is not 2.
						if (spParm.CollectionType == OracleCollectionType.PLSQLAssociativeArray)
						{
							parmArray = data as object[];
							if (parmArray == null)
							{
								if (spParm.Direction == ParameterDirection.ReturnValue)
								{
									if (property == 2)
									{
										throw new Exception("The Return Value is PL/SQL Associative Array."); 
									}
								}
								else
								{
									throw new Exception("The Parm" + pb + " is PL/SQL Associative Array."); 
								}
							}
						}

						if (property == 2)
						{
							if (spParm.Direction != ParameterDirection.ReturnValue)
							{
								throw (new System.Exception("Procedure " + name + " has no Return Value.")); 
							}
						
							spParm.Value = null;
							if (spParm.OracleDbType == OracleDbType.Long && spParm.Size < LONGSIZE)
							{
								spParm.Size = LONGSIZE;
							}

							// For an array return slot, the supplied array only sizes the output
							// buffers.
							if (parmArray != null)
							{
								SetOutArrayParmProperty(spParm, parmArray);
							}

							outIndex.Add(pb);
							outType.Add(paramType);

							if (mb_version == DBVersion.OraClient_ODP && spParm.OracleDbType == OracleDbType.Decimal 
								&& spParm.Precision == 0 && spParm.Scale == 0)
							{
								spParm.DbType = DbType.String;
								spParm.Size = 40;
							}
						}
						else if (spParm.Direction != ParameterDirection.ReturnValue)
						{
							if (property == 1)
							{
								if (spParm.Direction != ParameterDirection.InputOutput && spParm.Direction != ParameterDirection.Output)
								{
									// index has already moved past the current triple, so index /
									// 3 is its 1-based number. The second triple leaves index at
									// 6, giving 2.
									throw new System.Exception("Parameter  " + (index / 3) 
										+ " is declared as OUTPUT by PB RPC but it is not defined as OUTPUT in the procedure.");
								}

								if (spParm.OracleDbType == OracleDbType.Long && spParm.Size < LONGSIZE)
								{
									spParm.Size = LONGSIZE;
								}
								if (spParm.CollectionType != OracleCollectionType.PLSQLAssociativeArray && mb_version == DBVersion.OraClient_ODP && spParm.OracleDbType == OracleDbType.Decimal 
									&& spParm.Precision == 0 && spParm.Scale == 0)
								{
									spParm.DbType = DbType.String;
									spParm.Size = 40;
								}

								if (spParm.Direction == ParameterDirection.InputOutput)
								{
									if (parmArray != null)
									{
										SetArrayParmValue(spParm, parmArray);
									}
									else
									{
										SetParmValue(spParm, data, true);
									}
								}
								else
								{
									spParm.Value = null;
									if (parmArray != null)
									{
										SetOutArrayParmProperty(spParm, parmArray);
									}
								}
								outIndex.Add(pb);
								outType.Add(paramType);
							}
							else if (spParm.Direction != ParameterDirection.Output)
							{
								if (parmArray != null)
								{
									SetArrayParmValue(spParm, parmArray);
								}
								else
								{
									SetParmValue(spParm, data, true);
								}
							}
							else
							{
								spParm.Value = null;
								if (parmArray != null)
								{
									SetOutArrayParmProperty(spParm, parmArray);
								}
							}
						} 
					}

					//Check if params are more than command actual parameters.
					if (index < paramsInfo.Length)
					{
						// If index is still below the length, triples were left over after the
						// last parameter was handled.
						throw new Exception("Provided parameters are more than expected.");
					}
				}

				iNumber = mb_iCommand.ExecuteNonQuery();
				// ExecuteNonQuery reports -1 when no row count applies, as for a procedure call;
				// the caller gets 1 instead.
				if (iNumber == -1)
				{
					iNumber = 1;
				}

				if (paramsInfo != null)
				{
					ArrayList tmpSPOutputs = new ArrayList();

					// Outputs are read back in parameter order, each converted to the caller's
					// type code. Arrays go through GetSPOutArrayParmValue, and LOB values are
					// first replaced by their content through AdjustSPOutParmValue.
					for (int n = 0; n < outIndex.Count; n++)
					{
						index = (int)outIndex[n];
						paramType = (PBADOTYPE)outType[n];
						spParm = (OracleParameter)mb_iCommand.Parameters[index];

						//Value(s) from input/output parameter(s) or array or return value
						if (spParm.CollectionType == OracleCollectionType.PLSQLAssociativeArray)
						{
							GetSPOutArrayParmValue(paramType, spParm.Value, tmpSPOutputs);
						}
						else
						{
							if (spParm.OracleDbType == OracleDbType.Blob || spParm.OracleDbType == OracleDbType.NClob 
								|| spParm.OracleDbType == OracleDbType.BFile 
								|| spParm.OracleDbType == OracleDbType.Clob)
							{
								AdjustSPOutParmValue(paramType, spParm);
							}
							GetSPOutParmValue(paramType, spParm.Value, tmpSPOutputs);
						}
					}

					if (tmpSPOutputs.Count > 0)
					{
						values = tmpSPOutputs.ToArray();
					}
				}
			}
			catch (OracleException e)
			{
				ProcessError(e);
			}
		}

		/// <summary>
		/// Converts one caller value to the parameter's provider type and stores it. flag is true
		/// for procedure parameters, which keep their declared sizes. It is false for statement
		/// parameters from ExecuteWithParms, whose size and scale are derived from the value. Null
		/// or DBNull binds DBNull, with size 1 on the statement path.
		/// </summary>
		private void SetParmValue(OracleParameter spParm, Object data, bool flag)
		{
			if (data == null || data == DBNull.Value)
			{
				spParm.Value = DBNull.Value;
				if (!flag)
				{
					spParm.Size = 1;
				}
				return;
			}

			switch (spParm.OracleDbType)
			{
				case OracleDbType.Date:
				case OracleDbType.TimeStamp:
				case OracleDbType.TimeStampLTZ:
				case OracleDbType.TimeStampTZ:
					// Date and timestamp values must arrive as strings in an invariant-culture
					// form; any other object fails the cast.
					spParm.Value = DateTime.Parse((string)data, CultureInfo.InvariantCulture);
					break;
				case OracleDbType.Decimal:
					{
						string strData = data as string;
						// Exponent notation goes through double first, so "1.5E3" becomes 1500.
						// Plain strings and numbers convert straight to decimal.
						if (strData != null && 	(strData.IndexOf('E') != -1 || strData.IndexOf('e') != -1))
						{
							double temp = Convert.ToDouble(data, CultureInfo.InvariantCulture);
							spParm.Value = Convert.ToDecimal(temp, CultureInfo.InvariantCulture);
						}
						else
						{
							spParm.Value = Convert.ToDecimal(data, CultureInfo.InvariantCulture);
						}

						if (!flag && strData != null)
						{
							// On the statement path, the scale is the number of digits after the
							// point. In "12.345" the point is at 2 in a 6-character string, so the
							// scale is 6 - 2 - 1 = 3.
							int i = strData.IndexOf('.');
							if (i != -1)
							{
								spParm.Scale = (byte)(strData.Length - i - 1);
							}
						}
						else
						{
							// A procedure NUMBER with no declared precision or scale gets
							// precision 30, plus a scale from the string when it has a point.
							if (spParm.Scale == 0 && spParm.Precision == 0)
							{
								spParm.Precision = (byte)30;
								if (strData != null && strData.IndexOf('.') != -1)
								{
									int i = strData.IndexOf('.');
									spParm.Scale = (byte)(strData.Length - i - 1);
								}
							}
						}
						break;
					}
				case OracleDbType.Byte:
					{
						Boolean bdata;
						// Byte carries a boolean here, as the type table pairs it with DECIMAL:
						// zero binds false, anything else true.
						Int16 checkbool = Convert.ToInt16(data);
						if (checkbool == 0)
						{
							bdata = false;
						}
						else
						{
							bdata = true;
						}

						spParm.Value = bdata;
						break;
					}
				case OracleDbType.LongRaw:
				case OracleDbType.Raw:
					spParm.Value = data;
					// Statement RAW parameters get a fixed size of 2000, and LONG RAW ones
					// LONGSIZE.
					if (!flag)
					{
						if (spParm.OracleDbType == OracleDbType.Raw)
						{
							spParm.Size = 2000;
						}
						else
						{
							spParm.Size = LONGSIZE;
						}
					}
					break;
				case OracleDbType.BFile: 
				case OracleDbType.Blob:
				case OracleDbType.Clob:
				case OracleDbType.NClob:
					// CLOB, NCLOB and BLOB values are wrapped in temporary LOB objects by
					// AdjustSPInParmValue; BFILE values are left unset there.
					AdjustSPInParmValue(spParm, data);
					break;
				case OracleDbType.Double:
					spParm.Value = Convert.ToDouble(data, CultureInfo.InvariantCulture);
					break;
				case OracleDbType.Single:
					spParm.Value = Convert.ToSingle(data, CultureInfo.InvariantCulture);
					break;
				case OracleDbType.Int16:
					spParm.Value = Convert.ToInt16(data);
					break;
				case OracleDbType.Int32:
					spParm.Value = Convert.ToInt32(data);
					break;
				case OracleDbType.Int64:
					spParm.Value = Convert.ToInt64(data);
					break;
				default:
					// Everything else binds as a string, with non-strings formatted in the
					// invariant culture. On the statement path the size is the text length but at
					// least 1, so an empty string gets size 1.
					spParm.Value = data as string;
					if (spParm.Value == null)
					{
						spParm.Value = Convert.ToString(data, CultureInfo.InvariantCulture);
					}

					if (!flag)
					{
						spParm.Size = ((string)spParm.Value).Length;
						if (spParm.Size == 0)
						{
							spParm.Size = 1;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Binds a PL/SQL associative array. Size is the element count, every element gets status
		/// Success and its own converted value, and null entries become DBNull. Numeric types, Byte
		/// included, all become decimals. LOB and RAW types get sizes and statuses but no new
		/// Value.
		/// </summary>
		private void SetArrayParmValue(OracleParameter spParm, Object[] arrayDatas)
		{
			int arrayLength = arrayDatas.Length;

			spParm.Size = arrayLength; 
			spParm.ArrayBindStatus = new OracleParameterStatus[arrayLength];
			spParm.ArrayBindSize = new int[arrayLength];
			object[] objValue = new object[arrayLength];
			int i;

			switch (spParm.OracleDbType)
			{
				case OracleDbType.Date:
				case OracleDbType.TimeStamp:
				case OracleDbType.TimeStampLTZ:
				case OracleDbType.TimeStampTZ:
					for (i = 0; i < arrayLength; i ++)
					{
						if (arrayDatas[i] == null || arrayDatas[i] == DBNull.Value)
						{
							objValue[i] = DBNull.Value;
						}
						else
						{
							objValue[i] = DateTime.Parse((string)arrayDatas[i], CultureInfo.InvariantCulture);
						}
						spParm.ArrayBindStatus[i] = OracleParameterStatus.Success;
					}
					spParm.Value = objValue;
					break;
				case OracleDbType.Int16:
				case OracleDbType.Decimal:
				case OracleDbType.Int32:
				case OracleDbType.Int64:
				case OracleDbType.Byte:
					for (i = 0; i < arrayLength; i ++)
					{
						if (arrayDatas[i] == null || arrayDatas[i] == DBNull.Value)
						{
							objValue[i] = DBNull.Value;
						}
						else
						{
							objValue[i] = Convert.ToDecimal(arrayDatas[i], CultureInfo.InvariantCulture);
						}
						spParm.ArrayBindStatus[i] = OracleParameterStatus.Success;
					}
					spParm.Value = objValue;
					break;
				case OracleDbType.Double:
					for (i = 0; i < arrayLength; i ++)
					{
						if (arrayDatas[i] == null || arrayDatas[i] == DBNull.Value)
						{
							objValue[i] = DBNull.Value;
						}
						else
						{
							objValue[i] = Convert.ToDouble(arrayDatas[i], CultureInfo.InvariantCulture);
						}
						spParm.ArrayBindStatus[i] = OracleParameterStatus.Success;
					}
					spParm.Value = objValue;
					break;
				case OracleDbType.Single:
					for (i = 0; i < arrayLength; i ++)
					{
						if (arrayDatas[i] == null || arrayDatas[i] == DBNull.Value)
						{
							objValue[i] = DBNull.Value;
						}
						else
						{
							objValue[i] = Convert.ToSingle(arrayDatas[i], CultureInfo.InvariantCulture);
						}
						spParm.ArrayBindStatus[i] = OracleParameterStatus.Success;
					}
					spParm.Value = objValue;
					break;
				case OracleDbType.BFile:
				case OracleDbType.Blob:
				case OracleDbType.Clob:
				case OracleDbType.LongRaw:
				case OracleDbType.NClob:
				case OracleDbType.Raw:
					break;
				default:
					int maxLength = 0;
					spParm.ArrayBindSize = new int[arrayLength];
					for (i = 0; i < arrayLength; i ++)
					{
						if (arrayDatas[i] == null || arrayDatas[i] == DBNull.Value)
						{
							objValue[i] = DBNull.Value;
						}
						else
						{
							objValue[i] = Convert.ToString(arrayDatas[i]);
							// Input elements get a bind size equal to their own length; null
							// elements keep 0. In-out elements all get the longest supplied
							// length, so each slot can hold the longest value: ["ab", "abcd"]
							// in-out gives sizes 4 and 4.
							if (spParm.Direction == ParameterDirection.Input)
							{
								spParm.ArrayBindSize[i] = ((string)objValue[i]).Length;
							}
							else if (i == 0)
							{
								maxLength = ((string)objValue[i]).Length;
							}
							else if (i > 0 && maxLength < ((string)objValue[i]).Length)
							{
								maxLength = ((string)objValue[i]).Length;
							}
						}
						spParm.ArrayBindStatus[i] = OracleParameterStatus.Success;
					}
					if (spParm.Direction == ParameterDirection.InputOutput)
					{
						for (i = 0; i < arrayLength; i ++)
						{
							spParm.ArrayBindSize[i] = maxLength;
						}
					}
					spParm.Value = objValue;
					break;
			}
		}

		/// <summary>
		/// Prepares an output-only associative array: Size becomes the element count and statuses
		/// are cleared. For string types, every element's bind size is the longest string in the
		/// supplied array, which acts as a size template; other types keep bind sizes of 0. The
		/// array needs at least one element, since element 0 is read directly.
		/// </summary>
		private void SetOutArrayParmProperty(OracleParameter spParm, Object[] arrayData)
		{
			int length = arrayData.Length;
			int max = 0;
			spParm.Size = length;
			spParm.ArrayBindStatus = null;
			spParm.ArrayBindSize = new int[length];

			if (spParm.OracleDbType == OracleDbType.Long || spParm.OracleDbType ==  OracleDbType.NChar || 
				spParm.OracleDbType ==  OracleDbType.NVarchar2 || spParm.OracleDbType == OracleDbType.Varchar2 ||
				spParm.OracleDbType == OracleDbType.Char)
			{
				if (arrayData[0] != null && arrayData[0] != DBNull.Value)
				{
					max = ((string)arrayData[0]).Length;
				}
				for (int i = 1; i < length; i ++)
				{
					if (arrayData[i] != null && arrayData[i] != DBNull.Value && max < ((string)arrayData[i]).Length)
					{
						max = ((string)arrayData[i]).Length;
					}
				}
				for (int i = 0; i < length; i ++)
				{
					spParm.ArrayBindSize[i] = max;
				}
			}
		}

		/// <summary>
		/// Runs sCommand and returns the first column of its first row as bytes. No row leaves
		/// blobdata null, and a database null or empty value yields DBNull.Value. Character data
		/// comes back as UTF-16 bytes, binary data as it is.
		/// </summary>
		public override void ReadBlob(string sCommand, out Object blobdata)
		{
			blobdata = null;
			OracleCommand cmd = null;
			OracleDataReader rdr = null;

			if (mb_return != DbReturn.DbOk)
			{
				ClearErrors();
			}

			try
			{
				cmd = new OracleCommand(sCommand, (OracleConnection)mb_iCnn);

				rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
				if (rdr == null)
				{
					return;
				}

				if (!rdr.Read())
				{
					return;
				}

				blobdata = DBNull.Value;
				if (rdr.IsDBNull(0))
				{
					return;
				}

				DataRow rowStruc = rdr.GetSchemaTable().Rows[0];

				// Column 12 of the schema row is read as the provider type code; WriteBlob reads
				// the same position.
				OracleDbType temp = (OracleDbType)Convert.ToInt16(rowStruc[12]);
				if (temp == OracleDbType.BFile || temp == OracleDbType.Blob ||
					temp == OracleDbType.Clob || temp == OracleDbType.NClob)
				{
					if (temp == OracleDbType.Clob || temp == OracleDbType.NClob)
					{
						OracleClob blob = rdr.GetOracleClob(0);
						if (blob != null)
						{
							if (blob.Length > 0)
							{
								// CLOB and NCLOB text is converted with Encoding.Unicode at two
								// bytes per character, so a 3-character value gives 6 bytes.
								// WriteBlob decodes non-binary data with the same encoding.
								blobdata = Encoding.Unicode.GetBytes(blob.Value);
							}
							blob.Close();
							blob.Dispose();
						}
					}
					else if (temp == OracleDbType.Blob)
					{
						OracleBlob blob = rdr.GetOracleBlob(0);
						if (blob != null)
						{
							if (blob.Length > 0)
							{
								blobdata = blob.Value;
							}
							blob.Close();
							blob.Dispose();
						}
					}
					else if (temp == OracleDbType.BFile)
					{
						OracleBFile blob = rdr.GetOracleBFile(0);
						if (blob != null)
						{
							if (blob.Length > 0)
							{
								blobdata = blob.Value;
							}
							blob.Close();
							blob.Dispose();
						}
					}
				}
				else
				{
					if (temp == OracleDbType.LongRaw || temp == OracleDbType.Raw)
					{
						OracleBinary blob = rdr.GetOracleBinary(0);
						if (blob.Length > 0)
						{
							blobdata = (byte[])blob;
						}
					}
					else
					{
						OracleString blob = rdr.GetOracleString(0);
						if (blob.Length > 0)
						{
							blobdata = System.Text.Encoding.Unicode.GetBytes((string)blob);
						}
					}
				}
			}
			catch (OracleException e)
			{
				ProcessError(e);
			}
			finally
			{
				// The reader is closed on every path, including the early returns.
				if (rdr != null && !rdr.IsClosed)
				{
					rdr.Close();
				}				
			}
		}

		/// <summary>
		/// Writes one LOB, RAW or character value. sSchema selects the target column so its type
		/// can be learned and, for LOBs, its locator fetched. sCommand is an update with one bind
		/// parameter, used for all other types and for null data. Without an active transaction, a
		/// local one wraps the write and is committed at the end.
		/// </summary>
		public override void WriteBlob(string sSchema, string sCommand, 
			byte[] blobdata, out int iAffected)
		{
			iAffected = 0;
			OracleCommand cmd = null;
			OracleDataReader rdr = null;
			OracleTransaction trans = null;

			if (mb_return != DbReturn.DbOk)
			{
				ClearErrors();
			}

			try
			{
				// The local transaction is committed only after success. The finally block rolls
				// back whenever trans is still set, which covers every exception, not just
				// OracleException.
				if (mb_iTrans.transaction == null)
				{
					trans = ((OracleConnection)mb_iCnn).BeginTransaction();
				}

				cmd = ((OracleConnection)mb_iCnn).CreateCommand();
				cmd.CommandText = sSchema;
				rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
				if (rdr == null)
				{
					throw (new System.Exception("Failed to get blob schema information."));
				}

				DataRow rowStruc = rdr.GetSchemaTable().Rows[0];
				OracleDbType temp = (OracleDbType)Convert.ToInt16(rowStruc[12]);
				switch (temp)
				{
					case OracleDbType.Blob:
					case OracleDbType.Clob:
					case OracleDbType.NClob:
						{
							// Null data is not written through a locator; it goes to the
							// parameterized command, which binds DBNull.
							if (blobdata == null)
							{
								goto default;
							}
							if (rdr.Read() && !rdr.IsDBNull(0))
							{
								if (temp == OracleDbType.Blob)
								{
									// The write continues through the for-update locator after the
									// reader is closed. SetLength cuts the LOB to the new data, so
									// writing 10 bytes over 50 leaves 10.
									OracleBlob blob = rdr.GetOracleBlobForUpdate(0);

									rdr.Close();
									rdr = null;

									if (blob == null)
									{
										throw (new System.Exception("Failed to get Oracle blob object for update."));
									}
									blob.BeginChunkWrite();
									blob.Write(blobdata, 0, blobdata.Length);
									blob.SetLength(blobdata.Length);
									blob.EndChunkWrite();
									blob.Close();
									blob.Dispose();
								}
								else
								{
									OracleClob blob = rdr.GetOracleClobForUpdate(0);

									rdr.Close();
									rdr = null;

									if (blob == null)
									{
										throw (new System.Exception("Failed to get Oracle blob object for update."));
									}
									blob.BeginChunkWrite();
									blob.Write(blobdata, 0, blobdata.Length);
									blob.SetLength(blobdata.Length);
									blob.EndChunkWrite();
									blob.Close();
									blob.Dispose();
								}
								iAffected = 1;
							}
							else
							{
								// No row, or a database null in the column, leaves no locator to
								// write into; the LOB must already be initialized in the row.
								if (!rdr.IsClosed)
								{
									rdr.Close();
								}
								rdr.Dispose();
								rdr = null;
								throw (new System.Exception("Failed to get the blob object or the blob object is not initialized."));
							}
							break;
						}
					default:
						{
							if (!rdr.IsClosed)
							{
								rdr.Close();
							}
							rdr = null;

							cmd.Dispose();
							cmd = ((OracleConnection)mb_iCnn).CreateCommand();

							cmd.CommandText = sCommand;
							// Parameter "1" carries the column's own provider type. RAW, LONG RAW
							// and BFILE take the bytes directly; other types receive them decoded
							// as UTF-16 text.
							cmd.Parameters.Add("1", temp);
							if (blobdata == null)
							{
								cmd.Parameters[0].Value = DBNull.Value;
							}
							else if (temp == OracleDbType.Raw || temp == OracleDbType.LongRaw 
								|| temp == OracleDbType.BFile)
							{
								cmd.Parameters[0].Value = blobdata;
							}
							else
							{
								cmd.Parameters[0].Value = Encoding.Unicode.GetString(blobdata);
							}
							iAffected = cmd.ExecuteNonQuery();
							break;
						}
				} //end switch

				if (trans != null)
				{
					trans.Commit();
					trans = null;
				}
			}
			catch (OracleException e)
			{
				ProcessError(e);
			}
			finally
			{
				if (rdr != null && !rdr.IsClosed)
				{
					rdr.Close();
				}				
				if (trans != null)
				{
					trans.Rollback();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		/// <summary>
		/// Runs a command with positional parameters. With strCmd set, paramsInfo holds type-code
		/// and value pairs, and each pair adds a parameter named 1, 2, ... with the mapped provider
		/// type. With strCmd null, the current command is reused: each pair's type slot is skipped
		/// and values go to its existing parameters in order. CommandText returns the affected row
		/// count; any other type returns the first result set's rows and their count.
		/// </summary>
		public override void ExecuteWithParms(string strCmd, Object[] paramsInfo, CmdType type, out int iNumber, out Object[] datas)
		{
			iNumber = 0;
			datas = null;

			if (mb_return != DbReturn.DbOk)
			{
				ClearErrors();
			}

			try
			{
				if (strCmd != null)
				{
					CreateCommand(strCmd);
				}

				string strParmName;
				OracleDbType oraType;
				OracleParameter param;
				PBADOTYPE pbaType;
				object data;
				int i = 0;
				int j = 0;

				// For example, [STRING code, "12.5"] adds parameter "1" of type Decimal with value
				// 12.5 and scale 1.
				while (j < paramsInfo.Length)
				{
					if (strCmd != null)
					{
						strParmName = Convert.ToString(i + 1);
						pbaType = (PBADOTYPE)Convert.ToInt32(paramsInfo[j]); 
						j ++;
						oraType = PBADOTypeToOracleDbType(pbaType);
						param = ((OracleCommand)mb_iCommand).Parameters.Add(strParmName, oraType);
					}
					else
					{
						param = ((OracleCommand)mb_iCommand).Parameters[i];
						j ++;
					}
					data = paramsInfo[j];
					j ++;
					SetParmValue(param, data, false);
					i ++;
				} // end while

				if (type == CmdType.CommandText)
				{
					iNumber = mb_iCommand.ExecuteNonQuery();
				}
				else  // DynamicStagingArea
				{
					mb_iReader = mb_iCommand.ExecuteReader();
					iNumber = ProcessReader(true, 1, out datas);				
				}
			}
			catch (OracleException e)
			{
				ProcessError(e);
			}
		}

		/// <summary>
		/// Closes any open reader and detaches the info handler. An owned connection is closed; a
		/// shared one is only released, leaving it open for its owner.
		/// </summary>
		public override void Disconnect()
		{
			try
			{
				CloseReader();
				((OracleConnection)mb_iCnn).InfoMessage -= m_InfoMessage;
				if (!mb_bShared)
				{
					mb_iCnn.Close();
				}
				else
				{
					mb_iCnn = null;
				}
			}
			catch (OracleException e)
			{
				ProcessError(e);
			}
		}

		public override bool IsBlobBinary(IDataReader blobReader)
		{
			return false;
		}

		/// <summary>
		/// Collects catalog rows for the schema kind in mb_schema into datas, one object array per
		/// row, each reshaped by AdjustSchemaData. The reader must already be on its first row,
		/// because the loop reads the current row before calling Read. limit is the number of
		/// leading columns taken; an unlisted kind takes none and yields null.
		/// </summary>
		public override void FetchSchemaResultSet(IDataReader reader, out Object[] datas)
		{
			datas = null;
			int limit = 0;
			bool bPlSqlTable = false;
			short procArg;
			string argType;
			string tableName = null;
			ArrayList columns = new ArrayList();
			ArrayList resultList = new ArrayList();  
			IDataRecord record = reader as IDataRecord;

			if (mb_schema == DbSchema.SysTable)
			{
				limit = 3;
			}		
			else if (mb_schema == DbSchema.SysColumn)
			{
				limit = 9;
			}
			else if (mb_schema == DbSchema.SysProc)
			{
				limit = 3;
			}
			else if (mb_schema == DbSchema.SysProcParm)
			{
				limit = 8;
			}		
			else if (mb_schema == DbSchema.SysPrimaryKey)
			{
				limit = 2;
			}
			else if (mb_schema == DbSchema.SysIndex)
			{
				limit = 6;
			}
			else if (mb_schema == DbSchema.SysForeignKey)
			{
				limit = 6;
			}		
			else if (mb_schema == DbSchema.SysPkCol)
			{
				limit = 3;
			}		

			do
			{
				for (int i = 0; i < limit; i++)
				{
					if (record.IsDBNull(i))
					{
						columns.Add(DBNull.Value);
					}
					else
					{
						columns.Add(record[i]);
					}
				}

				if (columns.Count > 0)
				{
					datas = columns.ToArray();

					// Procedure arguments: rows with no data type are dropped. A PL/SQL TABLE row
					// at level 0 is remembered by name and itself dropped. The level-1 row that
					// follows becomes its entry under the table's name, and other level-1 rows are
					// dropped.
					if (mb_schema == DbSchema.SysProcParm)
					{
						if (datas[2] == null || datas[2] == DBNull.Value)
						{
							columns.Clear();
							// continue in a do-while jumps to the Read condition, so the next row
							// is still fetched.
							continue;
						}

						procArg = Convert.ToInt16(datas[7]);
						argType = ((string)datas[2]).Trim();
						if (argType.Equals("PL/SQL TABLE"))
						{
							if (procArg == 0)
							{
								if (datas[0] != null && datas[0] != DBNull.Value)
								{
									tableName = (string)datas[0];
								}
								bPlSqlTable = true;
							}

							columns.Clear();
							continue;
						}
						else if (procArg == 1)
						{
							if (bPlSqlTable)
							{
								//get the plsql table name
								bPlSqlTable = false;
								if (tableName != null)
								{
									datas[0] = tableName;
								}
							}
							else
							{
								columns.Clear();
								continue;
							}
						}
					}

					AdjustSchemaData(ref datas);
					resultList.Add(datas);
				}
				columns.Clear();
			} while (reader.Read());

			if (resultList.Count > 0)
			{
				datas = resultList.ToArray();
			}
			else
			{
				// every row was skipped (a procedure without arguments): no rows, not the last one skipped
				datas = null;
			}
			resultList.Clear();
		}

		/// <summary>
		/// Reshapes one catalog row for the current schema kind. datas is replaced with a new array
		/// when columns are added, removed or reordered.
		/// </summary>
		public override void AdjustSchemaData(ref Object[] datas)
		{
			ArrayList colums = null;

			if (mb_schema == DbSchema.SysSchemaTable)
			{
				// Schema-table rows: index 12 holds the provider type and is mapped first. A
				// STRING with 127 at index 4 becomes BINARY_FLOAT, a FLOAT or DOUBLE with a
				// positive index 3 becomes STRING, and a row whose index 7 is true becomes ROWID.
				DbTypeToPBADOType(ref datas[12]);

				if ((PBADOTYPE)datas[12] == PBADOTYPE.STRING && datas[4] != null 
					&& datas[4] != DBNull.Value && Convert.ToUInt16(datas[4]) == 127)
				{
					datas[12] = PBADOTYPE.BINARY_FLOAT;
				}
				else if ((PBADOTYPE)datas[12] == PBADOTYPE.FLOAT 
					|| (PBADOTYPE)datas[12] == PBADOTYPE.DOUBLE)
				{
					if (datas[3] != null && datas[3] != DBNull.Value 
						&& Convert.ToInt16(datas[3]) > 0)
					{
						datas[12] = PBADOTYPE.STRING;
					}
				}
				else if ((bool)datas[7])
				{
					datas[12] = PBADOTYPE.ROWID;
				}

				// The result keeps entries 0 to 4, then the original entry 13, then the mapped
				// type, then a null. RemoveRange leaves [0..4, 12, 13, ...], the insert puts 13 at
				// 5 and pushes 12 to 6, and everything from 7 on is cut before the null is
				// appended.
				colums = new ArrayList(datas);
				colums.RemoveRange(5, 7);
				colums.Insert(5, datas[13]);
				colums.RemoveRange(7, colums.Count-7);
				colums.Add(null);
			}
			else if (mb_schema == DbSchema.SysColumn)
			{
				string tableType = Convert.ToString(datas[1]);
				// Column rows: NULLABLE 'N' becomes 0; anything else, or null, becomes 1.
				if (datas[6] != null && datas[6] != DBNull.Value)
				{
					tableType = Convert.ToString(datas[6]).ToUpper();
					if (tableType.Equals("N"))
					{
						datas[6] = 0;
					}
					else
					{
						datas[6] = 1;
					}
				}
				else
				{
					datas[6] = 1;
				}

				colums = new ArrayList(datas);
				// One width survives from CHAR_LENGTH, DATA_PRECISION and DATA_LENGTH: a positive
				// character length wins, then a positive precision, else the byte length. A
				// VARCHAR2 with CHAR_LENGTH 20 ends as name, type, 20, scale, nullable flag,
				// default, column id.
				if (datas[2] != null && datas[2] != DBNull.Value && Convert.ToDecimal(datas[2]) > 0)
				{
					colums.RemoveRange(3, 2);
				}
				else if (datas[3] != null && datas[3] != DBNull.Value && Convert.ToDecimal(datas[3]) > 0)
				{
					colums.RemoveAt(4);
					colums.RemoveAt(2);
				}
				else
				{
					colums.RemoveRange(2, 2);
				}
			}
			else if (mb_schema == DbSchema.SysIndex)
			{
				string type;
				// Index rows: UNIQUE becomes 0 and anything else 1, and an index named like
				// mb_strPKey is flagged as primary. A null is inserted at position 4, before the
				// column position, and "A" and the primary flag are appended, giving nine entries.
				if (datas[1] != null && datas[1] != DBNull.Value)
				{
					type = Convert.ToString(datas[1]).ToUpper();
					if (type.Equals("UNIQUE"))
					{
						datas[1] = 0;
					}
					else
					{
						datas[1] = 1;
					}
				}
				else
				{
					datas[1] = 1;
				}

				bool bPrimary = false;
				if (mb_strPKey != null && datas[3] != null && datas[3] != DBNull.Value && mb_strPKey.Equals((string)datas[3]))
				{
					bPrimary = true;
				}
				colums = new ArrayList(datas);
				colums.Insert(4, null);
				colums.Add("A");
				colums.Add(bPrimary);
			}
			else if (mb_schema == DbSchema.SysForeignKey)
			{
				// Foreign-key rows: DELETE_RULE CASCADE becomes 0, anything else or null 1.
				if (datas[4] != null && datas[4] != DBNull.Value)
				{
					string action = ((string)datas[4]).ToUpper();
					if (action.Equals("CASCADE"))
					{
						datas[4] = 0;
					}
					else
					{
						datas[4] = 1;
					}
				}
				else
				{
					datas[4] = 1;
				}
			}
			else if (mb_schema == DbSchema.SysProc)
			{
				// Procedure rows: PROCEDURE becomes 1, FUNCTION 2, PACKAGE 3 (package members from
				// the procedure list) and any other text 0. A null type stays null.
				if (datas[2] != null && datas[2] != DBNull.Value)
				{
					string type = ((string)datas[2]).ToUpper();
					if (type.Equals("PROCEDURE"))
					{
						datas[2] = 1;
					}
					else if (type.Equals("FUNCTION"))
					{
						datas[2] = 2;
					}
					else if (type.Equals("PACKAGE"))
					{
						datas[2] = 3;
					}
					else
					{
						datas[2] = 0;
					}
				}
			}
			else if (mb_schema == DbSchema.SysProcParm)
			{
				ushort procArg;
				// Argument rows: a position of 0 or none means the return value (4). Otherwise
				// IN/OUT gives 2, OUT gives 3, and IN or a missing mode gives 1.
				if (datas[6] == null || datas[6] == DBNull.Value || Convert.ToInt16(datas[6]) == 0)
				{
					procArg = 4;
				}
				else if (datas[1] == null || datas[1] == DBNull.Value)
				{
					procArg = 1;
				}
				else
				{
					string reallyArg = ((string)datas[1]).Trim().ToUpper();
					if (reallyArg.Equals("IN/OUT"))
					{
						procArg = 2;
					}
					else if (reallyArg.Equals("OUT"))
					{
						procArg = 3;
					}
					else 
					{
						procArg = 1;
					}
				}
				datas[1] = procArg;

				// A missing or zero DATA_LENGTH gets a default width from the type name: 2000 for
				// CHAR and NCHAR, 4000 for VARCHAR2 and NVARCHAR2, LONGSIZE for LONG. Other types
				// keep their value.
				if (datas[4] == null || datas[4] == DBNull.Value || Convert.ToInt32(datas[4]) == 0)
				{
					string procType = ((string)datas[2]).Trim().ToUpper();
					if (procType.Equals("CHAR") || procType.Equals("NCHAR"))
					{
						datas[4] = 2000;
					}
					else if (procType.Equals("VARCHAR2") || procType.Equals("NVARCHAR2"))
					{
						datas[4] = 4000;
					}
					else if (procType.Equals("LONG"))
					{
						datas[4] = LONGSIZE;
					}
				}
			}

			if (colums != null)
			{
				datas =	colums.ToArray();
				colums.Clear();
			}
		}

		/// <summary>
		/// Sets the initial LOB and LONG fetch sizes to 32767, so up to that much of each such
		/// column is fetched with its row.
		/// </summary>
		public override void SetSpecialProperty(IDbCommand command)
		{
			OracleCommand cmd = (OracleCommand)command;
			cmd.InitialLOBFetchSize = 32767;
			cmd.InitialLONGFetchSize = 32767;
		}

		/// <summary>
		/// Sets the reader's fetch size from the row size the command reports. When that is not
		/// positive, it uses the sum of mb_colLenArray. A row estimate of 3000 bytes falls in the
		/// second band and gets DEFFETCHBUFFER, 640000 bytes.
		/// </summary>
		public override void SetFetchBuffer()
		{
			OracleDataReader reader = (OracleDataReader)mb_iReader;
			long length = ((OracleCommand)mb_iCommand).RowSize;
			if (length <= 0 && (object[])mb_colLenArray != null)
			{
				length = 0;
				for (int i = 0; i < ((object[])mb_colLenArray).Length; i++)
				{
					length += Convert.ToInt64(((object[])mb_colLenArray)[i]);
				}
			}

			if (length <= 1000)
			{
				reader.FetchSize = MINFETCHBUFFER;
			}
			else if (length <= 5000)
			{
				reader.FetchSize = DEFFETCHBUFFER;
			}
			else
			{
				reader.FetchSize = MAXFETCHBUFFER;
			}
		}

		#endregion

		#region Special override       

		/// <summary>
		/// Doubles single quotes so a name can sit inside the quoted literals of the catalog
		/// queries: A'B becomes A''B. Null stays null.
		/// </summary>
		private static string QuoteLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Builds procedure parameters from the argument catalog for servers before 10. A plain
		/// name is looked up under the current user, and OWNER.PROC with OWNER equal to the user is
		/// looked up directly. Any other two-part name is tried first as member PROC of package
		/// OWNER under the current user, then as procedure PROC of owner OWNER. OWNER.PKG.PROC is
		/// member PROC of package PKG owned by OWNER. oraParms stays null when nothing is found.
		/// </summary>
		private void GetSPParmInfo(string name, out ArrayList oraParms)
		{
			string command = null;
			oraParms = null;

			string[] nameArray = name.Split('.');
			bool bSync = false;
			if (nameArray.Length == 1)
			{
				command = string.Format(mb_cmdProcParms, QuoteLiteral(mb_user), QuoteLiteral(nameArray[0]));
			}
			else if (nameArray.Length == 2)
			{
				if (mb_user.Equals(nameArray[0]))
				{
					command = string.Format(mb_cmdProcParms, QuoteLiteral(nameArray[0]), QuoteLiteral(nameArray[1]));
				}
				else
				{
					command = string.Format(mb_cmdProcParms1, QuoteLiteral(mb_user), QuoteLiteral(nameArray[1]), QuoteLiteral(nameArray[0]));
					bSync = true;
				}
			}
			else if (nameArray.Length == 3)
			{
				command = string.Format(mb_cmdProcParms1, QuoteLiteral(nameArray[0]), QuoteLiteral(nameArray[2]), QuoteLiteral(nameArray[1]));
			}
			else
			{
				throw new System.Exception("wrong procedure name: " + name);
			}

			OracleCommand cmd = null;
			OracleDataReader rdr = null;

			try
			{
				cmd = new OracleCommand(command, (OracleConnection)mb_iCnn);
				rdr = cmd.ExecuteReader();
				if (rdr == null || !rdr.Read())
				{
					if (rdr != null)
					{
						rdr.Close();
						rdr = null;
					}

					if (bSync)  //try proc means package
					{
						cmd.Cancel(); 
						command = string.Format(mb_cmdProcParms, QuoteLiteral(nameArray[0]), QuoteLiteral(nameArray[1]));
						cmd = new OracleCommand(command, (OracleConnection)mb_iCnn);
						rdr = cmd.ExecuteReader();
					}

					if (rdr == null || !rdr.Read())
					{
						if (rdr != null)
						{
							rdr.Close();
							rdr = null;
						}

						return;
					}
				}

				oraParms = new ArrayList();

				int count = 0;
				short procArg;
				string argType;
				string tableName = "";
				bool bTable = false;

				// Each row is one argument at some nesting level. A PL/SQL TABLE at level 0 builds
				// no parameter itself but names the associative-array parameter built from the
				// next row, its element. Other rows at level 1 or deeper are skipped, and each
				// remaining row with a data type yields one parameter.
				do
				{
					if (!rdr.IsDBNull(7))
					{
						procArg = Convert.ToInt16(rdr[7]);
					}
					else
					{
						procArg = 0;
					}

					if (!rdr.IsDBNull(2))
					{
						argType = ((string)rdr[2]).Trim();
					}
					else
					{
						argType = "";
					}

					if (argType.Equals("PL/SQL TABLE"))
					{
						if (procArg == 0)
						{
							if (!rdr.IsDBNull(0))
							{
								tableName = ((string)rdr[0]).Trim();
							}
							else
							{
								// An unnamed table is called PARM plus the number of parameters
								// built so far, so PARM2 when two came before.
								tableName = "PARM" + count;
							}
							bTable = true;
						}
					}
					else if (procArg >= 1 && !bTable)
					{
						continue;
					}
					else
					{
						OracleParameter parameter = new OracleParameter();

						if (bTable)
						{
							bTable = false;
							parameter.ParameterName = tableName;
							parameter.CollectionType = OracleCollectionType.PLSQLAssociativeArray;
						}
						else
						{
							if (!rdr.IsDBNull(0))
							{
								parameter.ParameterName = (string)rdr[0];
							}
							else
							{
								parameter.ParameterName = "PARM" + count;
							}
						}
						count++;

						if (!rdr.IsDBNull(6))
						{
							procArg = Convert.ToInt16(rdr[6]);
						}
						else
						{
							procArg = 0;
						}

						// POSITION 0 marks a function result, which becomes the return-value
						// parameter named RETURN_VALUE, replacing any name set just above.
						if (procArg == 0)
						{
							parameter.Direction = ParameterDirection.ReturnValue;
							parameter.ParameterName = "RETURN_VALUE";
						}
						else if (!rdr.IsDBNull(1))
						{
							string type = ((string)rdr[1]).ToUpper().Trim();
							if (type.Equals("IN/OUT"))
							{
								parameter.Direction =  ParameterDirection.InputOutput;
							}
							else if (type.Equals("OUT"))
							{
								parameter.Direction = ParameterDirection.Output;
							}
							else
							{
								parameter.Direction = ParameterDirection.Input;
							}
						}
						else
						{
							parameter.Direction = ParameterDirection.Input;
						}
							
						if (!rdr.IsDBNull(2))
						{
							// The type name goes through TypeNameToOracleType, which falls back to
							// Varchar2 for names it does not know.
							parameter.OracleDbType = TypeNameToOracleType((string)rdr[2]);

							short prec = 0;
							short scale = 0;
							uint lobSize = 0;

							if (!rdr.IsDBNull(3))
							{
								prec = Convert.ToInt16(rdr[3]);
							}

							if (!rdr.IsDBNull(5))
							{
								scale = Convert.ToInt16(rdr[5]);
							}

							if (!rdr.IsDBNull(4))
							{
								lobSize = Convert.ToUInt32(rdr[4]);
							}

							// NUMBER keeps its precision and scale, and dates get DbType.DateTime.
							// Other types take DATA_LENGTH when known, otherwise a default of 2000
							// (CHAR, NCHAR, RAW), 4000 (VARCHAR2, NVARCHAR2) or LONGSIZE (LONG,
							// LONG RAW).
							if (parameter.OracleDbType == OracleDbType.Decimal)
							{
								parameter.Precision = (byte)prec;
								parameter.Scale = (byte)scale;
								parameter.DbType = DbType.Decimal;
							}
							else if (parameter.OracleDbType == OracleDbType.Date ||
								parameter.OracleDbType == OracleDbType.TimeStamp  ||
								parameter.OracleDbType == OracleDbType.TimeStampLTZ ||
								parameter.OracleDbType == OracleDbType.TimeStampTZ)
							{
								parameter.DbType = DbType.DateTime;
							}
							else if (lobSize == 0)
							{
								if (parameter.OracleDbType == OracleDbType.Char || 
									parameter.OracleDbType == OracleDbType.NChar ||
									parameter.OracleDbType == OracleDbType.Raw)
								{
									parameter.Size = 2000;
								}
								else if (parameter.OracleDbType == OracleDbType.Varchar2 || 
									parameter.OracleDbType == OracleDbType.NVarchar2) 
								{
									parameter.Size = 4000;
								}
								else if (parameter.OracleDbType == OracleDbType.Long ||
									parameter.OracleDbType == OracleDbType.LongRaw)
								{
									parameter.Size = LONGSIZE;
								}
							}
							else
							{
								parameter.Size = (int)lobSize;
							}

							oraParms.Add(parameter);
						}
					} //end else
				} while (rdr.Read());

				// An empty list becomes null, the same result an unknown procedure gives.
				if (oraParms.Count == 0)
				{
					oraParms = null;
				}
			}
			catch (OracleException e)
			{
				throw e;
			}
			finally
			{
				if (rdr != null)
				{
					rdr.Close();
				}
			}
		}

		/// <summary>
		/// Replaces a CLOB, NCLOB, BLOB or BFILE output value with its content. An empty LOB
		/// becomes DBNull, and CLOB text becomes UTF-16 bytes when the caller asked for VARBINARY
		/// or BLOB. The LOB object is then closed and disposed; other provider types pass through
		/// unchanged.
		/// </summary>
		public override void AdjustSPOutParmValue(PBADOTYPE dataType, IDataParameter parm)
		{
			OracleParameter spParm = (OracleParameter)parm;

			if (spParm.OracleDbType == OracleDbType.Clob || spParm.OracleDbType == OracleDbType.NClob)
			{
				OracleClob clob = (OracleClob)spParm.Value;
				if (clob.Length == 0)
				{
					spParm.Value = DBNull.Value;
				}
				else
				{
					spParm.Value = clob.Value;
					if (dataType == PBADOTYPE.VARBINARY || dataType == PBADOTYPE.BLOB)
					{
						spParm.Value = Encoding.Unicode.GetBytes((string)spParm.Value);
					}
				}
				clob.Close();
				clob.Dispose();
			}
			else if (spParm.OracleDbType == OracleDbType.Blob)
			{
				OracleBlob blob = (OracleBlob)spParm.Value;
				if (blob.Length == 0)
				{
					spParm.Value = DBNull.Value;
				}
				else
				{
					spParm.Value = blob.Value;
				}
				blob.Close();
				blob.Dispose();
			}
			else if (spParm.OracleDbType == OracleDbType.BFile)
			{
				OracleBFile blob = (OracleBFile)spParm.Value;
				if (blob.Length == 0)
				{
					spParm.Value = DBNull.Value;
				}
				else
				{
					spParm.Value = blob.Value;
				}
				blob.Close();
				blob.Dispose();
			}
		}

		/// <summary>
		/// Wraps an input value in a temporary LOB on the current connection. CLOB and NCLOB accept
		/// a string or bytes, BLOB only bytes. Values of other kinds, and BFILE parameters, leave
		/// Value as it was.
		/// </summary>
		private void AdjustSPInParmValue(OracleParameter spParm, Object data)
		{
			if (data == null || data == DBNull.Value)
			{
				return;
			}
			
			if (spParm.OracleDbType == OracleDbType.Clob || spParm.OracleDbType == OracleDbType.NClob)
			{
				bool bNClob = false;
				if (spParm.OracleDbType == OracleDbType.NClob)
				{
					bNClob = true;
				}
				// The middle argument turns LOB caching off; the last one selects NCLOB.
				OracleClob clob = new OracleClob((OracleConnection)mb_iCnn, false, bNClob);

				if (data is string)
				{
					char[] buffer = ((string)data).ToCharArray();
					clob.Write(buffer, 0, buffer.Length);
				}
				else if (data is byte[])
				{
					byte[] buffer = data as byte[];
					clob.Write(buffer, 0, buffer.Length);
				}
				else
				{
					clob.Close();
					clob.Dispose();
					clob = null;
				}

				if (clob != null)
				{
					spParm.Value = clob;
				}
			}
			else if (spParm.OracleDbType == OracleDbType.Blob)
			{
				byte[] buffer = data as byte[];
				if (buffer == null)
				{
					return;
				}

				OracleBlob blob = new OracleBlob((OracleConnection)mb_iCnn);
				blob.Write(buffer, 0, buffer.Length);
				spParm.Value = blob;
			}
		}

		/// <summary>
		/// Stores clones of the current command's parameters under its CommandText, at most once
		/// per text. The oldest entry is evicted only when the list already holds more than
		/// mb_iSPCache. With a cache size of 2, a third entry is added freely and the fourth add
		/// evicts the first, keeping up to three entries.
		/// </summary>
		private void PutSPParms() 
		{
			if (mb_iSPCache <= 0)
			{
				return;
			}

			// we are assuming that the comand is a SP, and that it is modal (not reentrant).

			// the command is stored in mb_iCommand   

			if (mb_SPNames.IndexOf(mb_iCommand.CommandText) != -1) 
			{
				return;
			}

			if (mb_SPNames.Count > mb_iSPCache) 
			{
				mb_SPNames.RemoveAt(0);
				mb_SPParms.RemoveAt(0);
			}

			OracleParameter[] copy;
			// A parameterless procedure is cached as null, which GetSPParms still counts as a hit.
			if (mb_iCommand.Parameters.Count == 0) 
			{
				copy = null;
			}
			else 
			{
				copy = new OracleParameter[mb_iCommand.Parameters.Count];
				OracleParameter originalParam;
				for (int i = 0; i < mb_iCommand.Parameters.Count; i ++)
				{
					originalParam = (OracleParameter)mb_iCommand.Parameters[i];
					copy[i] = (OracleParameter)originalParam.Clone();
					copy[i].CollectionType = originalParam.CollectionType;
				}
			}

			mb_SPNames.Add(mb_iCommand.CommandText);
			mb_SPParms.Add(copy);
		}

		//Retrieve all cached parameters information.
		private bool GetSPParms()
		{
			// Returns true on a cache hit, after adding fresh clones of the stored parameters to
			// the current command, so cached entries are never bound and stay unchanged across
			// calls. False means the caller must build the parameters itself.
			if (mb_iSPCache <= 0)
			{
				return false;
			}

			OracleParameter[] paramInformation;
			int index = mb_SPNames.IndexOf(mb_iCommand.CommandText);

			if (index == -1) 
			{
				return false;
			}
			paramInformation = mb_SPParms[index] as OracleParameter[];

			if (paramInformation != null) 
			{
				OracleParameter newParm;
				for (int i = 0; i < paramInformation.Length; i ++)
				{
					newParm = (OracleParameter)paramInformation[i].Clone();
					newParm.CollectionType = paramInformation[i].CollectionType;
					newParm.DbType = newParm.DbType;
					mb_iCommand.Parameters.Add(newParm);
				}
			}
			return true;
		}

		#endregion Special override       
       
		#region Helper Functions

		/// <summary>
		/// Replaces a provider type code in data with a caller type code. Only the first m_CTypes
		/// entries are searched, and an unknown type maps to VARCHAR. Integer types come out as
		/// STRING, as do FLOAT and DOUBLE before version 10: Int32 is found at 9, maps to LONG and
		/// comes out as STRING.
		/// </summary>
		public override void DbTypeToPBADOType(ref Object data)
		{
			OracleDbType ora = (OracleDbType)Convert.ToInt16(data);
			PBADOTYPE dbtype;

			int index = Array.IndexOf<OracleDbType>(m_dbTypes, ora, 0, m_CTypes); 
			if (index == -1) 
			{
				dbtype = PBADOTYPE.VARCHAR;
			}
			else
			{
				dbtype = mb_ADOTypes[index];
			}

			if (dbtype == PBADOTYPE.INT || dbtype == PBADOTYPE.LONG || dbtype == PBADOTYPE.UINT) 
			{
				dbtype = PBADOTYPE.STRING;
			}
			if (dbtype == PBADOTYPE.FLOAT || dbtype == PBADOTYPE.DOUBLE)
			{
				if (mb_version == DBVersion.OraClient_ODP)
				{
					dbtype = PBADOTYPE.STRING;
				}
			}
			data = (int)dbtype;
		}

		/// <summary>
		/// Reverse mapping for bound statement parameters: the first entry whose caller type
		/// matches decides. DATETIME gives TimeStamp (21, ahead of the zone variants), STRING gives
		/// Decimal (6), and unmatched types bind as Varchar2.
		/// </summary>
		private OracleDbType PBADOTypeToOracleDbType(PBADOTYPE type)
		{
			if (type == PBADOTYPE.TIME)
			{
				type = PBADOTYPE.DATE;
			}
			else if (type == PBADOTYPE.TIMESTAMP)
			{
				type = PBADOTYPE.DATETIME;
			}
			// DECIMAL is bound as NUMBER (the STRING entry); its own entry is Byte, which binds a boolean.
			else if (type == PBADOTYPE.DECIMAL)
			{
				type = PBADOTYPE.STRING;
			}

			OracleDbType oraType;
			int index = Array.IndexOf<PBADOTYPE>(mb_ADOTypes, type, 0, m_CTypes);
			if (index == -1) 
			{
				oraType = OracleDbType.Varchar2;
			}
			else 
			{
				oraType = m_dbTypes[index];
			}
			return oraType;
		}

		/// <summary>
		/// Maps a catalog type name, upper-cased first, to a provider type by its first match in
		/// m_typeName, with Varchar2 for unknown names. NUMBER returns Decimal at once. The whole
		/// table is searched here, so FLOAT reaches entry 27, Double.
		/// </summary>
		private OracleDbType TypeNameToOracleType(string name)
		{
			name = name.ToUpper();
	
			if (name.Equals("NUMBER"))
			{
				return OracleDbType.Decimal;
			}

			OracleDbType oraType;
			int index = Array.IndexOf<string>(m_typeName, name);				
			if (index == -1)
			{
				oraType = OracleDbType.Varchar2;
			}
			else 
			{				
				oraType = m_dbTypes[index];
			}
			return oraType;
		}

		/// <summary>
		/// Fills the three parallel tables: entry i pairs a provider type, a caller type code and a
		/// catalog type name. Several rows share a name or type (NUMBER four times, DATETIME three
		/// times), so the searches depend on order and the earliest match wins.
		/// </summary>
		private void InitialTypeMap()
		{
			m_dbTypes = new OracleDbType[m_TypeAll];
			mb_ADOTypes = new PBADOTYPE[m_TypeAll];
			m_typeName = new string[m_TypeAll];
		
			m_dbTypes[0] = OracleDbType.BFile; 
			mb_ADOTypes[0] = PBADOTYPE.LONGNVARCHAR;
			m_typeName[0] = "BFILE";

			m_dbTypes[1] = OracleDbType.Blob; 
			mb_ADOTypes[1] = PBADOTYPE.BLOB;
			m_typeName[1] = "BLOB";

			m_dbTypes[2] = OracleDbType.Byte; 
			mb_ADOTypes[2] = PBADOTYPE.DECIMAL;
			m_typeName[2] = "byte";

			m_dbTypes[3] = OracleDbType.Char;
			mb_ADOTypes[3] = PBADOTYPE.CHAR;       
			m_typeName[3] = "CHAR";

			m_dbTypes[4] = OracleDbType.Clob; 
			mb_ADOTypes[4] = PBADOTYPE.NTEXT;
			m_typeName[4] = "CLOB";

			m_dbTypes[5] = OracleDbType.Date; 
			mb_ADOTypes[5] = PBADOTYPE.DATE;
			m_typeName[5] = "DATE";

			m_dbTypes[6] = OracleDbType.Decimal; 
			mb_ADOTypes[6] = PBADOTYPE.STRING;
			m_typeName[6] = "NUMBER";

			m_dbTypes[7] = OracleDbType.Double; 
			mb_ADOTypes[7] = PBADOTYPE.DOUBLE;
			m_typeName[7] = "BINARY_DOUBLE";

			m_dbTypes[8] = OracleDbType.Int16;
			mb_ADOTypes[8] = PBADOTYPE.INT;
			m_typeName[8] = "NUMBER";

			m_dbTypes[9] = OracleDbType.Int32;
			mb_ADOTypes[9] = PBADOTYPE.LONG;
			m_typeName[9] = "NUMBER";

			m_dbTypes[10] = OracleDbType.Int64;
			mb_ADOTypes[10] = PBADOTYPE.UINT;
			m_typeName[10] = "NUMBER";

			m_dbTypes[11] = OracleDbType.IntervalDS; 
			mb_ADOTypes[11] = PBADOTYPE.LCID;
			m_typeName[11] = "INTERVAL DAY TO SECOND";

			m_dbTypes[12] = OracleDbType.IntervalYM; 
			mb_ADOTypes[12] = PBADOTYPE.USER;
			m_typeName[12] = "INTERVAL YEAR TO MONTH";

			m_dbTypes[13] = OracleDbType.Long; 
			mb_ADOTypes[13] = PBADOTYPE.LONGVARCHAR;
			m_typeName[13] = "LONG";

			m_dbTypes[14] = OracleDbType.LongRaw; 
			mb_ADOTypes[14] = PBADOTYPE.LONGVARBINARY;
			m_typeName[14] = "LONG RAW";

			m_dbTypes[15] = OracleDbType.NChar;
			mb_ADOTypes[15] = PBADOTYPE.WCHAR;
			m_typeName[15] = "NCHAR";

			m_dbTypes[16] = OracleDbType.NClob; 
			mb_ADOTypes[16] = PBADOTYPE.NCLOB;
			m_typeName[16] = "NCLOB";

			m_dbTypes[17] = OracleDbType.NVarchar2; 
			mb_ADOTypes[17] = PBADOTYPE.WVARCHAR;
			m_typeName[17] = "NVARCHAR2";

			m_dbTypes[18] = OracleDbType.Raw; 
			mb_ADOTypes[18] = PBADOTYPE.RAW;
			m_typeName[18] = "RAW";

			m_dbTypes[19] = OracleDbType.RefCursor; 
			mb_ADOTypes[19] = PBADOTYPE.LONGLONG;
			m_typeName[19] = "REF CURSOR";

			m_dbTypes[20] = OracleDbType.Single; 
			mb_ADOTypes[20] = PBADOTYPE.FLOAT;
			m_typeName[20] = "BINARY_FLOAT";

			m_dbTypes[21] = OracleDbType.TimeStamp; 
			mb_ADOTypes[21] = PBADOTYPE.DATETIME;
			m_typeName[21] = "TIMESTAMP";

			m_dbTypes[22] = OracleDbType.TimeStampLTZ; 
			mb_ADOTypes[22] = PBADOTYPE.DATETIME;
			m_typeName[22] = "TIMESTAMP WITH LOCAL TIME ZONE";

			m_dbTypes[23] = OracleDbType.TimeStampTZ; 
			mb_ADOTypes[23] = PBADOTYPE.DATETIME;
			m_typeName[23] = "TIMESTAMP WITH TIME ZONE";

			m_dbTypes[24] = OracleDbType.Varchar2;
			mb_ADOTypes[24] = PBADOTYPE.VARCHAR;

			m_typeName[24] = "VARCHAR2";

			m_dbTypes[25] = OracleDbType.XmlType; 
			mb_ADOTypes[25] = PBADOTYPE.CLOB;
			m_typeName[25] = "XMLType";

			// Entries 26 (m_CTypes) and 27 lie outside the range the type-code searches use.
			m_dbTypes[m_CTypes] = OracleDbType.Varchar2;
			mb_ADOTypes[m_CTypes] = PBADOTYPE.ROWID;
			m_typeName[m_CTypes] = "ROWID";

			m_dbTypes[27] = OracleDbType.Double; 
			mb_ADOTypes[27] = PBADOTYPE.BINARY_FLOAT;
			m_typeName[27] = "FLOAT";
		}

		/// <summary>
		/// Error handling functions
		/// </summary>
		/// 
		public override void ProcessError(Exception ee)
		{
			// Provider exceptions are recorded; any other exception is rethrown to the caller.
			OracleException e = ee as OracleException;
			if (e != null)
			{
				ProcessError(e);
			}
			else
			{
				throw ee;
			}   

		}
		/// <summary>
		/// Appends each provider error to mb_errMessage as an indexed line with source, message and
		/// number. mb_errCode is left at the last error's number and mb_return is set to DbError.
		/// With no error list, the exception's own message and number are stored.
		/// </summary>
		private void ProcessError(OracleException e)
		{
			if (e.Errors.Count == 0)
			{
				mb_errMessage = e.Message;
				mb_errCode = e.Number;
			}
			else
			{
				for (int i = 0; i < e.Errors.Count; i++)
				{
					OracleError error = e.Errors[i];
					mb_errMessage = mb_errMessage + "Index #" + i + " Source: " + error.Source +
						" Message: " + error.Message + " Number: " + error.Number + "\r\n";
					mb_errCode = e.Errors[i].Number;
				}
			}
			mb_return = DbReturn.DbError;
		}
	
		#endregion Helper Functions

	} // end class
} // end namespace
