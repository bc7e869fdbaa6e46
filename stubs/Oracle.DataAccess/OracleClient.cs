// Stands in for the Oracle ADO.NET provider (Oracle.DataAccess.Client): the members OraBlock
// calls, written from its calls. The server is a SQLite file (see
// ../Sybase.Data.AseClient/SqliteBridge.cs); binds are ":1", ":2" ... as the block names them.
// Oracle SQL is translated as far as the block's jobs need:
//   SYS.ALL_TAB_COLUMNS           -> a temporary table filled from SQLite's catalog
//   SELECT USER FROM DUAL         -> the User Id of the connection string
//   SELECT col FROM t ... FOR UPDATE -> runs without FOR UPDATE; a LOB fetched "for update" is
//                                    written back to t.col (same WHERE) when it is closed.
//   CREATE [OR REPLACE] PROCEDURE|FUNCTION NAME (P [IN|OUT|IN OUT] TYPE, ...) [RETURN TYPE] AS|IS STMT; ...
//                                 -> kept in table sysprocedures; on a call each statement runs in
//                                    SQLite with the parameters bound as :P, except ":P := expr"
//                                    (assigns), "PRINT expr" (an info message) and "RETURN expr"
//                                    (the function result).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Oracle.DataAccess.Types;

namespace Oracle.DataAccess.Client
{
	public enum OracleDbType
	{
		BFile = 1, Blob, Byte, Char, Clob, Date, Decimal, Double, Int16, Int32, Int64, IntervalDS, IntervalYM,
		Long, LongRaw, NChar, NClob, NVarchar2, Raw, RefCursor, Single, TimeStamp, TimeStampLTZ, TimeStampTZ,
		Varchar2, XmlType
	}
	public enum OracleCollectionType { None, PLSQLAssociativeArray }
	public enum OracleParameterStatus { Success }

	public class OracleError
	{
		public string Source { get; internal set; }
		public string Message { get; internal set; }
		public int Number { get; internal set; }
	}
	public class OracleErrorCollection : List<OracleError> { }

	public class OracleException : Exception
	{
		public OracleErrorCollection Errors { get; } = new OracleErrorCollection();
		public int Number { get; }
		public OracleException(string message, int number) : base(message)
		{
			Number = number;
			Errors.Add(new OracleError { Source = "SQLite", Message = message, Number = number });
		}
	}

	public class OracleInfoMessageEventArgs : EventArgs
	{
		public OracleErrorCollection Errors { get; } = new OracleErrorCollection();
	}
	public delegate void OracleInfoMessageEventHandler(object sender, OracleInfoMessageEventArgs e);

	public class OracleTransaction : StandIn.Transaction
	{
		internal OracleTransaction(OracleConnection cnn, IsolationLevel level) : base(cnn, level) { }
	}

	public class OracleConnection : StandIn.Connection
	{
		public event OracleInfoMessageEventHandler InfoMessage;
		public override string ServerVersion => "11.2.0.0.0";
		public new OracleCommand CreateCommand() => new OracleCommand(null, this);
		public new OracleTransaction BeginTransaction() => new OracleTransaction(this, IsolationLevel.ReadCommitted);
		protected override DbCommand CreateDbCommand() => CreateCommand();
		protected override DbTransaction BeginDbTransaction(IsolationLevel level) => new OracleTransaction(this, level);
		internal override Exception Error(string message, int number) => new OracleException(message, number);
		internal string User => (Key("User Id") ?? "SYSTEM").ToUpper();
		internal override void Info(string message)
		{
			OracleInfoMessageEventArgs args = new OracleInfoMessageEventArgs();
			args.Errors.Add(new OracleError { Source = "SQLite", Message = message });
			InfoMessage?.Invoke(this, args);
		}
	}

	public class OracleParameter : StandIn.Param, ICloneable
	{
		// A DbType set picks the first Oracle type listed for it; Object leaves the type as it is.
		static readonly OracleDbType[] oraTypes = { OracleDbType.Varchar2, OracleDbType.Decimal, OracleDbType.TimeStamp,
			OracleDbType.Double, OracleDbType.Single, OracleDbType.Int16, OracleDbType.Int32, OracleDbType.Int64,
			OracleDbType.Byte, OracleDbType.Raw, OracleDbType.Char, OracleDbType.NChar, OracleDbType.NVarchar2,
			OracleDbType.Long, OracleDbType.Clob, OracleDbType.NClob, OracleDbType.XmlType, OracleDbType.Date,
			OracleDbType.TimeStampLTZ, OracleDbType.TimeStampTZ, OracleDbType.LongRaw, OracleDbType.Blob, OracleDbType.BFile };
		static readonly DbType[] dbTypes = { DbType.String, DbType.Decimal, DbType.DateTime, DbType.Double, DbType.Single,
			DbType.Int16, DbType.Int32, DbType.Int64, DbType.Byte, DbType.Binary, DbType.String, DbType.String, DbType.String,
			DbType.String, DbType.String, DbType.String, DbType.String, DbType.DateTime, DbType.DateTime, DbType.DateTime,
			DbType.Binary, DbType.Binary, DbType.Binary };
		public OracleDbType OracleDbType { get; set; } = OracleDbType.Varchar2;
		public override DbType DbType
		{
			get { int i = Array.IndexOf(oraTypes, OracleDbType); return i == -1 ? DbType.Object : dbTypes[i]; }
			set { int i = Array.IndexOf(dbTypes, value); if (i != -1) OracleDbType = oraTypes[i]; }
		}
		public OracleCollectionType CollectionType { get; set; }
		public OracleParameterStatus[] ArrayBindStatus { get; set; }
		public int[] ArrayBindSize { get; set; }
		public object Clone() => MemberwiseClone();
	}

