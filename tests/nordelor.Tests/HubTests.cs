/*
 * Logs in as a manager through FormLogin, then plays steps on the hub form and on the dialogs its
 * buttons open, checking the grids on screen and the rows written to the services and
 * nordelor_base databases. Partner seeds a manager and its facilities; Hub clears the hub's
 * remembered tab and row and wraps the step in Safe; Start runs the chain and rethrows whatever a
 * step raised. Mouse finds a named DataWindow object by hit-testing pixels and raises the
 * control's mouse handlers, and Edit builds on it to type into or pick a cell. All tests of the
 * class share one Services fixture.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Sybase.DataWindow;
using Xunit;

namespace nordelor.Tests
{
    // The manager hub (FormPersonInChargeMode) as Program opens it after a manager log-in, on the services stand-in.
    public class HubTests : IClassFixture<Services>
    {
        readonly Services s;
        // the month the hub opens on: the previous one until the 20th
        static readonly DateTime Month = DateTime.Now.Day <= 20 ? DateTime.Now.AddMonths(-1) : DateTime.Now;

        public HubTests(Services services)
        {
            s = services;
            // Deleted before every test, so no hub starts with that file in the startup folder.
            File.Delete(Path.Combine(Application.StartupPath, "jalterex.dll"));
            Services.Post("www.service.example/NordeLor/getGuide1ByPartner.php", "");  // lays the hub's tables
        }

        void Partner(string id, params string[] facilities)
        {
            // Every partner gets the password partner1 that Hub logs in with.
            s.Sql("services", "insert into PartnerTable (partnerID, partnerPassword) values (?, 'partner1')", id);
            foreach (string f in facilities)
            {
                // The facility's password is "pw" plus its id; its rName becomes the upper-cased
                // id plus a suffix, e.g. h1b gives "H1B 요양원".
                s.Facility(f, "pw" + f, id, null);
                s.Sql("services", "update FacilityTable set rName = ? where userID = ?", f.ToUpper() + " 요양원", f);
                // "or ignore" keeps a detail row that already exists for this id.
                s.Sql("services", "insert or ignore into FacilityDetailTable (userID) values (?)", f);
            }
        }

        static Run Hub(string code, Action<Form> step)
        {
            FormPersonInChargeMode.ii_lastMenu = FormPersonInChargeMode.ii_lastRow = 0;  // the tab and row an earlier hub left open
            // Logs in with the partner code and partner1, then hands the hub to the step through
            // Safe.
            return new Run().On<FormLogin>(f => Run.LogIn(f, "pp_start_", code, "partner1")).On<FormPersonInChargeMode>(Safe(step));
        }

        // a step that fails closes its window (an exception on the window's thread would leave it open) and fails the test
        static Exception failed;
        static Action<Form> Safe(Action<Form> step)
        {
            // Only the last failure is kept; the step's window is closed so the run can end.
            return f => { try { step(f); } catch (Exception e) { failed = e; f.Close(); } };
        }

        static void Start(Run run)
        {
            // failed is static, so it is cleared before each run; xUnit runs the tests of one
            // class one after another, so no two runs share it at once.
            failed = null;
            run.Start();
            // The step's exception becomes the inner exception, keeping its stack trace.
            if (failed != null) throw new Exception("step failed", failed);
        }

        static DataWindowControl Dw(Form f, string name) { return (DataWindowControl)Run.Find(f, name); }
        static void Pick(Form f, string combo, int index) { ((ComboBox)Run.Find(f, combo)).SelectedIndex = index; }
        /// <summary>
        /// Grid row of a facility, found by its userid column.
        /// </summary>
        static int Row(DataWindowControl dw, string id) { return dw.FindRow("userid = '" + id + "'", 1, dw.RowCount); }

        static List<string> Column(DataWindowControl dw, string column)
        {
            // DataWindow rows are numbered from 1, hence 1..RowCount.
            return Enumerable.Range(1, dw.RowCount).Select(r => dw.GetItemString(r, column)).ToList();
        }

        // Puts the mouse on an object of the grid (row 0 = a header) and presses it: "down" (select, edit, tick),
        // "click" (buttons, headers) or "double".
        static void Mouse(DataWindowControl dw, string gob, int row, params string[] what)
        {
            // The grid's private hit test: given a point it fills the second argument with the row
            // and returns the object there, whose Name field names it.
            MethodInfo hit = typeof(DataWindowControl).GetMethod("HitTest", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<int, int, string> at = (x, y) =>
            {
                object[] a = { new Point(x, y), 0 };
                object g = hit.Invoke(dw, a);
                // Objects of any other row count as nothing.
                return g == null || (int)a[1] != row ? null : (string)g.GetType().GetField("Name").GetValue(g);
            };
            // Walks down the left edge 2 pixels at a time to the first line showing an object of
            // the row; for row 0 that must be a header object, whose name ends in "_sort".
            int line = 1;
            while (line < dw.ClientSize.Height && (at(2, line) == null || (row == 0 && !at(2, line).EndsWith("_sort")))) line += 2;
            HScrollBar bar = dw.Controls.OfType<HScrollBar>().First();
            for (int h = 0; line < dw.ClientSize.Height && (h == 0 || (bar.Visible && h < bar.Maximum + 300)); h += 300)
            {
                if (bar.Visible) bar.Value = Math.Min(h, bar.Maximum);
                for (int x = 1; x < dw.ClientSize.Width; x += 3)
                {
                    if (at(x, line) != gob) continue;
                    // The cursor is moved there as well, for handlers that read its position.
                    Cursor.Position = dw.PointToScreen(new Point(x, line));
                    foreach (string w in what)
                    {
                        string m = w == "down" ? "OnMouseDown" : w == "click" ? "OnClick" : "OnDoubleClick";
                        object e = w == "down" ? new MouseEventArgs(MouseButtons.Left, 1, x, line, 0) : EventArgs.Empty;
                        // Calls the control's protected handlers directly, in the order given,
                        // e.g. "down" then "click" for a button.
                        typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dw, new[] { e });
                    }
                    return;
                }
            }
            // Reached when no scroll position shows the object on the chosen line.
            throw new Exception(gob + " of row " + row + " not on screen");
        }

        // types into the cell's edit box (or picks from its list) and leaves it
        static void Edit(DataWindowControl dw, string column, int row, string text)
        {
            // Pressing the cell opens its editor: a drop-down for coded columns, otherwise the
            // text box.
            Mouse(dw, column, row, "down");
            ComboBox list = dw.Controls.OfType<ComboBox>().First();
            // Picks the item whose text equals text; with no such item the index becomes -1.
            if (list.Visible) list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text);
            else { dw.Controls.OfType<TextBox>().First().Text = text; dw.AcceptText(); }
        }

        [Fact]
        public void FacilityList()
        {
            // h1a is renamed so the search can find it, h1c gets a past closing date, and h1b is
            // closed for Month.
            Partner("H100", "h1a", "h1b", "h1c");
            s.Sql("services", "update FacilityTable set rName = '다라 요양원' where userID = 'h1a'");
            s.Sql("services", "update FacilityDetailTable set closingdate = '20240101' where userID = 'h1c'");
            s.Sql("services", "insert into FacilityStatusTable values ('h1b', ?, ?, '마감', 'H100')", Month.Year, Month.Month);
            List<string> managed = null, all = null, closed = null, otherMonth = null, sorted = null;
            string title = null, header = null, found = null;
            var run = Hub("H100", f =>
            {
                DataWindowControl dw = Dw(f, "dw_list2");
                // The default list leaves out h1c with its ended contract; the title counts only
                // the two listed.
                managed = Column(dw, "username");
                title = f.Text;
                // Index 0 of the contract filter shows every facility.
                Pick(f, "comboBoxContract", 0);
                all = Column(dw, "username");
                // Status index 2 keeps only the facility marked 마감 for Month.
                Pick(f, "comboBoxNowStatus2", 2);
                closed = Column(dw, "username");
                Pick(f, "comboBoxNowStatus2", 0);
                // Index Month.Month % 12 is the month after Month, wrapping December to January:
                // for March, index 3 is April and the header reads "4 월 상태"; no facility has a
                // status there.
                Pick(f, "comboBoxMonth", Month.Month % 12);
                otherMonth = Column(dw, "nowstatus");
                header = dw.Describe("nowstatus_sort.text");
                Run.Type(f, "textBoxSearchData2", "다라");
                // Enter runs the search and makes the first match, h1a, the current row.
                Run.Enter(f, "textBoxSearchData2");
                found = dw.GetItemString(dw.CurrentRow, "userid");
                // Clicking the name header sorts descending, the reverse of the order in which the
                // names were listed before.
                Mouse(dw, "username_sort", 0, "click");
                sorted = Column(dw, "username");
                f.Close();
            });
            Start(run);

            Assert.Empty(run.Messages);
            Assert.Equal(new[] { "H1B 요양원", "다라 요양원" }, managed);
            Assert.Equal("[H100] - 2 개 시설 등록", title);
            Assert.Equal(new[] { "H1B 요양원", "H1C 요양원", "다라 요양원" }, all);
            Assert.Equal(new[] { "H1B 요양원" }, closed);
            Assert.Equal(new[] { "", "", "" }, otherMonth);
            Assert.Equal((Month.Month % 12 + 1) + " 월 상태", header);
            Assert.Equal("h1a", found);
            Assert.Equal(new[] { "다라 요양원", "H1C 요양원", "H1B 요양원" }, sorted);
        }

        [Fact]
        public void EditCellsAndDetails()
        {
            Partner("H200", "h2a");
            string zip = null;
            var run = Hub("H200", f =>
            {
                DataWindowControl dw = Dw(f, "dw_list2");
                // Edits the memo cell of h2a's row; buttonSave2 writes the grid.
                Edit(dw, "usermemo", Row(dw, "h2a"), "전화 후 방문");
                Run.Click(f, "buttonSave2");
                Run.Type(f, "textBox_m_ownername", "홍길동");
                Run.Type(f, "textBox_m_maxchild", "30");
                Run.Type(f, "textBox_d_address", "서울특별시 세종대로 110");
                // Looks up the typed address; the zip lands in its box and a message asks to save
                // the details.
                Run.Click(f, "buttonSetZipCode2");
                zip = Run.Find(f, "textBox_d_zip").Text;
                Run.Find(f, "richTextBox1").Text = "contract kept";
                // The business number is kept with hyphens in nordelor_users and without them
                // (1234567890) in FacilityDetailTable.
                Run.Type(f, "textBoxBSN", "123-45-67890");
                Run.Click(f, "buttonSaveDetail2");
                f.Close();
            });
            Start(run);

            Assert.Equal(new[] { "우편번호가 검색되었습니다.\r\n\r\n[상세 정보 저장] 을 누르셔야 저장됩니다." }, run.Messages);
            Assert.Equal("04524", zip);
            Assert.Equal("전화 후 방문|홍길동|30|04524|서울특별시 세종대로 110|1234567890",
                s.Sql("services", "select userMemo || '|' || m_ownername || '|' || m_maxChild || '|' || d_zip || '|' || d_address || '|' || bsn from FacilityDetailTable where userID = 'h2a'"));
            Assert.Equal("123-45-67890", s.Sql("nordelor_base", "select business_code from nordelor_users where userID = 'h2a'"));
            // The notepad is stored as RTF, so its text is read back through a RichTextBox.
            Assert.Equal("contract kept", new RichTextBox { Rtf = (string)s.Sql("nordelor_base", "select notepad from NordeLorNotepadTable where user_id = 'h2a'") }.Text.Trim());
        }

        [Fact]
        public void RegisterStopResumeTerminate()
        {
            Partner("H300", "h3a");
            List<string> listed = null;
            string stopped = null, resumed = null, afterStop = null;
            int left = -1;
            // The add button opens FormAddNewUser; after its cancel the hub shows again and the
            // third step runs there.
            var run = Hub("H300", f => Run.Click(f, "buttonAddNew2"))
                .On<FormAddNewUser>(Safe(f =>
                {
                    Run.Type(f, "textBoxCompanyName", "새 요양원");
                    Run.Type(f, "textBoxID", "h3new");
                    Run.Type(f, "textBoxPW", "secret12");
                    Run.Type(f, "textBoxTel", "02-555-0100");
                    Run.Type(f, "textBoxAddress", "서울특별시");
                    Run.Type(f, "textBoxW4C_code", "W4C-9");
                    Run.Type(f, "textBoxBSN", "2208100001");
                    Run.Click(f, "buttonAddNew");
                    Run.Click(f, "buttonCancel");
                }))
                .On<FormPersonInChargeMode>(Safe(f =>
                {
                    DataWindowControl dw = Dw(f, "dw_list2");
                    listed = Column(dw, "userid");
                    // Each press-and-click of the stop button toggles the facility: stopping
                    // writes yesterday as closingdate and shows 재개, resuming writes 21000101 and
                    // shows 중지.
                    Mouse(dw, "b_stop", Row(dw, "h3a"), "down", "click");
                    stopped = dw.GetItemString(Row(dw, "h3a"), "ipj_btn1");
                    afterStop = (string)s.Sql("services", "select closingdate from FacilityDetailTable where userID = 'h3a'");
                    Mouse(dw, "b_stop", Row(dw, "h3a"), "down", "click");
                    resumed = dw.GetItemString(Row(dw, "h3a"), "ipj_btn1");
                    // Deleting the new facility leaves one row, empties its manager code and
                    // records a termination row for H300 in PartnerPayTable.
                    Mouse(dw, "b_delete", Row(dw, "h3new"), "down", "click");
                    left = dw.RowCount;
                    f.Close();
                }));
            Start(run);

            Assert.Equal(new[] { "h3a", "h3new" }, listed);
            Assert.Equal("재개", stopped);
            Assert.Equal(DateTime.Now.AddDays(-1).ToString("yyyyMMdd"), afterStop);
            Assert.Equal("중지", resumed);
            Assert.Equal("21000101", s.Sql("services", "select closingdate from FacilityDetailTable where userID = 'h3a'"));
            Assert.Equal(1, left);
            Assert.Equal("", s.Sql("services", "select personInChargeCode from FacilityTable where userID = 'h3new'"));
            Assert.Equal("H300", s.Sql("services", "select partnerID from PartnerPayTable where userID = 'h3new' and terminationNote = '1'"));
            // The password is stored encrypted with the facility id as key.
            Assert.Equal("secret12", FormBase.DecryptStringAES((string)s.Sql("nordelor_base", "select userPW from nordelor_users where userID = 'h3new'"), "h3new"));
            // Only the termination notice is checked among the run's messages.
            Assert.Equal(new[] { "[새 요양원] 계약 해지 신청이 접수되었습니다." }, run.Messages.Where(m => m.Contains("해지 신청이")));
        }

        [Fact]
        public void HandOverToAnotherManager()
        {
            Partner("H4G");
            Partner("H4M", "h4a", "h4b");
            Partner("H4X");
            // H4G is a group manager over H4M, so it sees H4M's facilities.
            s.Sql("services", "insert into PartnerGroupTable (partnerID, memberID, nick) values ('H4G', 'H4M', '김담당')");
            List<string> left = null;
            string nick = null;
            var run = Hub("H4G", f =>
            {
                DataWindowControl dw = Dw(f, "dw_list2");
                // Item 1 of the manager list is the member, padded to 30 characters and followed
                // by its nick in brackets.
                nick = ((ComboBox)Run.Find(f, "comboBoxManagerList2")).Items[1].ToString();
                // Ticks h4a's hand-over box; only ticked rows move.
                Mouse(dw, "chk", Row(dw, "h4a"), "down");
                Run.Click(f, "buttonShowChangeManager2");
                Run.Type(f, "textBoxToManagerID2", "H4X");
                // After the move h4a leaves the list and its manager code becomes H4X; one message
                // names the target and the count.
                Run.Click(f, "buttonStartChangeManager2");
                left = Column(dw, "userid");
                f.Close();
            });
            Start(run);

            Assert.Equal("H4M".PadRight(30) + "(김담당)", nick);
            Assert.Equal(new[] { "h4b" }, left);
            Assert.Equal("H4X", s.Sql("services", "select personInChargeCode from FacilityTable where userID = 'h4a'"));
            Assert.StartsWith("이전을 받으려는 관리자 아이디는 'H4X' 이며 이전 하려는 시설은 1 군데입니다.", run.Messages.Single());
        }

        [Fact]
        public void CloseAndReopenMonth()
        {
            Partner("H500", "h5a");
            string closed = null;
            var run = Hub("H500", f =>
            {
                DataWindowControl dw = Dw(f, "dw_list2");
                // A status picked in the cell is stored at once, read back before the next pick;
                // picking 입력중 then reopens the month.
                Edit(dw, "nowstatus", Row(dw, "h5a"), "마감");
                closed = (string)s.Sql("services", "select nowStatus from FacilityStatusTable where userID = 'h5a' and year = ? and month = ?", Month.Year, Month.Month);
                Edit(dw, "nowstatus", Row(dw, "h5a"), "입력중");
                f.Close();
            });
            Start(run);

            Assert.Equal("마감", closed);
            Assert.Equal("입력중", s.Sql("services", "select nowStatus from FacilityStatusTable where userID = 'h5a' and year = ? and month = ?", Month.Year, Month.Month));
        }

        [Fact]
        public void ReportAndAdjustmentTabs()
        {
            Partner("H600", "h6a", "h6b");
            string ym = Month.ToString("yyyy.MM");
            // Two uploads for h6a in Month: send type 1 shows in the resolution column and type 2
            // in the pdf column, each as "[result] status".
            s.Sql("nordelor_base", "insert into UploadStatusTable (created_datetime, user_id, send_type, is_finished, status, send_result, year_month, manager_id) values ('2024-03-02 10:00:00', 'h6a', '1', 'Y', '전송 완료', '성공', ?, 'H600')", ym);
            s.Sql("nordelor_base", "insert into UploadStatusTable (created_datetime, user_id, send_type, is_finished, status, send_result, year_month, manager_id) values ('2024-03-02 11:00:00', 'h6a', '2', 'Y', '인증서 오류', '실패', ?, 'H600')", ym);
            // An adjustment request for h6b in the same month, read back on the edit-done tab.
            s.Sql("services", "insert into EditDoneRequestTable (userID, year, month, days, child1, memo, date) values ('h6b', ?, ?, 3, 12, '잔액 조정 요청', '20240305')", Month.Year, Month.Month);
            string resolution = null, pdf = null, result = null, memo = null;
            double child1 = 0;
            var run = Hub("H600", f =>
            {
                ((TabControl)Run.Find(f, "tabControl1")).SelectedTab = (TabPage)Run.Find(f, "tabPageReportAccount");
                DataWindowControl dw = Dw(f, "dw_reportSSIS");
                int r = dw.FindRow("sn = 'h6a'", 1, dw.RowCount);
                resolution = dw.GetItemString(r, "resolution_result");
                pdf = dw.GetItemString(r, "pdf_result");
                // Clicking t_12 in h6a's row opens FormEditReportResult.
                Mouse(dw, "t_12", r, "down", "click");
            })
            .On<FormEditReportResult>(Safe(f =>
            {
                Run.Type(f, "textBoxReportResult", "전화로 보고 완료");
                // The saved text comes back prefixed "[편집] " in the grid and in
                // FacilityDetailTable.
                Run.Click(f, "buttonSave");
            }))
            .On<FormPersonInChargeMode>(Safe(f =>
            {
                DataWindowControl dw = Dw(f, "dw_reportSSIS");
                result = dw.GetItemString(dw.FindRow("sn = 'h6a'", 1, dw.RowCount), "reportresult");
                ((TabControl)Run.Find(f, "tabControl1")).SelectedTab = (TabPage)Run.Find(f, "tabPageEditDone");
                DataWindowControl ed = Dw(f, "dw_editDone");
                int r = ed.FindRow("sn = 'h6b'", 1, ed.RowCount);
                memo = ed.GetItemString(r, "ued_memo");
                child1 = ed.GetItemDouble(r, "ued_child1");
                f.Close();
            }));
            Start(run);

            Assert.Equal("[성공] 전송 완료", resolution);
            Assert.Equal("[실패] 인증서 오류", pdf);
            Assert.Equal("[편집] 전화로 보고 완료", result);
            Assert.Equal("[편집] 전화로 보고 완료", s.Sql("services", "select reportResult from FacilityDetailTable where userID = 'h6a'"));
            Assert.Equal("잔액 조정 요청", memo);
            Assert.Equal(12, child1);
        }

        [Fact]
        public void PaymentCollection()
        {
            Partner("H700", "h7a", "h7b");
            // h7a has paid 50000 in month 1 of this year.
            s.Sql("services", "insert into PartnerUserPaidTable (userID, year, partnerID, paidMemo, month1, data1) values ('h7a', ?, 'H700', '1월 입금', 50000, '01-10')", DateTime.Now.Year);
            string folder = Path.Combine(s.Data, "excel");
            Directory.CreateDirectory(folder);
            double loaded = 0;
            var run = Hub("H700", f =>
            {
                ((TabControl)Run.Find(f, "tabControl1")).SelectedTab = (TabPage)Run.Find(f, "tabPageUserPaid");
                DataWindowControl dw = Dw(f, "dw_userPaid");
                loaded = dw.GetItemDouble(dw.FindRow("sn = 'h7a'", 1, dw.RowCount), "p_month1");
                // A new amount for h7b's month 2, saved by the next click while the service is
                // reachable.
                Edit(dw, "p_month2", dw.FindRow("sn = 'h7b'", 1, dw.RowCount), "70000");
                Run.Click(f, "buttonSaveUserPaid");
                // the service unreachable: a failure box, not 저장되었습니다
                Unreachable.Register("http://www.partner-service.example/NordeLor/updatePartnerUserPaid.php");
                Unreachable.On = true;
                Edit(dw, "p_month3", dw.FindRow("sn = 'h7b'", 1, dw.RowCount), "1");
                Run.Click(f, "buttonSaveUserPaid");
                Unreachable.On = false;
                // The export goes where the save dialog points; the data folder makes the file
                // easy to find.
                var dialog = (SaveFileDialog)typeof(FormPersonInChargeMode).GetField("saveFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                dialog.InitialDirectory = folder;
                Run.Click(f, "buttonSaveUserPaidExcel");
            });
            // the save dialog: Save
            typeof(Run).GetMethod("On").MakeGenericMethod(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic))
                .Invoke(run, new object[] { (Action<Form>)(d => ((Button)d.AcceptButton).PerformClick()) });
            // The save dialog's form is Mono's non-public CommonDialog.DialogForm, which cannot be
            // written as a type argument, so its On step is added by reflection with
            // MakeGenericMethod; it presses the accept button.
            Start(run);

            Assert.Equal(50000, loaded);
            Assert.Contains("저장에 실패했습니다. 고객센터로 문의주십시오", run.Messages);
            // h7b holds 70000 in month 2 and 0 in month 1.
            Assert.Equal("70000|0", s.Sql("services", "select month2 || '|' || month1 from PartnerUserPaidTable where userID = 'h7b' and year = ?", DateTime.Now.Year));
            // Exactly one file is written; it is read as text.
            string sheet = File.ReadAllText(Directory.GetFiles(folder).Single());
            Assert.Contains("H7A 요양원", sheet);
            Assert.Contains("1월 입금", sheet);
            // The amount cell ends in a space and may close with a span; turning "</span>" into
            // ">" lets one pattern match both forms.
            Assert.Contains(">70000 <", sheet.Replace("</span>", ">"));
            // The last message begins with the saved path in brackets.
            Assert.StartsWith("[" + folder, run.Messages.Last());
        }

        [Fact]
        public void ToolbarGuideText()
        {
            Partner("H800");
            var run = Hub("H800", f => Run.Click(f, "buttonGuideToUserScreenTop2"))
                .On<FormGuideToUserTopScreen>(Safe(f =>
                {
                    Run.Type(f, "textBoxGuide", "회계 : 02-555-0100");
                    Run.Click(f, "buttonSave");
                }))
                .On<FormPersonInChargeMode>(f => f.Close());
            Start(run);

            Assert.Empty(run.Messages);
            // The guide is stored for the partner and kept in FormBase.brandTopGuide for this
            // process.
            Assert.Equal("회계 : 02-555-0100", s.Sql("services", "select guide1 from PartnerInfoTable where partnerID = 'H800'"));
            Assert.Equal("회계 : 02-555-0100", FormBase.brandTopGuide);
        }

        // the address is split into province (short names too), road (a "번길" apart or joined) and number for the lookup
        [Fact]
        public void ZipCodeAddresses()
        {
            Partner("H1000", "h10a");
            // Only the second address can match this row: the road joined with "146번길" and number
            // 20.
            s.Sql("services", "insert into ZipCodeTable values ('경기도', '판교역로146번길', '20', '0', '13529')");
            var zips = new List<string>();
            var run = Hub("H1000", f =>
            {
                // A short province name, a road with "번길" written apart, and a road the table
                // lacks.
                foreach (string address in new[] { "서울 세종대로 110", "경기도 성남시 분당구 판교역로 146번길 20", "서울특별시 없는길 1" })
                {
                    // The zip box is cleared first, so a failed lookup shows as "".
                    Run.Type(f, "textBox_d_zip", "");
                    Run.Type(f, "textBox_d_address", address);
                    Run.Click(f, "buttonSetZipCode2");
                    zips.Add(Run.Find(f, "textBox_d_zip").Text);
                }
                f.Close();
            });
            Start(run);

            Assert.Equal(new[] { "04524", "13529", "" }, zips);
            // Each found zip shows one message, so the failure message is the third.
            Assert.StartsWith("우편번호가 검색되지 않았습니다.", run.Messages[2]);
        }

        // a group manager sees his managers' facilities, may not register one, and hands over only checked ones
        [Fact]
        public void GroupManagerRules()
        {
            Partner("H11G");
            Partner("H11M", "h11a");
            // H11G becomes a group manager over H11M.
            s.Sql("services", "insert into PartnerGroupTable (partnerID, memberID, nick) values ('H11G', 'H11M', '')");
            List<string> listed = null;
            var run = Hub("H11G", f =>
            {
                listed = Column(Dw(f, "dw_list2"), "userid");
                // Both buttons refuse, one message each: registering is barred for a group
                // manager, and the hand-over needs ticked rows.
                Run.Click(f, "buttonAddNew2");
                Run.Click(f, "buttonShowChangeManager2");
                f.Close();
            });
            Start(run);

            Assert.Equal(new[] { "h11a" }, listed);
            Assert.Equal(2, run.Messages.Count);
            Assert.StartsWith("그룹 관리자 아이디로는 새 시설을 등록할 수 없습니다.", run.Messages[0]);
            Assert.Equal("이관할 시설(들)의 [이관] 란을 우선 체크해주십시오.", run.Messages[1]);
        }

        [Fact]
        public void ChooseFacility()
        {
            Partner("H900", "h9a", "h9b");
            var run = Hub("H900", f =>
            {
                DataWindowControl dw = Dw(f, "dw_list2");
                // Makes h9b the current row before starting.
                dw.SetRow(Row(dw, "h9b"));
                Run.Click(f, "buttonStart2");
            })
            .On<MessageBoxEx>(f => Run.Click(f, "buttonNo"));
            Start(run);

            // Starting sets the signed-in facility in FormBase's static fields.
            Assert.Equal("h9b", FormBase.userID);
            Assert.Equal("H9B 요양원", FormBase.userName);
        }

        // a memo typed into the list is saved whole, & = + % and all
        [Fact]
        public void MemoWithFormCharacters()
        {
            Partner("H1200", "h12a");
            var run = Hub("H1200", f =>
            {
                DataWindowControl dw = Dw(f, "dw_list2");
                // &, =, + and % each have a meaning in a form-encoded body; the memo must come
                // back unchanged.
                Edit(dw, "usermemo", Row(dw, "h12a"), "A&B 50% +1 = 2");
                Run.Click(f, "buttonSave2");
                f.Close();
            });
            Start(run);

            Assert.Empty(run.Messages);
            Assert.Equal("A&B 50% +1 = 2", s.Sql("services", "select userMemo from FacilityDetailTable where userID = 'h12a'"));
        }

        // a new facility's name and address keep their & and +
        [Fact]
        public void RegisterNameWithAmpersand()
        {
            Partner("H1300");
            var run = Hub("H1300", f => Run.Click(f, "buttonAddNew2"))
                .On<FormAddNewUser>(Safe(f =>
                {
                    Run.Type(f, "textBoxCompanyName", "해&달 요양원");
                    Run.Type(f, "textBoxID", "h13new");
                    Run.Type(f, "textBoxPW", "secret12");
                    Run.Type(f, "textBoxTel", "02-555-0100");
                    Run.Type(f, "textBoxAddress", "서울특별시 중구 1+2");
                    Run.Type(f, "textBoxW4C_code", "W4C-13");
                    Run.Type(f, "textBoxBSN", "2208100013");
                    Run.Click(f, "buttonAddNew");
                    Run.Click(f, "buttonCancel");
                }))
                .On<FormPersonInChargeMode>(Safe(f => f.Close()));
            Start(run);

            // The name lands in FacilityTable.rName and the address in
            // FacilityDetailTable.rregion.
            Assert.Equal("해&달 요양원|서울특별시 중구 1+2", s.Sql("services", "select f.rName || '|' || d.rregion from FacilityTable f join FacilityDetailTable d on d.userID = f.userID where f.userID = 'h13new'"));
        }
    }
}
