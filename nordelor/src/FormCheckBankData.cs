/*
 * Shows bank transactions in a DataWindow grid for a chosen date range and account, and lets the
 * user add or edit manual rows, save them, delete them, or post one row into the accounting data.
 * GetDatasFromDB is the single loader, and every save, delete or posting ends by calling it. It
 * reads the account list, the transactions in the range, optional carry-forward balances, and
 * per-row counts of linked accounting entries, each over one OleDb connection. LoadBankAccounts
 * must run first, because the loader reads the account combo's selected index and item count. The
 * bankTitleAccount map is filled by the loader and read by the ItemChanged handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Sybase.DataWindow;

namespace nordelor
{
    public partial class FormCheckBankData : Form
    {
        /// <summary>
        /// True only while GetDatasFromDB is refilling the grid; dw_list_ItemChanged returns at
        /// once while it is set.
        /// </summary>
        bool isLoading = false;

        /// <summary>
        /// Maps account title to account number, rebuilt on every load. A duplicate title keeps the
        /// number of the last row read, because the indexer overwrites.
        /// </summary>
        Dictionary<string, string> bankTitleAccount;

        public FormCheckBankData()
        {
            InitializeComponent();
            // Replaces the library path set in the designer, so nordelor.pbl must sit next to the
            // executable.
            dw_list.LibraryList = Application.StartupPath + "\\" + "nordelor.pbl";
            dw_list.DataWindowObject = "dw_banktonote_mini";
            dw_list.SetRedrawOn();

            bankTitleAccount = new Dictionary<string, string>();

            // 아이콘 설정
            if(File.Exists(Application.StartupPath + "\\App.ico"))
                Icon = new Icon(Application.StartupPath + "\\App.ico");
        }

        /// <summary>
        /// Values set before the form loads are used by the first search, which
        /// FormCheckBankData_Load runs.
        /// </summary>
        public void SetDates(DateTime dateFrom, DateTime dateTo)
        {
            dateTimePickerFrom.Value = dateFrom;
            dateTimePickerTo.Value = dateTo;
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            GetDatasFromDB();
        }

        /// <summary>
        /// Rebuilds the grid from the database in four steps: the title dropdown, the transaction
        /// rows, the optional carry-forward rows with a recomputed running balance, then the
        /// linked-entry counts. Dates are sent as yyyyMMdd strings, so BETWEEN compares text; for
        /// eight-digit strings, text order matches date order.
        /// </summary>
        private void GetDatasFromDB()
        {
            isLoading = true;
            String sql = "";
            int newRow = 0;
            int dYear = dateTimePickerFrom.Value.Year;
            int dMonth = dateTimePickerFrom.Value.Month;
            int dDay = dateTimePickerFrom.Value.Day;
            // Pads month and day to two digits, so month 3 and day 7 give "03" and "07", and
            // dateFrom becomes the four-digit year followed by "0307".
            String DateStr = dMonth.ToString();
            if (dMonth < 10)
                DateStr = "0" + dMonth.ToString();
            String DateStr2 = dDay.ToString();
            if (dDay < 10)
                DateStr2 = "0" + dDay.ToString();

            String dateFrom = dYear.ToString() + DateStr + DateStr2;
            dYear = dateTimePickerTo.Value.Year;
            dMonth = dateTimePickerTo.Value.Month;
            dDay = dateTimePickerTo.Value.Day;
            DateStr = dMonth.ToString();
            if (dMonth < 10)
                DateStr = "0" + dMonth.ToString();
            DateStr2 = dDay.ToString();
            if (dDay < 10)
                DateStr2 = "0" + dDay.ToString();

            String dateTo = dYear.ToString() + DateStr + DateStr2;

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);

            conn.Open();

            sql = " select ";
            sql += "\t\t bankTable.bank_account_title, bankTable.bank_account_number ";
            sql += "\tfrom ";
            sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] bankTable ";

            OleDbCommand dbCommand1 = new OleDbCommand(sql, conn);
            OleDbDataReader dataReader1 = dbCommand1.ExecuteReader();

            // Refills the dropdown for the grid's bank_account_title column and the
            // title-to-number map from the same rows. InsertRow(0) appends, so the dropdown keeps
            // the query's row order.
            DataWindowChild dddw_child_1 = dw_list.GetChild("bank_account_title");
            dddw_child_1.Reset();
            bankTitleAccount.Clear();

            while (dataReader1.Read())
            {
                int child_1row = dddw_child_1.InsertRow(0);
                dddw_child_1.SetItemString(child_1row, "display", dataReader1.GetString(0));
                dddw_child_1.SetItemString(child_1row, "value", dataReader1.GetString(0));
                bankTitleAccount[dataReader1.GetString(0)] = dataReader1.GetString(1);
            }

            dataReader1.Close();
            dbCommand1.Dispose();

            // LEFT JOIN keeps transactions whose noteid matches no account, which is why columns 7
            // to 9 are null-checked below.
            sql = " select ";
            sql += "\t\t bankNoteTable.db_no, bankNoteTable.bankDate, bankNoteTable.bankMemo, bankNoteTable.bankMoney, bankNoteTable.noteid, bankNoteTable.dataType, bankNoteTable.bankRemain, bankTable.bank_account_title, bankTable.b_code, bankTable.money_from, bankNoteTable.dataFrom ";
            sql += "\tfrom ";
            sql += "          nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] bankNoteTable ";
            sql += "          LEFT JOIN nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] bankTable ";
            sql += "          ON bankNoteTable.noteid = bankTable.bank_account_number ";
            sql += "\twhere ";
            sql += "      bankNoteTable.db_no > -1 ";
          
            // Index 0 is the all-accounts entry, and then no account filter is added. The number
            // is taken from the hidden combo at the same index, since LoadBankAccounts fills both
            // combos in step.
            if (comboBoxBankAccountTitle.SelectedIndex != 0)
                sql += "\t\tand noteid = ?";
            
            sql += "     and bankNoteTable.bankDate between ? and ?";
            sql += "\torder by bankNoteTable.bankDate asc, bankNoteTable.db_no asc ";


            OleDbCommand dbCommand = new OleDbCommand(sql, conn);
            if (comboBoxBankAccountTitle.SelectedIndex != 0)
                dbCommand.Parameters.AddWithValue("noteid", comboBoxBankAccountNumber.Items[comboBoxBankAccountTitle.SelectedIndex].ToString());
            // OleDb binds ? placeholders by position, not by name, so the optional noteid
            // parameter must be added before the two dates, mirroring the SQL text.
            dbCommand.Parameters.AddWithValue("dateFrom", dateFrom);
            dbCommand.Parameters.AddWithValue("dateTo", dateTo);
            OleDbDataReader dataReader = dbCommand.ExecuteReader();

            // Redraw stays off until the end of the method, so the grid is not repainted once per
            // inserted row.
            dw_list.SetRedrawOff();
            dw_list.Reset();

            while (dataReader.Read())
            {
                newRow = dw_list.InsertRow(0);
                dw_list.SetItemString(newRow, "bank_account_number", dataReader.GetString(4));
                dw_list.SetItemString(newRow, "bankdate", dataReader.GetString(1));
                dw_list.SetItemString(newRow, "bankmemo", dataReader.GetString(2));
                dw_list.SetItemString(newRow, "datatype", dataReader.GetString(5));
                // The stored amount goes to income when dataType is "i" and to output otherwise,
                // so each row fills only one of the two columns.
                if(dataReader.GetString(5) == "i")
                    dw_list.SetItemDouble(newRow, "income", (double)dataReader.GetInt32(3));
                else
                    dw_list.SetItemDouble(newRow, "output", (double)dataReader.GetInt32(3));
                dw_list.SetItemDouble(newRow, "bankremain", (double)dataReader.GetInt32(6));
                dw_list.SetItemDouble(newRow, "db_no", (double)dataReader.GetInt32(0));
                dw_list.SetItemString(newRow, "bank_account_title", dataReader.IsDBNull(7) ? "" : dataReader.GetString(7));
                dw_list.SetItemString(newRow, "b_code", dataReader.IsDBNull(8) ? "" : dataReader.GetString(8));
                dw_list.SetItemString(newRow, "moneyfrom_code", dataReader.IsDBNull(9) ? "" : dataReader.GetString(9));
                dw_list.SetItemString(newRow, "dataFrom", dataReader.GetString(10));
            }

            dataReader.Close();
            dbCommand.Dispose();

            // 전월 잔액 산출
            if (comboBoxBankAccountTitle.SelectedIndex == 0 && checkBoxMergeRemain.Checked
                 && comboBoxBankAccountTitle.Items.Count > 2) // 모든 계좌 지정이고 잔액 통합 체크인 경우
            {
                // Runs only for all accounts, with merging checked and at least two real accounts
                // (the all-accounts entry plus two). It finds, per account, the highest db_no
                // dated before the range. MANUAL rows are excluded, so manual entries never supply
                // a starting balance.
                sql = " select ";
                sql += "\t\t noteid, max(db_no)";
                sql += "\tfrom ";
                sql += "          nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] ";
                sql += "\twhere ";
                sql += "     dataFrom <> 'MANUAL' ";
                sql += "     and bankDate < ? ";
                sql += "\tgroup by noteid ";

                dbCommand = new OleDbCommand(sql, conn);
                dbCommand.Parameters.AddWithValue("dateFrom", dateFrom);

                ArrayList beforeNoteIdList = new ArrayList();
                ArrayList beforeNoteIdNoList = new ArrayList();

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    beforeNoteIdList.Add(dataReader.GetString(0));
                    beforeNoteIdNoList.Add(dataReader.GetInt32(1));
                }

                dataReader.Close();
                dbCommand.Dispose();
                
                // For each account found, reads that last row's bankRemain as its opening balance.
                // An account with no earlier bank rows gets no carry-forward row.
                for(int i=0;i<beforeNoteIdList.Count;i++)
                {
                    double beforeRemainMoney = 0;

                    sql = " select ";
                    sql += "\t\t bankRemain";
                    sql += "\tfrom ";
                    sql += "          nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] ";
                    sql += "\twhere ";
                    sql += "      db_no = ?";

                    dbCommand = new OleDbCommand(sql, conn);
                    dbCommand.Parameters.AddWithValue("db_no", beforeNoteIdNoList[i]);

                    dataReader = dbCommand.ExecuteReader();
                    while (dataReader.Read())
                    {
                        beforeRemainMoney = (double)(dataReader.GetInt32(0));
                    }

                    dataReader.Close();
                    dbCommand.Dispose();

                    // InsertRow(1) puts each carry-forward row before the current first row, so
                    // the last account read ends up at the top. Date "00000000" marks it as older
                    // than any real row. It gets no dataFrom of MANUAL, so the recalculation below
                    // includes it.
                    dw_list.InsertRow(1);
                    dw_list.SetItemString(1, "bank_account_number", beforeNoteIdList[i].ToString());
                    dw_list.SetItemString(1, "bankdate", "00000000");
                    dw_list.SetItemString(1, "bankmemo", "전월 잔액 (당월 자료 미존재)");
                    dw_list.SetItemString(1, "datatype", "i");
                    dw_list.SetItemDouble(1, "income", beforeRemainMoney);
                    dw_list.SetItemDouble(1, "bankremain", 0);
                    dw_list.SetItemDouble(1, "noteNo", 0);
                }

                // 잔액 재계산
                double remainMoney = 0;

                // Recomputes one running balance across all accounts, in grid order, skipping
                // MANUAL rows. Example: openings of 1000 and 500, then income 200 and output 100,
                // give 1000, 1500, 1700 and 1600.
                for(int i = 1; i < dw_list.RowCount+1; i++)
                {
                    if (dw_list.GetItemString(i, "dataFrom") != "MANUAL")
                    {
                        if (dw_list.GetItemString(i, "datatype") == "i")
                            remainMoney += dw_list.GetItemDouble(i, "income");
                        else
                            remainMoney -= dw_list.GetItemDouble(i, "output");

                        dw_list.SetItemDouble(i, "bankremain", remainMoney);
                    }
                }
            }



            sql = " select ";
            sql += "\t\t bankdata_db_no, count(*) ";
            sql += "\tfrom ";
            sql += "          nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] ";
            sql += "\twhere ";
            sql += "     bankdata_db_no  > 0 ";

            // Limited to bank rows in the searched date range. Counts for rows not in the grid
            // find no row below and are skipped.
            sql += "     and bankdata_db_no in (select db_no from nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] where bankDate between ? and ?) ";

            sql += "\tgroup by  bankdata_db_no";


            dbCommand = new OleDbCommand(sql, conn);
            // The date range, in the same order as the placeholders built above.
            dbCommand.Parameters.AddWithValue("dateFrom", dateFrom);
            dbCommand.Parameters.AddWithValue("dateTo", dateTo);
            dataReader = dbCommand.ExecuteReader();

            while (dataReader.Read())
            {
                // FindRow returns a row number of 1 or more on a match. A count whose bank row is
                // not in the grid, for example one filtered out by account, is dropped.
                if (dataReader.GetInt32(0) >= 1)
                {
                    int findRow = dw_list.FindRow("db_no = " + dataReader.GetInt32(0), 1, dw_list.RowCount);
                    if (findRow >= 1)
                    dw_list.SetItemDouble(findRow, "datacount", (double)dataReader.GetInt32(1));
                }
            }

            dataReader.Close();
            dbCommand.Dispose();

            conn.Close();

            dw_list.SetRedrawOn();
            dw_list.Focus();

            isLoading = false;
        }

        /// <summary>
        /// The account combos must be filled before the first load, because GetDatasFromDB reads
        /// their index and count.
        /// </summary>
        private void FormCheckBankData_Load(object sender, EventArgs e)
        {
            LoadBankAccounts();
            GetDatasFromDB();
        }

        /// <summary>
        /// Fills two parallel combos: visible titles and hidden numbers at matching indexes. Index
        /// 0 pairs the all-accounts entry with "0". Rows are ordered by db_no.
        /// </summary>
        private void LoadBankAccounts()
        {
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            String sql = " select ";
            sql += "\t\t bank_account_title, bank_account_number ";
            sql += "\tfrom ";
            sql += "         nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] bankTable ";
            sql += "\torder by db_no asc ";
            OleDbCommand dbCommand = new OleDbCommand(sql, conn);
            OleDbDataReader dataReader = dbCommand.ExecuteReader();

            comboBoxBankAccountTitle.Items.Clear();
            comboBoxBankAccountNumber.Items.Clear();

            comboBoxBankAccountTitle.Items.Add("모든 계좌");
            comboBoxBankAccountNumber.Items.Add("0");

            while (dataReader.Read())
            {
                comboBoxBankAccountTitle.Items.Add(dataReader.GetString(0));
                comboBoxBankAccountNumber.Items.Add(dataReader.GetString(1));
            }


            dataReader.Close();
            dbCommand.Dispose();

            conn.Close();
            // Selecting index 0 raises SelectedIndexChanged, which makes the merge checkbox
            // visible.
            comboBoxBankAccountTitle.SelectedIndex = 0;
        }

        /// <summary>
        /// The merge checkbox is shown only for all accounts, the only case in which GetDatasFromDB
        /// uses it.
        /// </summary>
        private void comboBoxBankAccountTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxBankAccountTitle.SelectedIndex == 0)
                checkBoxMergeRemain.Visible = true;
            else
                checkBoxMergeRemain.Visible = false;
        }

        /// <summary>
        /// A click outside any data row gives a row number out of range, and the click is ignored.
        /// Any valid click posts that row to the accounting data.
        /// </summary>
        private void dw_list_ButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            int rowNumber = dw_list.ObjectUnderMouse.RowNumber;
            if (rowNumber < 1 || rowNumber > dw_list.RowCount)
                return;

            AddToAccountingNote(rowNumber);
        }

        /// <summary>
        /// Inserts one accounting record built from a grid row, linked back through bankdata_db_no,
        /// and then reloads, which updates that row's linked-entry count.
        /// </summary>
        private void AddToAccountingNote(int rowNumber)
        {
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            //========================================================
            // 1. 회계 자료에 추가
            //========================================================

            bool intoAccountData = false;
            String sql = "";
            OleDbDataReader dataReader;

            intoAccountData = true;

            // 해당 일자의 최종 치수 찾기
            int maxNoteOrder = 0;
            // note_order is one more than the highest order already used on the row's bank date.
            // MAX over no rows returns NULL, GetInt32 throws, and the catch leaves 0, so the first
            // entry on a date gets 1.
            sql = "";
            sql += " select ";
            sql += "      max(note_order) ";
            sql += " from ";
            sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] ";
            sql += " where ";
            sql += "      notedate = ? ";
            OleDbCommand dbCommand = new OleDbCommand(sql, conn);
            dbCommand.Parameters.AddWithValue("notedate", dw_list.GetItemString(rowNumber, "bankdate"));
            dataReader = dbCommand.ExecuteReader();
            try { while (dataReader.Read()) { maxNoteOrder = dataReader.GetInt32(0); } } catch (Exception e) { maxNoteOrder = 0; }
            dataReader.Close();
            maxNoteOrder++;

            // group_index is one more than the table-wide maximum, with the same NULL handling, so
            // an empty table starts at 1.
            int maxGroupIndex = 0;
            sql = "";
            sql += " select ";
            sql += "      max(group_index)";
            sql += " from ";
            sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] ";
            dbCommand = new OleDbCommand(sql, conn);
            dataReader = dbCommand.ExecuteReader();
            try { while (dataReader.Read()) { maxGroupIndex = dataReader.GetInt32(0); } } catch (Exception e) { maxGroupIndex = 0; }
            dataReader.Close();
            maxGroupIndex++;


            // Saving data...
            long moneyA = 0;
            // The amount comes from whichever column matches the row's datatype, truncated to a
            // whole number by the cast.
            if (dw_list.GetItemString(rowNumber, "datatype") == "i")
                moneyA = (long)(dw_list.GetItemDouble(rowNumber, "income"));
            else
                moneyA = (long)(dw_list.GetItemDouble(rowNumber, "output"));

            sql = " insert into ";
            sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] ";
            sql += "      (notedate, notememo,acc_io, dcode, op_acc_io, op_dcode, money, client, b_code, moneyfrom_code, bankdata_db_no, group_index, note_order) ";
            sql += " values ";
            // Thirteen positional placeholders. The Parameters.AddWithValue calls below must stay
            // in the same order as the column list.
            sql += "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ";
            OleDbCommand cm = new OleDbCommand(sql, conn);
            cm.Parameters.AddWithValue("notedate", dw_list.GetItemString(rowNumber, "bankdate"));
            cm.Parameters.AddWithValue("notememo", dw_list.GetItemString(rowNumber, "bankmemo"));
            cm.Parameters.AddWithValue("acc_io", dw_list.GetItemString(rowNumber, "datatype"));
            cm.Parameters.AddWithValue("dcode", "0");
            cm.Parameters.AddWithValue("op_acc_io", "i");
            cm.Parameters.AddWithValue("op_dcode", "0");
            cm.Parameters.AddWithValue("money", moneyA);
            cm.Parameters.AddWithValue("client", "");
            cm.Parameters.AddWithValue("b_code", dw_list.GetItemString(rowNumber, "b_code"));
            cm.Parameters.AddWithValue("moneyfrom_code", dw_list.GetItemString(rowNumber, "moneyfrom_code"));
            cm.Parameters.AddWithValue("bankdata_db_no", dw_list.GetItemDouble(rowNumber, "db_no"));
            cm.Parameters.AddWithValue("group_index", maxGroupIndex);
            cm.Parameters.AddWithValue("note_order", maxNoteOrder);
            cm.ExecuteNonQuery();
            cm.Dispose();

            conn.Close();

            if (intoAccountData)
            {
                // The reload rebuilds the grid, including the count for the row just posted.
                GetDatasFromDB();
                FormSaveNotice formSaveNotice = new FormSaveNotice("저장되었습니다.", false, false, 278);
                formSaveNotice.Show();
            }
        }

        /// <summary>
        /// Adds a grid-only row marked "I" and MANUAL, dated today. Nothing reaches the database
        /// until buttonSave_Click. As the prompt states, MANUAL rows take no part in the balance
        /// recalculation.
        /// </summary>
        private void buttonAddNew_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("추가된 계좌 내역은 원본 계좌 자료에 영향을 주지 않기 위해 잔액 계산에 참여하지 않습니다.\r\n\r\n새로운 계좌 자료를 추가하시겠습니까?", FormBase.brandTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;

            int newRow = dw_list.InsertRow(0);
            dw_list.SetItemString(newRow, "row_status", "I");
            dw_list.SetRow(newRow);
            dw_list.ScrollToRow(newRow);
            dw_list.Focus();
            dw_list.SetColumn("bank_account_title");
            dw_list.SetItemString(newRow, "dataFrom", "MANUAL");
            string currentDateStr = String.Format("{0:yyyyMMdd}", DateTime.Now);
            dw_list.SetItemString(newRow, "bankdate", currentDateStr);
            return;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Commits any pending cell edit into the buffer, so the checks below see what is on
            // screen.
            dw_list.AcceptText();

            // 일단 입력값 잘못된 경우 먼저 체크
            int checkNumber2 = 0;
            // First pass, validation only. The first bad MANUAL row is focused and reported, and
            // the save stops before any database write.
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "dataFrom") != "MANUAL")
                    continue;

                // Spaces are removed before measuring, so a date shorter than eight characters,
                // even with padding, is rejected.
                if (dw_list.GetItemString(i, "bankdate").Replace(" ", "").Length < 8)
                {
                    dw_list.SetRow(i);
                    dw_list.ScrollToRow(i);
                    dw_list.SetColumn("bankdate");
                    dw_list.Focus();
                    MessageBox.Show(i + "번째 줄의 날짜를 확인 후 저장해주십시오.", FormBase.brandTitle);
                    return;
                }
                else
                {
                    // Characters 5 and 6 are the month and must be 01 to 12. For example,
                    // "xxxx1301" fails on month 13. Characters 7 and 8 are then checked as a day
                    // from 01 to 31.
                    string monthStr = dw_list.GetItemString(i, "bankdate").Substring(4, 2);
                    if (int.Parse(monthStr) < 1 || int.Parse(monthStr) > 12)
                    {
                        dw_list.SetRow(i);
                        dw_list.ScrollToRow(i);
                        dw_list.SetColumn("bankdate");
                        dw_list.Focus();
                        MessageBox.Show(i + "번째 줄의 날짜를 확인 후 저장해주십시오.", FormBase.brandTitle);
                        return;
                    }

                    monthStr = dw_list.GetItemString(i, "bankdate").Substring(6, 2);
                    if (int.Parse(monthStr) < 1 || int.Parse(monthStr) > 31)
                    {
                        dw_list.SetRow(i);
                        dw_list.ScrollToRow(i);
                        dw_list.SetColumn("bankdate");
                        dw_list.Focus();
                        MessageBox.Show(i + "번째 줄의 날짜를 확인 후 저장해주십시오.", FormBase.brandTitle);
                        return;
                    }
                }

                if (dw_list.IsItemNull(i, "bank_account_title") || dw_list.GetItemString(i, "bank_account_title") == "")
                {
                    dw_list.SetRow(i);
                    dw_list.ScrollToRow(i);
                    dw_list.SetColumn("bank_account_title");
                    dw_list.Focus();
                    MessageBox.Show(i + "번째 줄의 계좌 용도를 선택 후 저장해주십시오.", FormBase.brandTitle);
                    return;
                }

                // Exactly one of income and output must be non-zero: both set, or both zero, stops
                // the save.
                if (dw_list.GetItemDouble(i, "income") != 0 && dw_list.GetItemDouble(i, "output") != 0)
                {
                    dw_list.SetRow(i);
                    dw_list.ScrollToRow(i);
                    dw_list.SetColumn("income");
                    dw_list.Focus();
                    MessageBox.Show(i + "번째 줄에 수입과 지출이 함께 입력되어 있습니다.", FormBase.brandTitle);
                    return;
                }

                if (dw_list.GetItemDouble(i, "income") == 0 && dw_list.GetItemDouble(i, "output") == 0)
                {
                    dw_list.SetRow(i);
                    dw_list.ScrollToRow(i);
                    dw_list.SetColumn("income");
                    dw_list.Focus();
                    MessageBox.Show(i + "번째 줄에 수입 또는 지출을 입력 후 저장해주십시오.", FormBase.brandTitle);
                    return;
                }
                // Counts MANUAL rows that passed every check. Zero means there is nothing to save.
                checkNumber2++;
            }

            if (checkNumber2 < 1)
            {
                MessageBox.Show("저장할 자료가 없습니다.", FormBase.brandTitle);
                return;
            }

            // NEW - DB 신규 접속
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            // Second pass: "I" rows are inserted with bankRemain and noteNo 0 and dataFrom MANUAL,
            // and "U" rows are updated by db_no. Other row_status values are skipped.
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "dataFrom") != "MANUAL")
                    continue;

                if(dw_list.GetItemString(i, "row_status") == "I")
                {
                    OleDbCommand cm = new OleDbCommand(
                        ""
                        + " insert into nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable]  "
                        + "     (bankDate, bankMemo, dataType, bankMoney, bankRemain, noteNo, noteid, dataFrom ) "
                        + " values "
                        + "     (?, ?, ?, ?, 0, 0, ?, 'MANUAL' ) ", conn);
                    // Parameters bind by position, so the order here (date, memo, type, amount,
                    // account number) must match the placeholders. The names passed are not used
                    // for binding.
                    cm.Parameters.Add("bankDate", dw_list.GetItemString(i, "bankdate").Trim());
                    cm.Parameters.Add("bankMemo", dw_list.GetItemString(i, "bankmemo").Trim());
                    if(dw_list.GetItemDouble(i, "income") != 0)
                    {
                        cm.Parameters.Add("dataType", "i");
                        cm.Parameters.Add("bankDate", dw_list.GetItemDouble(i, "income"));
                    }
                    else
                    {
                        cm.Parameters.Add("dataType", "o");
                        cm.Parameters.Add("bankDate", dw_list.GetItemDouble(i, "output"));
                    }
                    cm.Parameters.Add("noteid", dw_list.GetItemString(i, "bank_account_number").Trim());
                    cm.ExecuteNonQuery();
                    cm.Dispose();
                }
                else if (dw_list.GetItemString(i, "row_status") == "U")
                {
                    OleDbCommand cm = new OleDbCommand(
                        ""
                        + " update nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable]  "
                        + " set"
                        + "     bankDate = ?, bankMemo = ?, dataType = ?, bankMoney = ?, noteid = ?"
                        + " where "
                        + "     db_no = ?", conn);

                    cm.Parameters.Add("bankDate", dw_list.GetItemString(i, "bankdate").Trim());
                    cm.Parameters.Add("bankMemo", dw_list.GetItemString(i, "bankmemo").Trim());
                    if (dw_list.GetItemDouble(i, "income") != 0)
                    {
                        cm.Parameters.Add("dataType", "i");
                        cm.Parameters.Add("bankDate", dw_list.GetItemDouble(i, "income"));
                    }
                    else
                    {
                        cm.Parameters.Add("dataType", "o");
                        cm.Parameters.Add("bankDate", dw_list.GetItemDouble(i, "output"));
                    }
                    cm.Parameters.Add("noteid", dw_list.GetItemString(i, "bank_account_number").Trim());
                    // db_no comes last because it fills the WHERE placeholder that follows the SET
                    // list.
                    cm.Parameters.Add("db_no", dw_list.GetItemDouble(i, "db_no"));
                    cm.ExecuteNonQuery();
                    cm.Dispose();
                }
            }

            conn.Close();

            FormSaveNotice formSaveNotice = new FormSaveNotice("저장하였습니다.", false, false, 278);
            formSaveNotice.Show();

            GetDatasFromDB();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // CurrentRow below 1 means no row is selected.
            if (dw_list.CurrentRow < 1)
            {
                FormSaveNotice selectNotice = new FormSaveNotice("삭제할 자료를 선택해주십시오.", false, false, 278);
                selectNotice.Show();
                return;
            }

            // 만약 은행 / 엑셀로 등록한건 삭제하지 못하도록 막아둔다
            if (dw_list.GetItemString(dw_list.CurrentRow, "dataFrom") != "MANUAL")
            {
                MessageBox.Show("직접 추가해서 저장한 자료만 삭제할 수있습니다. 은행/엑셀로 등록한 자료는 삭제할 수 없습니다.", FormBase.brandTitle);
                return;
            }

            // Deletes only the database row whose db_no matches the selected grid row.
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();
            OleDbCommand dbCommand7 = new OleDbCommand(
                                                              " delete from  "
                                                              + "          nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable]  "
                                                              + "		 where  db_no = ?"
                                                              , conn);
            dbCommand7.Parameters.AddWithValue("db_no", dw_list.GetItemDouble(dw_list.CurrentRow, "db_no"));
            dbCommand7.ExecuteNonQuery();
            dbCommand7.Dispose();
            conn.Close();
            // The grid row is removed locally and no reload follows, so the other rows keep their
            // displayed balances and counts.
            dw_list.DeleteRow(dw_list.CurrentRow);

            FormSaveNotice formSaveNotice = new FormSaveNotice("삭제되었습니다.", false, false, 278);
            formSaveNotice.Show();

            return;
        }

        private void checkBoxMergeRemain_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// During a load nothing is marked. After that, the first edit of a MANUAL row moves its
        /// row_status from "N" to "U", so buttonSave_Click updates it. Rows marked "I" stay "I".
        /// </summary>
        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (isLoading) return;

            if(dw_list.GetItemString(e.RowNumber, "dataFrom") == "MANUAL")
            {
                if(dw_list.GetItemString(e.RowNumber, "row_status") == "N")
                {
                    dw_list.SetItemString(e.RowNumber, "row_status", "U");
                }

                // Choosing a known title on a MANUAL row copies its account number into the row,
                // which is the value saved as noteid.
                if (e.ColumnName == "bank_account_title" && bankTitleAccount.ContainsKey(e.Data))
                {
                    dw_list.SetItemString(e.RowNumber, "bank_account_number", bankTitleAccount[e.Data]);
                }
            }
        }
    }
}
