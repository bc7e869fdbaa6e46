/*
 * Maintains one fiscal year's budget for a chosen step, with index 0 as the main budget and 1 to 5
 * as supplementary rounds. Income rows live in one DataWindow grid and output rows in another, and
 * both are backed by the BudgetTable of the user's table prefix. The constructor fills the year
 * and step choices, LoadSettings fills the lookup dictionaries and drop-down child lists, and
 * GetDatasFromDB reloads both grids when the year, step or business-name filter changes. The
 * shared isLoading flag stops the change and edit handlers from reloading or recalculating while
 * selections are being set or a load is running. Saving validates a grid and rewrites its stored
 * rows in one transaction, while row deletion, whole-budget deletion and copying write to the
 * database at once, and GuideBudgetStatus refreshes the totals after each of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;

// 수입 예산 입력 누락시 오류 처리 보완 완료
// 지출 예산 입력 누락시 오류 처리 보완 완료

namespace nordelor
{
    public partial class FormBudget : Form
    {
        /// <summary>
        /// Maps each account dcode of the selected year to its dcodetext; rebuilt by LoadSettings,
        /// so it must be reloaded whenever the year changes before rows are added or loaded.
        /// </summary>
        Dictionary<string, string> dic_dcodes = new Dictionary<string, string>();
        /// <summary>
        /// Maps b_code to b_name; the export looks up every grid row's b_code here, so a code
        /// missing from this map makes the export throw.
        /// </summary>
        Dictionary<string, string> dic_b_name = new Dictionary<string, string>();
        /// <summary>
        /// Maps moneyfrom_code to moneyfrom_title; passed to the account-selection dialog and read
        /// by the export for the funding-source name column.
        /// </summary>
        Dictionary<string, string> dic_moneyFrom_name = new Dictionary<string, string>();

        /// <summary>
        /// b_code taken from the BusinessName row flagged is_default = "Y"; every row added through
        /// the add-row dialog starts with it, and it stays empty when no row is flagged.
        /// </summary>
        string default_business_code = "";

        /// <summary>
        /// Mirror the header check-all picture of each grid: true after a click shows head_cy.jpg,
        /// false shows head_cn.jpg.
        /// </summary>
        bool ib_selectAllBudgetIncome = false;
        bool ib_selectAllBudgetOutput = false;

        /// <summary>
        /// Set while selections are being changed by code or a grid load is running; the year, step
        /// and business-name handlers, the EditChanged handlers and the focus handlers return early
        /// while it is true.
        /// </summary>
        bool isLoading = false;

        /// <summary>
        /// Sums of the budget column, recomputed from scratch on each GuideBudgetStatus call.
        /// </summary>
        long budget_income_total = 0;
        long budget_output_total = 0;
        /// <summary>
        /// Absolute difference between the two totals, so it never goes negative.
        /// </summary>
        long budget_gap = 0;
        /// <summary>
        /// Last step index that passed the previous-step check; the step handler restores it when a
        /// newly chosen step is refused.
        /// </summary>
        int prevComboBoxBudgetStep;

        /// <summary>
        /// Setup order matters: lookups need the year already selected, the step search needs
        /// isLoading set so the step handler stays quiet, and the first grid load has to come after
        /// isLoading is cleared.
        /// </summary>
        public FormBudget()
        {
            InitializeComponent();

            // Replaces the designer's library path with nordelor.pbl next to the running
            // executable, then rebinds the DataWindow object so it is read from that library.
            dw_budget_income.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            dw_budget_income.DataWindowObject = "dw_budget_input";
            dw_budget_income.SetRedrawOn();

            dw_budget_output.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            dw_budget_output.DataWindowObject = "dw_budget_input";
            dw_budget_output.SetRedrawOn();

            // Adds 101 entries, 2000 to 2100, so a year's index is always year - 2000, e.g. index
            // 15 stands for 2015; every year calculation in this form relies on that.
            for (int i = 2000; i <= 2100; i++)
            {
                comboBoxYear.Items.Add(i + " 년");
                comboBoxCopyYear.Items.Add(i + " 년");
            }

            // Keeps the year, step and business-name handlers below from reloading while code sets
            // their selections.
            isLoading = true;

            // Picks the current calendar year in both the working and the copy-source year lists.
            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2000;
            comboBoxCopyYear.SelectedIndex = DateTime.Now.Year - 2000;
            comboBoxBudgetStep.SelectedIndex = 0;
            comboBoxBudgetType.SelectedIndex = 0;

            // Loads business names, accounts and funding sources for the selected year and resets
            // the business-name filter to index 0.
            this.LoadSettings();

            // May move the step selection to the highest step already stored for the year; the
            // step handler ignores that change because isLoading is still true.
            this.SelectLastSavedYearStep();

            isLoading = false;

            // Called only now because GetDatasFromDB returns at once while isLoading is true.
            this.GetDatasFromDB();
        }

        /// <summary>
        /// Selects the highest budget step, 5 down to 0, that has any stored row for the selected
        /// year; with no stored rows the step stays at index 0 and prevComboBoxBudgetStep keeps its
        /// previous value.
        /// </summary>
        void SelectLastSavedYearStep()
        {
            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);
            oleCon.Open();

            OleDbCommand oleComm;
            OleDbDataReader oleData;

            int year = comboBoxYear.SelectedIndex + 2000;
            int i_count = 0;

            // Counts rows per step from the top down, so the first step found with rows is the
            // latest one, e.g. steps 0 and 1 stored gives index 1.
            for (int i = 5; i >= 0; i--)
            {
                i_count = 0;

                //year
                //budget_io
                //budget_step
                oleComm = new OleDbCommand(
                    " select " +
                    "      count(*) " +
                    " from " +
                    "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  " +
                    " where " +
                    "      year = " + year +
                    "      and budget_step = " + i, oleCon);

                oleData = oleComm.ExecuteReader();

                // count(*) returns a single row; a NULL result leaves i_count at 0.
                while (oleData.Read())
                {
                    if (oleData.IsDBNull(0) == false)
                    {
                        i_count = oleData.GetInt32(0);
                    }
                }

                oleData.Close();

                oleComm.Dispose();

                // Recording the step here keeps later reverts in the step handler pointed at a
                // step that really exists.
                if (i_count > 0)
                {
                    comboBoxBudgetStep.SelectedIndex = i;

                    //change에서 에러 방지를 위해..
                    prevComboBoxBudgetStep = comboBoxBudgetStep.SelectedIndex;

                    break;
                }
            }

            oleCon.Close();
        }

        /// <summary>
        /// Returns whether any income or output row is stored for the given year and step, using
        /// its own connection.
        /// </summary>
        bool CheckIsBudgetExist(int a_year, int a_budgetStep)
        {
            //본예산이면 항상 true
            if (a_budgetStep < 0)
            {
                return true;
            }

            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);
            oleCon.Open();

            OleDbCommand oleComm;
            OleDbDataReader oleData;

            //year
            //budget_io
            //budget_step

            int i_count = 0;

            // The filter has no budget_io condition, so rows of either side make the step count as
            // existing.
            oleComm = new OleDbCommand(
                " select " +
                "      count(*) " +
                " from " +
                "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  " +
                " where " +
                "      year = " + (a_year) +
                "      and budget_step = " + (a_budgetStep), oleCon);

            oleData = oleComm.ExecuteReader();

            while (oleData.Read())
            {
                if (oleData.IsDBNull(0) == false)
                {
                    i_count = oleData.GetInt32(0);
                }
            }

            oleData.Close();

            oleComm.Dispose();

            oleCon.Close();

            // Zero rows yields false, one or more yields true.
            if (i_count < 1)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Rebuilds the business-name lists, the account map for the selected year and the
        /// funding-source lists, then leaves the business-name filter at its first entry.
        /// </summary>
        void LoadSettings()
        {
            // Only the account query depends on the year; the other two lookups are read the same
            // way for every year.
            int year = comboBoxYear.SelectedIndex + 2000;

            //사업명
            Sybase.DataWindow.DataWindowChild dwChild_IncomeB_CODE = dw_budget_income.GetChild("b_code");
            Sybase.DataWindow.DataWindowChild dwChild_OutputB_CODE = dw_budget_output.GetChild("b_code");

            int i_findRow = 0;
            string sqlCmd = "";

            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);
            oleCon.Open();

            //사업명
            sqlCmd = "";
            sqlCmd += " select ";
            sqlCmd += "      b_code, b_name, is_default ";
            sqlCmd += " from ";
            sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BusinessName] ";
            sqlCmd += " order by ";
            sqlCmd += "      b_code asc ";

            OleDbCommand oleComm = new OleDbCommand(sqlCmd, oleCon);
            OleDbDataReader oleData = oleComm.ExecuteReader();

            // Emptying the b_code drop-downs first keeps a reload from stacking a second copy of
            // each business name.
            dwChild_IncomeB_CODE.Reset();
            dwChild_OutputB_CODE.Reset();

            dic_b_name.Clear();
            comboBoxBusinessName.Items.Clear();
            comboBoxBusinessName_code.Items.Clear();

            // Index 0 of both combo boxes is the "all business names" entry with an empty code, so
            // index n in the visible list and in the hidden code list name the same business.
            comboBoxBusinessName.Items.Add("모든 사업명");
            comboBoxBusinessName_code.Items.Add("");

            try
            {
                // Rows come in b_code order and go to both grids' drop-downs, both combo boxes and
                // dic_b_name together, keeping all of them parallel.
                while (oleData.Read())
                {
                    // When several rows are flagged "Y" the last one read, the highest b_code,
                    // becomes the default.
                    if (oleData.GetString(2) == "Y")
                    {
                        default_business_code = oleData.GetString(0);
                    }

                    // InsertRow(0) appends after the last row of the child DataWindow, keeping the
                    // drop-down in b_code order.
                    i_findRow = dwChild_IncomeB_CODE.InsertRow(0);
                    dwChild_IncomeB_CODE.SetItemString(i_findRow, "value", oleData.GetString(0));
                    dwChild_IncomeB_CODE.SetItemString(i_findRow, "display", oleData.GetString(1));

                    i_findRow = dwChild_OutputB_CODE.InsertRow(0);
                    dwChild_OutputB_CODE.SetItemString(i_findRow, "value", oleData.GetString(0));
                    dwChild_OutputB_CODE.SetItemString(i_findRow, "display", oleData.GetString(1));

                    comboBoxBusinessName.Items.Add(oleData.GetString(1));
                    comboBoxBusinessName_code.Items.Add(oleData.GetString(0));
                    // Dictionary.Add throws on a repeated b_code, which drops into the catch and
                    // stops reading the rest of the names.
                    dic_b_name.Add(oleData.GetString(0), oleData.GetString(1));
                }
            }
            catch (Exception e1)
            {
                // Any exception while reading, such as a NULL column or duplicate key, is
                // swallowed and the lists keep only the rows read before it.
                String exceptionMsg = e1.Message;
            }

            oleData.Close();

            oleComm.Dispose();

            // Setting the filter back to "all" here fires the business-name handler, which only
            // reloads when isLoading is false.
            comboBoxBusinessName.SelectedIndex = 0;

            //dcodes
            sqlCmd = "";
            sqlCmd += " select ";
            sqlCmd += "      dcode, dcodetext, acc_io ";
            sqlCmd += " from ";
            sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AAccTable] ";
            sqlCmd += " where ";
            // Only acc_kind '1' accounts of the selected year are kept, and the dcode '0' row is
            // excluded.
            sqlCmd += "      acc_kind = '1' and acc_year = '" + year + "' and dcode <> '0'";
            sqlCmd += " order by ";
            sqlCmd += "      dcode asc ";

            oleComm = new OleDbCommand(sqlCmd, oleCon);
            oleData = oleComm.ExecuteReader();

            dic_dcodes.Clear();

            try
            {
                while (oleData.Read())
                {
                    // A repeated dcode throws and ends the loop through the catch below, leaving
                    // the map partly filled.
                    dic_dcodes.Add(oleData.GetString(0), oleData.GetString(1));
                }
            }
            catch (Exception e1)
            {
                String exceptionMsg = e1.Message;
            }

            oleData.Close();

            //자금원천 모집단
            sqlCmd = "";
            sqlCmd += " select ";
            sqlCmd += "      moneyfrom_code, moneyfrom_title ";
            sqlCmd += " from ";
            sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "MoneyFromTable] ";
            sqlCmd += " order by ";
            sqlCmd += "      moneyfrom_code asc ";

            oleComm = new OleDbCommand(sqlCmd, oleCon);
            oleData = oleComm.ExecuteReader();

            // The funding-source drop-downs of both grids receive the same value/display pairs as
            // dic_moneyFrom_name.
            Sybase.DataWindow.DataWindowChild dwChild_IncomeMoneyFromCodes = dw_budget_income.GetChild("moneyfrom_code");
            Sybase.DataWindow.DataWindowChild dwChild_OutputMoneyFromCodes = dw_budget_output.GetChild("moneyfrom_code");

            dic_moneyFrom_name.Clear();

            try
            {
                while (oleData.Read())
                {
                    // These child lists are appended to without a Reset, unlike the b_code lists
                    // above.
                    i_findRow = dwChild_IncomeMoneyFromCodes.InsertRow(0);
                    dwChild_IncomeMoneyFromCodes.SetItemString(i_findRow, "value", oleData.GetString(0));
                    dwChild_IncomeMoneyFromCodes.SetItemString(i_findRow, "display", oleData.GetString(1));

                    i_findRow = dwChild_OutputMoneyFromCodes.InsertRow(0);
                    dwChild_OutputMoneyFromCodes.SetItemString(i_findRow, "value", oleData.GetString(0));
                    dwChild_OutputMoneyFromCodes.SetItemString(i_findRow, "display", oleData.GetString(1));

                    dic_moneyFrom_name.Add(oleData.GetString(0), oleData.GetString(1));
                }
            }
            catch (Exception e1)
            {
                String exceptionMsg = e1.Message;
            }

            oleData.Close();

            oleComm.Dispose();

            oleCon.Close();
        }

        private void dw_budget_output_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user pick accounts and funding sources in a dialog and appends one row per pick
        /// to the matching grid, then re-sorts both grids.
        /// </summary>
        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            int year = comboBoxYear.SelectedIndex + 2000;

            // The dialog gets the edit mode index (0 both, 1 income, 2 output), the funding-source
            // map and the year so it can offer that year's choices.
            FormSelectAccountCodeForBudget formSelectAccountCodeForBudget = new FormSelectAccountCodeForBudget(comboBoxBudgetType.SelectedIndex, dic_moneyFrom_name, year);
            formSelectAccountCodeForBudget.ShowDialog();

            // Nothing is added when the dialog closes without a selection.
            if (formSelectAccountCodeForBudget.isDCodesSelected())
            {
                string selectedIO = formSelectAccountCodeForBudget.getSelectedBudgetIO();

                // A pick from the side that is hidden by the edit mode is refused, and no rows are
                // added.
                if (comboBoxBudgetType.SelectedIndex == 1 && selectedIO == "o")
                {
                    MessageBox.Show("세입 예산서만 편집인데 세출 계정을 선택했습니다.\r\n\r\n다시 선택해주십시오.", FormBase.brandTitle);

                    return;
                }

                if (comboBoxBudgetType.SelectedIndex == 2 && selectedIO == "i")
                {
                    MessageBox.Show("세출 예산서만 편집인데 세입 계정을 선택했습니다.\r\n\r\n다시 선택해주십시오.", FormBase.brandTitle);

                    return;
                }

                // The two lists are parallel: element i of moneyFroms is the funding source for
                // element i of dcodes.
                List<string> dcodes = formSelectAccountCodeForBudget.getSelectdDCodes();
                List<string> moneyFroms = formSelectAccountCodeForBudget.getSelectdDMoneyFroms();

                int i_findRow = 0;

                // Redraw stays off while rows are added and sorted, so the grids repaint once at
                // the end.
                dw_budget_income.SetRedrawOff();
                dw_budget_output.SetRedrawOff();

                for (int i = 0; i < dcodes.Count; i++)
                {
                    if (selectedIO == "i")
                    {
                        // The row is appended and data_order takes its row number, e.g. a fourth
                        // row gets 4, so the sort below keeps insertion order among otherwise
                        // equal keys.
                        i_findRow = dw_budget_income.InsertRow(0);
                        dw_budget_income.SetItemString(i_findRow, "dcode", dcodes[i].ToString());
                        dw_budget_income.SetItemString(i_findRow, "b_code", default_business_code);
                        // The indexer requires every selected dcode to be in dic_dcodes for the
                        // current year; a missing code throws here.
                        dw_budget_income.SetItemString(i_findRow, "dcodetext", dic_dcodes[dcodes[i].ToString()]);
                        dw_budget_income.SetItemString(i_findRow, "moneyfrom_code", moneyFroms[i].ToString());
                        dw_budget_income.SetItemDouble(i_findRow, "data_order", i_findRow);
                    }
                    else
                    {
                        i_findRow = dw_budget_output.InsertRow(0);
                        dw_budget_output.SetItemString(i_findRow, "dcode", dcodes[i].ToString());
                        dw_budget_output.SetItemString(i_findRow, "b_code", default_business_code);
                        dw_budget_output.SetItemString(i_findRow, "dcodetext", dic_dcodes[dcodes[i].ToString()]);
                        dw_budget_output.SetItemString(i_findRow, "moneyfrom_code", moneyFroms[i].ToString());
                        dw_budget_output.SetItemDouble(i_findRow, "data_order", i_findRow);
                    }
                }

                // Income rows are ordered by dcode, b_code, funding source and then by data_order.
                dw_budget_income.SetSort("dcode a, b_code a, moneyfrom_code a, data_order a");
                dw_budget_income.Sort();

                // Output rows use the same first three keys but then put larger budget amounts
                // first.
                dw_budget_output.SetSort("dcode a, b_code a, moneyfrom_code a, budget d");
                dw_budget_output.Sort();

                dw_budget_income.SetRedrawOn();
                dw_budget_output.SetRedrawOn();
            }
        }

        /// <summary>
        /// Saves the visible side or, in combined mode, income first and then output; totals are
        /// refreshed and a notice shown only when the save succeeds.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Pushes any cell still being edited into the grid buffers so the save reads the typed
            // values.
            dw_budget_income.AcceptText();
            dw_budget_output.AcceptText();

            bool isSaved = false;

            if (comboBoxBudgetType.SelectedIndex == 1)
            {
                isSaved = this.SaveBudget("i");
            }
            else if (comboBoxBudgetType.SelectedIndex == 2)
            {
                isSaved = this.SaveBudget("o");
            }
            else
            {
                // Each SaveBudget call commits its own transaction, so in combined mode income
                // stays saved when the output save then fails, and output is not attempted when
                // income fails.
                isSaved = this.SaveBudget("i");

                if (isSaved == false)
                {
                    return;
                }

                isSaved = this.SaveBudget("o");
            }

            // A failed save has already shown its own message, so nothing more is done.
            if (isSaved == false)
            {
                return;
            }

            // Recomputes the totals in case the save followed edits that did not raise
            // EditChanged.
            GuideBudgetStatus();

            // Shows a separate notice window without blocking the form.
            FormSaveNotice fsn = new FormSaveNotice("저장되었습니다.", false, false, 278);
            fsn.Show();
        }

        /// <summary>
        /// Validates every row of one grid, then replaces all stored rows for the year, side and
        /// step with the grid's rows; returns false after showing a message on a validation or
        /// database error.
        /// </summary>
        bool SaveBudget(string budget_io)
        {
            // home_biz is the side label used in every message, so an error reads as the side name
            // plus the row number.
            int row_count = dw_budget_income.RowCount;
            string home_biz = "세입";

            if (budget_io == "o")
            {
                row_count = dw_budget_output.RowCount;
                home_biz = "세출";
            }

            // Validation runs fully before any database work, so an invalid grid leaves the stored
            // budget untouched.
            for (int i = 1; i <= row_count; i++)
            {
                //사업명, 자금원천, 계정은 모두 입력되어 있어야 함
                //계정, 사업명, 자금원천의 조합은 중복되면 안됨
                string target_b_code = "";
                string target_moneyfrom_code = "";
                string target_dcode = "";

                if (budget_io == "i")
                {
                    target_b_code = dw_budget_income.GetItemString(i, "b_code");
                    target_moneyfrom_code = dw_budget_income.GetItemString(i, "moneyfrom_code");
                    target_dcode = dw_budget_income.GetItemString(i, "dcode");
                }
                else
                {
                    target_b_code = dw_budget_output.GetItemString(i, "b_code");
                    target_moneyfrom_code = dw_budget_output.GetItemString(i, "moneyfrom_code");
                    target_dcode = dw_budget_output.GetItemString(i, "dcode");
                }

                // Spaces are removed before the empty checks, so a code made only of spaces counts
                // as missing.
                target_b_code = target_b_code.Replace(" ", "");
                target_moneyfrom_code = target_moneyfrom_code.Replace(" ", "");
                target_dcode = target_dcode.Replace(" ", "");

                // On each failed check the row is made current, scrolled into view and focused on
                // the offending column before the message, and the save stops at the first
                // failure.
                if (target_b_code == "")
                {
                    if (budget_io == "i")
                    {
                        dw_budget_income.SetRow(i);
                        dw_budget_income.ScrollToRow(i);
                        dw_budget_income.SetColumn("b_code");
                        dw_budget_income.Focus();
                    }
                    else
                    {
                        dw_budget_output.SetRow(i);
                        dw_budget_output.ScrollToRow(i);
                        dw_budget_output.SetColumn("b_code");
                        dw_budget_output.Focus();
                    }

                    MessageBox.Show(home_biz + " " + i + " 번째 줄에서 사업명이 선택되어 있지 않습니다.\r\n\r\n선택 후 저장해주십시오.", FormBase.brandTitle);

                    return false;
                }

                if (target_moneyfrom_code == "")
                {
                    if (budget_io == "i")
                    {
                        dw_budget_income.SetRow(i);
                        dw_budget_income.ScrollToRow(i);
                        dw_budget_income.SetColumn("moneyfrom_code");
                        dw_budget_income.Focus();
                    }
                    else
                    {
                        dw_budget_output.SetRow(i);
                        dw_budget_output.ScrollToRow(i);
                        dw_budget_output.SetColumn("moneyfrom_code");
                        dw_budget_output.Focus();
                    }

                    MessageBox.Show(home_biz + " " + i + " 번째 줄에서 자금원천이 선택되어 있지 않습니다.\r\n\r\n선택 후 저장해주십시오.", FormBase.brandTitle);

                    return false;
                }

                // A missing account focuses the budget column rather than dcode.
                if (target_dcode == "")
                {
                    if (budget_io == "i")
                    {
                        dw_budget_income.SetRow(i);
                        dw_budget_income.ScrollToRow(i);
                        dw_budget_income.SetColumn("budget");
                        dw_budget_income.Focus();
                    }
                    else
                    {
                        dw_budget_output.SetRow(i);
                        dw_budget_output.ScrollToRow(i);
                        dw_budget_output.SetColumn("budget");
                        dw_budget_output.Focus();
                    }

                    MessageBox.Show(home_biz + " " + i + " 번째 줄에서 계정이 선택되어 있지 않습니다.\r\n\r\n선택 후 저장해주십시오.", FormBase.brandTitle);

                    return false;
                }

                // Each row is compared only with rows below it, so 3 rows are checked as pairs
                // (1,2), (1,3) and (2,3), and the message names the upper row of the first
                // matching pair.
                for (int i_compare = i + 1; i_compare <= row_count; i_compare++)
                {
                    string compare_b_code = "";
                    string compare_moneyfrom_code = "";
                    string compare_dcode = "";

                    if (budget_io == "i")
                    {
                        compare_b_code = dw_budget_income.GetItemString(i_compare, "b_code");
                        compare_moneyfrom_code = dw_budget_income.GetItemString(i_compare, "moneyfrom_code");
                        compare_dcode = dw_budget_income.GetItemString(i_compare, "dcode");
                    }
                    else
                    {
                        compare_b_code = dw_budget_output.GetItemString(i_compare, "b_code");
                        compare_moneyfrom_code = dw_budget_output.GetItemString(i_compare, "moneyfrom_code");
                        compare_dcode = dw_budget_output.GetItemString(i_compare, "dcode");
                    }

                    // Two rows clash only when b_code, funding source and account all match; the
                    // same account under another business or funding source is allowed.
                    if (target_b_code == compare_b_code && target_moneyfrom_code == compare_moneyfrom_code && target_dcode == compare_dcode)
                    {
                        if (budget_io == "i")
                        {
                            dw_budget_income.SetRow(i);
                            dw_budget_income.ScrollToRow(i);
                            dw_budget_income.SetColumn("budget");
                            dw_budget_income.Focus();
                        }
                        else
                        {
                            dw_budget_output.SetRow(i);
                            dw_budget_output.ScrollToRow(i);
                            dw_budget_output.SetColumn("budget");
                            dw_budget_output.Focus();
                        }

                        MessageBox.Show("계정, 사업명, 자금원천은 중복이 존재하면 안됩니다.\r\n\r\n" + home_biz + " " + i + " 번째 줄과 " + i_compare + " 번째 줄의 자료가 중복됩니다.\r\n\r\n조정 후 저장해주십시오.", FormBase.brandTitle);

                        return false;
                    }
                }
            }

            // The delete and all inserts share one transaction, so a failure partway leaves the
            // previously stored rows in place.
            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);
            oleCon.Open();
            OleDbTransaction oleTran = oleCon.BeginTransaction();

            try
            {
            int year = comboBoxYear.SelectedIndex + 2000;
            int budget_step = comboBoxBudgetStep.SelectedIndex;

            OleDbCommand oleComm;

            // Removes every stored row for this year, side and step, so after the commit the table
            // holds exactly the grid's rows for them.
            oleComm = new OleDbCommand(
                " delete from " +
                "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable] " +
                " where " +
                "     year =  " + year +
                "     and budget_io =  '" + budget_io + "'" +
                "     and budget_step = " + budget_step,
                    oleCon);
            oleComm.Transaction = oleTran;

            oleComm.ExecuteNonQuery();

            oleComm.Dispose();

            int i_row_count = 0;

            if (budget_io == "i")
            {
                i_row_count = dw_budget_income.RowCount;
            }
            else
            {
                i_row_count = dw_budget_output.RowCount;
            }

            // One parameterised insert per grid row; db_no is not in the column list.
            for (int i = 1; i <= i_row_count; i++)
            {
                oleComm = new OleDbCommand(
                    " insert into " +
                    "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable] " +
                    "      (year, budget_io, budget_step, b_code, moneyfrom_code, dcode, budget, budget_gov1, budget_gov2, budget_gov3, budget_proof) " +
                    " values " +
                    "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ", oleCon);

                oleComm.Transaction = oleTran;

                // OleDb binds the ? placeholders by position, so the AddWithValue calls must
                // follow the column list order; the names given are not used for matching.
                oleComm.Parameters.AddWithValue("year", year);
                oleComm.Parameters.AddWithValue("budget_io", budget_io);
                oleComm.Parameters.AddWithValue("budget_step", budget_step);

                if (budget_io == "i")
                {
                    oleComm.Parameters.AddWithValue("b_code", dw_budget_income.GetItemString(i, "b_code"));
                    oleComm.Parameters.AddWithValue("moneyfrom_code", dw_budget_income.GetItemString(i, "moneyfrom_code"));
                    oleComm.Parameters.AddWithValue("dcode", dw_budget_income.GetItemString(i, "dcode"));
                    // Amounts are taken from the grid as doubles and written with budget_proof as
                    // text.
                    oleComm.Parameters.AddWithValue("budget", dw_budget_income.GetItemDouble(i, "budget"));

                    oleComm.Parameters.AddWithValue("budget_gov1", dw_budget_income.GetItemDouble(i, "budget_gov1"));
                    oleComm.Parameters.AddWithValue("budget_gov2", dw_budget_income.GetItemDouble(i, "budget_gov2"));
                    oleComm.Parameters.AddWithValue("budget_gov3", dw_budget_income.GetItemDouble(i, "budget_gov3"));

                    oleComm.Parameters.AddWithValue("budget_proof", dw_budget_income.GetItemString(i, "budget_proof"));
                }
                else
                {
                    oleComm.Parameters.AddWithValue("b_code", dw_budget_output.GetItemString(i, "b_code"));
                    oleComm.Parameters.AddWithValue("moneyfrom_code", dw_budget_output.GetItemString(i, "moneyfrom_code"));
                    oleComm.Parameters.AddWithValue("dcode", dw_budget_output.GetItemString(i, "dcode"));
                    oleComm.Parameters.AddWithValue("budget", dw_budget_output.GetItemDouble(i, "budget"));

                    oleComm.Parameters.AddWithValue("budget_gov1", dw_budget_output.GetItemDouble(i, "budget_gov1"));
                    oleComm.Parameters.AddWithValue("budget_gov2", dw_budget_output.GetItemDouble(i, "budget_gov2"));
                    oleComm.Parameters.AddWithValue("budget_gov3", dw_budget_output.GetItemDouble(i, "budget_gov3"));

                    oleComm.Parameters.AddWithValue("budget_proof", dw_budget_output.GetItemString(i, "budget_proof"));
                }

                oleComm.ExecuteNonQuery();

                oleComm.Dispose();
            }

            // Reached only when every insert succeeded.
            oleTran.Commit();
            }
            catch (Exception e1)
            {
                // The connection is closed here as well because this path returns before the close
                // below.
                oleTran.Rollback();
                oleCon.Close();

                MessageBox.Show(home_biz + " 예산 저장 중 오류가 발생했습니다.\r\n\r\n" + e1.Message, FormBase.brandTitle);

                return false;
            }

            oleCon.Close();

            return true;
        }
        /// <summary>
        /// Clears both grids and refills them from the stored rows of the selected year and step,
        /// optionally limited to one business name, then refreshes the totals.
        /// </summary>
        void GetDatasFromDB()
        {
            // A second call while a load or setup is running is ignored, which also stops handlers
            // fired during a load from starting another one.
            if (isLoading)
            {
                return;
            }

            int newrow = 0;

            // Keeps the edit and focus handlers quiet while rows are being filled in.
            isLoading = true;

            dw_budget_income.SetRedrawOff();
            // Reset discards all rows, including unsaved edits, on every reload.
            dw_budget_income.Reset();

            dw_budget_output.SetRedrawOff();
            dw_budget_output.Reset();

            int year = comboBoxYear.SelectedIndex + 2000;
            int budget_step = comboBoxBudgetStep.SelectedIndex;

            // The visible name's index picks the code from the hidden parallel list; index 0
            // yields the empty code and means no filter.
            int idx = comboBoxBusinessName.SelectedIndex;
            string businessName_code = comboBoxBusinessName_code.Items[idx].ToString();

            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);
            oleCon.Open();

            //year
            //budget_io
            //budget_step
            string sqlCmd = "";
            sqlCmd = "";
            sqlCmd += " select ";
            sqlCmd += "      budget_io, b_code, moneyfrom_code, dcode, budget, budget_gov1, budget_gov2, budget_gov3, budget_proof, db_no";
            sqlCmd += " from ";
            sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  ";
            sqlCmd += " where ";
            sqlCmd += "      year = " + year;
            sqlCmd += "      and budget_step = " + budget_step;

            // The b_code filter is added only for a real business name and is bound as a
            // parameter.
            if (idx > 0)
            {
                sqlCmd += "      and b_code = ?";
            }

            sqlCmd += " order by ";
            // budget_io first groups the income rows before the output rows, then account,
            // business and db_no order within each side.
            sqlCmd += "      budget_io asc, dcode asc, b_code asc, db_no asc";

            OleDbCommand oleComm = new OleDbCommand(sqlCmd, oleCon);

            if (idx > 0)
            {
                oleComm.Parameters.AddWithValue("b_code", businessName_code);
            }

            OleDbDataReader oleData = oleComm.ExecuteReader();

            try
            {
                while (oleData.Read())
                {
                    // Rows whose budget_io is "i" go to the income grid; every other value, NULL
                    // included, goes to the output grid.
                    if (!oleData.IsDBNull(0) && oleData.GetString(0) == "i")
                    {
                        newrow = dw_budget_income.InsertRow();

                        // db_no is read without a NULL check; a NULL here throws, and the catch
                        // below ends the load with the rows read so far.
                        dw_budget_income.SetItemDouble(newrow, "db_no", oleData.GetInt32(9));

                        string dcode = oleData.IsDBNull(3) ? "" : oleData.GetString(3);
                        string dcodetext;
                        // A dcode not among the year's accounts (or a load still holding the previous year's
                        // accounts during a year change) shows an empty account name instead of ending the load.
                        dic_dcodes.TryGetValue(dcode, out dcodetext);
                        dw_budget_income.SetItemString(newrow, "dcode", dcode);
                        dw_budget_income.SetItemString(newrow, "dcodetext", dcodetext ?? "");
                        // Amounts are read as 64-bit integers and stored in double columns, with
                        // NULL shown as 0.
                        dw_budget_income.SetItemDouble(newrow, "budget", oleData.IsDBNull(4) ? 0 : oleData.GetInt64(4));
                        dw_budget_income.SetItemString(newrow, "budget_proof", oleData.IsDBNull(8) ? "" : oleData.GetString(8));
                        dw_budget_income.SetItemString(newrow, "b_code", oleData.IsDBNull(1) ? "" : oleData.GetString(1));
                        dw_budget_income.SetItemString(newrow, "moneyfrom_code", oleData.IsDBNull(2) ? "" : oleData.GetString(2));

                        dw_budget_income.SetItemDouble(newrow, "budget_gov1", oleData.IsDBNull(5) ? 0 : oleData.GetInt64(5));
                        dw_budget_income.SetItemDouble(newrow, "budget_gov2", oleData.IsDBNull(6) ? 0 : oleData.GetInt64(6));
                        dw_budget_income.SetItemDouble(newrow, "budget_gov3", oleData.IsDBNull(7) ? 0 : oleData.GetInt64(7));

                        // data_order records the load position, matching what the add-row sort
                        // expects.
                        dw_budget_income.SetItemDouble(newrow, "data_order", newrow);
                    }
                    else
                    {
                        newrow = dw_budget_output.InsertRow();

                        dw_budget_output.SetItemDouble(newrow, "db_no", oleData.GetInt32(9));

                        string dcode = oleData.IsDBNull(3) ? "" : oleData.GetString(3);
                        string dcodetext;
                        // A dcode not among the year's accounts (or a load still holding the previous year's
                        // accounts during a year change) shows an empty account name instead of ending the load.
                        dic_dcodes.TryGetValue(dcode, out dcodetext);
                        dw_budget_output.SetItemString(newrow, "dcode", dcode);
                        dw_budget_output.SetItemString(newrow, "dcodetext", dcodetext ?? "");
                        dw_budget_output.SetItemDouble(newrow, "budget", oleData.IsDBNull(4) ? 0 : oleData.GetInt64(4));
                        dw_budget_output.SetItemString(newrow, "budget_proof", oleData.IsDBNull(8) ? "" : oleData.GetString(8));
                        dw_budget_output.SetItemString(newrow, "b_code", oleData.IsDBNull(1) ? "" : oleData.GetString(1));
                        dw_budget_output.SetItemString(newrow, "moneyfrom_code", oleData.IsDBNull(2) ? "" : oleData.GetString(2));

                        dw_budget_output.SetItemDouble(newrow, "budget_gov1", oleData.IsDBNull(5) ? 0 : oleData.GetInt64(5));
                        dw_budget_output.SetItemDouble(newrow, "budget_gov2", oleData.IsDBNull(6) ? 0 : oleData.GetInt64(6));
                        dw_budget_output.SetItemDouble(newrow, "budget_gov3", oleData.IsDBNull(7) ? 0 : oleData.GetInt64(7));

                        dw_budget_output.SetItemDouble(newrow, "data_order", newrow);
                    }
                }
            }
            catch (Exception e1)
            {
                // Any read error stops filling silently; the grids keep the rows added before it.
                String exceptionMsg = e1.Message;
            }

            oleData.Close();

            oleCon.Close();

            dw_budget_income.SetRedrawOn();
            dw_budget_output.SetRedrawOn();

            // Cleared before GuideBudgetStatus so later edits are tracked again.
            isLoading = false;

            GuideBudgetStatus();
        }
        /// <summary>
        /// Sums the budget column of both grids and updates the totals labels and the group box
        /// caption with the difference.
        /// </summary>
        void GuideBudgetStatus()
        {
            // Commits the text being typed so the sum includes the cell under edit, which is what
            // makes the live total in EditChanged work.
            dw_budget_income.AcceptText();
            dw_budget_output.AcceptText();

            budget_income_total = 0;
            budget_output_total = 0;

            for (int i = 1; i <= dw_budget_income.RowCount; i++)
            {
                // The cast drops each row's fractional part before adding, e.g. 1000.7 adds 1000.
                budget_income_total = budget_income_total + (long)dw_budget_income.GetItemDouble(i, "budget");
            }

            for (int i = 1; i <= dw_budget_output.RowCount; i++)
            {
                budget_output_total = budget_output_total + (long)dw_budget_output.GetItemDouble(i, "budget");
            }

            // For income 1,500,000 and output 1,200,000 the gap is 300,000; the reverse order
            // gives -300,000, which the sign flip turns into 300,000.
            budget_gap = budget_income_total - budget_output_total;

            if (budget_gap < 0)
            {
                budget_gap = budget_gap * -1;
            }

            // A zero gap with zero income means both sides are empty; a zero gap with nonzero
            // income means the two sides balance.
            if (budget_gap == 0)
            {
                if (budget_income_total == 0)
                {
                    groupBoxBudgetGuide.Text = "예산 현황 (예산 미입력)";
                }
                else
                {
                    groupBoxBudgetGuide.Text = "예산 현황 (세입=세출)";
                }
            }
            else
            {
                // With a gap of 300000 the caption ends in "(차액 : 300,000)", grouped with the
                // current culture's separator.
                groupBoxBudgetGuide.Text = "예산 현황 (차액 : " + String.Format("{0:#,##0}", budget_gap) + ")";
            }

            label_budget_income_total.Text = String.Format("{0:#,##0}", budget_income_total);
            label_budget_output_total.Text = String.Format("{0:#,##0}", budget_output_total);
        }
        /// <summary>
        /// Index 0 shows both grids, 1 only income and 2 only output; hiding a panel leaves its
        /// rows loaded, and saving still follows this index.
        /// </summary>
        private void comboBoxBudgetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxBudgetType.SelectedIndex == 0)
            {
                panelBudgetIncome.Visible = true;
                panelBudgetOutput.Visible = true;
            }
            else if (comboBoxBudgetType.SelectedIndex == 1)
            {
                panelBudgetIncome.Visible = true;
                panelBudgetOutput.Visible = false;
            }
            else if (comboBoxBudgetType.SelectedIndex == 2)
            {
                panelBudgetIncome.Visible = false;
                panelBudgetOutput.Visible = true;
            }
        }

        /// <summary>
        /// Manual reload for the search button, which the designer leaves hidden.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            this.GetDatasFromDB();
        }

        /// <summary>
        /// Accounts depend on the year, so the lookups are rebuilt before the grids are reloaded.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            this.LoadSettings();

            this.GetDatasFromDB();
        }

        /// <summary>
        /// Allows a step only if the step before it is stored for the year; otherwise it reverts
        /// the selection, and on success it reloads the grids.
        /// </summary>
        private void comboBoxBudgetStep_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            int year = comboBoxYear.SelectedIndex + 2000;
            int i_step = comboBoxBudgetStep.SelectedIndex;
            // i_step becomes the step that must already exist, e.g. choosing index 2 checks step 1
            // and index 1 checks step 0; index 0 gives -1 and skips the check.
            i_step--;

            //본예산은 무조건!!
            //본예산이 아닌 나머지 추경은 이전 차수 예산이 있는지 확인해야 함
            if (i_step >= 0)
            {
                // A step counts as stored when any income or output row exists for it.
                if (!CheckIsBudgetExist(year, i_step))
                {
                    string msg = "";

                    msg = msg + year + " 년 ";

                    // Step 0 is named as the main budget, any higher step as that round of
                    // supplementary budget.
                    if (i_step <= 0)
                    {
                        msg = msg + "본예산";
                    }
                    else
                    {
                        msg = msg + i_step + "차 추경예산";
                    }

                    msg = msg + "이 존재하지 않습니다. 해당 차수부터 먼저 작성해주십시오.";

                    MessageBox.Show(msg, FormBase.brandTitle);

                    // Setting the index raises this handler again with the previous step, which
                    // passes its own check and reloads that step's rows.
                    comboBoxBudgetStep.SelectedIndex = prevComboBoxBudgetStep;

                    return;
                }
            }

            // Only an accepted step is remembered as the revert target.
            prevComboBoxBudgetStep = comboBoxBudgetStep.SelectedIndex;

            this.GetDatasFromDB();
        }

        /// <summary>
        /// Reloads with the new business-name filter; ignored while LoadSettings resets the list
        /// during setup or a year change.
        /// </summary>
        private void comboBoxBusinessName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            this.GetDatasFromDB();
        }

        /// <summary>
        /// Removes every checked row from both grids; checked rows that carry a db_no are also
        /// deleted from the database at once, before any save.
        /// </summary>
        private void buttonDeleteRow_Click(object sender, EventArgs e)
        {
            dw_budget_income.AcceptText();
            dw_budget_output.AcceptText();

            bool isOverRecord = false;
            int chk_count = 0;

            // The first pass only counts checked rows and notes whether any of them has a db_no
            // above 0, meaning it came from the database.
            for (int i = 1; i <= dw_budget_income.RowCount; i++)
            {
                if (dw_budget_income.GetItemString(i, "chk") == "Y")
                {
                    if (dw_budget_income.GetItemDouble(i, "db_no") > 0)
                    {
                        isOverRecord = true;
                    }

                    chk_count++;
                }
            }

            for (int i = 1; i <= dw_budget_output.RowCount; i++)
            {
                if (dw_budget_output.GetItemString(i, "chk") == "Y")
                {
                    if (dw_budget_output.GetItemDouble(i, "db_no") > 0)
                    {
                        isOverRecord = true;
                    }

                    chk_count++;
                }
            }

            if (chk_count == 0)
            {
                MessageBox.Show("삭제할 행(들)을 우선 체크해주십시오.", FormBase.brandTitle);

                return;
            }

            // The stronger warning is used as soon as one stored row is checked.
            if (isOverRecord)
            {
                DialogResult dialogResult = MessageBox.Show("서버에 저장된 자료가 체크되어 있습니다.\r\n\r\n행 삭제시 서버에서도 즉시 삭제됩니다.\r\n\r\n정말로 삭제하시겠습니까?", FormBase.brandTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                DialogResult dialogResult = MessageBox.Show("정말로 삭제하시겠습니까?", FormBase.brandTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }

            // The connection is opened only when a stored row will be deleted; grid-only rows need
            // none.
            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);

            if (isOverRecord)
            {
                oleCon.Open();
            }

            for (int i = 1; i <= dw_budget_income.RowCount; i++)
            {
                if (dw_budget_income.GetItemString(i, "chk") == "Y")
                {
                    // Each stored row is deleted by its db_no in its own statement, without a
                    // transaction.
                    if (dw_budget_income.GetItemDouble(i, "db_no") > 0)
                    {
                        OleDbCommand oleComm = new OleDbCommand(
                            " delete " +
                            " from " +
                            "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  " +
                            " where " +
                            "      db_no = " + dw_budget_income.GetItemDouble(i, "db_no"), oleCon);

                        oleComm.ExecuteNonQuery();

                        oleComm.Dispose();
                    }

                    // For rows 1 to 4 with 2 and 3 checked: row 2 is deleted, i drops back so the
                    // next pass reads the old row 3, now numbered 2, and deletes it as well.
                    dw_budget_income.DeleteRow(i);

                    //삭제된 행의 바로 아래 행은 숫자가 줄어들지 않기 때문에 행 번호를 앞으로 한 칸 땡겨야 함(insert와 delete 에서는 이렇게 해야 함)
                    i--;
                }
            }

            for (int i = 1; i <= dw_budget_output.RowCount; i++)
            {
                if (dw_budget_output.GetItemString(i, "chk") == "Y")
                {
                    if (dw_budget_output.GetItemDouble(i, "db_no") > 0)
                    {
                        OleDbCommand oleComm = new OleDbCommand(
                            " delete " +
                            " from " +
                            "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  " +
                            " where " +
                            "      db_no = " + dw_budget_output.GetItemDouble(i, "db_no"), oleCon);

                        oleComm.ExecuteNonQuery();

                        oleComm.Dispose();
                    }

                    dw_budget_output.DeleteRow(i);

                    //삭제된 행의 바로 아래 행은 숫자가 줄어들지 않기 때문에 행 번호를 앞으로 한 칸 땡겨야 함(insert와 delete 에서는 이렇게 해야 함)
                    i--;
                }
            }

            if (isOverRecord)
            {
                oleCon.Close();
            }

            // Totals are refreshed because deleted rows no longer count.
            GuideBudgetStatus();

            FormSaveNotice fsn = new FormSaveNotice("삭제되었습니다.", false, false, 278);
            fsn.Show();
        }

        /// <summary>
        /// Deletes the stored rows of the selected side for the current year and step, after
        /// confirmation, unless the next step already has stored rows.
        /// </summary>
        private void buttonDeleteBudget_Click(object sender, EventArgs e)
        {
            // Deleting both sides at once is refused; one side must be chosen.
            if (comboBoxBudgetType.SelectedIndex == 0)
            {
                MessageBox.Show("세입/세출에서 [동시에 편집] 이 아닌 세입 또는 세출을 선택 후 예산 삭제를 해주십시오.", FormBase.brandTitle);

                return;
            }

            int year = comboBoxYear.SelectedIndex + 2000;
            int budget_step = comboBoxBudgetStep.SelectedIndex;

            string msg = "";

            msg = msg + year + " 년 ";

            if (comboBoxBudgetType.SelectedIndex == 1)
            {
                msg = msg + "세입 ";
            }
            else
            {
                msg = msg + "세출 ";
            }

            // Step 0 is worded as the main budget, others as that numbered supplementary round.
            if (budget_step == 0)
            {
                msg = msg + "본예산";
            }
            else
            {
                msg = msg + budget_step + "차 추경예산";
            }

            msg = msg + "을 정말로 삭제하시겠습니까 ?";

            DialogResult dialogResult = MessageBox.Show(msg, FormBase.brandTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dialogResult == DialogResult.No)
            {
                return;
            }




            int i_year = year;
            // A step may only be deleted when the following step is empty, e.g. deleting step 1 is
            // refused while any step 2 row exists.
            int i_step = budget_step + 1;

            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);
            OleDbCommand oleComm;
            OleDbDataReader oleData;
            string sqlCmd = "";

            oleCon.Open();
            int i_count = 0;

            //먼저 저장된 예산이 있는지 확인(본예산 다음 차수가 존재하면 안됨,
            //추경 예산 다음 차수가 존재하면 안됨
            sqlCmd = "";
            sqlCmd += " select ";
            sqlCmd += "      count(*) ";
            sqlCmd += " from ";
            sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  ";
            sqlCmd += " where ";
            sqlCmd += "      year = " + i_year;
            sqlCmd += "      and budget_step = " + i_step;

            oleComm = new OleDbCommand(sqlCmd, oleCon);
            oleData = oleComm.ExecuteReader();

            while (oleData.Read())
            {
                if (oleData.IsDBNull(0) == false)
                {
                    i_count = oleData.GetInt32(0);
                }
            }

            oleData.Close();

            oleComm.Dispose();

            // The next-step count covers both sides, so stored income rows there block deleting
            // the output side too.
            if (i_count > 0)
            {
                msg = "";

                msg = msg + i_year + " 년 ";

                if (i_step == 0)
                {
                    msg = msg + "본예산";
                }
                else
                {
                    msg = msg + i_step + "차 추경예산";
                }

                msg = msg + "이 존재하기에 현재 차수 예산을 먼저 삭제할 수 없습니다.";

                MessageBox.Show(msg, FormBase.brandTitle);

                oleCon.Close();

                return;
            }
            else
            {
                // Only the chosen side's rows for this year and step are deleted.
                sqlCmd = "";
                sqlCmd += " delete ";
                sqlCmd += " from ";
                sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  ";
                sqlCmd += " where ";
                sqlCmd += "      year = " + year;
                sqlCmd += "      and budget_step = " + budget_step;

                if (comboBoxBudgetType.SelectedIndex == 1)
                {
                    sqlCmd += "      and budget_io = 'i' ";
                }
                else
                {
                    sqlCmd += "      and budget_io = 'o' ";
                }

                oleComm = new OleDbCommand(sqlCmd, oleCon);
                oleComm.ExecuteNonQuery();
                oleComm.Dispose();

                oleCon.Close();

                // The grid of the deleted side is emptied directly instead of being reloaded.
                if (comboBoxBudgetType.SelectedIndex == 1)
                {
                    dw_budget_income.Reset();
                }
                else
                {
                    dw_budget_output.Reset();
                }

                GuideBudgetStatus();

                FormSaveNotice fsn = new FormSaveNotice("예산이 삭제되었습니다.", false, false, 278);
                fsn.Show();
            }
        }

        /// <summary>
        /// Shows the inline panel where the source year and step for a copy are picked.
        /// </summary>
        private void buttonCopyBudget_Click(object sender, EventArgs e)
        {
            panelCopy.Visible = true;
        }

        private void buttonCopyCancel_Click(object sender, EventArgs e)
        {
            panelCopy.Visible = false;
        }

        /// <summary>
        /// Replaces all rows of the current year and step, both sides, with a copy of the rows
        /// stored for the chosen source year and step, then reloads the grids.
        /// </summary>
        private void buttonCopyOK_Click(object sender, EventArgs e)
        {
            // The source step list starts with no selection, so one must be picked; the source
            // year is preset in the constructor.
            if (comboBoxCopyBudgetStep.SelectedIndex < 0)
            {
                MessageBox.Show("[원본 예산의 추경차수] 를 선택해주십시오.", FormBase.brandTitle);

                return;
            }

            // Copying a budget onto itself is refused, compared by list index for year and step.
            if (comboBoxYear.SelectedIndex == comboBoxCopyYear.SelectedIndex && comboBoxBudgetStep.SelectedIndex == comboBoxCopyBudgetStep.SelectedIndex)
            {
                MessageBox.Show("복사할 예산과 대상 예산의 년도와 추경차수가 같습니다. 확인 후 다시 복사해주십시오.", FormBase.brandTitle);

                return;
            }

            OleDbConnection oleCon = new OleDbConnection(FormBase.dbCs);
            OleDbCommand oleComm;
            string sqlCmd = "";
            OleDbDataReader oleData;

            oleCon.Open();

            //복사 대상 예산
            int i_year = comboBoxYear.SelectedIndex + 2000;
            // The working year and step are the copy target.
            int i_step = comboBoxBudgetStep.SelectedIndex;

            //원본 예산
            int i_copyYear = comboBoxCopyYear.SelectedIndex + 2000;
            int i_copyStep = comboBoxCopyBudgetStep.SelectedIndex;

            // The source counts as present when it has any row on either side.
            int i_count = 0;

            //먼저 복사할 예산이 있는지 확인
            sqlCmd = "";
            sqlCmd += " select ";
            sqlCmd += "      count(*) ";
            sqlCmd += " from ";
            sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  ";
            sqlCmd += " where ";
            sqlCmd += "      year = " + i_copyYear;
            sqlCmd += "      and budget_step = " + i_copyStep;

            oleComm = new OleDbCommand(sqlCmd, oleCon);
            oleData = oleComm.ExecuteReader();

            while (oleData.Read())
            {
                if (oleData.IsDBNull(0) == false)
                {
                    i_count = oleData.GetInt32(0);
                }
            }

            oleData.Close();

            oleComm.Dispose();

            // With an empty source nothing is deleted, so the target keeps its rows.
            if (i_count == 0)
            {
                //없으면 안됨
                string msg = "복사할 원본 예산인";

                msg = msg + i_copyYear + " 년 ";

                if (i_copyStep == 0)
                {
                    msg = msg + "본예산";
                }
                else
                {
                    msg = msg + i_copyStep + "차 추경예산";
                }

                msg = msg + "으로 저장된 자료가 없습니다.";

                MessageBox.Show(msg, FormBase.brandTitle);

                return;
            }
            else
            {
                //원본 예산 가져옴
                //기존 예산 삭제
                //붙여넣기
                sqlCmd = "";
                // The delete has no budget_io condition, so both sides of the target are cleared
                // whatever the edit mode.
                sqlCmd += " delete ";
                sqlCmd += " from ";
                sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  ";
                sqlCmd += " where ";
                sqlCmd += "      year = " + i_year;
                sqlCmd += "      and budget_step = " + i_step;

                oleComm = new OleDbCommand(sqlCmd, oleCon);
                oleComm.ExecuteNonQuery();
                oleComm.Dispose();

                // Copies rows in one insert-select, leaving db_no out of the column list.
                sqlCmd = "";
                sqlCmd += " insert into ";
                sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  ";
                sqlCmd += "   (budget_io, b_code, moneyfrom_code, dcode, budget, budget_gov1, budget_gov2, budget_gov3, budget_proof, year, budget_step) ";
                sqlCmd += " select ";
                // The target year and step are written as literal values in place of the source's
                // own.
                sqlCmd += "   budget_io, b_code, moneyfrom_code, dcode, budget, budget_gov1, budget_gov2, budget_gov3, budget_proof, " + i_year + " AS year, " + i_step + " AS budget_step ";
                sqlCmd += " from ";
                sqlCmd += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BudgetTable]  ";
                sqlCmd += " where ";
                sqlCmd += "      year = " + i_copyYear;
                sqlCmd += "      and budget_step = " + i_copyStep;

                oleComm = new OleDbCommand(sqlCmd, oleCon);
                oleComm.ExecuteNonQuery();
                oleComm.Dispose();

                oleCon.Close();

                // The panel closes and the grids are rebuilt from the copied rows, dropping any
                // unsaved edits.
                panelCopy.Visible = false;

                this.GetDatasFromDB();

                FormSaveNotice fsn = new FormSaveNotice("예산 복사가 완료되었습니다.", false, false, 278);
                fsn.Show();

                return;
            }
        }

        /// <summary>
        /// Refreshes the totals while the user is still typing in a budget cell of the income grid.
        /// </summary>
        private void dw_budget_income_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            // Only the budget column affects the totals, so other columns are ignored.
            if (e.ColumnName == "budget")
            {
                GuideBudgetStatus();
            }
        }

        /// <summary>
        /// Same live total refresh for typing in the output grid.
        /// </summary>
        private void dw_budget_output_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            if (e.ColumnName == "budget")
            {
                GuideBudgetStatus();
            }
        }

        /// <summary>
        /// When focus moves onto the budget_proof cell of an income row, opens the amount helper
        /// dialog and, if it reports a save, writes its amount and text back into that row.
        /// </summary>
        private void dw_budget_income_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            // The edit is committed before the isLoading check, so it happens during loads as
            // well.
            dw_budget_income.AcceptText();

            if (isLoading)
            {
                return;
            }

            // The row comes from the focus event. It is 0 when no data row has focus, which the
            // check below rejects.
            int i_row = e.RowNumber;
            string columnName = dw_budget_income.GetColumnName();

            // Writes the row and column to the console each time focus changes.
            System.Console.WriteLine(i_row + ", " + columnName);

            if (i_row > 0 && i_row < dw_budget_income.RowCount + 1)
            {
                if (columnName == "budget_proof")
                {
                    int year = comboBoxYear.SelectedIndex + 2000;

                    // For year 2012 a notice is shown instead of the helper dialog, and the row is
                    // left unchanged.
                    if (year == 2012)
                    {
                        MessageBox.Show("2012 년은 3 월부터 보건 복지부의 계정이 편집되었습니다.\r\n\r\n3 월 이후에 2012 년 예산을 작성하시는 경우는 세입/세출 예산서 또는 세입/세출 추가 경정 예산서에서 직접 작성해주십시오.");

                        return;
                    }

                    string dcodetext = dw_budget_income.GetItemString(i_row, "dcodetext");

                    // The dialog gets the row's dcode, account text and current budget_proof plus
                    // the year, so an existing explanation can be edited.
                    FormAutoBudget formAutoBudget = new FormAutoBudget(dw_budget_income.GetItemString(i_row, "dcode"), dcodetext, dw_budget_income.GetItemString(i_row, "budget_proof"), true, 1, year);
                    formAutoBudget.ShowDialog();

                    // Only a confirmed dialog changes the row; cancelling leaves budget and
                    // budget_proof as they were.
                    if (formAutoBudget.checkSave())
                    {
                        dw_budget_income.SetItemDouble(i_row, "budget", formAutoBudget.getBudget());
                        dw_budget_income.SetItemString(i_row, "budget_proof", formAutoBudget.getText());

                        GuideBudgetStatus();
                    }

                    // Moving the current column to budget means the helper opens again only when
                    // focus re-enters budget_proof.
                    dw_budget_income.Focus();
                    dw_budget_income.SetColumn("budget");
                }
            }
        }

        /// <summary>
        /// Output-grid twin of the income focus handler, with the same dialog, 2012 notice and
        /// write-back.
        /// </summary>
        private void dw_budget_output_ItemFocusChanged(object sender, Sybase.DataWindow.ItemFocusChangedEventArgs e)
        {
            dw_budget_output.AcceptText();

            if (isLoading)
            {
                return;
            }

            int i_row = e.RowNumber;
            string columnName = dw_budget_output.GetColumnName();

            System.Console.WriteLine(i_row + ", " + columnName);

            // Accepts rows 1 through RowCount only.
            if (i_row > 0 && i_row < dw_budget_output.RowCount + 1)
            {
                if (columnName == "budget_proof")
                {
                    int year = comboBoxYear.SelectedIndex + 2000;

                    if (year == 2012)
                    {
                        MessageBox.Show("2012 년은 3 월부터 보건 복지부의 계정이 편집되었습니다.\r\n\r\n3 월 이후에 2012 년 예산을 작성하시는 경우는 세입/세출 예산서 또는 세입/세출 추가 경정 예산서에서 직접 작성해주십시오.");

                        return;
                    }

                    string dcodetext = dw_budget_output.GetItemString(i_row, "dcodetext");

                    FormAutoBudget formAutoBudget = new FormAutoBudget(dw_budget_output.GetItemString(i_row, "dcode"), dcodetext, dw_budget_output.GetItemString(i_row, "budget_proof"), true, 1, year);
                    formAutoBudget.ShowDialog();

                    if (formAutoBudget.checkSave())
                    {
                        dw_budget_output.SetItemDouble(i_row, "budget", formAutoBudget.getBudget());
                        dw_budget_output.SetItemString(i_row, "budget_proof", formAutoBudget.getText());

                        GuideBudgetStatus();
                    }

                    dw_budget_output.Focus();
                    dw_budget_output.SetColumn("budget");
                }
            }
        }

        /// <summary>
        /// Asks for a target file, writes both grids as an Excel-styled HTML table to a temporary
        /// file beside it, has Excel save that as a workbook under the chosen name, then removes
        /// the temporary file.
        /// </summary>
        private void buttonSaveExcelForW4C_Click(object sender, EventArgs e)
        {
            dw_budget_income.AcceptText();
            dw_budget_output.AcceptText();

            int year = comboBoxYear.SelectedIndex + 2000;

            // The suggested name is the year, "년", the user name and "예산업로드.xls" joined together.
            saveFileDialog1.FileName = "" + year + "년" + FormBase.userName + "예산업로드.xls";

            DialogResult dialogResult = saveFileDialog1.ShowDialog();

            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }

            string fileName = saveFileDialog1.FileName;

            // A blank name is treated like cancelling.
            if (fileName.Trim() == "")
            {
                return;
            }

            try
            {
                // The HTML goes to the chosen name plus ".xls", e.g. budget.xls becomes
                // budget.xls.xls, so it never overwrites the final file.
                CreateExcelForW4CUpload(fileName + ".xls", year.ToString() + "년 예산 업로드", "", FormBase.userName);

                // Excel reads the HTML file and writes the real workbook to the chosen name.
                SaveAsExcelFile(fileName + ".xls", fileName);

                // Deleted only after a successful conversion; any failure before this leaves the
                // temporary file in place.
                File.Delete(fileName + ".xls");
            }
            catch (Exception e1)
            {
                // Every exception in the three steps above ends with this same message about the
                // file being open.
                MessageBox.Show("[" + fileName + "] 엑셀 파일이 열려있습니다.\r\n\r\n해당 파일을 우선 닫아주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            MessageBox.Show("[" + fileName + "] 엑셀 파일을 생성하였습니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Starts Excel through COM, opens excelFileFrom, saves it to excelFileTo in the
        /// xlWorkbookNormal format, closes the workbook without saving changes and quits Excel.
        /// </summary>
        public void SaveAsExcelFile(string excelFileFrom, string excelFileTo)
        {
            object missing = Type.Missing;
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            // OpenText takes the file name, platform, start row 1, delimited parsing and
            // double-quote qualifier; Type.Missing leaves the remaining arguments at Excel's
            // defaults.
            excelApp.Workbooks.OpenText(excelFileFrom, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, 1, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited, Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, false, true, false, false, false, false, missing, missing, missing, missing, missing, missing, missing);
            Microsoft.Office.Interop.Excel._Workbook workBook = (Microsoft.Office.Interop.Excel._Workbook)excelApp.ActiveWorkbook;
            // SaveAs overwrites nothing silently only if Excel prompts; the format argument
            // decides the workbook type written to excelFileTo.
            workBook.SaveAs(excelFileTo,
                Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, missing, missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                missing, missing, missing, missing, missing);
            // false discards any changes so Excel does not ask to save again before quitting.
            workBook.Close(false, missing, missing);
            excelApp.Quit();
        }

        /// <summary>
        /// Writes both grids into as_file as a UTF-8 HTML document carrying Excel namespaces and
        /// styles, one table row per grid row, income first and then output.
        /// </summary>
        void CreateExcelForW4CUpload(string as_file, string as_title, string as_date, string as_name)
        {
            // FileMode.Create makes a new file or truncates an existing one of the same name.
            FileStream fs = new FileStream(as_file, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);

            // The Office namespaces and the ProgId meta tag let Excel open the HTML as a
            // worksheet.
            sw.WriteLine(" <html xmlns:o='urn:schemas-microsoft-com:office:office' xmlns:x='urn:schemas-microsoft-com:office:excel' xmlns='http://www.w3.org/TR/REC-html40'> ");
            sw.WriteLine(" <head> ");
            sw.WriteLine(" <meta http-equiv=Content-Type content='text/html; charset=utf-8'> ");
            sw.WriteLine(" <meta name=ProgId content=Excel.Sheet> ");
            sw.WriteLine(" <meta name=Generator content='Microsoft Excel 11'> ");
            sw.WriteLine(" <style> ");
            sw.WriteLine(" <!--table ");
            sw.WriteLine(" \t{mso-displayed-decimal-separator:'\\.'; \tmso-displayed-thousand-separator:'\\,';} ");
            sw.WriteLine(" @page ");
            sw.WriteLine(" \t{margin:1.0in .75in 1.0in .75in;\tmso-header-margin:.5in;mso-footer-margin:.5in;} ");
            sw.WriteLine(" tr ");
            sw.WriteLine(" \t{mso-height-source:auto; mso-ruby-visibility:none;} ");
            sw.WriteLine(" col ");
            sw.WriteLine(" \t{mso-width-source:auto;mso-ruby-visibility:none;} ");
            sw.WriteLine(" br ");
            sw.WriteLine(" \t{mso-data-placement:same-cell;} ");
            sw.WriteLine(" .style0 ");
            sw.WriteLine(" \t{mso-number-format:General;text-align:general;vertical-align:middle;white-space:nowrap;mso-rotate:0;mso-background-source:auto;mso-pattern:auto;color:windowtext;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;border:none;mso-protection:locked visible;mso-style-name:표준;mso-style-id:0;} ");
            sw.WriteLine(" td ");
            sw.WriteLine(" \t{mso-style-parent:style0;padding-top:1px;padding-right:1px;padding-left:1px;mso-ignore:padding;color:windowtext;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-number-format:General;text-align:general;vertical-align:middle;border:none;mso-background-source:auto;mso-pattern:auto;mso-protection:locked visible;white-space:nowrap;mso-rotate:0;} ");
            // xl24 and xl26 format cells as text ('@'), xl26 also centred; xl25 shows numbers with
            // thousands grouping and right alignment; xl27 only centres.
            sw.WriteLine(" .xl24 ");
            sw.WriteLine(" \t{mso-style-parent:style0;mso-number-format:'\\@';} ");
            sw.WriteLine(" .xl25 ");
            sw.WriteLine(" \t{mso-style-parent:style0;mso-number-format:'\\#\\,\\#\\#0_ ';text-align:right;} ");
            sw.WriteLine(" .xl26 ");
            sw.WriteLine(" \t{mso-style-parent:style0;mso-number-format:'\\@';text-align:center;} ");
            sw.WriteLine(" .xl27 ");
            sw.WriteLine(" \t{mso-style-parent:style0;text-align:center;} ");
            sw.WriteLine(" ruby ");
            sw.WriteLine(" \t{ruby-align:left;} ");
            sw.WriteLine(" rt ");
            sw.WriteLine(" \t{color:windowtext;font-size:8.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-char-type:none;display:none;} ");
            sw.WriteLine(" --> ");
            sw.WriteLine(" </style> ");
            sw.WriteLine(" <!--[if gte mso 9]><xml> ");
            sw.WriteLine("  <x:ExcelWorkbook> ");
            sw.WriteLine("   <x:ExcelWorksheets> ");
            sw.WriteLine("    <x:ExcelWorksheet> ");
            sw.WriteLine("     <x:Name>Sheet1</x:Name> ");
            sw.WriteLine("     <x:WorksheetOptions> ");
            sw.WriteLine("      <x:DefaultRowHeight>270</x:DefaultRowHeight> ");
            sw.WriteLine("      <x:Selected/> ");
            sw.WriteLine("      <x:Panes> ");
            sw.WriteLine("       <x:Pane> ");
            sw.WriteLine("        <x:Number>3</x:Number> ");
            sw.WriteLine("        <x:ActiveRow>3</x:ActiveRow> ");
            sw.WriteLine("       </x:Pane> ");
            sw.WriteLine("      </x:Panes> ");
            sw.WriteLine("      <x:ProtectContents>False</x:ProtectContents> ");
            sw.WriteLine("      <x:ProtectObjects>False</x:ProtectObjects> ");
            sw.WriteLine("      <x:ProtectScenarios>False</x:ProtectScenarios> ");
            sw.WriteLine("     </x:WorksheetOptions> ");
            sw.WriteLine("    </x:ExcelWorksheet> ");
            sw.WriteLine("    <x:ExcelWorksheet> ");
            sw.WriteLine("     <x:Name>Sheet2</x:Name> ");
            sw.WriteLine("     <x:WorksheetOptions> ");
            sw.WriteLine("      <x:DefaultRowHeight>270</x:DefaultRowHeight> ");
            sw.WriteLine("      <x:ProtectContents>False</x:ProtectContents> ");
            sw.WriteLine("      <x:ProtectObjects>False</x:ProtectObjects> ");
            sw.WriteLine("      <x:ProtectScenarios>False</x:ProtectScenarios> ");
            sw.WriteLine("     </x:WorksheetOptions> ");
            sw.WriteLine("    </x:ExcelWorksheet> ");
            sw.WriteLine("    <x:ExcelWorksheet> ");
            sw.WriteLine("     <x:Name>Sheet3</x:Name> ");
            sw.WriteLine("     <x:WorksheetOptions> ");
            sw.WriteLine("      <x:DefaultRowHeight>270</x:DefaultRowHeight> ");
            sw.WriteLine("      <x:ProtectContents>False</x:ProtectContents> ");
            sw.WriteLine("      <x:ProtectObjects>False</x:ProtectObjects> ");
            sw.WriteLine("      <x:ProtectScenarios>False</x:ProtectScenarios> ");
            sw.WriteLine("     </x:WorksheetOptions> ");
            sw.WriteLine("    </x:ExcelWorksheet> ");
            sw.WriteLine("   </x:ExcelWorksheets> ");
            sw.WriteLine("   <x:WindowHeight>9405</x:WindowHeight> ");
            sw.WriteLine("   <x:WindowWidth>21480</x:WindowWidth> ");
            sw.WriteLine("   <x:WindowTopX>120</x:WindowTopX> ");
            sw.WriteLine("   <x:WindowTopY>75</x:WindowTopY> ");
            sw.WriteLine("   <x:ProtectStructure>False</x:ProtectStructure> ");
            sw.WriteLine("   <x:ProtectWindows>False</x:ProtectWindows> ");
            sw.WriteLine("  </x:ExcelWorkbook> ");
            sw.WriteLine(" </xml><![endif]--> ");
            sw.WriteLine(" </head> ");

            sw.WriteLine("  <body link=blue vlink=purple>");

            // x:str makes Excel keep cell contents as strings unless a cell carries x:num.
            sw.WriteLine(" <table x:str border=0 cellpadding=0 cellspacing=0 width=1416 style='border-collapse: collapse;table-layout:fixed;width:1065pt'> ");
            // The ten col elements set the widths; the three xl24 columns hold the business,
            // account and funding-source codes as text so they are not parsed as numbers.
            sw.WriteLine("  <col class=xl24 width=80 style='width:60pt'> ");
            sw.WriteLine("  <col width=194 style='mso-width-source:userset;mso-width-alt:5518;width:146pt'> ");
            sw.WriteLine("  <col class=xl24 width=152 style='mso-width-source:userset;mso-width-alt:4323; width:114pt'> ");
            sw.WriteLine("  <col width=219 style='mso-width-source:userset;mso-width-alt:6229;width:164pt'> ");
            sw.WriteLine("  <col class=xl24 width=110 style='mso-width-source:userset;mso-width-alt:3128; width:83pt'> ");
            sw.WriteLine("  <col width=125 style='mso-width-source:userset;mso-width-alt:3811;width:101pt'> ");
            sw.WriteLine("   <col width=134 span=4 style='mso-width-source:userset;mso-width-alt:3811; width: 101pt'> ");

            // The header row lists, in order, business code, business name, account code, account
            // name, funding-source code, funding source, budget amount and the three government
            // share amounts.
            sw.WriteLine("  <tr height=18 style='height:13.5pt'> ");
            sw.WriteLine("   <td height=18 class=xl26 width=80 style='height:13.5pt;width:60pt'>사업코드</td> ");
            sw.WriteLine("   <td class=xl27 width=194 style='width:146pt'>사업명</td> ");
            sw.WriteLine("   <td class=xl26 width=152 style='width:114pt'>계정코드(세목)</td> ");
            sw.WriteLine("   <td class=xl27 width=219 style='width:164pt'>계정명(세목)</td> ");
            sw.WriteLine("   <td class=xl26 width=110 style='width:83pt'>자금원천코드</td> ");
            sw.WriteLine("   <td class=xl27 width=125 style='width:94pt'>자금원천</td> ");

            sw.WriteLine("   <td class=xl27 width=134 style='width:101pt'>예산액</td> ");
            sw.WriteLine("   <td class=xl27 width=134style='width:101pt'>국비</td> ");
            sw.WriteLine("   <td class=xl27 width=134 style='width:101pt'>시도비</td> ");
            sw.WriteLine("   <td class=xl27 width=134 style='width:101pt'>시군구비</td> ");
            sw.WriteLine("  </tr> ");

            // Each grid row is assembled into this string and written as one line.
            string monthlyPurpose = "";

            //세입
            for (int i = 1; i < dw_budget_income.RowCount + 1; i++)
            {
                // Cleared at the start of each row so the previous row's cells are not repeated.
                monthlyPurpose = "";

                monthlyPurpose = monthlyPurpose + "  <tr height=18 style='height:13.5pt'> ";
                monthlyPurpose = monthlyPurpose + "   <td height=18 class=xl26 style='height:13.5pt'>" + dw_budget_income.GetItemString(i, "b_code") + "</td> ";
                // The name cell shows the code in brackets before the name from dic_b_name; the
                // lookup throws when the row's b_code is not in that map.
                monthlyPurpose = monthlyPurpose + "   <td class=xl27>[" + dw_budget_income.GetItemString(i, "b_code") + "]" + dic_b_name[dw_budget_income.GetItemString(i, "b_code")] + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl26>" + dw_budget_income.GetItemString(i, "dcode") + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td>" + dw_budget_income.GetItemString(i, "dcodetext") + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl26>" + dw_budget_income.GetItemString(i, "moneyfrom_code") + "</td> ";
                // The funding-source name comes from dic_moneyFrom_name and throws the same way
                // for an unknown code.
                monthlyPurpose = monthlyPurpose + "   <td>" + dic_moneyFrom_name[dw_budget_income.GetItemString(i, "moneyfrom_code")] + "</td> ";

                // x:num holds the raw value for Excel while the visible text is grouped, e.g.
                // 1234567 appears as "1,234,567" with 1234567 as its number.
                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_income.GetItemDouble(i, "budget") + "'>" + string.Format("{0:#,##0}", dw_budget_income.GetItemDouble(i, "budget")) + " </td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_income.GetItemDouble(i, "budget_gov1") + "'>" + string.Format("{0:#,##0}", dw_budget_income.GetItemDouble(i, "budget_gov1")) + "  </td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_income.GetItemDouble(i, "budget_gov2") + "'>" + string.Format("{0:#,##0}", dw_budget_income.GetItemDouble(i, "budget_gov2")) + "  </td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_income.GetItemDouble(i, "budget_gov3") + "'>" + string.Format("{0:#,##0}", dw_budget_income.GetItemDouble(i, "budget_gov3")) + "  </td> ";

                monthlyPurpose = monthlyPurpose + "  </tr> ";

                sw.WriteLine(monthlyPurpose);
            }

            //세출
            for (int i = 1; i < dw_budget_output.RowCount + 1; i++)
            {
                // Output rows are written with exactly the same cell layout as income rows.
                monthlyPurpose = "";

                monthlyPurpose = monthlyPurpose + "  <tr height=18 style='height:13.5pt'> ";
                monthlyPurpose = monthlyPurpose + "   <td height=18 class=xl26 style='height:13.5pt'>" + dw_budget_output.GetItemString(i, "b_code") + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl27>[" + dw_budget_output.GetItemString(i, "b_code") + "]" + dic_b_name[dw_budget_output.GetItemString(i, "b_code")] + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl26>" + dw_budget_output.GetItemString(i, "dcode") + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td>" + dw_budget_output.GetItemString(i, "dcodetext") + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl26>" + dw_budget_output.GetItemString(i, "moneyfrom_code") + "</td> ";
                monthlyPurpose = monthlyPurpose + "   <td>" + dic_moneyFrom_name[dw_budget_output.GetItemString(i, "moneyfrom_code")] + "</td> ";

                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_output.GetItemDouble(i, "budget") + "'>" + string.Format("{0:#,##0}", dw_budget_output.GetItemDouble(i, "budget")) + " </td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_output.GetItemDouble(i, "budget_gov1") + "'>" + string.Format("{0:#,##0}", dw_budget_output.GetItemDouble(i, "budget_gov1")) + "  </td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_output.GetItemDouble(i, "budget_gov2") + "'>" + string.Format("{0:#,##0}", dw_budget_output.GetItemDouble(i, "budget_gov2")) + "  </td> ";
                monthlyPurpose = monthlyPurpose + "   <td class=xl25 x:num='" + dw_budget_output.GetItemDouble(i, "budget_gov3") + "'>" + string.Format("{0:#,##0}", dw_budget_output.GetItemDouble(i, "budget_gov3")) + "  </td> ";

                monthlyPurpose = monthlyPurpose + "  </tr> ";

                sw.WriteLine(monthlyPurpose);
            }

            // A hidden zero-height row repeats the ten column widths inside a conditional block
            // that only Excel acts on.
            sw.WriteLine("  <![if supportMisalignedColumns]> ");
            sw.WriteLine("  <tr height=0 style='display:none'> ");
            sw.WriteLine("   <td width=80 style='width:60pt'></td> ");
            sw.WriteLine("   <td width=194 style='width:146pt'></td> ");
            sw.WriteLine("   <td width=152 style='width:114pt'></td> ");
            sw.WriteLine("   <td width=219 style='width:164pt'></td> ");
            sw.WriteLine("   <td width=110 style='width:83pt'></td> ");
            sw.WriteLine("   <td width=125 style='width:94pt'></td> ");
            sw.WriteLine("   <td width=134 style='width:101pt'></td> ");
            sw.WriteLine("   <td width=134 style='width:101pt'></td> ");
            sw.WriteLine("   <td width=134 style='width:101pt'></td> ");
            sw.WriteLine("   <td width=134 style='width:101pt'></td> ");
            sw.WriteLine("  </tr> ");
            sw.WriteLine("  <![endif]> ");
            sw.WriteLine(" </table> ");

            sw.WriteLine(" </body> ");

            sw.WriteLine(" </html> ");

            // Closing the writer flushes the buffered text before the stream is closed.
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Toggles the income grid's checkboxes when the mouse is released over the p_checkall
        /// header picture; clicks anywhere else do nothing here.
        /// </summary>
        private void dw_budget_income_MouseUp(object sender, MouseEventArgs e)
        {
            if (dw_budget_income.ObjectUnderMouse.Gob.Name == "p_checkall")
            {
                this.selectAllBudgetIncome();

                return;
            }
        }

        /// <summary>
        /// Flips the check-all state of the income grid, swaps the header picture to match, and
        /// sets every row's chk to the new state.
        /// </summary>
        private void selectAllBudgetIncome()
        {
            int checkCount = 0;

            dw_budget_income.SetRedrawOff();

            // The flag and the picture change together, so the picture shows the state just set.
            if (ib_selectAllBudgetIncome == true)
            {
                ib_selectAllBudgetIncome = false;
                dw_budget_income.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cn.jpg'");
            }
            else
            {
                ib_selectAllBudgetIncome = true;
                dw_budget_income.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cy.jpg'");
            }

            // checkCount records how many rows were checked before this click, while the same loop
            // writes the new state.
            for (int i = 1; i < dw_budget_income.RowCount + 1; i++)
            {
                if (dw_budget_income.GetItemString(i, "chk") == "Y")
                {
                    checkCount++;
                }

                if (ib_selectAllBudgetIncome == true)
                {
                    dw_budget_income.SetItemString(i, "chk", "Y");
                }
                else
                {
                    dw_budget_income.SetItemString(i, "chk", "N");
                    // Unchecking also removes the row's selection highlight; checking does not add
                    // one.
                    dw_budget_income.SelectRow(i, false);
                }
            }

            // When all rows, or all but one, were already checked before the click, every row ends
            // unchecked whatever the flag now says; e.g. 5 rows with 4 checked end with none
            // checked, while 5 rows with none checked end with all checked.
            if (checkCount == dw_budget_income.RowCount - 1 || checkCount == dw_budget_income.RowCount)
            {
                for (int i = 1; i < dw_budget_income.RowCount + 1; i++)
                {
                    dw_budget_income.SetItemString(i, "chk", "N");
                    dw_budget_income.SelectRow(i, false);
                }
            }

            // Redraw was off for the whole pass, so the grid repaints once.
            dw_budget_income.SetRedrawOn();
        }

        /// <summary>
        /// Output-grid twin of the income MouseUp handler, reacting only to the p_checkall header
        /// picture.
        /// </summary>
        private void dw_budget_output_MouseUp(object sender, MouseEventArgs e)
        {
            if (dw_budget_output.ObjectUnderMouse.Gob.Name == "p_checkall")
            {
                this.selectAllBudgetOutput();

                return;
            }
        }

        /// <summary>
        /// Same toggle, picture swap and pre-click count rule as selectAllBudgetIncome, applied to
        /// the output grid and its own flag.
        /// </summary>
        private void selectAllBudgetOutput()
        {
            int checkCount = 0;

            dw_budget_output.SetRedrawOff();

            if (ib_selectAllBudgetOutput == true)
            {
                ib_selectAllBudgetOutput = false;
                dw_budget_output.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cn.jpg'");
            }
            else
            {
                ib_selectAllBudgetOutput = true;
                dw_budget_output.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cy.jpg'");
            }

            for (int i = 1; i < dw_budget_output.RowCount + 1; i++)
            {
                if (dw_budget_output.GetItemString(i, "chk") == "Y")
                {
                    checkCount++;
                }

                if (ib_selectAllBudgetOutput == true)
                {
                    dw_budget_output.SetItemString(i, "chk", "Y");
                }
                else
                {
                    dw_budget_output.SetItemString(i, "chk", "N");
                    dw_budget_output.SelectRow(i, false);
                }
            }

            if (checkCount == dw_budget_output.RowCount - 1 || checkCount == dw_budget_output.RowCount)
            {
                for (int i = 1; i < dw_budget_output.RowCount + 1; i++)
                {
                    dw_budget_output.SetItemString(i, "chk", "N");
                    dw_budget_output.SelectRow(i, false);
                }
            }

            dw_budget_output.SetRedrawOn();
        }
    }
}
