/*
 * On load, the form posts the current user's id to a web endpoint and reads the JSON reply as a
 * list of upload results. It then adds one row per result to the DataWindow list, showing
 * year-month, status and send time. The constructor binds the list to its library and DataWindow
 * object before Load inserts any rows. If the request throws, GetDatasFromMysql shows the error
 * and returns an empty string. If parsing then fails or yields null, the load handler adds no
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using nordelor.common;
using Sybase.DataWindow;
using ytgb;
using System.IO;

namespace nordelor
{
    public partial class FormBankdaUploadHistory : Form
    {
        public FormBankdaUploadHistory()
        {
            InitializeComponent();

            /// 리스트
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            // The DataWindow object is looked up in the library assigned just above, so
            // LibraryList has to be set first.
            dw_list.DataWindowObject = "dw_upload_history";
            dw_list.SetRedrawOn();
        }

        private async void FormBankdaUploadHistory_Load(object sender, EventArgs e)
        {
            // If the request failed, this is the empty string and a message box has already been
            // shown.
            string responseValue = await GetDatasFromMysql();
            System.Console.WriteLine(responseValue);

            /// 결과값 붙여넣기
            List<db_upload_result> nResults = null;
            try
            {
                nResults = Newtonsoft.Json.JsonConvert.DeserializeObject<List<db_upload_result>>(responseValue);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return;
            }
            if (nResults == null) { return; }

            for (int i = 0; i < nResults.Count; i++)
            {
                string year = nResults[i].year;
                string month = nResults[i].month;

                string yearmonth = year + month;
                // Pads a one-character month with a leading zero, so month "7" gives a value
                // ending in "07".
                if (month.Length == 1) { yearmonth = year + "0" + month; }

                // InsertRow(0) appends the row after the last row, so rows keep the order of the
                // server reply.
                int numRow1 = dw_list.InsertRow(0);
                dw_list.SetItemString(numRow1, "yearmonth", yearmonth);
                dw_list.SetItemString(numRow1, "status", nResults[i].upload_result);
                dw_list.SetItemString(numRow1, "send_datetime", nResults[i].created_datetime);
            }
        }

        private async Task<string> GetDatasFromMysql()
        {
            WebResponse response = null;
            string url = "https://www.app-server.example/NordeLor/getUploadHistory.php";
            char[] spearator = { '?', '=', '&' };
            byte[] bytes = null;
            int iStart = 0, iIndex;
            string responseValue = "";

            string postData = "user_id=" + FormBase.userID + "&chkr=<CHECK_KEY>";

            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                StringBuilder sb = new StringBuilder();

                if(postData != null)
                {
                    // Copies postData one segment at a time, splitting at each '?', '=' or '&' and
                    // appending that separator back, so sb ends up with the same characters in the
                    // same order.
                    while(iStart < postData.Length)
                    {
                        iIndex = postData.IndexOfAny(spearator, iStart);
                        if (iIndex == -1)
                        {
                            sb.Append(postData.Substring(iStart, postData.Length - iStart));
                            break;
                        }
                        sb.Append(postData.Substring(iStart, iIndex - iStart));
                        sb.Append(postData.Substring(iIndex, 1));
                        iStart = iIndex + 1;
                    }
                    // ContentLength must equal the number of bytes written, so it comes from the
                    // encoded array rather than the string length.
                    bytes = Encoding.Default.GetBytes(sb.ToString());
                    request.ContentLength = bytes.Length;
                    Stream stream = request.GetRequestStream();
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                else
                {
                    request.ContentLength = 0;
                }
                response = request.GetResponse();
                var dataStream = response.GetResponseStream();
                Encoding encoding = Encoding.Default;
                responseValue = new StreamReader(dataStream, encoding).ReadToEnd();
                
            }

            catch (Exception ex)
            {
                // responseValue stays "" here, and that value is what the caller parses.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closes the response on both the success path and the failure path.
                if (response != null)
                    response.Close();
            }

            return responseValue;
        }
    }
}
