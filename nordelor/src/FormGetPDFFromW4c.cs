/*
 * Lets the signed-in facility request a server-side batch PDF printout for a chosen year and
 * month, and lists earlier requests with a download button on each row. The constructor fills the
 * year and month pickers and binds the grid. Load and the refresh button both run LoadList, and
 * the print button runs StartToUpload, which inserts a request row into BatchWorkInServerTable
 * that LoadList later reads back. Each database step opens its own OleDb connection from
 * FormBase.dbCs and filters on FormBase.userID. Clicking a row's download button fetches that
 * row's file over HTTP into a path picked in a save dialog.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using nordelor.common;
using Sybase.DataWindow;
using ytgb;

namespace nordelor
{
    public partial class FormGetPDFFromW4c : Form
    {
        public FormGetPDFFromW4c()
        {
            InitializeComponent();
            // The year list must start at 2022 and stay in order, because the constructor and
            // StartToUpload both map between index and year by an offset of 2022; for example,
            // 2024 is index 2, the item "2024 년".
            for (int i = 2022; i <= 2100; i++)
            {
                comboBoxYear.Items.Add(i.ToString() + " 년");
            }
            // Preselects the current year and month, which assumes the current year lies within
            // 2022 to 2100, the range the list holds.
            comboBoxYear.SelectedIndex = DateTime.Now.Year - 2022;
            // Month items run 1 to 12 in order, so March is index 2, and StartToUpload adds the 1
            // back.
            comboBoxMonth.SelectedIndex = DateTime.Now.Month - 1;


            /// 리스트
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            // Replaces the grid object and library path set in the designer, so the list uses
            // dw_upload_history2 loaded from nordelor.pbl next to the executable.
            dw_list.DataWindowObject = "dw_upload_history2";
            dw_list.SetRedrawOn();
            // A width of 0 hides the send_type column from view, while each row still stores the
            // value DownloadFile reads to pick the file type.
            dw_list.Modify("send_type.width = 0");
        }

        private void buttonJoinBankdaK_Click(object sender, EventArgs e)
        {
            // 시설의 사업자 번호와 암호로 뱅크다K 에 가입한다 (FormJoinBankdaK 가 열리며 보낸다)
            string bsn = "";
            string pw = "";
            // Reads the business number and password of the current user. If no row matches, both
            // stay empty; if several match, the last one read wins.
            System.Data.OleDb.OleDbConnection dbCs_con = new System.Data.OleDb.OleDbConnection(FormBase.dbCs);
            dbCs_con.Open();
            System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand(
                " select business_code, userPW from nordelor_base.dbo.nordelor_users where userID = ? ", dbCs_con);
            oleDbCommand.Parameters.Add("userID", FormBase.userID);
            System.Data.OleDb.OleDbDataReader dataReader = oleDbCommand.ExecuteReader();
            while (dataReader.Read())
            {
                if (!dataReader.IsDBNull(0))
                    bsn = dataReader.GetString(0);
                if (!dataReader.IsDBNull(1))
                    pw = dataReader.GetString(1);
            }
            dataReader.Close();
            oleDbCommand.Dispose();
            dbCs_con.Close();

            // Opens the join form modally with these values, the user name and three empty
            // strings; nothing here reads a result back from it.
            FormJoinBankdaK formJoinBankdaK = new FormJoinBankdaK(bsn, pw, FormBase.userName, "", "", "");
            formJoinBankdaK.ShowDialog();
        }

        private void buttonSetBankdaKID_Click(object sender, EventArgs e)
        {
        }

        private void FormGetPDFFromW4c_Load(object sender, EventArgs e)
        {
            LoadList();
        }

        private void LoadList()
        {
            // Clears earlier rows so that a refresh does not duplicate the list.
            dw_list.Reset();
            System.Data.OleDb.OleDbConnection dbCs_con = new System.Data.OleDb.OleDbConnection(FormBase.dbCs);
            dbCs_con.Open();
            // Only send_type 2 rows are listed, which are the requests made by StartToUpload(2),
            // newest first by db_no.
            System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand(
                " " +
                " select " + 
                "     user_name, send_type, manager_id, base_year, year, month, cert_name, cert_password, w4c_id, batch_status, result, " + 
                "     created_datetime, file_folder, file_name " +
                " FROM " + 
                "      nordelor_base.dbo.BatchWorkInServerTable " + 
                " where " +
                "      user_id  = ? and send_type = 2 " +
                " order by db_no desc "
                , dbCs_con);
            oleDbCommand.Parameters.Add("user_id", FormBase.userID);
            System.Data.OleDb.OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                // Builds a six-digit yearmonth by zero-padding single-digit months: year 2024 with
                // month 3 gives "202403", and month 11 gives "202411".
                string year = oleDbDataReader.GetInt32(4).ToString();
                string month = oleDbDataReader.GetInt32(5).ToString();
                string yearmonth = year + month;
                if (month.Length == 1) { yearmonth = year + "0" + month; }

                // InsertRow(0) appends after the last row, so the grid keeps the query's
                // descending db_no order.
                int i = dw_list.InsertRow(0);
                dw_list.SetItemString(i, "yearmonth", yearmonth);
                // A NULL result is shown as a single space.
                if (oleDbDataReader.IsDBNull(10))
                {
                    dw_list.SetItemString(i, "result", " ");
                }
                else
                {
                    dw_list.SetItemString(i, "result", oleDbDataReader.GetString(10));
                }
                dw_list.SetItemDouble(i, "send_type", oleDbDataReader.GetInt32(1));
                dw_list.SetItemString(i, "batch_status", oleDbDataReader.GetString(9));
                DateTime created_datetime = oleDbDataReader.GetDateTime(11);
                // For example, 5 March 2024 at 14:07 becomes "2024.03.05 14:07".
                string created_datetime_string = string.Format("{0:yyyy.MM.dd HH:mm}", created_datetime);
                dw_list.SetItemString(i, "created_datetime", created_datetime_string);

                // The folder, file name, year, month and send_type stored in the row are what
                // DownloadFile reads to build the URL and the suggested file name.
                dw_list.SetItemString(i, "file_folder", oleDbDataReader.GetString(12));
                dw_list.SetItemString(i, "file_name", oleDbDataReader.GetString(13));
                dw_list.SetItemDouble(i, "year", oleDbDataReader.GetInt32(4));
                dw_list.SetItemDouble(i, "month", oleDbDataReader.GetInt32(5));

            }
            oleDbDataReader.Close();
            oleDbCommand.Dispose();
            dbCs_con.Close();

        }

        private void buttonCloseBankdaSetting_Click(object sender, EventArgs e)
        {
        }

        private void buttonSaveBankdaSetting_Click(object sender, EventArgs e)
        {
        }

        /// 선택한 달의 PDF 파일 불러오기
        private async void buttonUploadDatas_Click(object sender, EventArgs e)
        {
            // Send type 2 is the PDF batch print; it matches the filter in LoadList and the PDF
            // branch in DownloadFile.
            StartToUpload(2);
        }

        private void StartToUpload(int send_type)
        {
            string youngwonID = FormBase.userID;

            // Turns picker indexes back into values; for example, indexes 2 and 2 give 2024 and
            // March.
            int selectedYear = comboBoxYear.SelectedIndex + 2022;
            int selectedMonth = comboBoxMonth.SelectedIndex + 1;

            string batch_status = "";
            System.Data.OleDb.OleDbConnection dbCs_con = new System.Data.OleDb.OleDbConnection(FormBase.dbCs);
            dbCs_con.Open();
            // Looks for an existing request with the same user, year, month and type. With no row,
            // batch_status stays empty and the request goes ahead; with several rows, the last one
            // read decides.
            System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand("" +
                   " select " +
                   "      batch_status" +
                   " from " +
                   "      nordelor_base.dbo.BatchWorkInServerTable " +
                   " where  " +
                   "      user_id = ? and year = ? and month = ? and send_type = ?"
                   , dbCs_con);

            oleDbCommand.Parameters.Add("user_id", youngwonID);
            oleDbCommand.Parameters.Add("year", selectedYear);
            oleDbCommand.Parameters.Add("month", selectedMonth);
            oleDbCommand.Parameters.Add("send_type", send_type);
            System.Data.OleDb.OleDbDataReader dataReader = oleDbCommand.ExecuteReader();
            while (dataReader.Read())
            {
                batch_status = dataReader.GetString(0);
            }
            dataReader.Close();
            oleDbCommand.Dispose();
            // A request that is already WAITING or PROCESSING blocks a new one for that month, and
            // the connection is closed before each early return.
            if (batch_status == "WAITING")
            {
                dbCs_con.Close();
                MessageBox.Show(selectedYear + " 년 " + selectedMonth + " 월 일괄출력이 대기중입니다.", FormBase.brandTitle);
                return;
            }
            if (batch_status == "PROCESSING")
            {
                dbCs_con.Close();
                MessageBox.Show(selectedYear + " 년 " + selectedMonth + " 월 일괄출력이 진행중입니다.", FormBase.brandTitle);
                return;
            }
            // This call runs before the certificate check below, so it has already happened even
            // when the request is then refused for a missing certificate.
            FormBase.UpdateUploadResult(selectedYear, selectedMonth, "", "PDF");

            // 인증서 파일 명, 인증서 비밀번호
            string cert_name = "";
            string cert_password = "";
            string w4c_systemcode = "";
            // The certificate values and W4C system code are copied from the user's record into
            // the new request row; NULL columns stay empty.
            oleDbCommand = new System.Data.OleDb.OleDbCommand(
                " select " +
                " cert_name, cert_password, w4c_systemcode " +
                " from  " +
                "    nordelor_base.dbo.nordelor_users" +
                " where " +
                " userID = ? ", dbCs_con);
            oleDbCommand.Parameters.Add("userID", FormBase.userID);
            dataReader = oleDbCommand.ExecuteReader();

            while (dataReader.Read())
            {
                if (!dataReader.IsDBNull(0))
                    cert_name = dataReader.GetString(0);
                if (!dataReader.IsDBNull(1))
                    cert_password = dataReader.GetString(1);
                if (!dataReader.IsDBNull(2))
                    w4c_systemcode = dataReader.GetString(2);
            }
            dataReader.Close();
            oleDbCommand.Dispose();
            // Both certificate values are required, while the W4C system code may be empty.
            if (cert_name == "" || cert_password == "")
            {
                dbCs_con.Close();
                MessageBox.Show("인증서 업로드를 해주십시오.", FormBase.brandTitle);
                return;
            }

            // OleDb binds ? placeholders by position, not by name, so the Add calls below must
            // stay in the same order as the column list.
            oleDbCommand = new System.Data.OleDb.OleDbCommand("" +
                " insert into nordelor_base.dbo.BatchWorkInServerTable" +
                "      (user_id, user_name, send_type, manager_id, base_year, year, month, cert_name, cert_password, w4c_id) " +
                " values " +
                "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?) "
                , dbCs_con);
            oleDbCommand.Parameters.Add("user_id", FormBase.userID);
            oleDbCommand.Parameters.Add("user_name", FormBase.userName);
            oleDbCommand.Parameters.Add("send_type", send_type);
            oleDbCommand.Parameters.Add("manager_id", FormBase.managerID);
            // base_year and year both take the selected year.
            oleDbCommand.Parameters.Add("base_year", selectedYear);
            oleDbCommand.Parameters.Add("year", selectedYear);
            oleDbCommand.Parameters.Add("month", selectedMonth);
            oleDbCommand.Parameters.Add("cert_name", cert_name);
            oleDbCommand.Parameters.Add("cert_password", cert_password);
            oleDbCommand.Parameters.Add("w4c_id", w4c_systemcode);
            oleDbCommand.ExecuteNonQuery();
            oleDbCommand.Dispose();

            dbCs_con.Close();

            // The list is not reloaded here, so the new request appears only after a refresh or
            // after the form is reopened.
            FormSaveNotice formSaveNotice = new FormSaveNotice("일괄 출력이 요청되었습니다.", false, false, 140 + 138);
            formSaveNotice.Show();
        }

        private async void buttonUploadDatas_Click_old(object sender, EventArgs e)
        {
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
        }

        private void FormGetPDFFromW4c_Activated(object sender, EventArgs e)
        {
        }

        private async void buttonUploadResult_Click(object sender, EventArgs e)
        {
        }
        
        private async void buttonUploadResult_Click_old(object sender, EventArgs e)
        {
        }

        private void buttonCancelToUpload_Click(object sender, EventArgs e)
        {
        }
        
        private void dw_list_ButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            // RowNumber is below 1 when the click is not on a data row, so such clicks are
            // ignored; only the button object named b_download starts a download.
            int xClickedPos = dw_list.ObjectUnderMouse.RowNumber;
            if (dw_list.ObjectUnderMouse.Gob.Name == "b_download")
            {
                if (xClickedPos < 1) { return; }
                DownloadFile(xClickedPos);
            }
        }

        private void DownloadFile(int rowNumber)
        {
            // The URL joins the server folder and file name that LoadList stored in the row.
            string httpFilePath = "http://203.0.113.10/userDatas/" + dw_list.GetItemString(rowNumber, "file_folder") + "/" + dw_list.GetItemString(rowNumber, "file_name");

            // Suggested name is the user name, year, month and a type suffix; for example, year
            // 2024, month 3 and send_type 2 give "<user> 2024년 3 월 일괄출력.pdf".
            string fileName = FormBase.userName + " " + dw_list.GetItemDouble(rowNumber, "year") + "년 " + dw_list.GetItemDouble(rowNumber, "month") + " 월 ";
            // Send types 1 and 3 save as .xlsx and 2 as .pdf. Any other value adds no suffix and
            // keeps the filter and extension left from the previous download, because the dialog
            // is a shared field.
            if (dw_list.GetItemDouble(rowNumber, "send_type") == 1)
            {
                fileName += "회계전표.xlsx";
                saveFileDialog1.Filter = "엑셀파일|*.xlsx";
                saveFileDialog1.DefaultExt = "xlsx";
            }
            else if (dw_list.GetItemDouble(rowNumber, "send_type") == 2)
            {
                fileName += "일괄출력.pdf";
                saveFileDialog1.Filter = "PDF파일|*.pdf";
                saveFileDialog1.DefaultExt = "pdf";
            }
            else if (dw_list.GetItemDouble(rowNumber, "send_type") == 3)
            {
                fileName += "품의서.xlsx";
                saveFileDialog1.Filter = "엑셀파일|*.xlsx";
                saveFileDialog1.DefaultExt = "xlsx";
            }
            saveFileDialog1.FileName = fileName;
            // Cancelling the dialog downloads nothing.
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;

            string localFilePath = saveFileDialog1.FileName;

            // Any download exception shows a failure message and returns before the success
            // notice.
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadFile(new Uri(httpFilePath), localFilePath);
            }
            catch (Exception)
            {
                MessageBox.Show("다운로드에 실패하였습니다.", FormBase.brandTitle);
                return;
            }
            FormSaveNotice formSaveNotice = new FormSaveNotice("다운로드하였습니다.", false, false, 140 + 138);
            formSaveNotice.Show();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadList();
        }
    }
}