	public class OracleParameterCollection : StandIn.ParamList<OracleParameter>
	{
		public OracleParameter Add(string name, OracleDbType type)
		{
			OracleParameter p = new OracleParameter { ParameterName = name, OracleDbType = type };
			Add(p);
			return p;
		}
	}

	public static class OracleCommandBuilder
	{
		// The parameters as the procedure declares them; a function's result comes first.
		public static void DeriveParameters(OracleCommand command)
		{
			Match m = OracleCommand.procHeader.Match(((OracleConnection) command.Connection).Procedure(command.CommandText, null));
			if (!m.Success)
				throw new OracleException("No stored procedure " + command.CommandText + " in this database.", 6564);
			command.Parameters.Clear();
			if (m.Groups[3].Success)
				command.Parameters.Add("RETURN_VALUE", OracleCommand.TypeOf(m.Groups[3].Value)).Direction = ParameterDirection.ReturnValue;
			foreach (Match p in Regex.Matches(m.Groups[2].Value, @"(\w+)\s+(IN\s+OUT\s+|IN\s+|OUT\s+)?(\w+)", RegexOptions.IgnoreCase))
			{
				string mode = Regex.Replace(p.Groups[2].Value.ToUpper(), @"\s+", "");
				command.Parameters.Add(p.Groups[1].Value.ToUpper(), OracleCommand.TypeOf(p.Groups[3].Value)).Direction =
					mode == "OUT" ? ParameterDirection.Output : mode == "INOUT" ? ParameterDirection.InputOutput : ParameterDirection.Input;
			}
		}
	}

	public class OracleDataReader : StandIn.TableReader
	{
		readonly OracleConnection cnn;
		readonly string sql;
		internal OracleDataReader(List<DataTable> sets, OracleConnection cnn, string sql) : base(sets) { this.cnn = cnn; this.sql = sql; }
		static readonly string[] layout = { "ColumnName", "ColumnOrdinal", "ColumnSize", "NumericPrecision", "NumericScale",
			"IsUnique", "IsKey", "IsRowID", "BaseColumnName", "BaseSchemaName", "BaseTableName", "DataType", "ProviderType", "AllowDBNull" };
		protected override string[] Layout => layout;
		protected override void Describe(object[] row, string typeName, DataColumn column)
		{
			row[7] = false;
			row[12] = (int) OracleCommand.TypeOf(typeName);
			row[13] = true;
		}
		public long FetchSize { get; set; }
		public OracleClob GetOracleClob(int i) => new OracleClob(GetString(i));
		public OracleBlob GetOracleBlob(int i) => new OracleBlob((byte[]) GetValue(i));
		public OracleBFile GetOracleBFile(int i) => new OracleBFile((byte[]) GetValue(i));
		public OracleBinary GetOracleBinary(int i) => new OracleBinary((byte[]) GetValue(i));
		public OracleString GetOracleString(int i) => new OracleString(GetString(i));
		public OracleBlob GetOracleBlobForUpdate(int i) => ForUpdate(GetOracleBlob(i), i);
		public OracleClob GetOracleClobForUpdate(int i) => ForUpdate(GetOracleClob(i), i);

		// The locator writes itself back to the row the query selected when it is closed.
		T ForUpdate<T>(T lob, int i) where T : OracleLob
		{
			Match m = Regex.Match(sql, @"^\s*SELECT\s+\w+\s+FROM\s+(\w+)\s*(.*?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (!m.Success)
				throw new OracleException("The query does not select one column of one table for update.", 22292);
			lob.writeBack = value => cnn.Run("UPDATE " + m.Groups[1].Value + " SET " + GetName(i) + " = :lob " + m.Groups[2].Value,
				new Dictionary<string, object> { { ":lob", value } }, out int n);
			return lob;
		}
	}

