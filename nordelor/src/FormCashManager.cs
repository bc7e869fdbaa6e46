// FormCashManager: 시설의 장부 창 (빠져 있었다). Program 이 시설 로그인 뒤, 또는 담당자 창에서 시설을 골라 시작한 뒤 연다.
// 시설의 FormBase 값을 정하고, 고른 달의 장부(AccountDataTable)를 DB_cash_manager 로 읽어 dw_cashmanager 에 보이며,
// 시설 화면들을 연다. 분할(FormDivideAccountingNote)이 이 창의 줄에 써 준 결과(row_status U/I)를 저장한다.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace nordelor
{
    /// <summary>
    /// Every query builds its table names from FormBase.userTablePrefix and opens its own
    /// connection from FormBase.dbCs, so both must be set before the form loads. The three
    /// dictionaries are refilled on each read and passed to the divide window.
    /// </summary>
    public class FormCashManager : Form
    {
        /// <summary>
        /// Only the year and month of this picker are used: reads take its yyyyMM, and each change
        /// reloads the list.
        /// </summary>
        DateTimePicker dateTimePickerMonth;
        DataWindowControl dw_list;
        FlowLayoutPanel panelMenu;

        // 계정(dcode -> dcodetext), 사업명, 자금원천: 목록 표시와 FormDivideAccountingNote.SetDDDWs 에 쓴다
        Dictionary<string, string> dic_dcodes = new Dictionary<string, string>();
        Dictionary<string, string> dic_b_name = new Dictionary<string, string>();
        Dictionary<string, string> dic_moneyFrom_name = new Dictionary<string, string>();

        public FormCashManager(string as_userID, string as_userName)
        {
            // 시설별 표 이름 앞 글자는 시설 아이디 (nordelor_users.dbo.[<아이디>AccountDataTable] ...)
            FormBase.userID = as_userID;
            // These statics are set before InitializeComponent because that method builds the
            // window title from FormBase.userName.
            FormBase.userName = as_userName;
            FormBase.userTablePrefix = as_userID;

            InitializeComponent();

            // The DataWindow control exists only after InitializeComponent, so the library and the
            // dw_cashmanager object are attached here. The library file must sit next to the
            // executable.
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            dw_list.DataWindowObject = "dw_cashmanager";
            dw_list.SetRedrawOn();
        }

        private void InitializeComponent()
        {
            this.panelMenu = new FlowLayoutPanel();
            this.dateTimePickerMonth = new DateTimePicker();
            this.dw_list = new DataWindowControl();
            this.panelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerMonth
            // 
            this.dateTimePickerMonth.CustomFormat = "yyyy년 MM월";
            this.dateTimePickerMonth.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerMonth.Name = "dateTimePickerMonth";
            this.dateTimePickerMonth.ShowUpDown = true;
            this.dateTimePickerMonth.Size = new Size(110, 21);
            this.dateTimePickerMonth.ValueChanged += new EventHandler(this.dateTimePickerMonth_ValueChanged);
            // 
            // panelMenu
            // 
            this.panelMenu.Controls.Add(this.dateTimePickerMonth);
            AddMenu("buttonSave", "저장", this.buttonSave_Click);
            AddMenu("buttonDivide", "장부 분할", this.buttonDivide_Click);
            AddMenu("buttonCheckBankData", "은행 거래 확인", this.buttonCheckBankData_Click);
            AddMenu("buttonBank", "은행 계좌", (s, e) => OpenScreen(new FormBank()));
            AddMenu("buttonUploadExcel", "엑셀 업로드", (s, e) => OpenScreen(new FormUploadExcel()));
            AddMenu("buttonBudget", "예산서", (s, e) => OpenScreen(new FormBudget()));
            AddMenu("buttonPayList", "급여 대장", (s, e) => OpenScreen(new FormPayList()));
            AddMenu("buttonUploadHistory", "W4C 전송 결과", (s, e) => OpenScreen(new FormUploadHistory()));
            AddMenu("buttonGetPDFFromW4c", "W4C 일괄 출력", (s, e) => OpenScreen(new FormGetPDFFromW4c()));
            AddMenu("buttonBankdaUploadHistory", "업로드 히스토리", (s, e) => OpenScreen(new FormBankdaUploadHistory()));
            this.panelMenu.AutoSize = true;
            this.panelMenu.Dock = DockStyle.Top;
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new Size(1100, 32);
            // 
            // dw_list
            // 
            this.dw_list.Dock = DockStyle.Fill;
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = DataWindowScrollBars.Both;
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            // 
            // FormCashManager
            // 
            this.ClientSize = new Size(1100, 650);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panelMenu);
            this.Name = "FormCashManager";
            this.Text = FormBase.brandTitle + " - " + FormBase.userName;
            this.Load += new EventHandler(this.FormCashManager_Load);
            this.panelMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Buttons go into the flow panel in call order, after the month picker, and each one keeps
        /// its own click handler.
        /// </summary>
        void AddMenu(string as_name, string as_text, EventHandler a_click)
        {
            Button button = new Button();
            button.Name = as_name;
            button.Text = as_text;
            button.AutoSize = true;
            button.Click += a_click;
            this.panelMenu.Controls.Add(button);
        }

        private void FormCashManager_Load(object sender, EventArgs e)
        {
            GetDatasFromDB();
        }

        private void dateTimePickerMonth_ValueChanged(object sender, EventArgs e)
        {
            GetDatasFromDB();
        }

        // 시설 화면을 열고, 닫히면 장부를 다시 읽는다 (화면들이 장부에 쓴다)
        void OpenScreen(Form a_form)
        {
            a_form.ShowDialog();
            GetDatasFromDB();
        }

        static Dictionary<string, string> ReadCodes(OleDbConnection conn, string as_sql, params string[] as_values)
        {
            Dictionary<string, string> codes = new Dictionary<string, string>();
            OleDbCommand cmd = new OleDbCommand(as_sql, conn);
            foreach (string value in as_values) cmd.Parameters.AddWithValue("@value", value);
            OleDbDataReader dataReader = cmd.ExecuteReader();
            while (dataReader.Read())
            {
                codes[dataReader.GetString(0)] = dataReader.GetString(1);
            }
            dataReader.Close();
            return codes;
        }

        /// <summary>
        /// The child's rows are cleared and rebuilt with one value/display pair per dictionary
        /// entry, so the drop-downs follow the codes just read.
        /// </summary>
        static void FillChild(DataWindowChild child, Dictionary<string, string> a_codes)
        {
            child.Reset();
            foreach (KeyValuePair<string, string> code in a_codes)
            {
                int row = child.InsertRow(0);
                child.SetItemString(row, "value", code.Key);
                child.SetItemString(row, "display", code.Value);
            }
        }

        /// <summary>
        /// Returns an empty string for any code that was not loaded for the current year.
        /// </summary>
        string DCodeText(string as_dcode)
        {
            string text;
            return dic_dcodes.TryGetValue(as_dcode, out text) ? text : "";
        }

        /// <summary>
        /// 고른 달의 장부 자료를 읽는다 (일자, 묶음, 순서 차례).
        /// </summary>
        private void GetDatasFromDB()
        {
            // For a March pick, ls_month is "yyyy03". Its first four characters select acc_year,
            // and the range below becomes "yyyy0301" to "yyyy0331".
            string ls_month = dateTimePickerMonth.Value.ToString("yyyyMM");
            // The bracket is opened here and closed by each table suffix, which gives
            // nordelor_users.dbo.[<prefix>AAccTable] and so on.
            string ls_table = "nordelor_users.dbo.[" + FormBase.userTablePrefix;

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            // Codes are reread on every load because the account codes depend on the year of the
            // picked month.
            dic_dcodes = ReadCodes(conn, " select dcode, dcodetext from " + ls_table + "AAccTable] where acc_kind = '1' and acc_year = ? and dcode <> '0' order by dcode", ls_month.Substring(0, 4));
            dic_b_name = ReadCodes(conn, " select b_code, b_name from " + ls_table + "BusinessName] order by b_code");
            dic_moneyFrom_name = ReadCodes(conn, " select moneyfrom_code, moneyfrom_title from " + ls_table + "MoneyFromTable] order by moneyfrom_code");
            FillChild(dw_list.GetChild("b_code"), dic_b_name);
            FillChild(dw_list.GetChild("moneyfrom_code"), dic_moneyFrom_name);

            OleDbCommand cmd = new OleDbCommand(
                " select " +
                "      db_no, notedate, notememo, acc_io, dcode, op_acc_io, op_dcode, money, client, " +
                "      b_code, moneyfrom_code, bankdata_db_no, group_index, note_order " +
                " from " +
                "      " + ls_table + "AccountDataTable] " +
                " where " +
                "      notedate between ? and ? " +
                " order by notedate, group_index, note_order, db_no", conn);
            // notedate is read as a string, so the between test compares yyyyMMdd text. For
            // February, "yyyy0201" to "yyyy0231" still covers every real day, since "yyyy0229"
            // sorts inside that range.
            cmd.Parameters.AddWithValue("@dateFrom", ls_month + "01");
            cmd.Parameters.AddWithValue("@dateTo", ls_month + "31");
            OleDbDataReader dataReader = cmd.ExecuteReader();

            // Redraw stays off while the list is cleared and refilled row by row, and comes back
            // on after the reader and connection close.
            dw_list.SetRedrawOff();
            dw_list.Reset();
            while (dataReader.Read())
            {
                // acc_io decides which column gets the single money value. With "i", 50000 becomes
                // income 50000 and output 0; with any other value, it becomes output 50000 and
                // income 0.
                string ls_io = dataReader.GetString(3);
                DB_cash_manager cash = new DB_cash_manager(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2),
                    ls_io, dataReader.GetString(4), DCodeText(dataReader.GetString(4)),
                    dataReader.GetString(5), dataReader.GetString(6), DCodeText(dataReader.GetString(6)),
                    ls_io == "i" ? dataReader.GetInt32(7) : 0, ls_io == "i" ? 0 : dataReader.GetInt32(7), dataReader.GetString(8));

                // InsertRow(0) adds the row at the end, so the list keeps the query's order of
                // date, group and note order.
                int row = dw_list.InsertRow(0);
                dw_list.SetItemDouble(row, "db_no", cash.Db_no);
                dw_list.SetItemString(row, "notedate", cash.Date);
                // notedateshort is the month-day part, so "yyyy0315" gives "0315". This needs a
                // date of at least eight characters.
                dw_list.SetItemString(row, "notedateshort", cash.Date.Substring(4, 4));
                dw_list.SetItemString(row, "notememo", cash.Memo);
                dw_list.SetItemString(row, "acc_io", cash.Acc_io);
                dw_list.SetItemString(row, "dcode", cash.Dcode);
                dw_list.SetItemString(row, "dcodetext", cash.Dcodetext);
                dw_list.SetItemString(row, "op_acc_io", cash.Oppo_acc_io);
                dw_list.SetItemString(row, "op_dcode", cash.Oppo_dcode);
                dw_list.SetItemString(row, "op_dcodetext", cash.Oppo_dcodetext);
                dw_list.SetItemDouble(row, "income", cash.I_money);
                dw_list.SetItemDouble(row, "output", cash.O_money);
                dw_list.SetItemString(row, "client", cash.Client);
                dw_list.SetItemString(row, "row_status", cash.Row_status);
                dw_list.SetItemString(row, "b_code", dataReader.GetString(9));
                dw_list.SetItemString(row, "moneyfrom_code", dataReader.GetString(10));
                dw_list.SetItemDouble(row, "bankdata_db_no", dataReader.GetInt32(11));
                dw_list.SetItemDouble(row, "group_index", dataReader.GetInt32(12));
                dw_list.SetItemDouble(row, "note_order", dataReader.GetInt32(13));
            }
            dataReader.Close();
            conn.Close();
            dw_list.SetRedrawOn();
        }

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (dw_list.GetItemString(e.RowNumber, "row_status") == "N")
            {
                dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }
        }

        /// <summary>
        /// 바뀐 줄(U)은 고치고 새 줄(I, 분할로 생긴 줄)은 넣은 뒤 다시 읽는다.
        /// </summary>
        private void SaveDatasInDB()
        {
            // AcceptText moves an edit still open in a cell into the row buffer before the rows
            // are read.
            dw_list.AcceptText();
            string ls_table = "nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] ";

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                string ls_status = dw_list.GetItemString(i, "row_status");
                if (ls_status != "U" && ls_status != "I") continue;

                // Insert and update share one parameter list because OleDb binds by position. The
                // order is nine text columns, then money, then bankdata_db_no, group_index and
                // note_order, with db_no added last only for the update's where clause.
                OleDbCommand cmd = new OleDbCommand(ls_status == "I"
                    ? " insert into " + ls_table + " (notedate, notememo, acc_io, dcode, op_acc_io, op_dcode, client, b_code, moneyfrom_code, money, bankdata_db_no, group_index, note_order) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)"
                    : " update " + ls_table + " set notedate = ?, notememo = ?, acc_io = ?, dcode = ?, op_acc_io = ?, op_dcode = ?, client = ?, b_code = ?, moneyfrom_code = ?, money = ?, bankdata_db_no = ?, group_index = ?, note_order = ? where db_no = ?", conn);
                foreach (string column in new string[] { "notedate", "notememo", "acc_io", "dcode", "op_acc_io", "op_dcode", "client", "b_code", "moneyfrom_code" })
                {
                    cmd.Parameters.AddWithValue("@" + column, dw_list.GetItemString(i, column) ?? "");
                }
                // money is taken back from income or output according to acc_io, matching the
                // read. A row whose acc_io is not "i" with output 12000 stores 12000, and the
                // double is truncated to a whole number.
                cmd.Parameters.AddWithValue("@money", (long)dw_list.GetItemDouble(i, dw_list.GetItemString(i, "acc_io") == "i" ? "income" : "output"));
                foreach (string column in new string[] { "bankdata_db_no", "group_index", "note_order", "db_no" })
                {
                    if (column != "db_no" || ls_status == "U") cmd.Parameters.AddWithValue("@" + column, (int)dw_list.GetItemDouble(i, column));
                }
                cmd.ExecuteNonQuery();
            }
            conn.Close();

            // Rereading gives inserted rows their db_no from the table and replaces the edited
            // rows with freshly loaded ones.
            GetDatasFromDB();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveDatasInDB();
        }

        /// <summary>
        /// 선택한 줄을 분할 창에 넘긴다: 분할 창은 첫 선택 줄을 원본으로 삼아 선택한 줄마다 나눈 결과를 이 창의 목록에 써 준다.
        /// </summary>
        private void buttonDivide_Click(object sender, EventArgs e)
        {
            // Only rows whose chk is "Y" count. li_first is the first such row and li_count is how
            // many there are.
            dw_list.AcceptText();
            int li_first = 0, li_count = 0;
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "chk") != "Y") continue;
                li_count++;
                if (li_first == 0) li_first = i;
            }
            if (li_first == 0)
            {
                MessageBox.Show("분할할 자료를 선택해주십시오.", FormBase.brandTitle);
                return;
            }

            // The first argument tells the divide window whether more than one row was selected.
            // The year of the picked month is passed with it.
            FormDivideAccountingNote fdan = new FormDivideAccountingNote(li_count > 1, dateTimePickerMonth.Value.Year);
            fdan.SetDDDWs(dic_dcodes, dic_b_name, dic_moneyFrom_name);
            fdan.copyList(dw_list, li_first);
            fdan.ShowDialog();

            // The list is saved here only when the divide window reports OK and its own list has
            // rows; otherwise nothing is written.
            if (fdan.isOK() && fdan.getDwList().RowCount > 0)
            {
                SaveDatasInDB();
            }
        }

        private void buttonCheckBankData_Click(object sender, EventArgs e)
        {
            // The range covers the whole picked month, from the 1st to the day before the first of
            // the next month. In a leap-year February, that runs to the 29th.
            DateTime ldt_from = new DateTime(dateTimePickerMonth.Value.Year, dateTimePickerMonth.Value.Month, 1);
            FormCheckBankData fcbd = new FormCheckBankData();
            fcbd.SetDates(ldt_from, ldt_from.AddMonths(1).AddDays(-1));
            OpenScreen(fcbd);
        }
    }
}
