/*
 * Shows the current user's rows from UploadStatusTable, newest first, in a grid with a download
 * button on each row. Load and the refresh button both run GetDatasFromDB, which clears and
 * refills the grid. A click on a row's b_download button runs DownloadFile, which reads the
 * folder, file name, year, month and send type stored in that row and saves the file fetched over
 * HTTP to a path picked in a save dialog.
 */
using System;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;
using nordelor.common;
using Sybase.DataWindow;
using ytgb;

namespace nordelor
{
    public partial class FormUploadHistory : Form
    {
        public FormUploadHistory()
        {
            InitializeComponent();

            /// 리스트
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            // Replaces the designer's library path so the grid loads dw_upload_history2 from
            // nordelor.pbl beside the executable.
            dw_list.DataWindowObject = "dw_upload_history2";
            dw_list.SetRedrawOn();
        }

        private async void FormUploadHistory_Load(object sender, EventArgs e)
        {
            GetDatasFromDB();
        }

        private void GetDatasFromDB()
        {
            // Resetting first keeps a refresh from duplicating rows, and InsertRow(0) then appends
            // each row, keeping the query's descending db_no order.
            dw_list.Reset();
            System.Data.OleDb.OleDbConnection dbCs_con = new System.Data.OleDb.OleDbConnection(FormBase.dbCs);
            dbCs_con.Open();
            System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand(
                " " +
                " select " +
                "     user_id, send_type, status, created_datetime, send_result, year_month, file_folder, file_name " +
                " FROM " +
                "      nordelor_base.dbo.UploadStatusTable " +
                " where " +
                "      user_id  = ? " +
                " order by db_no desc "
                , dbCs_con);
            oleDbCommand.Parameters.Add("user_id", FormBase.userID);
            System.Data.OleDb.OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                DateTime created_datetime = oleDbDataReader.GetDateTime(3);
                // year_month is copied to the grid as stored and is also split below into year and
                // month.
                string year_month = oleDbDataReader.GetString(5);
                
                int i = dw_list.InsertRow(0);
                dw_list.SetItemString(i, "yearmonth", year_month);

                // A NULL send_result is shown as a single space.
                if (oleDbDataReader.IsDBNull(4))
                {
                    dw_list.SetItemString(i, "result", " ");
                }
                else
                {
                    dw_list.SetItemString(i, "result", oleDbDataReader.GetString(4));
                }
                dw_list.SetItemString(i, "status", oleDbDataReader.GetString(2));
                dw_list.SetItemString(i, "send_type", oleDbDataReader.GetString(1));
                // For example, 5 March 2024 at 14:07 becomes "2024.03.05 14:07".
                string created_datetime_string = string.Format("{0:yyyy.MM.dd HH:mm}", created_datetime);
                dw_list.SetItemString(i, "created_datetime", created_datetime_string);

                // 받기(DownloadFile)가 읽는 값: 서버의 파일 폴더/이름과 년, 월
                dw_list.SetItemString(i, "file_folder", oleDbDataReader.GetString(6));
                dw_list.SetItemString(i, "file_name", oleDbDataReader.GetString(7));
                // Splits on '.', so a value such as "2024.03" gives year "2024" and month "03";
                // with no dot, only year is set and month keeps the new row's default.
                string[] year_and_month = year_month.Split('.');
                dw_list.SetItemString(i, "year", year_and_month[0]);
                if (year_and_month.Length > 1) { dw_list.SetItemString(i, "month", year_and_month[1]); }
            }
            oleDbDataReader.Close();
            oleDbCommand.Dispose();
            dbCs_con.Close();

        }

        private void dw_list_ButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            // Only the b_download button on a data row, with RowNumber 1 or more, starts a
            // download.
            int xClickedPos = dw_list.ObjectUnderMouse.RowNumber;
            if (dw_list.ObjectUnderMouse.Gob.Name == "b_download")
            {
                if (xClickedPos < 1) { return; }
                DownloadFile(xClickedPos);
            }
        }

        private void DownloadFile(int rowNumber)
        {
            string httpFilePath = "http://203.0.113.10/userDatas/" + dw_list.GetItemString(rowNumber, "file_folder") + "/" + dw_list.GetItemString(rowNumber, "file_name");
            
            string fileName = FormBase.userName + " " + dw_list.GetItemDouble(rowNumber, "year") + "년 " + dw_list.GetItemDouble(rowNumber, "month") + " 월 ";
            // Send types 1 and 3 save as .xlsx and 2 as .pdf. Any other value adds no suffix and
            // leaves the dialog's filter and extension from the previous download.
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
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;

            string localFilePath = saveFileDialog1.FileName;

            // On failure the exception message is shown and the success notice is skipped.
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadFile(new Uri(httpFilePath), localFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("다운로드에 실패하였습니다.\n" + ex.Message);
                return;
            }
            FormSaveNotice formSaveNotice = new FormSaveNotice("다운로드하였습니다.", false, false, 140 + 138);
            formSaveNotice.Show();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            GetDatasFromDB();
        }
    }
}
