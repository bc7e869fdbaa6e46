/*
 * Splits one cash-ledger row into several rows. copyList copies the chosen row of a caller's
 * DataWindow into dw_list (51 copies, or 1 after SetOneRow) and records its amount in ii_money.
 * The user then types amounts, which dw_list_ItemChanged spreads by putting the remainder in the
 * next row, or picks a preset button that fills in account codes, memo tags and sometimes amounts.
 * buttonSave_Click checks and trims the rows, and applyDivide writes them back under the source
 * row, marking that row "U" and the new rows "I". isLoading and ib_retrieve silence event handlers
 * during programmatic edits, and divideType tells ItemChanged which preset is active.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

using Sybase.DataWindow;
using nordelor.common;

namespace nordelor
{
    public partial class FormDivideAccountingNote : Form
    {
        bool  ib_selectAll = false;
        /// <summary>
        /// Set while code fills the grid or the checkboxes itself (SetDDDWs, LoadSetting, the
        /// blank-account reset in dw_list_ItemChanged). While it is set, ItemChanged,
        /// ItemFocusChanged, the account-type combo and the option checkbox handlers return early
        /// instead of reacting or saving settings.
        /// </summary>
        bool isLoading = false;
        /// <summary>
        /// Source DataWindow handed in by copyList. ResetList copies from it again and applyDivide
        /// writes the split rows into it, so copyList must run before either of them.
        /// </summary>
        DataWindowControl idw_list;

        /// <summary>
        /// Maps account code to account text and is filled by SetDDDWs. SetDCodeByDCodeText treats
        /// typed text as a code when it is one of these keys.
        /// </summary>
        Dictionary<string, string> dic_dcodes = new Dictionary<string, string>();
        Dictionary<string, string> dic_b_name = new Dictionary<string, string>();
        Dictionary<string, string> dic_moneyFrom_name = new Dictionary<string, string>();
        /// <summary>
        /// Name of the last preset button pressed, plus "1" when the direct-cost box is checked and
        /// "2" when the indirect one is. For example, 국민연금 with both boxes checked gives "국민연금12".
        /// dw_list_ItemChanged runs the linked four-account recompute only for the four "...12"
        /// values, so the reset button and the 5:5 button switch it off.
        /// </summary>
        string divideType = "";
        bool isDivideMulti=false;
        /// <summary>
        /// When set by SetOneRow, copyList and ResetList copy the source row once instead of 51
        /// times and clear only row 1.
        /// </summary>
        bool ib_oneRow = false;
        /// <summary>
        /// True while copyList and ResetList rebuild the grid, so dw_list_EditChanged skips
        /// AcceptText. SetCodeDirectIndirect also sets it around its own checkbox change so the
        /// CheckedChanged handlers do not re-enter that method.
        /// </summary>
        bool ib_retrieve = false;
        /// <summary>
        /// Amount of the source row: income if acc_io is "i", otherwise output. It is converted
        /// with Convert.ToInt32, which rounds to the nearest integer. Every split, the remainder
        /// logic and the save-time total check measure against this value.
        /// </summary>
        int ii_money = 0;
        /// <summary>
        /// Reported by isOK. applyDivide sets it once it has rows to apply, so the caller can tell
        /// whether the source DataWindow was changed.
        /// </summary>
        bool ib_ok = false;
        /// <summary>
        /// Row of idw_list being split. applyDivide inserts new rows directly after it and rewrites
        /// it in place.
        /// </summary>
        int ii_currentRow = 0;
        /// <summary>
        /// Passed to FormSelectAccountCode so the account picker opens for this year.
        /// </summary>
        int ii_year = 0;
        int ii_noteOrder = 0;

        /// <summary>
        /// Per-user amounts loaded by LoadPaySetting and stored by buttonSaveSetting_Click under
        /// matching setting keys. Of the four, only ii_representGoyong feeds a split, as row 2 of
        /// DivideType4.
        /// </summary>
        int ii_representNPS = 0;
        int ii_representHealth = 0;
        int ii_representGoyong = 0;
        int ii_represent4Insure = 0;

        /// <summary>
        /// Stores the year for the account picker. Pay settings are read from the database before
        /// the form is shown, so constructing the form needs a working connection string in
        /// FormBase.dbCs.
        /// </summary>
        public FormDivideAccountingNote(bool a_divideMulti, int ai_year)
        {
            InitializeComponent();

            // Points the DataWindow at the library next to the executable. The object name is
            // assigned again afterwards so it is loaded from that library rather than from the
            // path set in InitializeComponent.
            this.dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            this.dw_list.DataWindowObject = "dw_cashmanager_divide";
            this.dw_list.SetRedrawOn();

            this.isDivideMulti = a_divideMulti;
            this.ii_year = ai_year;

            this.LoadPaySetting();
        }

        /// <summary>
        /// Reads the four per-user amounts from SettingTable into the ii_represent fields and into
        /// the boxes of the pay-settings panel.
        /// </summary>
        void LoadPaySetting()
        {
            // Each box starts at "0", so a setting with no row for this user still shows zero.
            this.textBoxRepresentNPS.Text = "0";
            this.textBoxRepresentHealth.Text = "0";
            this.textBoxRepresentGoyong.Text = "0";
            this.textBoxRepresent4Insure.Text = "0";

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            // Reads every setting row of the current user. Only the four Represent keys are used
            // here; the if chain skips all other keys.
            OleDbCommand cmd = new OleDbCommand(
                " select " +
                "		settingKey, settingData" +
                "	from " +
                "		nordelor_base.dbo.SettingTable " +
                " where " +
                "     userID = ?" +
                "", conn);
            // OleDb binds parameters by position to the ? marker, so the parameter name does not
            // matter. A null FormBase.userID is sent as an empty string.
            cmd.Parameters.AddWithValue("@userID", FormBase.userID ?? "");
            OleDbDataReader dataReader = cmd.ExecuteReader();
            String strTemp = "";
            while (dataReader.Read())
            {
                strTemp = dataReader.GetString(0);
                string scontent_value = dataReader.GetString(1);

                if(strTemp == "RepresentNPS")
                {
                    string sContentValue = dataReader.GetString(1);
                    // An empty value leaves the field at 0 from its initializer. A non-numeric
                    // value makes Convert.ToInt32 throw out of the constructor.
                    if(sContentValue != "") { this.ii_representNPS = Convert.ToInt32(sContentValue); }
                    // Shown with thousands separators, e.g. 1234567 becomes "1,234,567". The Leave
                    // handlers and buttonSaveSetting_Click strip the commas again.
                    this.textBoxRepresentNPS.Text = string.Format("{0:#,##0}",this.ii_representNPS);
                }
                else if(strTemp == "RepresentHealth")
                {
                    string sContentValue = dataReader.GetString(1);
                    if (sContentValue != "") { this.ii_representHealth = Convert.ToInt32(sContentValue); }
                    this.textBoxRepresentHealth.Text = string.Format("{0:#,##0}", this.ii_representHealth);
                }
                else if(strTemp == "RepresentGoyong")
                {
                    string sContentValue = dataReader.GetString(1);
                    if (sContentValue != "") { this.ii_representGoyong = Convert.ToInt32(sContentValue); }
                    this.textBoxRepresentGoyong.Text = string.Format("{0:#,##0}", this.ii_representGoyong);
                }
                else if(strTemp == "Represent4Insure")
                {
                    string sContentValue = dataReader.GetString(1);
                    if (sContentValue != "") { this.ii_represent4Insure = Convert.ToInt32(sContentValue); }
                    this.textBoxRepresent4Insure.Text = string.Format("{0:#,##0}", this.ii_represent4Insure);
                }
            }
            dataReader.Close();
            cmd.Dispose();

            conn.Close();
        }

        /// <summary>
        /// Replaces the designer's placeholder items with the caller's account codes as strings.
        /// This list must line up index for index with comboBoxDCodeText, because
        /// SetDCodeByDCodeText finds a match in the text list and reads the code at the same index
        /// here.
        /// </summary>
        public void SetDCodeDatas(ComboBox.ObjectCollection datas)
        {
            this.comboBoxDCode.Items.Clear();

            for (int ii_loop = 0; ii_loop < datas.Count; ii_loop++)
            {
                this.comboBoxDCode.Items.Add(datas[ii_loop].ToString());
            }
        }

        /// <summary>
        /// Filled the same way as comboBoxDCode. SetDCodeByDCodeText searches these texts from
        /// index 1 and matches only items beginning with "+" for income rows or "-" for output
        /// rows.
        /// </summary>
        public void SetDCodeTextDatas(ComboBox.ObjectCollection datas)
        {
            this.comboBoxDCodeText.Items.Clear();

            for (int ii_loop = 0; ii_loop < datas.Count; ii_loop++)
            {
                this.comboBoxDCodeText.Items.Add(datas[ii_loop].ToString());
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Loads lookup data before copyList. The code dictionary is copied into dic_dcodes, and
        /// the business and fund-source pairs are written into the b_code and moneyfrom_code child
        /// DataWindows as value/display rows. Dictionary.Add throws on a key that is already
        /// present, so calling this twice on the same form fails at the first repeated code.
        /// </summary>
        public void SetDDDWs(Dictionary<string, string> a_dcodes, Dictionary<string, string> a_b_name, Dictionary<string, string> a_moneyFrom_name)
        {
            // Keeps ItemChanged quiet while the child lists are rebuilt.
            isLoading = true;
            // 회계계정
            for (int i = 0; i < a_dcodes.Count; i++)
            {
                // Keys and Values of one Dictionary enumerate in the same order, so ElementAt(i)
                // on both yields a matching pair. Each ElementAt walks from the start, so the copy
                // takes time quadratic in the count.
                this.dic_dcodes.Add(a_dcodes.Keys.ElementAt(i), a_dcodes.Values.ElementAt(i));
            }
            // 사업명
            DataWindowChild childb_code = this.dw_list.GetChild("b_code");
            // Reset empties the drop-down list first, so it holds only the pairs passed in now.
            childb_code.Reset();
            int row = 0;
            for (int i = 0; i < a_b_name.Count; i++)
            {
                // InsertRow(0) appends at the end, so the drop-down keeps the dictionary's order.
                row = childb_code.InsertRow(0);
                childb_code.SetItemString(row, "value", a_b_name.Keys.ElementAt(i));
                childb_code.SetItemString(row, "display", a_b_name.Values.ElementAt(i));

                this.dic_b_name.Add(a_b_name.Keys.ElementAt(i), a_b_name.Values.ElementAt(i));
            }

            // 자금원천
            DataWindowChild childmoneyfrom_code = this.dw_list.GetChild("moneyfrom_code");
            childmoneyfrom_code.Reset();
            for (int i = 0; i < a_moneyFrom_name.Count; i++)
            {
                row = childmoneyfrom_code.InsertRow(0);
                childmoneyfrom_code.SetItemString(row, "value", a_moneyFrom_name.Keys.ElementAt(i));
                childmoneyfrom_code.SetItemString(row, "display", a_moneyFrom_name.Values.ElementAt(i));

                this.dic_moneyFrom_name.Add(a_moneyFrom_name.Keys.ElementAt(i), a_moneyFrom_name.Values.ElementAt(i));
            }
            isLoading = false;
        }

        /// <summary>
        /// True only after buttonSave_Click has called applyDivide with a non-empty grid.
        /// </summary>
        public bool isOK()
        {
            return ib_ok;
        }

        /// <summary>
        /// Exposes the split grid itself, not a copy.
        /// </summary>
        public DataWindowControl getDwList()
        {
            return this.dw_list;
        }

        #region 메뉴 이벤트

        /// <summary>
        /// Row 1 is never counted or deleted, so the first split row always stays. The first pass
        /// only counts checked rows for the message and the confirmation caption, e.g. "3 건 자료 삭제".
        /// Nothing is removed if the user answers No.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int checkRow = 0;
            for (int i = 1; i <= this.dw_list.RowCount; i++)
            {
                if (i == 1) continue;
                string sCheck = this.dw_list.GetItemString(i, "chk");
                if (sCheck == "Y")
                {
                    checkRow++;
                }
            }
            if (checkRow == 0)
            {
                MessageBox.Show("삭제할 자료를 우선 체크해주십시오.");
                return;
            }

            if (MessageBox.Show("정말로 삭제하시겠습니까 ?", checkRow + " 건 자료 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
            for (int i = 1; i <= this.dw_list.RowCount; i++)
            {
                if (i == 1) continue;
                string sCheck = this.dw_list.GetItemString(i, "chk");
                if (sCheck == "Y")
                {
                    this.dw_list.DeleteRow(i);
                    // DeleteRow shifts later rows up, so the index steps back to examine the row
                    // that moved into position i. For example, with rows 2 and 3 checked, row 3
                    // becomes row 2 and is deleted on the next pass.
                    i--;
                }
            }
        }

        private void dw_list_MouseClick(object sender, MouseEventArgs e)
        {
        }

        #endregion

        private void FormDivideAccountingNote_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the grid consistent after an edit. Ticking chk only highlights the row, and an
        /// account text is resolved to a code. An income or output amount ticks or unticks its row.
        /// Except under the linked insurance presets, it also puts whatever is still missing from
        /// ii_money into the next row and zeroes the rows below it.
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            // SetItemString calls made under isLoading must not be treated as user edits.
            if (isLoading) return;

            // Redraw is switched off for the batch of SetItem calls and must be switched back on
            // at every exit; both the early return and the end of the method do so.
            this.dw_list.SetRedrawOff();
            // Commits the edit text to the buffer so the GetItem calls below see the new value.
            this.dw_list.AcceptText();

            // CurrentRow is used as the edited row for the running total, while e.RowNumber is
            // used to read the edited value itself.
            int row = this.dw_list.CurrentRow;
            double total = 0;
            double rest = 0;

            if (e.ColumnName == "chk")
            {
                if (e.Data == "Y")
                {
                    this.dw_list.SelectRow(e.RowNumber, true);
                }
                else
                {
                    this.dw_list.SelectRow(e.RowNumber, false);
                }
                this.dw_list.SetRedrawOn();
                return;
            }

            if (e.ColumnName == "dcodetext")
            {
                // Clearing the account text resets the row to code "0" and the unset label.
                // isLoading keeps these two writes from re-entering this handler.
                if (e.Data.Trim() == "")
                {
                    isLoading = true;
                    this.dw_list.SetItemString(e.RowNumber, "dcode", "0");
                    this.dw_list.SetItemString(e.RowNumber, "dCodeText", "계정미설정");
                    isLoading = false;
                }
                else
                {
                    // Resolves the typed text to a code and display text. The user's raw text is
                    // rejected and the resolved text written instead, while focus is still allowed
                    // to move.
                    string sDcode = SetDCodeByDCodeText(e.RowNumber, e.Data);
                    e.Action = ItemChangedAction.RejectAndAllowFocusChange;
                    this.dw_list.SetItemString(e.RowNumber, "dcodetext", sDcode);
                }
            }
            else if (e.ColumnName == "income")
            {
                double incomeData = this.dw_list.GetItemDouble(e.RowNumber, "income");
                // A non-zero amount ticks the row and zero unticks it, so chk follows the amount.
                if (incomeData != 0)
                {
                    this.dw_list.SetItemString(e.RowNumber, "chk", "Y");
                }
                else
                {
                    this.dw_list.SetItemString(e.RowNumber, "chk", "N");
                }

                // Sums income from row 1 through the edited row and places the shortfall in the
                // next row. Example: ii_money 100,000, with 30,000 in row 1 and 50,000 typed in
                // row 2, gives a total of 80,000. Row 3 then receives 20,000 and is ticked, and
                // rows 4 onward are set to 0.
                for (int i = 1; i < row + 1; i++)
                {
                    double number = this.dw_list.GetItemDouble(i, "income");
                    total = total + number;
                }
                rest = ii_money - total;

                // On the last row there is no next row, so the shortfall is not placed anywhere.
                if (row < this.dw_list.RowCount)
                {
                    this.dw_list.SetItemDouble(row + 1, "income", rest);
                    this.dw_list.SetItemString(row + 1, "chk", "Y");
                    for (int i = row + 2; i < this.dw_list.RowCount + 1; i++)
                    {
                        this.dw_list.SetItemDouble(i, "income", 0);
                    }
                }
                // Re-syncs the ticks of the rows from 2 upward with their amounts after the
                // cascade above changed them.
                for (int i = 2; i < this.dw_list.RowCount; i++)
                {
                    if (this.dw_list.GetItemDouble(i, "income") == 0)
                    {
                        this.dw_list.SetItemString(i, "chk", "N");
                    }
                    else
                    {
                        this.dw_list.SetItemString(i, "chk", "Y");
                    }
                }

            }
            else if (e.ColumnName == "output")
            {
                double outputData = this.dw_list.GetItemDouble(e.RowNumber, "output");
                if (outputData != 0)
                {
                    this.dw_list.SetItemString(e.RowNumber, "chk", "Y");
                }
                else
                {
                    this.dw_list.SetItemString(e.RowNumber, "chk", "N");
                }
                // The linked recompute applies only when a social-insurance preset was chosen with
                // both cost boxes checked. That is the layout where the rows carry the four codes
                // 501010601, 501010602, 501010101 and 501010102.
                if (this.divideType == "국민연금12" ||
                    this.divideType == "건강보험12" ||
                    this.divideType == "고용보험2줄12" ||
                    this.divideType == "4대보험12")
                {
                    // Typing the 501010601 amount derives the other three rows. The same amount
                    // goes to 501010101, and the rest, s = ii_money − 2 × work, is halved, with
                    // the odd unit going to 501010102. Example: ii_money 100,001 and work 20,000
                    // give s = 60,001, so 501010602 gets 30,000 and 501010102 gets 30,001, summing
                    // to 100,001.
                    if (this.dw_list.GetItemString(e.RowNumber, "dcode") == "501010601")
                    {
                        double work = this.dw_list.GetItemDouble(e.RowNumber, "output");
                        double s = ii_money - (double)(work * 2);
                        double middle = Math.Floor((double)(s / 2));
                        double small = s - middle;

                        // When the entered amount is half of ii_money or more, s ≤ 0. The other
                        // pair is then zeroed and 501010101 gets ii_money − work instead. For
                        // example, 100,000 and 60,000 give 40,000, so the two rows still sum to
                        // ii_money.
                        if (s <= 0)
                        {
                            middle = 0;
                            small = 0;
                            work = ii_money - work;
                        }

                        // Each search stops at the first row carrying the code. A preset places
                        // each code once, so only that row changes.
                        for (int i = 1; i <= this.dw_list.RowCount; i++)
                        {
                            if (this.dw_list.GetItemString(i, "dcode") == "501010101")
                            {
                                this.dw_list.SetItemDouble(i, "output", work);
                                break;
                            }
                        }
                        for (int i = 1; i <= this.dw_list.RowCount; i++)
                        {
                            if (this.dw_list.GetItemString(i, "dcode") == "501010602")
                            {
                                this.dw_list.SetItemDouble(i, "output", middle);
                                break;
                            }
                        }
                        for (int i = 1; i <= this.dw_list.RowCount; i++)
                        {
                            if (this.dw_list.GetItemString(i, "dcode") == "501010102")
                            {
                                this.dw_list.SetItemDouble(i, "output", small);
                                break;
                            }
                        }
                    }
                    else if(this.dw_list.GetItemString(e.RowNumber, "dcode") == "501010602")
                    {
                        double work = this.dw_list.GetItemDouble(e.RowNumber, "output");
                        double s = ii_money - (double)(work * 2);
                        double middle = Math.Floor((double)(s / 2));
                        double small = s - middle;

                        if(s <= 0)
                        {
                            middle = 0;
                            small = 0;
                            work = ii_money - work;
                        }

                        for (int i = 1; i <= this.dw_list.RowCount; i++)
                        {
                            if (this.dw_list.GetItemString(i, "dcode") == "501010102")
                            {
                                this.dw_list.SetItemDouble(i, "output", work);
                                break;
                            }
                        }
                        for (int i = 1; i <= this.dw_list.RowCount; i++)
                        {
                            if (this.dw_list.GetItemString(i, "dcode") == "501010601")
                            {
                                this.dw_list.SetItemDouble(i, "output", middle);
                                break;
                            }
                        }
                        for (int i = 1; i <= this.dw_list.RowCount; i++)
                        {
                            if (this.dw_list.GetItemString(i, "dcode") == "501010101")
                            {
                                this.dw_list.SetItemDouble(i, "output", small);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Outside the linked presets, output behaves like income: the shortfall
                    // against ii_money lands in the next row and later rows are zeroed.
                    for (int i = 1; i < row + 1; i++)
                    {
                        double number = this.dw_list.GetItemDouble(i, "output");
                        total = total + number;
                    }
                    rest = ii_money - total;

                    if (row < this.dw_list.RowCount)
                    {
                        this.dw_list.SetItemDouble(row + 1, "output", rest);
                        this.dw_list.SetItemString(row + 1, "chk", "Y");
                        for (int i = row + 2; i < this.dw_list.RowCount + 1; i++)
                        {
                            this.dw_list.SetItemDouble(i, "output", 0);
                        }
                    }
                    for (int i = 2; i < this.dw_list.RowCount; i++)
                    {
                        if (this.dw_list.GetItemDouble(i, "output") == 0)
                        {
                            this.dw_list.SetItemString(i, "chk", "N");
                        }
                        else
                        {
                            this.dw_list.SetItemString(i, "chk", "Y");
                        }
                    }
                }


            }


            this.dw_list.SetRedrawOn();
        }

        /// <summary>
        /// Must be called before copyList, which reads ib_oneRow when deciding how many copies to
        /// make.
        /// </summary>
        public void SetOneRow()
        {
            this.ib_oneRow = true;
        }

        /// <summary>
        /// Starts a split. It remembers the source DataWindow and row for ResetList and
        /// applyDivide, fills this grid with copies of that row and records its amount. It then
        /// clears the copies' memo, tick and amounts, and finally restores the saved prefix
        /// options.
        /// </summary>
        public void copyList(DataWindowControl adw_list, int ai_copyRow)
        {
            this.idw_list = adw_list;
            this.ii_currentRow = ai_copyRow;
            adw_list.SetRedrawOn();

            // Keeps dw_list_EditChanged from calling AcceptText while rows are being copied and
            // cleared.
            this.ib_retrieve = true;

            // 51 rows give room for a split into many lines. The clearing loop below assumes all
            // 51 exist when ib_oneRow is false.
            int copyTimes = 51;
            if (ib_oneRow) copyTimes = 1;

            for (int i = 0; i < copyTimes; i++)
            {
                // Each pass inserts a copy of the source row before row 1 of this grid, so after
                // the loop every row is identical to the source.
                adw_list.RowsCopy(ai_copyRow, ai_copyRow, DataBuffer.Primary, this.dw_list, 1, DataBuffer.Primary);
            }

            this.ii_money = 0;
            // acc_io "i" marks an income row; any other value reads the output column.
            if(dw_list.GetItemString(1, "acc_io") == "i")
                this.ii_money = Convert.ToInt32(this.dw_list.GetItemDouble(1, "income"));
            else
                this.ii_money = Convert.ToInt32(this.dw_list.GetItemDouble(1, "output"));

            // ToString("n") gives two decimals, e.g. 1234567 becomes "1,234,567.00". Cutting the
            // last three characters leaves "1,234,567" for the t_money label. This relies on a
            // culture that prints two decimals with a one-character separator.
            string s_temp = this.ii_money .ToString("n");
            s_temp = s_temp.Substring(0, s_temp.Length - 3);
            this.dw_list.Modify("t_money.text = '" + s_temp + "'");

            this.dw_list.SetItemString(1, "chk", "Y");

            if (!ib_oneRow)
            {
                // Amounts and memos are cleared so the user starts from empty rows. The original
                // amount survives only in ii_money and the label.
                for (int i = 1; i < 52; i++)
                {
                    this.dw_list.SetItemString(i, "noteMemo", "");
                    this.dw_list.SetItemString(i, "chk", "N");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
            }
            else
            {
                // With a single copy only row 1 exists, so only it is cleared.
                this.dw_list.SetItemString(1, "noteMemo", "");
                this.dw_list.SetItemString(1, "chk", "N");
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", 0);
            }


            this.ib_retrieve = false;

            // Runs after the rows exist. If the saved prefix option is on, checking checkBoxPrefix
            // fires its handler, which writes the prefix into every memo. isLoading, set inside
            // LoadSetting, stops that handler from saving the setting again.
            this.LoadSetting();
        }
        /// <summary>
        /// Rebuilds the grid from the source row remembered by copyList, discarding all edits.
        /// copyList must have run first, since this reads idw_list and ii_currentRow.
        /// </summary>
        public void ResetList()
        {
            this.dw_list.SetRedrawOff();
            // Reset empties the grid so the copies below start from zero rows.
            this.dw_list.Reset();
            this.ib_retrieve = true;

            int copytimes = 51;
            if (ib_oneRow) copytimes = 1;

            for (int i = 0; i < copytimes; i++)
            {
                this.idw_list.RowsCopy(ii_currentRow, ii_currentRow, DataBuffer.Primary, this.dw_list, 1, DataBuffer.Primary);
            }

            this.ii_money = 0;
            if (dw_list.GetItemString(1, "acc_io") == "i")
                this.ii_money = Convert.ToInt32(this.dw_list.GetItemDouble(1, "income"));
            else
                this.ii_money = Convert.ToInt32(this.dw_list.GetItemDouble(1, "output"));

            string s_temp = this.ii_money.ToString("n");
            s_temp = s_temp.Substring(0, s_temp.Length - 3);
            this.dw_list.Modify("t_money.text = '" + s_temp + "'");

            this.dw_list.SetItemString(1, "chk", "Y");

            if (!ib_oneRow)
            {
                for (int i = 1; i < 52; i++)
                {
                    this.dw_list.SetItemString(i, "noteMemo", "");
                    this.dw_list.SetItemString(i, "chk", "N");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
            }
            else
            {
                this.dw_list.SetItemString(1, "noteMemo", "");
                this.dw_list.SetItemString(1, "chk", "N");
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", 0);
            }

            // The prefix is written here directly, because checkBoxPrefix's handler runs only when
            // the box changes state, and a reset does not change it.
            if(checkBoxPrefix.Checked == true)
            {
                string sPrefix = "[접두어] ";
                for (int i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    this.dw_list.SetItemString(i, "noteMemo", sPrefix);
                }
            }

            this.ib_retrieve = false;
            this.dw_list.SetRedrawOn();
        }

        /// <summary>
        /// Turns a typed account entry into code and display text and writes both to the row. An
        /// exact key of dic_dcodes is taken as a code. A search over comboBoxDCodeText then looks
        /// for the first item containing the input whose sign matches the row (income "+", output
        /// "-"); if found, it replaces the first result. Any code left at "0" or empty gets the
        /// unset label.
        /// </summary>
        private string SetDCodeByDCodeText(int ai_row, string as_scodeText)
        {
            string sio = this.dw_list.GetItemString(ai_row, "acc_io");

            string sdcode = "0";
            string sdcodetext = "";
            int jj = -1;

            // 1. 재무회계계정 체크
            if (this.dic_dcodes.ContainsKey(as_scodeText))
            {
                sdcode = as_scodeText;
                sdcodetext = this.dic_dcodes[sdcode].ToString();
            }

            // Input that itself starts with a sign is not searched, and the code is set to "0".
            if (as_scodeText.StartsWith("+") || as_scodeText.StartsWith("-"))
            {
                sdcode = "0";
            }
            else if (as_scodeText.Length > 0)
            {
                jj = -1;
                // The search starts at index 1, so item 0 of the list is never matched.
                for (int i = 1; i < this.comboBoxDCodeText.Items.Count; i++)
                {
                    if (this.comboBoxDCodeText.Items[i].ToString().IndexOf(as_scodeText) > -1)
                    {
                        if (sio == "i" && this.comboBoxDCodeText.Items[i].ToString().StartsWith("+"))
                        {
                            jj = i;
                            break;
                        }
                        else if (sio == "o" && this.comboBoxDCodeText.Items[i].ToString().StartsWith("-"))
                        {
                            jj = i;
                            break;
                        }
                    }
                }
                if (jj > -1)
                {
                    // The code is read at the same index from comboBoxDCode, which is why both
                    // combo lists must be filled in the same order.
                    sdcode = this.comboBoxDCode.Items[jj].ToString();
                    sdcodetext = this.comboBoxDCodeText.Items[jj].ToString();
                }
            }

            if (sdcode == "" || sdcode == "0")
            {
                sdcodetext = "계정미설정";
            }

            // Drops the first two characters of the chosen text before it is stored and returned.
            sdcodetext = sdcodetext.Substring(2);
            this.dw_list.SetItemString(ai_row, "dcodetext", sdcodetext);
            this.dw_list.SetItemString(ai_row, "dcode", sdcode);

            // Rows loaded unchanged ("N") become "U" so the caller knows to update them. Rows
            // already "I" or "U" keep their state.
            if (this.dw_list.GetItemString(ai_row, "row_status") == "N")
            {
                this.dw_list.SetItemString(ai_row, "row_status", "U");
            }

            return sdcodetext;
        }

        /// <summary>
        /// Validates and applies the split. Every ticked row needs a business and a fund source,
        /// and the amounts of all rows are compared with ii_money, with a confirmation on a
        /// mismatch. Rows with a memo but no amount are then removed. Finally applyDivide runs for
        /// each ticked row of the source DataWindow and the form closes.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.dw_list.AcceptText();

            for (int i = 1; i <= this.dw_list.RowCount; i++)
            {
                // Unticked rows are not validated, since applyDivide deletes them before copying.
                if (this.dw_list.GetItemString(i, "chk") == "N") continue;
                if (this.dw_list.GetItemString(i, "b_code").Trim() == "")
                {
                    // Focus moves to the missing cell before the message so the user lands on it.
                    // The message counts rows from 1.
                    this.dw_list.SetRow(i);
                    this.dw_list.SetColumn("b_code");
                    MessageBox.Show(i + "번째 줄에서 사업명을 선택해주십시오.");
                    return;
                }
                if (this.dw_list.GetItemString(i, "moneyfrom_code").Trim() == "")
                {
                    this.dw_list.SetRow(i);
                    this.dw_list.SetColumn("moneyfrom_code");
                    MessageBox.Show(i + "번째 줄에서 자금원천을 선택해주십시오.");
                    return;
                }
            }
             
            int total = 0;
            // Both columns are summed for every row, ticked or not. Example: ii_money 100,000 with
            // rows of 60,000 and 39,999 gives 99,999, which triggers the confirmation.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++) //합계 검사
            {
                total += Convert.ToInt32(this.dw_list.GetItemDouble(i, "income"))+ Convert.ToInt32(this.dw_list.GetItemDouble(i, "output"));
            }

            if (total != ii_money)
            {
                if (MessageBox.Show("원금과 분할 합계금이 다릅니다.\r\n\r\n정말로 저장하시겠습니까 ?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            }

            //만약 체크도 해제하지 않았는데 적요가 있다면 다른 적요들처럼 작성하지 않음.

            bool emptyCheck = false;
            // This first pass only detects whether any ticked row has a non-blank memo (spaces
            // ignored) and both amounts zero.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "notememo").Replace(" ", "") != "" && this.dw_list.GetItemDouble(i, "income") == 0
                    && this.dw_list.GetItemDouble(i, "output") == 0 && this.dw_list.GetItemString(i, "chk") == "Y")
                {
                    emptyCheck = true;
                }
            }

            //저장할때 합게가 0원이면서 적요가 있으면 삭제해줌
            if (emptyCheck)
            {
                // The second pass removes every row that has a memo and no amount, ticked or not.
                // It steps the index back after each DeleteRow because later rows shift up.
                for (int i = 1; i < this.dw_list.RowCount + 1; i++)
                {
                    if (this.dw_list.GetItemString(i, "notememo").Replace(" ", "") != "" && this.dw_list.GetItemDouble(i, "income") == 0
                        && this.dw_list.GetItemDouble(i, "output") == 0)
                    {
                        this.dw_list.DeleteRow(i);
                        i--;
                    }
                }

            }

            //원본 같은 곳에도 추가해줌. - 최종 완성본에 따로 나옴.

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            // Each ticked source row is processed in turn. ii_currentRow is set first because
            // applyDivide reads it.
            for (int i = 1; i < this.idw_list.RowCount + 1; i++)
            {
                if (this.idw_list.GetItemString(i, "chk") == "N") continue;
                this.ii_currentRow = i;

                applyDivide();
            }
            conn.Close();

            this.Close();
        }

        /// <summary>
        /// Writes the split back into the source. Unticked rows are deleted from the grid, and
        /// every remaining row takes the source's group_index. With several ticked rows, row 1
        /// overwrites the source row and rows 2 onward are inserted after it; with one, row 1 is
        /// inserted after the source and the source keeps the rest. Inserted rows get status "I",
        /// the source's date and client, and their memos; any amount still missing becomes one more
        /// row.
        /// </summary>
        private void applyDivide()
        {
            if (this.dw_list.RowCount == 0)
            {
                MessageBox.Show("분할을 적용하기위해 입력된 자료가 없습니다.");
                return;
            }

            // Counted before unticked rows are deleted. It decides between the several-rows layout
            // and the one-row layout below.
            int totalRow = 0;
            for (int i = 1; i < this.dw_list.RowCount + 1; i++) //합계 검사
            {
                if (this.dw_list.GetItemString(i, "chk") == "Y")
                {
                    totalRow++;
                }
            }

            this.ib_ok = true;

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "chk") == "N")
                {
                    // Stepping back after DeleteRow re-examines the row that moved up into
                    // position i.
                    this.dw_list.DeleteRow(i);
                    i--;
                }
            }

            for(int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                // Copies group_index from the source row so the new rows share the group of the
                // row they came from.
                this.dw_list.SetItemDouble(i, "group_index", this.idw_list.GetItemDouble(this.ii_currentRow, "group_index"));
            }

            if (this.dw_list.RowCount == 0)
            {
                return;
            }
            else if (totalRow > 1)
            {
                // Rows 2 to the end go in directly below the source row. Row 1 is not copied,
                // because its values are written into the source row itself further down.
                this.dw_list.RowsCopy(2, this.dw_list.RowCount, DataBuffer.Primary, idw_list, this.ii_currentRow + 1, DataBuffer.Primary);
            }
            else
            {
                this.dw_list.RowsCopy(1, 1, DataBuffer.Primary, idw_list, this.ii_currentRow + 1, DataBuffer.Primary);
                // The inserted copy is unticked, so the loop in buttonSave_Click, which skips
                // unticked source rows, does not pick it up.
                this.idw_list.SetItemString(this.ii_currentRow + 1, "chk", "N");
            }

            // The source memo is read before the source row is overwritten. It replaces the prefix
            // marker in every split memo.
            string sParentnoteMemo = this.idw_list.GetItemString(this.ii_currentRow, "noteMemo");
            
            // ii_money formatted with thousands separators for the optional "… 원 중" memo form,
            // e.g. 1234567 gives "1,234,567".
            string sParentnoteMoneyWon = String.Format("{0:#,##0}", this.ii_money);
            
            // Original amount of the source row: income, or output when income is zero. It is then
            // reduced by every amount written back, so any leftover can be detected.
            double total2 = this.idw_list.GetItemDouble(this.ii_currentRow, "income");
            if (total2 == 0) { total2 = this.idw_list.GetItemDouble(this.ii_currentRow, "output"); }

            if (totalRow > 1)
            {
                // Builds the source row's memo in the several-rows case. A prefix marker is
                // swapped for the source memo, optionally with the amount inserted. For example,
                // source memo "급여", ii_money 100,000 and row 1 memo "[접두어] 직접비" give "급여 100,000 원
                // 중 직접비" with the option and "급여 직접비" without it. A blank memo falls back to the
                // source memo; any other memo is kept as typed.
                if (this.dw_list.GetItemString(1, "noteMemo").IndexOf("[접두어]") > -1)
                {
                    if (this.checkBoxPrefixOption1.Checked == true)
                    {
                        this.idw_list.SetItemString(this.ii_currentRow, "noteMemo", sParentnoteMemo + " " + sParentnoteMoneyWon + " 원 중"
                            + this.dw_list.GetItemString(1, "noteMemo").Replace("[접두어]", ""));
                    }
                    else
                    {
                        this.idw_list.SetItemString(this.ii_currentRow, "noteMemo", sParentnoteMemo +
                            this.dw_list.GetItemString(1, "noteMemo").Replace("[접두어]", ""));
                    }

                    
                }
                else if (this.dw_list.GetItemString(1, "noteMemo").Trim() == "")
                {
                    this.idw_list.SetItemString(this.ii_currentRow, "noteMemo", sParentnoteMemo);
                }
                else
                {
                    this.idw_list.SetItemString(this.ii_currentRow, "noteMemo",
                        this.dw_list.GetItemString(1, "noteMemo"));
                }
            }

            // With several rows, the source row takes row 1's amounts. With one row, it keeps the
            // original minus the split-off amount, e.g. 100,000 with 30,000 split off leaves
            // 70,000, and the other column is zeroed.
            if (totalRow > 1)
            {
                this.idw_list.SetItemDouble(this.ii_currentRow, "income",
                    this.dw_list.GetItemDouble(1, "income"));
                this.idw_list.SetItemDouble(this.ii_currentRow, "output",
                    this.dw_list.GetItemDouble(1, "output"));
            }
            else
            {
                if (this.dw_list.GetItemString(1, "acc_io") == "i")
                {
                    this.idw_list.SetItemDouble(this.ii_currentRow, "income",
                            total2 - this.dw_list.GetItemDouble(1, "income"));
                    this.idw_list.SetItemDouble(this.ii_currentRow, "output", 0);
                }
                else
                {
                    this.idw_list.SetItemDouble(this.ii_currentRow, "output",
                            total2 - this.dw_list.GetItemDouble(1, "output"));
                    this.idw_list.SetItemDouble(this.ii_currentRow, "income", 0);
                }
            }
            // A null code in row 1 is written as "0", the value used elsewhere for an unset
            // account.
            if (this.dw_list.IsItemNull(1, "dcode"))
            {
                this.idw_list.SetItemString(this.ii_currentRow, "dcode", "0");
            }
            else
            {
                this.idw_list.SetItemString(this.ii_currentRow, "dcode",
                        this.dw_list.GetItemString(1, "dcode"));
            }

            this.idw_list.SetItemString(this.ii_currentRow, "dcodetext",
                    this.dw_list.GetItemString(1, "dcodetext"));



            // The source row's new amount is taken off the original total first; the loop below
            // takes off each inserted row.
            if (this.idw_list.GetItemString(this.ii_currentRow, "acc_io") == "i")
            {
                total2 -= idw_list.GetItemDouble(ii_currentRow, "income");
            }
            else
            {
                total2 -= idw_list.GetItemDouble(ii_currentRow, "output");
            }

            // The source row is marked as updated; the inserted rows are marked "I" below.
            this.idw_list.SetItemString(this.ii_currentRow, "row_status", "U");

            int count = 0; //몇건 되는지.
            // Visits the rows just inserted below the source, RowCount − 1 of them in the
            // several-rows case. Each gets the insert status, an untick, a note_order counted up
            // from ii_noteOrder, and the source's date, short date and client.
            for (int i = this.ii_currentRow + 1; i < this.ii_currentRow + this.dw_list.RowCount; i++)
            {
                count = count + 1;
                this.idw_list.SetItemString(i, "row_status", "I");
                this.idw_list.SetItemString(i, "chk", "N");
                this.idw_list.SetItemDouble(i, "note_order", this.ii_noteOrder + count);
                this.idw_list.SetItemString(i, "notedate", this.idw_list.GetItemString(this.ii_currentRow, "notedate"));
                // Characters 4 to 7 of the yyyyMMdd date give the MMdd short form.
                this.idw_list.SetItemString(i, "notedateshort", this.idw_list.GetItemString(this.ii_currentRow, "notedate").Substring(4, 4));
                this.idw_list.SetItemString(i, "client", this.idw_list.GetItemString(this.ii_currentRow, "client"));
                
                // Same memo rules as for the source row: the marker is replaced by the source memo
                // (optionally with the amount), a blank memo is replaced by the source memo, and
                // other memos are kept.
                if (this.idw_list.GetItemString(i, "noteMemo").IndexOf("[접두어]") > -1)
                {
                    if (this.checkBoxPrefixOption1.Checked == true)
                    {
                        this.idw_list.SetItemString(i, "noteMemo", sParentnoteMemo + " " + sParentnoteMoneyWon + " 원 중"
                            + this.idw_list.GetItemString(i, "noteMemo").Replace("[접두어]", ""));
                    }
                    else
                    {
                        this.idw_list.SetItemString(i, "noteMemo", sParentnoteMemo +
                            this.idw_list.GetItemString(i, "noteMemo").Replace("[접두어]", ""));
                    }
                }
                else if (this.idw_list.GetItemString(i, "noteMemo").Trim() == "")
                {
                    this.idw_list.SetItemString(i, "noteMemo", sParentnoteMemo);
                }
                else
                {
                    this.idw_list.SetItemString(i, "noteMemo",
                        this.idw_list.GetItemString(i, "noteMemo"));
                }

                // Reduces total2 by this row's amount, so that after the loop it holds what the
                // split did not cover.
                if (this.idw_list.GetItemString(i, "acc_io") == "i")
                {
                    total2 -= this.idw_list.GetItemDouble(i, "income");
                }
                else
                {
                    total2 -= this.idw_list.GetItemDouble(i, "output");
                }
                
            }

            // A leftover amount (the cast drops fractions below 1) or a one-row split adds one
            // more copy of row 1 after the inserted rows. Example: source 100,000 split into
            // 60,000 and 30,000 leaves total2 = 10,000. A row with 10,000 and the memo "<source
            // memo> 분할 후 남음" is then added.
            if ((int)total2 != 0 || totalRow == 1)
            {
                this.dw_list.RowsCopy(1, 1, DataBuffer.Primary, idw_list, this.ii_currentRow + this.dw_list.RowCount, DataBuffer.Primary);

                int loopCount = this.ii_currentRow +  this.dw_list.RowCount;

                // count continues from the loop, so this row's note_order follows the inserted
                // ones.
                count = count + 1;

                this.idw_list.SetItemString(loopCount, "row_status", "I");
                this.idw_list.SetItemString(loopCount, "chk", "N");
                this.idw_list.SetItemDouble(loopCount, "note_order", this.ii_noteOrder + count);
                this.idw_list.SetItemString(loopCount, "notedate", this.idw_list.GetItemString(this.ii_currentRow, "notedate"));
                this.idw_list.SetItemString(loopCount, "notedateshort", this.idw_list.GetItemString(this.ii_currentRow, "notedate").Substring(4, 4));
                this.idw_list.SetItemString(loopCount, "client", this.idw_list.GetItemString(this.ii_currentRow, "client"));

                if (totalRow > 1)
                {
                    this.idw_list.SetItemString(loopCount, "noteMemo", sParentnoteMemo + " 분할 후 남음");

                    if (this.idw_list.GetItemString(loopCount, "acc_io") == "i")
                    {
                        this.idw_list.SetItemDouble(loopCount, "income", total2);
                    }
                    else
                    {
                        this.idw_list.SetItemDouble(loopCount, "output", total2);
                    }
                }
                else
                {
                    // In the one-row case, the added row takes row 1's memo with the prefix rules
                    // applied, and row 1's amount in the column matching its acc_io.
                    this.idw_list.SetItemString(loopCount, "noteMemo",
                        this.dw_list.GetItemString(1, "noteMemo"));


                    if (this.idw_list.GetItemString(loopCount, "noteMemo").IndexOf("[접두어]") > -1)
                    {
                        if (this.checkBoxPrefixOption1.Checked == true)
                        {
                            this.idw_list.SetItemString(loopCount, "noteMemo", sParentnoteMemo + " " + sParentnoteMoneyWon + " 원 중"
                            + this.idw_list.GetItemString(loopCount, "noteMemo").Replace("[접두어]", ""));
                        }
                        else
                        {
                            this.idw_list.SetItemString(loopCount, "noteMemo", sParentnoteMemo +
                                this.idw_list.GetItemString(loopCount, "noteMemo").Replace("[접두어]", ""));
                        }
                    }
                    else
                    {
                        this.idw_list.SetItemString(loopCount, "noteMemo",
                            this.idw_list.GetItemString(loopCount, "noteMemo"));
                    }

                    if (this.idw_list.GetItemString(loopCount, "acc_io") == "i")
                    {
                        this.idw_list.SetItemDouble(loopCount, "income",
                        this.dw_list.GetItemDouble(1, "income"));
                    }
                    else
                    {
                        this.idw_list.SetItemDouble(loopCount, "output",
                        this.dw_list.GetItemDouble(1, "output"));
                    }
                }
            }

        }

        /// <summary>
        /// Handles clicks by row: p_dcode1 picks the row's account, p_dcode2 picks the op_ account,
        /// and notedateshort opens a calendar.
        /// </summary>
        private void dw_list_MouseUp(object sender, MouseEventArgs e)
        {
            int row = this.dw_list.ObjectUnderMouse.RowNumber;
            string sColumn = this.dw_list.ObjectUnderMouse.Gob.Name;

            // ObjectUnderMouse reports a row outside 1..RowCount for headers and empty space, so
            // those clicks are ignored.
            if (row < 1 || row > this.dw_list.RowCount) return;

            if (sColumn == "p_dcode1")
            {
                string sIO = this.dw_list.GetItemString(row, "acc_io");
                // The picker is limited by the row's current acc_io and by ii_year. An empty Dcode
                // means nothing was selected.
                FormSelectAccountCode fsac = new FormSelectAccountCode(sIO, ii_year);
                fsac.ShowDialog();
                DB_account_code dac = fsac.GetSelectedAcc();

                if (dac.Dcode != "")
                {
                    this.dw_list.SetItemString(row, "acc_io", dac.Acc_io);
                    this.dw_list.SetItemString(row, "dcode", dac.Dcode);
                    this.dw_list.SetItemString(row, "dcodetext", dac.Dcodetext);

                    if (this.dw_list.GetItemString(row, "row_status") == "N")
                    {
                        this.dw_list.SetItemString(row, "row_status", "U");
                    }

                    // When the chosen account belongs to the other side, the amount moves to the
                    // other column with its sign flipped. For example, income 5,000 becomes output
                    // −5,000, and the old column is zeroed.
                    if(dac.Acc_io != sIO)
                    {
                        if(sIO == "i")
                        {
                            // 세입으로 넣었다가 지출로 변경했을때
                            this.dw_list.SetItemDouble(row, "output", this.dw_list.GetItemDouble(row, "income") * (-1));
                            this.dw_list.SetItemDouble(row, "income", 0);
                        }
                        else
                        {
                            this.dw_list.SetItemDouble(row, "income", this.dw_list.GetItemDouble(row, "output") * (-1));
                            this.dw_list.SetItemDouble(row, "output", 0);
                        }
                    }

                    // A notice shows the chosen account text. It is opened with Show, not
                    // ShowDialog, so it does not block the grid.
                    FormSaveNotice fsn = new FormSaveNotice(dac.Dcodetext, false, false, 278);
                    fsn.Show();
                }
            }
            else if (sColumn == "p_dcode2")
            {
                // The second account is always picked from income accounts ("i"), whatever the
                // row's acc_io.
                FormSelectAccountCode fsac = new FormSelectAccountCode("i", ii_year);
                fsac.ShowDialog();
                DB_account_code dac = fsac.GetSelectedAcc();
                if (dac.Dcode != "")
                {
                    this.dw_list.SetItemString(row, "op_acc_io", dac.Acc_io);
                    this.dw_list.SetItemString(row, "op_dcode", dac.Dcode);
                    this.dw_list.SetItemString(row, "op_dcodetext", dac.Dcodetext);

                    if (this.dw_list.GetItemString(row, "row_status") == "N")
                    {
                        this.dw_list.SetItemString(row, "row_status", "U");
                    }

                    FormSaveNotice fsn = new FormSaveNotice(dac.Dcodetext, false, false, 278);
                    fsn.Show();
                }
            }
            else if (sColumn == "notedateshort")
            {
                string sdate = this.dw_list.GetItemString(row, "notedate");
                FormCalendar fc = new FormCalendar(sdate);
                fc.ShowDialog();
                if (fc.IsClicked())
                {
                    DateTime selectedDate = fc.GetSelectedDate();
                    // The chosen date is stored as yyyyMMdd, and its MMdd tail goes to the short
                    // column, the same format applyDivide copies into inserted rows.
                    string temp_selecteddate = String.Format("{0:yyyyMMdd}", selectedDate);

                    this.dw_list.SetItemString(row, "notedate", temp_selecteddate);
                    this.dw_list.SetItemString(row, "notedateshort", temp_selecteddate.Substring(4));

                    if (this.dw_list.GetItemString(row, "row_status") == "N")
                    {
                        this.dw_list.SetItemString(row, "row_status", "U");
                    }

                    // Focus moves to the memo column after a date is chosen.
                    this.dw_list.SetColumn("notememo");
                }
            }
        }

        private void comboBoxAccType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
        }

        /// <summary>
        /// Adds or strips the "[접두어]" marker on every row's memo. When checked, "[접두어] " is put
        /// before the trimmed memo, so "급여" becomes "[접두어] 급여". When unchecked, a memo starting
        /// with the marker loses it and the surrounding spaces. Memos change even under isLoading,
        /// which is how LoadSetting restores the marker; only saving the option is skipped then.
        /// </summary>
        private void checkBoxPrefix_CheckedChanged(object sender, EventArgs e)
        {
            string sPrefix = "[접두어]";
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                if (checkBoxPrefix.Checked == true)
                {
                    this.dw_list.SetItemString(i, "noteMemo", sPrefix + " " + this.dw_list.GetItemString(i, "noteMemo").Trim());
                }
                else
                {
                    if (this.dw_list.GetItemString(i, "noteMemo").StartsWith(sPrefix))
                    {
                        //접두어를 제거
                        string sNotememo = this.dw_list.GetItemString(i, "noteMemo").Trim();
                        // Taking the substring after the marker's length removes exactly the
                        // marker. The following Trim drops the space written by the checked
                        // branch.
                        sNotememo = sNotememo.Substring(sPrefix.Length, sNotememo.Length - sPrefix.Length);
                        sNotememo = sNotememo.Trim();
                        this.dw_list.SetItemString(i, "noteMemo", sNotememo);
                    }
                }
            }

            if (isLoading) return;

            if (checkBoxPrefix.Checked == true)
            {
                // Stored per user under FDAN_prefix and read back by LoadSetting on the next
                // copyList.
                FormBase.SaveSetting("FDAN_prefix", "Y");
            }
            else
            {
                FormBase.SaveSetting("FDAN_prefix", "N");
            }
        }

        /// <summary>
        /// Persists the option that adds the original amount to prefixed memos. applyDivide reads
        /// the checkbox itself at apply time.
        /// </summary>
        private void checkBoxPrefixOption1_CheckedChanged(object sender, EventArgs e)
        {
            if (isLoading) return;

            if(checkBoxPrefixOption1.Checked == true)
            {
                FormBase.SaveSetting("FDAN_prefixOption1", "Y");
            }
            else
            {
                FormBase.SaveSetting("FDAN_prefixOption1", "N");
            }
        }

        /// <summary>
        /// Restores the two prefix options from the user's settings. It can only turn them on: a
        /// stored "N" or a missing row leaves each box as it is. isLoading stays set for the whole
        /// read, so the CheckedChanged handlers do not save the values back.
        /// </summary>
        private void LoadSetting()
        {
            isLoading = true;

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(
                " select " +
                "		settingKey, settingData" +
                "	from " +
                "		nordelor_base.dbo.SettingTable " +
                " where " +
                "     userID = ?" +
                "", conn);
            cmd.Parameters.AddWithValue("@userID", FormBase.userID ?? "");
            OleDbDataReader dataReader = cmd.ExecuteReader();
            String strTemp = "";
            String strTemp2 = "";
            while (dataReader.Read())
            {
                strTemp = dataReader.GetString(0);
                strTemp2 = dataReader.GetString(1);

                if (strTemp == "FDAN_prefixOption1" && strTemp2 == "Y")
                {
                    this.checkBoxPrefixOption1.Checked = true;
                }
                else if (strTemp == "FDAN_prefix" && strTemp2 == "Y")
                {
                    checkBoxPrefix.Checked = true;
                }
            }

            dataReader.Close();
            cmd.Dispose();
            conn.Close();

            isLoading = false;
        }
        private void DeleteByAutoDivide()
        {
            for (int i = 2; i < this.dw_list.RowCount + 1; i++)
            {
                if (this.dw_list.GetItemString(i, "chk") != "Y")
                {
                    this.dw_list.DeleteRow(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Sets up the national pension layout through DivideType2, then records divideType with
        /// the direct/indirect suffix. When both boxes are checked, that enables the linked
        /// recompute in dw_list_ItemChanged. divideType is set whatever DivideType2 returns.
        /// </summary>
        private void buttonNps_Click(object sender, EventArgs e)
        {
            //국민연금
            this.DivideType2();
 
            this.divideType = "국민연금";
            if (this.checkBoxCodeDirect.Checked)
            {
                this.divideType += "1";
            }
            if (this.checkBoxCodeIndirect.Checked)
            {
                this.divideType += "2";
            }
        }

        /// <summary>
        /// Applies the half-and-half layout. Its divideType "5:5…" is never one of the linked
        /// values, so later edits use the plain shortfall cascade.
        /// </summary>
        private void buttonDivide5vs5_Click(object sender, EventArgs e)
        {
            this.DivideType1();

            this.divideType = "5:5";
            if (this.checkBoxCodeDirect.Checked)
            {
                this.divideType += "1";
            }
            if (this.checkBoxCodeIndirect.Checked)
            {
                this.divideType += "2";
            }
        }

        /// <summary>
        /// Half-and-half split into rows 1 and 2, both ticked, with unset accounts. The memo is
        /// rebuilt from row 1: the marker and the three 부담 tags are removed and the marker is put
        /// back in front, so pressing a preset again does not stack tags.
        /// </summary>
        private bool DivideType1()
        {
            string s_parentNoteMemo = dw_list.GetItemString(1, "notememo");
            s_parentNoteMemo = s_parentNoteMemo.Replace("[접두어]", "");
            s_parentNoteMemo = s_parentNoteMemo.Replace("(근로자부담)", "").Replace("(사업주부담)", "").Replace("(시설장부담)", "");
            s_parentNoteMemo = "[접두어]" + s_parentNoteMemo;

            // Pads the grid up to 50 rows by copying the last row; a one-row grid gets 49 copies.
            // With the 51 rows from copyList the loop does not run.
            int rowcount = this.dw_list.RowCount;
            for (int i = rowcount + 1; i < 51; i++)
            {
                this.dw_list.RowsCopy(rowcount, rowcount, DataBuffer.Primary, this.dw_list, rowcount, DataBuffer.Primary);
            }

            // Every row is unticked, zeroed and given the rebuilt memo before the preset rows are
            // filled in.
            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "chk", "N");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
                this.dw_list.SetItemString(i, "notememo", s_parentNoteMemo);
            }

            //여기서 세부적으로 저장
            int subtotal = ii_money / 2;
            string iosign = "income";
            if (this.dw_list.GetItemString(1, "acc_io") == "o") iosign = "output";

            this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + " ");
            this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + " ");
            this.dw_list.SetItemString(1, "chk", "Y");
            this.dw_list.SetItemString(2, "chk", "Y");
            this.dw_list.SetItemString(1, "dcode", "0");
            this.dw_list.SetItemString(1, "dcodetext", "계정미설정");
            if (iosign == "output")
            {
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", subtotal);
            }
            else
            {
                this.dw_list.SetItemDouble(1, "output", 0);
                this.dw_list.SetItemDouble(1, "income", subtotal);
            }
            int subtotal2 = ii_money - (subtotal);

            this.dw_list.SetItemString(2, "dcode", "0");
            this.dw_list.SetItemString(2, "dcodetext", "계정미설정");
            if (iosign == "output")
            {
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", subtotal2);
            }
            else
            {
                this.dw_list.SetItemDouble(2, "output", 0);
                this.dw_list.SetItemDouble(2, "income", subtotal2);
            }

            for (int i = 3; i <= this.dw_list.RowCount; i++)
            {
                this.dw_list.SetItemString(i, "dcode", "0");
                this.dw_list.SetItemString(i, "dcodetext", "");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
            }
            return true;
        }

        /// <summary>
        /// National pension layout, for output rows only. With both cost boxes checked, rows 1–4
        /// get the two social-insurance codes tagged 사업주부담 and the two pay codes tagged 근로자부담. With
        /// one box, rows 1–2 get the codes of that kind. Amounts stay 0 for the user to enter; in
        /// the four-row layout, entering one insurance amount lets dw_list_ItemChanged fill the
        /// rest.
        /// </summary>
        private bool DivideType2()
        {
            // Returns false with a warning, before changing anything, when row 1 is not an output
            // row.
            if (this.dw_list.GetItemString(1, "acc_io") != "o")
            {
                MessageBox.Show("국민연금 분할은 세출인 경우만 지원합니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // When not both boxes are checked, only checkBoxCodeDirect decides the codes.
            // SetCodeDirectIndirect keeps at least one box checked.
            bool bothType = false;
            if (this.checkBoxCodeDirect.Checked && this.checkBoxCodeIndirect.Checked)
            {
                bothType = true;
            }

            string s_parentNoteMemo = dw_list.GetItemString(1, "notememo");
            s_parentNoteMemo = s_parentNoteMemo.Replace("[접두어]", "");
            s_parentNoteMemo = s_parentNoteMemo.Replace("(근로자부담)", "").Replace("(사업주부담)", "").Replace("(시설장부담)", "");
            s_parentNoteMemo = "[접두어]" + s_parentNoteMemo;

            int rowcount = this.dw_list.RowCount;
            for (int i = rowcount + 1; i < 51; i++)
            {
                this.dw_list.RowsCopy(rowcount, rowcount, DataBuffer.Primary, this.dw_list, rowcount, DataBuffer.Primary);
            }

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "chk", "N");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
                this.dw_list.SetItemString(i, "notememo", s_parentNoteMemo);
            }

            //여기서 세부적으로 저장
            if (bothType)
            {
                //직간접 모두 사용
                this.dw_list.SetItemString(1, "dcode", "501010601");
                this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");

                this.dw_list.SetItemString(2, "dcode", "501010602");
                this.dw_list.SetItemString(2, "dcodetext", "사회보험부담금(간접비)");

                this.dw_list.SetItemString(3, "dcode", "501010101");
                this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");

                this.dw_list.SetItemString(4, "dcode", "501010102");
                this.dw_list.SetItemString(4, "dcodetext", "급여(간접비)");

                for (int i = 1; i < 5; i++)
                {
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                for (int i = 5; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                //적요 들어감.

                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(3, "notememo", s_parentNoteMemo + "(근로자부담)");
                this.dw_list.SetItemString(4, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
                this.dw_list.SetItemString(3, "chk", "Y");
                this.dw_list.SetItemString(4, "chk", "Y");
            }
            else
            {
                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(1, "dcode", "501010601");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(1, "dcode", "501010602");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(간접비)");
                }
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", 0);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(2, "dcode", "501010101");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(2, "dcodetext", "급여(간접비)");
                    this.dw_list.SetItemString(2, "dcode", "501010102");
                }
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", 0);

                for (int i = 3; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                //적요 들어감.
                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
            }
                return true;
        }

        /// <summary>
        /// Health insurance layout. It builds the same rows, codes, tags and zero amounts as
        /// DivideType2 and refuses non-output rows the same way.
        /// </summary>
        private bool DivideType3()
        {
            if (this.dw_list.GetItemString(1, "acc_io") != "o")
            {
                MessageBox.Show("건강 보험 분할은 세출인 경우만 지원합니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string s_parentNoteMemo = dw_list.GetItemString(1, "notememo");
            s_parentNoteMemo = s_parentNoteMemo.Replace("[접두어]", "");
            s_parentNoteMemo = s_parentNoteMemo.Replace("(근로자부담)", "").Replace("(사업주부담)", "").Replace("(시설장부담)", "");
            s_parentNoteMemo = "[접두어]" + s_parentNoteMemo;

            int rowcount = this.dw_list.RowCount;
            for (int i = rowcount + 1; i < 51; i++)
            {
                this.dw_list.RowsCopy(rowcount, rowcount, DataBuffer.Primary, this.dw_list, rowcount, DataBuffer.Primary);
            }

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "chk", "N");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
                this.dw_list.SetItemString(i, "notememo", s_parentNoteMemo);
            }

            //여기서 세부적으로 저장
            bool bothType = false;
            if (this.checkBoxCodeDirect.Checked && this.checkBoxCodeIndirect.Checked)
            {
                bothType = true;
            }                        

            if (bothType)
            {
                //직간접 모두 사용
                this.dw_list.SetItemString(1, "dcode", "501010601");
                this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");

                this.dw_list.SetItemString(2, "dcode", "501010602");
                this.dw_list.SetItemString(2, "dcodetext", "사회보험부담금(간접비)");

                this.dw_list.SetItemString(3, "dcode", "501010101");
                this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");

                this.dw_list.SetItemString(4, "dcode", "501010102");
                this.dw_list.SetItemString(4, "dcodetext", "급여(간접비)");

                for (int i = 1; i < 5; i++)
                {
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                for (int i = 5; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                //적요 들어감.

                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(3, "notememo", s_parentNoteMemo + "(근로자부담)");
                this.dw_list.SetItemString(4, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
                this.dw_list.SetItemString(3, "chk", "Y");
                this.dw_list.SetItemString(4, "chk", "Y");
            }
            else
            {
                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(1, "dcode", "501010601");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(1, "dcode", "501010602");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(간접비)");
                }
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", 0);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(2, "dcode", "501010101");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(2, "dcodetext", "급여(간접비)");
                    this.dw_list.SetItemString(2, "dcode", "501010102");
                }
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", 0);

                for (int i = 3; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                //적요 들어감.
                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
            }

            return true;
        }

        /// <summary>
        /// Three-line employment insurance layout with computed amounts. Row 1 gets floor(ii_money
        /// × rate), row 2 gets ii_representGoyong and row 3 gets the remainder, tagged 사업주부담, 시설장부담
        /// and 근로자부담. With both cost boxes checked, rows 4–6 get the same tags with the indirect
        /// codes and zero amounts.
        /// </summary>
        private bool DivideType4()
        {
            if (this.dw_list.GetItemString(1, "acc_io") != "o")
            {
                MessageBox.Show("고용 보험 분할은 세출인 경우만 지원합니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool bothType = false;

            if (this.checkBoxCodeDirect.Checked && this.checkBoxCodeIndirect.Checked)
            {
                bothType = true;
            }

            

            string s_parentNoteMemo = dw_list.GetItemString(1, "notememo");
            s_parentNoteMemo = s_parentNoteMemo.Replace("[접두어]", "");
            s_parentNoteMemo = s_parentNoteMemo.Replace("(근로자부담)", "").Replace("(사업주부담)", "").Replace("(시설장부담)", "");
            s_parentNoteMemo = "[접두어]" + s_parentNoteMemo;

            int rowcount = this.dw_list.RowCount;
            for (int i = rowcount + 1; i < 51; i++)
            {
                this.dw_list.RowsCopy(rowcount, rowcount, DataBuffer.Primary, this.dw_list, rowcount, DataBuffer.Primary);
            }

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "chk", "N");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
                this.dw_list.SetItemString(i, "notememo", s_parentNoteMemo);
            }

            //여기서 세부적으로 저장

            double mid = 0.0;
            // The rate depends on row 1's yyyyMMdd date. A date of another length, or one that
            // does not parse, leaves the current year and month in place.
            string s_date = this.dw_list.GetItemString(1, "notedate");

            int i_year = DateTime.Now.Year;
            int i_month = DateTime.Now.Month;
            if (s_date.Length == 8)
            {
                try
                {
                    i_year = Convert.ToInt32(s_date.Substring(0, 4));
                    i_month = Convert.ToInt32(s_date.Substring(4, 2));
                }
                catch (Exception ex) { }
            }

            // The year/month threshold selects one of two fixed rates; only the multiplication
            // below depends on it.
            if(i_year > 2022 || (i_year == 2022 && i_month >= 7))
            {
                //2022년 7월부터는 0.56098
                mid = ii_money * 0.56098;
            }
            else
            {
                mid = ii_money * 0.56757;
            }
            // Example with the first rate: ii_money 12,345 gives 6,925.2981, floored to 6,925.
            // With ii_representGoyong 1,000, the last row gets 12,345 − 6,925 − 1,000 = 4,420, so
            // the three rows sum to ii_money.
            int midNumber = (int)Math.Floor(mid);
            int lastNumber = this.ii_money - midNumber - this.ii_representGoyong;


            string iosign = "income";
            if (this.dw_list.GetItemString(1, "acc_io") == "o") iosign = "output";




            this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
            this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(시설장부담)");
            this.dw_list.SetItemString(3, "notememo", s_parentNoteMemo + "(근로자부담)");

            this.dw_list.SetItemString(1, "chk", "Y");
            this.dw_list.SetItemString(2, "chk", "Y");
            this.dw_list.SetItemString(3, "chk", "Y");

            // Rows 4–6 are tagged and ticked with zero amounts; the block below gives them the
            // indirect codes.
            if (bothType)
            {
                //직접비, 간접비 모두
                this.dw_list.SetItemString(4, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(5, "notememo", s_parentNoteMemo + "(시설장부담)");
                this.dw_list.SetItemString(6, "notememo", s_parentNoteMemo + "(근로자부담)");
                this.dw_list.SetItemDouble(4, iosign, 0);
                this.dw_list.SetItemDouble(5, iosign, 0);
                this.dw_list.SetItemDouble(6, iosign, 0);

                this.dw_list.SetItemString(4, "chk", "Y");
                this.dw_list.SetItemString(5, "chk", "Y");
                this.dw_list.SetItemString(6, "chk", "Y");
            }

            if (bothType)
            {
                this.dw_list.SetItemString(1, "dcode", "501010601");
                this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                this.dw_list.SetItemString(4, "dcode", "501010602");
                this.dw_list.SetItemString(4, "dcodetext", "사회보험부담금(간접비)");
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", midNumber);

                this.dw_list.SetItemString(2, "dcode", "501010101");
                this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                this.dw_list.SetItemString(5, "dcode", "501010102");
                this.dw_list.SetItemString(5, "dcodetext", "급여(간접비)");
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", this.ii_representGoyong);

                this.dw_list.SetItemString(3, "dcode", "501010101");
                this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");
                this.dw_list.SetItemString(6, "dcode", "501010102");
                this.dw_list.SetItemString(6, "dcodetext", "급여(간접비)");
                this.dw_list.SetItemDouble(3, "income", 0);
                this.dw_list.SetItemDouble(3, "output", lastNumber);

                for (int i = 7; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
            }
            else
            {
                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(1, "dcode", "501010601");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(1, "dcode", "501010602");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(간접비)");
                }
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", midNumber);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(2, "dcode", "501010101");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(2, "dcode", "501010102");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(간접비)");
                }
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", this.ii_representGoyong);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(3, "dcode", "501010101");
                    this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(3, "dcode", "501010102");
                    this.dw_list.SetItemString(3, "dcodetext", "급여(간접비)");
                }
                this.dw_list.SetItemDouble(3, "income", 0);
                this.dw_list.SetItemDouble(3, "output", lastNumber);

                for (int i = 4; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
            }

            return true;
        }

        /// <summary>
        /// Two-line employment insurance layout, used by the visible button. It builds the same
        /// rows, codes, tags and zero amounts as DivideType2.
        /// </summary>
        private bool DivideType10()
        {
            if (this.dw_list.GetItemString(1, "acc_io") != "o")
            {
                MessageBox.Show("고용 보험 분할은 세출인 경우만 지원합니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool bothType = false;

            if (this.checkBoxCodeDirect.Checked && this.checkBoxCodeIndirect.Checked)
            {
                bothType = true;
            }



            string s_parentNoteMemo = dw_list.GetItemString(1, "notememo");
            s_parentNoteMemo = s_parentNoteMemo.Replace("[접두어]", "");
            s_parentNoteMemo = s_parentNoteMemo.Replace("(근로자부담)", "").Replace("(사업주부담)", "").Replace("(시설장부담)", "");
            s_parentNoteMemo = "[접두어]" + s_parentNoteMemo;

            int rowcount = this.dw_list.RowCount;
            for (int i = rowcount + 1; i < 51; i++)
            {
                this.dw_list.RowsCopy(rowcount, rowcount, DataBuffer.Primary, this.dw_list, rowcount, DataBuffer.Primary);
            }

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "chk", "N");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
                this.dw_list.SetItemString(i, "notememo", s_parentNoteMemo);
            }

            //여기서 세부적으로 저장

            if (bothType)
            {
                //직접비, 간접비 모두
                this.dw_list.SetItemString(1, "dcode", "501010601");
                this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                this.dw_list.SetItemString(2, "dcode", "501010602");
                this.dw_list.SetItemString(2, "dcodetext", "사회보험부담금(간접비)");
                this.dw_list.SetItemString(3, "dcode", "501010101");
                this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");
                this.dw_list.SetItemString(4, "dcode", "501010102");
                this.dw_list.SetItemString(4, "dcodetext", "급여(간접비)");

                for (int i = 1; i < 5; i++)
                {
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
                for (int i = 5; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(3, "notememo", s_parentNoteMemo + "(근로자부담)");
                this.dw_list.SetItemString(4, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
                this.dw_list.SetItemString(3, "chk", "Y");
                this.dw_list.SetItemString(4, "chk", "Y");
            }
            else
            {
                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(1, "dcode", "501010601");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(1, "dcode", "501010602");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(간접비)");
                }
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", 0);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(2, "dcode", "501010101");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(2, "dcodetext", "급여(간접비)");
                    this.dw_list.SetItemString(2, "dcode", "501010102");
                }
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", 0);

                for (int i = 3; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                //적요 들어감.
                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
            }


            return true;
        }

        private bool DivideType5()
        {
            if (this.dw_list.GetItemString(1, "acc_io") != "o")
            {
                MessageBox.Show("국민/건강 보험 분할은 세출인 경우만 지원합니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool bothType = false;
            if (this.checkBoxCodeDirect.Checked && this.checkBoxCodeIndirect.Checked)
            {
                bothType = true;
            }

            string s_parentNoteMemo = dw_list.GetItemString(1, "notememo");
            s_parentNoteMemo = s_parentNoteMemo.Replace("[접두어]", "");
            s_parentNoteMemo = s_parentNoteMemo.Replace("(근로자부담)", "").Replace("(사업주부담)", "").Replace("(시설장부담)", "");
            s_parentNoteMemo = "[접두어]" + s_parentNoteMemo;

            int rowcount = this.dw_list.RowCount;
            for (int i = rowcount + 1; i < 51; i++)
            {
                this.dw_list.RowsCopy(rowcount, rowcount, DataBuffer.Primary, this.dw_list, rowcount, DataBuffer.Primary);
            }

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "chk", "N");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
                this.dw_list.SetItemString(i, "notememo", s_parentNoteMemo);
            }

            //여기서 세부적으로 저장
            string iosign = "income";
            double mids = this.ii_money * 0.5;
            double last = this.ii_money - mids;

            if (this.dw_list.GetItemString(1, "acc_io") == "o") iosign = "output";

            this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
            this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(시설장부담)");
            this.dw_list.SetItemString(3, "notememo", s_parentNoteMemo + "(근로자부담)");

            
            this.dw_list.SetItemDouble(1, iosign, mids);
            this.dw_list.SetItemDouble(2, iosign, 0);
            this.dw_list.SetItemDouble(3, iosign, last);

            this.dw_list.SetItemString(1, "chk", "Y");
            this.dw_list.SetItemString(2, "chk", "Y");
            this.dw_list.SetItemString(3, "chk", "Y");

            if (bothType)
            {
                //직간접 모두 체크
                this.dw_list.SetItemString(4, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(5, "notememo", s_parentNoteMemo + "(시설장부담)");
                this.dw_list.SetItemString(6, "notememo", s_parentNoteMemo + "(근로자부담)");
                this.dw_list.SetItemDouble(4, iosign, 0);
                this.dw_list.SetItemDouble(5, iosign, 0);
                this.dw_list.SetItemDouble(6, iosign, 0);

                this.dw_list.SetItemString(4, "chk", "Y");
                this.dw_list.SetItemString(5, "chk", "Y");
                this.dw_list.SetItemString(6, "chk", "Y");
            }

            if (bothType)
            {
                this.dw_list.SetItemString(1, "dcode", "501010601");
                this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                this.dw_list.SetItemString(4, "dcode", "501010602");
                this.dw_list.SetItemString(4, "dcodetext", "사회보험부담금(간접비)");
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", mids);

                this.dw_list.SetItemString(2, "dcode", "501010101");
                this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                this.dw_list.SetItemString(5, "dcode", "501010102");
                this.dw_list.SetItemString(5, "dcodetext", "급여(간접비)");
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", 0);

                this.dw_list.SetItemString(3, "dcode", "501010101");
                this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");
                this.dw_list.SetItemString(6, "dcode", "501010102");
                this.dw_list.SetItemString(6, "dcodetext", "급여(간접비)");
                this.dw_list.SetItemDouble(3, "income", 0);
                this.dw_list.SetItemDouble(3, "output", last);

                for (int i = 7; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
            }
            else
            {
                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(1, "dcode", "501010601");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(1, "dcode", "501010602");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(간접비)");
                }
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", mids);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(2, "dcode", "501010101");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(2, "dcode", "501010102");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(간접비)");
                }
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", 0);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(3, "dcode", "501010101");
                    this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(3, "dcode", "501010102");
                    this.dw_list.SetItemString(3, "dcodetext", "급여(간접비)");
                }
                this.dw_list.SetItemDouble(3, "income", 0);
                this.dw_list.SetItemDouble(3, "output", last);

                for (int i = 4; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
            }

            return true;
        }
        /// <summary>
        /// Four-insurance layout, for output rows only. It uses the same rows, codes, tags and zero
        /// amounts as DivideType2.
        /// </summary>
        private bool DivideType7()
        {
            if (this.dw_list.GetItemString(1, "acc_io") != "o")
            {
                MessageBox.Show("4 대 보험 분할은 세출인 경우만 지원합니다.",FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //직간접 모두 체크되었는지 확인
            bool BothType = false;
            if(this.checkBoxCodeDirect.Checked && this.checkBoxCodeIndirect.Checked)
            {
                BothType = true;
            }

            string s_parentNoteMemo = dw_list.GetItemString(1, "notememo");
            s_parentNoteMemo = s_parentNoteMemo.Replace("[접두어]", "");
            s_parentNoteMemo = s_parentNoteMemo.Replace("(근로자부담)", "").Replace("(사업주부담)", "").Replace("(시설장부담)", "");
            s_parentNoteMemo = "[접두어]" + s_parentNoteMemo;

            int rowcount = this.dw_list.RowCount;
            for (int i = rowcount + 1; i < 51; i++)
            {
                this.dw_list.RowsCopy(rowcount, rowcount, DataBuffer.Primary, this.dw_list, rowcount, DataBuffer.Primary);
            }

            for (int i = 1; i < this.dw_list.RowCount + 1; i++)
            {
                this.dw_list.SetItemString(i, "chk", "N");
                this.dw_list.SetItemDouble(i, "income", 0);
                this.dw_list.SetItemDouble(i, "output", 0);
                this.dw_list.SetItemString(i, "notememo", s_parentNoteMemo);
            }

            if(BothType)
            {
                //4대보험은 코드는 직접, 간접 모두 란
                this.dw_list.SetItemString(1, "dcode", "501010601");
                this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");

                this.dw_list.SetItemString(2, "dcode", "501010602");
                this.dw_list.SetItemString(2, "dcodetext", "사회보험부담금(간접비)");

                this.dw_list.SetItemString(3, "dcode", "501010101");
                this.dw_list.SetItemString(3, "dcodetext", "급여(직접비)");

                this.dw_list.SetItemString(4, "dcode", "501010102");
                this.dw_list.SetItemString(4, "dcodetext", "급여(간접비)");

                for(int i = 1; i < 5; i++)
                {
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }
                for(int i = 5; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                //적요 들어감.

                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(3, "notememo", s_parentNoteMemo + "(근로자부담)");
                this.dw_list.SetItemString(4, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
                this.dw_list.SetItemString(3, "chk", "Y");
                this.dw_list.SetItemString(4, "chk", "Y");
            }
            else
            {
                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(1, "dcode", "501010601");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(1, "dcode", "501010602");
                    this.dw_list.SetItemString(1, "dcodetext", "사회보험부담금(간접비)");
                }
                this.dw_list.SetItemDouble(1, "income", 0);
                this.dw_list.SetItemDouble(1, "output", 0);

                if (this.checkBoxCodeDirect.Checked)
                {
                    //직접비만
                    this.dw_list.SetItemString(2, "dcode", "501010101");
                    this.dw_list.SetItemString(2, "dcodetext", "급여(직접비)");
                }
                else
                {
                    //간접비만
                    this.dw_list.SetItemString(2, "dcodetext", "급여(간접비)");
                    this.dw_list.SetItemString(2, "dcode", "501010102");
                }
                this.dw_list.SetItemDouble(2, "income", 0);
                this.dw_list.SetItemDouble(2, "output", 0);

                for (int i = 3; i <= this.dw_list.RowCount; i++)
                {
                    this.dw_list.SetItemString(i, "dcode", "0");
                    this.dw_list.SetItemString(i, "dcodetext", "");
                    this.dw_list.SetItemDouble(i, "income", 0);
                    this.dw_list.SetItemDouble(i, "output", 0);
                }

                //적요 들어감.
                this.dw_list.SetItemString(1, "notememo", s_parentNoteMemo + "(사업주부담)");
                this.dw_list.SetItemString(2, "notememo", s_parentNoteMemo + "(근로자부담)");

                this.dw_list.SetItemString(1, "chk", "Y");
                this.dw_list.SetItemString(2, "chk", "Y");
            }

            return true;
        }

        /// <summary>
        /// Health preset. Like buttonNps_Click, it records divideType after DivideType3 whatever
        /// that returns.
        /// </summary>
        private void buttonHealth_Click(object sender, EventArgs e)
        {
            DivideType3();

            this.divideType = "건강보험";
            if (this.checkBoxCodeDirect.Checked)
            {
                this.divideType += "1";
            }
            if (this.checkBoxCodeIndirect.Checked)
            {
                this.divideType += "2";
            }
        }
        /// <summary>
        /// Two-line employment preset via DivideType10, recorded as "고용보험2줄" plus the suffix, one
        /// of the linked values.
        /// </summary>
        private void buttonGoyong_Click(object sender, EventArgs e)
        {
            DivideType10();
            this.divideType = "고용보험2줄";
            if (this.checkBoxCodeDirect.Checked)
            {
                this.divideType += "1";
            }
            if (this.checkBoxCodeIndirect.Checked)
            {
                this.divideType += "2";
            }
        }

        /// <summary>
        /// Runs the three-line layout without changing divideType. The button is hidden in the
        /// designer.
        /// </summary>
        private void buttonGoyong3_Click(object sender, EventArgs e)
        {

            //고용보험 3줄 짜리 사용 안함.
            DivideType4();
        }

        /// <summary>
        /// Four-insurance preset via DivideType7, recorded as "4대보험" plus the suffix.
        /// </summary>
        private void button4insure_Click(object sender, EventArgs e)
        {
            DivideType7();

            this.divideType = "4대보험";
            if (this.checkBoxCodeDirect.Checked)
            {
                this.divideType += "1";
            }
            if (this.checkBoxCodeIndirect.Checked)
            {
                this.divideType += "2";
            }

        }

        /// <summary>
        /// Normalizes the text when focus leaves the box: commas are removed, the number is parsed
        /// and shown again with separators. For example, "1234567" becomes "1,234,567", and text
        /// that does not parse becomes "0". The field itself changes only when the settings are
        /// saved.
        /// </summary>
        private void textBoxRepresentNPS_Leave(object sender, EventArgs e)
        {
            string sRepresent = this.textBoxRepresentNPS.Text.Trim();
            int iRepresent = 0;
            try
            {
                iRepresent = Convert.ToInt32(sRepresent.Replace(",", ""));
            }
            catch (Exception ex) { }

            sRepresent = string.Format("{0:#,##0}", iRepresent);
            this.textBoxRepresentNPS.Text = sRepresent;
        }

        /// <summary>
        /// Same normalization as textBoxRepresentNPS_Leave.
        /// </summary>
        private void textBoxRepresentHealth_Leave(object sender, EventArgs e)
        {
            string sRepresent = this.textBoxRepresentHealth.Text.Trim();
            int iRepresent = 0;
            try
            {
                iRepresent = Convert.ToInt32(sRepresent.Replace(",", ""));
            }
            catch (Exception ex) { }

            sRepresent = string.Format("{0:#,##0}", iRepresent);
            this.textBoxRepresentHealth.Text = sRepresent;
        }

        /// <summary>
        /// Same normalization as textBoxRepresentNPS_Leave; this value feeds DivideType4 once it is
        /// saved.
        /// </summary>
        private void textBoxRepresentGoyong_Leave(object sender, EventArgs e)
        {
            string sRepresent = this.textBoxRepresentGoyong.Text.Trim();
            int iRepresent = 0;
            try
            {
                iRepresent = Convert.ToInt32(sRepresent.Replace(",", ""));
            }
            catch (Exception ex) { }

            sRepresent = string.Format("{0:#,##0}", iRepresent);
            this.textBoxRepresentGoyong.Text = sRepresent;
        }

        /// <summary>
        /// Same normalization as textBoxRepresentNPS_Leave.
        /// </summary>
        private void textBoxRepresent4Insure_Leave(object sender, EventArgs e)
        {
            string sRepresent = this.textBoxRepresent4Insure.Text.Trim();
            int iRepresent = 0;
            try
            {
                iRepresent = Convert.ToInt32(sRepresent.Replace(",", ""));
            }
            catch (Exception ex) { }

            sRepresent = string.Format("{0:#,##0}", iRepresent);
            this.textBoxRepresent4Insure.Text = sRepresent;
        }

        /// <summary>
        /// The designer places the panel hidden at the far right. Here it is moved to the top-left
        /// of the menu panel and raised above the other controls.
        /// </summary>
        private void buttonSetPay_Click(object sender, EventArgs e)
        {
            this.panelPaySetting.Location = new Point(2, 2);
            this.panelPaySetting.BringToFront();
            this.panelPaySetting.Visible = true;
        }

        private void buttonCloseSetting_Click(object sender, EventArgs e)
        {
            this.panelPaySetting.Visible = false;
        }

        /// <summary>
        /// Commas are removed before parsing, so values formatted by the Leave handlers parse; any
        /// other text makes int.Parse throw. Values are stored as plain digit strings, the form
        /// LoadPaySetting reads back. The fields update at once, so DivideType4 uses the new amount
        /// without reopening the form.
        /// </summary>
        private void buttonSaveSetting_Click(object sender, EventArgs e)
        {
            this.ii_represent4Insure = int.Parse(this.textBoxRepresent4Insure.Text.Replace(",", ""));
            this.ii_representGoyong = int.Parse(this.textBoxRepresentGoyong.Text.Replace(",", ""));
            this.ii_representHealth = int.Parse(this.textBoxRepresentHealth.Text.Replace(",", ""));
            this.ii_representNPS = int.Parse(this.textBoxRepresentNPS.Text.Replace(",", ""));

            FormBase.SaveSetting("RepresentNPS", this.ii_representNPS.ToString());
            FormBase.SaveSetting("RepresentHealth", this.ii_representHealth.ToString());
            FormBase.SaveSetting("RepresentGoyong", this.ii_representGoyong.ToString());
            FormBase.SaveSetting("Represent4Insure", this.ii_represent4Insure.ToString());
            this.panelPaySetting.Visible = false;
            FormSaveNotice fsn = new FormSaveNotice("저장하였습니다.", false, false, 278);
            fsn.Show();
        }

        /// <summary>
        /// Restores the untouched copies and sets divideType to "초기화…", which turns off the linked
        /// recompute.
        /// </summary>
        private void buttonResetDivide_Click(object sender, EventArgs e)
        {
            ResetList();

            this.divideType = "초기화";
            if (this.checkBoxCodeDirect.Checked)
            {
                this.divideType += "1";
            }
            if (this.checkBoxCodeIndirect.Checked)
            {
                this.divideType += "2";
            }
        }

        /// <summary>
        /// Calling AcceptText on each edit change pushes the typed text into the buffer, which
        /// raises ItemChanged when the value differs. That keeps the remainder cascade updating
        /// while the user types. It is skipped during rebuilds.
        /// </summary>
        private void dw_list_EditChanged(object sender, EditChangedEventArgs e)
        {
            if(ib_retrieve) return;
            this.dw_list.AcceptText();
        }

        /// <summary>
        /// On entering a cell, amount cells get their whole text selected so typing replaces it,
        /// unless the row has a negative amount. Memo cells starting with the marker get the text
        /// after "[접두어] " selected; index 6 is just past the five-character marker and its space.
        /// </summary>
        private void dw_list_ItemFocusChanged(object sender, ItemFocusChangedEventArgs e)
        {
            if(isLoading) return;
            this.ImeMode = ImeMode.Hangul;

            if(e.ColumnName == "income" || e.ColumnName == "output")
            {
                if(dw_list.GetItemDouble(e.RowNumber, "income") < 0 || dw_list.GetItemDouble(e.RowNumber, "output") < 0)
                {
                    return;
                }
                short start = 0;
                short end = (short)this.dw_list.CurrentEdit.Text.Length;
                this.dw_list.CurrentEdit.SelectText(start, end);
            }
            else if(e.ColumnName == "notememo")
            {
                string sNotemome = this.dw_list.GetItemString(e.RowNumber,"notememo");
                if (sNotemome.StartsWith("[접두어]"))
                {
                    short start = 6;
                    short end = (short)sNotemome.Length;
                    this.dw_list.CurrentEdit.SelectText(start, end);
                }
            }
        }

        /// <summary>
        /// Keeps at least one cost box checked and rewrites the rows' codes to match. With the
        /// direct box checked, 501010602 and 501010102 rows become 501010601 and 501010101 with the
        /// direct texts. With the indirect box checked, the opposite conversion runs.
        /// </summary>
        private void SetCodeDirectIndirect()
        {
            if (this.checkBoxCodeDirect.Checked == false && this.checkBoxCodeIndirect.Checked == false)
            {
                // ib_retrieve stops the checkbox handler from calling back into this method when
                // the box is re-checked here.
                ib_retrieve = true;
                this.checkBoxCodeDirect.Checked = true;
                ib_retrieve = false;
            }

            if (this.checkBoxCodeDirect.Checked)
            {
                for (int i = 1; i <= this.dw_list.RowCount; i++)
                {
                    if (this.dw_list.GetItemString(i, "dcode") == "501010602")
                    {
                        this.dw_list.SetItemString(i, "dcode", "501010601");
                        this.dw_list.SetItemString(i, "dcodetext", "사회보험부담금(직접비)");
                    }
                    if (this.dw_list.GetItemString(i, "dcode") == "501010102")
                    {
                        this.dw_list.SetItemString(i, "dcode", "501010101");
                        this.dw_list.SetItemString(i, "dcodetext", "급여(직접비)");
                    }
                }
            }

            if (this.checkBoxCodeIndirect.Checked)
            {
                for (int i = 1; i <= this.dw_list.RowCount; i++)
                {
                    if (this.dw_list.GetItemString(i, "dcode") == "501010601")
                    {
                        this.dw_list.SetItemString(i, "dcode", "501010602");
                        this.dw_list.SetItemString(i, "dcodetext", "사회보험부담금(간접비)");
                    }
                    if (this.dw_list.GetItemString(i, "dcode") == "501010101")
                    {
                        this.dw_list.SetItemString(i, "dcode", "501010102");
                        this.dw_list.SetItemString(i, "dcodetext", "급여(간접비)");
                    }
                }
            }

        }
        private void radioButtonCode1_CheckedChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Skipped while SetCodeDirectIndirect itself changes a box.
        /// </summary>
        private void checkBoxCodeDirect_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve) return;
            SetCodeDirectIndirect();
        }

        /// <summary>
        /// Skipped while SetCodeDirectIndirect itself changes a box; otherwise it re-applies the
        /// codes for the new combination.
        /// </summary>
        private void checkBoxCodeIndirect_CheckedChanged(object sender, EventArgs e)
        {
            if (ib_retrieve) return;
            SetCodeDirectIndirect();
        }
    }
}
