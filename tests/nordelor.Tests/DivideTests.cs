/*
 * Exercises the split window for a single cash-book entry of 100,001, as the facility window opens
 * it. Accounts 411 (expense) and 111 (income) for 2024 are seeded, along with one business and one
 * money source. Divide inserts the entry on the given side, logs in, moves the cash manager to
 * March 2024, and for each step ticks row 1 and clicks buttonDivide. It queues one
 * FormDivideAccountingNote handler per step in the same order, so a second step sees what the
 * first left in the per-user settings. Lines, Codes and Type read and edit the split grid, and
 * assertions compare what was shown, asked and stored.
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
    // The split of a cash-book entry (FormDivideAccountingNote) as the facility window opens it: the presets, the
    // direct/indirect code swap, reset and line deletion, the opposite account, the settings kept per user.
    public class DivideTests : FacilityTest
    {
        public DivideTests(Services services) : base(services, "div")
        {
            // Only 411 and 111 exist, and 111 is what the opposite-account picker chooses in
            // OppositeAccount.
            Sql("insert into [{P}BusinessName] values ('B1', '시설운영', 'Y'); insert into [{P}MoneyFromTable] values ('M1', '보조금');" +
                "insert into [{P}AAccTable] (acc_kind, acc_io, acc_year, lcode, lcodetext, mcode, mcodetext, scode, scodetext, dcode, dcodetext) values" +
                " ('1', 'o', '2024', '4', '사무비', '41', '인건비', '411', '급여', '411', '급여'), ('1', 'i', '2024', '1', '후원금수입', '11', '후원금', '111', '후원금', '111', '후원금');");
        }

        // one entry of March 2024, checked in the facility window, which opens the split window for each step given
        Run Divide(string io, params Action<Form>[] steps)
        {
            // The odd amount 100,001 shows where a split puts the extra unit: a 50/50 split gives
            // 50,000 and 50,001.
            Sql("insert into [{P}AccountDataTable] (notedate, notememo, acc_io, dcode, op_acc_io, op_dcode, money, client, b_code, moneyfrom_code, bankdata_db_no, group_index, note_order)" +
                " values ('20240325', '3월 보험료', ?, '411', 'i', '0', 100001, '', 'B1', 'M1', 0, 3, 1)", io);
            Run run = LogIn().On<FormCashManager>(f =>
            {
                ((DateTimePicker)Run.Find(f, "dateTimePickerMonth")).Value = new DateTime(2024, 3, 15);
                // Row 1 is ticked again before every click so the entry is selected for each
                // opening of the split window.
                foreach (Action<Form> step in steps)
                {
                    Dw(f).SetItemString(1, "chk", "Y");
                    Run.Click(f, "buttonDivide");
                }
                f.Close();
            });
            // Handlers are queued in step order, so the nth opening of the split window runs the
            // nth step.
            foreach (Action<Form> step in steps) run.On<FormDivideAccountingNote>(step);
            return run;
        }

        static DataWindowControl Dw(Form f) { return (DataWindowControl)Run.Find(f, "dw_list"); }

        // the checked lines: account, memo, amount
        static string Lines(Form f)
        {
            DataWindowControl dw = Dw(f);
            // Only ticked rows are listed, and the amount is income plus output, so one formula
            // serves both sides. With nothing ticked the result is empty.
            return string.Join("|", Enumerable.Range(1, dw.RowCount).Where(r => dw.GetItemString(r, "chk") == "Y")
                .Select(r => dw.GetItemString(r, "dcode") + " " + dw.GetItemString(r, "notememo") + " " + (dw.GetItemDouble(r, "income") + dw.GetItemDouble(r, "output"))));
        }

        static string Codes(Form f)
        {
            DataWindowControl dw = Dw(f);
            // Always reads the first four rows, ticked or not, joining code and name with no space
            // between them.
            return string.Join(" ", Enumerable.Range(1, 4).Select(r => dw.GetItemString(r, "dcode") + dw.GetItemString(r, "dcodetext")));
        }

        static void Box(Form f, string name, bool on) { ((CheckBox)Run.Find(f, name)).Checked = on; }

        // types an amount into a cell as the user does
        static void Type(Form f, int row, string text)
        {
            DataWindowControl dw = Dw(f);
            // The mouse-down opens the cell's editor, whose TextBox is taken from the grid's child
            // controls. AcceptText then commits it, as leaving the cell would.
            Mouse(dw, "output", row, "down");
            dw.Controls.OfType<TextBox>().First().Text = text;
            dw.AcceptText();
        }

        [Fact]
        public void Presets()
        {
            var seen = new List<string>();
            var run = Divide("o", g =>
            {
                // Splits 100,001 into 50,000 and 50,001, each memo starting with the prefix label.
                Run.Click(g, "buttonDivide5vs5");
                seen.Add(Lines(g));
                // With both kinds on, the pension preset makes four lines: employer direct and
                // indirect, then employee direct and indirect, all at 0.
                Run.Click(g, "buttonNps");
                seen.Add(Lines(g));
                // Employer direct 20,000 leaves 30,000 of the employer's 50,000 for indirect. The
                // employee lines mirror it: 20,000 and the rest of 50,001, which is 30,001.
                Type(g, 1, "20000");  // both kinds: the employer share fills the paired lines
                seen.Add(Lines(g));
                Box(g, "checkBoxCodeIndirect", false);
                // With indirect off, only the two direct lines are made.
                Run.Click(g, "buttonHealth");
                seen.Add(Lines(g));
                Box(g, "checkBoxCodeIndirect", true);
                Box(g, "checkBoxCodeDirect", false);
                // With direct off, only the two indirect lines are made.
                Run.Click(g, "buttonGoyong2");
                seen.Add(Lines(g));
                Box(g, "checkBoxCodeDirect", true);
                Run.Click(g, "button4insure");
                // Employer indirect 10,000 leaves 40,000 direct. The employee side gets 10,000 and
                // 40,001, summing to 100,001.
                Type(g, 2, "10000");
                seen.Add(Lines(g));
                g.Close();
            });
            run.Start();

            Assert.Equal(new[] {
                "0 [접두어]  50000|0 [접두어]  50001",
                "501010601 [접두어] (사업주부담) 0|501010602 [접두어] (사업주부담) 0|501010101 [접두어] (근로자부담) 0|501010102 [접두어] (근로자부담) 0",
                "501010601 [접두어] (사업주부담) 20000|501010602 [접두어] (사업주부담) 30000|501010101 [접두어] (근로자부담) 20000|501010102 [접두어] (근로자부담) 30001",
                "501010601 [접두어] (사업주부담) 0|501010101 [접두어] (근로자부담) 0",
                "501010602 [접두어] (사업주부담) 0|501010102 [접두어] (근로자부담) 0",
                "501010601 [접두어] (사업주부담) 40000|501010602 [접두어] (사업주부담) 10000|501010101 [접두어] (근로자부담) 40001|501010102 [접두어] (근로자부담) 10000" }, seen);
        }

        [Fact]
        public void PresetsOnlyForExpenses()
        {
            string lines = null;
            var run = Divide("i", g =>
            {
                // On an income entry every preset is refused with its own message, and no lines
                // are made.
                foreach (string b in new[] { "buttonNps", "buttonHealth", "buttonGoyong2", "button4insure" }) Run.Click(g, b);
                lines = Lines(g);
                g.Close();
            });
            run.Start();

            Assert.Equal(new[] { "국민연금 분할은 세출인 경우만 지원합니다.", "건강 보험 분할은 세출인 경우만 지원합니다.", "고용 보험 분할은 세출인 경우만 지원합니다.", "4 대 보험 분할은 세출인 경우만 지원합니다." }, run.Messages);
            Assert.Equal("", lines);
        }

        [Fact]
        public void DirectIndirectSwap()
        {
            var codes = new List<string>();
            bool direct = false;
            var run = Divide("o", g =>
            {
                // The swap tests use the pension preset's four lines and only ever read the first
                // four rows.
                Run.Click(g, "buttonNps");
                // Turning indirect off moves every line onto its direct code, so each pair shows
                // the same code.
                Box(g, "checkBoxCodeIndirect", false);
                codes.Add(Codes(g));
                Box(g, "checkBoxCodeIndirect", true);
                // With indirect on and direct off, every line moves to its indirect code.
                Box(g, "checkBoxCodeDirect", false);
                codes.Add(Codes(g));
                Box(g, "checkBoxCodeIndirect", false);  // one kind stays on: direct comes back
                codes.Add(Codes(g));
                direct = ((CheckBox)Run.Find(g, "checkBoxCodeDirect")).Checked;
                g.Close();
            });
            run.Start();

            string d = "501010601사회보험부담금(직접비) 501010601사회보험부담금(직접비) 501010101급여(직접비) 501010101급여(직접비)";
            Assert.Equal(new[] { d, "501010602사회보험부담금(간접비) 501010602사회보험부담금(간접비) 501010102급여(간접비) 501010102급여(간접비)", d }, codes);
            Assert.True(direct);
        }

        [Fact]
        public void ResetAndDeleteLines()
        {
            string deleted = null, reset = null, typed = null;
            int rowsDeleted = 0, rowsReset = 0;
            var run = Divide("o", g =>
            {
                DataWindowControl dw = Dw(g);
                // The 5/5 split ticks its two lines, and row 3 is ticked by hand before the
                // confirmed delete.
                Run.Click(g, "buttonDivide5vs5");
                dw.SetItemString(3, "chk", "Y");
                Run.AcceptNext = 1;
                Run.Click(g, "buttonDelete");
                deleted = Lines(g);
                // After the delete the grid holds 49 rows, and only the 50,000 line is still
                // ticked.
                rowsDeleted = dw.RowCount;
                // Reset leaves no ticked lines, puts account 411 at 0 in row 2, and the grid holds
                // 51 rows.
                Run.Click(g, "buttonResetDivide");
                reset = Lines(g) + dw.GetItemString(2, "dcode") + " " + dw.GetItemDouble(2, "output");
                rowsReset = dw.RowCount;
                // The confirmation answer was used by the first delete, and nothing is ticked now,
                // so this gives the check-first message.
                Run.Click(g, "buttonDelete");
                Type(g, 1, "30000");  // after a reset the next line takes what is left
                typed = Lines(g);
                g.Close();
            });
            run.Start();

            Assert.Equal("0 [접두어]  50000", deleted);
            Assert.Equal(49, rowsDeleted);
            Assert.Equal("411 0", reset);
            Assert.Equal(51, rowsReset);
            // 100,001 - 30,000 = 70,001 lands on the next line, and both lines carry 411 with an
            // empty memo.
            Assert.Equal("411  30000|411  70001", typed);
            Assert.Equal(new[] { "정말로 삭제하시겠습니까 ?", "삭제할 자료를 우선 체크해주십시오." }, run.Messages);
        }

        [Fact]
        public void OppositeAccount()
        {
            string picked = null;
            var run = Divide("o", g =>
            {
                Run.Click(g, "buttonDivide5vs5");
                // A mouse-up on row 2's opposite-account picture opens the account picker, and the
                // handler below clicks account 111 there.
                Mouse(Dw(g), "p_dcode2", 2, "up");
                picked = Dw(g).GetItemString(2, "op_acc_io") + Dw(g).GetItemString(2, "op_dcode") + Dw(g).GetItemString(2, "op_dcodetext");
                Run.Click(g, "buttonSave");
            }).On<FormSelectAccountCode>(g =>
            {
                DataWindowControl dw = Dw(g);
                Mouse(dw, "dcodetext", dw.FindRow("dcode = '111'", 1, dw.RowCount), "click");
            });
            run.Start();

            Assert.Equal("i111후원금", picked);
            // Stored entries are ordered by amount: only the 50,001 line got the picked opposite
            // account, and the 50,000 line keeps i and 0.
            Assert.Equal("3월 보험료  50000 i 0|3월 보험료  50001 i 111", Sql(
                "select group_concat(notememo || ' ' || money || ' ' || op_acc_io || ' ' || op_dcode, '|') from (select * from [{P}AccountDataTable] order by money)"));
        }

        [Fact]
        public void MemoPrefixKeptPerUser()
        {
            string first = null, second = null;
            var run = Divide("o", g =>
            {
                // Turning the prefix and its first option on changes row 1's memo at once and
                // stores both settings for the logged-in user.
                Box(g, "checkBoxPrefix", true);
                Box(g, "checkBoxPrefixOption1", true);
                first = Dw(g).GetItemString(1, "notememo");
                g.Close();
            }, g =>
            {
                // The second opening shows both boxes already on, which is read back from
                // SettingTable.
                second = ((CheckBox)Run.Find(g, "checkBoxPrefix")).Checked + " " + ((CheckBox)Run.Find(g, "checkBoxPrefixOption1")).Checked + " " + Dw(g).GetItemString(1, "notememo");
                Run.Click(g, "buttonDivide5vs5");
                Run.Click(g, "buttonSave");
            });
            run.Start();

            Assert.Equal("[접두어] ", first);
            Assert.Equal("True True [접두어] ", second);
            // Settings live in the nordelor_base store under the user's ID and are kept as Y
            // flags.
            Assert.Equal("FDAN_prefix Y|FDAN_prefixOption1 Y", s.Sql("nordelor_base", "select group_concat(settingKey || ' ' || settingData, '|') from (select * from SettingTable where userID = ? order by settingKey)", id));
            // With the option on, each saved line's memo is the entry's memo followed by the total
            // 100,001 rather than the prefix label.
            Assert.Equal("3월 보험료 100,001 원 중  |3월 보험료 100,001 원 중  ", Sql("select group_concat(notememo, '|') from [{P}AccountDataTable]"));
        }

        [Fact]
        public void RepresentativeShares()
        {
            string shown = null, again = null;
            bool open = true;
            var run = Divide("o", g =>
            {
                Run.Click(g, "buttonSetPay");
                Run.Type(g, "textBoxRepresentNPS", "12345");
                // Typing alone does not raise Leave, so OnLeave is invoked to get the formatting a
                // focus change brings: 12345 shows as 12,345.
                typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Run.Find(g, "textBoxRepresentNPS"), new object[] { EventArgs.Empty });
                Run.Type(g, "textBoxRepresentHealth", "1000");
                Run.Type(g, "textBoxRepresentGoyong", "2000");
                Run.Type(g, "textBoxRepresent4Insure", "3000");
                shown = Run.Find(g, "textBoxRepresentNPS").Text;
                // Saving the settings closes the pay panel.
                Run.Click(g, "buttonSaveSetting");
                open = Run.Find(g, "panelPaySetting").Visible;
                g.Close();
            }, g =>
            {
                // The other three amounts were typed without a Leave, yet the reopened window
                // shows all four with separators.
                again = string.Join(" ", new[] { "NPS", "Health", "Goyong", "4Insure" }.Select(n => Run.Find(g, "textBoxRepresent" + n).Text));
                g.Close();
            });
            run.Start();

            Assert.Equal("12,345", shown);
            Assert.False(open);
            Assert.Equal("12,345 1,000 2,000 3,000", again);
            // SettingTable keeps the amounts as plain digits, without separators, one key per
            // amount.
            Assert.Equal("Represent4Insure 3000|RepresentGoyong 2000|RepresentHealth 1000|RepresentNPS 12345", s.Sql("nordelor_base", "select group_concat(settingKey || ' ' || settingData, '|') from (select * from SettingTable where userID = ? order by settingKey)", id));
        }
    }
}
