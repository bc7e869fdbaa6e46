// Stand-in for the server-side worker of the W4C batch print and its file server (http://203.0.113.10/userDatas/...),
// which can't be had (it prints the month from W4C with the facility's certificate). FormGetPDFFromW4c (nordelor) queues a
// job as a row of nordelor_base.BatchWorkInServerTable (batch_status WAITING, send_type 2); every second this worker
// takes the waiting jobs, writes each one's file (a one-page PDF naming the facility and the month) to
// <data folder>/userDatas/<user_id>/, and marks the job and the facility's upload result of that month
// (UploadStatusTable, send_type 2) done with the file's folder and name, which the screens download from here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace LocalServices
{
    static class BatchWorker
    {
        public static void Start()
        {
            new Thread(() =>
            {
                while (true)
                {
                    try { Run(); }
                    catch (Exception err) { Console.WriteLine(err); }
                    Thread.Sleep(1000);
                }
            }) { IsBackground = true }.Start();
        }

        static void Run()
        {
            string db = Path.Combine(Server.DataFolder, "nordelor_base.db");
            if (!File.Exists(db)) return;
            using (var con = new SqliteConnection("Data Source=" + db + ";Version=3"))
            {
                con.Open();
                var jobs = new List<object[]>();
                using (var rd = Server.Command(con, "select db_no, user_id, year, month from BatchWorkInServerTable where batch_status = 'WAITING' and send_type = 2").ExecuteReader())
                    while (rd.Read())
                        jobs.Add(new object[] { rd.GetInt64(0), rd.GetString(1), rd.GetInt32(2), rd.GetInt32(3) });
                foreach (object[] job in jobs)
                {
                    string folder = (string)job[1], yearMonth = string.Format("{0:0000}.{1:00}", job[2], job[3]);
                    string name = string.Format("batch_{0}_{1}.pdf", yearMonth.Replace(".", ""), job[0]);
                    Directory.CreateDirectory(Path.Combine(Server.DataFolder, "userDatas", folder));
                    File.WriteAllBytes(Path.Combine(Server.DataFolder, "userDatas", folder, name), Pdf("W4C " + folder + " " + yearMonth));
                    Server.Command(con, "update BatchWorkInServerTable set batch_status = 'DONE', result = '성공', file_folder = ?, file_name = ? where db_no = ?", folder, name, job[0]).ExecuteNonQuery();
                    Server.Command(con, "update UploadStatusTable set is_finished = 'Y', status = '출력 완료', send_result = '성공', file_folder = ?, file_name = ? where user_id = ? and send_type = '2' and year_month = ?",
                        folder, name, folder, yearMonth).ExecuteNonQuery();
                }
            }
        }

        // a one-page PDF with one line of (ASCII) text
        static byte[] Pdf(string text)
        {
            string content = "BT /F1 14 Tf 72 770 Td (" + text + ") Tj ET";
            string[] objects = {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream" };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var xref = new StringBuilder("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                xref.AppendFormat("{0:0000000000} 00000 n \n", pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            pdf.AppendFormat("{0}trailer\n<< /Size {1} /Root 1 0 R >>\nstartxref\n{2}\n%%EOF\n", xref, objects.Length + 1, pdf.Length);
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        // the worker's files: http://203.0.113.10/userDatas/<folder>/<file>
        [Service("203.0.113.10/userDatas/*")]
        static void UserData(Request r)
        {
            string file = Path.Combine(Server.DataFolder, r.Path.Substring(r.Path.IndexOf('/') + 1));
            if (File.Exists(file))
                r.ReplyBytes = File.ReadAllBytes(file);
            else
                r.Status = 404;
        }
    }
}
