/*
 * Handles the tabs, buttons and grids of the person-in-charge form. Switching tabs stops the
 * blinking guide timer and reloads the list for the tab that was opened. Rows in dw_list2 can be
 * suspended or resumed: the form posts a form-encoded request to the partner server and, on
 * success, changes the row's button label. Login data and the DM list arrive as plain text and are
 * cut into fields by scanning for numbered markers. Picking a facility on the report tab stores
 * its id and name, sets ib_ok and closes the form; ib_requestFailed, ib_retreive and is_sortUser
 * are shared between these methods.
 */
namespace nordelor {
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using Sybase.DataWindow;
    using System.Text;

    public partial class FormPersonInChargeMode : System.Windows.Forms.Form {
        /// <summary>
        /// The request helpers return void, so this flag is how they report failure. Callers clear
        /// it before a request and check it afterwards; the helpers set it to true when any
        /// exception occurs.
        /// </summary>
        private bool ib_requestFailed = false;

        /// <summary>
        /// Posts a termination request for the user in row ai_row. The body holds fixed product and
        /// termination values, the manager id, the encoded partner name, as_nowTime as
        /// requestDateTime, and the server's date as rTo. Unlike the allow and stop helpers, this
        /// method shows the failure message itself as well as setting ib_requestFailed.
        /// </summary>
        private void RequestPartnerDeleteUser(int ai_row, string as_nowTime){
            System.Net.WebResponse webResponse = null;
            string url = "http://www.partner-portal.example/NordeLor/AddPartnerPay.php";
            char[] delim = { '?', '=', '&' };
            byte[] requestBytes = null;
            int posStart = 0;

            // The server time is cut to its first eight characters. This runs outside the try, so
            // a shorter string throws ArgumentOutOfRangeException to the caller instead of setting
            // the flag.
            var as_date = FormBase.GetNowDateTimeByServer().Substring(0, 8);
            var parameter = "productType=EW";
            parameter += "&requestDateTime=" + as_nowTime;
            parameter += "&partnerID=" + FormBase.managerID;
            // Only the two names go through EncodeFormValue; ids lose their apostrophes but are
            // otherwise sent raw. Because the body is never escaped later, an '&' or '=' inside a
            // raw value would split or shift the form fields.
            parameter += "&partnerName=" + EncodeFormValue(is_partnerName);
            parameter += "&rTo=" + as_date;
            parameter += "&bankTo=";
            parameter += "&terminationNote=1";
            parameter += "&terminationBank=1";
            parameter += "&rToMoney=0";
            parameter += "&bankToMoney=0";
            parameter += "&autoExec=true";
            parameter += "&userID=" + dw_list2.GetItemString(ai_row, "userid").Replace("'", "");
            parameter += "&userName=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "username").Replace("'", ""));
            parameter += "&receiptTo=00000000";
            parameter += "&receiptToMoney=0";

            try {
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                // Copies the parameter text one piece at a time, appending each '?', '=' or '&'
                // right after the text before it, so queries ends up with the same text. For
                // example, "a=1&b=2" is appended as "a", "=", "1", "&", "b", "=", "2".
                StringBuilder queries = new StringBuilder();
                if (parameter != null) {
                    while (posStart < parameter.Length) {
                        int posEq = parameter.IndexOfAny(delim, posStart);
                        if (posEq == -1) {
                            queries.Append(parameter.Substring(posStart, parameter.Length - posStart));
                            break;
                        }
                        queries.Append(parameter.Substring(posStart, posEq - posStart));
                        queries.Append(parameter.Substring(posEq, 1));

                        posStart = posEq + 1;
                    }
                    // The body is encoded with Encoding.Default, so any non-ASCII characters go
                    // out in that encoding. ContentLength has to be the byte count, not the
                    // character count, and it must be set before GetRequestStream is called.
                    requestBytes = Encoding.Default.GetBytes(queries.ToString());

                    request.ContentLength = requestBytes.Length;

                    System.IO.Stream sendStream = request.GetRequestStream();
                    sendStream.Write(requestBytes, 0, requestBytes.Length);
                    // Closing the send stream completes the body before GetResponse waits for the
                    // reply.
                    sendStream.Close();
                } else {
                    request.ContentLength = 0;
                }

                // GetResponse throws a WebException on network errors and on non-success HTTP
                // statuses, so either case ends in the catch below.
                webResponse = request.GetResponse();
                System.IO.Stream receiveStream = webResponse.GetResponseStream();
                Encoding encode = System.Text.Encoding.Default;
                System.IO.StreamReader reader = new System.IO.StreamReader(receiveStream, encode);

                char[] buffer = new char[256];
                int read = reader.Read(buffer, 0, 256);

                while (read > 0) {
                    string str = new string(buffer, 0, read).Trim();
                    break;
                }
            } catch (Exception) {
                // Any exception, including one from reading the reply, marks the request as
                // failed.
                ib_requestFailed = true;
                MessageBox.Show("서버 요청에 실패했습니다. 잠시 후 다시 시도해주십시오.");
                return;
            } finally {
                if (webResponse != null) {
                    webResponse.Close();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation with the row's user name, where No leaves everything unchanged. It
        /// then posts the resume request with a fixed date string as rTo. The row's button label is
        /// changed only when the request did not fail.
        /// </summary>
        private void AllowUser2(int ai_row) {
            if (MessageBox.Show("정말로 [" + dw_list2.GetItemString(ai_row, "username").Replace("'", "") + "] 의 사용을 재개하시겠습니까 ?\r\n\r\n[예] 버튼을 누르는 즉시 해당 시설의 사용이 허용됩니다."
                            , "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            string as_date = "21000101";
            // Clearing the flag first keeps a failure from an earlier request from blocking this
            // one.
            ib_requestFailed = false;
            RequestPartnerAllowUser(ai_row, as_date);
            if (ib_requestFailed) {
                MessageBox.Show("서버 요청에 실패했습니다. 잠시 후 다시 시도해주십시오.");
                return;
            }
            MessageBox.Show("[" + dw_list2.GetItemString(ai_row, "username").Replace("'", "") + "] 자료 접근이 허용되었습니다.");
            // AllowUser2 and StopUser2 each write the label that the other one replaces, so
            // ipj_btn1 switches between the two texts with each successful action.
            dw_list2.SetItemString(ai_row, "ipj_btn1", "중지");
        }

        /// <summary>
        /// Asks for confirmation, then posts a stop request whose rTo is the day before the
        /// server's current date. The row's label is switched only when the request did not fail.
        /// </summary>
        private void StopUser2(int ai_row) {
            if (MessageBox.Show("정말로 [" + dw_list2.GetItemString(ai_row, "username").Replace("'", "") + "] 의 사용을 중지하시겠습니까 ?\r\n\r\n[예] 버튼을 누르는 즉시 해당 시설 자료 접근이 제한됩니다.\r\n\r\n\r\n[재개] 를 클릭하시면 즉시 재사용이 가능합니다."
                            , "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            var as_date = FormBase.GetNowDateTimeByServer().Substring(0, 8);
            // Builds a DateTime from the yyyyMMdd digits. Digits that are not numeric throw
            // FormatException, and an impossible date throws ArgumentOutOfRangeException; neither
            // is caught here.
            DateTime Temp = new DateTime(Convert.ToInt32(as_date.Substring(0, 4)), Convert.ToInt32(as_date.Substring(4, 2)), Convert.ToInt32(as_date.Substring(6, 2)));
            // AddDays handles month and year rollover. On the first day of a month the result is
            // the last day of the month before, for example the 28th, 29th, 30th or 31st as the
            // calendar requires.
            Temp = Temp.AddDays(-1);
            // Formatting with yyyyMMdd turns the result back into the eight-digit form the server
            // request uses.
            var as_date2 = string.Format("{0:yyyyMMdd}", Temp);
            ib_requestFailed = false;
            RequestPartnerStopUser(ai_row, as_date2);
            if (ib_requestFailed) {
                MessageBox.Show("서버 요청에 실패했습니다. 잠시 후 다시 시도해주십시오.");
                return;
            }
            MessageBox.Show("[" + dw_list2.GetItemString(ai_row, "username").Replace("'", "") + "] 자료 접근이 제한되었습니다.");
            dw_list2.SetItemString(ai_row, "ipj_btn1", "재개");
        }

        /// <summary>
        /// Posts the checker value, rTo and the row's userid as userSN to the allow endpoint.
        /// Failure is reported only through ib_requestFailed, and AllowUser2 shows the message.
        /// </summary>
        private void RequestPartnerAllowUser(int ai_row, string as_date) {
            System.Net.WebResponse webResponse = null;
            string url = "http://www.partner-portal.example/NordeLor/PartnerAllowUser.php";
            char[] delim = { '?', '=', '&' };
            byte[] requestBytes = null;
            int posStart = 0;

            var as_nowTime = FormBase.GetNowDateTimeByServer().Substring(0, 8);
            var parameter = "checker=CHECKER_PLACEHOLDER";
            parameter += "&rTo=" + as_date;
            parameter += "&userSN=" + dw_list2.GetItemString(ai_row, "userid").Replace("'", "");

            try {
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                StringBuilder queries = new StringBuilder();
                if (parameter != null) {
                    while (posStart < parameter.Length) {
                        int posEq = parameter.IndexOfAny(delim, posStart);
                        if (posEq == -1) {
                            queries.Append(parameter.Substring(posStart, parameter.Length - posStart));
                            break;
                        }
                        queries.Append(parameter.Substring(posStart, posEq - posStart));
                        queries.Append(parameter.Substring(posEq, 1));

                        posStart = posEq + 1;
                    }
                    requestBytes = Encoding.Default.GetBytes(queries.ToString());

                    request.ContentLength = requestBytes.Length;

                    System.IO.Stream sendStream = request.GetRequestStream();
                    sendStream.Write(requestBytes, 0, requestBytes.Length);
                    sendStream.Close();
                } else {
                    request.ContentLength = 0;
                }

                webResponse = request.GetResponse();
                System.IO.Stream receiveStream = webResponse.GetResponseStream();
                Encoding encode = System.Text.Encoding.Default;
                System.IO.StreamReader reader = new System.IO.StreamReader(receiveStream, encode);

                char[] buffer = new char[256];
                int read = reader.Read(buffer, 0, 256);

                while (read > 0) {
                    string str = new string(buffer, 0, read).Trim();
                    break;
                }
            } catch (Exception) {
                ib_requestFailed = true;
                return;
            } finally {
                if (webResponse != null) {
                    webResponse.Close();
                }
            }
        }

        /// <summary>
        /// Same request shape as RequestPartnerAllowUser but sent to the stop endpoint. The rTo
        /// date is chosen by StopUser2, and failure is again reported only through
        /// ib_requestFailed.
        /// </summary>
        private void RequestPartnerStopUser(int ai_row, string as_date) {
            System.Net.WebResponse webResponse = null;
            string url = "http://www.partner-portal.example/NordeLor/PartnerStopUser.php";
            char[] delim = { '?', '=', '&' };
            byte[] requestBytes = null;
            int posStart = 0;

            var as_nowTime = FormBase.GetNowDateTimeByServer().Substring(0, 8);
            var parameter = "checker=CHECKER_PLACEHOLDER";
            parameter += "&rTo=" + as_date;
            parameter += "&userSN=" + dw_list2.GetItemString(ai_row, "userid").Replace("'", "");

            try {
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                StringBuilder queries = new StringBuilder();
                if (parameter != null) {
                    while (posStart < parameter.Length) {
                        int posEq = parameter.IndexOfAny(delim, posStart);
                        if (posEq == -1) {
                            queries.Append(parameter.Substring(posStart, parameter.Length - posStart));
                            break;
                        }
                        queries.Append(parameter.Substring(posStart, posEq - posStart));
                        queries.Append(parameter.Substring(posEq, 1));

                        posStart = posEq + 1;
                    }
                    requestBytes = Encoding.Default.GetBytes(queries.ToString());

                    request.ContentLength = requestBytes.Length;

                    System.IO.Stream sendStream = request.GetRequestStream();
                    sendStream.Write(requestBytes, 0, requestBytes.Length);
                    sendStream.Close();
                } else {
                    request.ContentLength = 0;
                }

                webResponse = request.GetResponse();
                System.IO.Stream receiveStream = webResponse.GetResponseStream();
                Encoding encode = System.Text.Encoding.Default;
                System.IO.StreamReader reader = new System.IO.StreamReader(receiveStream, encode);

                char[] buffer = new char[256];
                int read = reader.Read(buffer, 0, 256);

                while (read > 0) {
                    string str = new string(buffer, 0, read).Trim();
                    break;
                }
            } catch (Exception) {
                ib_requestFailed = true;
                return;
            } finally {
                if (webResponse != null) {
                    webResponse.Close();
                }
            }
        }

        private void dw_list_Click(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Picks the loader by the name of the selected tab, not by its index, so reordering the
        /// tabs does not change which list loads. Each branch shown stops timer1, so the blinking
        /// guide halts once the user moves to a listed tab. A tab name not listed here does
        /// nothing, and the timer keeps running.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (tabControl1.SelectedTab.Name == "tabPageList") {
                //open tab : tabPageList
                timer1.Stop();
                // The guide label sits on the list tab, so it is also hidden here in case the
                // timer left it visible.
                labelPayGuide.Visible = false;
                LoadUserAndPayList2();
            } else if (tabControl1.SelectedTab.Name == "tabPageDM") {
                //open tab : tabPageDM
                timer1.Stop();
                LoadDMList();
            } else if (tabControl1.SelectedTab.Name == "tabPageReportAccount") {
                //open tab : tabPageReportAccount
                timer1.Stop();
                LostReportSSIS();
            } else if (tabControl1.SelectedTab.Name == "tabPageEditDone") {
                //open tab : tabPageEditDone
                timer1.Stop();
                LoadEditDoneList();
            } else if (tabControl1.SelectedTab.Name == "tabPageLogin") {
                //open tab : tabPageLogin
                timer1.Stop();
                LoadLoginData();
            } else if (tabControl1.SelectedTab.Name == "tabPageUserPaid") {
                //open tab : tabPageUserPaid
                timer1.Stop();
                LoadPartnerUserPaidList();
            } else if (tabControl1.SelectedTab.Name == "tabPageBatch") {
                timer1.Stop();
                // The batch tab reloads nothing; it only turns drawing of dw_batch back on, so the
                // grid shows whatever it already holds.
                dw_batch.SetRedrawOn();
            }
        }

        /// <summary>
        /// Reads records shaped like "sn#1&gt;type#2&gt;count;" and writes each count into the
        /// matching dw_login row. For example, "A1#1&gt;x_2#2&gt;3;B2#1&gt;y#2&gt;5;" gives row
        /// sn=A1 logindata_pt "3" because its type ends in "_2", and row sn=B2 logindata_user "5".
        /// An empty reply, which is what a failed request returns, skips the loop and returns once
        /// the loading form is closed.
        /// </summary>
        private void LoadLoginData() {
            FormLoading fLoading = new FormLoading();
            fLoading.Show();
            // The progress total is the grid's current row count, while stepNext is called once
            // for each parsed record.
            fLoading.SetTotalStep(dw_login.RowCount);
            string ls_data = Request_LoginData();

            ArrayList als_sn = new ArrayList();
            ArrayList als_type = new ArrayList();
            ArrayList als_loginweeknum = new ArrayList();

            int posStart = 0;
            int posEnd = 0;
            int pos2 = ls_data.IndexOf("#1>");
            string ls_sn = "";
            string ls_type = "";
            string ls_loginweeknum = "";

            // While this is true, dw_reportAccount_RowFocusChanging returns at once.
            ib_retreive = true;

            while (pos2 > -1) {
                fLoading.stepNext();

                // In the first pass posStart and posEnd are both 0; in later passes they are equal
                // again, so this length is always the span from the record start to "#1>". In the
                // example, the first sn is data[0..2) = "A1".
                ls_sn = ls_data.Substring(posStart, pos2 - posEnd);
                posEnd = pos2;
                pos2 = ls_data.IndexOf("#2>", posEnd + 1);
                // Skips the three-character marker. In the example "#2>" is found at 8, so the
                // type is Substring(5, 3) = "x_2".
                ls_type = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);
                posEnd = pos2;
                pos2 = ls_data.IndexOf(";", posEnd + 3);
                // If a marker or the ';' is missing, pos2 is -1 and the length passed to Substring
                // turns negative. That throws ArgumentOutOfRangeException out of this method.
                ls_loginweeknum = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posStart = pos2 + 1;
                posEnd = posStart;
                try {
                    // When the ';' is the last character the loop ends; otherwise the search for
                    // the next "#1>" starts one character after the record start.
                    if (posEnd == ls_data.Length) {
                        pos2 = -1;
                    } else {
                        pos2 = ls_data.IndexOf("#1>", posEnd + 1);
                    }
                } catch (Exception) {
                    MessageBox.Show("고객센터로 문의주십시오");
                    pos2 = -1;
                }

                als_sn.Add(ls_sn);
                als_type.Add(ls_type);
                als_loginweeknum.Add(ls_loginweeknum);
            }

            ib_retreive = false;
            fLoading.Close();
            if (als_sn.Count == 0) return;

            dw_login.SetRedrawOff();
            int ii_row = 0;

            for(int i = 0; i < als_sn.Count; i++) {
                // The tilde is the escape character in DataWindow expressions, so it is stripped
                // before the sn is quoted. Searching up to RowCount + 1 covers the last row.
                // FindRow returns 0 when nothing matches, so sns that are not in dw_login are
                // skipped.
                ii_row = dw_login.FindRow("sn='" + als_sn[i].ToString().Replace("~", "") + "'", 1, dw_login.RowCount + 1);
                if (ii_row>0) {
                    // If the same sn and type appear again later, the later count overwrites the
                    // earlier one in the same column.
                    if (als_type[i].ToString().EndsWith("_2")) {
                        dw_login.SetItemString(ii_row, "logindata_pt", als_loginweeknum[i].ToString());
                    } else {
                        dw_login.SetItemString(ii_row, "logindata_user", als_loginweeknum[i].ToString());
                    }
                }
            }
            dw_login.SetRedrawOn();
        }

        /// <summary>
        /// Posts the manager id as personInChargeCode and returns the whole reply, read with
        /// ReadToEnd. Every exception is swallowed and "" is returned, so callers see an empty
        /// result with no records instead of an error.
        /// </summary>
        private string Request_LoginData() {
            System.Net.WebResponse webResponse = null;
            string url = "http://www.partner-portal.example/NordeLor/getLoginData_Type1.php";
            char[] delim = { '?', '=', '&' };
            byte[] requestBytes = null;
            int posStart = 0;

            var parameter = "personInChargeCode=" + FormBase.managerID;

            string result = "";

            try {
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                StringBuilder queries = new StringBuilder();
                if (parameter != null) {
                    while (posStart < parameter.Length) {
                        int posEq = parameter.IndexOfAny(delim, posStart);
                        if (posEq == -1) {
                            queries.Append(parameter.Substring(posStart, parameter.Length - posStart));
                            break;
                        }
                        queries.Append(parameter.Substring(posStart, posEq - posStart));
                        queries.Append(parameter.Substring(posEq, 1));

                        posStart = posEq + 1;
                    }
                    requestBytes = Encoding.Default.GetBytes(queries.ToString());

                    request.ContentLength = requestBytes.Length;

                    System.IO.Stream sendStream = request.GetRequestStream();
                    sendStream.Write(requestBytes, 0, requestBytes.Length);
                    sendStream.Close();
                } else {
                    request.ContentLength = 0;
                }

                webResponse = request.GetResponse();
                System.IO.Stream receiveStream = webResponse.GetResponseStream();
                Encoding encode = System.Text.Encoding.Default;
                System.IO.StreamReader reader = new System.IO.StreamReader(receiveStream, encode);
                result = reader.ReadToEnd();
            } catch (Exception) {
            } finally {
                if (webResponse != null) {
                    webResponse.Close();
                }
            }
            return result;
        }

        private void dw_list_DoubleClick(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Searches dw_list2 from row 1 to RowCount, since DataWindow rows start at 1, for the
        /// first row whose userid equals is_userID. It copies that row's nowstatus, or leaves ""
        /// when no row matches. Because of this, is_userID has to be assigned before the call.
        /// </summary>
        private void checkNowStatus() {
            is_nowStatus = "";
            for (int i = 1; i < (dw_list2.RowCount + 1); i++) {
                if (dw_list2.GetItemString(i, "userid") == is_userID) {
                    is_nowStatus = dw_list2.GetItemString(i, "nowstatus");
                    break;
                }
            }
        }

        private void comboBoxExtendDate_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        private void dw_pay_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
        }

        private void Extend_rTo(int ai_row) {
        }

        private void Extend_bankTo(int ai_row) {
        }

        private void Extend_receiptTo(int ai_row) {
        }

        private void buttonExtend_Click(object sender, System.EventArgs e) {
        }

        private void buttonGoToPayTab_Click(object sender, System.EventArgs e) {
            labelPayGuide.Visible = false;
            timer1.Stop();
            // Setting SelectedIndex raises tabControl1_SelectedIndexChanged when the index
            // actually changes, and that handler reloads the tab by its name.
            tabControl1.SelectedIndex = 1;
        }

        private void label7_Click(object sender, System.EventArgs e) {
            labelPayGuide.Visible = false;
            timer1.Stop();
        }

        private void buttonExcel_Click(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Each tick takes 0.5 off ii_remainedSec and flips the label's visibility, which makes it
        /// blink; the seconds shown are truncated. Starting from 1.0: the first tick gives 0.5 and
        /// shows 0, the second gives 0.0 (not below zero) and shows 0, and the third gives -0.5,
        /// which stops the timer and hides the label.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e) {
            ii_remainedSec = ii_remainedSec - 0.5f;
            if (ii_remainedSec < 0.0f) {
                timer1.Stop();
                labelPayGuide.Visible = false;
            } else {
                labelPayGuide.Visible = !labelPayGuide.Visible;
                int li_time = (int)ii_remainedSec;
                labelPayGuide.Text = "← 만료 예정 2 주 이내 또는 초과된 시설들이 있습니다. 기한 초과시 로그인이 제한됩니다. (" + li_time + " 초)";
            }
        }

        private void buttonSearchInPay_Click(object sender, System.EventArgs e) {
        }

        private void textBoxSearchInPay_TextChanged(object sender, System.EventArgs e) {
        }

        private void textBoxSearchInPay_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        }

        private void dw_pay_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
        }

        private void buttonPrintDM_Click(object sender, System.EventArgs e) {
        }

        private void comboBoxDMType_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Cuts each record of the requestList(false) reply at the markers "#1&gt;" to "#22&gt;"
        /// and ends it at ';'. Fields after the markers #1 to #9 skip 3 characters, and fields
        /// after #10 to #22 skip 4, matching the marker lengths. Like LoadLoginData, an empty reply
        /// skips the loop, and a record with a missing marker makes Substring throw.
        /// </summary>
        private void LoadDMList() {
            string ls_data = requestList(false);
            ArrayList als_send_sn = new ArrayList();
            ArrayList als_username = new ArrayList();
            ArrayList als_bid = new ArrayList();
            ArrayList als_dmwriter = new ArrayList();
            ArrayList als_dmAddr = new ArrayList();

            int result = ls_data.Length;

            int posStart = 0;
            int posEnd = 0;
            int pos2 = ls_data.IndexOf("#1>");
            string ls_username = "";
            string dmWriter = "";
            string dmAddr = "";
            string dmSender = "";
            string dmSenderKana = "";
            string dmSenderPhone = "";
            string bid = "";
            string expireDate = "";
            string expireEndDate = "";
            string loginLast = "";
            string sendDate = "";
            string receiptAccount = "";
            string payAccount = "";
            string receiptDate = "";
            string yoyang = "";
            string dmAddr_copy = "";
            string bank_receiptcompanyaddr = "";
            string send_sn = "";
            string paperType = "";
            string paperCnt = "";
            string paperAddr = "";

            ib_retreive = true;

            while (pos2 > -1) {
                result = ls_data.Substring(posStart, pos2 - posEnd).Length;

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#2>", posEnd + 1);
                ls_username = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#3>", posEnd + 1);
                dmWriter = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#4>", posEnd + 1);
                dmAddr = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#5>", posEnd + 1);
                dmSenderKana = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#6>", posEnd + 1);
                dmSender = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#7>", posEnd + 1);
                dmAddr_copy = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#8>", posEnd + 1);
                dmSenderPhone = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#9>", posEnd + 1);
                bank_receiptcompanyaddr = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#10>", posEnd + 1);
                // This is the last field read with an offset of 3, because the marker before it is
                // "#9>". From here on, every marker has two digits.
                yoyang = ls_data.Substring(posEnd + 3, pos2 - posEnd - 3);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#11>", posEnd + 1);
                paperAddr = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#12>", posEnd + 1);
                sendDate = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#13>", posEnd + 1);
                expireEndDate = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#14>", posEnd + 1);
                payAccount = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#15>", posEnd + 1);
                receiptAccount = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#16>", posEnd + 1);
                receiptDate = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#17>", posEnd + 1);
                loginLast = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#18>", posEnd + 1);
                expireDate = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#19>", posEnd + 1);
                bid = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#20>", posEnd + 1);
                send_sn = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#21>", posEnd + 1);
                paperType = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                pos2 = ls_data.IndexOf("#22>", posEnd + 1);
                paperCnt = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posEnd = pos2;
                // The ';' search may start inside "#22>" because the marker contains no ';'.
                pos2 = ls_data.IndexOf(";", posEnd + 3);
                dmSenderPhone = ls_data.Substring(posEnd + 4, pos2 - posEnd - 4);

                posStart = pos2 + 1;
                posEnd = posStart;
                try {
                    if (posEnd == ls_data.Length) {
                        pos2 = -1;
                    } else {
                        pos2 = ls_data.IndexOf("#1>", posEnd + 1);
                    }
                } catch (Exception) {
                    MessageBox.Show("고객센터로 문의주십시오");
                    pos2 = -1;
                }

                als_send_sn.Add(dmSender);
                als_bid.Add(loginLast);
                als_username.Add(ls_username);
                als_dmAddr.Add(paperType.Replace(" ", ""));
                string dmWriter_temp = "";
                // Spaces and dots are removed from both parts, and " / " is added only when both
                // are non-empty. For example, "A. B" and "C" give "AB / C", while an empty first
                // part gives just "C".
                dmWriter_temp = dmSenderKana.Replace(" ", "").Replace(".", "");
                if (dmWriter_temp.Length > 0 && paperType.Replace(" ", "").Replace(".", "").Length>0) dmWriter_temp += " / ";
                dmWriter_temp += paperType.Replace(" ", "").Replace(".", "");
                als_dmwriter.Add(dmWriter_temp);
            }

            ib_retreive = false;
        }

        private void comboBoxDetailStatus_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        private void buttonDetailSearch_Click(object sender, System.EventArgs e) {
        }

        private void textBoxDetailSearchData_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        }

        private void textBoxSearchData_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        }

        private void buttonDetailStart_Click(object sender, System.EventArgs e) {
        }

        private void buttonDetailSave_Click(object sender, System.EventArgs e) {
        }

        private void buttonHowToRegister_Click(object sender, System.EventArgs e) {
        }

        private void button3_Click(object sender, System.EventArgs e) {
        }

        private void comboBoxBankStatus_SelectedIndexChanged(object sender, System.EventArgs e) {
        }

        private void buttonBankSearch_Click(object sender, System.EventArgs e) {
        }

        private void buttonBankStart_Click(object sender, System.EventArgs e) {
        }

        private void textBoxBankSearchData_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Enter in the search box runs the bank search as if its button had been clicked,
            // passing null event arguments.
            if (e.KeyCode == Keys.Return) {
                buttonBankSearch_Click(this, null);
            }
        }

