/*
 * A dialog that loads the account rows of one side (income "i" or expense "o") and one year from
 * the user's account table into a DataWindow list, lets the user tick rows, and hands back the
 * ticked codes. The constructor stores the year, picks the side through the matching button
 * handler, which runs the first load, and then fills the moneyfrom_code dropdown from the caller's
 * dictionary. Row clicks toggle the chk column, and the header picture toggles every row. The
 * select button copies each ticked row's dcode and moneyfrom_code into two lists, sets the
 * selected flag and closes; the caller then reads the results through the getters.
 */
using Sybase.DataWindow;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace nordelor
{
    public partial class FormSelectAccountCodeForBudget : Form
    {
        bool isLoading;
        string searchType = "";
        /// <summary>
        /// Current state of the select-all toggle; SelectAll flips it and then makes every row
        /// match it.
        /// </summary>
        bool ib_selectAll;
        DB_account_code return_db = new DB_account_code();
        List<string> selectedDcodes = new List<string>();
        List<string> selectedMoneyFroms = new List<string>();
        bool is_selected;
 
        int i_year;
        Dictionary<string, string> dic_moneyFrom_name;
        public FormSelectAccountCodeForBudget(int a_selected_io, Dictionary<string, string> a_dic_moneyFrom_name, int year)
        {
            InitializeComponent();

            // Set Application Icon
            string strIconName = Application.StartupPath + "\\App.ico";
            if (File.Exists(strIconName))
            {
                this.Icon = new System.Drawing.Icon(strIconName);
            }

            // Keeps the designed width but sets the height to 80% of the primary screen's working
            // area, e.g. 1040 pixels of working height gives 832.
            this.Size = new Size(this.Size.Width, (int)(Screen.PrimaryScreen.WorkingArea.Height * 0.8));

            // Points the control at the library file beside the executable, so the list definition
            // is found at run time.
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            dw_list.DataWindowObject = "dw_select_dcode_for_budget";
            dw_list.SetRedrawOn();

            // Must be set before the button handler below, because that handler runs
            // GetDatasFromDB, which filters on i_year.
            i_year = year;

            // Values 0 and 1 both open the income side and 2 opens the expense side; any other
            // value loads nothing and leaves searchType empty.
            if (a_selected_io == 0 || a_selected_io == 1)
            {
                this.sfButtonType_i_Click(this, null);
                this.searchType = "i";
            }
            else if (a_selected_io == 2)
            {
                this.sfButtonType_o_Click(this, null);
                this.searchType = "o";
            }

            dic_moneyFrom_name = a_dic_moneyFrom_name;

            DataWindowChild dwc = dw_list.GetChild("moneyfrom_code");

            // Each dictionary entry becomes a value/display pair in the dropdown, so stored
            // moneyfrom_code values show as names; InsertRow(0) appends at the end, keeping the
            // dictionary's enumeration order.
            int rowForenter = 0;
            for (int i = 0; i < dic_moneyFrom_name.Count; i++)
            {
                rowForenter = dwc.InsertRow(0);
                dwc.SetItemString(rowForenter, "value", dic_moneyFrom_name.Keys.ElementAt(i));
                dwc.SetItemString(rowForenter, "display", dic_moneyFrom_name.Values.ElementAt(i));
            }
        }

        private void sfButtonType_i_Click(object sender, EventArgs e)
        {
            // Clicking the side that is already active does not reload; searchType starts empty,
            // so the first call from the constructor always loads.
            if (this.searchType == "i") { return; }

            this.ResetButtonBgColors();
            this.sfButtonType_i.BackColor = Color.FromArgb(23, 118, 162);
            this.sfButtonType_i.ForeColor = Color.White;
            this.searchType = "i";
            this.GetDatasFromDB();
        }

        private void sfButtonType_o_Click(object sender, EventArgs e)
        {
            if (this.searchType == "o") { return; }

            this.ResetButtonBgColors();
            this.sfButtonType_o.BackColor = Color.FromArgb(23, 118, 162);
            this.sfButtonType_o.ForeColor = Color.White;
            this.searchType = "o";
            this.GetDatasFromDB();
        }

        private void sfButton_not_Click(object sender, EventArgs e)
        {
        }

        public DB_account_code GetSelectedAcc()
        {
            return return_db;
        }

        private void ResetButtonBgColors()
        {
            sfButtonType_i.BackColor = Color.WhiteSmoke;
            sfButtonType_o.BackColor = Color.WhiteSmoke;

            sfButtonType_i.ForeColor = Color.Black;
            sfButtonType_o.ForeColor = Color.Black;
        }

        /// <summary>
        /// Clears the list and refills it from the database for the current searchType and i_year,
        /// with redraw off so rows are not painted one at a time.
        /// </summary>
        private void GetDatasFromDB()
        {
            isLoading = true;

            int rowForenter = 0;

            string sqlStr;
            dw_list.SetRedrawOff();

            dw_list.Reset();

            OleDbConnection DBCon = new OleDbConnection(FormBase.dbCs);
            DBCon.Open();

            sqlStr = "";
            sqlStr += " select ";
            sqlStr += "       lcode, lcodetext, mcode, mcodetext, scode, scodetext, dcode, dcodetext, memo, moneyfrom_code";
            sqlStr += " from ";
            // The table name is the user's prefix followed by AAccTable, in square brackets.
            sqlStr += "      " + "nordelor_users.dbo." + "[" + FormBase.userTablePrefix + "AAccTable] ";
            sqlStr += " where ";
            sqlStr += "      acc_kind = '1' ";
            // OleDb binds the two ? markers by position, so the parameters below must be added in
            // this order: side first, then year.
            sqlStr += "      and acc_io = ? ";
            sqlStr += "      and acc_year = ? ";
            sqlStr += "      and scode <> '0' ";
            sqlStr += " order by ";
            sqlStr += "      lcode asc, mcode asc, scode asc, dcode asc ";

            OleDbCommand selectQuery = new OleDbCommand(sqlStr, DBCon);
            selectQuery.Parameters.AddWithValue("@acc_io", searchType);
            selectQuery.Parameters.AddWithValue("@acc_year", i_year.ToString());
            // Rows arrive sorted by lcode, mcode, scode, then dcode, so the list shows them in
            // code order.
            OleDbDataReader record = selectQuery.ExecuteReader();

            try
            {
                // Columns 0 to 7 are read as strings with no null check, while memo and
                // moneyfrom_code are set only when not null and otherwise stay empty; if a read
                // throws, loading stops at that row and the rows already inserted stay.
                while (record.Read())
                {
                    rowForenter = dw_list.InsertRow();
                    dw_list.SetItemString(rowForenter, "lcode", record.GetString(0));
                    dw_list.SetItemString(rowForenter, "lcodetext", record.GetString(1));
                    dw_list.SetItemString(rowForenter, "mcode", record.GetString(2));
                    dw_list.SetItemString(rowForenter, "mcodetext", record.GetString(3));
                    dw_list.SetItemString(rowForenter, "scode", record.GetString(4));
                    dw_list.SetItemString(rowForenter, "scodetext", record.GetString(5));
                    dw_list.SetItemString(rowForenter, "dcode", record.GetString(6));
                    dw_list.SetItemString(rowForenter, "dcodetext", record.GetString(7));
                    if (!record.IsDBNull(8)) dw_list.SetItemString(rowForenter, "memo", record.GetString(8));
                    if (!record.IsDBNull(9)) dw_list.SetItemString(rowForenter, "moneyfrom_code", record.GetString(9));
                }
            }
            catch (Exception ex)
            {
                string error_msg = ex.Message;
            }

            record.Close();
            DBCon.Close();

            dw_list.SetRedrawOn();

            isLoading = false;
        }

        private void FormSelectAccountCodeForBudget_Load(object sender, EventArgs e)
        {

        }

        private void dw_list_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A click on the p_checkall header picture toggles all rows, and a click on the chk cell
        /// itself is left to the checkbox's own editing so it is not flipped twice.
        /// </summary>
        private void dw_list_MouseUp(object sender, MouseEventArgs e)
        {
            int ll_row;
            ll_row = dw_list.ObjectUnderMouse.RowNumber;

            string ls_objectName = dw_list.ObjectUnderMouse.Gob.Name;
            if (ls_objectName == "p_checkall")
            {
                this.SelectAll();
                return;
            }

            if (ls_objectName == "chk") return;

            // Clicks outside the data rows, such as the header or the empty area below, have a row
            // number outside 1..RowCount and are ignored.
            if (ll_row < 1 || ll_row > dw_list.RowCount) return;

            string ls_chk;
            ls_chk = dw_list.GetItemString(ll_row, "chk");

            // Only "Y" turns into "N"; any other value, including null, becomes "Y".
            if (ls_chk == "Y")
            {
                dw_list.SetItemString(ll_row, "chk", "N");
                return;
            }

            dw_list.SetItemString(ll_row, "chk", "Y");
        }

        public void SelectAll()
        {
            int i;

            int howmanychecks = 0;

            dw_list.SetRedrawOff();

            if (ib_selectAll)
            {
                ib_selectAll = false;

                // The header picture is swapped between two image files beside the executable to
                // show the new toggle state.
                dw_list.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cn.jpg'");
            }
            else
            {
                ib_selectAll = true;
                dw_list.Modify("p_checkall.filename = '" + Application.StartupPath + "\\head_cy.jpg'");
            }

            // DataWindow rows are 1-based, so the loop runs from 1 to RowCount inclusive.
            for (i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (dw_list.GetItemString(i, "chk") == "Y")
                {
                    howmanychecks++;
                }

                if (ib_selectAll)
                {
                    dw_list.SetItemString(i, "chk", "Y");
                }
                else
                {
                    dw_list.SetItemString(i, "chk", "N");
                }
            }
            dw_list.SetRedrawOn();
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            
            selectedDcodes.Clear();

            // Commits any pending edit in the chk cell, so a tick the user has just made is
            // counted.
            dw_list.AcceptText();
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "chk") == "Y")
                {
                    // Both lists are appended together for each ticked row, in row order.
                    selectedDcodes.Add(dw_list.GetItemString(i, "dcode"));
                    selectedMoneyFroms.Add(dw_list.GetItemString(i, "moneyfrom_code"));
                }
            }

            // Set only here, so closing the dialog any other way leaves it false; callers use
            // isDCodesSelected to tell a confirmed choice from a cancel.
            is_selected = true;
            this.Close();
        }
        public bool isDCodesSelected()
        {
            return is_selected;
        }
        /// <summary>
        /// Returns "i" or "o", or an empty string if the constructor got a side value other than 0,
        /// 1 or 2.
        /// </summary>
        public String getSelectedBudgetIO()
        {
            return searchType;
        }
        public List<string> getSelectdDCodes()
        {
            return selectedDcodes;
        }

        public List<string> getSelectdDMoneyFroms()
        {

            return selectedMoneyFroms;
        }
    }
}
