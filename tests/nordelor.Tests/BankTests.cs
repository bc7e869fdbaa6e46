/*
 * Drives the bank screens through a Run that opens FormBank or FormUploadExcel from the main
 * window and plays one step per window, then checks the rows left in the facility's tables and the
 * message boxes the run collected. Accounts are seeded straight into BankTable with a password
 * encrypted under the facility id, against the business B1 and fund source M1 the constructor
 * inserts. Online accounts also need a paid contract (Paid) and a user and account registered with
 * the bank-data service (Registered), both kept in the services database. Upload tests build xls
 * workbooks with NPOI, answer the open-file dialog by reflection and read the stored cash-book and
 * bank lines back with Book.
 */
using System;
using System.Collections.Generic;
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
    // The bank screens: accounts (FormBank) and the Excel upload (FormUploadExcel), on the services stand-in.
    public class BankTests : FacilityTest
    {
        public BankTests(Services services) : base(services, "bank")
        {
            // Every seeded account points at b_code B1 and money_from M1, so these two rows must
            // exist first.
            Sql("insert into [{P}BusinessName] values ('B1', '시설운영', 'Y'); insert into [{P}MoneyFromTable] values ('M1', '보조금');");
        }

        /// <summary>
        /// Method-group form of f.Close, used as the last step of an upload chain to close the
        /// window the first step leaves open.
        /// </summary>
        static void Close(Form f) { f.Close(); }

        static DataWindowControl Dw(Form f) { return (DataWindowControl)Run.Find(f, "dw_list"); }

        /// <summary>
        /// columnValues alternates column name and value, e.g. ("bank_name", "X", "b_code", "Y")
        /// edits two cells of the row in that order; the count must be even.
        /// </summary>
        static void Fill(DataWindowControl dw, int row, params string[] columnValues)
        {
            for (int i = 0; i < columnValues.Length; i += 2)
                Edit(dw, columnValues[i], row, columnValues[i + 1]);
        }

        /// <summary>
        /// Inserts one account directly, skipping the screen; the password "1234" is stored
        /// encrypted with EncryptStringAES keyed by the facility id, and ExcelAccounts expects the
        /// screen to show it decrypted.
        /// </summary>
        void Account(string title, string bank, string number, string type, int order)
        {
            Sql("insert into [{P}BankTable] (bank_account_title, bank_name, bank_owner_sn, bank_account_number, bank_password, b_code, money_from, bank_type, data_order)"
                + " values (?, ?, '800101', ?, ?, 'B1', 'M1', ?, ?)", title, bank, number, FormBase.EncryptStringAES("1234", id), type, order);
        }

        // the values of a query's column v on the facility's tables ({P}: the facility's prefix)
        string[] Rows(string sql)
        {
            // group_concat joins column v into one newline-separated string; with no rows it
            // yields NULL rather than a string, and the result is an empty array.
            object v = Sql("select group_concat(v, '\n') from (" + sql + ")");
            return v is string ? ((string)v).Split('\n') : new string[0];
        }

        /// <summary>
        /// Listed by data_order, then db_no.
        /// </summary>
        string[] Accounts(string column) { return Rows("select " + column + " v from [{P}BankTable] order by data_order, db_no"); }

        /// <summary>
        /// The getBDI post comes before the contract row is written; count is how many accounts the
        /// contract pays for, so Paid(2) lets OnlineAccounts save a second one.
        /// </summary>
        void Paid(int count)
        {
            Services.Post("vendor.example/NordeLor/getBDI.php", "id=");
            s.Sql("services", "insert into BankContractTable (userID, bankTo, bankPay, bankCount) values (?, ?, '10000', ?)", id, Services.Day(200), count);
        }

        [Fact]
        public void ExcelAccounts()
        {
            Account("운영 통장", "광주은행", "100-200-300400", "excel", 1);
            List<string> listed = null;
            var run = Window("buttonBank").On<FormBank>(f =>
            {
                DataWindowControl dw = Dw(f);
                // Read before any edit: each row's title and password as loaded.
                listed = Enumerable.Range(1, dw.RowCount).Select(r => dw.GetItemString(r, "bank_account_title") + "/" + dw.GetItemString(r, "bank_password")).ToList();
                Edit(dw, "bank_account_title", 1, "운영비 통장");
                // Adds an empty Excel-type row, which becomes row 2.
                Run.Click(f, "buttonAddExcel");
                Fill(dw, 2, "bank_account_title", "후원금 통장", "bank_name", "우리은행", "bank_account_number", "1002-333-444555", "b_code", "시설운영", "moneyfrom_code", "보조금");
                Run.Click(f, "buttonSave");
                f.Close();
            });
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal(new[] { "운영 통장/1234" }, listed);
            // The edited title is saved over row 1 and the new row appended; both keep type excel
            // and get data_order 1 and 2.
            Assert.Equal(new[] { "운영비 통장", "후원금 통장" }, Accounts("bank_account_title"));
            Assert.Equal(new[] { "excel", "excel" }, Accounts("bank_type"));
            Assert.Equal(new[] { "1", "2" }, Accounts("data_order"));
        }

        // Each account needs its title (unique), bank, number, business and fund source; nothing is saved until all have them.
        [Fact]
        public void SaveRefusals()
        {
            Account("운영 통장", "광주은행", "100-200-300400", "excel", 1);
            var run = Window("buttonBank").On<FormBank>(f =>
            {
                DataWindowControl dw = Dw(f);
                // Checks run in order: the first save stops at the missing bank of row 2; once it
                // is filled, the second stops at the duplicate title, reported on row 1.
                Run.Click(f, "buttonAddExcel");
                Fill(dw, 2, "bank_account_title", "운영 통장", "bank_account_number", "1002-333-444555", "b_code", "시설운영", "moneyfrom_code", "보조금");
                Run.Click(f, "buttonSave");
                Edit(dw, "bank_name", 2, "우리은행");
                Run.Click(f, "buttonSave");
                f.Close();
            });
            run.Start();

            Assert.Equal(new[] { "2번째 줄에서 [은행] 을 선택해주십시오.", "1번째 줄에서 [계좌용도] 가 중복됩니다. 편집 후 다시 저장해주십시오." }, run.Messages);
            // Neither save wrote anything, not even the valid rename-free row 1.
            Assert.Equal(new[] { "운영 통장" }, Accounts("bank_account_title"));
        }

        // a bank-data user of the facility (as the contract names it) with one registered account
        void Registered(string number)
        {
            // The contract answer is split on '|': the first field serves as the bank-data user
            // id, the second as its password.
            string[] contract = Services.Post("vendor.example/NordeLor/getBDI.php", "id=" + id).Split('|');
            string user = "partner_id=PARTNER_ID&user_id=" + contract[0] + "&user_pw=" + contract[1];
            Services.Post("ssl.bankda.com/partnership/user/user_join_prs.php", user);
            // Registers the number as an account of that user, with the owner number and password
            // the seeded accounts use.
            Services.Post("ssl.bankda.com/partnership/user/account_add.php", user + "&bkdiv=P&bkcode=13&bkacctno=" + number + "&bkacctpno_pw=1234&Mjumin_1=800101");
        }

        object Bankda(string sql, params object[] values) { return s.Sql("services", sql, values); }

        [Fact]
        public void OnlineAccounts()
        {
            Account("운영 통장", "농협", "301-0000-1111-11", "bankda", 1);
            // Without a paid contract, saving an online account is refused with one message and
            // nothing changes.
            var refused = Window("buttonBank").On<FormBank>(f =>
            {
                Edit(Dw(f), "bank_account_title", 1, "운영비 통장");
                Run.Click(f, "buttonSave");
                f.Close();
            });
            refused.Start();
            // Paid(2) allows a second online account.
            Paid(2);
            int rows = 0;
            var saved = Window("buttonBank").On<FormBank>(f =>
            {
                DataWindowControl dw = Dw(f);
                rows = dw.RowCount;
                // An online account needs the owner number and password as well.
                Fill(dw, 2, "bank_account_title", "후원금 통장", "bank_name", "농협", "bank_owner_sn", "800101", "bank_account_number", "302-2222-3333-44",
                    "bank_password", "5678", "b_code", "시설운영", "moneyfrom_code", "보조금");
                Run.Click(f, "buttonSave");
                f.Close();
            });
            saved.Start();

            Assert.StartsWith("은행 거래를 가져오는 서비스인 계좌 통합 서비스는 신청되어 있지 않거나 결제되지 않은 상태입니다.", refused.Messages.Single());
            Assert.Empty(saved.Messages);
            Assert.Equal(2, rows);
            Assert.Equal(new[] { "운영 통장", "후원금 통장" }, Accounts("bank_account_title"));
            // The save registers the new number with the service under the user "nd" plus the
            // facility id.
            Assert.Equal("nd" + id, Bankda("select userID from BankdaAccountTable where bkacctno = '302-2222-3333-44'"));
        }

        [Fact]
        public void RegistrationStatus()
        {
            // Only the number registered with the service reads as registered; the excel account
            // is reported as unregistered, each in one message in grid order.
            Paid(1);
            Registered("301-0000-1111-11");
            Account("운영 통장", "농협", "301-0000-1111-11", "bankda", 1);
            Account("후원금 통장", "우리은행", "1002-333-444555", "excel", 2);
            var run = Window("buttonBank").On<FormBank>(f => { Run.Click(f, "buttonStatus"); f.Close(); });
            run.Start();

            Assert.Equal("계좌 등록 상태입니다.\r\n\r\n\r\n301-0000-1111-11 계좌 : 정상 등록\r\n\r\n1002-333-444555 계좌 :  등록되지 않은 계좌입니다.\r\n\r\n", run.Messages.Single());
        }

        [Fact]
        public void Terminate()
        {
            Paid(1);
            Registered("301-0000-2222-22");
            Account("운영 통장", "농협", "301-0000-2222-22", "bankda", 1);
            string number = null;
            var run = Window("buttonBank").On<FormBank>(f =>
            {
                // The delete button asks one confirming question; afterwards the row's number
                // reads empty, the row is gone from BankTable and the number from the service.
                Mouse(Dw(f), "b_delete", 1, "click");
                number = Dw(f).GetItemString(1, "bank_account_number");
                f.Close();
            });
            run.Start();

            Assert.Equal("정말로 [농협 301-0000-2222-22] 통장의 뱅크다 계약을 해지하시겠습니까?", run.Messages.Single());
            Assert.Equal("", number);
            Assert.Empty(Accounts("db_no"));
            Assert.Equal(0L, Bankda("select count(*) from BankdaAccountTable where bkacctno = '301-0000-2222-22'"));
        }

        // a terminated account's row takes a new account, which is stored as a new row
        [Fact]
        public void NewAccountAfterTerminate()
        {
            Paid(1);
            Registered("301-0000-3333-33");
            Account("운영 통장", "농협", "301-0000-3333-33", "bankda", 1);
            var run = Window("buttonBank").On<FormBank>(f =>
            {
                DataWindowControl dw = Dw(f);
                Mouse(dw, "b_delete", 1, "click");
                // The emptied row 1 takes a new number and is saved as a new row; only that
                // account remains.
                Fill(dw, 1, "bank_name", "농협", "bank_owner_sn", "800101", "bank_account_number", "302-5555-6666-77", "bank_password", "5678");
                Run.Click(f, "buttonSave");
                f.Close();
            });
            run.Start();

            Assert.Equal(new[] { "302-5555-6666-77" }, Accounts("bank_account_number"));
        }

        [Fact]
        public void ReorderByDragging()
        {
            Account("가 통장", "농협", "301-0000-1111-11", "excel", 1);
            Account("나 통장", "농협", "301-0000-1111-12", "excel", 2);
            Account("다 통장", "농협", "301-0000-1111-13", "excel", 3);
            var run = Window("buttonBank").On<FormBank>(f =>
            {
                // Pressing the move handle of row 3 and releasing over row 1 puts row 3 first; the
                // others shift down and data_order is rewritten to match.
                Mouse(Dw(f), "p_move", 3, "down");
                Mouse(Dw(f), "bank_account_title", 1, "up");
                f.Close();
            });
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal(new[] { "다 통장", "가 통장", "나 통장" }, Accounts("bank_account_title"));
        }

        // The help's WebBrowser has no engine under Mono: a bank's page never loads, its guide stays empty.
        [Fact]
        public void RegistrationHelp()
        {
            int banks = 0;
            string guide = null;
            var run = Window("buttonBank").On<FormBank>(f => Run.Click(f, "buttonAboutBank")).On<FormHowToRegisterBank>(f =>
            {
                // Counts the buttonBank* buttons inside panel1, one per bank on the help form.
                banks = f.Controls.Find("panel1", true)[0].Controls.OfType<Button>().Count(b => b.Name.StartsWith("buttonBank"));
                // A bank's button would load its page; the guide text is read right after.
                Run.Click(f, "buttonBank04");
                guide = Run.Find(f, "textBoxGuide").Text;
                Run.Click(f, "buttonClose");
            });
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal(20, banks);
            Assert.Equal("", guide);
        }

        // ---- Excel upload ----

        // a small workbook; rows: cells separated by '|'
        string Xls(string name, params string[] rows)
        {
            // HSSF writes the older binary .xls format.
            var wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = wb.CreateSheet("Sheet1");
            for (int i = 0; i < rows.Length; i++)
            {
                // Empty cells are not created, so a "" row string leaves an empty row and "a||b" a
                // gap in column 1.
                string[] cells = rows[i].Split('|');
                NPOI.SS.UserModel.IRow r = sheet.CreateRow(i);
                for (int c = 0; c < cells.Length; c++)
                    if (cells[c] != "") r.CreateCell(c).SetCellValue(cells[c]);
            }
            // The facility id in each name keeps files of different tests apart.
            string path = Path.Combine(s.Data, name);
            using (var fs = File.Create(path)) wb.Write(fs);
            return path;
        }

        // answers the screen's next open-file dialog with the file
        static void PickFile(Form f, string path)
        {
            // The private field names are those of Mono's FileDialog; the helper must be called
            // just before the click that opens the dialog.
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            var dialog = (FileDialog)f.GetType().GetField("openFileDialog1", any).GetValue(f);
            dialog.InitialDirectory = Path.GetDirectoryName(path);  // not the folder the last dialog (of any program) left
            // Ticks arrive on the window thread and keep coming while the modal dialog pumps
            // messages.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                var box = (Form)typeof(FileDialog).GetField("form", any).GetValue(dialog);
                // Ticks before the dialog's form is shown do nothing.
                if (box == null || !box.Visible) return;
                // Disposed before answering, so it answers this one dialog only and leaves later
                // ones alone.
                timer.Dispose();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", any).GetValue(dialog)).PerformClick();
            };
            timer.Start();
        }

        static void Pick(Form f, string combo, int index) { ((ComboBox)Run.Find(f, combo)).SelectedIndex = index; }

        // The upload reads its accounts when its window is activated; Xvfb has no window manager to do that.
        static void Activate(Form f)
        {
            // Calls the protected Form.OnActivated directly, raising Activated as a window manager
            // would.
            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { EventArgs.Empty });
        }

        // cash-book lines with their bank lines: "notedate|notememo|acc_io|money|client|b_code|moneyfrom_code|dcode|op_dcode / bankDate|bankMemo|dataType|bankMoney|bankRemain|noteid"
        string[] Book()
        {
            // Only cash-book lines with a matching bank line (bankdata_db_no, and noteNo = db_no)
            // are returned, in cash-book insertion order.
            return Rows("select a.notedate || '|' || a.notememo || '|' || a.acc_io || '|' || a.money || '|' || a.client || '|' || a.b_code || '|' || a.moneyfrom_code"
                + " || '|' || a.dcode || '|' || a.op_dcode || ' / ' || b.bankDate || '|' || b.bankMemo || '|' || b.dataType || '|' || b.bankMoney || '|' || b.bankRemain || '|' || b.noteid v"
                + " from [{P}AccountDataTable] a join [{P}BankNoteTable] b on b.db_no = a.bankdata_db_no and b.noteNo = a.db_no order by a.db_no");
        }

        [Fact]
        public void BankStatementUpload()
        {
            Account("광주 통장", "광주은행", "100-200-300400", "excel", 1);
            // Three blank rows separate the account row from the header; the reader must find both
            // the header row and the account number.
            string file = Xls("kj" + id + ".xls", "광주은행 거래내역", "계좌번호|100-200-300400", "", "", "", "거래일자|적요|의뢰인|구분|찾으신금액|맡기신금액|잔액",
                "2024.01.30|후원금||입금|0|1,000,000|5,000,000", "2024.01.31|관리비||출금|200,000|0|4,800,000");
            string big = Xls("kjb" + id + ".xls", "광주은행 거래내역", "계좌번호|100-200-300400", "", "", "", "거래일자|적요|의뢰인|구분|찾으신금액|맡기신금액|잔액",
                "2024.02.01|후원금||입금|0|3,000,000,000|3,004,800,000");
            string bank = null;
            var run = Window("buttonUploadExcel").On<FormUploadExcel>(f =>
            {
                // Activation loads the accounts into the pick list; index 1 then picks the seeded
                // account, which fills the bank combo.
                Activate(f);
                Pick(f, "comboBoxBankNick", 1);
                bank = ((ComboBox)Run.Find(f, "comboBoxBank")).Text;
                // Opens the bank-statement part; the save click then shows the dialog that
                // PickFile answers.
                Run.Click(f, "buttonBankExcel2");
                PickFile(f, file);
                Run.Click(f, "buttonSaveBankExcel");
                PickFile(f, big);  // an amount past the cash book's range: refused, not saved as 0
                Run.Click(f, "buttonSaveBankExcel");
            }).On<FormUploadExcel>(Close);
            run.Start();

            // Only the oversized file complains; its single line is refused entire.
            Assert.Equal("1 번째 자료의 금액이 너무 커서 저장할 수 없습니다.", run.Messages.Single());
            Assert.Equal("광주은행", bank);
            // Trace of the first line: "2024.01.30" becomes 20240130, the deposit gives acc_io i,
            // "1,000,000" becomes 1000000, the memo also fills client, the account's B1/M1 are
            // used, and the bank line keeps the balance 5000000 with the account number as noteid.
            Assert.Equal(new[] { "20240130|후원금|i|1000000|후원금|B1|M1|0|0 / 20240130|후원금|i|1000000|5000000|100-200-300400",
                "20240131|관리비|o|200000|관리비|B1|M1|0|0 / 20240131|관리비|o|200000|4800000|100-200-300400" }, Book());
        }

        // The window is activated again after the account is picked (a box or dialog closed): the pick stays.
        [Fact]
        public void StatementUploadAfterReactivation()
        {
            Account("광주 통장", "광주은행", "100-200-300400", "excel", 1);
            string file = Xls("kjr" + id + ".xls", "광주은행 거래내역", "계좌번호|100-200-300400", "", "", "", "거래일자|적요|의뢰인|구분|찾으신금액|맡기신금액|잔액",
                "2024.01.30|후원금||입금|0|1,000,000|5,000,000");
            var run = Window("buttonUploadExcel").On<FormUploadExcel>(f =>
            {
                Activate(f);
                Pick(f, "comboBoxBankNick", 1);
                // A second activation must not reset the pick.
                Activate(f);
                Run.Click(f, "buttonBankExcel2");
                PickFile(f, file);
                Run.Click(f, "buttonSaveBankExcel");
            }).On<FormUploadExcel>(Close);
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal(new[] { "20240130|후원금|i|1000000|후원금|B1|M1|0|0 / 20240130|후원금|i|1000000|5000000|100-200-300400" }, Book());
        }

        // The bank list offers banks the importer has no reader for (산업은행, 동양 CMA): it says so and gives nothing back.
        [Fact]
        public void StatementOfUnknownBank()
        {
            Account("산업 통장", "산업은행", "020-1234-5678", "excel", 1);
            // A sheet with only a header row and no title or account block.
            string file = Xls("kdb" + id + ".xls", "거래일자|적요|출금|입금|잔액", "2024.01.30|후원금|0|1,000|5,000");
            var run = Window("buttonUploadExcel").On<FormUploadExcel>(f =>
            {
                Activate(f);
                Pick(f, "comboBoxBankNick", 1);
                Run.Click(f, "buttonBankExcel2");
                PickFile(f, file);
                Run.Click(f, "buttonSaveBankExcel");
            }).On<FormUploadExcel>(Close);
            run.Start();

            Assert.Equal("고객센터 1500-0000 로 문의주십시오.", run.Messages.Single());
            // The refused file leaves no cash-book line.
            Assert.Empty(Book());
        }

        [Fact]
        public void GeneralExcelUpload()
        {
            Account("운영 통장", "농협", "301-0000-1111-11", "excel", 1);
            // Account codes for this year: 411 outgoing and 111 incoming, matched by dcodetext
            // against the file's last column.
            Sql("insert into [{P}AAccTable] (acc_kind, acc_io, acc_year, dcode, dcodetext) values ('1', 'o', ?, '411', '급여'), ('1', 'i', ?, '111', '후원금')",
                DateTime.Now.Year.ToString(), DateTime.Now.Year.ToString());
            string file = Xls("normal" + id + ".xls", "일자|내용|받은 돈|나간 돈|거래처|계정", "2024/01/30|1월 후원|1,000,000||홍길동|후원금", "2024/01/31|1월 급여||2,500,000|김간호|급여");
            string count = null;
            var run = Window("buttonUploadExcel").On<FormUploadExcel>(f =>
            {
                Activate(f);
                Pick(f, "comboBoxBankNick", 1);
                Run.Click(f, "buttonNormalExcel2");
                PickFile(f, file);
                // Reading counts the data rows (2, header excluded) and shows the matching prompt,
                // the run's only message.
                Run.Click(f, "buttonReadExcel");
                count = Run.Find(f, "labelExcelCount1").Text;
                // Combo index n maps the field to file column n: date 1, memo 2, received 3, paid
                // 4, client 5, code 6.
                Pick(f, "comboBoxDate", 1);
                Pick(f, "comboBoxMemo", 2);
                Pick(f, "comboBoxIncome", 3);
                Pick(f, "comboBoxOutput", 4);
                Pick(f, "comboBoxClient", 5);
                Pick(f, "comboBoxCode", 6);
                Run.Click(f, "buttonSaveNormalExcel");
            }).On<FormUploadExcel>(Close);
            run.Start();

            Assert.Equal(new[] { "날짜, 금액 등을 엑셀 컬럼과 매칭 후 저장해주십시오.\r\n\r\n* 로 표시된 컬럼은 필수 선택란입니다." }, run.Messages);
            Assert.Equal("확인된 엑셀의 자료수는 2 건 입니다.", count);
            // The code column gives dcode 111 or 411, the received or paid column decides i or o,
            // no balance is recorded (0) and the picked account becomes noteid.
            Assert.Equal(new[] { "20240130|1월 후원|i|1000000|홍길동|B1|M1|111|0 / 20240130|1월 후원|i|1000000|0|301-0000-1111-11",
                "20240131|1월 급여|o|2500000|김간호|B1|M1|411|0 / 20240131|1월 급여|o|2500000|0|301-0000-1111-11" }, Book());
        }

        // W4C's voucher export: the account in [..] of column I, the opposite account in [..] of column K
        [Fact]
        public void W4CVoucherUpload()
        {
            Account("운영 통장", "농협", "301-0000-1111-11", "excel", 1);
            string file = Xls("w4c" + id + ".xls", "번호|결의일자|결의서구분|계정코드|계정명|수입액|지출액|적요|계좌|거래처|상대계정|재원",
                "1|20240130|수입결의서|111|후원금|1,000,000||1월 후원|농협[301-0000-1111-11]|홍길동||보조금",
                "2|20240131|지출결의서|411|급여||2,500,000|1월 급여|농협[301-0000-9999-99]|김간호|후원금[111]|보조금");
            var run = Window("buttonUploadExcel").On<FormUploadExcel>(f =>
            {
                Activate(f);
                Pick(f, "comboBoxBankNick", 1);
                Run.Click(f, "buttonOtherCompanyExcel2");
                // Index 1 picks the voucher format this file follows.
                Pick(f, "comboBoxOtherCompany", 1);
                PickFile(f, file);
                Run.Click(f, "buttonSaveOtherCompanyExcel");
            }).On<FormUploadExcel>(Close);
            run.Start();

            // Each line follows the account in its own row, even the unseeded 301-0000-9999-99;
            // the bracketed code of the opposite account becomes op_dcode 111, and the bank memo
            // takes the client instead of the note.
            Assert.Empty(run.Messages);
            Assert.Equal(new[] { "20240130|1월 후원|i|1000000|홍길동|B1|M1|111|0 / 20240130|홍길동|i|1000000|0|301-0000-1111-11",
                "20240131|1월 급여|o|2500000|김간호|B1|M1|411|111 / 20240131|김간호|o|2500000|0|301-0000-9999-99" }, Book());
        }
    }
}
