// Stands in for the grid engine's database block base (Sybase.DataWindow.Db.DbBlock) and its
// connection sharing (Sybase.DataWindow.Db.Sharing); written from the callers in AseBlock and
// OraBlock. The fields are public so that the program playing the engine can drive the blocks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using Sybase.DataWindow.Db.Data;

namespace Sybase.DataWindow.Db
{
	public static class Sharing
	{
		static readonly Dictionary<int, object> shared = new Dictionary<int, object>();
		// The application hands in its IDbConnection or IDbTransaction and gets the key for GetConnect.
		public static int Share(object cnnOrTrans) { lock (shared) { shared.Add(shared.Count + 1, cnnOrTrans); return shared.Count; } }
		public static object GetSharingObject(int key) { lock (shared) return shared.TryGetValue(key, out object o) ? o : null; }
	}

	public class DbTrans { public IDbTransaction transaction; }

	public abstract class DbBlock
	{
		public uint id;
		public DbDrivers mb_driver;
		public Dbms mb_dbms;
		public DBVersion mb_version;
		public string mb_cmdTables, mb_cmdAssignedTable, mb_cmdColumns, mb_cmdProcs, mb_cmdPKey, mb_cmdFKeys,
			mb_cmdFKeys1, mb_cmdIndexes, mb_cmdProcParms, mb_cmdProcParms1, mb_cmdPKName, mb_cmdFKName;
		public PBADOTYPE[] mb_ADOTypes;
		public IDbConnection mb_iCnn;
		public IDbCommand mb_iCommand;
		public IDataReader mb_iReader;
		public DbTrans mb_iTrans = new DbTrans();
		public IsolationLevel mb_isoLevel;
		public int mb_iCmdTimeOut, mb_iSPCache, mb_errCode;
		public bool mb_bShared;
		public string mb_user, mb_errMessage, mb_warningMessage;
		public DbReturn mb_return;
		public DbSchema mb_schema;
		public DataTable mb_schemaTable;
		public object mb_colLenArray;
		public object[] mb_spOutParmIndex;
		public string mb_spName, mb_spOwner, mb_strPKey, mb_strFKey;
		public ArrayList mb_SPNames = new ArrayList(), mb_SPParms = new ArrayList();

		protected DbBlock() { }

		// A command block: shares the connection, transaction, settings, catalog SQL, type table and
		// procedure cache of the connection block it is made from.
		protected DbBlock(uint id, DbBlock blk)
		{
			foreach (FieldInfo f in typeof(DbBlock).GetFields())
				f.SetValue(this, f.GetValue(blk));
			this.id = id;
			mb_iCommand = null;
			mb_iReader = null;
			ClearErrors();
		}

		public abstract void Connect(object[] input, out Dbms dbms, out DBVersion dbVer, out string user);
		public abstract void GetConnect(object[] input, out Dbms dbms, out DBVersion dbVer, out string user);
		public abstract void ExecuteProcedure(string procName, object[] parameters, int iRst, out object[] parmInfo, out int fields, out object[] datas);
		public abstract void RpcExecute(string name, object[] paramsInfo, out object[] values, out int iNumber);
		public abstract void ReadBlob(string sCommand, out object blob);
		public abstract void WriteBlob(string sSchema, string sCommand, byte[] blob, out int iAffected);
		public abstract void ExecuteWithParms(string strCmd, object[] paramsInfo, CmdType type, out int iNumber, out object[] datas);
		public abstract void Disconnect();
		public abstract void FetchSchemaResultSet(IDataReader reader, out object[] datas);
		public abstract void AdjustSchemaData(ref object[] datas);
		public abstract void DbTypeToPBADOType(ref object data);
		public abstract bool IsBlobBinary(IDataReader blobReader);
		public abstract void ProcessError(Exception ee);

		// Output values of the last procedure, at the parameter positions saved in mb_spOutParmIndex.
		public virtual void FetchSPParmValue(int[] types, out object[] values)
		{
			ArrayList outValues = new ArrayList();
			for (int i = 0; mb_spOutParmIndex != null && i < mb_spOutParmIndex.Length; i++)
			{
				IDataParameter parm = (IDataParameter) mb_iCommand.Parameters[(int) mb_spOutParmIndex[i]];
				AdjustSPOutParmValue((PBADOTYPE) types[i], parm);
				GetSPOutParmValue((PBADOTYPE) types[i], parm.Value, outValues);
			}
			values = outValues.Count > 0 ? outValues.ToArray() : null;
		}
		public virtual void AdjustSPOutParmValue(PBADOTYPE dataType, IDataParameter parm) { }
		public virtual void SetSpecialProperty(IDbCommand command) { }
		public virtual void SetFetchBuffer() { }