	public class OracleCommand : StandIn.Command
	{
		public OracleCommand(string text, OracleConnection cnn) { CommandText = text; Connection = cnn; }
		public new OracleParameterCollection Parameters { get; } = new OracleParameterCollection();
		protected override DbParameterCollection DbParameterCollection => Parameters;
		protected override DbParameter CreateDbParameter() => new OracleParameter();
		public new OracleDataReader ExecuteReader() => (OracleDataReader) base.ExecuteReader();
		public new OracleDataReader ExecuteReader(CommandBehavior behavior) => (OracleDataReader) base.ExecuteReader(behavior);
		public int InitialLOBFetchSize { get; set; }
		public int InitialLONGFetchSize { get; set; }
		public long RowSize => 0;
		string translated;
		protected override DbDataReader NewReader(List<DataTable> sets) => new OracleDataReader(sets, (OracleConnection) Connection, translated);

		internal static OracleDbType TypeOf(string name)
		{
			if (name.ToUpper() == "NUMBER")
				return OracleDbType.Decimal;
			return Enum.TryParse(name, true, out OracleDbType t) ? t : OracleDbType.Varchar2;
		}

		const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		internal static readonly Regex procHeader = new Regex(@"^\s*CREATE\s+(?:OR\s+REPLACE\s+)?(?:PROCEDURE|FUNCTION)\s+(?:\w+\.)?(\w+)\s*" +
			@"(?:\((.*?)\))?\s*(?:RETURN\s+(\w+)\s+)?(?:AS|IS)\s+(.*)$", I);

		protected override List<DataTable> Execute(out int affected)
		{
			OracleConnection cnn = (OracleConnection) Connection;
			Dictionary<string, object> binds = Binds(":");
			foreach (string key in new List<string>(binds.Keys))
				if (binds[key] is OracleLob lob)
					binds[key] = lob.Content;
			Match m = procHeader.Match(CommandText);
			if (m.Success)
			{
				cnn.Procedure(m.Groups[1].Value.ToUpper(), CommandText);
				affected = 0;
				return new List<DataTable>();
			}
			if (CommandType == CommandType.StoredProcedure)
			{
				OracleCommand declared = new OracleCommand(CommandText, cnn);
				OracleCommandBuilder.DeriveParameters(declared);
				foreach (OracleParameter p in declared.Parameters)
					if (!binds.ContainsKey(":" + p.ParameterName))
						binds[":" + p.ParameterName] = null;
				List<DataTable> sets = cnn.RunBody(procHeader.Match(cnn.Procedure(CommandText, null)).Groups[4].Value, binds,
					new Regex(@"^\s*(:\w+)\s*:=\s*(.*)$", I), out object result, out affected);
				foreach (OracleParameter p in Parameters)
					if (p.Direction != ParameterDirection.Input)
						p.Value = p.Direction == ParameterDirection.ReturnValue ? result : binds[":" + p.ParameterName] ?? DBNull.Value;
				return sets;
			}
			translated = Regex.Replace(CommandText, @"\s+FOR\s+UPDATE\s*$", "", I);
			translated = Regex.Replace(translated, @"\bSYS\.", "", I);
			translated = Regex.Replace(translated, @"\bUSER\s+FROM\s+DUAL\b", "'" + cnn.User.Replace("'", "''") + "'", I);
			if (Regex.IsMatch(translated, @"\bALL_TAB_COLUMNS\b", I))
				cnn.Run("create temp table if not exists ALL_TAB_COLUMNS (OWNER, TABLE_NAME, COLUMN_NAME, DATA_TYPE, CHAR_LENGTH, " +
					"DATA_PRECISION, DATA_LENGTH, DATA_SCALE, NULLABLE, DATA_DEFAULT, COLUMN_ID); delete from temp.ALL_TAB_COLUMNS; " +
					"insert into temp.ALL_TAB_COLUMNS select :owner, t, c, b, case when b like '%CHAR%' then n1 else 0 end, " +
					"case when b = 'NUMBER' then n1 end, coalesce(n1, 0), n2, nn, d, id from (select m.name t, p.name c, " +
					"upper(trim(substr(p.type, 1, instr(p.type || '(', '(') - 1))) b, " +
					"case when instr(p.type, '(') > 0 then cast(substr(p.type, instr(p.type, '(') + 1) as integer) end n1, " +
					"case when instr(p.type, ',') > 0 then cast(substr(p.type, instr(p.type, ',') + 1) as integer) end n2, " +
					"case when p.\"notnull\" then 'N' else 'Y' end nn, p.dflt_value d, p.cid + 1 id " +
					"from sqlite_master m, pragma_table_info(m.name) p where m.type = 'table' and m.name not like 'sqlite%')",
					new Dictionary<string, object> { { ":owner", cnn.User } }, out affected);
			return cnn.Run(translated, binds, out affected);
		}
	}
}
