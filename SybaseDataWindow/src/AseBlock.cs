/*
 * Adapts the shared DbBlock machinery to Sybase ASE through AseClient. It supplies the catalog
 * queries, connects or adopts a shared connection, and runs statements, stored procedures and RPC
 * calls. It also reads and writes blobs and reshapes catalog rows into the fixed column layouts
 * the base class hands on. Four parallel arrays built by InitialTypeMap translate between
 * AseDbType, PBADOTYPE, type names and ODBC type codes. The server version found at connect time
 * sets m_bSPOut, which decides whether a parameter's direction comes from column 21 of
 * sp_sproc_columns or from parsing the procedure text. Connect or GetConnect must run before any
 * command method. Server failures are gathered into mb_errMessage and mb_errCode, with mb_return
 * set to FAILURE; info messages set WARNING.
 */
using System;
using System.Globalization;
using System.Data;
using System.Collections;
using System.Text;
using Sybase.Data.AseClient;
using Sybase.DataWindow.Db;
using Sybase.DataWindow.Db.Data;
namespace Sybase.DataWindow
{
namespace DbExt
{
	public class AseBlock : DbBlock
	{
		/// <summary>
		/// Without arguments, sp_tables lists every table visible to the connection.
		/// </summary>
		private static readonly string m_CCmdTables = "execute sp_tables";
		/// <summary>
		/// Two selects are unioned: columns without a default (cdefault = 0) give null as the
		/// default text, and the rest join syscomments for the first text row of their default.
		/// Rows come back in column order because of the final order by. Positions 0 to 7 are the
		/// indexes that AdjustSchemaData reads in its COLUMNS branch: 3 is the precision, 5 the
		/// status flags and 6 the default text.
		/// </summary>
		private static readonly string m_CCmdColumns = "select " + 
			"c.name, " +								// 0
			"t.name, " +								// 1
			"c.length, " +								// 2
			"c.prec, " +								// 3
			"c.scale, " +								// 4
			"c.status, " +								// 5
			"null, " +									// 6
			"c.colid " +								// 7
			"from dbo.syscolumns c, dbo.systypes t " +				// types_join_union
			"where c.id = object_id('{0}.{1}') and c.cdefault = 0 and t.usertype = c.usertype " +
			"union select " +
			"c.name, " +								// 0
			"t.name, " +								// 1
			"c.length, " +								// 2
			"c.prec, " +								// 3
			"c.scale, " +								// 4
			"c.status, " +								// 5
			"m.text, " +								// 6
			"c.colid " +								// 7
			"from dbo.syscolumns c, " +				// mtx_join_union
			" dbo.syscomments m, dbo.systypes t " +			// types_join_union
			"where c.id = object_id('{0}.{1}') and c.cdefault = m.id " + // mtx_join_union
			" and m.colid = 1 " +						// mtx_join_union
			"and t.usertype = c.usertype " +
			"order by c.colid";

		/// <summary>
		/// In object_id('{0}.{1}'), {0} is the owner and {1} the object; the system procedures take
		/// the object name first, so the placeholders appear in reverse order here and below.
		/// </summary>
		private static readonly string m_CCmdPKey = "execute sp_pkeys '{1}', '{0}'";
		/// <summary>
		/// The first three sp_fkeys arguments are left null and the table goes into the fourth and
		/// fifth, so the table is matched on the foreign-key side; m_CCmdFKeys1 passes it in the
		/// first two, the primary-key side.
		/// </summary>
		private static readonly string m_CCmdFKeys = "execute sp_fkeys null, null, null, '{1}', '{0}'"; 
		private static readonly string m_CCmdFKeys1 = "execute sp_fkeys '{1}', '{0}'";
		private static readonly string m_CCmdIndexes = "execute sp_statistics '{1}', '{0}'";
		private static readonly string m_CCmdPKName = "select name from dbo.sysindexes where id=object_id('{0}.{1}') and indid > 0 and (status & 2048) = 2048";
		private static readonly string m_CCmdProcs = "execute sp_stored_procedures";
		private static readonly string m_CCmdProcParms = "execute sp_sproc_columns '{1}', '{0}'";
		private static readonly string m_CCmdAssignedTable = "execute sp_tables '{1}', '{0}'"; 
		private static readonly string m_CCmdFKName = "select o.name from dbo.sysobjects o, dbo.sysconstraints c where c.tableid = object_id('{0}.{1}') and c.status = 64 and c.constrid = o.id and o.type = 'RI'";
		/// <summary>
		/// Only the first 30 of the 32 map entries are searched by the code-based lookups; the last
		/// two entries are reached only through name lookups in m_typeName.
		/// </summary>
		private const Int32 m_CTypes = 30;
		private const Int32 m_TypeAll = 32;
		/// <summary>
		/// Secondary connection used only to read procedure parameter metadata on servers newer
		/// than 12.5. It is opened on demand and passed to every block built from the same source
		/// block, so they all share one object.
		/// </summary>
		private AseConnection m_AseCnn;

		/// <summary>
		/// Zero unless the connection string asks for charset=utf8 and the server charset is found
		/// in AseCharSet. It then holds the byte factor used to divide character column lengths and
		/// to size string parameters in UTF-8 bytes.
		/// </summary>
		private Int16 m_charSizeFactor;

		// m_AseTypes maps related to m_ADOTypes
		private AseDbType[] m_dbTypes;
		// type names related to m_dbTypes
		private String[] m_typeName;
		/// <summary>
		/// Parallel to m_dbTypes; holds the ODBC type codes that sp_sproc_columns reports in column
		/// 5 and that GetTypeNameFromODBCType turns back into a type name.
		/// </summary>
		private Int16[] m_ODBCTypes;

		/// <summary>
		/// Set by GetServerVersion. When true, parameter direction is taken from the "out" text in
		/// catalog column 21; otherwise GetSPParmType parses the procedure source.
		/// </summary>
		private bool m_bSPOut;
		/// <summary>
		/// Lowercased parameter-list part of the current procedure's source, cached across rows and
		/// reset by FetchSchemaResultSet for each procedure fetch.
		/// </summary>
		private String m_procText;

		/// <summary>
		/// The delegate is kept so that Disconnect can unsubscribe the same instance it subscribed.
		/// </summary>
		private event AseInfoMessageEventHandler m_InfoMessage;

		/// <summary>
		/// Builds a prototype block with no connection: it fills the type maps and installs the ASE
		/// command templates into the base fields that the catalog methods format.
		/// </summary>
		public AseBlock ()
		{
			m_charSizeFactor = 0;
			mb_driver = DbDrivers.SYC_ASE;
			InitialTypeMap();
			mb_cmdTables = m_CCmdTables;
			mb_cmdAssignedTable = m_CCmdAssignedTable;
			mb_cmdColumns = m_CCmdColumns;
			mb_cmdProcs = m_CCmdProcs;
			mb_cmdPKey = m_CCmdPKey;
			mb_cmdFKeys = m_CCmdFKeys;
			mb_cmdFKeys1 = m_CCmdFKeys1;
			mb_cmdIndexes = m_CCmdIndexes;
			mb_cmdProcParms = m_CCmdProcParms;
			mb_cmdPKName = m_CCmdPKName;
			mb_cmdFKName = m_CCmdFKName;
		}

		/// <summary>
		/// Creates a working block from a prototype. It uses mb_iCnn and mb_version as they stand
		/// after base(id, blk) and shares the prototype's arrays by reference, since arrays are
		/// reference objects.
		/// </summary>
		public AseBlock (UInt32 id, DbBlock blk) : base(id, blk)
		{
			// The private type maps are read straight from blk, so any other DbBlock subtype is
			// refused.
			AseBlock tmpBlk = blk as AseBlock;
			if(tmpBlk == null)
			{
				throw new Exception("Wrong command block object, expect AseBlock type");
			}
			m_dbTypes = tmpBlk.m_dbTypes;
			m_typeName = tmpBlk.m_typeName;
			m_ODBCTypes = tmpBlk.m_ODBCTypes;
			m_bSPOut = tmpBlk.m_bSPOut;
			m_charSizeFactor = tmpBlk.m_charSizeFactor;
			// Uses the same version test as GetSPParmInfo. The connection is stored on the source
			// block, so later blocks built from it reuse it instead of opening another.
			if(tmpBlk.m_AseCnn == null && mb_version != DBVersion.None && 
				mb_version != DBVersion.BESTOP_ASE &&
				mb_version != DBVersion.BESTOP_ASE_1251)
			{
				try
				{
					tmpBlk.m_AseCnn = new AseConnection();
					tmpBlk.m_AseCnn.ConnectionString = mb_iCnn.ConnectionString;
					tmpBlk.m_AseCnn.Open();
				}
				catch (AseException ee)
				{
					// An AseException here is recorded in the error fields and construction goes
					// on.
					ProcessError(ee);
				}
			}
			m_AseCnn = tmpBlk.m_AseCnn;
			// Each block subscribes its own handler, so server messages land in the error fields
			// of the block that owns this subscription.
			m_InfoMessage = new AseInfoMessageEventHandler(OnInfoMessage);
			((AseConnection) mb_iCnn).InfoMessage += m_InfoMessage;
		}

		/// <summary>
		/// Turns server info messages into a warning. Each error is appended as "Index #n Message:
		/// ... ErrorNumber: ... SQLState: ...", and mb_errCode keeps the number of the last one.
		/// For example, two messages yield entries #0 and #1 and the second message's number.
		/// mb_return becomes WARNING in every case.
		/// </summary>
		protected void OnInfoMessage(Object sender, AseInfoMessageEventArgs args)
		{
			if(args.Errors.Count == 0)
			{
				mb_warningMessage = args.Errors.ToString();
				mb_errCode = 1;
			}
			else
			{
				for(int Index = 0; Index < args.Errors.Count; Index ++)
				{
					mb_warningMessage = mb_warningMessage + 
						"Index #" + Index +
						" Message: " + args.Errors[Index].Message +
						" ErrorNumber: " + args.Errors[Index].MessageNumber +
						" SQLState: " + args.Errors[Index].SqlState + " "; 
					mb_errCode = args.Errors[Index].MessageNumber;
				}
			}
			mb_return = DbReturn.WARNING;
		}