		public void ClearErrors()
		{
			mb_errMessage = null;
			mb_warningMessage = null;
			mb_errCode = 0;
			mb_return = DbReturn.NONE;
		}

		public IsolationLevel GetSysIsolation(IsoLevel level)
		{
			return (IsolationLevel) Enum.Parse(typeof(IsolationLevel), level.ToString());
		}

		public void CreateCommand(string text)
		{
			mb_iCommand = mb_iCnn.CreateCommand();
			mb_iCommand.CommandText = text;
			mb_iCommand.Transaction = mb_iTrans.transaction;
			mb_iCommand.CommandTimeout = mb_iCmdTimeOut;
			SetSpecialProperty(mb_iCommand);
		}

		// Reads result set iRst (1-based) of mb_iReader: its schema into mb_schemaTable, the column
		// sizes into mb_colLenArray, every row into datas; closes the reader and returns the field count.
		public int ProcessReader(bool first, int iRst, out object[] datas)
		{
			for (int r = 1; r < iRst; r++)
				mb_iReader.NextResult();
			int fields = mb_iReader.FieldCount;
			mb_schemaTable = mb_iReader.GetSchemaTable();
			object[] lens = new object[fields];
			for (int i = 0; i < fields; i++)
				lens[i] = mb_schemaTable.Rows[i][2];
			mb_colLenArray = lens;
			SetFetchBuffer();
			ArrayList rows = new ArrayList();
			while (mb_iReader.Read())
			{
				object[] row = new object[fields];
				mb_iReader.GetValues(row);
				rows.Add(row);
			}
			datas = rows.ToArray();
			CloseReader();
			return fields;
		}

		public void GetSPOutParmValue(PBADOTYPE type, object value, ArrayList outValues) { outValues.Add(value); }
		public void GetSPOutArrayParmValue(PBADOTYPE type, object value, ArrayList outValues) { outValues.Add(value); }

		public void CloseReader()
		{
			if (mb_iReader != null && !mb_iReader.IsClosed)
				mb_iReader.Close();
		}

		public object GetSingleData(string sql)
		{
			IDbCommand cmd = mb_iCnn.CreateCommand();
			cmd.CommandText = sql;
			cmd.Transaction = mb_iTrans.transaction;
			return cmd.ExecuteScalar();
		}

		// All rows of column 0 joined (procedure text is stored in several rows).
		public string GetObjectText(string sql)
		{
			IDbCommand cmd = mb_iCnn.CreateCommand();
			cmd.CommandText = sql;
			cmd.Transaction = mb_iTrans.transaction;
			StringBuilder text = null;
			using (IDataReader reader = cmd.ExecuteReader())
				while (reader.Read())
					(text = text ?? new StringBuilder()).Append(reader.GetValue(0));
			return text == null ? null : text.ToString();
		}

		public void GetDBUserName()
		{
			try
			{
				mb_user = Convert.ToString(GetSingleData(mb_dbms == Dbms.OraDB ? "SELECT USER FROM DUAL" : "select user_name()"));
			}
			catch (Exception)
			{
				mb_user = null;
			}
		}

		// Column 0 of the first row: bytes for a binary column, else the text as UTF-16 bytes.
		public object ReadBlob(IDataReader reader)
		{
			if (!reader.Read())
				return null;
			if (reader.IsDBNull(0))
				return DBNull.Value;
			return IsBlobBinary(reader) ? reader.GetValue(0) : Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(0)));
		}

		public DataRow GetBlobColumnType(IDbCommand command)
		{
			using (IDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
				return reader.GetSchemaTable().Rows[0];
		}

		// The result-set schema of the last retrieve, each row adjusted by the block.
		public void GetSchemaTableData(out object[] datas)
		{
			ArrayList rows = new ArrayList();
			foreach (DataRow row in mb_schemaTable.Rows)
			{
				object[] data = row.ItemArray;
				AdjustSchemaData(ref data);
				rows.Add(data);
			}
			datas = rows.ToArray();
		}
	}
}
