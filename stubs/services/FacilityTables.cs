// Stand-in for the server-side step that gives a newly registered facility its own tables in the SQL Server's
// catalog nordelor_users (nordelor_users.dbo.[<user ID>BankTable] ...), from nordelor/sql/nordelor_users.sql.
// Called by JoinW4C/Default.aspx (Hub.cs) once the facility's log-in is made.
using System.IO;
using Mono.Data.Sqlite;

namespace LocalServices
{
    static class FacilityTables
    {
        internal static void Create(string userID)
        {
            string schema;
            using (var rd = new StreamReader(typeof(FacilityTables).Assembly.GetManifestResourceStream("nordelor_users.sql")))
                schema = rd.ReadToEnd();
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Server.DataFolder, "nordelor_users.db") + ";Version=3"))
            {
                con.Open();
                new SqliteCommand(schema.Replace("{P}", userID.Replace("]", "]]")), con).ExecuteNonQuery();
            }
        }
    }
}
