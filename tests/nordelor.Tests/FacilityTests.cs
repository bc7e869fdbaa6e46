/*
 * Drives the facility cash-book window through Run. Each test seeds the facility's prefixed tables
 * with Sql, then queues a log-in, a FormCashManager step set to March 2024, and steps for the
 * screens that window opens, and calls Start. The steps run on the program's UI thread and only
 * copy grid columns, field values and message texts into locals. The assertions check those locals
 * and the database after Start returns. On<T> steps must be queued in the order the windows
 * appear, because Run waits while the top window's type differs from the one the next step names.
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
    // The facility's cash-book window (FormCashManager) as Program opens it after a facility log-in, and the screens
    // it opens: the split of entries (FormDivideAccountingNote) and the bank transactions (FormCheckBankData).
    public class FacilityTests : FacilityTest
    {
        public FacilityTests(Services services) : base(services, "fac")
        {
            // The base constructor has already created the facility and its tables. These rows
            // give every entry its business code B1 and money source M1, plus the 2024 account
            // codes that grids show by name: 411 and 412 for expenses ('o'), 111 for income ('i').
            Sql("insert into [{P}BusinessName] values ('B1', '시설운영', 'Y'); insert into [{P}MoneyFromTable] values ('M1', '보조금');" +
                "insert into [{P}AAccTable] (acc_kind, acc_io, acc_year, lcode, lcodetext, mcode, mcodetext, scode, scodetext, dcode, dcodetext) values" +
                " ('1', 'o', '2024', '4', '사무비', '41', '인건비', '411', '급여', '411', '급여'), ('1', 'o', '2024', '4', '사무비', '41', '인건비', '412', '복리후생비', '412', '복리후생비')," +
                " ('1', 'i', '2024', '1', '후원금수입', '11', '후원금', '111', '후원금', '111', '후원금');");
        }

        /// <summary>
        /// Adds one cash-book entry dated date (yyyyMMdd) with op_acc_io 'i', op_dcode '0', an
        /// empty client and bankdata_db_no 0; group and order become group_index and note_order,
        /// which splitting and sending keep or extend.
        /// </summary>
        void Entry(string date, string memo, string io, int money, string dcode, int group, int order)
        {
            Sql("insert into [{P}AccountDataTable] (notedate, notememo, acc_io, dcode, op_acc_io, op_dcode, money, client, b_code, moneyfrom_code, bankdata_db_no, group_index, note_order)" +
                " values (?, ?, ?, ?, 'i', '0', ?, '', 'B1', 'M1', 0, ?, ?)", date, memo, io, dcode, money, group, order);
        }

        /// <summary>
        /// Queues the log-in and a FormCashManager step that moves the month picker to 15 March
        /// 2024 before running step, so the grid lists March 2024 entries. Closing the window
        /// afterwards leaves Run with no steps, so it closes whatever opens next and the program
        /// ends.
        /// </summary>
        Run Window(Action<Form> step)
        {
            return LogIn().On<FormCashManager>(f =>
            {
                ((DateTimePicker)Run.Find(f, "dateTimePickerMonth")).Value = new DateTime(2024, 3, 15);
                step(f);
                f.Close();
            });
        }

        /// <summary>
        /// The cash-book window and the screens it opens all hold their main grid under the name
        /// dw_list.
        /// </summary>
        static DataWindowControl Dw(Form f) { return (DataWindowControl)Run.Find(f, "dw_list"); }

        [Fact]
        public void MonthEntriesAndScreens()
        {
            // Two March entries and one April entry; the April one must be absent from the March
            // list and be the only row once the month changes.
            Entry("20240305", "3월 후원금", "i", 50000, "111", 1, 1);
            Entry("20240310", "3월 급여", "o", 30000, "411", 2, 1);
            Entry("20240402", "4월 급여", "o", 31000, "411", 3, 1);
            List<string> memos = null, accounts = null, april = null, opened = new List<string>();
            string prefix = null;
            double income = 0;
            // The On<T> chain below names the screens in this same order, because a step runs only
            // when the top window has the type at the head of the queue.
            string[] screens = { "buttonBank", "buttonUploadExcel", "buttonBudget", "buttonPayList", "buttonUploadHistory", "buttonGetPDFFromW4c", "buttonBankdaUploadHistory", "buttonCheckBankData" };
            // Records the type of the screen that opened and closes it; the count assertion then
            // shows that each button opened one window.
            Action<Form> close = g => { opened.Add(g.GetType().Name); g.Close(); };
            var run = Window(f =>
            {
                memos = Column(Dw(f), "notememo");
                accounts = Column(Dw(f), "dcodetext");
                // Row 1 is the 5 March income entry, listed before the 10 March salary, so its
                // income column holds 50000.
                income = Dw(f).GetItemDouble(1, "income");
                // After the log-in the program's table prefix must equal the facility id that {P}
                // stands for in the test's SQL.
                prefix = FormBase.userTablePrefix;
                ((DateTimePicker)Run.Find(f, "dateTimePickerMonth")).Value = new DateTime(2024, 4, 1);
                // Read straight after the picker change, so the grid reloads on the change itself.
                april = Column(Dw(f), "notememo");
                foreach (string b in screens) Run.Click(f, b);
            }).On<FormBank>(close).On<FormUploadExcel>(close).On<FormBudget>(close).On<FormPayList>(close).On<FormUploadHistory>(close)
                .On<FormGetPDFFromW4c>(close).On<FormBankdaUploadHistory>(close).On<FormCheckBankData>(close);
            run.Start();

            Assert.Equal(new[] { "3월 후원금", "3월 급여" }, memos);
            Assert.Equal(new[] { "후원금", "급여" }, accounts);
            Assert.Equal(50000, income);
            Assert.Equal(new[] { "4월 급여" }, april);
            Assert.Equal(id, prefix);
            // Each of the eight buttons must have opened exactly one window that a close step
            // handled.
            Assert.Equal(screens.Length, opened.Count);
        }

        [Fact]
        public void DivideEntry()
        {
            // Entry 7 (100000) is split; entry 8 must come through unchanged.
            Entry("20240310", "3월 급여", "o", 100000, "411", 7, 1);
            Entry("20240311", "통신비", "o", 20000, "411", 8, 1);
            List<string> after = null;
            string picked = null;
            var run = Window(f =>
            {
                // Checking row 1 (the 10 March entry) marks it as the one to split;
                // DivideNeedsACheckedEntry shows the click refuses when no row is checked.
                Dw(f).SetItemString(1, "chk", "Y");
                Run.Click(f, "buttonDivide");
                // Read once the Divide click returns after the split screen's save, so it shows
                // the reloaded list with the added row.
                after = Column(Dw(f), "notememo");
            }).On<FormDivideAccountingNote>(g =>
            {
                DataWindowControl dw = Dw(g);
                // Row 1 keeps 40000 of the original 100000 and row 2 takes the other 60000 under
                // its own memo, so the parts add back to the original amount.
                dw.SetItemString(1, "chk", "Y");
                dw.SetItemDouble(1, "output", 40000);
                dw.SetItemString(2, "chk", "Y");
                dw.SetItemString(2, "notememo", "3월 급여 (추가분)");
                dw.SetItemDouble(2, "output", 60000);
                // Pressing row 2's account button opens FormSelectAccountCode, whose step picks
                // code 412; pressing the date cell then opens FormCalendar the same way.
                Mouse(dw, "p_dcode1", 2, "up");
                Mouse(dw, "notedateshort", 2, "up");
                // Reads what the two pickers wrote into row 2: account 412 and 25 March.
                picked = dw.GetItemString(2, "dcode") + " " + dw.GetItemString(2, "notedate");
                Run.Click(g, "buttonSave");
            }).On<FormSelectAccountCode>(g =>
            {
                DataWindowControl dw = Dw(g);
                // Clicks the name cell of the row whose dcode is 412; FindRow searches rows 1 to
                // RowCount with a grid expression.
                Mouse(dw, "dcodetext", dw.FindRow("dcode = '412'", 1, dw.RowCount), "click");
            }).On<FormCalendar>(g =>
            {
                var calendar = (MonthCalendar)Run.Find(g, "monthCalendar1");
                DateTime day = new DateTime(2024, 3, 25);
                // Calling the protected OnDateSelected raises DateSelected as a mouse pick would,
                // with 25 March as both ends of the range.
                typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(calendar, new object[] { new DateRangeEventArgs(day, day) });
            });
            run.Start();

            Assert.Equal("412 20240325", picked);
            // Sorted by date, then money: the kept 40000 part, the new 60000 part under 412, and
            // the untouched entry 8. The new part keeps group 7, B1 and M1 of the entry it was
            // split from.
            Assert.Equal("20240310 3월 급여 411 40000 7 B1 M1|20240310 3월 급여 (추가분) 412 60000 7 B1 M1|20240311 통신비 411 20000 8 B1 M1", Sql(
                "select group_concat(notedate || ' ' || notememo || ' ' || dcode || ' ' || money || ' ' || group_index || ' ' || b_code || ' ' || moneyfrom_code, '|') from (select * from [{P}AccountDataTable] order by notedate, money)"));
            Assert.Equal(new[] { "3월 급여", "3월 급여 (추가분)", "통신비" }, after);
        }

        [Fact]
        public void DivideNeedsACheckedEntry()
        {
            Entry("20240310", "3월 급여", "o", 100000, "411", 7, 1);
            var run = Window(f => Run.Click(f, "buttonDivide"));
            run.Start();
            // Divide with no row checked: the only message box asks the user to choose the entries
            // to split.
            Assert.Equal(new[] { "분할할 자료를 선택해주십시오." }, run.Messages);
        }

        [Fact]
        public void BankTransactions()
        {
            // Two bank accounts, 111 and 222, both tied to B1 and M1. The notes give each account
            // a February balance (1000 and 2000), March activity, and an April note outside the
            // range.
            Sql("insert into [{P}BankTable] (bank_account_title, bank_name, bank_account_number, b_code, money_from, bank_type) values ('운영', '국민은행', '111', 'B1', 'M1', 'excel'), ('후원', '농협', '222', 'B1', 'M1', 'excel')");
            Sql("insert into [{P}BankNoteTable] (bankDate, bankMemo, bankMoney, noteid, dataType, bankRemain, noteNo, dataFrom) values" +
                " ('20240228', '2월 이자', 10, '111', 'i', 1000, 1, 'EXCEL'), ('20240220', '2월 후원', 2000, '222', 'i', 2000, 1, 'EXCEL')," +
                " ('20240305', '3월 입금', 500, '111', 'i', 1500, 2, 'EXCEL'), ('20240310', '3월 출금', 300, '222', 'o', 1700, 2, 'EXCEL'), ('20240401', '4월 입금', 900, '111', 'i', 2400, 3, 'EXCEL')");
            // An existing March entry at group 4, order 5; the transaction sent below must take
            // the next numbers.
            Entry("20240305", "이미 있는 항목", "i", 1, "111", 4, 5);
            string from = null, to = null, saved = null;
            List<string> memos = null, remains = null, manual = null, window = null;
            var run = Window(f =>
            {
                // window is read once the bank screen has closed and the click has returned, so it
                // shows the cash book after the send.
                Run.Click(f, "buttonCheckBankData");
                window = Column(Dw(f), "notememo");
            }).On<FormCheckBankData>(g =>
            {
                DataWindowControl dw = Dw(g);
                // The bank screen opens on the cash book's month: 15 March gives 20240301 to
                // 20240331.
                from = ((DateTimePicker)Run.Find(g, "dateTimePickerFrom")).Value.ToString("yyyyMMdd");
                to = ((DateTimePicker)Run.Find(g, "dateTimePickerTo")).Value.ToString("yyyyMMdd");
                memos = Column(dw, "bankmemo");
                remains = Column(dw, "bankremain");

                // a manual transaction: add, fill in, save; then delete it
                Run.AcceptNext = 1;
                // With AcceptNext at 1, the first message box from here on is answered with its
                // default button instead of being closed.
                Run.Click(g, "buttonAdd");
                // Add appends a blank row at the end, so RowCount is its row number.
                int row = dw.RowCount;
                Edit(dw, "bankdate", row, "20240320");
                // Picking the title 후원 from the cell's list ties the row to account 222, the
                // noteid saved below.
                Edit(dw, "bank_account_title", row, "후원");
                Edit(dw, "bankmemo", row, "현금 입금");
                // An amount in income makes it an 'i' note with bankMoney 7000.
                Edit(dw, "income", row, "7000");
                Run.Click(g, "buttonSave");
                // datafrom of the last row shows the added note is marked MANUAL.
                manual = Column(dw, "datafrom");
                saved = (string)Sql("select bankDate || ' ' || bankMemo || ' ' || dataType || bankMoney || ' ' || noteid from [{P}BankNoteTable] where dataFrom = 'MANUAL'");
                // Selects the manual note with a mouse press and deletes it. The next delete
                // targets an EXCEL note and is refused with the message asserted below, which
                // leaves that note in place for the send.
                Mouse(dw, "bankmemo", dw.FindRow("bankmemo = '현금 입금'", 1, dw.RowCount), "down");
                Run.Click(g, "buttonDelete");
                Mouse(dw, "bankmemo", dw.FindRow("bankmemo = '3월 입금'", 1, dw.RowCount), "down");
                Run.Click(g, "buttonDelete");

                // send a transaction to the cash book
                Mouse(dw, "b_send", dw.FindRow("bankmemo = '3월 입금'", 1, dw.RowCount), "click");
                g.Close();
            });
            run.Start();

            Assert.Equal("20240301 20240331", from + " " + to);
            // Each account's balance before March leads the list as its own row, followed by the
            // March notes in date order; the April note falls outside the range.
            Assert.Equal(new[] { "전월 잔액 (당월 자료 미존재)", "전월 잔액 (당월 자료 미존재)", "3월 입금", "3월 출금" }, memos);
            // The shown balances run across both accounts: 2000, plus the other account's 1000
            // gives 3000, plus 500 gives 3500, minus 300 gives 3200. The stored remains 1500 and
            // 1700 are not what is shown.
            Assert.Equal(new[] { "2000", "3000", "3500", "3200" }, remains);
            Assert.Equal("MANUAL", manual.Last());
            Assert.Equal("20240320 현금 입금 i7000 222", saved);
            // Deleting the manual note removed it from the table.
            Assert.Equal(0L, Sql("select count(*) from [{P}BankNoteTable] where dataFrom = 'MANUAL'"));
            Assert.Contains("직접 추가해서 저장한 자료만 삭제할 수있습니다. 은행/엑셀로 등록한 자료는 삭제할 수 없습니다.", run.Messages);
            // The cash-book entry is linked to the sent note through bankdata_db_no: 500 income
            // under B1 and M1, with group_index 5 and note_order 6, one past the existing entry's
            // 4 and 5.
            Assert.Equal("3월 입금 i 500 B1 M1 5 6", Sql("select notememo || ' ' || acc_io || ' ' || money || ' ' || b_code || ' ' || moneyfrom_code || ' ' || group_index || ' ' || note_order" +
                " from [{P}AccountDataTable] where bankdata_db_no = (select db_no from [{P}BankNoteTable] where bankMemo = '3월 입금')"));
            Assert.Equal(new[] { "이미 있는 항목", "3월 입금" }, window);
        }
        // transactions of an account since removed from the accounts list still show
        [Fact]
        public void TransactionsOfRemovedAccount()
        {
            // Account 999 has no row in BankTable, yet its note is listed; with no notes before
            // March, no balance rows lead the list.
            Sql("insert into [{P}BankTable] (bank_account_title, bank_name, bank_account_number, b_code, money_from, bank_type) values ('운영', '국민은행', '111', 'B1', 'M1', 'excel')");
            Sql("insert into [{P}BankNoteTable] (bankDate, bankMemo, bankMoney, noteid, dataType, bankRemain, noteNo, dataFrom) values" +
                " ('20240305', '3월 입금', 500, '111', 'i', 1500, 1, 'EXCEL'), ('20240306', '해지 계좌 입금', 700, '999', 'i', 700, 1, 'EXCEL')");
            List<string> memos = null;
            var run = Window(f => Run.Click(f, "buttonCheckBankData")).On<FormCheckBankData>(g =>
            {
                memos = Column(Dw(g), "bankmemo");
                g.Close();
            });
            run.Start();

            Assert.Equal(new[] { "3월 입금", "해지 계좌 입금" }, memos);
        }

        [Fact]
        public void ManualTransactionRules()
        {
            Sql("insert into [{P}BankTable] (bank_account_title, bank_name, bank_account_number, b_code, money_from, bank_type) values ('운영', '국민은행', '111', 'B1', 'M1', 'excel')");
            // An existing manual out-note of 100 on account 111; the memo edit on row 1 must end
            // up saved along with the new row.
            Sql("insert into [{P}BankNoteTable] (bankDate, bankMemo, bankMoney, noteid, dataType, bankRemain, noteNo, dataFrom) values ('20240312', '수기', 100, '111', 'o', 0, 0, 'MANUAL')");
            var run = Window(f => Run.Click(f, "buttonCheckBankData")).On<FormCheckBankData>(g =>
            {
                DataWindowControl dw = Dw(g);
                Edit(dw, "bankmemo", 1, "수기 수정");
                Run.AcceptNext = 1;
                // Saving a blank added row is refused because no account title has been chosen.
                Run.Click(g, "buttonAdd");
                Run.Click(g, "buttonSave");
                Edit(dw, "bank_account_title", 2, "운영");
                Edit(dw, "income", 2, "5");
                // Income and output both set to 5 on one row is refused.
                Edit(dw, "output", 2, "5");
                Run.Click(g, "buttonSave");
                Edit(dw, "output", 2, "0");
                // Month 13 is refused as a date.
                Edit(dw, "bankdate", 2, "20241301");
                Run.Click(g, "buttonSave");
                Edit(dw, "bankdate", 2, "20240313");
                // Only this save goes through.
                Run.Click(g, "buttonSave");
                g.Close();
            });
            run.Start();

            // Skip(1) passes over the box answered through AcceptNext; each refusal names row 2.
            Assert.Equal(new[] { "2번째 줄의 계좌 용도를 선택 후 저장해주십시오.", "2번째 줄에 수입과 지출이 함께 입력되어 있습니다.", "2번째 줄의 날짜를 확인 후 저장해주십시오." }, run.Messages.Skip(1));
            // The new note has an empty memo (hence two spaces), 'i' with 5 from the income cell,
            // and noteid 111 from the 운영 account. Row 1 keeps its date, type, amount and account
            // with its new memo, and no refused save left a row behind.
            Assert.Equal("20240312 수기 수정 o100 111|20240313  i5 111", Sql("select group_concat(bankDate || ' ' || bankMemo || ' ' || dataType || bankMoney || ' ' || noteid, '|') from [{P}BankNoteTable]"));
        }
    }
}