        private void comboBoxReportAccountStatus_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Reloads only while the report tab is showing. On other tabs the change takes effect
            // the next time that tab is opened, because the tab change itself reloads the list.
            if (tabControl1.SelectedTab.Name == "tabPageReportAccount") {
                timer1.Stop();
                LostReportSSIS();
            }
        }

        private void textBoxReportAccountSearchData_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                buttonReportAccountSearch_Click(this, null);
            }
        }

        /// <summary>
        /// Checks the rows in order and stops at the first row where the trimmed search text
        /// appears in username, usertel, sn, rrecent or lastreportaccountdate, tested in that
        /// order. IndexOf(string) is case-sensitive. Empty search text matches at position 0, so it
        /// selects row 1.
        /// </summary>
        private void buttonReportAccountSearch_Click(object sender, System.EventArgs e) {
            int li_row = 0;
            for (int i = 1; i < dw_reportSSIS.RowCount + 1; i++) {
                if (dw_reportSSIS.GetItemString(i, "username").IndexOf(textBoxReportAccountSearchData.Text.Trim()) > -1) {
                    li_row = i;
                    break;
                } else if (dw_reportSSIS.GetItemString(i, "usertel").IndexOf(textBoxReportAccountSearchData.Text.Trim()) > -1) {
                    li_row = i;
                    break;
                } else if (dw_reportSSIS.GetItemString(i, "sn").IndexOf(textBoxReportAccountSearchData.Text.Trim()) > -1) {
                    li_row = i;
                    break;
                } else if (dw_reportSSIS.GetItemString(i, "rrecent").IndexOf(textBoxReportAccountSearchData.Text.Trim()) > -1) {
                    li_row = i;
                    break;
                } else if (dw_reportSSIS.GetItemString(i, "lastreportaccountdate").IndexOf(textBoxReportAccountSearchData.Text.Trim()) > -1) {
                    li_row = i;
                    break;
                }
            }
            if (li_row > 0) {
                dw_reportSSIS.SetRow(li_row);
                dw_reportSSIS.ScrollToRow(li_row);
                // Focus moves to the start button, so the next Enter or Space can confirm the
                // found row.
                buttonReportAccountStart.Focus();
            }
        }

        private void buttonReportAccountStart_Click(object sender, System.EventArgs e) {
            if (dw_reportSSIS.RowCount == 0) {
                MessageBox.Show("관리할 시설이 없습니다.");
                return;
            }

            // The question names the current row. Answering No returns focus to the search box
            // with its text selected, ready for a new search.
            if (MessageBox.Show("[" + dw_reportSSIS.GetItemString(dw_reportSSIS.CurrentRow, "username") + "] 시설의 회계를 관리하시겠습니까 ?\r\n\r\n"
                                +"현재 추가/정정중인 내용이 있다면 [아니오] 를 클릭해서 우선 저장 후 다른 시설을 선택해주십시오."
                                , "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                textBoxReportAccountSearchData.SelectAll();
                textBoxReportAccountSearchData.Focus();
                return;
            }

            is_userID = dw_reportSSIS.GetItemString(dw_reportSSIS.CurrentRow, "userid");
            is_userName = dw_reportSSIS.GetItemString(dw_reportSSIS.CurrentRow, "username");
            // checkNowStatus looks in dw_list2, not in dw_reportSSIS. If the facility is not
            // loaded in dw_list2, is_nowStatus stays "".
            checkNowStatus();
            // ib_ok is set to true here and in dw_reportAccount_DoubleClick, and in both places
            // right before Close, which marks that a facility was chosen.
            ib_ok = true;
            this.Close();
        }

        private void radioButtonReportAccountAll_CheckedChanged(object sender, System.EventArgs e) {
        }

        private void radioButtonReportAccountY_CheckedChanged(object sender, System.EventArgs e) {
            // CheckedChanged also fires for the button being cleared. The Checked test makes sure
            // only the button that turned on triggers the reload.
            if (radioButtonReportSSIS_status.Checked) {
                LostReportSSIS();
            }
        }

        private void radioButtonReportAccountN_CheckedChanged(object sender, System.EventArgs e) {
            if (radioButtonReportSSIS_detail.Checked) {
                LostReportSSIS();
            }
        }

        private void dw_bank_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
        }

        private void dw_reportAccount_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e) {
            if (ib_retreive) return;
        }

        private void dw_detail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
        }

        private void dw_detail_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
        }

        private void dw_detail_Click(object sender, System.EventArgs e) {
        }

        private void dw_detail_DoubleClick(object sender, System.EventArgs e) {
        }

        private void dw_bank_DoubleClick(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Selects the facility without asking for confirmation, but only when the username or sn
        /// cell of a real data row is double-clicked. Row numbers outside 1..RowCount, such as a
        /// header, are ignored.
        /// </summary>
        private void dw_reportAccount_DoubleClick(object sender, System.EventArgs e) {
            int li_Row = dw_reportSSIS.ObjectUnderMouse.RowNumber;
            if (li_Row<1 || li_Row>dw_reportSSIS.RowCount) return;
            string ls_Object = dw_reportSSIS.ObjectUnderMouse.Gob.Name;
            if (ls_Object != "username" && ls_Object != "sn") {
                return;
            }
            is_userID = dw_reportSSIS.GetItemString(li_Row, "userid");
            is_userName = dw_reportSSIS.GetItemString(li_Row, "username");
            checkNowStatus();
            ib_ok = true;
            this.Close();
        }

        private void dw_pay_Click(object sender, System.EventArgs e) {
        }

        private void dw_bank_Click(object sender, System.EventArgs e) {
        }

        private void dw_reportAccount_Click(object sender, System.EventArgs e) {
            // Sorting is run before the row under the mouse is read, so li_Row refers to the order
            // after the sort.
            SortReportAccountList(true);
            int li_Row = dw_reportSSIS.ObjectUnderMouse.RowNumber;
            if (li_Row < 1 || li_Row > dw_reportSSIS.RowCount) return;
            string ls_Object = dw_reportSSIS.ObjectUnderMouse.Gob.Name;
            // Only the objects named reportstatus and t_12 open the editor; clicks on any other
            // object in a row do nothing more.
            if (ls_Object == "reportstatus" || ls_Object == "t_12") {
                FormEditReportResult fEditResult = new FormEditReportResult(dw_reportSSIS.GetItemString(li_Row, "username"), dw_reportSSIS.GetItemString(li_Row, "reportresult").Trim());
                fEditResult.ShowDialog();
                if (fEditResult.IsSave()) {
                    string ls_reportResult = fEditResult.GetReportResult();
                    // Removes every bracketed tag and then adds one, so the saved text always has
                    // exactly one tag at the front. For example, "[편집] abc" becomes " abc", and
                    // then "[편집] abc" again.
                    ls_reportResult = ls_reportResult.Replace("[편집]", "");
                    ls_reportResult = "[편집] " + ls_reportResult.Trim();
                    SaveReportResult(dw_reportSSIS.GetItemString(li_Row, "sn"), ls_reportResult);
                    dw_reportSSIS.SetItemString(li_Row, "reportresult", ls_reportResult);
                    // The timestamp comes from the local clock, not from GetNowDateTimeByServer,
                    // and is only shown in the grid row.
                    dw_reportSSIS.SetItemString(li_Row, "lastreportaccountdate", string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now));
                }
                return;
            }
        }

        /// <summary>
        /// is_sortUser holds "&lt;column&gt;_&lt;a|d&gt;": the last character is the direction and
        /// everything before the last two characters is the column, so it must be at least three
        /// characters long. With ab_chk true, a click on a header object whose name ends in "_sort"
        /// picks the column. Clicking the current column again flips the direction, while a new
        /// column keeps the old direction letter. With ab_chk false, the stored sort and its arrow
        /// are simply applied again.
        /// </summary>
        private void SortUserList2(bool ab_chk) {
            if (dw_list2.RowCount == 0) return;
            // Row 0 means all rows in SelectRow, so this clears any row highlight before the order
            // changes.
            dw_list2.SelectRow(0, false);
            if (ab_chk) {
                Sybase.DataWindow.ObjectAtPointer gob = dw_list2.ObjectUnderMouse;
                if (!gob.Gob.Name.EndsWith("_sort")) return;
                gob = dw_list2.ObjectUnderMouse;
                string as_col = gob.Gob.Name.Replace("_sort", "");
                string as_sort = is_sortUser.Substring(is_sortUser.Length - 1, 1);
                // Example: is_sortUser "username_a" and a click on username_sort gives "d", so the
                // list sorts "username d". A click on userid_sort keeps "a" and sorts "userid a".
                if (as_col == is_sortUser.Substring(0, is_sortUser.Length - 2)) {
                    if (as_sort == "a") as_sort = "d";
                    else as_sort = "a";
                }
                string as_text = dw_list2.Describe(is_sortUser.Substring(0, is_sortUser.Length - 2) + "_sort.tag").ToString();
                // Puts back the old header's plain caption from its tag, which removes the arrow.
                // A caption that contains an apostrophe would break this Modify expression.
                dw_list2.Modify(is_sortUser.Substring(0, is_sortUser.Length - 2) + "_sort.text = '" + as_text + "'");
                try {
                    dw_list2.SetSort(as_col + " " + as_sort);
                    dw_list2.Sort();
                } catch (Exception) {

                }
                // If SetSort or Sort threw, the error is swallowed, but the stored sort and the
                // header arrow are still updated.
                is_sortUser = as_col + "_" + as_sort;
                if (as_sort == "a") as_sort = "▲";
                else as_sort = "▼";
                as_text = dw_list2.Describe(is_sortUser.Substring(0, is_sortUser.Length - 2) + "_sort.tag").ToString();
                // The new header shows its tag caption, a space, and ▲ for ascending or ▼ for
                // descending.
                dw_list2.Modify(is_sortUser.Substring(0, is_sortUser.Length - 2) + "_sort.text = '" + as_text + " " + as_sort + "'");
            } else {
                string as_col = is_sortUser.Substring(0, is_sortUser.Length - 2);
                string as_sort = is_sortUser.Substring(is_sortUser.Length - 1, 1);
                dw_list2.SetSort(as_col + " " + as_sort);
                dw_list2.Sort();
                is_sortUser = as_col + "_" + as_sort;
                if (as_sort == "a") as_sort = "▲";
                else as_sort = "▼";
                string as_text = dw_list2.Describe(is_sortUser.Substring(0, is_sortUser.Length - 2) + "_sort.tag").ToString();
                dw_list2.Modify(is_sortUser.Substring(0, is_sortUser.Length - 2) + "_sort.text = '" + as_text + " " + as_sort + "'");
            }
        }
    }
}
