// Stand-in for System.Data.OleDb's OleDbCommand, OleDbParameterCollection, OleDbDataReader and OleDbDataAdapter
// (Mono's throw NotImplementedException): the SQL runs on the connection's SQLite database (see OleDbConnection.cs).
// Parameters are positional '?' as in OLE DB: the names given to Add/AddWithValue are ignored, values bind in order.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbCommand : IDisposable
	{
		public OleDbCommand() { Parameters = new OleDbParameterCollection(); }
		public OleDbCommand(string cmdText, OleDbConnection connection) : this() { CommandText = cmdText; Connection = connection; }

		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters { get; private set; }
		/// <summary>
		/// The transaction is stored but never handed to SQLite; real OleDb uses it, and requires
		/// it when the connection has a pending local transaction.
		/// </summary>
		public OleDbTransaction Transaction { get; set; }

		internal SqliteCommand Make()
		{
			if (Connection == null || Connection.Sqlite == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
			var cmd = new SqliteCommand(Connection.Translate(CommandText), Connection.Sqlite);
			foreach (object v in Parameters.Values) cmd.Parameters.Add(new SqliteParameter { Value = v });
			return cmd;
		}

		public OleDbDataReader ExecuteReader() { var cmd = Make(); return new OleDbDataReader(cmd, cmd.ExecuteReader()); }
		public int ExecuteNonQuery() { using (var cmd = Make()) return cmd.ExecuteNonQuery(); }
		public object ExecuteScalar() { using (var cmd = Make()) return cmd.ExecuteScalar(); }
		/// <summary>
		/// Dispose does nothing here; each SQLite command is disposed by the call that made it, or
		/// by the reader's Close.
		/// </summary>
		public void Dispose() { }
	}

	public sealed class OleDbParameterCollection
	{
		internal readonly List<object> Values = new List<object>();
		public void Add(string name, object value) { Values.Add(value); }
		public void AddWithValue(string name, object value) { Values.Add(value); }
	}

	public sealed class OleDbDataReader : IDisposable
	{
		readonly SqliteCommand cmd;
		readonly SqliteDataReader rd;
		internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader) { cmd = command; rd = reader; }

		public bool Read() { return rd.Read(); }
		public object this[int i] { get { return rd.GetValue(i); } }
		public object this[string name] { get { return rd[name]; } }
		public bool IsDBNull(int i) { return rd.IsDBNull(i); }
		public string GetString(int i) { return (string)rd.GetValue(i); }
		public int GetInt32(int i) { return Convert.ToInt32(rd.GetValue(i)); }
		public long GetInt64(int i) { return Convert.ToInt64(rd.GetValue(i)); }
		public DateTime GetDateTime(int i) { return Convert.ToDateTime(rd.GetValue(i)); }
		public void Close() { rd.Close(); cmd.Dispose(); }
		public void Dispose() { Close(); }
	}

	public sealed class OleDbDataAdapter : IDisposable
	{
		readonly OleDbCommand select;
		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) { select = new OleDbCommand(selectCommandText, selectConnection); }

		public bool AcceptChangesDuringFill { get; set; } = true;

		public int Fill(DataSet dataSet)
		{
			bool open = select.Connection.State == ConnectionState.Closed;
			if (open) select.Connection.Open();
			try
			{
				using (var cmd = select.Make())
				using (var da = new SqliteDataAdapter(cmd) { AcceptChangesDuringFill = AcceptChangesDuringFill })
					return da.Fill(dataSet);
			}
			finally { if (open) select.Connection.Close(); }
		}

		public void Dispose() { }
	}
}