		/// <summary>
		/// Opens a new connection. input[0] is the connection string, input[1] the isolation level,
		/// input[2] the command timeout and input[4] the procedure cache size; input[3] is not
		/// read. The steps run in order on the open connection: charset check, user name, server
		/// version, then cache and named-parameter settings.
		/// </summary>
		public override void Connect(Object[] input, out Dbms dbms, out DBVersion dbVer, out string user)
		{
			ClearErrors();
			// set the dbms before connect, then we can get messages in case of error.
			mb_dbms = Dbms.SYC_ASE;
			dbms = Dbms.SYC_ASE;
			dbVer = DBVersion.None;
			user = null;
			try
			{
				mb_iCnn = new AseConnection();
				m_InfoMessage = new AseInfoMessageEventHandler(OnInfoMessage);
				((AseConnection) mb_iCnn).InfoMessage += m_InfoMessage;
				mb_iCnn.ConnectionString = (String) input[0];
				mb_iCnn.Open();

				mb_isoLevel = GetSysIsolation((IsoLevel) input[1]);
				mb_iCmdTimeOut = Convert.ToInt32(input[2]);

				// The charset test is a plain substring match on the lowercased string:
				// "CharSet=UTF8" matches, while "charset = utf8" with spaces does not.
				String str_parms = mb_iCnn.ConnectionString.ToLower();
				if (str_parms.IndexOf("charset=utf8") != -1)
				{
					if (!GetUTF8CharSize())
					{
						// This and the user-name failure below are plain Exceptions; the catch
						// handles only AseException, so they propagate to the caller.
						throw new Exception ("Failed to get database charset id.");
					}
				}

				GetDBUserName();
				if(mb_user == null)
				{
					throw new Exception ("Failed to get current user name.");
				}
				user = mb_user;
				
				// get server version
				GetServerVersion();
				// dbVer stays None for servers older than 12.5, as GetServerVersion decides.
				dbVer = mb_version;

				// Maximum number of procedure parameter lists kept by PutSPParms; zero or less
				// turns the cache off.
				mb_iSPCache	= Convert.ToInt32(input[4]);
				// Parameters are added with names such as @Parm1 or the procedure's own parameter
				// names, so named binding is switched on.
				if(!((AseConnection) mb_iCnn).NamedParameters)
				{
					((AseConnection) mb_iCnn).NamedParameters = true;
				}
			}
			catch (AseException ee)
			{
				ProcessError(ee);
			}
		}

		/// <summary>
		/// Adopts a connection or transaction registered under the key in input[0] instead of
		/// opening one; input[1] is the timeout and input[2] the cache size. There is no try/catch
		/// here, so AseException also propagates. mb_bShared keeps Disconnect from closing a
		/// connection this block did not open.
		/// </summary>
		public override void GetConnect(Object[] input, out Dbms dbms, out DBVersion dbVer, out String user)
		{
			ClearErrors();
			// set the dbms before connect, then we can get messages in case of error.
			mb_dbms = Dbms.SYC_ASE;
			dbms = Dbms.SYC_ASE;
			dbVer = DBVersion.None;
			user = null;

			Object shared = Sharing.GetSharingObject((Int32) input[0]);
			if ((mb_iCnn = shared as IDbConnection) != null)
			{
				// A bare connection was shared, so commands run outside any transaction.
				mb_iTrans.transaction = null;
			}
			else 
			{
				mb_iTrans.transaction = shared as IDbTransaction;
				if (mb_iTrans.transaction != null)
					mb_iCnn = mb_iTrans.transaction.Connection;
				else
				{
					mb_iCnn = null;
					throw new Exception("Wrong object was sent to pbado.");
				}
			}

			m_InfoMessage = new AseInfoMessageEventHandler(OnInfoMessage);
			((AseConnection) mb_iCnn).InfoMessage += m_InfoMessage;

			mb_iCmdTimeOut = Convert.ToInt32(input[1]);

			String str_parms = mb_iCnn.ConnectionString.ToLower();
			if(str_parms.IndexOf("charset=utf8") != -1)
			{
				if(!GetUTF8CharSize())
				{
					throw new Exception ("Failed to get database charset id.");
				}
			}

			GetDBUserName();
			if(mb_user == null)
			{
				throw new Exception ("Failed to get current user name.");
			}
			user = mb_user;

			// get server version
			GetServerVersion();
			dbVer = mb_version;

			mb_iSPCache	= Convert.ToInt32(input[2]);
			if(!((AseConnection) mb_iCnn).NamedParameters)
			{
				((AseConnection) mb_iCnn).NamedParameters = true;
			}
			mb_bShared = true;
		}

		/// <summary>
		/// Runs a stored procedure. The parameters array is flat triples (name, direction, value),
		/// where direction 0 is input, 2 the return value and anything else output. Each triple is
		/// matched by name against the procedure's metadata, taken from the cache or from
		/// sp_sproc_columns. parmInfo gets a (PBADOTYPE code, size) pair for each return or output
		/// parameter, in call order, for FetchSPParmValue. The result sets are then read by
		/// ProcessReader with iRst.
		/// </summary>
		public override void ExecuteProcedure(String procName, Object[] parameters, Int32 iRst, out Object[] parmInfo, out Int32 fields, out Object[] datas)
		{
			Int32 Index = 0;
			ArrayList arr_parmInfo = null;
			Object dataVal;
			fields = 0;
			datas = null;
			mb_schemaTable = null;
			mb_colLenArray = null;	
			parmInfo = null;
			AseParameter sqlParm = null;
			ArrayList arr_spParms = null;
			Object sqlVal = null;
			if (mb_return != DbReturn.NONE)
				ClearErrors();
			try
			{
				CreateCommand(procName);

				mb_iCommand.CommandType = CommandType.StoredProcedure;
				if(parameters != null)
				{
					// Catalog rows name procedures with a ";number" suffix, which GetSPParmType
					// also relies on when it strips the last two characters. A bare name therefore
					// gets group ";1" before lookup; the command text itself keeps the name
					// without the suffix.
					if(procName.IndexOf(';') == -1) 
					{
						procName += ";1";
					}	 
					if(GetSPParms(out arr_spParms) == false)
					{
						// get parms information from database 
						GetSPParmInfo(procName, out arr_spParms);

						if(arr_spParms == null)
						{
							throw new Exception("No parameter found in procedure " + procName);
						}
						if(mb_iSPCache > 0)
						{
							PutSPParms(arr_spParms);
						}
					}

					arr_parmInfo = new ArrayList();

					Int32 position = 0;
					while (Index < parameters.Length)
					{
						// 0 means matched, 1 means no ordinary parameter had this name, and 2
						// means a return value was asked for but none exists.
						Int32 flag = 0;
						position = Index;
						// Names are compared lowercased on both sides, so "@Id" matches "@id".
						String parmName = Convert.ToString(parameters[Index]).ToLower();
						Index ++;
						Int32 direction = Convert.ToInt32(parameters[Index]);
						Index ++;
						dataVal = parameters[Index];
						Index ++;
						// Matched entries are removed from arr_spParms, so a name passed twice
						// finds an empty list or no match the second time and fails.
						if(arr_spParms.Count == 0)
						{
							throw new Exception(((String) parameters[position]) + 
								" is not a parameter of procedure " + procName);
						}

						for(Int32 Index1 = 0; Index1 < arr_spParms.Count; Index1 ++)
						{
							sqlParm = (AseParameter) arr_spParms[Index1];
							sqlVal = sqlParm.AseDbType;

							// A return-value triple ignores its name and takes whichever parameter
							// has direction ReturnValue, at any position.
							if(direction == 2)
							{
								flag = 2;
								if(sqlParm.Direction != ParameterDirection.ReturnValue)
									continue;
								flag = 0;
								DbTypeToPBADOType(ref sqlVal);
								arr_parmInfo.Add(sqlVal);
								arr_parmInfo.Add(sqlParm.Size);

								mb_iCommand.Parameters.Add(sqlParm);
								// remove this parameter
								arr_spParms.RemoveAt(Index1);
								break;
							}
							else if(sqlParm.Direction == ParameterDirection.ReturnValue)
							{
								// return value can be any position, skip it.
								flag = 1;
								// Skipping the return value leaves it in the list, where only a
								// direction-2 triple can claim it.
								continue;
							}

							flag = 1;
							String spName = sqlParm.ParameterName.ToLower();
							if(spName == parmName)
							{
								// flag true keeps the size, precision and scale already set from
								// the catalog instead of deriving them from the value.
								SetParmValue(sqlParm, dataVal, true);
								if(direction == 0)
								{
									sqlParm.Direction = ParameterDirection.Input;
								}
								else
								{
									if(m_bSPOut)
									{
										if(sqlParm.Direction == ParameterDirection.Input)
										{
											throw new Exception(sqlParm.ParameterName + 
												" is declared by PB as OUTPUT but it is not defined as OUTPUT in the procedure.");
										}
									}
									else
									{
										// set it to InputOutput because bcp .net returns string for all types
										// pbado returns corresponding value for each type
										// set to output in this manner could cause problem that user set 
										// some parameter as out, but it is actually inout in the sp.
										sqlParm.Direction = ParameterDirection.InputOutput;
									}
									// Only output parameters get a type and size pair; input
									// parameters add nothing to parmInfo.
									DbTypeToPBADOType(ref sqlVal);
									arr_parmInfo.Add(sqlVal);
									arr_parmInfo.Add(sqlParm.Size);
								}
								flag = 0;
								mb_iCommand.Parameters.Add(sqlParm);
								// remove this parameter
								arr_spParms.RemoveAt(Index1);
								break;
							}
						}

						// search all parameters can not find this parameter
						if(flag != 0)
						{
							if(flag == 2)
							{
								throw new Exception("Procedure " + procName + " has no Return Value.");
							}
							throw new Exception(((String) parameters[position]) + 
								" is not a parameter of procedure " + procName);
						}

					}
				}
				
				// Runs even with no parameters, in which case parmInfo stays null.
				mb_iReader = mb_iCommand.ExecuteReader();
				fields = ProcessReader(true, iRst, out datas);
				if(arr_parmInfo != null && arr_parmInfo.Count > 0)
				{
					parmInfo = arr_parmInfo.ToArray();
				}
			}
			catch (AseException ee)
			{
				ProcessError(ee);
			}
		}

