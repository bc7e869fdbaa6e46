/*
 * Runs a monthly payroll grid in a DataWindow with eight slots each for pay, employee deductions
 * and company deductions. GetPaySettings labels and sizes those slots for the year from
 * PaySettingTable; GetDatasFromDB fills the grid with one month's PayTable rows and their
 * PayDetailTable amounts; SaveDatasInDB writes edits back through OLE DB. The year is the year
 * combo's index plus 2020 and the month is ii_month, and loading, saving and export all read them
 * again, so each one acts on the period shown on screen. GetEmployeeList fills the employee
 * dropdown and the db_no-keyed dictionaries that ItemChanged, the spreadsheet import and the
 * export look values up in, and Load runs it before choosing a year. Each grid row carries a
 * row_status of N, U or I, and saving skips the row, updates it and replaces its details, or
 * inserts it.
 */
using Sybase.DataWindow;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using nordelor.common;
using System.Data;
using System.Data.OleDb;

namespace nordelor
{
    public partial class FormPayList : Form
    {     
        /// <summary>
        /// Win32 SendMessage, used only to send a scroll message to the DataWindow's window handle,
        /// because the control does not scroll sideways on its own when the wheel turns.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// 0x0114 is the standard Windows horizontal-scroll message, whatever the constant is
        /// called; its wParam carries one of the SB_ codes below.
        /// </summary>
        const int WM_SCROLL = 0x0114;
        /// <summary>
        /// Scroll request codes sent as wParam: SB_LINELEFT (0) moves the view one column step left
        /// and SB_LINERIGHT (1) one step right.
        /// </summary>
        const int SB_LINELEFT = 0;
        const int SB_LINERIGHT = 1;

        /// <summary>
        /// True until the first Activated event. Load has already filled the employee list by then,
        /// so that first activation is skipped instead of querying the employee table a second
        /// time.
        /// </summary>
        bool ib_firstLoad = true;
        /// <summary>
        /// Selected month, 1 to 12. Set from the clock on Load and by the month buttons. Used as
        /// p_month when loading and inserting, to pick the highlighted month button, and in export
        /// file names and month cells.
        /// </summary>
        int ii_month;

        /// <summary>
        /// Set while GetDatasFromDB fills the grid, so the ItemChanged and ItemFocusChanged
        /// handlers return at once and neither mark rows as changed nor open the calendar during
        /// the load.
        /// </summary>
        bool isLoading;


        /// <summary>
        /// Normalized header titles from ManageTitle, in slot order: index 0 is the title of column
        /// pay1, index 7 of pay8. The import matches spreadsheet titles against them and the export
        /// writes them as headers. They are empty when the year has no settings row.
        /// </summary>
        List<string> dwTitlePay = new List<string>();
        /// <summary>
        /// Same as dwTitlePay, but for the employee-side deduction slots minus1 to minus8.
        /// </summary>
        List<string> dwTitleMinus = new List<string>();
        /// <summary>
        /// Same as dwTitlePay, but for the company-side deduction slots c_minus1 to c_minus8.
        /// </summary>
        List<string> dwTitleCminus = new List<string>();


        /// <summary>
        /// Maps an employee's e_code from EmployeeTable to that employee's db_no. The spreadsheet
        /// import uses it to find who a record belongs to. Employees with a NULL e_code are left
        /// out, and when two share a code only the first by db_no is kept.
        /// </summary>
        Dictionary<string, int> dicExcelCodeAndEno = new Dictionary<string, int>();
        /// <summary>
        /// Maps an employee db_no to the w4c_e_code the grid shows and the export writes. A NULL
        /// code is stored as an empty string, which the save check then rejects.
        /// </summary>
        Dictionary<int, string> dicSystemECode = new Dictionary<int, string>();
        /// <summary>
        /// Maps an employee db_no to the name written in the export's name column.
        /// </summary>
        Dictionary<int, string> dicEname = new Dictionary<int, string>();
        /// <summary>
        /// Maps an employee db_no to a default pay type, copied into a row when its employee is
        /// picked or imported. NULL is stored as an empty string.
        /// </summary>
        Dictionary<int, string> dicPayType = new Dictionary<int, string>();
        /// <summary>
        /// Maps an employee db_no to e_pos, copied into imported rows. NULL is stored as an empty
        /// string.
        /// </summary>
        Dictionary<int, string> dicEpos = new Dictionary<int, string>();

        /// <summary>
        /// Builds the designer controls, then points the DataWindow at the runtime library and adds
        /// the Shift+wheel handler.
        /// </summary>
        public FormPayList()
        {
            InitializeComponent();

            // Replaces the library path written by the designer with the .pbl next to the running
            // executable. The DataWindowObject is then assigned again so the dw_pay_list object is
            // loaded from that library.
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            dw_list.DataWindowObject = "dw_pay_list";
            dw_list.SetRedrawOn();

            // Wired here because the designer does not list a MouseWheel handler for dw_list.
            dw_list.MouseWheel += new MouseEventHandler(dw_list_MouseWheel);
        }

