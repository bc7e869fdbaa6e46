// Stand-in for the upload-history web service that FormBankdaUploadHistory (nordelor) reads: the facility's upload results,
// as JSON [{"year","month","upload_result","created_datetime"}], from the results the program records in the SQL Server
// stand-in (nordelor_base.db, UploadStatusTable: year_month 'yyyy.MM' or 'yyyy', send_result, created_datetime).
using System;
using System.IO;
using System.Text;
using System.Web;
using Mono.Data.Sqlite;

namespace LocalServices
{
    static class UploadHistory
    {
        [Service("www.app-server.example/NordeLor/getUploadHistory.php")]
        static void List(Request r)
        {
            var json = new StringBuilder("[");
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Server.DataFolder, "nordelor_base.db") + ";Version=3"))
            {
                con.Open();
                var cmd = new SqliteCommand("select year_month, send_result, created_datetime from UploadStatusTable where user_id = ? order by db_no desc", con);
                cmd.Parameters.Add(new SqliteParameter { Value = r.Form["user_id"] ?? "" });
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read())
                    {
                        string[] ym = (rd.IsDBNull(0) ? "" : rd.GetString(0)).Split('.');
                        json.Append(json.Length > 1 ? "," : "").AppendFormat("{{\"year\":\"{0}\",\"month\":\"{1}\",\"upload_result\":\"{2}\",\"created_datetime\":\"{3}\"}}",
                            HttpUtility.JavaScriptStringEncode(ym[0]), ym.Length > 1 ? ym[1] : "",
                            HttpUtility.JavaScriptStringEncode(rd.IsDBNull(1) ? "" : rd.GetString(1)),
                            rd.IsDBNull(2) ? "" : Convert.ToDateTime(rd.GetValue(2)).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
            }
            r.Reply = json.Append("]").ToString();
        }
    }
}
