// Stands in for the Oracle ADO.NET provider (Oracle.DataAccess.Client): the members OraBlock
// calls, written from its calls. The server is a SQLite file (see
// ../Sybase.Data.AseClient/SqliteBridge.cs); binds are ":1", ":2" ... as the block names them.
// Oracle SQL is translated as far as the block's jobs need:
//   SYS.ALL_CATALOG, ALL_TABLES, ALL_VIEWS, ALL_SYNONYMS (none), ALL_OBJECTS, ALL_TAB_COLUMNS,
//   ALL_CONSTRAINTS, ALL_CONS_COLUMNS, ALL_INDEXES, ALL_IND_COLUMNS, ALL_ARGUMENTS
//                                 -> views of SQLite's catalog and of the procedures' arguments
//                                    (table sysarguments, filled when a procedure is created);
//                                    every object belongs to the connection's user; NVL is IFNULL
//   SELECT USER FROM DUAL         -> DUAL holds the User Id of the connection string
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
		BFile = 101, Blob, Byte, Char, Clob, Date, Decimal, Double, Long, LongRaw, Int16, Int32, Int64, IntervalDS,
		IntervalYM, NClob, NChar, NVarchar2 = 119, Raw, RefCursor, Single, TimeStamp, TimeStampLTZ, TimeStampTZ,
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
		/// <summary>
		/// A fixed version string, not the version of any server as ODP.NET reports it.
		/// </summary>
		public override string ServerVersion => "11.2.0.0.0";
		public new OracleCommand CreateCommand() => new OracleCommand(null, this);
		public new OracleTransaction BeginTransaction() => new OracleTransaction(this, IsolationLevel.ReadCommitted);
		protected override DbCommand CreateDbCommand() => CreateCommand();
		protected override DbTransaction BeginDbTransaction(IsolationLevel level) => new OracleTransaction(this, level);
		internal override Exception Error(string message, int number) => new OracleException(message, number);
		internal override string User => (Key("User Id") ?? "SYSTEM").ToUpper();
		protected override string Catalog =>
			"create table if not exists sysarguments (OBJECT_NAME, ARGUMENT_NAME, POSITION, SEQUENCE, DATA_LEVEL, DATA_TYPE, IN_OUT, " +
			"DATA_PRECISION, DATA_LENGTH, DATA_SCALE); " +
			"create temp table DUAL as select 'X' DUMMY, @user USER; " +
			"create temp view ALL_CATALOG as select (select USER from DUAL) OWNER, name TABLE_NAME, type TABLE_TYPE from sys_tables; " +
			"create temp view ALL_TABLES as select OWNER, TABLE_NAME, 'NO' DROPPED from ALL_CATALOG where TABLE_TYPE = 'TABLE'; " +
			"create temp view ALL_VIEWS as select OWNER, TABLE_NAME VIEW_NAME from ALL_CATALOG where TABLE_TYPE = 'VIEW'; " +
			"create temp view ALL_SYNONYMS as select null OWNER, null SYNONYM_NAME, null TABLE_OWNER, null TABLE_NAME, null DB_LINK where 0; " +
			"create temp view ALL_OBJECTS as select (select USER from DUAL) OWNER, name OBJECT_NAME, type OBJECT_TYPE, tid OBJECT_ID, " +
			"'VALID' STATUS from sys_tables union all select (select USER from DUAL), p.name, case when exists (select 1 from sysarguments " +
			"where OBJECT_NAME = p.name and POSITION = 0) then 'FUNCTION' else 'PROCEDURE' end, -p.rowid, 'VALID' from sysprocedures p; " +
			"create temp view ALL_ARGUMENTS as select (select USER from DUAL) OWNER, null PACKAGE_NAME, -p.rowid OBJECT_ID, a.* " +
			"from sysarguments a, sysprocedures p where p.name = a.OBJECT_NAME; " +
			"create temp view ALL_TAB_COLUMNS as select (select USER from DUAL) OWNER, tname TABLE_NAME, cname COLUMN_NAME, " +
			"upper(base) DATA_TYPE, case when upper(base) like '%CHAR%' then n1 else 0 end CHAR_LENGTH, " +
			"case when upper(base) = 'NUMBER' then n1 end DATA_PRECISION, coalesce(n1, 0) DATA_LENGTH, n2 DATA_SCALE, " +
			"case when nn then 'N' else 'Y' end NULLABLE, dflt DATA_DEFAULT, colid COLUMN_ID from sys_columns; " +
			"create temp view ALL_CONSTRAINTS as select (select USER from DUAL) OWNER, iname CONSTRAINT_NAME, 'P' CONSTRAINT_TYPE, " +
			"tname TABLE_NAME, null R_OWNER, null R_CONSTRAINT_NAME, null DELETE_RULE from sys_indexes where origin = 'pk' " +
			"union all select (select USER from DUAL), fkname, 'R', tname, (select USER from DUAL), " +
			"(select iname from sys_indexes where tname = rtable and origin = 'pk'), on_delete from sys_fkeys where seq = 1; " +
			"create temp view ALL_CONS_COLUMNS as select (select USER from DUAL) OWNER, iname CONSTRAINT_NAME, tname TABLE_NAME, " +
			"cname COLUMN_NAME, seq POSITION from sys_index_columns where origin = 'pk' " +
			"union all select (select USER from DUAL), fkname, tname, fcol, seq from sys_fkeys; " +
			"create temp view ALL_INDEXES as select (select USER from DUAL) OWNER, iname INDEX_NAME, (select USER from DUAL) TABLE_OWNER, " +
			"tname TABLE_NAME, case when uniq then 'UNIQUE' else 'NONUNIQUE' end UNIQUENESS from sys_indexes; " +
			"create temp view ALL_IND_COLUMNS as select iname INDEX_NAME, (select USER from DUAL) TABLE_OWNER, tname TABLE_NAME, " +
			"cname COLUMN_NAME, seq COLUMN_POSITION from sys_index_columns; ";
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
		// The parameters as the procedure declares them (its catalog rows); a function's result comes first.
		public static void DeriveParameters(OracleCommand command)
		{
			DataTable args = ((OracleConnection) command.Connection).Run("SELECT ARGUMENT_NAME, DATA_TYPE, IN_OUT FROM sysarguments " +
				"WHERE OBJECT_NAME = UPPER(:name) ORDER BY SEQUENCE", new Dictionary<string, object> { { ":name", command.CommandText } }, out int n)[0];
			if (args.Rows.Count == 0)
				throw new OracleException("No stored procedure " + command.CommandText + " in this database.", 6564);
			command.Parameters.Clear();
			foreach (DataRow a in args.Rows)
				if (!(a[1] is DBNull))
					command.Parameters.Add(a[0] as string ?? "RETURN_VALUE", OracleCommand.TypeOf((string) a[1])).Direction = a[0] is DBNull
						? ParameterDirection.ReturnValue : (string) a[2] == "OUT" ? ParameterDirection.Output
						: (string) a[2] == "IN/OUT" ? ParameterDirection.InputOutput : ParameterDirection.Input;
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
		/// <summary>
		/// FetchSize has no effect in this stub: all rows are already in memory, while in ODP.NET
		/// it sets how many bytes each round trip fetches.
		/// </summary>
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
		/// <summary>
		/// These two fetch sizes are stored but have no effect here; in ODP.NET they set how much
		/// LOB and LONG data comes with each row.
		/// </summary>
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
		static readonly Regex procHeader = new Regex(@"^\s*CREATE\s+(?:OR\s+REPLACE\s+)?(?:PROCEDURE|FUNCTION)\s+(?:\w+\.)?(\w+)\s*" +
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
				Arguments(cnn, m);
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
			translated = Regex.Replace(translated, @"\bNVL\s*\(", "IFNULL(", I);
			return cnn.Run(translated, binds, out affected);
		}

		// The procedure's arguments as Oracle's catalog keeps them: a function's result at position 0
		// without a name, a procedure without arguments as one row without a type.
		static void Arguments(OracleConnection cnn, Match header)
		{
			string name = header.Groups[1].Value.ToUpper();
			List<object[]> args = new List<object[]>();
			if (header.Groups[3].Success)
				args.Add(new object[] { null, "OUT", header.Groups[3].Value.ToUpper() });
			foreach (Match p in Regex.Matches(header.Groups[2].Value, @"(\w+)\s+(IN\s+OUT\s+|IN\s+|OUT\s+)?(\w+)", RegexOptions.IgnoreCase))
				args.Add(new object[] { p.Groups[1].Value.ToUpper(), Regex.Replace(p.Groups[2].Value.Trim().ToUpper(), @"\s+", "/"), p.Groups[3].Value.ToUpper() });
			if (args.Count == 0)
				args.Add(new object[] { null, "IN", null });
			Dictionary<string, object> binds = new Dictionary<string, object> { { ":name", name } };
			cnn.Run("DELETE FROM sysarguments WHERE OBJECT_NAME = :name", binds, out int n);
			for (int i = 0; i < args.Count; i++)
			{
				binds[":arg"] = args[i][0];
				binds[":mode"] = (string) args[i][1] == "" ? "IN" : args[i][1];
				binds[":type"] = args[i][2];
				binds[":pos"] = header.Groups[3].Success ? i : i + 1;
				binds[":seq"] = i + 1;
				cnn.Run("INSERT INTO sysarguments (OBJECT_NAME, ARGUMENT_NAME, POSITION, SEQUENCE, DATA_LEVEL, DATA_TYPE, IN_OUT) " +
					"VALUES (:name, :arg, :pos, :seq, 0, :type, :mode)", binds, out n);
			}
		}
	}
}