        /// <summary>
        /// Turns Shift plus the mouse wheel into horizontal scrolling: a positive Delta (wheel
        /// turned away from the user) scrolls one step left and any other value one step right.
        /// Without Shift, the wheel keeps its normal vertical behavior.
        /// </summary>
        void dw_list_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Shift) {
                int mouseEvent = e.Delta > 0 ? SB_LINELEFT : SB_LINERIGHT;
                // lParam is zero because the message comes from code and not from a scroll bar
                // control.
                SendMessage(dw_list.Handle, WM_SCROLL, (IntPtr)mouseEvent, IntPtr.Zero);
            }
        }

        private void panelMainMenu_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shows the help dialog behind the small tip button. It is modal and returns nothing to
        /// this form.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            FormAboutTransferPay fatp = new FormAboutTransferPay();
            fatp.ShowDialog();
        }

        /// <summary>
        /// Opens the pay-layout settings dialog. Only when that dialog reports a save are the
        /// header texts and column widths reloaded; the rows on screen are not re-read.
        /// </summary>
        private void buttonSetting_Click(object sender, EventArgs e)
        {
            FormPaySetting fps = new FormPaySetting();
            fps.ShowDialog();

            if (fps.IsSaved())
            {
                GetPaySettings();
            }
        }

        /// <summary>
        /// Rebuilds the grid's pay and deduction headers for the selected year. Every slot is first
        /// cleared and hidden. Then the PaySettingTable row for that year supplies header texts
        /// (reader columns 0-7 for pay, 8-15 for employee deductions, 16-23 for company deductions)
        /// and the three counts (24-26) of slots to make visible. The title lists are refilled
        /// along the way for the import and export code.
        /// </summary>
        void GetPaySettings()
        {
            dw_list.SetRedrawOff();
            // Converts the year combo index back to a year: Load adds items from 2020 upward, so
            // index 4 gives 2024.
            int li_year = comboBoxYear.SelectedIndex + 2020;


            // Resets all eight slots of the three groups to a blank, one-line header with a hidden
            // (zero-width) column. Slots the year's settings do not name therefore stay hidden,
            // and a year with no settings row shows none of them.
            for (int i = 1; i <= 8; i++)
            {
                dw_list.Modify("pay" + i.ToString() + "_sort.text = ''");
                dw_list.Modify("minus" + i.ToString() + "_sort.text = ''");
                dw_list.Modify("c_minus" + i.ToString() + "_sort.text = ''");
                
                dw_list.Modify("pay" + i.ToString() + ".width = '0'");
                dw_list.Modify("minus" + i.ToString() + ".width = '0'");
                dw_list.Modify("c_minus" + i.ToString() + ".width = '0'");

                dw_list.Modify("pay" + i.ToString() + "_sort.y = '11'");
                dw_list.Modify("minus" + i.ToString() + "_sort.y = '11'");
                dw_list.Modify("c_minus" + i.ToString() + "_sort.y = '11'");

                dw_list.Modify("pay" + i.ToString() + "_sort.height = '14'");
                dw_list.Modify("minus" + i.ToString() + "_sort.height = '14'");
                dw_list.Modify("c_minus" + i.ToString() + "_sort.height = '14'");
            }

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            // Cleared before reading, so if the query returns no row the lists stay empty. Then
            // the import can match no slot and the export writes no pay columns.
            dwTitlePay.Clear();
            dwTitleMinus.Clear();
            dwTitleCminus.Clear();

            OleDbCommand cmd = new OleDbCommand(
                  "" +
                  " select " +
                  "      pay1, pay2, pay3, pay4, pay5, pay6, pay7, pay8, " +
                  "      minus1, minus2, minus3, minus4, minus5, minus6, minus7, minus8,  " +
                  "      c_minus1, c_minus2, c_minus3, c_minus4, c_minus5, c_minus6, c_minus7, c_minus8,  " +
                  "      pay_count, minus_count, c_minus_count  " +
                  " from " +
                  "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PaySettingTable] " +
                  " where year = " + li_year, 
                  conn
            );

            OleDbDataReader rd = cmd.ExecuteReader();

            try
            {
                while (rd.Read())
                {
                    for (int i = 1; i <= 8; i++)
                    {
                        // A title containing a newline gets a taller header moved up (y 6, height
                        // 25 instead of y 11, height 14) so both lines fit.
                        if (rd.GetString(i - 1).IndexOf("\n") > -1)
                        {
                            dw_list.Modify("pay" + i.ToString() + "_sort.y = '6'");
                            dw_list.Modify("pay" + i.ToString() + "_sort.height = '25'");
                        }

                        if (rd.GetString(8 + i - 1).IndexOf("\n") > -1)
                        {
                            dw_list.Modify("minus" + i.ToString() + "_sort.y = '6'");
                            dw_list.Modify("minus" + i.ToString() + "_sort.height = '25'");
                        }

                        if (rd.GetString(16 + i - 1).IndexOf("\n") > -1)
                        {
                            dw_list.Modify("c_minus" + i.ToString() + "_sort.y = '6'");
                            dw_list.Modify("c_minus" + i.ToString() + "_sort.height = '25'");
                        }

                        // The header text is set through a DataWindow Modify expression, where
                        // "~r" is the escape for a line break, so each stored newline is rewritten
                        // that way.
                        dw_list.Modify("pay" + i.ToString() + "_sort.text = '" + rd.GetString(i - 1).Replace("\n", "~r") + "'");
                        dw_list.Modify("minus" + i.ToString() + "_sort.text = '" + rd.GetString(8 + i - 1).Replace("\n", "~r") + "'");
                        dw_list.Modify("c_minus" + i.ToString() + "_sort.text = '" + rd.GetString(16 + i - 1).Replace("\n", "~r") + "'");

                        // Only the normalized first line of each title is kept for matching and
                        // export, so a two-line header becomes its first line with spaces removed.
                        dwTitlePay.Add(ManageTitle(rd.GetString(i - 1)));
                        dwTitleMinus.Add(ManageTitle(rd.GetString(8 + i - 1)));
                        dwTitleCminus.Add(ManageTitle(rd.GetString(16 + i - 1)));
                    }

                    // Widens only the first pay_count pay columns to 63. For example, a count of 5
                    // shows pay1 to pay5 and leaves pay6 to pay8 at width 0. The two loops below
                    // do the same for the deduction counts.
                    for (int i = 1; i <= rd.GetInt32(24); i++)
                    {
                        dw_list.Modify("pay" + i.ToString() + ".width = '63'");
                    }

                    for (int i = 1; i <= rd.GetInt32(25); i++)
                    {
                        dw_list.Modify("minus" + i.ToString() + ".width = '63'");
                    }

                    for (int i = 1; i <= rd.GetInt32(26); i++)
                    {
                        dw_list.Modify("c_minus" + i.ToString() + ".width = '63'");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while reading is kept only in a local. The loop ends early and the
                // headers and titles set before the failure remain.
                string errMsg = ex.Message;
            }
            rd.Close();

            conn.Close();
            // Redraw stays off from the start of the method so the many Modify calls paint once,
            // here.
            dw_list.SetRedrawOn();
        }

        /// <summary>
        /// Normalizes a setting title for comparison with spreadsheet titles. It keeps the text
        /// before the first newline, expands "장기요양" to "장기요양보험", and removes every space. For
        /// example "국민 연금\n(본인)" becomes "국민연금". The expansion is checked before spaces are
        /// removed, so "장기 요양" is not expanded.
        /// </summary>
        string ManageTitle(string value)
        {
            int inm = value.IndexOf("\n");

            if (inm > -1)
            {
                value = value.Substring(0, inm);
            }

            if(value == "장기요양")
            {
                value = "장기요양보험";
            }

            value = value.Replace(" ", "");

            return value;
        }

        /// <summary>
        /// Employees are loaded first because the rows loaded later look up w4c_e_code in
        /// dicSystemECode. The year combo gets 81 entries, 2020 through 2100. Setting SelectedIndex
        /// last fires comboBoxYear_SelectedIndexChanged, which loads that year's layout and the
        /// current month's rows. The current year must fall between 2020 and 2100 for that index to
        /// exist.
        /// </summary>
        private void FormPayList_Load(object sender, EventArgs e)
        {
            GetEmployeeList();

            ii_month = DateTime.Now.Month;

            for (int i = 2020; i <= 2100; i++)
            {
                comboBoxYear.Items.Add(i.ToString() + " 년");
            }

            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2020;
        }

        /// <summary>
        /// Layout before data, so the headers and visible columns match the chosen year before its
        /// rows appear. Changing the year keeps ii_month.
        /// </summary>
        private void comboBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetPaySettings();
            GetDatasFromDB();
        }

        /// <summary>
        /// Resets all twelve month buttons to the default color, then highlights the one matching
        /// ii_month. A value outside 1 to 12 leaves none highlighted.
        /// </summary>
        void ShowSelectedMonth()
        {
            buttonMonth1.BackColor = SystemColors.Control;
            buttonMonth2.BackColor = SystemColors.Control;
            buttonMonth3.BackColor = SystemColors.Control;
            buttonMonth4.BackColor = SystemColors.Control;
            buttonMonth5.BackColor = SystemColors.Control;
            buttonMonth6.BackColor = SystemColors.Control;
            buttonMonth7.BackColor = SystemColors.Control;
            buttonMonth8.BackColor = SystemColors.Control;
            buttonMonth9.BackColor = SystemColors.Control;
            buttonMonth10.BackColor = SystemColors.Control;
            buttonMonth11.BackColor = SystemColors.Control;
            buttonMonth12.BackColor = SystemColors.Control;

            if(ii_month == 1)
            {
                buttonMonth1.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 2)
            {
                buttonMonth2.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 3)
            {
                buttonMonth3.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 4)
            {
                buttonMonth4.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 5)
            {
                buttonMonth5.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 6)
            {
                buttonMonth6.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 7)
            {
                buttonMonth7.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 8)
            {
                buttonMonth8.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 9)
            {
                buttonMonth9.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 10)
            {
                buttonMonth10.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 11)
            {
                buttonMonth11.BackColor = Color.LightSteelBlue;
            }
            else if (ii_month == 12)
            {
                buttonMonth12.BackColor = Color.LightSteelBlue;
            }
        }

        /// <summary>
        /// Replaces the grid with the PayTable rows of the selected year and month, then fills each
        /// row's pay and deduction slots from PayDetailTable. It runs in two passes: the first
        /// reader is closed before the per-row detail queries start on the same connection. Any
        /// unsaved edits in the grid are discarded by the Reset.
        /// </summary>
        void GetDatasFromDB()
        {
            // Set before any row is inserted so the edit and focus handlers ignore the values set
            // during loading.
            isLoading = true;

            int ll_row = 0;
            ShowSelectedMonth();
            int li_year = comboBoxYear.SelectedIndex + 2020;


            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            string sql = "";

            dw_list.SetRedrawOff();
            dw_list.Reset();

            sql = " select ";
            sql += "      db_no, e_no, paytype, paydate, work_days, work_times, extend_times, night_times, holiday_times, retire_money, e_pos ";
            sql += " from ";
            sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayTable] ";
            sql += " where p_year = " + li_year + " and p_month = " + ii_month;
            OleDbCommand cmd = new OleDbCommand(
                  sql,
                  conn
            );


            OleDbDataReader rd = cmd.ExecuteReader();

            while (rd.Read())
            {
                try
                {
                    // InsertRow(0) appends after the last row, so rows appear in the order the
                    // query returns them.
                    ll_row = dw_list.InsertRow(0);

                    // The numeric columns are read with GetInt32, so a NULL in any of them throws.
                    // The catch below then leaves that row partly filled and moves on to the next
                    // record.
                    dw_list.SetItemDouble(ll_row, "db_no", rd.GetInt32(0));
                    dw_list.SetItemDouble(ll_row, "e_no", rd.GetInt32(1));
                    dw_list.SetItemString(ll_row, "paytype", rd.GetString(2));
                    dw_list.SetItemString(ll_row, "paydate", rd.GetString(3));
                    dw_list.SetItemDouble(ll_row, "work_days", rd.GetInt32(4));
                    dw_list.SetItemDouble(ll_row, "work_times", rd.GetInt32(5));
                    dw_list.SetItemDouble(ll_row, "extend_times", rd.GetInt32(6));
                    dw_list.SetItemDouble(ll_row, "night_times", rd.GetInt32(7));
                    dw_list.SetItemDouble(ll_row, "holiday_times", rd.GetInt32(8));
                    dw_list.SetItemDouble(ll_row, "retire_money", rd.GetInt32(9));
                    dw_list.SetItemString(ll_row, "e_pos", rd.IsDBNull(10) ? "" : rd.GetString(10));
                    // The system employee code comes from the current employee list, keyed by
                    // e_no, not from PayTable.
                    // An employee no longer in the list leaves the code empty, so a later save of
                    // this row asks for it instead of failing on a null.
                    string ls_ecode;
                    dw_list.SetItemString(ll_row, "w4c_e_code", dicSystemECode.TryGetValue(rd.GetInt32(1), out ls_ecode) ? ls_ecode : "");
                }
                catch(Exception ex)
                {
                    string msg = ex.Message;
                }
            }
            rd.Close();

            // Second pass: each loaded row's db_no keys its detail rows in PayDetailTable.
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                sql = "";

                sql = " select ";
                sql += "      money_type, paydw_index, money ";
                sql += " from ";
                sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                sql += " where pay_db_no = " + dw_list.GetItemDouble(i, "db_no");
                cmd = new OleDbCommand(
                      sql,
                      conn
                );


                rd = cmd.ExecuteReader();

                try
                {
                    while (rd.Read())
                    {
                        string ls_column = "";
                        // money_type chooses the column group and paydw_index the slot: 'p' with 3
                        // fills pay3, 'm' with 3 fills minus3, and 'c' with 3 fills c_minus3. Any
                        // other type leaves the column name empty, the SetItemDouble call fails,
                        // and the catch skips the rest of that row's details.
                        if (rd.GetString(0) == "p")
                        {
                            ls_column = "pay" + rd.GetInt32(1).ToString();
                        }
                        else if (rd.GetString(0) == "m")
                        {
                            ls_column = "minus" + rd.GetInt32(1).ToString();
                        }
                        else if (rd.GetString(0) == "c")
                        {
                            ls_column = "c_minus" + rd.GetInt32(1).ToString();
                        }

                        dw_list.SetItemDouble(i, ls_column, rd.GetInt32(2));
                    }
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                }
                rd.Close();
            }
            

            conn.Close();

            // Cleared before redraw is turned back on, so edits made after the load reach the
            // change handlers again.
            isLoading = false;
            dw_list.SetRedrawOn();
        }

        /// <summary>
        /// Every month button works the same way: it sets ii_month and reloads the grid for the
        /// current year, discarding unsaved edits. The highlight moves in ShowSelectedMonth.
        /// </summary>
        private void buttonMonth1_Click(object sender, EventArgs e)
        {
            ii_month = 1;
            GetDatasFromDB();
        }

        private void buttonMonth2_Click(object sender, EventArgs e)
        {
            ii_month = 2;
            GetDatasFromDB();
        }

        private void buttonMonth3_Click(object sender, EventArgs e)
        {
            ii_month = 3;
            GetDatasFromDB();
        }

        private void buttonMonth4_Click(object sender, EventArgs e)
        {
            ii_month = 4;
            GetDatasFromDB();
        }

        private void buttonMonth5_Click(object sender, EventArgs e)
        {
            ii_month = 5;
            GetDatasFromDB();
        }

        private void buttonMonth6_Click(object sender, EventArgs e)
        {
            ii_month = 6;
            GetDatasFromDB();
        }

        private void buttonMonth7_Click(object sender, EventArgs e)
        {
            ii_month = 7;
            GetDatasFromDB();
        }

        private void buttonMonth8_Click(object sender, EventArgs e)
        {
            ii_month = 8;
            GetDatasFromDB();
        }

        private void buttonMonth9_Click(object sender, EventArgs e)
        {
            ii_month = 9;
            GetDatasFromDB();
        }

        private void buttonMonth10_Click(object sender, EventArgs e)
        {
            ii_month = 10;
            GetDatasFromDB();
        }

        private void buttonMonth11_Click(object sender, EventArgs e)
        {
            ii_month = 11;
            GetDatasFromDB();
        }

        private void buttonMonth12_Click(object sender, EventArgs e)
        {
            ii_month = 12;
            GetDatasFromDB();
        }

        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            int ll_insert = dw_list.InsertRow(0);
            string payDate = string.Format("{0:yyyyMMdd}", dateTimePickerDefaultPayDate.Value);
            dw_list.SetItemString(ll_insert, "row_status", "I");
            dw_list.SetItemString(ll_insert, "paydate", payDate);
        }

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            if (e.ColumnName == "e_no")
            {
                // For e_no the dropdown's data value is the employee db_no that GetEmployeeList
                // stored, delivered as text, so it parses to the dictionary key.
                int li_eno = int.Parse(e.Data);
                dw_list.SetItemString(e.RowNumber, "w4c_e_code", dicSystemECode[li_eno]);
                dw_list.SetItemString(e.RowNumber, "paytype", dicPayType[li_eno]);
            }

            if (dw_list.GetItemString(e.RowNumber, "row_status") == "N")
            {
                dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }
        }

        /// <summary>
        /// When focus enters a row's pay-date cell, a calendar dialog opens on that date. A date
        /// that is not eight characters long opens the calendar on today instead. Choosing a date
        /// writes it in eight-digit form, marks an N row as U, and moves focus to work_days.
        /// Closing the calendar without a choice changes nothing.
        /// </summary>
        private void dw_list_ItemFocusChanged(object sender, ItemFocusChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            int rowNumber = e.RowNumber;

            if (e.ColumnName == "paydate")
            {
                string ls_date = dw_list.GetItemString(rowNumber, "paydate");
                if (ls_date.Length != 8)
                {
                    ls_date = string.Format("{0:yyyyMMdd}", DateTime.Now);
                }

                FormCalendar fc = new FormCalendar(ls_date);
                fc.ShowDialog();

                if (fc.IsClicked())
                {
                    DateTime ld = fc.GetSelectedDate();
                    string payDate = string.Format("{0:yyyyMMdd}", ld);
                    dw_list.SetItemString(rowNumber, "paydate", payDate);

                    if (dw_list.GetItemString(rowNumber, "row_status") == "N")
                    {
                        dw_list.SetItemString(rowNumber, "row_status", "U");
                    }

                    dw_list.SetColumn("work_days");
                }
            }
        }

        /// <summary>
        /// Saving goes through SaveDatasInDB, which the spreadsheet import also calls.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveDatasInDB();
        }
        private void SaveDatasInDB()
        {
            int li_year = comboBoxYear.SelectedIndex + 2020;

            // AcceptText commits a value still being typed in the current cell, so it is checked
            // and saved with the rest.
            dw_list.AcceptText();

            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "row_status") == "N")
                {
                    continue;
                }

                // A row without an employee stops the save at that row, with focus on the employee
                // column.
                if (dw_list.GetItemString(i, "e_no") == null)
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("e_no");
                    MessageBox.Show(i.ToString() + "번째 줄에서 직원명을 입력해주십시오.");
                    return;
                }


                if (dw_list.GetItemString(i, "w4c_e_code").Trim() == "")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("w4c_e_code");
                    MessageBox.Show(i.ToString() + "번째 줄에서 시스템 직원 번호를 입력해주십시오.");
                    return;
                }

                // The pay-date check moves focus to the row but not to a column, because the date
                // is entered through the calendar that opens when the column gets focus.
                if (dw_list.GetItemString(i, "paydate").Trim() == "")
                {
                    dw_list.SetRow(i);
                    MessageBox.Show(i.ToString() + "번째 줄에서 지급년월일을 입력해주십시오.");
                    return;
                }

                if (dw_list.GetItemString(i, "paytype").Trim() == "")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("paytype");
                    MessageBox.Show(i.ToString() + "번째 줄에서 지급유형을 선택해주십시오.");
                    return;
                }
            }

            // One connection serves every row's statements, and no transaction is opened. Each
            // statement takes effect when it runs, so rows written before a failing statement stay
            // written.
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();
            string sql = "";
            bool isSaved = false;
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "row_status") == "N")
                {
                    continue;
                }
                sql = "";

                // Update path for a row that came from the database and was edited.
                if (dw_list.GetItemString(i, "row_status") == "U")
                {
                    isSaved = true;

                    sql += " update ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayTable] ";
                    sql += " set ";
                    // OLE DB binds "?" markers by position, not by name. The names given to
                    // AddWithValue below are ignored for binding, so the Add calls must follow the
                    // order of the markers: e_no, paytype, paydate, the five hour and day counts,
                    // retire_money, and then db_no last for the WHERE clause.
                    sql += "      e_no = ?, paytype = ?, paydate =? , work_days = ?, work_times = ?, extend_times = ?, night_times = ?, holiday_times = ?, retire_money = ? ";
                    sql += " where ";
                    sql += "     db_no= ?";

                    OleDbCommand cmd = new OleDbCommand(
                          sql, conn
                    );

                    cmd.Parameters.AddWithValue("e_no", dw_list.GetItemString(i, "e_no").Trim());
                    cmd.Parameters.AddWithValue("paytype", dw_list.GetItemString(i, "paytype").Trim());
                    cmd.Parameters.AddWithValue("paydate", dw_list.GetItemString(i, "paydate").Trim());
                    cmd.Parameters.AddWithValue("work_days", dw_list.GetItemDouble(i, "work_days"));
                    cmd.Parameters.AddWithValue("work_times", dw_list.GetItemDouble(i, "work_times"));
                    cmd.Parameters.AddWithValue("extend_times", dw_list.GetItemDouble(i, "extend_times"));
                    cmd.Parameters.AddWithValue("night_times", dw_list.GetItemDouble(i, "night_times"));
                    cmd.Parameters.AddWithValue("holiday_times", dw_list.GetItemDouble(i, "holiday_times"));
                    cmd.Parameters.AddWithValue("retire_money", dw_list.GetItemDouble(i, "retire_money"));
                    cmd.Parameters.AddWithValue("db_no", dw_list.GetItemString(i, "db_no").Trim());
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    // All detail rows of this pay record are removed first. The three inserts
                    // below then recreate exactly eight per group, so the stored set matches the
                    // grid's slots whatever was there before.
                    sql = " delete from  nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                    sql += " where pay_db_no = ?  ";


                    OleDbCommand cmd4 = new OleDbCommand(
                          sql, conn
                    );

                    cmd4.Parameters.AddWithValue("pay_db_no", dw_list.GetItemString(i, "db_no").Trim());
                    cmd4.ExecuteNonQuery();
                    cmd4.Dispose();

                    // The record key is put into the VALUES text as a number, while each amount
                    // goes through a parameter marker.
                    int li_pay_db_no = int.Parse(dw_list.GetItemString(i, "db_no").ToString());
                    sql = " insert into ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                    sql += "      (pay_db_no, money_type, paydw_index, money) ";
                    sql += " values ";

                    // Builds one multi-row insert with eight tuples. For key 57 the text reads
                    // "(57, 'p', 1, ?) , (57, 'p', 2, ?) ..." up to slot 8, giving eight markers.
                    for (int p = 1; p <= 8; p++)
                    {
                        if(p > 1)
                        {
                            sql += " , ";
                        }
                        sql += "      (" + li_pay_db_no + ", 'p', " + p + ", ?) ";
                    }

                    OleDbCommand cmd5 = new OleDbCommand(
                          sql, conn
                    );

                    // Parameters are added in slot order 1 to 8, matching the markers in the eight
                    // tuples built above.
                    for (int p = 1; p <= 8; p++)
                    {
                        cmd5.Parameters.AddWithValue("money" + p.ToString(), dw_list.GetItemString(i, "pay" + p.ToString()));
                    }

                    cmd5.ExecuteNonQuery();
                    cmd5.Dispose();


                    // Same eight-tuple insert for the employee deductions, tagged 'm' and read
                    // from minus1 to minus8.
                    sql = " insert into ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                    sql += "      (pay_db_no, money_type, paydw_index, money) ";
                    sql += " values ";

                    for (int m = 1; m <= 8; m++)
                    {
                        if (m > 1) 
                        {
                            sql += " , ";
                        }
                        sql += "      (" + li_pay_db_no + ", 'm', " + m + ", ?) ";
                    }

                    OleDbCommand cmd6 = new OleDbCommand(
                          sql, conn
                    );

                    for (int m = 1; m <= 8; m++)
                    {
                        cmd6.Parameters.AddWithValue("money" + m.ToString(), dw_list.GetItemString(i, "minus" + m.ToString()));
                    }

                    cmd6.ExecuteNonQuery();
                    cmd6.Dispose();


                    // Same eight-tuple insert for the company deductions, tagged 'c' and read from
                    // c_minus1 to c_minus8.
                    sql = " insert into ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                    sql += "      (pay_db_no, money_type, paydw_index, money) ";
                    sql += " values ";

                    for (int c = 1; c <= 8; c++)
                    {
                        if (c > 1)
                        {
                            sql += " , ";
                        }
                        sql += "      (" + li_pay_db_no + ", 'c', " + c + ", ?) ";
                    }

                    OleDbCommand cmd7 = new OleDbCommand(
                          sql, conn
                    );

                    for (int c = 1; c <= 8; c++)
                    {
                        cmd7.Parameters.AddWithValue("money" + c.ToString(), dw_list.GetItemString(i, "c_minus" + c.ToString()));
                    }

                    cmd7.ExecuteNonQuery();
                    cmd7.Dispose();

                }
                else if (dw_list.GetItemString(i, "row_status") == "I")
                {
                    isSaved = true;

                    sql += " insert into ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayTable] ";
                    sql += "      (e_no, p_year, p_month, paytype, paydate, work_days, work_times, extend_times, night_times, holiday_times, retire_money) ";
                    sql += " values ";
                    sql += "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ";

                    OleDbCommand cmd = new OleDbCommand(
                          sql, conn
                    );

                    // Parameters follow the eleven-column list in order. p_year and p_month come
                    // from the screen selection, so the record is filed under the year and month
                    // shown, whatever its pay date is.
                    cmd.Parameters.AddWithValue("e_no", dw_list.GetItemString(i, "e_no").Trim());
                    cmd.Parameters.AddWithValue("p_year", li_year);
                    cmd.Parameters.AddWithValue("p_month", ii_month);
                    cmd.Parameters.AddWithValue("paytype", dw_list.GetItemString(i, "paytype").Trim());
                    cmd.Parameters.AddWithValue("paydate", dw_list.GetItemString(i, "paydate").Trim());
                    cmd.Parameters.AddWithValue("work_days", dw_list.GetItemDouble(i, "work_days"));
                    cmd.Parameters.AddWithValue("work_times", dw_list.GetItemDouble(i, "work_times"));
                    cmd.Parameters.AddWithValue("extend_times", dw_list.GetItemDouble(i, "extend_times"));
                    cmd.Parameters.AddWithValue("night_times", dw_list.GetItemDouble(i, "night_times"));
                    cmd.Parameters.AddWithValue("holiday_times", dw_list.GetItemDouble(i, "holiday_times"));
                    cmd.Parameters.AddWithValue("retire_money", dw_list.GetItemDouble(i, "retire_money"));
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();


                    // The new record's db_no is taken as the highest db_no among records with the
                    // same employee, year, month and pay type. That is the record just inserted as
                    // long as db_no grows with each insert.
                    sql = " select max(db_no) ";
                    sql += " from  nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayTable] ";
                    sql += " where e_no = ? and p_year = ? and p_month = ? and paytype = ? ";
                    OleDbCommand cmd2 = new OleDbCommand(
                          sql, conn
                    );

                    cmd2.Parameters.AddWithValue("e_no", dw_list.GetItemString(i, "e_no").Trim());
                    cmd2.Parameters.AddWithValue("p_year", li_year);
                    cmd2.Parameters.AddWithValue("p_month", ii_month);
                    cmd2.Parameters.AddWithValue("paytype", dw_list.GetItemString(i, "paytype").Trim());


                    OleDbDataReader rd = cmd2.ExecuteReader();
                    // Stays 0 if the lookup returns no row, and the detail inserts below then use
                    // 0 as their key.
                    int li_pay_db_no = 0;
                    while (rd.Read())
                    {
                        li_pay_db_no = rd.GetInt32(0);
                        break;
                    }
                    rd.Close();
                    cmd2.Dispose();

                    // Same three eight-tuple detail inserts as the update path, keyed by the db_no
                    // found above.
                    sql = " insert into ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                    sql += "      (pay_db_no, money_type, paydw_index, money) ";
                    sql += " values ";

                    for (int p = 1; p <= 8; p++)
                    {
                        if (p > 1)
                        {
                            sql += " , ";
                        }
                        sql += "      (" + li_pay_db_no + ", 'p', " + p + ", ?) ";
                    }

                    OleDbCommand cmd3 = new OleDbCommand(
                          sql, conn
                    );

                    for (int p = 1; p <= 8; p++)
                    {
                        cmd3.Parameters.AddWithValue("money" + p.ToString(), dw_list.GetItemString(i, "pay" + p.ToString()));
                    }

                    cmd3.ExecuteNonQuery();
                    cmd3.Dispose();


                    sql = " insert into ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                    sql += "      (pay_db_no, money_type, paydw_index, money) ";
                    sql += " values ";

                    for (int m = 1; m <= 8; m++)
                    {
                        if (m > 1)
                        {
                            sql += " , ";
                        }
                        sql += "      (" + li_pay_db_no + ", 'm', " + m + ", ?) ";
                    }

                    OleDbCommand cmd8 = new OleDbCommand(
                          sql, conn
                    );

                    for (int m = 1; m <= 8; m++)
                    {
                        cmd8.Parameters.AddWithValue("money" + m.ToString(), dw_list.GetItemString(i, "minus" + m.ToString()));
                    }

                    cmd8.ExecuteNonQuery();
                    cmd8.Dispose();


                    sql = " insert into ";
                    sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] ";
                    sql += "      (pay_db_no, money_type, paydw_index, money) ";
                    sql += " values ";

                    for (int c = 1; c <= 8; c++)
                    {
                        if (c > 1)
                        {
                            sql += " , ";
                        }
                        sql += "      (" + li_pay_db_no + ", 'c', " + c + ", ?) ";
                    }

                    OleDbCommand cmd9 = new OleDbCommand(
                          sql, conn
                    );

                    for (int c = 1; c <= 8; c++)
                    {
                        cmd9.Parameters.AddWithValue("money" + c.ToString(), dw_list.GetItemString(i, "c_minus" + c.ToString()));
                    }

                    cmd9.ExecuteNonQuery();
                    cmd9.Dispose();
                }

                // The row is marked N only after all its statements have run, so a repeated save
                // does not write it again. If a statement throws, this line is not reached and the
                // row keeps its mark.
                dw_list.SetItemString(i, "row_status", "N");
            }
            // The reload reads the new db_no values back into the grid, so a later edit of an
            // inserted row updates the record instead of inserting it again.
            conn.Close();

            if (isSaved)
            {
                GetDatasFromDB();
                FormSaveNotice fsn = new FormSaveNotice("저장되었습니다.", false, false, 278);
                fsn.Show();
            }
        }

        /// <summary>
        /// Every activation after the first reloads the employee list and dictionaries, so the
        /// dropdown and lookups follow changes to the employee table. The rows on screen are not
        /// reloaded.
        /// </summary>
        private void FormPayList_Activated(object sender, EventArgs e)
        {
            if(ib_firstLoad)
            {
                ib_firstLoad = false;
                return;
            }

            GetEmployeeList();
        }

        /// <summary>
        /// Rebuilds the e_no dropdown (value = employee db_no, display = name) and the five
        /// employee dictionaries from EmployeeTable in ascending db_no order. Everything is cleared
        /// first, so this can run again on each activation.
        /// </summary>
        void GetEmployeeList()
        {
            int ll_row = 0;

            DataWindowChild data = dw_list.GetChild("e_no");
            data.Reset();
            dicExcelCodeAndEno.Clear();
            dicSystemECode.Clear();
            dicPayType.Clear();
            dicEname.Clear();
            dicEpos.Clear();

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            OleDbCommand cmd = new OleDbCommand(
                  "" +
                  " select " +
                  "      db_no,  e_name, w4c_e_code, paytype, e_code, e_pos" +
                  " from " +
                  "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "EmployeeTable] " +
                  " order by " +
                  "      db_no asc ", 
                  conn
            );


            OleDbDataReader rd = cmd.ExecuteReader();

            try
            {
                while (rd.Read())
                {
                    // InsertRow(0) appends, so the dropdown lists employees in ascending db_no
                    // order.
                    ll_row = data.InsertRow(0);
                    // e_code is optional. A NULL is skipped, and a repeated code keeps the
                    // employee with the lower db_no because rows arrive in ascending order.
                    if (!rd.IsDBNull(4) && !dicExcelCodeAndEno.ContainsKey(rd.GetString(4)))
                    {
                        dicExcelCodeAndEno.Add(rd.GetString(4), rd.GetInt32(0));
                    }
                    // The other dictionaries take every employee. A NULL system code, pay type or
                    // position is stored as an empty string; the name is read without a NULL
                    // check.
                    dicSystemECode.Add(rd.GetInt32(0), rd.IsDBNull(2) ? "" : rd.GetString(2));
                    dicPayType.Add(rd.GetInt32(0), rd.IsDBNull(3) ? "" : rd.GetString(3));
                    dicEname.Add(rd.GetInt32(0), rd.GetString(1));
                    dicEpos.Add(rd.GetInt32(0), rd.IsDBNull(5) ? "" : rd.GetString(5));
                    data.SetItemDouble(ll_row, "value", rd.GetInt32(0));
                    data.SetItemString(ll_row, "display", rd.GetString(1));
                }
            }
            catch(Exception ex)
            {
                // A read error ends the loop. Dictionaries and dropdown keep the employees read so
                // far.
                string errMsg = ex.Message;
            }
            rd.Close();
            conn.Close();
        }

        private void dw_list_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A mouse-up on the header picture named p_checkall toggles all rows' check boxes. Clicks
        /// anywhere else do nothing here.
        /// </summary>
        private void dw_list_MouseUp(object sender, MouseEventArgs e)
        {
            int rn = dw_list.ObjectUnderMouse.RowNumber;

            if (dw_list.ObjectUnderMouse.Gob.Name == "p_checkall")
            {
                SelectAll();
                return;
            }
        }

        /// <summary>
        /// Current state of the check-all toggle. It starts false, so the first header click checks
        /// every row.
        /// </summary>
        bool ib_selectAll = false;
        /// <summary>
        /// Flips ib_selectAll, swaps the header picture between the checked and unchecked image
        /// files in the application folder, then sets chk to Y or N on every row and highlights or
        /// clears each row to match. Redraw is off meanwhile so the grid repaints once.
        /// </summary>
        public void SelectAll()
        {
            int ll_checked_count = 0;


            dw_list.SetRedrawOff();


            if (ib_selectAll)
            {
                ib_selectAll = false;
                dw_list.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cn.jpg'");
            }
            else
            {
                ib_selectAll = true;
                dw_list.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cy.jpg'");
            }


            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (dw_list.GetItemString(i, "chk") == "Y")
                {
                    ll_checked_count++;
                }

                if (ib_selectAll)
                {
                    dw_list.SetItemString(i, "chk", "Y");
                    dw_list.SelectRow(i, true);
                }
                else
                {
                    dw_list.SetItemString(i, "chk", "N");
                    dw_list.SelectRow(i, false);
                }
            }


            dw_list.SetRedrawOn();
        }

        private void buttonDeleteRow_Click(object sender, EventArgs e)
        {
            // AcceptText commits a check box just clicked, so it counts as checked below.
            dw_list.AcceptText();

            int li_cnt = 0;
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "chk") == "Y")
                {
                    li_cnt++;
                }
            }

            if (li_cnt == 0)
            {
                MessageBox.Show("삭제할 자료를 우선 체크해주십시오.");
                return;
            }

            DialogResult dlgRslt = MessageBox.Show("정말로 삭제하시겠습니까 ?", li_cnt.ToString() + " 건 자료 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dlgRslt == DialogResult.No)
            {
                return;
            }

            OleDbConnection conn = new OleDbConnection(@FormBase.dbCs);
            conn.Open();
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "chk") != "Y")
                {
                    continue;
                }


                if (dw_list.GetItemString(i, "row_status") == "I")
                {
                    // DeleteRow moves the next row into position i, so i is stepped back to test
                    // that row too. With rows 2 and 3 checked, row 2 is removed, the former row 3
                    // becomes row 2, and i-- followed by i++ revisits it.
                    dw_list.DeleteRow(i);
                    i--;
                    continue;
                }


                OleDbCommand cmd = new OleDbCommand(
                      " delete from nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayTable] " +
                      " where " +
                      "      db_no = ? ", 
                      conn
                );
                cmd.Parameters.AddWithValue("db_no", dw_list.GetItemDouble(i, "db_no"));
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                OleDbCommand cmd2 = new OleDbCommand(
                     " delete from nordelor_users.dbo.[" + FormBase.userTablePrefix + "PayDetailTable] " +
                     " where " +
                     "      pay_db_no = ? ",
                     conn
               );
                // The name differs from the column name, but there is only one marker and OLE DB
                // binds by position, so the record's db_no fills it.
                cmd2.Parameters.AddWithValue("db_no", dw_list.GetItemDouble(i, "db_no"));
                cmd2.ExecuteNonQuery();
                cmd2.Dispose();


                dw_list.DeleteRow(i);
                i--;
            }
            conn.Close();

            FormSaveNotice fsn = new FormSaveNotice("삭제되었습니다.", false, false, 278);
            fsn.Show();
        }

        private void buttonUploadExcel_Click(object sender, EventArgs e)
        {
            FormUploadPayExcel fuv = new FormUploadPayExcel();
            fuv.ShowDialog();
            if (fuv.IsSaved())
            {
                List<DB_pay> pays = fuv.GetResultExcelDatas();
                List<string> excelPays = fuv.GetResultExcelTitlePay();
                List<string> excelMinuses = fuv.GetResultExcelTitleMinus();
                

                int li_row = 0;
                for (int i = 0; i < pays.Count; i++)
                {
                    string ls_ecode = pays[i].e_code;
                    if (dicExcelCodeAndEno.Keys.Contains(ls_ecode))
                    {
                        li_row = dw_list.InsertRow(0);
                        dw_list.SetItemString(li_row, "row_status", "I");
                        int eno = dicExcelCodeAndEno[ls_ecode];
                        dw_list.SetItemDouble(li_row, "e_no", eno);
                        dw_list.SetItemString(li_row, "w4c_e_code", dicSystemECode[eno]);
                        dw_list.SetItemString(li_row, "e_pos", dicEpos[eno]);
                        dw_list.SetItemString(li_row, "paytype", dicPayType[eno]);
                        dw_list.SetItemString(li_row, "paydate", pays[i].paydate);

                        // For each of the eight spreadsheet pay columns with a positive amount,
                        // the amount goes to the first grid slot whose title equals that column's
                        // title. For example, if column 2's title equals dwTitlePay[4], the amount
                        // lands in pay5. A title with no match drops the amount, and zero or
                        // negative amounts are never written.
                        for (int j = 0; j < 8; j++)
                        {
                            if (pays[i].list_pay[j] > 0)
                            {
                                int li_dw_index = -1;
                                // Bounded by the list's length too, so with no settings loaded the
                                // search finds nothing and pay amounts are dropped.
                                for (int dwindex = 0; dwindex < 8 && dwindex < dwTitlePay.Count; dwindex++)
                                {
                                    if (excelPays[j] == dwTitlePay[dwindex]) {
                                        li_dw_index = dwindex;
                                        break;
                                    }
                                }
                                if(li_dw_index > -1)
                                {
                                    li_dw_index++;
                                    dw_list.SetItemDouble(li_row, "pay" + li_dw_index, pays[i].list_pay[j]);
                                }
                            }
                        }
                        // Same matching for employee deductions, against dwTitleMinus.
                        for (int j = 0; j < 8; j++)
                        {
                            if (pays[i].list_minus[j] > 0)
                            {
                                int li_dw_index = -1;
                                for (int dwindex = 0; dwindex < 8 && dwindex < dwTitleMinus.Count; dwindex++)
                                {
                                    if (excelMinuses[j] == dwTitleMinus[dwindex])
                                    {
                                        li_dw_index = dwindex;
                                        break;
                                    }
                                }
                                if (li_dw_index > -1)
                                {
                                    li_dw_index++;
                                    dw_list.SetItemDouble(li_row, "minus" + li_dw_index, pays[i].list_minus[j]);
                                }
                            }
                        }

                        // Company deductions are matched using the same spreadsheet deduction
                        // titles as above, but against the grid's company-side titles.
                        for (int j = 0; j < 8; j++)
                        {
                            if (pays[i].list_cminus[j] > 0)
                            {
                                int li_dw_index = -1;
                                for (int dwindex = 0; dwindex < 8 && dwindex < dwTitleCminus.Count; dwindex++)
                                {
                                    if (excelMinuses[j] == dwTitleCminus[dwindex])
                                    {
                                        li_dw_index = dwindex;
                                        break;
                                    }
                                }
                                if (li_dw_index > -1)
                                {
                                    li_dw_index++;
                                    dw_list.SetItemDouble(li_row, "c_minus" + li_dw_index, pays[i].list_cminus[j]);
                                }
                            }
                        }
                    }
                }

                if (pays.Count > 0)
                {
                    SaveDatasInDB();
                }
            }
        }

        /// <summary>
        /// Opens the deduction-rate settings dialog. Nothing on this form is reloaded afterwards.
        /// </summary>
        private void buttonSettingMinus_Click(object sender, EventArgs e)
        {
            FormMinusSetting fms = new FormMinusSetting();
            fms.ShowDialog();
        }

        /// <summary>
        /// Exports the grid for the selected year and month. The user picks a target whose
        /// suggested name holds the user name, year and month. Any old temp CSV and any existing
        /// target are deleted; if deleting fails, the file is assumed open in Excel and the export
        /// stops. The CSV is then written and converted to xlsx while a progress form is shown.
        /// </summary>
        private void buttonDownloadExcel_Click(object sender, EventArgs e)
        {
            int li_year = comboBoxYear.SelectedIndex + 2020;

            saveFileDialog1.FileName = FormBase.userName + " " + li_year + "년" + ii_month + "월 급여대장.xlsx";
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            string fileName = saveFileDialog1.FileName;
            // The intermediate CSV always has the same name in the application folder and is
            // overwritten by each export.
            string tempFileName = Application.StartupPath + "\\temp.csv";

            try
            {
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }

                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("엑셀 파일이 이미 열려있습니다. 관련된 엑셀 파일을 닫은 후 다시 진행해주십시오.", FormBase.brandTitle);
                return;
            }

            FormLoadingGuideText form = new FormLoadingGuideText();
            form.Show();

            SaveAsCSV(tempFileName);
            ConvertCSVtoXlsx(tempFileName, fileName);
            
            form.Close();

            MessageBox.Show("엑셀 파일 생성이 완료되었습니다.\r\n\r\n위치 : " + fileName + "\r\n\r\n희망이음 - 회계/세무 - 장기요양 - 장기요양급여대장에서 업로드를 해주십시오.", FormBase.brandTitle);
        }

        /// <summary>
        /// Uses Excel automation to open the CSV (Excel splits it on commas) and save it in the
        /// .xlsx Open XML format, then closes the workbook and quits Excel. The caller has already
        /// deleted any file at xlsxFile.
        /// </summary>
        private void ConvertCSVtoXlsx(string csvFile, string xlsxFile)
        {
            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel._Workbook book = (Microsoft.Office.Interop.Excel._Workbook)(app.Workbooks.Open(csvFile));

            book.SaveAs(xlsxFile, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            book.Close();

            app.Quit();
        }

        /// <summary>
        /// Writes the export as CSV: two header lines, then one line per grid row. ls_str becomes a
        /// composite format string of placeholders {0} up to {count-1}: 8 fixed fields, payCount
        /// pay fields and 17 deduction, retirement and work-count fields. With payCount 5, count is
        /// 30 and the line format runs from {0} to {29}.
        /// </summary>
        private void SaveAsCSV(string csvFile)
        {
            int li_year = comboBoxYear.SelectedIndex + 2020;
            // Builds the pay month as year followed by month. A one-digit month gives a
            // five-character string, so a zero is put before the month to make six digits; months
            // 10 to 12 already give six.
            string ls_month = li_year.ToString() + ii_month.ToString();
            if (ls_month.Length == 5)
            {
                ls_month = li_year.ToString() + "0" + ii_month.ToString();
            }

            // The text is written in the EUC-KR code page, not UTF-8, for the Korean header texts,
            // and append is false so the file starts empty.
            using (StreamWriter writer = new StreamWriter(csvFile, false, Encoding.GetEncoding("euc-kr")))
            {
                string ls_str = "";
                int li_index = -1;

                //양식 생성을 위한 몇가지 과정 수행
                int payCount = 0;


                //양식의 지급 항목 등의 갯수를 계산한다.
                for (int i = 0; i < dwTitlePay.Count; i++)
                {
                    // Counts leading non-empty pay titles and stops at the first blank. Titles A,
                    // B, blank, C give 2, so only pay1 and pay2 are exported.
                    if (dwTitlePay[i].Trim() == "")
                    {
                        break;
                    }

                    payCount++;
                }

                //양식의 지급 항목 등의 갯수에 필요한 콤마를 그린다

                writer.Write(",,,,,,,");

                // Placeholders {0} to {7} for the eight fixed leading fields, each followed by a
                // comma.
                for (int i = 0; i < 8; i++)
                {
                    li_index++;
                    //첫 콤마 or 그 뒤 콤마
                    ls_str += "{" + li_index + "},";
                }

                //양식의 세부 지급 항목 이름을 반복문으로 돌면서 생성한다
                for (int i = 0; i < payCount; i++)
                {
                    //급여 양식 계산 및 부가 항목 제목 작성
                    if (i == 0)
                    {
                        // The first pay header cell carries the group label and the rest stay
                        // empty, so the label sits over the first pay column. The loop also adds
                        // one placeholder per pay column.
                        writer.Write(",지급");
                    }
                    else
                    {
                        writer.Write(",");
                    }


                    //header

                    li_index++;
                    ls_str += "{" + li_index + "},";
                }

                //공제 및 근로시간 항목 제목을 작성하고 줄을 바꾼다
                writer.WriteLine(",공제(본인부담),,,,,,공제(회사부담),,,,,,,근로시간,,,");


                // Seventeen trailing placeholders for the six employee deductions, five company
                // deductions, retirement money and five work counts. The last has no comma, so
                // lines do not end in an extra empty field.
                for (int i = 0; i < 17; i++)
                {
                    li_index++;
                    if (i == 16)
                    {
                        ls_str += "{" + li_index + "}"; //속성 형식
                    }
                    else
                    {
                        ls_str += "{" + li_index + "},"; //속성 형식
                    }

                }

                //양식의 맨 앞 고정 필드 8개 항목명을 작성한다.
                writer.Write("회계년도,급여년월,직원번호,직원명,지급일자,직종,급여유형,인건비구분");

                for (int i = 0; i < payCount; i++)
                {
                    writer.Write("," + dwTitlePay[i].Trim());
                }

                //뒷쪽 필드 항목명을 작성한다.
                writer.WriteLine(",국민연금,건강보험,장기요양보험,고용보험,소득세,주민세,국민연금,건강보험,장기요양보험,고용보험,산재보험,퇴직금및퇴직적립금,근로일수,총근로,연장,야간,휴일");

                //반복문으로 데이터 생성시 필요한 **양식 필드**의 갯수를 계산한다.
                int count = li_index + 1;

                // Data lines: each grid row fills an array of count strings in the same order as
                // the placeholders, and WriteLine formats them into one line.
                for (int i = 1; i < dw_list.RowCount + 1; i++)
                {
                    string[] array = new string[count];

                    li_index = -1;

                    li_index++;
                    //회계년도
                    array[li_index] = li_year.ToString();

                    li_index++;
                    //회계년월
                    array[li_index] = ls_month.ToString();

                    li_index++;
                    //직원번호
                    array[li_index] = dw_list.GetItemString(i, "w4c_e_code");

                    li_index++;
                    //직원 명
                    array[li_index] = dicEname[(int)dw_list.GetItemDouble(i, "e_no")];

                    li_index++;
                    //지급일자
                    array[li_index] = dw_list.GetItemString(i, "paydate");
                    
                    li_index++;
                    //직종
                    array[li_index] = dw_list.GetItemString(i, "e_pos");

                    li_index++;
                    //급여유형
                    array[li_index] = dw_list.GetItemString(i, "paytype");

                    li_index++;
                    //인건비구분
                    array[li_index] = "";

                    //지급항목
                    for(int p = 1; p <= payCount; p++)
                    {
                        li_index++;
                        // Only slots 1 to payCount are exported, matching the pay headers written
                        // above.
                        array[li_index] = dw_list.GetItemDouble(i, "pay" + p.ToString()).ToString();
                    }

                    //공제항목
                    li_index++;
                    // The order of these columns is fixed by the header line above, not by slot
                    // number. Employee deductions are written as slots 1, 2, 4, 3, 5, 6 and
                    // company deductions as slots 1, 2, 5, 3, 4, as the inline notes mark.
                    // Changing which deduction the settings put in which slot changes what lands
                    // under each header.
                    array[li_index] = dw_list.GetItemDouble(i, "minus1").ToString(); //국민본인
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "minus2").ToString(); //건보본인
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "minus4").ToString(); //장기본인
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "minus3").ToString(); //고용본인
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "minus5").ToString(); //소득본인
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "minus6").ToString(); //주민본인
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "c_minus1").ToString(); //국민회사
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "c_minus2").ToString(); //건보회사
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "c_minus5").ToString(); //장기회사
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "c_minus3").ToString(); //고용회사
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "c_minus4").ToString(); //산재회사
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "retire_money").ToString(); //퇴적금
                    li_index++;
                    array[li_index] = dw_list.GetItemString(i, "work_days").ToString(); //근로일수
                    li_index++;
                    array[li_index] = dw_list.GetItemString(i, "work_times").ToString(); //총근로
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "extend_times").ToString(); //연장
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "night_times").ToString(); //야간
                    li_index++;
                    array[li_index] = dw_list.GetItemDouble(i, "holiday_times").ToString(); //휴일


                    // The string array fills the params object[] argument of WriteLine, so each
                    // {n} in ls_str takes array[n].
                    writer.WriteLine(ls_str, array);
                }
            }
        }

        /// <summary>
        /// Uses Excel automation to open a text file as delimited text with the tab as the only
        /// delimiter and double quotes as text qualifier, then save the active workbook next to it
        /// with ".xlsx" appended to the name, in the xlWorkbookNormal format. It then closes
        /// without saving and quits Excel.
        /// </summary>
        public void SaveHtmlToXls(string TextFile)
        {
            object Missing = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Excel.Application Excel = new Microsoft.Office.Interop.Excel.Application();
            Excel.Workbooks.OpenText(
              TextFile,
              Microsoft.Office.Interop.Excel.XlPlatform.xlWindows,
              1,
              Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited,
              Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote,
              false,
              true,
              false,
              false,
              false,
              false,
              Missing,
              Missing,
              Missing,
              Missing,
              Missing,
              Missing,
              Missing);
            Microsoft.Office.Interop.Excel._Workbook excelWorkBook = (Microsoft.Office.Interop.Excel._Workbook)Excel.ActiveWorkbook;
            excelWorkBook.SaveAs(TextFile + ".xlsx", Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, Missing, Missing, Missing, Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Missing, Missing, Missing, Missing, Missing);
            excelWorkBook.Close(false, Missing, Missing);
            Excel.Quit();
        }

        /// <summary>
        /// Writes the grid as an HTML table with Office markup that Excel can open as a sheet. The
        /// columns match the CSV export: eight fixed columns, the leading non-empty pay titles,
        /// then deductions, retirement money and work counts. The year and month cells come from
        /// the two locals here, not from the form's selection.
        /// </summary>
        private void SaveAsHtml(string as_file)
        {
            int year = 2024;
            string month = "202412";

            // FileMode.Create replaces an existing file of that name.
            FileStream fs = new FileStream(as_file, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);


            // The o: and x: namespaces let Excel read the Office elements in the head and the
            // x:str and x:num attributes on table cells.
            sw.WriteLine("<html xmlns:o='urn:schemas-microsoft-com:office:office'");
            sw.WriteLine("xmlns:x='urn:schemas-microsoft-com:office:excel'");
            sw.WriteLine("xmlns='http://www.w3.org/TR/REC-html40'>");
            sw.WriteLine("<head>");
            sw.WriteLine("<meta http-equiv=Content-Type content='text/html; charset=utf-8'>");
            sw.WriteLine("<meta name=ProgId content=Excel.Sheet>");
            sw.WriteLine("<meta name=Generator content='Microsoft Excel 11'>");






            sw.WriteLine(" <meta name=ProgId content=Excel.Sheet> ");
            // Conditional comment read only by Office, holding document properties; a browser
            // treats it as a comment.
            sw.WriteLine(" <!--[if gte mso 9]><xml> ");
            sw.WriteLine("  <o:DocumentProperties> ");
            sw.WriteLine("   <o:Author>1</o:Author> ");
            sw.WriteLine("   <o:LastAuthor>1</o:LastAuthor> ");
            sw.WriteLine("   <o:Revision>1</o:Revision> ");
            sw.WriteLine("   <o:TotalTime>0</o:TotalTime> ");
            sw.WriteLine("   <o:LastPrinted>2023-03-17T02:38:15Z</o:LastPrinted> ");
            sw.WriteLine("   <o:Created>2023-03-17T02:35:07Z</o:Created> ");
            sw.WriteLine("   <o:LastSaved>2023-03-21T06:43:36Z</o:LastSaved> ");
            sw.WriteLine("   <o:Version>11.9999</o:Version> ");
            sw.WriteLine("  </o:DocumentProperties> ");
            sw.WriteLine(" </xml><![endif]--> ");
            // Cell classes: xl24 and xl25 style header cells, xl26 to xl30 data cells. xl30 sets
            // the '@' (text) number format, so the pay-date cell keeps its digits as written
            // instead of being read as a number.
            sw.WriteLine(" <style> ");
            sw.WriteLine(" <!--table ");
            sw.WriteLine(" \t{mso-displayed-decimal-separator:'\\.';mso-displayed-thousand-separator:'\\,';} ");
            sw.WriteLine(" @page ");
            sw.WriteLine(" \t{margin:.98in .75in .98in .75in;mso-header-margin:.5in;mso-footer-margin:.5in;} ");
            sw.WriteLine(" tr ");
            sw.WriteLine(" \t{mso-height-source:auto;mso-ruby-visibility:none;} ");
            sw.WriteLine(" col ");
            sw.WriteLine(" \t{mso-width-source:auto;mso-ruby-visibility:none;} ");
            sw.WriteLine(" br ");
            sw.WriteLine(" \t{mso-data-placement:same-cell;} ");
            sw.WriteLine(" .style0 ");
            sw.WriteLine(" \t{mso-number-format:General;text-align:general;vertical-align:middle;white-space:nowrap;mso-rotate:0;mso-background-source:auto;mso-pattern:auto;color:black;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;border:none;mso-protection:locked visible;mso-style-name:표준;mso-style-id:0;} ");
            sw.WriteLine(" td ");
            sw.WriteLine(" \t{mso-style-parent:style0;padding-top:1px;padding-right:1px;padding-left:1px;mso-ignore:padding;color:black;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-number-format:General;text-align:general;vertical-align:middle;border:none;mso-background-source:auto;mso-pattern:auto;mso-protection:locked visible;white-space:nowrap;mso-rotate:0;} ");
            sw.WriteLine(" .xl24 ");
            sw.WriteLine(" \t{mso-style-parent:style0;color:#666699;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border:.5pt solid black;white-space:normal;} ");
            sw.WriteLine(" .xl25 ");
            sw.WriteLine(" \t{mso-style-parent:style0;color:#666699;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border-top:.5pt solid black;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;white-space:normal;} ");
            sw.WriteLine(" .xl26 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:.5pt solid black;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl27 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:left;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl28 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl29 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:right;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl30 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;mso-number-format:'\\@';text-align:left;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" ruby ");
            sw.WriteLine(" \t{ruby-align:left;} ");
            sw.WriteLine(" rt ");
            sw.WriteLine(" \t{color:windowtext;font-size:8.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-char-type:none;display:none;} ");
            sw.WriteLine(" --> ");
            sw.WriteLine(" </style> ");
            // Workbook and sheet settings Excel applies on open: sheet name, default row height
            // and column width, print settings and window size.
            sw.WriteLine(" <!--[if gte mso 9]><xml>  ");
            sw.WriteLine("  <x:ExcelWorkbook> ");
            sw.WriteLine("   <x:ExcelWorksheets> ");
            sw.WriteLine("    <x:ExcelWorksheet> ");
            sw.WriteLine("     <x:Name>Sheet1</x:Name> ");
            sw.WriteLine("     <x:WorksheetOptions> ");
            sw.WriteLine("      <x:DefaultRowHeight>270</x:DefaultRowHeight> ");
            sw.WriteLine("      <x:StandardWidth>2275</x:StandardWidth> ");
            sw.WriteLine("      <x:Print> ");
            sw.WriteLine("       <x:ValidPrinterInfo/> ");
            sw.WriteLine("       <x:PaperSizeIndex>9</x:PaperSizeIndex> ");
            sw.WriteLine("       <x:HorizontalResolution>600</x:HorizontalResolution> ");
            sw.WriteLine("       <x:VerticalResolution>600</x:VerticalResolution> ");
            sw.WriteLine("      </x:Print> ");
            sw.WriteLine("      <x:CodeName>Sheet1</x:CodeName> ");
            sw.WriteLine("      <x:PageBreakZoom>75</x:PageBreakZoom> ");
            sw.WriteLine("      <x:Selected/> ");
            sw.WriteLine("      <x:Panes> ");
            sw.WriteLine("       <x:Pane> ");
            sw.WriteLine("        <x:Number>3</x:Number> ");
            sw.WriteLine("        <x:ActiveRow>23</x:ActiveRow> ");
            sw.WriteLine("        <x:ActiveCol>2</x:ActiveCol> ");
            sw.WriteLine("       </x:Pane> ");
            sw.WriteLine("      </x:Panes> ");
            sw.WriteLine("      <x:ProtectContents>False</x:ProtectContents> ");
            sw.WriteLine("      <x:ProtectObjects>False</x:ProtectObjects> ");
            sw.WriteLine("      <x:ProtectScenarios>False</x:ProtectScenarios> ");
            sw.WriteLine("     </x:WorksheetOptions> ");
            sw.WriteLine("    </x:ExcelWorksheet> ");
            sw.WriteLine("   </x:ExcelWorksheets> ");
            sw.WriteLine("   <x:WindowHeight>10980</x:WindowHeight> ");
            sw.WriteLine("   <x:WindowWidth>21960</x:WindowWidth> ");
            sw.WriteLine("   <x:WindowTopX>0</x:WindowTopX> ");
            sw.WriteLine("   <x:WindowTopY>0</x:WindowTopY> ");
            sw.WriteLine("   <x:ProtectStructure>False</x:ProtectStructure> ");
            sw.WriteLine("   <x:ProtectWindows>False</x:ProtectWindows> ");
            sw.WriteLine("  </x:ExcelWorkbook> ");
            sw.WriteLine(" </xml><![endif]--> ");
            sw.WriteLine(" </head> ");



            // Same leading non-empty title count as in SaveAsCSV, so header and data rows get the
            // same number of pay columns.
            int payCount = 0;
            for (int i = 0; i < dwTitlePay.Count; i++)
            {
                if (dwTitlePay[i].Trim() == "")
                {
                    break;
                }

                payCount++;
            }




            sw.WriteLine(" <body link=blue vlink=purple> ");
            // x:str makes cells text by default; cells marked x:num below are read as numbers.
            sw.WriteLine(" <table x:str border=0 cellpadding=0 cellspacing=0 width=3740 style='border-collapse: collapse;table-layout:fixed;width:2810pt'> ");

            sw.WriteLine("  <tr height=30 style='height:22.5pt'> ");
            sw.WriteLine("   <td rowspan=2 height=30 class=xl24 width=104 style='height:22.5pt;width:78pt'>회계년도</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=144 style='width:108pt'>급여년월</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=153 style='width:115pt'>직원번호</td> ");
            sw.WriteLine("   <td rowspan=2  class=xl25 width=153 style='width:115pt'>직원명</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=153 style='width:115pt'>지급일자</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=153 style='width:115pt'>직종</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=153 style='width:115pt'>급여유형</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=153 style='width:115pt'>인건비구분</td> ");

            // Writes one header cell per pay title and stops at the first blank title, matching
            // payCount.
            for (int i = 0; i < dwTitlePay.Count; i++)
            {
                if (dwTitlePay[i].Trim() == "")
                {
                    break;
                }

                sw.WriteLine("   <td rowspan=2 class=xl25 width=153 style='width:115pt'>" + dwTitlePay[i].Trim() + "</td> ");
            }

            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>국민연금<br>(본인부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>건강보험<br>(본인부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>장기요양보험<br>(본인부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>고용보험<br>(본인부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>소득<br>(본인부담)세</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>주민세<br>(본인부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>국민연금<br>(회사부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>건강보험<br>(회사부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>장기요양보험<br>(회사부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>고용보험<br>(회사부담)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>산재보험<br>(회회사부담사분)</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>퇴직금 및 퇴직적립금</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>근로일수</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>근로시간<BR>총 근로</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>연장</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>야간</td> ");
            sw.WriteLine("   <td rowspan=2 class=xl25 width=189 style='width:142pt'>휴일</td> ");
            sw.WriteLine("  </tr> ");
            // One table row per grid row. The deduction cells follow the same slot order as the
            // CSV: 1, 2, 4, 3, 5, 6 for the employee side and 1, 2, 5, 3, 4 for the company side.
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                sw.WriteLine("   <tr height=30 style='height:22.5pt'> ");
                sw.WriteLine("    <td height=30 class=xl26 width=104 style='height:22.5pt;width:78pt' x:num>" + year + "</td> ");
                sw.WriteLine("    <td class=xl27 width=144 style='width:108pt' x:num=''>" + month + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt'>" + dw_list.GetItemString(i, "w4c_e_code") + "</td> ");
                sw.WriteLine("    <td class=xl29 width=153 style='width:115pt' x:num>" + dicEname[(int)dw_list.GetItemDouble(i, "e_no")] + "</td> ");
                sw.WriteLine("    <td class=xl30 width=153 style='width:115pt'>" + dw_list.GetItemString(i, "paydate") + "</td> ");
                // These three cells are written as fixed text, not taken from the row.
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>직종</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>노인요양공동생활가정</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>직접비</td> ");

                
                for (int p = 1; p <= payCount; p++)
                {
                    sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "pay" + p.ToString()) + "</td> ");
                }



                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus1") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus2") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus4") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus3") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus5") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus6") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus1") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus2") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus5") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus3") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus4") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "retire_money") + "</td> ");
                sw.WriteLine("    <td class=xl29 width=153 style='width:115pt' x:num>" + dw_list.GetItemString(i, "work_days") + "</td> ");
                sw.WriteLine("    <td class=xl29 width=153 style='width:115pt' x:num>" + dw_list.GetItemString(i, "work_times") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "extend_times") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "night_times") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "holiday_times") + "</td> ");

                sw.WriteLine("   </tr> ");
            }

            sw.WriteLine(" </table> ");
            sw.WriteLine(" </body> ");
            sw.WriteLine(" </html> ");

            // The writer is closed first so its buffered text is flushed to the stream before the
            // stream closes.
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes an HTML table in a different column order: a running number, system code, name,
        /// pay date, pay type, the five work counts, the leading pay titles, then employee
        /// deductions in slot order 1 to 6, company deductions in slot order 1 to 5, and retirement
        /// money. Column widths are declared up front with col elements.
        /// </summary>
        private void SaveAsExcel_old(string as_file)
        {
            FileStream fs = new FileStream(as_file, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);


            sw.WriteLine("<html xmlns:o='urn:schemas-microsoft-com:office:office'");
            sw.WriteLine("xmlns:x='urn:schemas-microsoft-com:office:excel'");
            sw.WriteLine("xmlns='http://www.w3.org/TR/REC-html40'>");
            sw.WriteLine("<head>");
            sw.WriteLine("<meta http-equiv=Content-Type content='text/html; charset=utf-8'>");
            sw.WriteLine("<meta name=ProgId content=Excel.Sheet>");
            sw.WriteLine("<meta name=Generator content='Microsoft Excel 11'>");






            sw.WriteLine(" <meta name=ProgId content=Excel.Sheet> ");
            sw.WriteLine(" <!--[if gte mso 9]><xml> ");
            sw.WriteLine("  <o:DocumentProperties> ");
            sw.WriteLine("   <o:Author>1</o:Author> ");
            sw.WriteLine("   <o:LastAuthor>1</o:LastAuthor> ");
            sw.WriteLine("   <o:Revision>1</o:Revision> ");
            sw.WriteLine("   <o:TotalTime>0</o:TotalTime> ");
            sw.WriteLine("   <o:LastPrinted>2023-03-17T02:38:15Z</o:LastPrinted> ");
            sw.WriteLine("   <o:Created>2023-03-17T02:35:07Z</o:Created> ");
            sw.WriteLine("   <o:LastSaved>2023-03-21T06:43:36Z</o:LastSaved> ");
            sw.WriteLine("   <o:Version>11.9999</o:Version> ");
            sw.WriteLine("  </o:DocumentProperties> ");
            sw.WriteLine(" </xml><![endif]--> ");
            sw.WriteLine(" <style> ");
            sw.WriteLine(" <!--table ");
            sw.WriteLine(" \t{mso-displayed-decimal-separator:'\\.';mso-displayed-thousand-separator:'\\,';} ");
            sw.WriteLine(" @page ");
            sw.WriteLine(" \t{margin:.98in .75in .98in .75in;mso-header-margin:.5in;mso-footer-margin:.5in;} ");
            sw.WriteLine(" tr ");
            sw.WriteLine(" \t{mso-height-source:auto;mso-ruby-visibility:none;} ");
            sw.WriteLine(" col ");
            sw.WriteLine(" \t{mso-width-source:auto;mso-ruby-visibility:none;} ");
            sw.WriteLine(" br ");
            sw.WriteLine(" \t{mso-data-placement:same-cell;} ");
            sw.WriteLine(" .style0 ");
            sw.WriteLine(" \t{mso-number-format:General;text-align:general;vertical-align:middle;white-space:nowrap;mso-rotate:0;mso-background-source:auto;mso-pattern:auto;color:black;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;border:none;mso-protection:locked visible;mso-style-name:표준;mso-style-id:0;} ");
            sw.WriteLine(" td ");
            sw.WriteLine(" \t{mso-style-parent:style0;padding-top:1px;padding-right:1px;padding-left:1px;mso-ignore:padding;color:black;font-size:11.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-number-format:General;text-align:general;vertical-align:middle;border:none;mso-background-source:auto;mso-pattern:auto;mso-protection:locked visible;white-space:nowrap;mso-rotate:0;} ");
            sw.WriteLine(" .xl24 ");
            sw.WriteLine(" \t{mso-style-parent:style0;color:#666699;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border:.5pt solid black;white-space:normal;} ");
            sw.WriteLine(" .xl25 ");
            sw.WriteLine(" \t{mso-style-parent:style0;color:#666699;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border-top:.5pt solid black;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;white-space:normal;} ");
            sw.WriteLine(" .xl26 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:.5pt solid black;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl27 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:left;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl28 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:center;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl29 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;text-align:right;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" .xl30 ");
            sw.WriteLine(" \t{mso-style-parent:style0;font-size:9.0pt;font-family:굴림체, monospace;mso-font-charset:129;mso-number-format:'\\@';text-align:left;border-top:none;border-right:.5pt solid black;border-bottom:.5pt solid black;border-left:none;background:white;mso-pattern:auto none;white-space:normal;} ");
            sw.WriteLine(" ruby ");
            sw.WriteLine(" \t{ruby-align:left;} ");
            sw.WriteLine(" rt ");
            sw.WriteLine(" \t{color:windowtext;font-size:8.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-char-type:none;display:none;} ");
            sw.WriteLine(" --> ");
            sw.WriteLine(" </style> ");
            sw.WriteLine(" <!--[if gte mso 9]><xml>  ");
            sw.WriteLine("  <x:ExcelWorkbook> ");
            sw.WriteLine("   <x:ExcelWorksheets> ");
            sw.WriteLine("    <x:ExcelWorksheet> ");
            sw.WriteLine("     <x:Name>Sheet1</x:Name> ");
            sw.WriteLine("     <x:WorksheetOptions> ");
            sw.WriteLine("      <x:DefaultRowHeight>270</x:DefaultRowHeight> ");
            sw.WriteLine("      <x:StandardWidth>2275</x:StandardWidth> ");
            sw.WriteLine("      <x:Print> ");
            sw.WriteLine("       <x:ValidPrinterInfo/> ");
            sw.WriteLine("       <x:PaperSizeIndex>9</x:PaperSizeIndex> ");
            sw.WriteLine("       <x:HorizontalResolution>600</x:HorizontalResolution> ");
            sw.WriteLine("       <x:VerticalResolution>600</x:VerticalResolution> ");
            sw.WriteLine("      </x:Print> ");
            sw.WriteLine("      <x:CodeName>Sheet1</x:CodeName> ");
            sw.WriteLine("      <x:PageBreakZoom>75</x:PageBreakZoom> ");
            sw.WriteLine("      <x:Selected/> ");
            sw.WriteLine("      <x:Panes> ");
            sw.WriteLine("       <x:Pane> ");
            sw.WriteLine("        <x:Number>3</x:Number> ");
            sw.WriteLine("        <x:ActiveRow>23</x:ActiveRow> ");
            sw.WriteLine("        <x:ActiveCol>2</x:ActiveCol> ");
            sw.WriteLine("       </x:Pane> ");
            sw.WriteLine("      </x:Panes> ");
            sw.WriteLine("      <x:ProtectContents>False</x:ProtectContents> ");
            sw.WriteLine("      <x:ProtectObjects>False</x:ProtectObjects> ");
            sw.WriteLine("      <x:ProtectScenarios>False</x:ProtectScenarios> ");
            sw.WriteLine("     </x:WorksheetOptions> ");
            sw.WriteLine("    </x:ExcelWorksheet> ");
            sw.WriteLine("   </x:ExcelWorksheets> ");
            sw.WriteLine("   <x:WindowHeight>10980</x:WindowHeight> ");
            sw.WriteLine("   <x:WindowWidth>21960</x:WindowWidth> ");
            sw.WriteLine("   <x:WindowTopX>0</x:WindowTopX> ");
            sw.WriteLine("   <x:WindowTopY>0</x:WindowTopY> ");
            sw.WriteLine("   <x:ProtectStructure>False</x:ProtectStructure> ");
            sw.WriteLine("   <x:ProtectWindows>False</x:ProtectWindows> ");
            sw.WriteLine("  </x:ExcelWorkbook> ");
            sw.WriteLine(" </xml><![endif]--> ");
            sw.WriteLine(" </head> ");



            int payCount = 0;
            for(int i = 0;i < dwTitlePay.Count; i++)
            {
                if(dwTitlePay[i].Trim() == "")
                {
                    break;
                }

                payCount++;
            }



            sw.WriteLine(" <body link=blue vlink=purple> ");
            sw.WriteLine(" <table x:str border=0 cellpadding=0 cellspacing=0 width=3740 style='border-collapse: collapse;table-layout:fixed;width:2810pt'> ");
            sw.WriteLine("  <col width=104 style='mso-width-source:userset;mso-width-alt:2958;width:78pt'> ");
            sw.WriteLine("  <col width=144 style='mso-width-source:userset;mso-width-alt:4096;width:108pt'> ");

            // Width settings for the col element below, scaled by payCount. With payCount 4 it
            // spans 12 columns with mso-width-alt 6528 and width 171pt.
            int li_width1 = 8 + payCount;
            int li_width2 = 4352 + (544 * payCount);
            int li_width3 = 115 + (14 * payCount);

            sw.WriteLine("  <col width=153 span=" + li_width1 + " style ='mso-width-source:userset;mso-width-alt:" + li_width2 + "; width:" + li_width3 + "pt'> ");
            // Twelve trailing columns for the six employee deductions, five company deductions and
            // retirement money, matching the twelve headers written below.
            sw.WriteLine("  <col width=189 span=12 style='mso-width-source:userset;mso-width-alt:5376; width:142pt'> ");

            sw.WriteLine("  <tr height=30 style='height:22.5pt'> ");
            sw.WriteLine("   <td height=30 class=xl24 width=104 style='height:22.5pt;width:78pt'>순번</td> ");
            sw.WriteLine("   <td class=xl25 width=144 style='width:108pt'>직원번호</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>성명</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>지급년월일</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>급여유형</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>근로일수</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>총 근로시간수</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>연장근로시간수</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>야간근로시간수</td> ");
            sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>휴일근로시간수</td> ");

            for (int i = 0; i < dwTitlePay.Count; i++)
            {
                if(dwTitlePay[i].Trim() == "")
                {
                    break;
                }

                sw.WriteLine("   <td class=xl25 width=153 style='width:115pt'>" + dwTitlePay[i].Trim() + "</td> ");
            }

            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>국민연금<br>(본인부담)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>건강보험<br>(본인부담)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>고용보험<br>(본인부담)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>장기요양보험<br>(본인부담)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>소득세</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>주민세</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>국민연금<br>(회사분)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>건강보험<br>(회사분)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>고용보험<br>(회사분)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>산재보험<br>(회사분)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>장기요양보험<br>(회사분)</td> ");
            sw.WriteLine("   <td class=xl25 width=189 style='width:142pt'>퇴직금 및 퇴직적립금</td> ");
            sw.WriteLine("  </tr> ");
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                sw.WriteLine("   <tr height=30 style='height:22.5pt'> ");
                // The first cell holds the row's 1-based position in the grid, not a database key.
                sw.WriteLine("    <td height=30 class=xl26 width=104 style='height:22.5pt;width:78pt' x:num>" + i + "</td> ");
                sw.WriteLine("    <td class=xl27 width=144 style='width:108pt' x:num=''>" + dw_list.GetItemString(i, "w4c_e_code") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt'>" + dicEname[(int)dw_list.GetItemDouble(i, "e_no")] + "</td> ");
                sw.WriteLine("    <td class=xl29 width=153 style='width:115pt' x:num>" + dw_list.GetItemString(i, "paydate") + "</td> ");
                sw.WriteLine("    <td class=xl30 width=153 style='width:115pt'>" + dw_list.GetItemString(i, "paytype") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "work_days") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "work_times") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "extend_times") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "night_times") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=153 style='width:115pt' x:num>" + dw_list.GetItemDouble(i, "holiday_times") + "</td> ");

                for (int p = 1; p <= payCount; p++)
                {
                    sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "pay" + p.ToString()) + "</td> ");
                }

                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus1") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus2") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus3") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus4") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus5") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "minus6") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus1") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus2") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus3") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus4") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "c_minus5") + "</td> ");
                sw.WriteLine("    <td class=xl28 width=189 style='width:142pt' x:num>" + dw_list.GetItemDouble(i, "retire_money") + "</td> ");
                sw.WriteLine("   </tr> ");
            }

            sw.WriteLine(" </table> ");
            sw.WriteLine(" </body> ");
            sw.WriteLine(" </html> ");


            // The writer is closed before its stream so buffered output reaches the file.
            sw.Close();
            fs.Close();
        }
    }
}
