/*
 * Drives the pay ledger form and its dialogs through a scripted Run, then checks what the forms
 * showed and what reached the facility database. Each test seeds rows with Sql: employees from the
 * constructor, a year's column layout through Setting, and pay rows through PayRow. It then builds
 * a Run with Pay, whose step clicks and edits the dw_list grid, and chains On handlers for each
 * dialog the step opens before calling Start. Afterwards the test compares run.Messages, values
 * captured inside the step, and stored rows flattened to one string by Saved or Rows.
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
    // The pay ledger (FormPayList, 급여 대장) as the facility window opens it, and the dialogs it opens: the pay
    // columns of a year (FormPaySetting), deduction rates (FormMinusSetting), the tip, a pay Excel upload, the
    // 희망이음 download and the pay date calendar.
    public class PayTests : FacilityTest
    {
        public PayTests(Services services) : base(services, "pay")
        {
            // The tests expect these to get e_no 1 (김요양, 월급) and e_no 2 (이간호, 시급); 이간호's null
            // e_pos shows as an empty string in the grid.
            Sql("insert into [{P}EmployeeTable] (e_name, w4c_e_code, paytype, e_code, e_pos) values ('김요양', 'W001', '월급', 'E1', '요양보호사'), ('이간호', 'W002', '시급', 'E2', null)");
        }

        // the pay ledger of March 2024, from the facility window after the facility's log-in; Start(run) closes the window
        // after the steps (a step left for it keeps the run from closing the ledger's file dialogs)
        Run Pay(Action<Form> step)
        {
            return Window("buttonPayList")
                .On<FormPayList>(f =>
                {
                    ((ComboBox)Run.Find(f, "comboBoxYear")).SelectedIndex = 4;
                    // Steps run only after this month click, so they see March rows only; April
                    // rows appear only after buttonMonth4.
                    Run.Click(f, "buttonMonth3");
                    step(f);
                    f.Close();
                });
        }

        static Run Start(Run run)
        {
            // The facility window's handler is chained after any dialog handlers the caller added;
            // returning run lets the test read run.Messages once the script ends.
            run.On<FormCashManager>(f => f.Close()).Start();
            return run;
        }

        static DataWindowControl Dw(Form f) { return (DataWindowControl)Run.Find(f, "dw_list"); }

        static void PickDay(Form calendar, DateTime day)
        {
            // Invoking the protected OnDateSelected raises DateSelected with a one-day range, as a
            // click on that day would; setting SelectionStart would raise DateChanged instead.
            typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Run.Find(calendar, "monthCalendar1"), new object[] { new DateRangeEventArgs(day, day) });
        }

        string Rows(string sql)
        {
            // The inner query must name its column v; rows 'a' and 'b' give 'a|b', and no rows
            // give null, which SaveNeedsEmployeeAndSystemNumber checks through Saved.
            return Sql("select group_concat(v, '|') from (" + sql + ")") as string;
        }

        // the year's pay ledger layout as FormPaySetting saves it, with the pay titles 기본급 and 식대
        void Setting(int year, int payCount)
        {
            // Values go in by position: the year, 8 pay titles (2 set), 8 deduction titles (6
            // set), 8 company titles (5 set), then payCount, 6 and 5 as the three slot counts.
            Sql("insert into [{P}PaySettingTable] values (?, '기본급', '식대', '', '', '', '', '', '', '국민연금\n(본인부담)', '건강보험\n(본인부담)', '고용보험\n(본인부담)', '장기요양\n(본인부담)', '소득세', '주민세', '', ''," +
                " '국민연금\n(회사분)', '건강보험\n(회사분)', '고용보험\n(회사분)', '산재보험\n(회사분)', '장기요양\n(회사분)', '', '', '', ?, 6, 5)", year, payCount);
        }

        // a pay row with amounts "p1=..,m1=..,c1=.."
        void PayRow(int eno, int month, string paydate, int workDays, string amounts)
        {
            Sql("insert into [{P}PayTable] (e_no, p_year, p_month, paytype, paydate, work_days, work_times, extend_times, night_times, holiday_times, retire_money, e_pos)" +
                " values (?, 2024, ?, '월급', ?, ?, 160, 0, 0, 0, 0, '')", eno, month, paydate, workDays);
            // Each item is parsed by position: the first character is the money type, the second
            // is a one-digit slot, and the value starts at the fourth; 'c5=9500' gives ('c', 5,
            // 9500), a two-digit slot would not parse, and max(db_no) ties it to the row just
            // inserted.
            foreach (string a in amounts.Split(','))
                Sql("insert into [{P}PayDetailTable] values ((select max(db_no) from [{P}PayTable]), ?, ?, ?)", a.Substring(0, 1), int.Parse(a.Substring(1, 1)), int.Parse(a.Substring(3)));
        }

        // answers the form's next file dialog (field openFileDialog1 / saveFileDialog1) with the file
        static void PickFile(Form f, string field, string path)
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            // The dialog comes from the form's private field, so InitialDirectory can be set
            // before the form opens it.
            var dialog = (FileDialog)f.GetType().GetField(field, any).GetValue(f);
            dialog.InitialDirectory = Path.GetDirectoryName(path);
            // The dialog blocks the click that opens it, so the answer comes from a WinForms timer
            // ticking inside the dialog's message loop; it must be started before that click.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                var box = (Form)typeof(FileDialog).GetField("form", any).GetValue(dialog);
                if (box == null || !box.Visible) return;
                // Disposing first stops further ticks, so the filename is typed and the button
                // clicked only once.
                timer.Dispose();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", any).GetValue(dialog)).PerformClick();
            };
            timer.Start();
        }

        // PayTable rows of 2024 with their non-zero amounts: "e_no month paytype paydate work_days retire_money p1=..,m1=.."
        string Saved()
        {
            // Ordering money_type descending puts p before m before c, then by slot; zero amounts
            // are left out, so a row whose 24 stored slots hold one non-zero amount still reads
            // 'p1=1600000'.
            return Rows("select e_no || ' ' || p_month || ' ' || paytype || ' ' || paydate || ' ' || work_days || ' ' || retire_money || ' ' || ifnull((select group_concat(money_type || paydw_index || '=' || money, ',') from" +
                " (select * from [{P}PayDetailTable] where pay_db_no = t.db_no and money <> 0 order by money_type desc, paydw_index)), '') v" +
                " from [{P}PayTable] t where p_year = 2024 order by db_no");
        }

        // year and month, a saved row edited, a row added (employee from the drop-down, pay date from the calendar), save
        [Fact]
        public void MonthRowsAddEditSave()
        {
            Setting(2024, 2);
            PayRow(2, 3, "20240310", 20, "p1=1500000,m1=60000,c1=60000");
            PayRow(2, 4, "20240410", 21, "p1=1600000");
            List<string> march = null, after = null, april = null;
            string header = null;
            var run = Pay(f =>
            {
                DataWindowControl dw = Dw(f);
                // Only employee 2's March row is expected; the April row of the same employee must
                // stay out of this month.
                march = Column(dw, "e_no").Concat(Column(dw, "pay1")).Concat(Column(dw, "minus1")).Concat(Column(dw, "c_minus1")).ToList();
                // Setting(2024, 2) leaves pay2 and minus6 visible at width 63, and pay3 and
                // c_minus6 hidden at width 0.
                header = dw.Describe("pay2_sort.text") + " " + dw.Describe("pay2.width") + " " + dw.Describe("pay3.width") + " " + dw.Describe("minus6.width") + " " + dw.Describe("c_minus6.width");
                Edit(dw, "work_days", 1, "19");
                Run.Click(f, "buttonAddRow");
                // Choosing 김요양 by name fills e_no 1 and w4c_e_code W001, and the save takes 김요양's
                // paytype 월급.
                Edit(dw, "e_no", 2, "김요양");
                // Pressing the mouse on paydate opens FormCalendar; the handler below picks 25
                // March 2024, stored as 20240325.
                Mouse(dw, "paydate", 2, "down");
                Edit(dw, "work_days", 2, "22");
                Edit(dw, "retire_money", 2, "1000");
                Edit(dw, "pay2", 2, "200000");
                Edit(dw, "minus4", 2, "9000");
                Edit(dw, "c_minus5", 2, "9500");
                Run.Click(f, "buttonSave");
                after = Column(dw, "w4c_e_code").Concat(Column(dw, "paydate")).Concat(Column(dw, "row_status")).ToList();
                Run.Click(f, "buttonMonth4");
                april = Column(dw, "pay1");
            }).On<FormCalendar>(g => PickDay(g, new DateTime(2024, 3, 25)));
            Start(run);

            Assert.Empty(run.Messages);
            Assert.Equal(new[] { "2", "1500000", "60000", "60000" }, march);
            Assert.Equal("식대 63 0 63 0", header);
            Assert.Equal(new[] { "W002", "W001", "20240310", "20240325", "N", "N" }, after);
            Assert.Equal(new[] { "1600000" }, april);
            Assert.Equal("2 3 월급 20240310 19 0 p1=1500000,m1=60000,c1=60000|2 4 월급 20240410 21 0 p1=1600000|1 3 월급 20240325 22 1000 p2=200000,m4=9000,c5=9500", Saved());
            // The 4 detail rows from PayRow become 49: each saved March row is stored with 24
            // slots, zeros included (8 pay, 8 deduction, 8 company), and the April row keeps its
            // one.
            Assert.Equal(24 + 1 + 24, Convert.ToInt32(Sql("select count(*) from [{P}PayDetailTable]")));
        }

        // a saved row given another employee: saved under that employee, with that employee's pay type
        [Fact]
        public void ChangeEmployeeOfSavedRow()
        {
            Setting(2024, 2);
            PayRow(1, 3, "20240310", 20, "p1=1500000");
            var run = Pay(f =>
            {
                // Row 1 was saved for e_no 1 with 월급; after the change it is stored as e_no 2 with
                // 이간호's 시급, while date, days and amounts stay the same.
                Edit(Dw(f), "e_no", 1, "이간호");
                Run.Click(f, "buttonSave");
            });
            Start(run);

            Assert.Empty(run.Messages);
            Assert.Equal("2 3 시급 20240310 20 0 p1=1500000", Saved());
        }

        [Fact]
        public void SaveNeedsEmployeeAndSystemNumber()
        {
            // An employee with an empty w4c_e_code, so the second save reaches the system number
            // check.
            Sql("insert into [{P}EmployeeTable] (e_name, w4c_e_code, paytype, e_code, e_pos) values ('박번호없음', '', '월급', 'E3', '')");
            var run = Pay(f =>
            {
                DataWindowControl dw = Dw(f);
                Run.Click(f, "buttonAddRow");
                // The save without an employee is refused first, and neither refusal writes
                // anything to PayTable.
                Run.Click(f, "buttonSave");
                Edit(dw, "e_no", 1, "박번호없음");
                Run.Click(f, "buttonSave");
            });
            Start(run);

            Assert.Equal(new[] { "1번째 줄에서 직원명을 입력해주십시오.", "1번째 줄에서 시스템 직원 번호를 입력해주십시오." }, run.Messages);
            Assert.Null(Saved());
        }

        // select all by the header's check picture, delete (an unsaved row leaves the grid only); nothing checked: refused
        [Fact]
        public void SelectAllAndDelete()
        {
            PayRow(1, 3, "20240310", 20, "p1=100");
            PayRow(2, 3, "20240310", 20, "p1=200");
            PayRow(2, 4, "20240410", 20, "p1=300");
            List<string> checks = null;
            int left = -1;
            var run = Pay(f =>
            {
                DataWindowControl dw = Dw(f);
                // Deleting with nothing checked is refused before any row changes.
                Run.Click(f, "buttonDeleteRow");
                Run.Click(f, "buttonAddRow");
                // Releasing the mouse on the header's check picture at row 0 checks every row, the
                // unsaved added one too.
                Mouse(dw, "p_checkall", 0, "up");
                checks = Column(dw, "chk");
                // Accepts the delete prompt; the two saved March rows and their details are
                // removed, and the added row leaves the grid only, leaving the April row's single
                // detail.
                Run.AcceptNext = 1;
                Run.Click(f, "buttonDeleteRow");
                left = dw.RowCount;
            });
            Start(run);

            Assert.Equal(new[] { "Y", "Y", "Y" }, checks);
            Assert.Equal(0, left);
            Assert.Equal(new[] { "삭제할 자료를 우선 체크해주십시오.", "정말로 삭제하시겠습니까 ?" }, run.Messages);
            Assert.Equal("2 4 월급 20240410 20 0 p1=300", Saved());
            Assert.Equal(1L, Sql("select count(*) from [{P}PayDetailTable]"));
        }

        // the year's pay columns: saved (an empty visible title refused), shown by the ledger, copied into the next year
        [Fact]
        public void PayColumnSettings()
        {
            string shown = null, copied = null;
            var run = Pay(f =>
            {
                // The ledger opens FormPaySetting twice; the two handlers below answer the first
                // and second opening in that order, as the expected messages show.
                Run.Click(f, "buttonSetting");
                DataWindowControl dw = Dw(f);
                // Read after the first dialog has saved: pay3 is shown at width 63 and pay4 is
                // hidden, and minus1 carries a title that was never typed in the dialog.
                shown = dw.Describe("pay1_sort.text") + " " + dw.Describe("pay3_sort.text") + " " + dw.Describe("pay3.width") + " " + dw.Describe("pay4.width") + " " + dw.Describe("minus1_sort.text");
                Run.Click(f, "buttonSetting");
            }).On<FormPaySetting>(g =>
            {
                ((ComboBox)Run.Find(g, "comboBoxYear")).SelectedIndex = 4;
                Run.AcceptNext = 1;
                // button1 asks to load the previous year; the prompt is accepted, and since 2024
                // has no 2023 row only the not-found message follows.
                Run.Click(g, "button1");
                ((ComboBox)Run.Find(g, "comboBoxPayCount")).SelectedIndex = 2;
                Run.Type(g, "textBoxPay1", "기본급");
                Run.Type(g, "textBoxPay2", "식대");
                // Pay count index 2 means three slots ('3 개'), so the save is refused while pay3
                // is empty.
                Run.Click(g, "buttonSave");
                Run.Type(g, "textBoxPay3", "처우 개선비");
                Run.Click(g, "buttonSave");
                g.Close();
            }).On<FormPaySetting>(g =>
            {
                ((ComboBox)Run.Find(g, "comboBoxYear")).SelectedIndex = 5;
                Run.AcceptNext = 1;
                // For 2025 the copy fills the form from the 2024 row just saved, and saving stores
                // an equal 2025 row.
                Run.Click(g, "button1");
                copied = ((ComboBox)Run.Find(g, "comboBoxPayCount")).Text + " " + Run.Find(g, "textBoxPay3").Text;
                Run.Click(g, "buttonSave");
                g.Close();
            });
            Start(run);

            const string copy = "정말로 저번 년도의 급여 대장 설정을 불러오시겠습니까 ?";
            Assert.Equal(new[] { copy, "2023 년의 급여 대장 설정 자료가 존재하지 않습니다.", "3번째 지급란의 제목을 입력해주십시오.", copy,
                "저번 년도 설정을 불러왔습니다.\r\n\r\n확인 후 [저장] 을 클릭해주십시오." }, run.Messages);
            Assert.Equal("기본급 처우 개선비 63 0 국민연금\n(본인부담)", shown);
            Assert.Equal("3 개 처우 개선비", copied);
            Assert.Equal("2024 기본급 식대 처우 개선비 3 6 5 장기요양\n(본인부담)|2025 기본급 식대 처우 개선비 3 6 5 장기요양\n(본인부담)",
                Rows("select year || ' ' || pay1 || ' ' || pay2 || ' ' || pay3 || ' ' || pay_count || ' ' || minus_count || ' ' || c_minus_count || ' ' || minus4 v from [{P}PaySettingTable] order by year"));
        }

        // deduction rates: a rate that is no number refused, saved ones shown again
        [Fact]
        public void DeductionRates()
        {
            string shown = null;
            var run = Pay(f =>
            {
                Run.Click(f, "buttonSettingMinus");
                Run.Click(f, "buttonSettingMinus");
            }).On<FormMinusSetting>(g =>
            {
                // '4.5%' is refused; the next values save with textBoxLongCare left empty, which
                // gives the double space in the shown string.
                Run.Type(g, "textBoxNPS", "4.5%");
                Run.Click(g, "buttonSave");
                Run.Type(g, "textBoxNPS", "4.5");
                Run.Type(g, "textBoxHealth", "3.545");
                Run.Type(g, "textBoxGoyong", "0.9");
                Run.Click(g, "buttonSave");
            }).On<FormMinusSetting>(g =>
            {
                shown = string.Join(" ", new[] { "textBoxNPS", "textBoxHealth", "textBoxLongCare", "textBoxGoyong" }.Select(n => Run.Find(g, n).Text));
                g.Close();
            });
            Start(run);

            Assert.Equal(new[] { "요율은 숫자로 입력해주십시오." }, run.Messages);
            Assert.Equal("4.5 3.545  0.9", shown);
            // Rates are stored per user in the base database's SettingTable, and the untouched
            // long care rate is stored as an empty value.
            Assert.Equal("MinusRateGoyong=0.9|MinusRateHealth=3.545|MinusRateLongCare=|MinusRateNPS=4.5", s.Sql("nordelor_base",
                "select group_concat(v, '|') from (select settingKey || '=' || settingData v from SettingTable where userID = ? order by settingKey)", id));
        }

        [Fact]
        public void Tip()
        {
            string text = null;
            var run = Pay(f => Run.Click(f, "button4")).On<FormAboutTransferPay>(g =>
            {
                text = Run.Find(g, "label1").Text;
                Run.Click(g, "buttonClose");
            });
            Start(run);
            Assert.StartsWith("1. [급여 양식 설정]", text);
        }

        // a pay Excel file laid out as the 희망이음 pay file: rows of known employees are added and saved, amounts under the
        // slot of the same title; a workbook without that layout is refused
        [Fact]
        public void UploadPayExcel()
        {
            Setting(2024, 2);
            string file = Path.Combine(s.Data, id + ".xlsx"), other = Path.Combine(s.Data, id + "other.xlsx");
            // The titles put 식대 before 기본급 and 장기요양보험 before 고용보험, unlike Setting's slots, so the
            // saved p1=1800000, p2=100000, m3=16000 and m4=8000 show mapping by title.
            Xlsx(file, ",,,,,,,,지급,,공제(본인부담),,,,,,공제(회사부담),,,,,,,근로시간",
                "회계년도,급여년월,직원번호,직원명,지급일자,직종,급여유형,인건비구분,식대,기본급,국민연금,건강보험,장기요양보험,고용보험,소득세,주민세,국민연금,건강보험,장기요양보험,고용보험,산재보험,퇴직금및퇴직적립금,근로일수,총근로",
                "2024,202403,E2,이간호,2024-03-25,,,,100000,1800000,81000,63000,8000,16000,20000,2000,81000,63000,8100,18000,9000,150000,22,176",
                "2024,202403,E9,없는직원,20240325,,,,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1");
            // A workbook without the two title lines, given to the first opening and refused.
            Xlsx(other, "이름,금액", "김요양,100");
            List<string> grid = null;
            var run = Pay(f =>
            {
                Run.Click(f, "buttonUploadExcel");
                Run.Click(f, "buttonUploadExcel");
                grid = Column(Dw(f), "w4c_e_code").Concat(Column(Dw(f), "e_pos")).ToList();
            }).On<FormUploadPayExcel>(g =>
            {
                PickFile(g, "openFileDialog1", other);
                Run.Click(g, "buttonSelectFile");
                g.Close();
            }).On<FormUploadPayExcel>(g =>
            {
                PickFile(g, "openFileDialog1", file);
                Run.Click(g, "buttonSelectFile");
            });
            Start(run);

            Assert.Equal(new[] { "급여 자료를 찾지 못했습니다. 급여 대장 양식의 엑셀 파일을 선택해주십시오." }, run.Messages);
            // 직원번호 E2 matches 이간호 by e_code and shows W002; E9 matches no one and is dropped, so
            // the grid has one row.
            Assert.Equal(new[] { "W002", "" }, grid);
            Assert.Equal("2 3 시급 20240325 0 0 p1=1800000,p2=100000,m1=81000,m2=63000,m3=16000,m4=8000,m5=20000,m6=2000,c1=81000,c2=63000,c3=18000,c5=8100", Saved());
        }

        // 희망이음 download: the month's rows as the pay file (two header lines, a line a row) in an .xlsx
        [Fact]
        public void DownloadPayExcel()
        {
            Setting(2024, 2);
            PayRow(1, 3, "20240325", 22, "p1=2000000,p2=100000,m1=90000,m4=9000,c5=9500");
            string file = Path.Combine(s.Data, id + "down.xlsx");
            var run = Pay(f =>
            {
                // The save dialog is armed before the click that opens it.
                PickFile(f, "saveFileDialog1", file);
                Run.Click(f, "buttonDownloadExcel");
            });
            Start(run);

            Assert.Equal(new[] { "엑셀 파일 생성이 완료되었습니다.\r\n\r\n위치 : " + file + "\r\n\r\n희망이음 - 회계/세무 - 장기요양 - 장기요양급여대장에서 업로드를 해주십시오." }, run.Messages);
            List<string> lines;
            using (var fs = File.OpenRead(file))
            {
                NPOI.SS.UserModel.ISheet sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(fs).GetSheetAt(0);
                // LastCellNum is one past the last cell index, and missing cells read as empty
                // strings.
                lines = Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join(",", Enumerable.Range(0, sheet.GetRow(r).LastCellNum).Select(c => (sheet.GetRow(r).GetCell(c) ?? (object)"").ToString()))).ToList();
            }
            // Columns follow Setting's order and add 연장, 야간 and 휴일; m4 9000 and c5 9500 land under
            // 장기요양보험, and 160 is PayRow's work_times written as 총근로.
            Assert.Equal(new[] { ",,,,,,,,지급,,공제(본인부담),,,,,,공제(회사부담),,,,,,,근로시간",
                "회계년도,급여년월,직원번호,직원명,지급일자,직종,급여유형,인건비구분,기본급,식대,국민연금,건강보험,장기요양보험,고용보험,소득세,주민세,국민연금,건강보험,장기요양보험,고용보험,산재보험,퇴직금및퇴직적립금,근로일수,총근로,연장,야간,휴일",
                "2024,202403,W001,김요양,20240325,,월급,,2000000,100000,90000,0,9000,0,0,0,0,0,9500,0,0,0,22,160,0,0,0" }, lines);
        }

        /// <summary>
        /// Writes one sheet, one row per line split on commas; empty items create no cell, all
        /// others become string cells, numbers included, and an existing file is overwritten.
        /// </summary>
        static void Xlsx(string path, params string[] lines)
        {
            var wb = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = wb.CreateSheet("급여대장");
            for (int i = 0; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split(',');
                NPOI.SS.UserModel.IRow r = sheet.CreateRow(i);
                for (int c = 0; c < cells.Length; c++)
                    if (cells[c] != "") r.CreateCell(c).SetCellValue(cells[c]);
            }
            using (var fs = File.Create(path)) wb.Write(fs);
        }
    }
}