		/// <summary>
		/// Reads output values after ExecuteProcedure has read its results. types holds one
		/// PBADOTYPE per non-input parameter, in command order, which is the order of the pairs in
		/// parmInfo. Index advances only on those parameters, so types[0] goes with the first
		/// output or return parameter. values stays null when there is none.
		/// </summary>
		public override void FetchSPParmValue(Int32[] types, out Object[] values) 
		{
			Int32 Index = 0;
			values = null;
			AseParameter sqlParam = null;
			ArrayList outValues = new ArrayList();
			try
			{
				for(Int32 Index1 = 0; Index1 < mb_iCommand.Parameters.Count; Index1 ++)
				{
					sqlParam = ((AseCommand) mb_iCommand).Parameters[Index1];
					if(sqlParam.Direction == ParameterDirection.Input)
						continue;

					GetSPOutParmValue((PBADOTYPE) types[Index], sqlParam.Value, outValues);
					Index ++;
				}
				if(outValues.Count > 0)
				{
					values = outValues.ToArray();
				}
			}
			catch (AseException ee)
			{
				ProcessError(ee);
			}
		}
		
		/// <summary>
		/// Runs a procedure without result sets. paramsInfo is flat triples (direction, PBADOTYPE,
		/// value) matched by position, not by name, against the procedure's metadata. iNumber gets
		/// the affected-row count, and values gets converted output values in command order.
		/// </summary>
		public override void RpcExecute (String name, Object[] paramsInfo, out Object[] values, out Int32 iNumber)
		{
			values = null;
			iNumber = 0;
			if (mb_return != DbReturn.NONE)
				ClearErrors();
			try
			{
				CreateCommand (name);

				mb_iCommand.CommandType = CommandType.StoredProcedure;
				if(paramsInfo != null)
				{
					Int32 parmsCount = 0;
					Int32 Index = 0;
					if(name.IndexOf(';') == -1) 
					{
						name += ";1";
					}	 
					if(GetSPParms(out ArrayList spParms) == false)
					{
						// get data from database.
						GetSPParmInfo(name, out spParms);

						if(spParms == null)
						{
							throw new Exception("No parameter found in procedure  " + name);
						}
						if(mb_iSPCache > 0)
						{
							PutSPParms(spParms);
						}
					}
					// it should always be same as what is in the paramsInfo
					while (Index < paramsInfo.Length)
					{
						Int32 direction = Convert.ToInt32(paramsInfo[Index]);
						Index ++;
						Index ++; // skip ParmType
						Object dataVal = paramsInfo[Index];
						Index ++;

						// Positional matching: the n-th triple binds the n-th catalog parameter,
						// apart from the return-value step below.
						AseParameter sqlParam = (AseParameter) spParms[parmsCount];
						if(direction == 2)
						{
							if(sqlParam.Direction != ParameterDirection.ReturnValue)
							{
								throw new Exception("Procedure " + name + " has no Return Value.");
							}
							mb_iCommand.Parameters.Add(sqlParam);
							parmsCount ++;
							continue;
						}

						// A skipped return value is not added to the command; the next catalog
						// entry takes this triple.
						if(sqlParam.Direction == ParameterDirection.ReturnValue)
						{
							// return value can be any position, skip it.
							parmsCount ++;
							sqlParam = (AseParameter) spParms[parmsCount];
						}
						if(direction == 1)
						{
							if(m_bSPOut)
							{
								if(sqlParam.Direction != ParameterDirection.InputOutput &&
									sqlParam.Direction != ParameterDirection.Output)
								{
									throw new Exception("Parameter  " + parmsCount  + " is declared by PB RPC as OUTPUT but it is not defined as OUTPUT in the procedure.");
								}
							}
							else
							{
								// set it to InputOutput because bcp .net returns string for all types 
								// pbado returns corresponding value for each type
								// set to output in this manner could cause problem that user set 
								// some parameter as out, but it is actually inout in the sp.
								sqlParam.Direction = ParameterDirection.InputOutput;
							}
						}
						else
						{
							// Any direction other than 1 or 2 binds as plain input, overriding the
							// catalog direction.
							sqlParam.Direction = ParameterDirection.Input;
						}
						SetParmValue(sqlParam, dataVal, true);
						mb_iCommand.Parameters.Add(sqlParam);
						parmsCount ++;
					}
				}

				iNumber = mb_iCommand.ExecuteNonQuery();

				if(paramsInfo != null)
				{
					ArrayList arr_outValues = new ArrayList();
					for(Int32 Index = 0; Index < mb_iCommand.Parameters.Count; Index ++)
					{
						AseParameter sqlParam = 
							(AseParameter) mb_iCommand.Parameters[Index];
						if(sqlParam.Direction != ParameterDirection.Input)
						{
							// Each command parameter is paired with the type slot of the triple at
							// the same position: the command parameter at index 2 reads
							// paramsInfo[7].
							Int32 iMemPos = Index * 3 + 1;
							PBADOTYPE iParmType = (PBADOTYPE) Convert.ToInt32(paramsInfo[iMemPos]);
							GetSPOutParmValue(iParmType, sqlParam.Value, arr_outValues);
						}
					}
					if(arr_outValues.Count > 0)
					{
						values = arr_outValues.ToArray();
					}
				}
			}
			catch (AseException ee)
			{
				ProcessError(ee);
			}
		}

		/// <summary>
		/// Runs sCommand on the main connection and current transaction with SequentialAccess, so
		/// the base ReadBlob can read the value in order. The reader is closed in finally even
		/// after an error.
		/// </summary>
		public override void ReadBlob(String sCommand, out Object blob)
		{
			blob = null;
			AseCommand sqlCmd = null;
			AseDataReader blobReader = null;
			if (mb_return != DbReturn.NONE)
				ClearErrors();
			try
			{
				sqlCmd = new AseCommand(sCommand, (AseConnection) mb_iCnn, (AseTransaction) mb_iTrans.transaction);
				blobReader = sqlCmd.ExecuteReader(CommandBehavior.SequentialAccess);
				if(blobReader != null)
				{
					blob = base.ReadBlob(blobReader);
				}
			}
			catch (AseException ee) 
			{
				ProcessError(ee);
			}
			finally
			{
				if(blobReader != null && blobReader.IsClosed == false)
				{
					blobReader.Close();
				}
			}
		}
		
		public override void WriteBlob(String sSchema, String sCommand, Byte[] blob, out Int32 iAffected)
		{
			iAffected = 0;
			AseCommand sqlCmd = null;
			if (mb_return != DbReturn.NONE)
				ClearErrors();
			try
			{
				sqlCmd = ((AseConnection) mb_iCnn).CreateCommand();
				sqlCmd.Transaction = (AseTransaction) mb_iTrans.transaction;
				sqlCmd.CommandText = sSchema;
				AseDbType sqlType;
				DataRow columnDef = base.GetBlobColumnType(sqlCmd);
				sqlType = (AseDbType) Convert.ToInt16(columnDef[14]);
				Int32 colLen = Convert.ToInt32(columnDef[2]);
				sqlCmd.CommandText = sCommand;
				sqlCmd.Parameters.Add("@Parm", sqlType);

				if(blob == null)
				{
					// A null blob writes NULL whatever the column type.
					sqlCmd.Parameters[0].Value = System.DBNull.Value;
				}
				else if(sqlType == AseDbType.Image || sqlType == AseDbType.VarBinary || 
						sqlType == AseDbType.Binary)
				{
					sqlCmd.Parameters[0].Value = blob;
					sqlCmd.Parameters[0].Size = blob.Length;
				}
				else
				{				
					// For non-binary columns the bytes are read as UTF-16, so 6 bytes become a
					// 3-character string of Size 3.
					sqlCmd.Parameters[0].Value = System.Text.Encoding.Unicode.GetString(blob);
					sqlCmd.Parameters[0].Size = ((String) sqlCmd.Parameters[0].Value).Length;
				}
				iAffected = sqlCmd.ExecuteNonQuery();
			}
			catch (AseException ee)
			{
				ProcessError(ee);
			}
		}

