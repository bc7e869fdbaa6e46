// Stands in for the ASE ADO.NET provider (Sybase.Data.AseClient): the members AseBlock calls,
// written from its calls. The server is a SQLite file (see SqliteBridge.cs). What ASE SQL the
// block sends is translated as far as the block's jobs need:
//   select @@version / user_name()   -> a version string "SQLite stand-in/15.0.0/<sqlite>" / the UID
//   execute sp_tables, sp_pkeys, sp_fkeys, sp_statistics, sp_sproc_columns
//                                     -> answered from SQLite's catalog and this stand-in's
//                                        procedure table (sysprocedures)
//   [master.]dbo.sysobjects, syscolumns, systypes, syscomments, sysindexes, sysconstraints,
//   syscurconfigs, object_id('owner.name')
//                                     -> views of SQLite's catalog; the server's character set
//                                        (config 131) is the database's text encoding (UTF-8 is
//                                        ASE's utf8, 190; the UTF-16 encodings have no ASE id)
//   create procedure NAME @p type [output], ... as STMT; STMT ...
//                                     -> stored in sysprocedures; on a call each statement runs in
//                                        SQLite with the parameters bound, except
//                                        "select @p = expr ..." (assigns), "print expr" (an info
//                                        message) and "return expr" (the return value).
// AseDbType values are the ODBC type codes the block takes them for; the types ODBC lacks get
// codes of their own.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Sybase.Data.AseClient
{
	public enum AseDbType
	{
		Char = 1, Numeric = 2, Decimal = 3, Integer = 4, SmallInt = 5, Real = 7, Double = 8, VarChar = 12,
		Date = 91, Time = 92, DateTime = 93, Text = -1, Binary = -2, VarBinary = -3, Image = -4, BigInt = -5,
		TinyInt = -6, Bit = -7, UniChar = -8, UniVarChar = -9, Unitext = -10,
		Money = -200, SmallMoney = -201, SmallDateTime = -202, TimeStamp = -203, NChar = -204, NVarChar = -205,
		UnsignedSmallInt = -206, UnsignedInt = -207, UnsignedBigInt = -208
	}

	public class AseError
	{
		public string Message { get; internal set; }
		public int MessageNumber { get; internal set; }
		public string SqlState { get; internal set; }
	}
	public class AseErrorCollection : List<AseError> { }

	public class AseException : Exception
	{
		public AseErrorCollection Errors { get; } = new AseErrorCollection();
		public AseException(string message, int number) : base(message)
		{
			Errors.Add(new AseError { Message = message, MessageNumber = number, SqlState = "" });
		}
	}

	public class AseInfoMessageEventArgs : EventArgs
	{
		public AseErrorCollection Errors { get; } = new AseErrorCollection();
	}
	public delegate void AseInfoMessageEventHandler(object sender, AseInfoMessageEventArgs e);

	public class AseTransaction : StandIn.Transaction
	{
		internal AseTransaction(AseConnection cnn, IsolationLevel level) : base(cnn, level) { }
	}

	public class AseConnection : StandIn.Connection
	{
		public event AseInfoMessageEventHandler InfoMessage;
		/// <summary>
		/// NamedParameters is only stored here, and parameters are always bound by name. The real
		/// provider uses this setting to choose between named and positional parameters.
		/// </summary>
		public bool NamedParameters { get; set; }
		/// <summary>
		/// ServerVersion is always "15.0.0" in this stub, while the real AseConnection reports the
		/// version of the server it is connected to.
		/// </summary>
		public override string ServerVersion => "15.0.0";
		public new AseCommand CreateCommand() => new AseCommand(null, this);
		protected override DbCommand CreateDbCommand() => CreateCommand();
		protected override DbTransaction BeginDbTransaction(IsolationLevel level) => new AseTransaction(this, level);
		internal override Exception Error(string message, int number) => new AseException(message, number);
		internal override string User => Key("UID") ?? Key("User ID") ?? "dbo";
		protected override string Catalog =>
			"create temp view sysobjects as select tid id, name, case type when 'TABLE' then 'U' else 'V' end type, 1 uid from sys_tables " +
			"union all select fkid, fkname, 'RI', 1 from sys_fkeys where seq = 1; " +
			"create temp view sysconstraints as select tid tableid, fkid constrid, 64 status from sys_fkeys where seq = 1; " +
			"create temp view sysindexes as select tid id, iname name, 1 + (origin <> 'pk') indid, " +
			"case when origin = 'pk' then 2048 else 0 end status from sys_indexes; " +
			"create temp view syscolumns as select tid id, cname name, lower(base) usertype, coalesce(n1, 0) length, " +
			"case when lower(base) in ('numeric', 'decimal') then n1 end prec, n2 scale, case when nn then 0 else 8 end status, " +
			"case when dflt is null then 0 else tid * 1000 + colid end cdefault, colid from sys_columns; " +
			"create temp view systypes as select distinct lower(base) usertype, lower(base) name from sys_columns; " +
			"create temp view syscomments as select tid * 1000 + colid id, 1 colid, 'DEFAULT ' || dflt text from sys_columns where dflt is not null; " +
			"create temp view syscurconfigs as select 131 config, case encoding when 'UTF-8' then 190 end value from pragma_encoding; ";
		internal override void Info(string message)
		{
			AseInfoMessageEventArgs args = new AseInfoMessageEventArgs();
			args.Errors.Add(new AseError { Message = message, SqlState = "" });
			InfoMessage?.Invoke(this, args);
		}
	}

	public class AseParameter : StandIn.Param
	{
		public AseDbType AseDbType { get; set; }
	}

	public class AseParameterCollection : StandIn.ParamList<AseParameter>
	{
		public AseParameter Add(string name, AseDbType type)
		{
			AseParameter p = new AseParameter { ParameterName = name, AseDbType = type };
			Add(p);
			return p;
		}
	}

	public class AseDataReader : StandIn.TableReader
	{
		internal AseDataReader(List<DataTable> sets) : base(sets) { }
		static readonly string[] layout = { "ColumnName", "ColumnOrdinal", "ColumnSize", "NumericPrecision", "NumericScale",
			"DataType", "IsLong", "IsKey", "IsUnique", "BaseTableName", "BaseColumnName", "IsReadOnly", "IsRowVersion",
			"AllowDBNull", "ProviderType", "IsAliased", "IsExpression", "IsIdentity" };
		protected override string[] Layout => layout;
		protected override void Describe(object[] row, string typeName, DataColumn column)
		{
			AseDbType type = AseCommand.TypeOf(typeName);
			// unichar and univarchar are sized in bytes, two a character
			if (type == AseDbType.UniChar || type == AseDbType.UniVarChar)
				row[2] = 2 * (int) row[2];
			// Every column is given AllowDBNull true and IsIdentity false, whatever the table
			// declares. IsKey, IsUnique and the base table and column slots stay null. The real
			// reader fills these from each column's own definition.
			row[13] = true;
			row[14] = (int) type;
			row[17] = false;
		}
	}

	public class AseCommand : StandIn.Command
	{
		public AseCommand(string text, AseConnection cnn) { CommandText = text; Connection = cnn; }
		public AseCommand(string text, AseConnection cnn, AseTransaction trans) : this(text, cnn) { Transaction = trans; }
		public new AseParameterCollection Parameters { get; } = new AseParameterCollection();
		protected override DbParameterCollection DbParameterCollection => Parameters;
		protected override DbParameter CreateDbParameter() => new AseParameter();
		public new AseDataReader ExecuteReader() => (AseDataReader) base.ExecuteReader();
		public new AseDataReader ExecuteReader(CommandBehavior behavior) => (AseDataReader) base.ExecuteReader(behavior);
		protected override DbDataReader NewReader(List<DataTable> sets) => new AseDataReader(sets);

		// Declared type name -> provider type; names that are not type names read as varchar.
		internal static AseDbType TypeOf(string name)
		{
			name = name.ToLower();
			if (name == "int") return AseDbType.Integer;
			if (name == "float") return AseDbType.Double;
			return Enum.TryParse(name, true, out AseDbType t) ? t : AseDbType.VarChar;
		}

		const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		static readonly Regex procHeader = new Regex(@"^\s*create\s+proc(?:edure)?\s+(?:\w+\.)?(\w+)(.*?)\s+as\s+(.*)$", I);
		static readonly Regex assign = new Regex(@"^\s*select\s+(@\w+)\s*=\s*(.*)$", I);
		static readonly Regex procParm = new Regex(@"(@\w+)\s+(\w+(?:\s*\([^)]*\))?)(\s+out(?:put)?\b)?", I);

		protected override List<DataTable> Execute(out int affected)
		{
			AseConnection cnn = (AseConnection) Connection;
			Dictionary<string, object> binds = Binds("@");
			if (CommandType == CommandType.StoredProcedure)
				return RunProcedure(cnn, out affected);
			Match m = Regex.Match(CommandText, @"^\s*exec(?:ute)?\s+(sp_\w+)\s*(.*)$", I);
			if (m.Success)
			{
				affected = -1;
				return Catalog(cnn, m.Groups[1].Value.ToLower(), m.Groups[2].Value);
			}
			m = procHeader.Match(CommandText);
			if (m.Success)
			{
				cnn.Procedure(m.Groups[1].Value, CommandText);
				affected = 0;
				return new List<DataTable>();
			}
			string sql = CommandText.Replace("@@version", "('SQLite stand-in/15.0.0/' || sqlite_version())")
				.Replace("user_name()", "'" + cnn.User.Replace("'", "''") + "'");
			sql = Regex.Replace(Regex.Replace(sql, @"\b(?:master\.)?dbo\.", "", I), @"\bobject_id\('(?:\w+\.)?(\w+)'\)", "(select id from sysobjects where name = '$1')", I);
			return cnn.Run(sql, binds, out affected);
		}

		// execute sp_tables [table [, owner]] / sp_pkeys, sp_statistics table [, owner] /
		// sp_fkeys [pktable, pkowner, pkqualifier, fktable, fkowner] / sp_sproc_columns proc;n [, owner]:
		// all objects belong to dbo.
		List<DataTable> Catalog(AseConnection cnn, string proc, string argText)
		{
			List<string> args = new List<string>();
			foreach (Match a in Regex.Matches(argText, @"'((?:[^']|'')*)'|null", RegexOptions.IgnoreCase))
				args.Add(a.Groups[1].Success ? a.Groups[1].Value.Replace("''", "'") : null);
			while (args.Count < 5)
				args.Add(null);
			string name = args[0];
			bool ownerOk = (args[1] ?? "dbo") == "dbo" && (args[4] ?? "dbo") == "dbo";
			Dictionary<string, object> binds = new Dictionary<string, object> { { "@name", name }, { "@fk", args[3] }, { "@ownerOk", ownerOk } };
			string sql = null;
			if (proc == "sp_tables")
				sql = "select null table_qualifier, 'dbo' table_owner, name table_name, type table_type, null remarks " +
					"from sys_tables where (@name is null or name = @name) and @ownerOk order by type, name";
			else if (proc == "sp_pkeys")
				sql = "select null table_qualifier, 'dbo' table_owner, tname table_name, cname column_name, pk key_seq " +
					"from sys_columns where tname = @name and pk > 0 and @ownerOk order by pk";
			else if (proc == "sp_statistics")
				sql = "select null table_qualifier, 'dbo' table_owner, tname table_name, not uniq non_unique, tname index_qualifier, " +
					"iname index_name, 3 type, seq seq_in_index, cname column_name, 'A' collation " +
					"from sys_index_columns where tname = @name and @ownerOk order by non_unique, iname, seq";
			else if (proc == "sp_fkeys")
				sql = "select null pktable_qualifier, 'dbo' pktable_owner, rtable pktable_name, rcol pkcolumn_name, null fktable_qualifier, " +
					"'dbo' fktable_owner, tname fktable_name, fcol fkcolumn_name, seq key_seq, 1 update_rule, " +
					"case on_delete when 'CASCADE' then 0 else 1 end delete_rule from sys_fkeys " +
					"where (@name is null or rtable = @name) and (@fk is null or tname = @fk) and @ownerOk order by tname, fkid, seq";
			if (sql != null)
				return cnn.Run(sql, binds, out int n);
			if (proc != "sp_sproc_columns")
				throw new AseException("Stored procedure '" + proc + "' not found.", 2812);
			DataTable t = new DataTable();
			foreach (string c in new[] { "procedure_qualifier", "procedure_owner", "procedure_name", "column_name", "column_type",
				"data_type", "type_name", "precision", "length", "scale", "radix", "nullable", "remarks", "column_def",
				"sql_data_type", "sql_datetime_sub", "char_octet_length", "ordinal_position", "is_nullable", "c19", "c20", "mode" })
				t.Columns.Add(c, typeof(object));
			string procName = name.Split(';')[0];
			Match m = procHeader.Match(cnn.Procedure(procName, null));
			if (!ownerOk || !m.Success)
				return new List<DataTable> { t };
			// the return status first, then the parameters in declared order
			t.Rows.Add(null, "dbo", procName + ";1", "RETURN_VALUE", 5, (short) AseDbType.Integer, "int", 10, 4, 0);
			foreach (Match p in procParm.Matches(m.Groups[2].Value))
			{
				Match size = Regex.Match(p.Groups[2].Value, @"\((\d+)(?:\s*,\s*(\d+))?");
				string type = Regex.Replace(p.Groups[2].Value, @"\s*\(.*", "").ToLower();
				int prec = size.Success ? int.Parse(size.Groups[1].Value) : 0;
				DataRow r = t.Rows.Add(null, "dbo", procName + ";1", p.Groups[1].Value, 0, (short) TypeOf(type), type, prec, prec,
					size.Groups[2].Success ? int.Parse(size.Groups[2].Value) : 0);
				r["mode"] = p.Groups[3].Success ? "out" : "in";
			}
			return new List<DataTable> { t };
		}

		List<DataTable> RunProcedure(AseConnection cnn, out int affected)
		{
			Match m = procHeader.Match(cnn.Procedure(CommandText.Split(';')[0], null));
			if (!m.Success)
				throw new AseException("Stored procedure '" + CommandText + "' not found.", 2812);
			Dictionary<string, object> binds = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach (Match p in procParm.Matches(m.Groups[2].Value))
				binds[p.Groups[1].Value] = null;
			foreach (AseParameter p in Parameters)
				if (binds.ContainsKey(p.ParameterName))
					binds[p.ParameterName] = p.Value is DBNull ? null : p.Value;
			List<DataTable> sets = cnn.RunBody(m.Groups[3].Value, binds, assign, out object status, out affected);
			foreach (AseParameter p in Parameters)
				if (p.Direction == ParameterDirection.ReturnValue)
					p.Value = status;
				else if (p.Direction != ParameterDirection.Input && binds.ContainsKey(p.ParameterName))
					p.Value = binds[p.ParameterName] ?? DBNull.Value;
			return sets;
		}
	}
}
