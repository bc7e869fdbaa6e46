/*
 * Tests the W4C screens end to end. Each test seeds rows with s.Sql and opens a screen from a
 * main-window button through Window(...).On<T>. It acts inside that callback, then calls
 * run.Start(). Afterwards it checks the captured grid rows, the messages shown, the database rows
 * and the files saved in the test's own folder. Save adds a handler that accepts the save dialog,
 * and Download points the form's save dialog at that folder before clicking a row's button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;
using static nordelor.Tests.Grid;

namespace nordelor.Tests
{
    // The facility's W4C screens: the sending results (FormUploadHistory), the batch PDF print (FormGetPDFFromW4c, done by
    // the services stand-in's batch worker) with the Bankda K join it opens, and the upload history (FormBankdaUploadHistory).
    public class W4CTests : FacilityTest
    {
        /// <summary>
        /// Lets Download read the form's non-public saveFileDialog1 field.
        /// </summary>
        const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string saved;

        public W4CTests(Services services) : base(services, "w4c")
        {
            // Each test instance gets its own download folder named after id, so files from
            // separate tests never mix.
            saved = Path.Combine(s.Data, "saved" + id);
            Directory.CreateDirectory(saved);
        }

        // the screen's save dialog: Save (in the test's folder, see Download)
        static Run Save(Run run)
        {
            // The dialog's form is a non-public nested type that code cannot name, so reflection
            // builds On<DialogForm>. Its handler clicks the dialog's accept button, which is Save.
            // The same run comes back so it can be started by the caller.
            return (Run)typeof(Run).GetMethod("On").MakeGenericMethod(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic))
                .Invoke(run, new object[] { (Action<Form>)(d => ((Button)d.AcceptButton).PerformClick()) });
        }

        static DataWindowControl Dw(Form f) { return (DataWindowControl)Run.Find(f, "dw_list"); }

        static List<string> Rows(DataWindowControl dw, params string[] columns)
        {
            // DataWindow rows are numbered from 1. Each row becomes its column values joined by
            // spaces, so empty values leave extra spaces, as in "2024.03 전송 중  ".
            return Enumerable.Range(1, dw.RowCount).Select(r => string.Join(" ", columns.Select(c => dw.GetItemString(r, c)))).ToList();
        }

        // presses the row's 받기 button with the mouse on it; the file is saved in the test's folder
        void Download(Form f, int row)
        {
            ((FileDialog)f.GetType().GetField("saveFileDialog1", any).GetValue(f)).InitialDirectory = saved;
            Mouse(Dw(f), "b_download", row, "click");
        }

        // a sending result of the facility, with the result file the server keeps for it
        void Result(string yearMonth, string sendType, string status, string result, string time, string file = "", string content = "")
        {
            // file_folder is set to the user id only when a file is given, matching the
            // userDatas/id folder written below.
            s.Sql("nordelor_base", "insert into UploadStatusTable (created_datetime, user_id, send_type, is_finished, status, send_result, year_month, manager_id, file_folder, file_name)" +
                " values (?, ?, ?, 'Y', ?, ?, ?, '', ?, ?)", time, id, sendType, status, result, yearMonth, file == "" ? "" : id, file);
            // Results without a file write nothing to disk.
            if (file == "") return;
            Directory.CreateDirectory(Path.Combine(s.Data, "userDatas", id));
            File.WriteAllText(Path.Combine(s.Data, "userDatas", id, file), content);
        }

        static void Pick(Form f, string combo, int index) { ((ComboBox)Run.Find(f, combo)).SelectedIndex = index; }

        [Fact]
        public void SendingResults()
        {
            Result("2024.02", "1", "전송 완료", "성공", "2024-03-02 10:00:00", "voucher.xlsx", "전표 파일");
            List<string> loaded = null, refreshed = null;
            var run = Save(Window("buttonUploadHistory").On<FormUploadHistory>(f =>
            {
                loaded = Rows(Dw(f), "yearmonth", "status", "result", "created_datetime");
                // Inserted after the screen has loaded, so only the refresh can show it.
                Result("2024.03", "3", "전송 중", null, "2024-04-01 09:30:00");
                Run.Click(f, "buttonRefresh");
                refreshed = Rows(Dw(f), "yearmonth", "status", "result");
                // After the refresh the newest result comes first, so row 2 is the 2024.02 result
                // that has a file.
                Download(f, 2);
                f.Close();
            }));
            run.Start();

            // The grid shows created_datetime as "2024.03.02 10:00", cutting the seconds.
            Assert.Equal(new[] { "2024.02 전송 완료 성공 2024.03.02 10:00" }, loaded);
            Assert.Equal(new[] { "2024.03 전송 중  ", "2024.02 전송 완료 성공" }, refreshed);
            // The saved name is built from the user name and the month (year 2024, month 2).
            Assert.Equal("전표 파일", File.ReadAllText(Path.Combine(saved, id + " 요양원 2024년 2 월 회계전표.xlsx")));
        }

        [Fact]
        public void BatchPrint()
        {
            // Gives the user a certificate and system code; without a certificate the request is
            // refused (see BatchPrintRefused).
            s.Sql("nordelor_base", "update nordelor_users set cert_name = 'cert.pfx', cert_password = 'c1', w4c_systemcode = 'W1' where userID = ?", id);
            List<string> before = null, after = null;
            var run = Save(Window("buttonGetPDFFromW4c").On<FormGetPDFFromW4c>(f =>
            {
                // Index 2 in both combos is the choice the asserts read back as year 2024, month
                // 3.
                Pick(f, "comboBoxYear", 2);
                Pick(f, "comboBoxMonth", 2);
                Run.Click(f, "buttonUploadDatas");
                // Read right after the request, before the worker has finished; expected empty.
                before = Rows(Dw(f), "yearmonth");
                // the server's batch worker (services stand-in) takes the job within a second or so
                for (int i = 0; i < 100 && !"DONE".Equals(s.Sql("nordelor_base", "select batch_status from BatchWorkInServerTable where user_id = ?", id)); i++)
                    Thread.Sleep(100);
                // The wait above stops after 100 tries of 100 ms without failing, so a slow worker
                // shows up as a mismatch in after.
                Run.Click(f, "buttonRefresh");
                after = Rows(Dw(f), "yearmonth", "batch_status", "result");
                Download(f, 1);
                f.Close();
            }));
            run.Start();

            Assert.Empty(before);
            Assert.Equal(new[] { "202403 DONE 성공" }, after);
            // One string checks every field of the job the screen queued.
            Assert.Equal(id + " 요양원|2|2024|3|cert.pfx|c1|W1", s.Sql("nordelor_base", "select user_name || '|' || send_type || '|' || year || '|' || month || '|' || cert_name || '|' || cert_password || '|' || w4c_id from BatchWorkInServerTable where user_id = ?", id));
            Assert.Equal("Y 출력 완료 성공", s.Sql("nordelor_base", "select is_finished || ' ' || status || ' ' || send_result from UploadStatusTable where user_id = ? and send_type = '2' and year_month = '2024.03'", id));
            string pdf = File.ReadAllText(Path.Combine(saved, id + " 요양원 2024년 3 월 일괄출력.pdf"));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("(W4C " + id + " 2024.03)", pdf);
        }

        [Fact]
        public void BatchPrintRefused()
        {
            // A March job still PROCESSING makes the screen refuse another March request.
            s.Sql("nordelor_base", "insert into BatchWorkInServerTable (user_id, user_name, send_type, year, month, batch_status) values (?, '', 2, 2024, 3, 'PROCESSING')", id);
            var run = Window("buttonGetPDFFromW4c").On<FormGetPDFFromW4c>(f =>
            {
                Pick(f, "comboBoxYear", 2);
                Pick(f, "comboBoxMonth", 2);
                Run.Click(f, "buttonUploadDatas");   // March is being printed
                // Index 3 moves to the next month. No job blocks it, so the missing certificate is
                // what refuses it.
                Pick(f, "comboBoxMonth", 3);
                Run.Click(f, "buttonUploadDatas");   // no certificate uploaded
                f.Close();
            });
            run.Start();

            Assert.Equal(new[] { "2024 년 3 월 일괄출력이 진행중입니다.", "인증서 업로드를 해주십시오." }, run.Messages);
            // The count stays at 1, so neither refused request added a job.
            Assert.Equal(1L, s.Sql("nordelor_base", "select count(*) from BatchWorkInServerTable where user_id = ?", id));
        }

        [Fact]
        public void UploadHistory()
        {
            Result("2024.02", "1", "전송 완료", "성공", "2024-03-02 10:00:00");
            // The empty status leaves the history screen to show the result 실패 in its status
            // column.
            Result("2024.03", "2", "", "실패", "2024-04-01 09:30:00");
            List<string> rows = null;
            var run = Window("buttonBankdaUploadHistory").On<FormBankdaUploadHistory>(f =>
            {
                rows = Rows(Dw(f), "yearmonth", "status", "send_datetime");
                f.Close();
            });
            run.Start();

            // The newest entry comes first, and yearmonth is shown without its dot.
            Assert.Equal(new[] { "202403 실패 2024-04-01 09:30:00", "202402 성공 2024-03-02 10:00:00" }, rows);
        }

        [Fact]
        public void JoinBankdaK()
        {
            // The business code is what the join sends as bsn.
            s.Sql("nordelor_base", "update nordelor_users set business_code = ? where userID = ?", id + "-bsn", id);
            bool opened = false;
            var run = Window("buttonGetPDFFromW4c").On<FormGetPDFFromW4c>(f =>
            {
                Run.Click(f, "buttonJoinBankdaK");
                Run.Click(f, "buttonJoinBankdaK");
                f.Close();
            }).On<FormJoinBankdaK>(f => { opened = true; f.Close(); }).On<FormJoinBankdaK>(f => f.Close());
            run.Start();

            Assert.True(opened);
            // the service's reply is shown: the second sign-up of the same business number is refused
            Assert.Equal(new[] { "ok", "error: 이미 가입된 사업자 번호입니다." }, run.Messages);
            // Only the first sign-up is stored in the service's table.
            Assert.Equal("pw1234|" + id + " 요양원", s.Sql("services", "select pw || '|' || name from BankdaKJoinTable where bsn = ?", id + "-bsn"));
        }
    }
}