		public override void ExecuteWithParms(String strCmd, Object[] paramsInfo,
			CmdType type, out Int32 iNumber, out Object[] datas)
		{
			iNumber = 0;
			datas = null;
			if (mb_return != DbReturn.NONE)
				ClearErrors();
			try
			{
				if(strCmd != null)
				{
					CreateCommand(strCmd);
					mb_iCommand.Prepare();
				}

				Int32 i = 0; // for paraminfo loop
				Int32 Index = 0; // for command parameter index and value index
				// paramsInfo must be non-null; a null array raises an exception that the
				// AseException catch does not handle.
				while (i < paramsInfo.Length)
				{
					AseParameter param;
					if(strCmd != null)
					{
						String parmName = "@Parm" + (Index + 1);

						PBADOTYPE iParmType;
						iParmType = (PBADOTYPE) Convert.ToInt32(paramsInfo[i]);
						i ++;
						AseDbType iType = PBADOTypeToAseDbType(iParmType);
						param = ((AseCommand) mb_iCommand).Parameters.Add(parmName, iType);
					}
					else
					{
						param = ((AseCommand) mb_iCommand).Parameters[Index];
						i ++; // skip to actual value
					}
					Object parmValue = paramsInfo[i];
					i ++;

					// flag false sizes the parameter from its value, since no catalog metadata
					// exists here.
					SetParmValue(param, parmValue, false);
					Index ++;
				}

				if (type == CmdType.SQL)
				{
					iNumber = mb_iCommand.ExecuteNonQuery();
				}
				else
				{
					mb_iReader = mb_iCommand.ExecuteReader();
					iNumber = ProcessReader(true, 1, out datas);
				}
			}
			catch (AseException ee)
			{
				ProcessError(ee);
			}
		}
		
		/// <summary>
		/// Closes the open reader first, then detaches the message handler. A shared connection is
		/// only dropped, because its owner closes it. The secondary connection is closed too, and
		/// that object is shared with any block built from the same source.
		/// </summary>
		public override void Disconnect ()
		{
			try
			{
				CloseReader();
				((AseConnection) mb_iCnn).InfoMessage -= m_InfoMessage;
				if(!mb_bShared)
				{
					mb_iCnn.Close();
				}
				else
				{
					mb_iCnn = null;
				}
				if(m_AseCnn != null)
				{
					m_AseCnn.Close();
				}
			} 
			catch (AseException ee) 
			{
				ProcessError(ee);
			}
		}
		
		// implemented virtual functions
		public override void FetchSchemaResultSet(IDataReader reader, out Object[] datas)
		{
			Int32 fieldSize = 0;
			datas = null;
			Object[] data = null;
			String spName;
			Boolean bFoundSP = false;
			if(mb_schema == DbSchema.DBMS_PROC_INFO)
			{
				base.GetSchemaTableData(out datas);
				return;
			}

			ArrayList arrRec = new ArrayList();
			ArrayList arrData = new ArrayList();
			IDataRecord record = reader as IDataRecord;
			// get fields count
			if(mb_schema == DbSchema.ALLTABLES)
			{
				fieldSize = 4;
			}
			else if(mb_schema == DbSchema.COLUMNS)
			{
				fieldSize = 8;
			} 
			else if (mb_schema == DbSchema.TABLES)
			{
				fieldSize = 3;
			}
			else if (mb_schema == DbSchema.PROCEDURE_SCHEMA	|| 
				mb_schema == DbSchema.PROCEDURE_PARMS)
			{
				if(m_bSPOut)
				{
					fieldSize = 22;				
				}
				else
				{
					fieldSize = 21;
					// procedure text is parsed again for parameter directions
					m_procText = null;
				}
			}
			else if (mb_schema == DbSchema.PRIMARY_KEYS)
			{
				fieldSize = 5;
			}
			else if (mb_schema == DbSchema.INDEXES)
			{
				fieldSize = 10;
			}
			else if (mb_schema == DbSchema.FOREIGN_KEYS || mb_schema == DbSchema.FOREIGN_KEY)
			{
				fieldSize = 11;
			}
			do 
			{
				for(Int32 Index = 0; Index < fieldSize; Index ++)
				{
					if(record.IsDBNull(Index) == true)
					{
						arrRec.Add(System.DBNull.Value);
					}
					else
					{
						arrRec.Add(record[Index]);
					}
				}
				data = arrRec.ToArray();
				arrRec.Clear();
				if(mb_schema == DbSchema.PROCEDURE_SCHEMA || mb_schema == DbSchema.PROCEDURE_PARMS)
				{
					// For procedure rows, rows before the wanted procedure are skipped and the
					// loop stops at the first row of another procedure after a match.
					spName = ((String) data[2]).Trim();
					if(spName.Equals(mb_spName))
					{
						bFoundSP = true;
					}
					else
					{
						// continue in a do-while jumps to reader.Read(), so skipped rows still
						// advance the reader.
						if(bFoundSP)
							break;
						else
							continue;
					}
				}
				// begin to adjust schema data for compatible with pbdb
				AdjustSchemaData(ref data);
				arrData.Add(data);
			} while (reader.Read());
			datas = arrData.ToArray();
			arrData.Clear();
		}

		/// <summary>
		/// Rewrites one catalog row in place for the current schema kind: it cuts long names to 128
		/// characters, fixes type names and flags, and removes columns so each kind yields a fixed
		/// layout. Kinds without a branch leave the row unchanged.
		/// </summary>
		public override void AdjustSchemaData (ref object[] datas)
		{
			ArrayList arrData = null;
			object strNull = System.DBNull.Value;
			if(mb_schema == DbSchema.ALLTABLES)
			{
				if(datas[2] != null && datas[2] != strNull && ((String) datas[2]).Length > 128)
				{
					datas[2] = ((String) datas[2]).Substring(0, 128);
				}
				// Four sp_tables columns minus the first leave three values.
				arrData = new ArrayList(datas);
				arrData.RemoveAt(0);
			}
			else if(mb_schema == DbSchema.TABLES)
			{
				if(datas[2] != null && datas[2] != strNull && ((String) datas[2]).Length > 128)
				{
					datas[2] = ((String) datas[2]).Substring(0, 128);
				}
				arrData = new ArrayList(datas);
				arrData.RemoveAt(0);

				// Remarks column is not supported, just add 0
				arrData.Add(0);
			}
			else if(mb_schema == DbSchema.PROCEDURE_SCHEMA || mb_schema == DbSchema.PROCEDURE_PARMS)
			{
				// sp_sproc_columns reports user defined type name.
				if(Array.IndexOf(m_typeName, (String) datas[6]) == -1)
				{
					// Column 6 holds a user-defined type name that is not in the map, so the name
					// is rebuilt from the ODBC code in column 5 and the precision in column 7.
					if(datas[5] != null && datas[5] != System.DBNull.Value)
					{
						Int16 fType = Convert.ToInt16(datas[5]);
						// there may be some type that can't be found in type id 0
						if(fType == 0)
						{
							// Falls back to the code in column 16 when column 5 reports zero.
							fType = Convert.ToInt16(datas[16]);
						}
						
						UInt32 precision = 0;
						if(datas[7] != null && datas[7] != System.DBNull.Value)
						{
							precision = Convert.ToUInt32(datas[7]);
						}
						datas[6] = GetTypeNameFromODBCType(fType, precision);
					}
					else
					{
						datas[6] = "varchar";
					}
				}

				// set default for procedure parameter direction to IN
				if(Convert.ToInt16(datas[4]) == 0)
				{
					datas[4] = 1; // set to IN
					// odbc driver does not report the parm type.
					if(m_bSPOut == true)
					{
						if(datas[21] != null && datas[21] != System.DBNull.Value)
						{
							String procType = ((String) datas[21]).ToLower().Trim();
							if(procType.Equals("out"))
							{
								datas[4] = 2; // Set it to out.
							}
						}
					}
					else if(mb_schema == DbSchema.PROCEDURE_PARMS)
					{
						
						// ODBC doen't report parm type for version< 1252 and results for store procedure column
						// doesn't contain any values.
						datas[4] = GetSPParmType(((String) datas[3]).ToLower().Trim());
					}
				}

				arrData = new ArrayList(datas);
				// remove fields not used
				arrData.RemoveRange(0, 3);
				arrData.RemoveAt(2);
				arrData.RemoveRange(6, arrData.Count - 6);
			}
			else if (mb_schema == DbSchema.COLUMNS)
			{
				if(datas[0] != null && datas[0] != strNull && ((String) datas[0]).Length > 128)
				{
					datas[0] = ((String) datas[0]).Substring(0, 128);
				}
				// Length is taken from the precision column when that is positive; numeric(10,2)
				// reports 10 here.
				String typeName = ((String) datas[1]).ToLower();  
				if(typeName.Equals("ubigint"))
				{
					datas[1] = "unsigned bigint";
				}
				else if (typeName.Equals("uint"))
				{
					datas[1] = "unsigned int";
				}
				else if (typeName.Equals("usmallint"))
				{
					datas[1] = "unsigned smallint";
				}

				if(datas[5] != null && datas[5] != System.DBNull.Value)
				{
					// With bit 0x08 set, the raw status value is left in place, so a nullable
					// column carries a nonzero flag rather than 1.
					Int32 flag = Convert.ToInt32(datas[5]);
					if((flag & 0x80) != 0) // 0x80 means identity column
					{
						datas[1] = ((String) datas[1]) + " identity";
					}
					if((flag & 0x08) == 0) // 0x08 is set when NULL is allowed
					{
						datas[5] = 0; // NOT NULL
					}
				}
				else
				{
					datas[5] = 0;
				}
			
				if(datas[3] != null && datas[3] != System.DBNull.Value)
				{
					Int32 length = Convert.ToInt32(datas[3]);
					if(length > 0)
					{
						datas[2] = length;
					}
				}

				if(datas[6] != null && datas[6] != System.DBNull.Value)
				{
					// The match runs on lowercased text, but the slice is cut from the original,
					// so "DEFAULT 'Abc'" becomes "'Abc'" with its case kept.
					String strDefault = ((String) datas[6]).ToLower();
					int pos = strDefault.IndexOf("default");
					if(pos != -1)
					{
						strDefault =  ((String) datas[6]).Substring(pos + 7);
						datas[6] = strDefault.Trim();
					}
				}

				arrData = new ArrayList(datas);
				// remove fields not used
				arrData.RemoveAt(3);
			}
			else if (mb_schema == DbSchema.DBMS_PROC_INFO)
			{
				// Here the row is a schema-table row: column 2 is the size and column 14 the
				// provider type.
				AseDbType sqlType = (AseDbType) datas[14];
				if(sqlType == AseDbType.UniVarChar || sqlType == AseDbType.UniChar)
				{
					// Unicode types report bytes, so 20 becomes 10 characters; character types are
					// divided by the UTF-8 factor when it exceeds 1, so 30 becomes 10 with a
					// factor of 3.
					datas[2] = (Int32) datas[2] / 2;
				}
				else if(m_charSizeFactor > 1 && (sqlType == AseDbType.Char || sqlType == AseDbType.VarChar ||
					sqlType == AseDbType.NChar || sqlType == AseDbType.NVarChar))
				{
					datas[2] = (Int32) datas[2] / m_charSizeFactor;
				}

				DbTypeToPBADOType(ref datas[14]);
				if((Int32) datas[14] == -1 && (Int32) sqlType == 6) // float
				{
					datas[14] = PBADOTYPE.DOUBLE;
				}
				// Size decides the subtype: an 8-byte varbinary reports as timestamp and a 16-size
				// datetime as smalldatetime.
				if((PBADOTYPE) datas[14] == PBADOTYPE.VARBINARY && Convert.ToInt32(datas[2]) == 8)
				{
					datas[14] = PBADOTYPE.TIMESTAMP;
				}
				else if((PBADOTYPE) datas[14] == PBADOTYPE.DATETIME && (Int32) datas[2] == 16)
				{
					datas[14] = PBADOTYPE.SMALLDATETIME;
				}

				arrData = new ArrayList(datas);
				// The three removals keep original columns 0-4, 13, 14 and 17, in that order.
				arrData.RemoveRange(5, 8);
				arrData.RemoveRange(7, 2);
				arrData.RemoveRange(8, arrData.Count - 8);
			}
			else if (mb_schema == DbSchema.INDEXES)
			{
				if(datas[2] != null && datas[2] != strNull && ((String) datas[2]).Length > 128)
				{
					datas[2] = ((String) datas[2]).Substring(0, 128);
				}
				if(datas[5] != null && datas[5] != strNull && ((String) datas[5]).Length > 128)
				{
					datas[5] = ((String) datas[5]).Substring(0, 128);
				}
				// The owner from column 1 is copied into slot 4 before columns 0 and 1 are
				// dropped.
				datas[4] = (String) datas[1];
				arrData = new ArrayList(datas);
				arrData.RemoveRange(0, 2);
				bool bPKey = false;
				// The extra last value is true only when the index name equals the primary-key
				// name in mb_strPKey.
				if(mb_strPKey != null && datas[5] != null && datas[5] != strNull && mb_strPKey.Equals((String) datas[5]))
				{
					bPKey = true;
				}
				arrData.Add(bPKey);
			}
			else if(mb_schema == DbSchema.PRIMARY_KEYS)
			{
				arrData = new ArrayList(datas);
				// From the five sp_pkeys columns only column 3 survives, followed by the
				// primary-key name.
				arrData.RemoveRange(0, 3);
				arrData.RemoveAt(1);
				arrData.Add(mb_strPKey);
			}
			else if (mb_schema == DbSchema.FOREIGN_KEYS)
			{
				arrData = new ArrayList(datas);
				// Keeps original columns 1, 2, 7, 8 and 10, then appends the foreign-key name.
				arrData.RemoveAt(0);
				arrData.RemoveRange(2, 4);
				arrData.RemoveAt(4);
				arrData.Add(mb_strFKey);
			}
			else if(mb_schema == DbSchema.FOREIGN_KEY)
			{
				arrData = new ArrayList(datas);
				// Keeps original columns 5, 6 and 8.
				arrData.RemoveRange(0, 5);
				arrData.RemoveAt(2);
				arrData.RemoveRange(3, arrData.Count - 3);
			}

			if(arrData != null)
			{
				datas = arrData.ToArray();
				arrData.Clear();
			}
		}

