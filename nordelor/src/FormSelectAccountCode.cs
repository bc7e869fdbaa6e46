/*
 * Lets the user pick an account code of kind "i" or "o" for one year and hands the choice back
 * through GetSelectedAcc. The constructor points the list at the library in the startup folder and
 * preselects a kind by calling the matching button handler. That handler highlights the button,
 * stores the kind and reloads the list from the user-prefixed table. Clicking a dcodetext or
 * scodetext cell, or the unset button, fills return_db and closes the form. Closing any other way
 * leaves return_db untouched.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

using Newtonsoft.Json;

namespace nordelor
{
    public partial class FormSelectAccountCode : Form
    {
        /// <summary>
        /// Stays empty until a kind is chosen; the kind handlers compare against it to skip
        /// reloading the kind already shown.
        /// </summary>
        private String searchType = "";
        private bool isLoading = false;
        private int i_year;
        /// <summary>
        /// The click handlers change this object's fields rather than replacing it, and
        /// GetSelectedAcc returns this same object.
        /// </summary>
        private DB_account_code return_db = new DB_account_code();

        public FormSelectAccountCode(String a_selected_io, int year)
        {
            InitializeComponent();
            // The height becomes 80% of the working area, truncated: 1040 gives 832. The width
            // keeps the designer value.
            this.Size = new System.Drawing.Size(this.Size.Width,(int)(Screen.PrimaryScreen.WorkingArea.Height * 0.8));
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            dw_list.DataWindowObject = "dw_select_dcode";
            dw_list.SetRedrawOn();
            i_year = year;
            // Any other value loads nothing, so searchType stays empty and the list stays blank.
            if (a_selected_io == "i")
            {
                sfButtonType_i_Click(this,null);
            }
            else if(a_selected_io == "o")
            { 
                sfButtonType_o_Click(this, null);
            }
        }

        private void sfButtonType_i_Click(object sender, EventArgs e)
        {
            // Clicking the kind already shown returns early, so nothing is fetched again.
            if (searchType == "i")
            {
                return;
            }
            // Colors are reset first so only the newly chosen button stays highlighted.
            ResetButtonBgColors();
            this.sfButtonType_i.BackColor = System.Drawing.Color.FromArgb(23, 118, 162);
            this.sfButtonType_i.ForeColor = Color.White;
            searchType = "i";
            GetDatasFromDB();
        }

        private void sfButtonType_o_Click(object sender, EventArgs e)
        {
            if (searchType == "o")
            {
                return;
            }
            ResetButtonBgColors();
            this.sfButtonType_o.BackColor = System.Drawing.Color.FromArgb(23, 118, 162);
            this.sfButtonType_o.ForeColor = Color.White;
            searchType = "o";
            GetDatasFromDB();
        }

        private void sfButton_not_Click(object sender, EventArgs e)
        {
            // Returns dcode "0" with a fixed text for the current kind; if no kind was chosen,
            // Acc_io is the empty string.
            return_db.Acc_io = searchType;
            return_db.Dcode = "0";
            return_db.Dcodetext = "계정미설정";
            this.Close();
        }

        public DB_account_code GetSelectedAcc()
        {
             return this.return_db;
        }

        private void ResetButtonBgColors()
        {
            this.sfButtonType_i.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sfButtonType_o.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sfButton_not.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sfButtonType_i.ForeColor = Color.Black;
            this.sfButtonType_o.ForeColor = Color.Black;
            this.sfButton_not.ForeColor = Color.Black;
        }

        private void GetDatasFromDB()
        {
            isLoading = true;

            int i;
            // Redraw stays off while rows are inserted one at a time and is turned back on at the
            // end.
            dw_list.SetRedrawOff();
            // Clears the previous kind's rows so the new query does not append to them.
            dw_list.Reset();

            OleDbConnection dcn = new OleDbConnection(FormBase.dbCs);
            dcn.Open();

            String query = "";
            query += " select ";
            query += "       lcode, lcodetext, mcode, mcodetext, scode, scodetext, dcode, dcodetext, memo ";
            query += " from ";
            // The table name is built from FormBase.userTablePrefix, while acc_io and acc_year are
            // passed as parameters.
            query += "      nordelor_users.dbo.["+FormBase.userTablePrefix+"AAccTable] ";
            query += " where ";
            query += "      acc_kind = '1' ";
            query += "      and acc_io = ? ";
            query += "      and acc_year = ? ";
            // Rows whose scode is '0' are left out of the list.
            query += "      and scode <> '0' ";
            query += " order by ";
            query += "      lcode asc, mcode asc, scode asc, dcode asc ";


            OleDbCommand dcmd = new OleDbCommand(query, dcn);
            // OLE DB binds ? markers by position, not by name, so acc_io must be added before
            // acc_year.
            dcmd.Parameters.AddWithValue("@acc_io", searchType);
            dcmd.Parameters.AddWithValue("@acc_year", i_year.ToString());


            OleDbDataReader nReader = dcmd.ExecuteReader();
            try
            {
                while (nReader.Read())
                {
                    // InsertRow returns the new row's number, which the following calls target;
                    // reader columns 0 to 8 follow the select list order.
                    i = dw_list.InsertRow();
                    dw_list.SetItemString(i, "lcode", Convert.ToString(nReader[0]));
                    dw_list.SetItemString(i, "lcodetext", Convert.ToString(nReader[1]));
                    dw_list.SetItemString(i, "mcode", Convert.ToString(nReader[2]));
                    dw_list.SetItemString(i, "mcodetext", Convert.ToString(nReader[3]));
                    dw_list.SetItemString(i, "scode", Convert.ToString(nReader[4]));
                    dw_list.SetItemString(i, "scodetext", Convert.ToString(nReader[5]));
                    dw_list.SetItemString(i, "dcode", Convert.ToString(nReader[6]));
                    dw_list.SetItemString(i, "dcodetext", Convert.ToString(nReader[7]));
                    dw_list.SetItemString(i, "memo", Convert.ToString(nReader[8]));

                }
            }
            catch (Exception e1)
            {
                // A read error stops the loop and is shown in a message box; rows already inserted
                // stay in the list.
                String sMessage;
                sMessage = e1.Message;
                MessageBox.Show(sMessage);
            }
            nReader.Close();

            dcn.Close();
            dw_list.SetRedrawOn();
            isLoading = false;
        }

        private void FormSelectAccountCode_Load(object sender, EventArgs e)
        {

        }

        private void dw_list_Click(object sender, EventArgs e)
        {
            int row = this.dw_list.ObjectUnderMouse.RowNumber;
            string objectName = this.dw_list.ObjectUnderMouse.Gob.Name;

            // Clicks that land outside rows 1 to RowCount are ignored.
            if (row < 1 || row > dw_list.RowCount)
            {
                return;
            }

            // A scodetext click also returns that row's dcode and dcodetext.
            if (objectName == "dcodetext" || objectName == "scodetext") {
                return_db.Acc_io = searchType;
                return_db.Dcode = dw_list.GetItemString(row, "dcode");
                return_db.Dcodetext = dw_list.GetItemString(row, "dcodetext");
                this.Close();
            }
        }
    }
}
