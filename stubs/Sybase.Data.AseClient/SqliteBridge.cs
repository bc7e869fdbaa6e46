// Shared by the two provider stand-ins (compiled into Sybase.Data.AseClient and Oracle.DataAccess).
// No ASE or Oracle server can be had here: the database behind both is a SQLite file
// (Mono.Data.Sqlite). This file runs SQL there, keeps the result sets as tables, and holds the
// ADO.NET plumbing both providers build on (connection, command, parameter, list, reader).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace StandIn
{
	// A transaction of the stand-in database, under each provider's own name
	public abstract class Transaction : DbTransaction
	{
		readonly Connection cnn;
		readonly IDbTransaction tx;
		protected Transaction(Connection cnn, IsolationLevel level) { this.cnn = cnn; tx = cnn.db.BeginTransaction(level); }
		protected override DbConnection DbConnection => cnn;
		public override IsolationLevel IsolationLevel => tx.IsolationLevel;
		public override void Commit() => tx.Commit();
		public override void Rollback() => tx.Rollback();
	}

	public abstract class Connection : DbConnection
	{
		internal SqliteConnection db;
		string cnnString = "";
		internal string Key(string key)
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = cnnString };
			return b.TryGetValue(key, out object v) ? Convert.ToString(v) : null;
		}
		public override string ConnectionString { get => cnnString; set => cnnString = value ?? ""; }
		/// <summary>
		/// Database is always an empty string here, while a provider connection gives the name of
		/// its current database.
		/// </summary>
		public override string Database => "";
		// "Data Source" names the SQLite file that plays the server.
		public override string DataSource => Key("Data Source");
		public override ConnectionState State => db == null ? ConnectionState.Closed : db.State;
		/// <summary>
		/// ChangeDatabase always throws NotSupportedException in this stub, while provider
		/// connections switch to the named database.
		/// </summary>
		public override void ChangeDatabase(string name) => throw new NotSupportedException();
		public override void Open()
		{
			db = new SqliteConnection("Data Source=" + DataSource);
			try
			{
				db.Open();
			}
			catch (SqliteException e)
			{
				db = null;
				throw Error(e.Message, (int) e.ErrorCode);
			}
			Run(catalog + Catalog, new Dictionary<string, object> { { "@user", User } }, out int n);
		}
		internal abstract string User { get; }

		// The database's own catalog, which each provider's catalog views (Catalog) are built on:
		// tables, their columns (declared type split into base name and sizes), indexes and foreign
		// keys; SQLite keeps no constraint names, so a foreign key is named after its table and number.
		protected abstract string Catalog { get; }
		const string catalog = "create table if not exists sysprocedures (name varchar(255) primary key, text text); " +
			"create temp view sys_tables as select rowid tid, name, upper(type) type from main.sqlite_master " +
			"where type in ('table', 'view') and name not like 'sqlite%' and name not in ('sysprocedures', 'sysarguments'); " +
			"create temp view sys_columns as select t.tid, t.name tname, p.cid + 1 colid, p.name cname, " +
			"trim(substr(p.type, 1, instr(p.type || '(', '(') - 1)) base, " +
			"case when instr(p.type, '(') > 0 then cast(substr(p.type, instr(p.type, '(') + 1) as integer) end n1, " +
			"case when instr(p.type, ',') > 0 then cast(substr(p.type, instr(p.type, ',') + 1) as integer) end n2, " +
			"p.\"notnull\" nn, p.dflt_value dflt, p.pk from sys_tables t, pragma_table_info(t.name) p; " +
			"create temp view sys_indexes as select t.tid, t.name tname, i.name iname, i.\"unique\" uniq, i.origin " +
			"from sys_tables t, pragma_index_list(t.name) i; " +
			"create temp view sys_index_columns as select x.*, c.seqno + 1 seq, c.name cname from sys_indexes x, pragma_index_info(x.iname) c; " +
			"create temp view sys_fkeys as select t.tid, t.name tname, t.tid * 1000 + f.id + 1 fkid, t.name || '_fk' || (f.id + 1) fkname, " +
			"f.seq + 1 seq, f.\"from\" fcol, f.\"table\" rtable, " +
			"coalesce(f.\"to\", (select name from pragma_table_info(f.\"table\") where pk = f.seq + 1)) rcol, f.on_delete " +
			"from sys_tables t, pragma_foreign_key_list(t.name) f; ";
		public override void Close()
		{
			if (db != null)
				db.Close();
			db = null;
		}
		internal abstract Exception Error(string message, int number);

		// Runs sql with the named binds; every result set comes back as a table whose column
		// captions hold the declared column types.
		internal List<DataTable> Run(string sql, IDictionary<string, object> binds, out int affected)
		{
			List<DataTable> sets = new List<DataTable>();
			try
			{
				using (SqliteCommand cmd = new SqliteCommand(sql, db))
				{
					foreach (KeyValuePair<string, object> b in binds)
						cmd.Parameters.Add(new SqliteParameter(b.Key, b.Value ?? DBNull.Value));
					using (SqliteDataReader r = cmd.ExecuteReader())
					{
						do
						{
							if (r.FieldCount == 0)
								continue;
							DataTable t = new DataTable();
							for (int i = 0; i < r.FieldCount; i++)
							{
								string name = r.GetName(i);
								t.Columns.Add(t.Columns.Contains(name) ? name + i : name, typeof(object)).Caption = r.GetDataTypeName(i);
							}
							while (r.Read())
							{
								object[] row = new object[r.FieldCount];
								r.GetValues(row);
								t.Rows.Add(row);
							}
							sets.Add(t);
						} while (r.NextResult());
						affected = r.RecordsAffected;
					}
				}
			}
			catch (SqliteException e)
			{
				throw Error(e.Message, (int) e.ErrorCode);
			}
			return sets;
		}

		internal object Scalar(string sql, IDictionary<string, object> binds)
		{
			List<DataTable> sets = Run(sql, binds, out int n);
			return sets.Count > 0 && sets[0].Rows.Count > 0 ? sets[0].Rows[0][0] : null;
		}

		// Stored procedures of the stand-in: the text given to "create procedure" is kept in table
		// sysprocedures. A call runs the body's ';'-separated statements in SQLite with the
		// parameters bound, except an assignment (assign: group 1 the parameter, group 2 the
		// expression), "print expr" (an info message) and "return expr" (the return value).
		internal string Procedure(string name, string text)
		{
			Dictionary<string, object> binds = new Dictionary<string, object> { { "@name", name }, { "@text", text } };
			int n;
			if (text != null)
				Run("insert or replace into sysprocedures values (@name, @text)", binds, out n);
			return Convert.ToString(Scalar("select text from sysprocedures where name = @name collate nocase", binds));
		}

		internal List<DataTable> RunBody(string body, Dictionary<string, object> binds, Regex assign, out object status, out int affected)
		{
			List<DataTable> sets = new List<DataTable>();
			status = 0;
			affected = 0;
			foreach (string statement in body.Split(';'))
			{
				Match a = assign.Match(statement), s = Regex.Match(statement, @"^\s*(print|return)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				if (a.Success)
					binds[a.Groups[1].Value] = Scalar("select " + a.Groups[2].Value, binds);
				else if (s.Success && s.Groups[1].Value.ToLower() == "print")
					Info(Convert.ToString(Scalar("select " + s.Groups[2].Value, binds)));
				else if (s.Success)
				{
					status = Scalar("select " + s.Groups[2].Value, binds);
					break;
				}
				else if (statement.Trim().Length > 0)
				{
					sets.AddRange(Run(statement, binds, out int n));
					affected += Math.Max(n, 0);
				}
			}
			return sets;
		}
		internal virtual void Info(string message) { }
	}

	public abstract class Command : DbCommand
	{
		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		protected override DbConnection DbConnection { get; set; }
		protected override DbTransaction DbTransaction { get; set; }
		/// <summary>
		/// Cancel and Prepare have empty bodies, and CommandTimeout is stored but never applied. A
		/// slow statement therefore runs to its end instead of timing out.
		/// </summary>
		public override void Cancel() { }
		public override void Prepare() { }
		public override int ExecuteNonQuery()
		{
			Execute(out int n);
			return n;
		}
		public override object ExecuteScalar()
		{
			List<DataTable> sets = Execute(out int n);
			return sets.Count > 0 && sets[0].Rows.Count > 0 ? sets[0].Rows[0][0] : null;
		}
		/// <summary>
		/// The behavior argument is ignored, so flags such as CloseConnection, SingleRow or
		/// SchemaOnly change nothing. The whole command also runs, and every result set is loaded,
		/// before the reader is returned.
		/// </summary>
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => NewReader(Execute(out int n));
		protected abstract DbDataReader NewReader(List<DataTable> sets);
		protected abstract List<DataTable> Execute(out int affected);

		// The command's parameters as binds, by name.
		internal Dictionary<string, object> Binds(string prefix)
		{
			Dictionary<string, object> binds = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach (DbParameter p in Parameters)
				binds[prefix + p.ParameterName.TrimStart('@', ':')] = p.Value;
			return binds;
		}
	}

	public abstract class Param : DbParameter
	{
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override string SourceColumn { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override int Size { get; set; }
		public override object Value { get; set; }
		/// <summary>
		/// ResetDbType does nothing in this stub.
		/// </summary>
		public override void ResetDbType() { }
		public new byte Precision { get; set; }
		public new byte Scale { get; set; }
	}

	public class ParamList<T> : DbParameterCollection where T : DbParameter
	{
		readonly List<T> list = new List<T>();
		public new T this[int i] { get => list[i]; set => list[i] = value; }
		public override int Add(object value) { list.Add((T) value); return list.Count - 1; }
		public override void AddRange(Array values) { foreach (object v in values) Add(v); }
		public override void Clear() => list.Clear();
		public override bool Contains(object value) => list.Contains((T) value);
		public override bool Contains(string name) => IndexOf(name) != -1;
		public override void CopyTo(Array array, int index) => ((ICollection) list).CopyTo(array, index);
		public override int Count => list.Count;
		public override IEnumerator GetEnumerator() => list.GetEnumerator();
		protected override DbParameter GetParameter(int i) => list[i];
		protected override DbParameter GetParameter(string name) => list[IndexOf(name)];
		public override int IndexOf(object value) => list.IndexOf((T) value);
		public override int IndexOf(string name) => list.FindIndex(p => p.ParameterName == name);
		public override void Insert(int i, object value) => list.Insert(i, (T) value);
		public override void Remove(object value) => list.Remove((T) value);
		public override void RemoveAt(int i) => list.RemoveAt(i);
		public override void RemoveAt(string name) => list.RemoveAt(IndexOf(name));
		protected override void SetParameter(int i, DbParameter value) => list[i] = (T) value;
		protected override void SetParameter(string name, DbParameter value) => list[IndexOf(name)] = (T) value;
		public override object SyncRoot => list;
	}

	// Reads the tables of Connection.Run; the schema table is laid out as each provider's is.
	public abstract class TableReader : DbDataReader
	{
		readonly DataTable[] sets;
		int current, row = -1;
		bool closed;
		protected TableReader(List<DataTable> sets) { this.sets = sets.Count > 0 ? sets.ToArray() : new[] { new DataTable() }; }
		DataTable Set => sets[current];
		public override bool NextResult()
		{
			row = -1;
			// Past the last set, NextResult returns false but stays on that set with the row
			// rewound, so Read yields its rows again. A provider reader returns false from Read
			// once the results are exhausted.
			return ++current < sets.Length || (current = sets.Length - 1) < 0;
		}
		public override bool Read() => ++row < Set.Rows.Count;
		/// <summary>
		/// Close only sets a flag, so Read and the getters keep working afterwards. A provider
		/// reader throws InvalidOperationException on reads after Close.
		/// </summary>
		public override void Close() => closed = true;
		public override bool IsClosed => closed;
		public override int Depth => 0;
		public override int FieldCount => Set.Columns.Count;
		public override bool HasRows => Set.Rows.Count > 0;
		/// <summary>
		/// RecordsAffected is always -1 here, even when the command inserted, updated or deleted
		/// rows. A provider reader reports how many rows were changed.
		/// </summary>
		public override int RecordsAffected => -1;
		public override object GetValue(int i) => Set.Rows[row][i];
		public override object this[int i] => GetValue(i);
		public override object this[string name] => GetValue(GetOrdinal(name));
		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			Array.Copy(Set.Rows[row].ItemArray, values, n);
			return n;
		}
		public override bool IsDBNull(int i) => GetValue(i) is DBNull;
		public override string GetName(int i) => Set.Columns[i].ColumnName;
		public override int GetOrdinal(string name) => Set.Columns.IndexOf(name);
		public override string GetDataTypeName(int i) => Set.Columns[i].Caption;
		/// <summary>
		/// GetFieldType uses the current row's value, so it throws before the first Read, gives
		/// object for a null, and can differ from row to row. A provider reader gives the column's
		/// type without needing a row.
		/// </summary>
		public override Type GetFieldType(int i) => IsDBNull(i) ? typeof(object) : GetValue(i).GetType();
		public override IEnumerator GetEnumerator() => new DbEnumerator(this);
		public override bool GetBoolean(int i) => Convert.ToBoolean(GetValue(i));
		public override byte GetByte(int i) => Convert.ToByte(GetValue(i));
		public override char GetChar(int i) => Convert.ToChar(GetValue(i));
		public override DateTime GetDateTime(int i) => Convert.ToDateTime(GetValue(i));
		public override decimal GetDecimal(int i) => Convert.ToDecimal(GetValue(i));
		public override double GetDouble(int i) => Convert.ToDouble(GetValue(i));
		public override float GetFloat(int i) => Convert.ToSingle(GetValue(i));
		public override Guid GetGuid(int i) => (Guid) GetValue(i);
		public override short GetInt16(int i) => Convert.ToInt16(GetValue(i));
		public override int GetInt32(int i) => Convert.ToInt32(GetValue(i));
		public override long GetInt64(int i) => Convert.ToInt64(GetValue(i));
		public override string GetString(int i) => Convert.ToString(GetValue(i));
		public override long GetBytes(int i, long offset, byte[] buffer, int at, int length) => Copy((byte[]) GetValue(i), offset, buffer, at, length);
		public override long GetChars(int i, long offset, char[] buffer, int at, int length) => Copy(GetString(i).ToCharArray(), offset, buffer, at, length);
		static long Copy<T>(T[] from, long offset, T[] to, int at, int length)
		{
			if (to == null)
				return from.Length;
			int n = (int) Math.Max(0, Math.Min(length, from.Length - offset));
			Array.Copy(from, offset, to, at, n);
			return n;
		}
		protected abstract string[] Layout { get; }
		// Fills the provider's own slots of one schema row from the declared type name and size.
		protected abstract void Describe(object[] row, string typeName, DataColumn column);
		public override DataTable GetSchemaTable()
		{
			DataTable schema = new DataTable("SchemaTable");
			foreach (string name in Layout)
				schema.Columns.Add(name, typeof(object));
			foreach (DataColumn c in sets[current].Columns)
			{
				// declared type, e.g. "numeric(10,2)": name numeric, size 10, precision 10, scale 2
				Match m = Regex.Match(c.Caption ?? "", @"^\s*([A-Za-z_0-9 ]*?)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?\s*$");
				object[] row = new object[Layout.Length];
				row[0] = c.ColumnName;
				row[1] = c.Ordinal;
				row[2] = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
				row[3] = m.Groups[3].Success ? (short) (int) row[2] : (short) 0;
				row[4] = m.Groups[3].Success ? short.Parse(m.Groups[3].Value) : (short) 0;
				Describe(row, m.Groups[1].Value.Replace(" ", ""), c);
				schema.Rows.Add(row);
			}
			return schema;
		}
	}
}
