/*
 * Drives the budget screen through the facility window and checks three things: what the grids and
 * labels show, which messages come up, and what ends up in BudgetTable. The constructor seeds two
 * businesses, two money sources and four accounts for 2024 and 2025. Each test builds a Run with
 * Screen, which picks the year, runs one step on FormBudget and closes it. Further On handlers for
 * the account picker or the calculation window are consumed in the order the screen opens those
 * windows. Budget seeds rows directly, and Stored and Rows render stored and grid rows as
 * pipe-joined strings, so one assertion compares a whole set.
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
    // The budget screen (FormBudget, 예산서) as the facility window opens it, with its account picker
    // (FormSelectAccountCodeForBudget) and the budget calculation (FormAutoBudget).
    public class BudgetTests : FacilityTest
    {
        /// <summary>
        /// Stays -1 until Screen runs, then holds comboBoxBudgetStep's index as the form opened,
        /// before the year is changed. ChooseYearStepBusinessAndSide seeds steps 0 and 1 for the
        /// current year and expects 1 here.
        /// </summary>
        int openedStep = -1;

        /// <summary>
        /// The derived-table join of four accounts with two years yields eight AAccTable rows. The
        /// lcode is reused as mcode and the dcode as scode. Income 111 draws on M2 and 121 on M1,
        /// while expenses 411 and 412 draw on M1. Only B1 is marked 'Y', which AddRowsAndSave
        /// relies on to get B1 on new rows.
        /// </summary>
        public BudgetTests(Services services) : base(services, "bud")
        {
            Sql("insert into [{P}BusinessName] values ('B1', '시설운영', 'Y'), ('B2', '후원사업', 'N'); insert into [{P}MoneyFromTable] values ('M1', '보조금'), ('M2', '후원금');" +
                "insert into [{P}AAccTable] (acc_kind, acc_io, acc_year, lcode, lcodetext, mcode, mcodetext, scode, scodetext, dcode, dcodetext, moneyfrom_code)" +
                " select '1', io, y, l, 'ㄱ', l, 'ㄴ', d, 'ㄷ', d, t, m from (select 'i' io, '1' l, '111' d, '후원금' t, 'M2' m union all select 'i', '1', '121', '보조금수입', 'M1'" +
                " union all select 'o', '4', '411', '급여', 'M1' union all select 'o', '4', '412', '복리후생비', 'M1'), (select '2024' y union all select '2025')");
        }

        /// <summary>
        /// The signature takes the step before the side, but the SQL binds year, io, step to match
        /// its column list. Every seeded row uses money source M1, zero government shares and an
        /// empty proof, so Stored always prints M1 for rows seeded here.
        /// </summary>
        void Budget(int year, int step, string io, string b_code, string dcode, long budget)
        {
            Sql("insert into [{P}BudgetTable] (year, budget_io, budget_step, b_code, moneyfrom_code, dcode, budget, budget_gov1, budget_gov2, budget_gov3, budget_proof)" +
                " values (?, ?, ?, ?, 'M1', ?, ?, 0, 0, 0, '')", year, io, step, b_code, dcode, budget);
        }

        // stored rows of a year and step: "io dcode b_code moneyfrom_code budget" in order
        string Stored(int year, int step)
        {
            // Ordering by side, account and business, with db_no as a tiebreak, keeps the joined
            // string stable, so tests compare it as one literal.
            return (string)Sql("select group_concat(v, '|') from (select budget_io || ' ' || dcode || ' ' || b_code || ' ' || moneyfrom_code || ' ' || budget v" +
                " from [{P}BudgetTable] where year = ? and budget_step = ? order by budget_io, dcode, b_code, db_no)", year, step);
        }

        // the budget screen from the facility window; the year is picked first
        Run Screen(int year, Action<Form> step)
        {
            return Window("buttonBudget").On<FormBudget>(f =>
            {
                f.Location = Point.Empty;
                // Read before the year is picked, so it records the step the screen chose on its
                // own.
                openedStep = ((ComboBox)Run.Find(f, "comboBoxBudgetStep")).SelectedIndex;
                // The year combo's index is the year minus 2000, so 2024 picks item 24 and 2025
                // item 25.
                Pick(f, "comboBoxYear", year - 2000);
                step(f);
                // Closing the form after the step lets the run end instead of waiting on an open
                // window.
                f.Close();
            });
        }

        static void Pick(Form f, string combo, int index) { ((ComboBox)Run.Find(f, combo)).SelectedIndex = index; }

        static DataWindowControl Dw(Form f, string name) { return (DataWindowControl)Run.Find(f, name); }

        // grid rows: "dcode b_code moneyfrom_code budget"
        static string Rows(Form f, string name)
        {
            DataWindowControl dw = Dw(f, name);
            // DataWindow rows are numbered from 1 up to RowCount, so an empty grid gives an empty
            // string. Budgets come through GetItemDouble and print without separators, for example
            // 1200000.
            return string.Join("|", Enumerable.Range(1, dw.RowCount).Select(r => dw.GetItemString(r, "dcode") + " " + dw.GetItemString(r, "b_code") + " "
                + dw.GetItemString(r, "moneyfrom_code") + " " + dw.GetItemDouble(r, "budget")));
        }

        // the picker: the side's list, then the accounts ticked by clicking their rows
        static Action<Form> Accounts(string side, params string[] dcodes)
        {
            return g =>
            {
                g.Location = Point.Empty;
                // The picker starts on the income list, so only the expenditure side needs the
                // type button.
                if (side == "o") Run.Click(g, "sfButtonType_o");
                DataWindowControl dw = Dw(g, "dw_list");
                // Each account's row is found across the whole list and ticked with a mouse-up on
                // its name cell, and only the ticked ones are returned by buttonSelect.
                foreach (string d in dcodes) Mouse(dw, "dcodetext", dw.FindRow("dcode = '" + d + "'", 1, dw.RowCount), "up");
                Run.Click(g, "buttonSelect");
            };
        }

        [Fact]
        public void AddRowsAndSave()
        {
            string income = null, output = null, guide = null;
            // Each buttonAddRow click opens one picker, so the two queued handlers below answer
            // them in order: first income 111, then expenditure 411 and 412.
            var run = Screen(2024, f =>
            {
                Run.Click(f, "buttonAddRow");
                Run.Click(f, "buttonAddRow");
                DataWindowControl dw = Dw(f, "dw_budget_output");
                Edit(dw, "budget", 1, "1200000");
                // Row 2 is moved to B2 by name, and row 1 keeps the default B1, as the stored
                // string shows.
                Edit(dw, "b_code", 2, "후원사업");
                Edit(dw, "budget", 2, "300000");
                Edit(Dw(f, "dw_budget_income"), "budget", 1, "1000000");
                Run.Click(f, "buttonSave");
                // Read after the save: income 1,000,000 against output 1,200,000 + 300,000 =
                // 1,500,000 gives the 500,000 difference.
                guide = Run.Find(f, "groupBoxBudgetGuide").Text;
                // Switching to 2025 and back reloads both grids from storage, so the rows read
                // next prove what was saved.
                Pick(f, "comboBoxYear", 25);
                Pick(f, "comboBoxYear", 24);
                income = Rows(f, "dw_budget_income");
                output = Rows(f, "dw_budget_output");
            }).On<FormSelectAccountCodeForBudget>(Accounts("i", "111")).On<FormSelectAccountCodeForBudget>(Accounts("o", "411", "412"));
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal("예산 현황 (차액 : 500,000)", guide);
            // The income row carries M2 because account 111's money source is M2, while both
            // expenditure rows take M1.
            Assert.Equal("i 111 B1 M2 1000000|o 411 B1 M1 1200000|o 412 B2 M1 300000", Stored(2024, 0));
            Assert.Equal("111 B1 M2 1000000", income);
            Assert.Equal("411 B1 M1 1200000|412 B2 M1 300000", output);
        }

        // a stored income row whose account is not among the year's accounts: saving the expenditure side keeps its rows
        [Fact]
        public void SaveKeepsRowsAfterUnlistedAccount()
        {
            Budget(2024, 0, "i", "B1", "111", 1000);
            // Account 131 is not among the seeded 2024 accounts.
            Budget(2024, 0, "i", "B1", "131", 500);
            Budget(2024, 0, "o", "B1", "411", 1500);
            var run = Screen(2024, f =>
            {
                // Budget type index 2 is the expenditure-only view, the one that hides the income
                // panel in ChooseYearStepBusinessAndSide.
                Pick(f, "comboBoxBudgetType", 2);
                Run.Click(f, "buttonSave");
            });
            run.Start();

            // All three rows survive, including the income row on the unlisted account.
            Assert.Equal("i 111 B1 M1 1000|i 131 B1 M1 500|o 411 B1 M1 1500", Stored(2024, 0));
        }

        [Fact]
        public void ChooseYearStepBusinessAndSide()
        {
            // These two rows for the current year make the screen open on step 1, which openedStep
            // checks.
            Budget(DateTime.Now.Year, 0, "i", "B1", "111", 1);
            Budget(DateTime.Now.Year, 1, "i", "B1", "111", 1);
            Budget(2024, 0, "i", "B1", "111", 1000);
            Budget(2024, 0, "o", "B1", "411", 600);
            Budget(2024, 0, "o", "B2", "412", 400);
            Budget(2024, 1, "i", "B1", "111", 2000);
            Budget(2024, 1, "o", "B2", "411", 2000);
            var seen = new List<string>();
            bool incomeShown = true;
            var run = Screen(2024, f =>
            {
                // After the year switch the step stays at 1, so this snapshot shows 2024's step-1
                // rows.
                seen.Add(Rows(f, "dw_budget_income") + " / " + Rows(f, "dw_budget_output") + " / " + Run.Find(f, "groupBoxBudgetGuide").Text);
                Pick(f, "comboBoxBudgetStep", 0);
                // Step 0 shows both 2024 sides; 1,000 income against 600 + 400 output balances, so
                // the guide reports them equal.
                seen.Add(Rows(f, "dw_budget_income") + " / " + Rows(f, "dw_budget_output") + " / " + Run.Find(f, "groupBoxBudgetGuide").Text);
                // Business index 2 leaves only B2 rows. Income is empty and output keeps 412 at
                // 400, so the guide shows a difference of 400.
                Pick(f, "comboBoxBusinessName", 2);
                seen.Add(Rows(f, "dw_budget_income") + " / " + Rows(f, "dw_budget_output") + " / " + Run.Find(f, "groupBoxBudgetGuide").Text);
                Pick(f, "comboBoxBudgetType", 2);
                incomeShown = Run.Find(f, "panelBudgetIncome").Visible;
            });
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal(1, openedStep);
            Assert.Equal(new[] { "111 B1 M1 2000 / 411 B2 M1 2000 / 예산 현황 (세입=세출)", "111 B1 M1 1000 / 411 B1 M1 600|412 B2 M1 400 / 예산 현황 (세입=세출)",
                " / 412 B2 M1 400 / 예산 현황 (차액 : 400)" }, seen);
            Assert.False(incomeShown);
        }

        // a later step needs the one before; a whole budget is deleted one side at a time, never under a later step
        [Fact]
        public void StepRules()
        {
            Budget(2024, 0, "i", "B1", "111", 1000);
            Budget(2024, 1, "i", "B1", "111", 1000);
            int step = -1;
            var run = Screen(2024, f =>
            {
                // Step index 3 is refused because 2024 has no step 2, and the combo falls back to
                // index 0, as the assertion on step shows.
                Pick(f, "comboBoxBudgetStep", 3);
                step = ((ComboBox)Run.Find(f, "comboBoxBudgetStep")).SelectedIndex;
                // Still in the both-sides view, so this delete is refused with the pick-a-side
                // message.
                Run.Click(f, "buttonDeleteBudget");
                Pick(f, "comboBoxBudgetType", 1);
                // Set before the click whose confirmation must go through. The delete is then
                // still refused after the confirmation, because step 1 exists for 2024.
                Run.AcceptNext = 1;
                Run.Click(f, "buttonDeleteBudget");
            });
            run.Start();

            Assert.Equal(new[] { "2024 년 2차 추경예산이 존재하지 않습니다. 해당 차수부터 먼저 작성해주십시오.",
                "세입/세출에서 [동시에 편집] 이 아닌 세입 또는 세출을 선택 후 예산 삭제를 해주십시오.",
                "2024 년 세입 본예산을 정말로 삭제하시겠습니까 ?", "2024 년 1차 추경예산이 존재하기에 현재 차수 예산을 먼저 삭제할 수 없습니다." }, run.Messages);
            Assert.Equal(0, step);
            Assert.Equal("i 111 B1 M1 1000", Stored(2024, 0));
        }

        // rows of the hidden side are refused; a save needs a business on every row and no account/business/source twice
        [Fact]
        public void EntryRules()
        {
            // With no default business, added rows come with an empty business, which triggers the
            // first save message.
            Sql("update [{P}BusinessName] set is_default = 'N'");
            var run = Screen(2024, f =>
            {
                // Budget type index 1 is the income-only view, so the first picker's expenditure
                // account 411 is refused.
                Pick(f, "comboBoxBudgetType", 1);
                Run.Click(f, "buttonAddRow");
                Run.Click(f, "buttonAddRow");
                Run.Click(f, "buttonAddRow");
                // Income rows 1 and 2 both hold 111 with no business, so the save stops at row 1.
                Run.Click(f, "buttonSave");
                DataWindowControl dw = Dw(f, "dw_budget_income");
                Edit(dw, "b_code", 1, "시설운영");
                Edit(dw, "b_code", 2, "시설운영");
                // Giving both rows the same business makes account, business and source identical
                // on rows 1 and 2, so this save is refused as a duplicate and nothing reaches the
                // table.
                Run.Click(f, "buttonSave");
            }).On<FormSelectAccountCodeForBudget>(Accounts("o", "411"))
                .On<FormSelectAccountCodeForBudget>(Accounts("i", "111")).On<FormSelectAccountCodeForBudget>(Accounts("i", "111"));
            run.Start();

            Assert.Equal(new[] { "세입 예산서만 편집인데 세출 계정을 선택했습니다.\r\n\r\n다시 선택해주십시오.",
                "세입 1 번째 줄에서 사업명이 선택되어 있지 않습니다.\r\n\r\n선택 후 저장해주십시오.",
                "계정, 사업명, 자금원천은 중복이 존재하면 안됩니다.\r\n\r\n세입 1 번째 줄과 2 번째 줄의 자료가 중복됩니다.\r\n\r\n조정 후 저장해주십시오." }, run.Messages);
            Assert.Equal(0L, Sql("select count(*) from [{P}BudgetTable]"));
        }

        [Fact]
        public void DeleteRows()
        {
            Budget(2024, 0, "o", "B1", "411", 600);
            Budget(2024, 0, "o", "B1", "412", 400);
            string left = null;
            var run = Screen(2024, f =>
            {
                // Nothing is ticked yet, which gives the first message.
                Run.Click(f, "buttonDeleteRow");
                // The picker adds an unsaved 412 row as row 3 after the two stored rows.
                Run.Click(f, "buttonAddRow");
                DataWindowControl dw = Dw(f, "dw_budget_output");
                // Ticks stored row 411 and the new row 3. Because a stored row is among them, the
                // delete asks to remove it from the server at once.
                Mouse(dw, "chk", 1, "down");
                Mouse(dw, "chk", 3, "down");
                Run.AcceptNext = 1;
                Run.Click(f, "buttonDeleteRow");
                left = Rows(f, "dw_budget_output");
            }).On<FormSelectAccountCodeForBudget>(Accounts("o", "412"));
            run.Start();

            Assert.Equal(new[] { "삭제할 행(들)을 우선 체크해주십시오.", "서버에 저장된 자료가 체크되어 있습니다.\r\n\r\n행 삭제시 서버에서도 즉시 삭제됩니다.\r\n\r\n정말로 삭제하시겠습니까?" }, run.Messages);
            // Only the stored 412 row is left in the grid, and 411 is already gone from
            // BudgetTable without a save.
            Assert.Equal("412 B1 M1 400", left);
            Assert.Equal("o 412 B1 M1 400", Stored(2024, 0));
        }

        [Fact]
        public void DeleteBudget()
        {
            Budget(2024, 0, "i", "B1", "111", 1000);
            Budget(2024, 0, "o", "B1", "411", 600);
            string output = null;
            var run = Screen(2024, f =>
            {
                // Expenditure-only view, so the delete confirmation names the expenditure side and
                // only those rows go.
                Pick(f, "comboBoxBudgetType", 2);
                Run.AcceptNext = 1;
                Run.Click(f, "buttonDeleteBudget");
                output = Rows(f, "dw_budget_output");
            });
            run.Start();

            Assert.Equal(new[] { "2024 년 세출 본예산을 정말로 삭제하시겠습니까 ?" }, run.Messages);
            Assert.Equal("", output);
            Assert.Equal("i 111 B1 M1 1000", Stored(2024, 0));
        }

        [Fact]
        public void CopyBudget()
        {
            Budget(2024, 1, "i", "B1", "111", 1000);
            Budget(2024, 1, "o", "B2", "411", 600);
            Budget(2025, 0, "o", "B1", "412", 5);
            string income = null, output = null;
            var run = Screen(2025, f =>
            {
                // Copies 2024 step 1 into the open 2025 step 0. The 2025 row 412 at 5 is replaced,
                // not merged, and the source rows stay as they were.
                Run.Click(f, "buttonCopyBudget");
                Pick(f, "comboBoxCopyYear", 24);
                Pick(f, "comboBoxCopyBudgetStep", 1);
                Run.Click(f, "buttonCopyOK");
                income = Rows(f, "dw_budget_income");
                output = Rows(f, "dw_budget_output");
            });
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal("i 111 B1 M1 1000|o 411 B2 M1 600", Stored(2025, 0));
            Assert.Equal("i 111 B1 M1 1000|o 411 B2 M1 600", Stored(2024, 1));
            Assert.Equal("111 B1 M1 1000 / 411 B2 M1 600", income + " / " + output);
        }

        // the copy needs a source step, another year or step than the target, and stored source rows
        [Fact]
        public void CopyRules()
        {
            Budget(2024, 0, "i", "B1", "111", 1000);
            var run = Screen(2024, f =>
            {
                Run.Click(f, "buttonCopyBudget");
                // No source step is picked yet, so this is refused.
                Run.Click(f, "buttonCopyOK");
                Pick(f, "comboBoxCopyYear", 24);
                // Copy year 2024 and step 0 equal the open target, so the second click is refused.
                Pick(f, "comboBoxCopyBudgetStep", 0);
                Run.Click(f, "buttonCopyOK");
                // 2025 step 0 has no stored rows, so the third click is refused and 2024's row is
                // untouched.
                Pick(f, "comboBoxCopyYear", 25);
                Run.Click(f, "buttonCopyOK");
            });
            run.Start();

            Assert.Equal(new[] { "[원본 예산의 추경차수] 를 선택해주십시오.", "복사할 예산과 대상 예산의 년도와 추경차수가 같습니다. 확인 후 다시 복사해주십시오.",
                "복사할 원본 예산인2025 년 본예산으로 저장된 자료가 없습니다." }, run.Messages);
            Assert.Equal("i 111 B1 M1 1000", Stored(2024, 0));
        }

        [Fact]
        public void AutoBudget()
        {
            Budget(2024, 0, "i", "B1", "111", 1000);
            string title = null, row = null;
            var run = Screen(2024, f =>
            {
                DataWindowControl dw = Dw(f, "dw_budget_income");
                // A mouse-down on the proof cell opens the calculation window, and the handler
                // below fills and saves it before this step reads the row back.
                Mouse(dw, "budget_proof", 1, "down");
                row = dw.GetItemDouble(1, "budget") + " " + dw.GetItemString(1, "budget_proof") + " / " + Run.Find(f, "label_budget_income_total").Text;
                Run.Click(f, "buttonSave");
            }).On<FormAutoBudget>(g =>
            {
                title = g.Text + " " + Run.Find(g, "labelAccount").Text;
                Run.Type(g, "textBoxMoney", "50,000");
                // The window multiplies by 12 months: 50,000 × 2 × 12 = 1,200,000. That amount
                // replaces the 1,000 budget, and the formula text becomes the proof, as shown in
                // the income total label.
                Run.Type(g, "textBoxCount", "2");
                Run.Click(g, "buttonSave");
            });
            run.Start();

            Assert.Empty(run.Messages);
            Assert.Equal("2024 년 예산 산출 [111] 후원금", title);
            Assert.Equal("1200000 50,000원 × 2 × 12개월 / 1,200,000", row);
            Assert.Equal("50,000원 × 2 × 12개월", Sql("select budget_proof from [{P}BudgetTable] where budget = 1200000"));
        }

        [Fact]
        public void SelectAllByHeader()
        {
            Budget(2024, 0, "i", "B1", "111", 1000);
            Budget(2024, 0, "i", "B1", "121", 1000);
            string picture = null, checks = null, added = null;
            var run = Screen(2024, f =>
            {
                DataWindowControl dw = Dw(f, "dw_budget_income");
                // Row 0 is the header, and the mouse-up on its picture toggles the check of every
                // row: the first toggle gives YY and the second NN.
                Mouse(dw, "p_checkall", 0, "up");
                // Backslashes are turned into slashes so Path.GetFileName and File.Exists work on
                // the picture's path.
                picture = dw.Describe("p_checkall.filename").Replace('\\', '/');
                checks = dw.GetItemString(1, "chk") + dw.GetItemString(2, "chk");
                Mouse(dw, "p_checkall", 0, "up");
                checks += dw.GetItemString(1, "chk") + dw.GetItemString(2, "chk");
                Run.Click(f, "buttonAddRow");
                added = Rows(f, "dw_budget_output");
            }).On<FormSelectAccountCodeForBudget>(g =>
            {
                Run.Click(g, "sfButtonType_o");
                // Ticking all in the expenditure list adds 411 and 412 with the default business
                // B1, source M1 and budget 0.
                Mouse(Dw(g, "dw_list"), "p_checkall", 0, "up");
                Run.Click(g, "buttonSelect");
            });
            run.Start();

            Assert.Equal("head_cy.jpg", Path.GetFileName(picture));
            Assert.True(File.Exists(picture));
            Assert.Equal("YYNN", checks);
            Assert.Equal("411 B1 M1 0|412 B1 M1 0", added);
        }

        [Fact]
        public void W4CUploadExcel()
        {
            Budget(2024, 0, "i", "B1", "111", 1500000);
            Budget(2024, 0, "o", "B2", "411", 1500000);
            string file = Path.Combine(s.Data, id + ".xls");
            var run = Screen(2024, f =>
            {
                // The save dialog is reached through FormBudget's private field, so its start
                // folder can point at the test data folder.
                var dialog = (FileDialog)typeof(FormBudget).GetField("saveFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                dialog.InitialDirectory = s.Data;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // The dialog blocks this step while it is shown, so a timer polls every 100 ms for
                // its private form to become visible. It then types the full path and presses
                // save. Disposing the timer first keeps it from filling the dialog twice.
                timer.Tick += (o, e) =>
                {
                    var box = (Form)typeof(FileDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    if (box == null || !box.Visible) return;
                    timer.Dispose();
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                };
                timer.Start();
                Run.Click(f, "buttonSaveExcelForW4C");
            }).On<FormCashManager>(g => g.Close());  // a step still to come keeps the run from closing the file dialog
            run.Start();

            Assert.Equal(new[] { "[" + file + "] 엑셀 파일을 생성하였습니다." }, run.Messages);
            // The given name already ends in .xls, and no second extension is added.
            Assert.False(File.Exists(file + ".xls"));
            NPOI.SS.UserModel.ISheet sheet;
            using (var fs = File.OpenRead(file)) sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(fs).GetSheetAt(0);
            Func<int, string> line = r => string.Join("|", sheet.GetRow(r).Cells.Select(c => c.ToString()));
            Assert.Equal("사업코드|사업명|계정코드(세목)|계정명(세목)|자금원천코드|자금원천|예산액|국비|시도비|시군구비", line(0));
            // Each stored row becomes one sheet row with the business, account and source names
            // filled in, and the amount written with separators.
            Assert.Equal("B1|[B1]시설운영|111|후원금|M1|보조금|1,500,000|0|0|0", line(1));
            Assert.Equal("B2|[B2]후원사업|411|급여|M1|보조금|1,500,000|0|0|0", line(2));
        }
    }
}
