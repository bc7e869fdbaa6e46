// Stand-in for System.Data.OleDb.OleDbConnection and OleDbTransaction (Mono's OleDb throws NotImplementedException everywhere).
// It hands the work to SQLite (Mono.Data.Sqlite), by the connection string's source:
//   Jet/ACE on a database file (jalterex.dll, dalneRixFiles.mdb)  -> that file opened as SQLite;
//   Jet/ACE with Extended Properties "Excel ..." or "HTML Import"  -> the sheets/tables loaded into memory (ExcelSource.cs);
//   Provider=sqloledb (the remote SQL Server) -> <folder>/<catalog>.db, every catalog of the folder attached under its
//     name so that db.dbo.table works; folder = appSetting "sqlServerDataFolder", default "data" beside the program.
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
	}

	public sealed class OleDbTransaction
	{
		readonly SqliteTransaction tr;
		internal OleDbTransaction(SqliteTransaction transaction) { tr = transaction; }
		public void Commit() { tr.Commit(); }
		public void Rollback() { tr.Rollback(); }
	}

	public sealed class OleDbConnection : IDisposable
	{
		internal SqliteConnection Sqlite;
		bool sqlServer;

		public OleDbConnection() { }
		public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

		public string ConnectionString { get; set; }

		public ConnectionState State { get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; } }

		public void Open()
		{
			if (Sqlite != null) throw new InvalidOperationException("The connection is already open.");
			var cs = new Common.DbConnectionStringBuilder();
			cs.ConnectionString = ConnectionString ?? "";
			string provider = Get(cs, "Provider"), source = Get(cs, "Data Source"), ext = Get(cs, "Extended Properties");
			if (provider.Equals("sqloledb", StringComparison.OrdinalIgnoreCase))
			{
				string folder = ConfigurationManager.AppSettings["sqlServerDataFolder"];
				if (string.IsNullOrEmpty(folder)) folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
				string catalog = Get(cs, "Initial Catalog");
				var names = new List<string> { catalog };
				foreach (string f in Directory.GetFiles(folder, "*.db"))
					if (!names.Contains(Path.GetFileNameWithoutExtension(f))) names.Add(Path.GetFileNameWithoutExtension(f));
				var con = OpenSqlite(":memory:");
				foreach (string name in names)
					using (var cmd = new SqliteCommand("attach database ? as [" + name + "]", con))
					{
						cmd.Parameters.Add(new SqliteParameter { Value = Path.Combine(folder, name + ".db") });
						cmd.ExecuteNonQuery();
					}
				sqlServer = true;
				Sqlite = con;
			}
			else if (provider.StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase)
				|| provider.StartsWith("Microsoft.ACE.OLEDB", StringComparison.OrdinalIgnoreCase))
			{
				if (!File.Exists(source)) throw new Exception("Could not find file '" + source + "'.");
				if (ext.StartsWith("Excel", StringComparison.OrdinalIgnoreCase) || ext.StartsWith("HTML", StringComparison.OrdinalIgnoreCase))
				{
					var con = OpenSqlite(":memory:");
					try { ExcelSource.Load(con, source, ext); }
					catch { con.Dispose(); throw; }
					Sqlite = con;
				}
				else Sqlite = OpenSqlite(source);
			}
			else throw new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
		}

		static string Get(Common.DbConnectionStringBuilder cs, string key)
		{
			object v;
			return cs.TryGetValue(key, out v) ? v.ToString().Trim() : "";
		}

		static SqliteConnection OpenSqlite(string file)
		{
			var con = new SqliteConnection("Data Source=" + file + ";Version=3");
			con.Open();
			return con;
		}

		// The SQL Server dialect the callers use: three-part names db.dbo.table and dbo.table.
		internal string Translate(string sql)
		{
			if (!sqlServer || sql == null) return sql;
			return Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// On a closed connection Sqlite is null and this fails with a NullReferenceException,
		/// where real OleDb throws InvalidOperationException.
		/// </summary>
		public OleDbTransaction BeginTransaction() { return new OleDbTransaction(Sqlite.BeginTransaction()); }

		/// <summary>
		/// The schema Guid and the restrictions are ignored: every SQLite table is listed with
		/// TABLE_TYPE "TABLE", whereas real OleDb filters by both.
		/// </summary>
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			var dt = new DataTable("Tables");
			foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) dt.Columns.Add(c);
			using (var cmd = new SqliteCommand("select name from sqlite_master where type='table' order by name", Sqlite))
			using (var rd = cmd.ExecuteReader())
				while (rd.Read()) dt.Rows.Add(null, null, rd.GetString(0), "TABLE");
			return dt;
		}

		public void Close()
		{
			if (Sqlite != null) Sqlite.Dispose();
			Sqlite = null;
			sqlServer = false;
		}

		public void Dispose() { Close(); }
	}
}