		/// <summary>
		/// Replaces an ASE type code with the matching PBADOTYPE code as Int32, searching the first
		/// 30 entries; the first match wins, so Numeric gives DECIMAL. An unmapped code becomes -1.
		/// </summary>
		public override void DbTypeToPBADOType(ref object data)
		{
			AseDbType actualDbType = (AseDbType) Convert.ToInt16(data);
			PBADOTYPE adoType;
			int pos = Array.IndexOf(m_dbTypes, actualDbType, 0, m_CTypes);
			if(pos == -1)
			{
				adoType = (PBADOTYPE) (-1); 
			}
			else
			{
				adoType = mb_ADOTypes[pos];
			}

			data = (Int32) adoType;
		}

		/// <summary>
		/// A one-column result is read from schema row 0, otherwise from row 1. Image, Binary and
		/// VarBinary count as binary.
		/// </summary>
		public override Boolean IsBlobBinary(IDataReader blobReader)
		{
			Boolean bBinary = false;
			DataRow colDef;
			DataTable schemaTable = blobReader.GetSchemaTable();
			if(schemaTable.Rows.Count == 1)
			{
				colDef = schemaTable.Rows[0];
			}
			else
			{
				colDef = schemaTable.Rows[1];
			}
			AseDbType sqlType = (AseDbType) Convert.ToInt16(colDef[14]);
			if(sqlType == AseDbType.Image || sqlType == AseDbType.Binary || sqlType == AseDbType.VarBinary)
			{
				bBinary = true;
			}
			return bBinary;
		}

		/// <summary>
		/// Converts an incoming value to the parameter's ASE type. flag true means size, precision
		/// and scale come from catalog metadata and are kept; false means they are derived from the
		/// value. Null and DBNull bind NULL, with size 1 when flag is false.
		/// </summary>
		private void SetParmValue(AseParameter spParm, Object data, Boolean flag)
		{
			if(data == null || data == System.DBNull.Value)
			{
				spParm.Value = System.DBNull.Value;
				if(flag == false)
				{
					spParm.Size = 1;
				}
				return;
			}
			
			
			AseDbType sqlType = spParm.AseDbType;
			String numValue;
			int pos;
			bool bValue;
			Int32 direction;
			Byte[] byteParm;
			Int32 len;
			switch (sqlType)
			{
				case AseDbType.SmallDateTime:
				case AseDbType.Date:
				case AseDbType.Time:
				case AseDbType.DateTime:
					// Date and time types require a string value parsed with the invariant
					// culture; other value types fail the cast.
					spParm.Value = System.DateTime.Parse( (String) data, CultureInfo.InvariantCulture );
					return;
				case AseDbType.SmallMoney:
				case AseDbType.Money:
				case AseDbType.Decimal:
				case AseDbType.Numeric:
					numValue = data as String;
					spParm.Value = Convert.ToDecimal(data, CultureInfo.InvariantCulture);
					if(flag == false)
					{
						if(numValue != null)
						{
							pos = numValue.IndexOf('.');
							if(pos != -1)
							{
								// The scale is the count of digits after the point: "12.345" gives
								// Scale 3. Non-string values leave the scale as it is.
								spParm.Scale = (Byte) (numValue.Length - pos - 1);
							}
						}
					}
					break;
				case AseDbType.Bit:
					direction = Convert.ToInt16(data);
					// Any nonzero number is true.
					bValue = (direction == 0 ? false : true);
					spParm.Value = bValue;
					return;
				case AseDbType.TinyInt:
					spParm.Value = Convert.ToByte(data);
					return;
				case AseDbType.Image:
				case AseDbType.VarBinary:
				case AseDbType.Binary:
					byteParm = (Byte[]) data;
					spParm.Value = byteParm;
					if(flag == false)
					{
						// Binary values bound without metadata get a fixed size instead of their
						// length.
						spParm.Size = 3072000;
					}
					break;
				case AseDbType.Double:
					spParm.Value = Convert.ToDouble(data, CultureInfo.InvariantCulture);
					return;
				case AseDbType.Real:
					spParm.Value = Convert.ToSingle(data, CultureInfo.InvariantCulture);
					return;
				case AseDbType.SmallInt:
					spParm.Value = Convert.ToInt16(data);
					return;
				case AseDbType.Integer:
					spParm.Value = Convert.ToInt32(data);
					return;
				case AseDbType.BigInt:
					// BigInt and unsigned BigInt go through decimal, so a string such as "12.0"
					// converts; fractional parts are rounded by Convert.
					spParm.Value = Convert.ToInt64(Convert.ToDecimal(data, CultureInfo.InvariantCulture));
					return;
				case AseDbType.UnsignedSmallInt:
					spParm.Value = Convert.ToUInt16(data);
					return;
				case AseDbType.UnsignedInt:
					spParm.Value = Convert.ToUInt32(data);
					return;
				case AseDbType.UnsignedBigInt:
					spParm.Value = Convert.ToUInt64(Convert.ToDecimal(data, CultureInfo.InvariantCulture));
					return;
				default:
					spParm.Value = data;
					if(flag == false)
					{
						len = 0;
						// With a UTF-8 factor the size is the UTF-8 byte count, so "é" is 2 rather
						// than 1; an empty string still gets size 1. This branch casts to String
						// whenever flag is false.
						if(m_charSizeFactor != 0)
						{
							len = Encoding.UTF8.GetByteCount((String) data);
						}
						else
						{
							len = ((String) data).Length;
						}
						spParm.Size  = len;
						if(spParm.Size == 0)
						{
							spParm.Size = 1;
						}
					}
					break;
			}
		}

		private void GetServerVersion()
		{
			mb_version = DBVersion.None;
			object result;
			result = GetSingleData("select @@version");
			if(result == null || result == System.DBNull.Value)
			{
				return;
			}
			String strVersion = Convert.ToString(result);
			String[] strArray = strVersion.Split(new  Char[] { '/' });

			String subVersion = strArray[1];
			strArray = subVersion.Split (new Char[]{'.'});
			Int16 rst;
			rst = Convert.ToInt16(strArray[0]);
			if(rst > 12)
			{
				mb_version = DBVersion.BESTOP_ASE_1252;
				m_bSPOut = true;
				return;
			}

			if(rst == 12 && strArray.Length > 1 && strArray[1].Equals("5"))
			{
				mb_version = DBVersion.BESTOP_ASE;
				if(strArray.Length > 2)
				{
					Int16 rst2 = Convert.ToInt16(strArray[2]);
					if(rst2 > 0)
					{
						mb_version = DBVersion.BESTOP_ASE_1251;
						if(rst2 > 1)
						{
							m_bSPOut = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads a server configuration value and looks it up in AseCharSet.charsetID. The entry at
		/// the same index in utf8Bytes becomes m_charSizeFactor. Returns false when the value is
		/// missing or not listed.
		/// </summary>
		private bool GetUTF8CharSize()
		{
			Int32 Index;
			object result;
			result = GetSingleData("select value from master.dbo.syscurconfigs where config=131");
			if(result == null || result == System.DBNull.Value)
			{
				return false;
			}
			Index = Array.IndexOf(AseCharSet.charsetID, Convert.ToInt16(result));
			if(Index == -1)
			{
				return false;
			}
			m_charSizeFactor = AseCharSet.utf8Bytes[Index];

			return true;
		}

		/// <summary>
		/// Returns 2 when a parameter is declared with "out" in the procedure source and 1
		/// otherwise. mb_spName ends in ";N": "p;1" gives name "p" and number 1 for the syscomments
		/// query. On first use per fetch, the source is lowercased and cut at the first standalone
		/// "as" keyword, and that list is cached in m_procText.
		/// </summary>
		private Int16 GetSPParmType(String parmName)
		{
			Int16 parmType = 1;
			Int32 Index = 0;
			if(m_procText == null)
			{
				// get procedure text to check whether a parameter is out or in.
				string procName = mb_spName.Substring(0, mb_spName.Length - 2);
				string procIndex = mb_spName.Substring(mb_spName.Length - 1);
				string getProc = "select text from dbo.syscomments where id = object_id('" + QuoteLiteral(mb_spOwner) + "." + QuoteLiteral(procName) + "') and number=" + procIndex;
				m_procText = GetObjectText(getProc);
				if(m_procText == null)
				{
					throw new Exception ("Failed to get procedure " + mb_spName +  "\'s text.");
				}

				// Lowercasing first lets the scan and searches match "AS", "OUTPUT" and any casing
				// of names.
				m_procText = m_procText.ToLower();
				char[] charProc = m_procText.ToCharArray();
				bool inNoteM = false;	// --
				bool inNoteS = false;	// /**/
				bool inString = false;	// '
				bool inQuote = false;	// "
				int pos;
				for(pos = 0; pos < charProc.Length; pos ++)
				{
					char charTmp = charProc[pos];
					if(inNoteS) 
					{
						if(charTmp != '*' || charProc[pos + 1] != '/')
						{
							if(charProc[pos - 1] == '*' && charTmp == '/') // */
							{
								inNoteS = false; // set this flag in case /**/
								continue;
							}
							charProc[pos] = ' ';
						}
						continue;
					}
					if(inNoteM)
					{
						if(charTmp == '\n') // --
						{
							inNoteM = false; // reset according to -- rules.
							continue;
						}
						charProc[pos] = ' ';
						continue;
					}
					if(inString)
					{
						if(charTmp == '\'') // '
						{
							inString = false;
							continue;
						}
						charProc[pos] = ' ';
						continue;
					}
					if(inQuote)
					{
						if(charTmp == '"') // "
						{
							inQuote = false;
							continue;
						}
						charProc[pos] = ' ';
						continue;						
					}

					// Comment openers are found on their second character, so the opening "/" and
					// "-" stay as they are.
					if(pos > 0 && charTmp == '*' && charProc[pos - 1] == '/') // /**/
					{
						inNoteS = true;
						continue;
					}

					if(pos > 0 && (charTmp == '-' && charProc[pos - 1] == '-')) // --
					{
						inNoteM = true;
						continue;
					}

					if(charTmp == '\'') // '
					{
						inString = true;
						continue;
					}

					if(charTmp == '"') // "
					{
						inQuote = true;
						continue;
					}

					// "as" must follow whitespace or ')' and be followed by whitespace: in "@x
					// int) as select", Index lands on the ')'.
					if(pos > 2)
					{
						// the parameter list ends at the AS keyword
						if((charTmp == ' ' || charTmp == '\t' || charTmp == '\n' || charTmp == '\r') && (charProc[pos - 1] == 's' && charProc[pos - 2] == 'a' && (
							charProc[pos - 3] == ' ' || charProc[pos - 3] == '\t' || charProc[pos - 3] == '\n' || charProc[pos - 3] == '\r' || charProc[pos - 3] == ')')))
						{
							Index = pos - 3;
							break;
						}
					}
				}
				// Index stays 0 when no "as" is found, and parsing fails.
				if(Index != 0)
				{
					m_procText = new String(charProc, 0, Index);
				}
				else
				{
					throw new Exception("Failed to parse procedure syntax.");
				}

				// get rid of /n /t /r for next partical search
				m_procText = m_procText.Replace('\t', ' ');
				m_procText = m_procText.Replace('\n', ' ');
				m_procText = m_procText.Replace('\r', ' ');
			}

			// The trailing space keeps "@a" from matching "@ab".
			parmName += " ";
			Index = m_procText.IndexOf(parmName);
			if(Index == -1)
			{
				throw new Exception ("Failed to find parameter \'" + parmName + "\' in procedure \'" + 
					mb_spName + "\'.");
			}

			// get everything after the found parameter
			String subString = m_procText.Substring(Index + 1);
			// search to next parameter
			Index = subString.IndexOf('@');
			if(Index != -1)
			{
				// keep what is in this parameter only
				subString = subString.Substring(0, Index);
			}
			if(subString.IndexOf("out") != -1)
			{
				parmType = 2;
			}
			return parmType;
		}

		/// <summary>
		/// Codes 3, -3 and 11 are told apart by precision: (3, 19) is money, (3, 10) smallmoney,
		/// (-3, 8) timestamp and (11, 16) smalldatetime. Other codes take the first matching entry
		/// among the first 30, so a code shared by char, nchar and unichar gives "char". Unknown
		/// codes become "varchar".
		/// </summary>
		private String GetTypeNameFromODBCType(Int16 ODBCtype, UInt32 precision)
		{
			String typeName;
			if(ODBCtype == 3) 
			{
				if(precision == 19)
				{
					typeName = "money";
				}
				else if(precision == 10)
				{
					typeName = "smallmoney";
				}
				else
				{
					typeName = "decimal";
				}
			}
			else if(ODBCtype == -3)
			{
				if(precision == 8)
				{
					typeName = "timestamp";
				}
				else
				{
					typeName = "varbinary";
				}
			}
			else if(ODBCtype == 11)
			{
				if(precision == 16)
				{
					typeName = "smalldatetime";
				}
				else
				{
					typeName = "datetime";
				}
			}
			else
			{
				Int32 pos	= Array.IndexOf(m_ODBCTypes, ODBCtype, 0, m_CTypes);
				if(pos == -1)
				{
					// varchar
					typeName = "varchar";
				}
				else
				{
					typeName = m_typeName[pos];
				}
			}
			return typeName;
		}
		/// <summary>
		/// Index i in all four arrays describes the same type. Lookups stop at the first match and
		/// the code-based ones search only the first 30 entries, so entry order decides which type
		/// wins when codes repeat.
		/// </summary>
		private void InitialTypeMap ()
		{
			Int32 Index = 0;
			m_dbTypes = new AseDbType[m_TypeAll];
			mb_ADOTypes  = new PBADOTYPE[m_TypeAll];
			m_typeName = new String[m_TypeAll];
			m_ODBCTypes = new Int16[m_TypeAll];
			m_dbTypes[Index]		= AseDbType.Binary;
			mb_ADOTypes[Index]		= PBADOTYPE.BINARY; // binary
			m_typeName[Index]		= "binary";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Binary;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Bit;
			mb_ADOTypes[Index]	= PBADOTYPE.BOOLEAN; //bit
			m_typeName[Index]	= "bit";
			m_ODBCTypes[Index]	= (Int16) AseDbType.Bit;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Char;
			mb_ADOTypes[Index]		= PBADOTYPE.CHAR; //char
			m_typeName[Index]		= "char";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Char;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Date;
			mb_ADOTypes[Index]		= PBADOTYPE.DATE; //date
			m_typeName[Index]		= "date";
			m_ODBCTypes[Index]		= 9;

			Index ++;
			m_dbTypes[Index]		= AseDbType.DateTime;
			mb_ADOTypes[Index]		= PBADOTYPE.DATETIME; //datetime
			m_typeName[Index]		= "datetime";
			m_ODBCTypes[Index]		= 11;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Decimal;
			mb_ADOTypes[Index]		= PBADOTYPE.NUMBER; //decimal
			m_typeName[Index]		= "decimal";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Decimal;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Double;
			mb_ADOTypes[Index]		= PBADOTYPE.DOUBLE; //float
			m_typeName[Index]		= "float";
			m_ODBCTypes[Index]		= 6;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Image;
			mb_ADOTypes[Index]		= PBADOTYPE.BLOB; //image
			m_typeName[Index]		= "image";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Image;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Integer;
			mb_ADOTypes[Index]		= PBADOTYPE.LONG; //int
			m_typeName[Index]		= "int";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Integer;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Money;
			mb_ADOTypes[Index]		= PBADOTYPE.MONEY; //money
			m_typeName[Index]		= "money";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Decimal; // odbc not return money, but decimal

			Index ++;
			m_dbTypes[Index]		= AseDbType.NChar;
			mb_ADOTypes[Index]		= PBADOTYPE.NCHAR; //nchar
			m_typeName[Index]		= "nchar";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Char;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Numeric;
			mb_ADOTypes[Index]		= PBADOTYPE.DECIMAL; //numeric
			m_typeName[Index]		= "numeric";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Numeric;

			Index ++;
			m_dbTypes[Index]		= AseDbType.NVarChar;
			mb_ADOTypes[Index]		= PBADOTYPE.NVARCHAR; //nvarchar
			m_typeName[Index]		= "nvarchar";
			m_ODBCTypes[Index]		= (Int16) AseDbType.VarChar;
			
			Index ++;
			m_dbTypes[Index]		= AseDbType.Real;
			mb_ADOTypes[Index]		= PBADOTYPE.FLOAT; //real
			m_typeName[Index]		= "real";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Real;

			Index ++;
			m_dbTypes[Index]		= AseDbType.SmallDateTime;
			mb_ADOTypes[Index]		= PBADOTYPE.SMALLDATETIME; //smalldatetime
			m_typeName[Index]		= "smalldatetime";
			m_ODBCTypes[Index]		= 11;

			Index ++;
			m_dbTypes[Index]		= AseDbType.SmallInt;
			mb_ADOTypes[Index]		= PBADOTYPE.INT; //smallint
			m_typeName[Index]		= "smallint";
			m_ODBCTypes[Index]		= (Int16) AseDbType.SmallInt; 

			Index ++;
			m_dbTypes[Index]		= AseDbType.SmallMoney;
			mb_ADOTypes[Index]		= PBADOTYPE.SMALLMONEY; //smallmoney
			m_typeName[Index]		= "smallmoney";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Decimal;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Text;
			mb_ADOTypes[Index]		= PBADOTYPE.TEXT; //text
			m_typeName[Index]		= "text";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Text;

			Index ++;
			m_dbTypes[Index]		= AseDbType.Time;
			mb_ADOTypes[Index]		= PBADOTYPE.TIME; //time
			m_typeName[Index]		= "time";
			m_ODBCTypes[Index]		= 10;

			Index ++;
			m_dbTypes[Index]		= AseDbType.TimeStamp;
			mb_ADOTypes[Index]		= PBADOTYPE.TIMESTAMP; //timestamp
			m_typeName[Index]		= "timestamp";
			m_ODBCTypes[Index]		= (Int16) AseDbType.VarBinary;

			Index ++;
			m_dbTypes[Index]		= AseDbType.TinyInt;
			mb_ADOTypes[Index]		= PBADOTYPE.TINYINT; //tinyint
			m_typeName[Index]		= "tinyint";
			m_ODBCTypes[Index]		= (Int16) AseDbType.TinyInt;

			Index ++;
			m_dbTypes[Index]		= AseDbType.UniChar;
			mb_ADOTypes[Index]		= PBADOTYPE.UNICHAR; //unichar
			m_typeName[Index]		= "unichar";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Char;
			Index ++;
			m_dbTypes[Index]		= AseDbType.Unitext;
			mb_ADOTypes[Index]		= PBADOTYPE.NTEXT; //unitext
			m_typeName[Index]		= "unitext";
			m_ODBCTypes[Index]		= -10;

			Index ++;
			m_dbTypes[Index]		= AseDbType.UniVarChar;
			mb_ADOTypes[Index]		= PBADOTYPE.UNIVAR; // unicode, univarchar
			m_typeName[Index]		= "univarchar";
			m_ODBCTypes[Index]		= 35;

			Index ++;
			m_dbTypes[Index]		= AseDbType.VarBinary;
			mb_ADOTypes[Index]		= PBADOTYPE.VARBINARY; //varbinary
			m_typeName[Index]		= "varbinary";
			m_ODBCTypes[Index]		= (Int16) AseDbType.VarBinary; // binary and varbinary is not in odbc spec

			Index ++;
			m_dbTypes[Index]		= AseDbType.VarChar;
			mb_ADOTypes[Index]		= PBADOTYPE.VARCHAR; // varchar nvarchar
			m_typeName[Index]		= "varchar";
			m_ODBCTypes[Index]		= (Int16) AseDbType.VarChar;

			Index ++;
			m_dbTypes[Index]		= AseDbType.BigInt;
			mb_ADOTypes[Index]		= PBADOTYPE.BIGINT; // int64
			m_typeName[Index]		= "bigint";
			m_ODBCTypes[Index]		= (Int16) AseDbType.BigInt;

			Index ++;
			m_dbTypes[Index]		= AseDbType.UnsignedBigInt;
			mb_ADOTypes[Index]		= PBADOTYPE.UBIGINT; // unint64
			m_typeName[Index]		= "unsigned bigint";
			m_ODBCTypes[Index]		= (Int16) AseDbType.BigInt;

			Index ++;
			m_dbTypes[Index]		= AseDbType.UnsignedInt;
			mb_ADOTypes[Index]		= PBADOTYPE.ULONG; // uint
			m_typeName[Index]		= "unsigned int";
			m_ODBCTypes[Index]		= (Int16) AseDbType.Integer;

			Index ++;
			m_dbTypes[Index]		= AseDbType.UnsignedSmallInt;
			mb_ADOTypes[Index]		= PBADOTYPE.USMALLINT; // uint
			m_typeName[Index]		= "unsigned smallint";
			m_ODBCTypes[Index]		= (Int16) AseDbType.SmallInt;

			Index ++;
			// These last two entries lie outside the m_CTypes range and leave their ODBC code at
			// 0; only name lookups such as TypeNameToSqlType reach them.
			m_dbTypes[Index] = AseDbType.Numeric;
			mb_ADOTypes[Index] = PBADOTYPE.NUMERIC_IDENTITY;
			m_typeName[Index] = "numeric identity";

			Index ++;
			m_dbTypes[Index] = AseDbType.VarChar;
			mb_ADOTypes[Index] = PBADOTYPE.SYSNAME;
			m_typeName[Index] = "sysname";
		}

		/// <summary>
		/// Reverse lookup over the first 30 entries: LONG gives Integer. An unmapped PBADOTYPE
		/// binds as VarChar.
		/// </summary>
		private AseDbType PBADOTypeToAseDbType (PBADOTYPE type)
		{
			AseDbType actualType;

			int pos = Array.IndexOf(mb_ADOTypes, type, 0, m_CTypes);
			if(pos == -1)
			{
				actualType = AseDbType.VarChar;
			}
			else
			{
				actualType = m_dbTypes[pos];
			}
			return actualType;
		}

		/// <summary>
		/// Searches all 32 names, so "sysname" gives VarChar and "numeric identity" gives Numeric.
		/// Unknown names fall back to VarChar.
		/// </summary>
		private AseDbType TypeNameToSqlType (String name)
		{
			name.ToLower();
			int pos = Array.IndexOf(m_typeName, name);
			AseDbType sqlType;
			if(pos == -1)
			{
				sqlType = AseDbType.VarChar;
			}
			else
			{
				sqlType = m_dbTypes[pos];
			}
			return sqlType;
		}

		/// <summary>
		/// Doubles single quotes so a name can sit inside a quoted literal: "o'x" becomes "o''x".
		/// Null is returned unchanged.
		/// </summary>
		private static String QuoteLiteral(String value)
		{
			if(value == null)
			{
				return value;
			}
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Builds parameter metadata from sp_sproc_columns. name may be "proc", "owner.proc" or
		/// "db.owner.proc", passed to the procedure as name, owner, qualifier. A one-part name
		/// first tries the current user as owner, then retries without an owner. sqlParms stays
		/// null when no rows or parameters are found. AseException propagates, and the reader is
		/// always closed.
		/// </summary>
		private void GetSPParmInfo (String name, out ArrayList sqlParms)
		{
			String strSP = "execute sp_sproc_columns '"; // output
			String strSP2 = "";
			sqlParms = null;
			String[] strName = name.Split(new Char[]{'.'});
			AseParameter sqlParam;
			Int32 direction;
			bool bFoundSP = false;
			String procName, strDataType;
			bool bDefaultUser = false;
			AseCommand sqlComm = null;
			AseDataReader parmReader = null;
			if(strName.Length == 1)
			{
				procName = strName[0];
				strSP = strSP + QuoteLiteral(strName[0]) + "'";
				strSP2 = strSP;
				strSP = strSP2 + ", '" + QuoteLiteral(mb_user) + "'";
				bDefaultUser = true;
			}
			else if(strName.Length == 2)
			{
				procName = strName[1];
				strSP = strSP + QuoteLiteral(strName[1]) + "', '" + QuoteLiteral(strName[0]) + "'"; 
			}
			else if(strName.Length == 3)
			{
				procName = strName[2]; 
				strSP = strSP + QuoteLiteral(strName[2]) + "', '" + QuoteLiteral(strName[1]) + "', '" + QuoteLiteral(strName[0]) + "'"; 
			}
			else
			{
				throw new Exception("wrong procedure name: " + name);
			}
			try
			{
				// use a new connection for command
				if(mb_version != DBVersion.None && 
					mb_version != DBVersion.BESTOP_ASE &&
					mb_version != DBVersion.BESTOP_ASE_1251)
				{
					if(m_AseCnn == null)
					{
						m_AseCnn = new AseConnection();
						m_AseCnn.ConnectionString = mb_iCnn.ConnectionString;
						m_AseCnn.Open();
					}
					if(m_AseCnn.State == ConnectionState.Broken)
					{
						m_AseCnn.Close();
						m_AseCnn.Open();
					}
					sqlComm = new AseCommand(strSP, m_AseCnn);
				}
				else
				{
					sqlComm = new AseCommand(strSP, (AseConnection) mb_iCnn, (AseTransaction) mb_iTrans.transaction);
				}

				parmReader = sqlComm.ExecuteReader();
				if(parmReader == null || parmReader.Read() == false)
				{
					if(bDefaultUser)
					{
						// retry without the owner
						sqlComm.CommandText = strSP2;
						if(parmReader != null)
						{
							parmReader.Close();
						}
						parmReader = sqlComm.ExecuteReader();
						bDefaultUser = false;
						if(parmReader == null)
						{
							// Returning here leaves sqlParms null, which callers report as "No
							// parameter found".
							return;
						}
						if(parmReader.Read() == false)
						{
							parmReader.Close();
							parmReader = null;
							return;
						}
					}
					else
					{
						return;
					}
				}

				if(parmReader == null)
				{
					return; // no more parameter
				}
				sqlParms = new ArrayList();
				do
				{
					if(parmReader.IsDBNull(2) == false)
					{
						String curProc = ((String) parmReader[2]).Trim();
						if(procName.Equals(curProc))
						{
							bFoundSP = true; // find
						}
						else
						{
							if(bFoundSP)
								break; // other procedures
							// Rows before the procedure are skipped; continue jumps to Read, and
							// the first row of another procedure after a match ends the loop.
							continue;
						}
					}
					else
					{
						continue;
					}

					sqlParam = new AseParameter();
					// param_specific_name
					if(parmReader.IsDBNull(3) == false)
					{
						// is empty is the procedure has no parameter
						sqlParam.ParameterName = Convert.ToString(parmReader[3]);
						sqlParam.Direction = ParameterDirection.Input; // set default 
						if(parmReader.IsDBNull(4) == false)
						{
							direction = Convert.ToInt32(parmReader[4]);
							// Catalog direction 5 marks the return value; every other value stays
							// Input unless the "out" text applies below.
							if(direction == 5) // return value
							{
								sqlParam.Direction = ParameterDirection.ReturnValue;
							}
							else if(m_bSPOut && parmReader.IsDBNull(21) == false)
							{
								// pb looks at direction = 2 to be out parameter
								strDataType = ((String) parmReader[21]).ToLower().Trim();
								if(strDataType.Equals("out"))
								{
									// set it to InputOutput because bcp .net returns string for all types
									// pbado returns corresponding value for each type
									// set to output in this manner could cause problem that user set 
									// some parameter as out, but it is actually inout in the sp.
									sqlParam.Direction = ParameterDirection.InputOutput; 
								}
							}
						}

						// type_name, take too long time to get column datatype from odbc .net
						// use type directly

						// should use data type name here instead of system type
						sqlParam.AseDbType = AseDbType.VarChar;
						if(parmReader.IsDBNull(6) == false)
						{
							String strType = Convert.ToString(parmReader[6]);
							if(Array.IndexOf(m_typeName, strType) == -1)
							{
								// get type name from numeric value
								if(parmReader.IsDBNull(5) == false)
								{
									UInt32 precision = 0;
									if(parmReader.IsDBNull(7) == false)
									{
										precision = Convert.ToUInt32(parmReader[7]);
									}
									strType = GetTypeNameFromODBCType(Convert.ToInt16(parmReader[5]), precision);
								}
								else
								{
									strType = "varchar";
								}
							}

							// The type name comes from column 6 when it is in the map, otherwise
							// from the ODBC code and precision; an unknown name still binds as
							// VarChar.
							sqlParam.AseDbType = TypeNameToSqlType(strType);
						}

						// precision yes
						if(parmReader.IsDBNull(7) == false)
						{
							sqlParam.Size = Convert.ToInt32(parmReader[7]);
							// ASE max parameter length
							if(sqlParam.Size > 2048000)
							{
								// Sizes above 2048000 are capped at that value.
								sqlParam.Size = 2048000;
							}
						}

						// scale yes
						// only for numeric and decimal
						if(sqlParam.AseDbType == AseDbType.Numeric || sqlParam.AseDbType == AseDbType.Decimal)
						{
							if(parmReader.IsDBNull(7) == false)
							{
								sqlParam.Precision = Convert.ToByte(parmReader[7]);
							}
							if(parmReader.IsDBNull(9) == false)
							{
								sqlParam.Scale = Convert.ToByte(parmReader[9]);
							}
						}

						// convert some type which are not ADO type to ADO type
						if(sqlParam.AseDbType == AseDbType.NChar)
						{
							// NChar and NVarChar are bound as Char and VarChar.
							sqlParam.AseDbType = AseDbType.Char;
						}
						else if (sqlParam.AseDbType == AseDbType.NVarChar)
						{
							sqlParam.AseDbType = AseDbType.VarChar;
						}

						sqlParms.Add(sqlParam);
					}
				}while (parmReader.Read());
				if(sqlParms.Count == 0)
				{
					sqlParms = null;
				}
			}
			catch (AseException ee)
			{
				// Rethrown to the caller; the finally block still closes the reader.
				throw ee;
			}
			finally
			{
				if(parmReader != null)
				{
					parmReader.Close();
				}
			}
		}

		/// <summary>
		/// Caches copies of a procedure's parameters under the command text. Copies are stored so
		/// later value and direction changes on the working list do not reach the cache. When the
		/// list already exceeds mb_iSPCache, the oldest entry is dropped first, so with a limit of
		/// 2 the list settles at 3 entries.
		/// </summary>
		private void PutSPParms(ArrayList sqlParms)
		{

			if(mb_iSPCache <= 0)
			{
				return;
			}

			// check procedure exists or not
			if(mb_SPNames.IndexOf(mb_iCommand.CommandText) != -1)
			{
				return;
			}
			if(mb_SPNames.Count > mb_iSPCache)
			{
				mb_SPNames.RemoveAt(0);
				mb_SPParms.RemoveAt(0);
			}
			AseParameter[] arrParms = new AseParameter[sqlParms.Count];
			{
				AseParameter sqlParm;
				for(Int32 Index = 0; Index < sqlParms.Count; Index ++)
				{
					sqlParm = (AseParameter) sqlParms[Index];
					arrParms[Index] = new AseParameter();
					arrParms[Index].ParameterName = sqlParm.ParameterName;
					arrParms[Index].Direction = sqlParm.Direction;
					arrParms[Index].AseDbType = sqlParm.AseDbType;
					arrParms[Index].Size = sqlParm.Size;
					arrParms[Index].Precision = sqlParm.Precision;
					arrParms[Index].Scale = sqlParm.Scale;
				}
			}
			mb_SPNames.Add(mb_iCommand.CommandText);
			mb_SPParms.Add(arrParms);
			
		}
		/// <summary>
		/// Returns false when caching is off or the command text is not cached. Otherwise it builds
		/// fresh AseParameter copies, so each call can change values and directions freely.
		/// </summary>
		private Boolean GetSPParms(out ArrayList sqlParms)
		{
			sqlParms = null;
			if(mb_iSPCache <= 0)
			{
				return false;
			}
			Int32 spIndex = mb_SPNames.IndexOf(mb_iCommand.CommandText);
			if(spIndex == -1)
			{
				return false;
			}
			sqlParms = new ArrayList();
			AseParameter[] arrParms;
			arrParms = (AseParameter[]) mb_SPParms[spIndex];
			for(Int32 Index = 0; Index < arrParms.Length; Index ++)
			{
				AseParameter sqlParm = new AseParameter();
				sqlParm.ParameterName = arrParms[Index].ParameterName;
				sqlParm.Direction = arrParms[Index].Direction;
				sqlParm.AseDbType = arrParms[Index].AseDbType;
				sqlParm.Size = arrParms[Index].Size;
				sqlParm.Precision = arrParms[Index].Precision;
				sqlParm.Scale = arrParms[Index].Scale;
				sqlParms.Add(sqlParm);
			}
			return true;
		}

		/// <summary>
		/// AseExceptions are recorded in the error fields; any other exception is rethrown to the
		/// caller.
		/// </summary>
		public override void ProcessError(Exception ee)
		{
			AseException master = ee as AseException;
			if(master != null)
				ProcessError(master);
			else
				throw ee;
		}

		/// <summary>
		/// With no server errors, the exception text is stored with code 999. Otherwise each error
		/// is appended as "Index #n Message: ... ErrorNumber: ... SQLState: ..." plus a line break,
		/// and mb_errCode keeps the last number. A failure while formatting appends that
		/// exception's text instead. mb_return is always FAILURE.
		/// </summary>
		private void ProcessError(AseException e)
		{
			if (e.Errors.Count == 0)
			{
				mb_errMessage = e.Message;
				mb_errCode = 999;
			}
			else
			{
				try
				{
					for (Int32 Index = 0; Index < e.Errors.Count; Index ++)
					{
						mb_errMessage = mb_errMessage + 
							"Index #" + Index +
							" Message: " + e.Errors[Index].Message +
							" ErrorNumber: " + e.Errors[Index].MessageNumber +
							" SQLState: " + e.Errors[Index].SqlState + "\r\n"; 
						mb_errCode = e.Errors[Index].MessageNumber;
					}
				}
				catch (Exception ee1)
				{
					mb_errMessage += ee1.ToString();
				}
			}
			mb_return = DbReturn.FAILURE;
		}

	}
}
}
