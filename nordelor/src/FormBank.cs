using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net;
using System.Xml;
using System.IO;

using Sybase.DataWindow;

namespace nordelor
{
    /// <summary>
    /// FormBank에 대한 요약 설명입니다.
    /// </summary>
    public class FormBank : System.Windows.Forms.Form
    {
        /// <summary>
        /// dw_list_ItemChanged returns at once while this is true, so anything raised during
        /// GetDatasFromDB's reload leaves row_status alone.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// First field of the pipe-delimited reply parsed in checkBankCount; SaveBankda sends it as
        /// user_id in every remote post.
        /// </summary>
        private string is_bankdaID = "";
        /// <summary>
        /// Second field of that reply; SaveBankda sends it as user_pw, and also as user_pw_new in
        /// the profile edit.
        /// </summary>
        private string is_bankdaPW = "";
        /// <summary>
        /// Third field. SaveBankda and checkBankCount compare it numerically with getNowDate and
        /// refuse when the current value is larger, e.g. 120 against 100.
        /// </summary>
        private string is_bankTo = "";
        private string is_bankPay = "";
        /// <summary>
        /// Text after the fourth pipe, converted into ii_bankCount.
        /// </summary>
        private string is_bankCount = "";
        /// <summary>
        /// Value of getNowDate captured at the last checkBankCount call.
        /// </summary>
        private string is_today = "";

        /// <summary>
        /// Total number of rows GetDatasFromDB pads the grid to. It is 0 unless checkBankCount
        /// parsed a reply, found it current and converted the count.
        /// </summary>
        private int ii_bankCount = 0;

        /// <summary>
        /// Drag state shared by the mouse handlers. MouseDown on the p_move object sets both
        /// fields, MouseUp reads and clears them, and Leave and MouseLeave clear them.
        /// </summary>
        private bool moveIconStart = false;
        private int moveStartRow = 0;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonSave;
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Windows.Forms.Button buttonStatus;
        private System.Windows.Forms.Button buttonAboutBank;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonAddBankda;
        private System.Windows.Forms.Button buttonAddExcel;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Binds dw_list after InitializeComponent, which sets LibraryList and DataWindowObject to
        /// empty strings; the other order would leave the grid without its dw_bank_manager layout.
        /// </summary>
        public FormBank()
        {
            //
            // Windows Form 디자이너 지원에 필요합니다.
            //
            InitializeComponent();

            // The library is looked up as nordelor.pbl in the program's startup folder, not in the
            // current working directory.
            dw_list.LibraryList = Application.StartupPath + "\\nordelor.pbl";
            dw_list.DataWindowObject = "dw_bank_manager";

            dw_list.SetRedrawOn();
        }

        private void GetDatasFromDB()
        {
            int i_row = 0;

            isLoading = true;

            dw_list.Reset();


            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            string ls_sql = "";
            ls_sql += " select ";
            // The columns are read by position below, so changing this select list means changing
            // the GetInt32/GetString indexes as well.
            ls_sql += "      db_no, bank_account_title, bank_name, bank_owner_sn, bank_account_number, bank_password, bank_id, bank_id_pw, b_code, money_from, 'N' as row_status, bank_type, data_order ";
            ls_sql += " from ";
            ls_sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] ";
            ls_sql += " order by ";
            ls_sql += "      data_order asc, db_no asc ";

            OleDbCommand cmd = new OleDbCommand(ls_sql, conn);
            OleDbDataReader dr = cmd.ExecuteReader();

            try
            {
                while (dr.Read())
                {
                    i_row = dw_list.InsertRow();

                    // db_no is the table key that later update and delete statements match on. The
                    // grid holds it as a double, and it is read back with GetItemDouble.
                    dw_list.SetItemDouble(i_row, "db_no", dr.GetInt32(0));
                    dw_list.SetItemString(i_row, "bank_account_title", dr.GetString(1));
                    dw_list.SetItemString(i_row, "bank_name", dr.GetString(2));
                    dw_list.SetItemString(i_row, "bank_owner_sn", dr.GetString(3));
                    dw_list.SetItemString(i_row, "bank_account_number", dr.GetString(4));
                    // A second copy of the loaded account number. After the user edits
                    // bank_account_number, SaveDatasInDB uses this copy to rename BankNoteTable
                    // rows, and SaveBankda and deleteBank use it for the remote delete.
                    dw_list.SetItemString(i_row, "old_bankaccount", dr.GetString(4));
                    // Stored passwords are decrypted with FormBase.userID as the second argument,
                    // the same argument SaveDatasInDB passes to EncryptStringAES.
                    dw_list.SetItemString(i_row, "bank_password", FormBase.DecryptStringAES(dr.GetString(5), FormBase.userID));
                    dw_list.SetItemString(i_row, "bank_id", dr.GetString(6));
                    dw_list.SetItemString(i_row, "bank_id_pw", FormBase.DecryptStringAES(dr.GetString(7), FormBase.userID));
                    dw_list.SetItemString(i_row, "b_code", dr.GetString(8));
                    dw_list.SetItemString(i_row, "moneyfrom_code", dr.GetString(9));
                    dw_list.SetItemString(i_row, "bank_type", dr.GetString(11));
                    dw_list.SetItemDouble(i_row, "data_order", dr.GetInt32(12));

                }
            }
            catch (Exception ce)
            {
                // If reading fails partway, the rows already inserted stay, and the method goes on
                // to close the reader and pad the grid.
                string ls_connectError = ce.Message;
            }

            dr.Close();
            conn.Close();

            // Finds the largest data_order in the grid so padded rows sort after it. For example,
            // orders 1, 3 and 2 give 3, and an empty grid gives 0.
            int li_order = 0;
            for (int i = 1; i < dw_list.RowCount+1; i++)
            {
                if (int.Parse(dw_list.GetItemDouble(i, "data_order").ToString()) > li_order)
                {
                    li_order = int.Parse(dw_list.GetItemDouble(i, "data_order").ToString());
                }
            }
            

            // Number of blank rows to add. A count of 5 with 3 loaded rows adds 2; zero or a
            // negative result adds none, so extra stored rows are kept.
            int li_CreateRow = ii_bankCount - dw_list.RowCount;

            

            for (int i = 0; i < li_CreateRow; i++)
            {
                int li_row = dw_list.InsertRow(0);
                dw_list.SetItemString(li_row, "row_status", "I");
                li_order++;
                dw_list.SetItemDouble(li_row, "data_order", li_order);
            }


            // Cleared only after padding, so the padding writes are also covered by the
            // ItemChanged guard.
            isLoading = false;
        }

        /// <summary>
        /// Runs the same save path that a drag-and-drop reorder triggers.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            SaveDatasInDB();
        }

        /// <summary>
        /// Registers one grid row with the remote account service and tells SaveDatasInDB whether
        /// it may write the row. First it checks the user id and the is_bankTo limit, then logs in
        /// with is_bankdaID and is_bankdaPW. When the login reply is not "ok", it posts a profile
        /// edit and a delete of old_bankaccount. Finally it posts account_add with the row's bank
        /// details. Only an account_add reply of exactly "ok" returns true. It depends on fields
        /// filled by checkBankCount.
        /// </summary>
        private bool SaveBankda(int listIndex)
        {
            // excel rows are kept only in the local table, so no remote step applies to them.
            if (dw_list.GetItemString(listIndex, "bank_type") == "excel")
            {
                return true;
            }

            // A blank user id stops here with a message. The false return makes SaveDatasInDB
            // close its connection and stop.
            if (FormBase.userID.Trim() == "")
            {
                MessageBox.Show("아이디가 유효하지 않습니다.");
                return false;
            }

            WebResponse objResp = null;
            string postAddress = "http://vendor.example/nordelor/getBDI.php";
            char[] cSplit = { '?', '=', '&' };
            byte[] arrPostData = null;
            int iValue = 0;
            int iStart = 0;
            string sHTMLSource = "";
            String postdata = "";
            postdata = "id=" + FormBase.userID + "&bankAccount=" + dw_list.GetItemString(listIndex, "bank_account_number").Trim();



            string strLine = is_bankdaID;
            string strLine2 = is_bankdaPW;
            string strLine4 = is_bankTo;
            string strLine5 = is_bankPay;
            

            if (Convert.ToDouble(getNowDate()) > Convert.ToDouble(strLine4) )
            {
                MessageBox.Show("은행 거래를 가져오는 서비스인 계좌 통합 서비스는 신청되어 있지 않거나 결제되지 않은 상태입니다.\r\n\r\n" + "고객 센터로 문의주십시오.");
                return false;
            }


            //뱅크다 로긴 시작
            objResp = null;
            postAddress = "https://ssl.bankda.com/partnership/user/user_join_prs.php";
            arrPostData = null;
            iValue = 0;
            iStart = 0;
            sHTMLSource = "";
            // The login body carries the two fields from checkBankCount plus FormBase.userName and
            // FormBase.userID, concatenated in as they stand.
            postdata = "directAccess=y&service_type=entry&partner_id=PARTNER_ID&partner_name=예시회사&user_id=" + strLine + "&user_pw=" + strLine2 + "&user_name=" + FormBase.userName + "&user_tel=1&user_email=" + FormBase.userID + "&accea=1";

            try
            {
                WebRequest req = WebRequest.Create(postAddress);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                StringBuilder sb = new StringBuilder();
                if (postdata != null)
                {

                    // Splits postdata at each '?', '=' or '&' and appends every piece followed by
                    // its delimiter, so the body equals postdata. For example, "a=1&b=2" is
                    // rebuilt from "a", "=", "1", "&", "b", "=", "2".
                    while (iStart < postdata.Length)
                    {
                        iValue = postdata.IndexOfAny(cSplit, iStart);
                        if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                        sb.Append(postdata.Substring(iStart, iValue - iStart));
                        sb.Append(postdata.Substring(iValue, 1));
                        iStart = iValue + 1;
                    }


                    // Encoding.Default is the system ANSI code page on .NET Framework, so
                    // non-ASCII text such as the partner name goes out in that code page.
                    // ContentLength is the byte count, not the character count.
                    arrPostData = Encoding.Default.GetBytes(sb.ToString());
                    req.ContentLength = arrPostData.Length;
                    Stream dataStream = req.GetRequestStream();
                    dataStream.Write(arrPostData, 0, arrPostData.Length);
                    dataStream.Close();
                }
                else
                {
                    req.ContentLength = 0;
                }
                // GetResponse throws for error statuses and network failures. The catch shows the
                // message and leaves sHTMLSource empty, which the reply check below treats as a
                // failed login.
                objResp = req.GetResponse();
                Stream objReadStream = objResp.GetResponseStream();
                Encoding enc = System.Text.Encoding.Default;
                StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                sHTMLSource = objStreamReader.ReadToEnd();


            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message,"체크" );
            }
            finally
            {
                // Closed in finally so a failed read still releases the connection.
                if (objResp != null) objResp.Close();
            }

            // Any reply other than "ok" after trimming, including the empty string from a failed
            // request, runs the edit and delete posts below before registration is tried.
            if (sHTMLSource.Trim() != "ok")
            {
                //뱅크다 비번 바꾸기
                objResp = null;
                postAddress = "https://ssl.bankda.com/partnership/user/user_info_edit.php";
                arrPostData = null;
                iValue = 0;
                iStart = 0;
                sHTMLSource = "";
                // The same password goes in user_pw and user_pw_new. No reply of this post or of
                // the delete below is checked; registration goes ahead whatever they return.
                postdata = "service_type=entry&partner_id=PARTNER_ID&user_id=" + strLine + "&user_pw=" + strLine2 + "&user_pw_new=" + strLine2 + "&user_name=" + FormBase.userName + "&user_tel=2&user_email=" + FormBase.userID;

                try
                {
                    WebRequest req = WebRequest.Create(postAddress);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder sb = new StringBuilder();
                    if (postdata != null)
                    {

                        while (iStart < postdata.Length)
                        {
                            iValue = postdata.IndexOfAny(cSplit, iStart);
                            if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                            sb.Append(postdata.Substring(iStart, iValue - iStart));
                            sb.Append(postdata.Substring(iValue, 1));
                            iStart = iValue + 1;
                        }


                        arrPostData = Encoding.Default.GetBytes(sb.ToString());
                        req.ContentLength = arrPostData.Length;
                        Stream dataStream = req.GetRequestStream();
                        dataStream.Write(arrPostData, 0, arrPostData.Length);
                        dataStream.Close();
                    }
                    else
                    {
                        req.ContentLength = 0;
                    }
                    objResp = req.GetResponse();
                    Stream objReadStream = objResp.GetResponseStream();
                    Encoding enc = System.Text.Encoding.Default;
                    StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                    sHTMLSource = objStreamReader.ReadToEnd();


                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message,"체크" );
                }
                finally
                {
                    if (objResp != null) objResp.Close();
                }

                //기존것 없애기
                objResp = null;
                postAddress = "https://ssl.bankda.com/partnership/user/account_del.php";
                arrPostData = null;
                iValue = 0;
                iStart = 0;
                sHTMLSource = "";
                // Targets the account number loaded from the table, so an edited row first drops
                // its previous number at the remote service.
                postdata = "directAccess=y&service_type=entry&partner_id=PARTNER_ID&user_id=" + strLine + "&user_pw=" + strLine2 + "&Command=update&bkacctno=" + dw_list.GetItemString(listIndex, "old_bankaccount");

                try
                {
                    WebRequest req = WebRequest.Create(postAddress);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder sb = new StringBuilder();
                    if (postdata != null)
                    {

                        while (iStart < postdata.Length)
                        {
                            iValue = postdata.IndexOfAny(cSplit, iStart);
                            if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                            sb.Append(postdata.Substring(iStart, iValue - iStart));
                            sb.Append(postdata.Substring(iValue, 1));
                            iStart = iValue + 1;
                        }


                        arrPostData = Encoding.Default.GetBytes(sb.ToString());
                        req.ContentLength = arrPostData.Length;
                        Stream dataStream = req.GetRequestStream();
                        dataStream.Write(arrPostData, 0, arrPostData.Length);
                        dataStream.Close();
                    }
                    else
                    {
                        req.ContentLength = 0;
                    }
                    objResp = req.GetResponse();
                    Stream objReadStream = objResp.GetResponseStream();
                    Encoding enc = System.Text.Encoding.Default;
                    StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                    sHTMLSource = objStreamReader.ReadToEnd();


                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message,"체크" );
                }
                finally
                {
                    if (objResp != null) objResp.Close();
                }

            }



            //계좌 등록 시작
            objResp = null;
            postAddress = "https://ssl.bankda.com/partnership/user/account_add.php";
            arrPostData = null;
            iValue = 0;
            iStart = 0;
            sHTMLSource = "";

            postdata = "directAccess=y&service_type=entry&partner_id=PARTNER_ID&user_id=" + strLine + "&user_pw=" + strLine2 + "&Command=update";
            // An owner number of exactly six characters after trimming is sent as bkdiv=P; any
            // other length is sent as bkdiv=C and must reduce to ten digits below. For example,
            // "123456" gives P and "123-45-67890" gives C.
            if (dw_list.GetItemString(listIndex, "bank_owner_sn").Trim().Length == 6)
            {
                postdata += "&bkdiv=P";
            }
            else
            {
                postdata += "&bkdiv=C";
            }
            
            // getBankCode gives "-1" for a name it does not list, and that value is sent as is.
            // The three credential fields go through Uri.EscapeDataString so characters such as
            // '&' or '=' cannot split the body.
            postdata += "&bkcode=" + getBankCode(dw_list.GetItemString(listIndex, "bank_name").Trim())
                 + "&bkacctno=" + dw_list.GetItemString(listIndex, "bank_account_number").Trim()
                 + "&bkacctpno_pw=" + Uri.EscapeDataString(dw_list.GetItemString(listIndex, "bank_password").Trim())
                 + "&webid=" + Uri.EscapeDataString(dw_list.GetItemString(listIndex, "bank_id").Trim())
                 + "&webpw=" + Uri.EscapeDataString(dw_list.GetItemString(listIndex, "bank_id_pw").Trim());

            if (dw_list.GetItemString(listIndex, "bank_owner_sn").Trim().Length == 6)
            {
                // Only the six characters come from the row; the other Mjumin and Bjumin fields
                // are fixed zero fillers.
                postdata += "&Mjumin_1=" + dw_list.GetItemString(listIndex, "bank_owner_sn").Trim().Trim().Substring(0, 6)
                    + "&Mjumin_2=0000000"
                    + "&Bjumin_1=000"
                    + "&Bjumin_2=00"
                    + "&Bjumin_3=00000";
            }
            else
            {
                // Hyphens are removed before the length check. For example, "123-45-67890" becomes
                // "1234567890" and is split into "123", "45" and "67890" for Bjumin_1 to Bjumin_3.
                string ls_ownerSn = dw_list.GetItemString(listIndex, "bank_owner_sn").Trim().Replace("-", "");
                if (ls_ownerSn.Length != 10)
                {
                    // Returns before account_add is posted, but after the login and any edit and
                    // delete posts have already been sent.
                    MessageBox.Show("계좌번호, 비밀번호, 사업자 번호 등이 정확한지 확인 후 다시 입력해주십시오.");
                    return false;
                }
                postdata += "&Mjumin_1=000000"   //사업자 번호만 입력하세요.
                    + "&Mjumin_2=0000000"
                    + "&Bjumin_1=" + ls_ownerSn.Substring(0, 3)
                    + "&Bjumin_2=" + ls_ownerSn.Substring(3, 2)
                    + "&Bjumin_3=" + ls_ownerSn.Substring(5, 5);
            }
            ////요청 응답 처리
            try
            {
                WebRequest req = WebRequest.Create(postAddress);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                StringBuilder sb = new StringBuilder();
                if (postdata != null)
                {

                    while (iStart < postdata.Length)
                    {
                        iValue = postdata.IndexOfAny(cSplit, iStart);
                        if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                        sb.Append(postdata.Substring(iStart, iValue - iStart));
                        sb.Append(postdata.Substring(iValue, 1));
                        iStart = iValue + 1;
                    }


                    arrPostData = Encoding.Default.GetBytes(sb.ToString());
                    req.ContentLength = arrPostData.Length;
                    Stream dataStream = req.GetRequestStream();
                    dataStream.Write(arrPostData, 0, arrPostData.Length);
                    dataStream.Close();
                }
                else
                {
                    req.ContentLength = 0;
                }
                objResp = req.GetResponse();
                Stream objReadStream = objResp.GetResponseStream();
                Encoding enc = System.Text.Encoding.Default;
                StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                sHTMLSource = objStreamReader.ReadToEnd();


            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message,"체크" );
            }
            finally
            {
                if (objResp != null) objResp.Close();
            }


            // Checked before the "ok" test, because a reply containing the marker text 등록된 would
            // otherwise fall through to the generic error message.
            if (sHTMLSource.IndexOf("등록된") > -1)
            {
                MessageBox.Show("이미 등록된 계좌입니다.\r\n\r\n" + "확인 후 저장을 다시해주십시오.");
                return false;
            }

            // The comparison is exact, without Trim, so a reply of "ok" followed by a newline
            // returns false.
            if (sHTMLSource != "ok")
            {
                MessageBox.Show("계좌번호, 비밀번호, 사업자 번호 등이 정확한지 확인 후 다시 입력해주십시오.");
                return false;
            }
            

            return true;
        }

        /// <summary>
        /// Maps an exact bank name from the bank_name column to the two-digit bkcode sent to
        /// account_add; e.g. "국민은행" returns "04". Matching is exact, so the caller trims the name
        /// first. Any unlisted or empty name returns "-1".
        /// </summary>
        private string getBankCode(string as_bankName)
        {
            switch (as_bankName)
            {
                case "기업은행":
                    return "03";
                

                case "국민은행":
                    return "04";
                    

                case "외환은행":
                    return "05";
                    

                case "농협":
                    return "13";
                    

                case "우리은행":
                    return "20";
                    

                case "제일은행":
                    return "23";
                    

                case "신한은행":
                    return "26";
                    

                case "씨티은행":
                    return "28";
                    

                case "대구은행":
                    return "31";
                    

                case "부산은행":
                    return "32";
                    

                case "광주은행":
                    return "34";
                    

                case "제주은행":
                    return "35";
                    

                case "전북은행":
                    return "37";
                    

                case "경남은행":
                    return "39";
                    

                case "새마을금고":
                    return "45";
                    

                case "신협":
                    return "48";
                    

                case "우체국":
                    return "71";
                    

                case "하나은행":
                    return "81";
                    

                case "수협":
                    return "88";
                    

                case "산업은행":
                    return "89";
                    
            }

            return "-1";
        }

        private void SaveDatasInDB()
        {
            // AcceptText moves a value still in the edit box into its row, so the checks below see
            // the user's last entry.
            dw_list.AcceptText();


            //필수 입력 체크
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                // N rows are not validated, since they have not been edited since they were loaded
                // or saved.
                if (dw_list.GetItemString(i, "row_status") == "N")
                {
                    continue;
                }

                if (dw_list.GetItemString(i, "bank_account_title").Trim() == "")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("bank_account_title");
                    MessageBox.Show(i + "번째 줄에서 [계좌용도] 를 입력해주십시오.\r\n\r\n예) 업무용, 은행명 + 계좌번호 앞 4 자리 등");
                    return;
                }

                if (dw_list.GetItemString(i, "bank_name").Trim() == "")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("bank_name");
                    MessageBox.Show(i + "번째 줄에서 [은행] 을 선택해주십시오.");
                    return;
                }

                // Owner number, account password and online-banking credentials are required only
                // when bank_type is "bankda". excel rows need just title, bank, account number,
                // b_code and moneyfrom_code.
                if (dw_list.GetItemString(i, "bank_owner_sn").Trim() == "" && dw_list.GetItemString(i, "bank_type") == "bankda")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("bank_owner_sn");
                    MessageBox.Show(i + "번째 줄에서 [사업자번호(주민번호6)] 을 입력해주십시오.");
                    return;
                }

                if (dw_list.GetItemString(i, "bank_account_number").Trim() == "")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("bank_account_number");
                    MessageBox.Show(i + "번째 줄에서 [계좌번호] 를 입력해주십시오.");
                    return;
                }

                if (dw_list.GetItemString(i, "bank_password").Trim() == "" && dw_list.GetItemString(i, "bank_type") == "bankda")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("bank_password");
                    MessageBox.Show(i + "번째 줄에서 [계좌 비밀 번호] 를 입력해주십시오.");
                    return;
                }

                if (dw_list.GetItemString(i, "b_code").Trim() == "")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("b_code");
                    MessageBox.Show(i + "번째 줄에서 [사업명] 을 선택해주십시오.");
                    return;
                }

                if (dw_list.GetItemString(i, "moneyfrom_code").Trim() == "")
                {
                    dw_list.SetRow(i);
                    dw_list.SetColumn("moneyfrom_code");
                    MessageBox.Show(i + "번째 줄에서 [자금원천] 을 선택해주십시오.");
                    return;
                }

                // bank_id is required at four named banks. Because the password check sits in the
                // else branch, it runs only when bank_id is filled in; then bank_id_pw is required
                // at three named banks. An empty bank_id at any other bank skips both checks.
                if (dw_list.GetItemString(i, "bank_id").Trim() == "" && dw_list.GetItemString(i, "bank_type") == "bankda")
                {
                    if (dw_list.GetItemString(i, "bank_name").Trim() == "국민은행" || dw_list.GetItemString(i, "bank_name").Trim() == "외환은행" || dw_list.GetItemString(i, "bank_name").Trim() == "신한은행" || dw_list.GetItemString(i, "bank_name").Trim() == "광주은행")
                    {
                        dw_list.SetRow(i);
                        dw_list.SetColumn("bank_id");
                        MessageBox.Show(i + "번째 줄에서 [인터넷뱅킹 ID] 를 입력해주십시오.");
                        return;
                    }
                    
                }
                else if (dw_list.GetItemString(i, "bank_id_pw").Trim() == "" && dw_list.GetItemString(i, "bank_type") == "bankda")
                {
                    if (dw_list.GetItemString(i, "bank_name").Trim() == "외환은행" || dw_list.GetItemString(i, "bank_name").Trim() == "신한은행" || dw_list.GetItemString(i, "bank_name").Trim() == "광주은행")
                    {
                        dw_list.SetRow(i);
                        dw_list.SetColumn("bank_id_pw");
                        MessageBox.Show(i + "번째 줄에서 [인터넷뱅킹 암호] 를 입력해주십시오.");
                        return;
                    }
                    
                }
            }

            //중복 체크
            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                // Compares each pair once, since j starts after i, over every row including N
                // rows, and reports the earlier row. For example, rows 2 and 5 with the same title
                // focus row 2.
                for (int j = i + 1; j <= dw_list.RowCount; j++)
                {
                    if (dw_list.GetItemString(i, "bank_account_title").Trim() == dw_list.GetItemString(j, "bank_account_title").Trim())
                    {
                        dw_list.SetRow(i);
                        dw_list.SetColumn("bank_account_title");
                        MessageBox.Show(i + "번째 줄에서 [계좌용도] 가 중복됩니다. 편집 후 다시 저장해주십시오.");
                        return;
                    }
                }
            }


            // One connection serves every row and stays open while SaveBankda makes its remote
            // calls.
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            string ls_sql = "";
            bool isUpdated = false;

            for (int i = 1; i <= dw_list.RowCount; i++)
            {
                if (dw_list.GetItemString(i, "row_status") == "N")
                {
                    continue;
                }

                // The remote registration comes before the database write. A row the service
                // rejects is never written, while rows handled earlier in this loop stay written
                // with status N.
                if (SaveBankda(i) == false)
                {
                    conn.Close();
                    return;
                }

                ls_sql = "";

                // OleDb binds ? placeholders by position and ignores parameter names, so the
                // AddWithValue calls must keep the placeholders' order.
                if (dw_list.GetItemString(i, "row_status") == "U")
                {
                    isUpdated = true;
                    ls_sql += " update ";
                    ls_sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] ";
                    ls_sql += " set ";
                    ls_sql += "      bank_account_title = ?, ";
                    ls_sql += "      bank_name = ?, ";
                    ls_sql += "      bank_owner_sn = ?, ";
                    ls_sql += "      bank_account_number = ?, ";
                    ls_sql += "      bank_password = ?, ";
                    ls_sql += "      bank_id = ?, ";
                    ls_sql += "      bank_id_pw = ?, ";
                    ls_sql += "      b_code = ?, ";
                    ls_sql += "      money_from  = ?, ";
                    ls_sql += "      bank_type  = ?, ";
                    ls_sql += "      data_order  = ? ";
                    ls_sql += " where ";
                    ls_sql += "      db_no = ? ";

                    OleDbCommand cmd = new OleDbCommand(ls_sql, conn);

                    cmd.Parameters.AddWithValue("bank_account_title", dw_list.GetItemString(i, "bank_account_title").Trim());
                    cmd.Parameters.AddWithValue("bank_name", dw_list.GetItemString(i, "bank_name").Trim());
                    cmd.Parameters.AddWithValue("bank_owner_sn", dw_list.GetItemString(i, "bank_owner_sn").Trim());
                    cmd.Parameters.AddWithValue("bank_account_number", dw_list.GetItemString(i, "bank_account_number").Trim());
                    // Both passwords are encrypted with FormBase.userID as the second argument,
                    // which GetDatasFromDB passes again when decrypting.
                    cmd.Parameters.AddWithValue("bank_password", FormBase.EncryptStringAES(dw_list.GetItemString(i, "bank_password").Trim(), FormBase.userID));
                    cmd.Parameters.AddWithValue("bank_id", dw_list.GetItemString(i, "bank_id").Trim());
                    cmd.Parameters.AddWithValue("bank_id_pw", FormBase.EncryptStringAES(dw_list.GetItemString(i, "bank_id_pw").Trim(), FormBase.userID));
                    cmd.Parameters.AddWithValue("b_code", dw_list.GetItemString(i, "b_code").Trim());
                    cmd.Parameters.AddWithValue("money_from", dw_list.GetItemString(i, "moneyfrom_code").Trim());
                    cmd.Parameters.AddWithValue("bank_type", dw_list.GetItemString(i, "bank_type").Trim());
                    cmd.Parameters.AddWithValue("data_order", dw_list.GetItemDouble(i, "data_order"));
                    cmd.Parameters.AddWithValue("db_no", dw_list.GetItemDouble(i, "db_no"));
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();



                    // Moves BankNoteTable rows from the old account number to the new one so they
                    // stay linked after an edit. When the number is unchanged, it rewrites the
                    // same value.
                    ls_sql = " update ";
                    ls_sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] ";
                    ls_sql += " set ";
                    ls_sql += "      noteid = ? ";
                    ls_sql += " where ";
                    ls_sql += "      noteid = ? ";

                    OleDbCommand cmd2 = new OleDbCommand(ls_sql, conn);

                    // Both parameters are named noteid, but position decides. The first fills the
                    // set clause with the new number, the second fills the where clause with
                    // old_bankaccount.
                    cmd2.Parameters.AddWithValue("noteid", dw_list.GetItemString(i, "bank_account_number").Trim());
                    cmd2.Parameters.AddWithValue("noteid", dw_list.GetItemString(i, "old_bankaccount").Trim());

                    cmd2.ExecuteNonQuery();
                    cmd2.Dispose();
                }
                else if (dw_list.GetItemString(i, "row_status") == "I")
                {
                    isUpdated = true;

                    // db_no is left out of the column list, so its value comes from the database
                    // and reaches the grid only through the reload below.
                    ls_sql += " insert into ";
                    ls_sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] ";
                    ls_sql += "      (bank_account_title, bank_name, bank_owner_sn, bank_account_number, bank_password, bank_id, bank_id_pw, b_code,  money_from, bank_type, data_order) ";
                    ls_sql += " values ";
                    ls_sql += "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ";

                    OleDbCommand cmd = new OleDbCommand(ls_sql, conn);

                    cmd.Parameters.AddWithValue("bank_account_title", dw_list.GetItemString(i, "bank_account_title").Trim());
                    cmd.Parameters.AddWithValue("bank_name", dw_list.GetItemString(i, "bank_name").Trim());
                    cmd.Parameters.AddWithValue("bank_owner_sn", dw_list.GetItemString(i, "bank_owner_sn").Trim());
                    cmd.Parameters.AddWithValue("bank_account_number", dw_list.GetItemString(i, "bank_account_number").Trim());
                    cmd.Parameters.AddWithValue("bank_password", FormBase.EncryptStringAES(dw_list.GetItemString(i, "bank_password").Trim(), FormBase.userID));
                    cmd.Parameters.AddWithValue("bank_id", dw_list.GetItemString(i, "bank_id").Trim());
                    cmd.Parameters.AddWithValue("bank_id_pw", FormBase.EncryptStringAES(dw_list.GetItemString(i, "bank_id_pw").Trim(), FormBase.userID));
                    cmd.Parameters.AddWithValue("b_code", dw_list.GetItemString(i, "b_code").Trim());
                    cmd.Parameters.AddWithValue("money_from", dw_list.GetItemString(i, "moneyfrom_code").Trim());
                    cmd.Parameters.AddWithValue("bank_type", dw_list.GetItemString(i, "bank_type").Trim());
                    cmd.Parameters.AddWithValue("data_order", dw_list.GetItemDouble(i, "data_order"));

                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }

                dw_list.SetItemString(i, "row_status", "N");
            }

            conn.Close();


            // Reloading picks up db_no for inserted rows, which later updates and deletes match
            // on, and refreshes old_bankaccount to the numbers now stored.
            if (isUpdated)
            {
                GetDatasFromDB();

                FormSaveNotice form = new FormSaveNotice("저장되었습니다.", false, false, 278);
                form.Show();
            }
        }

        /// <summary>
        /// checkBankCount must come first. It fills ii_bankCount, which GetDatasFromDB uses for
        /// padding, and the credentials SaveBankda sends. Its boolean result is not checked, so a
        /// failed check loads the stored rows with no padding beyond ii_bankCount's current value.
        /// The b_code and moneyfrom_code child lists are filled before the rows.
        /// </summary>
        private void FormBank_Load(object sender, System.EventArgs e)
        {
            checkBankCount();
            GetBusinessDatasForCombo();
            GetMoneyFromDatasForCombo();

            GetDatasFromDB();
            
        }

        /// <summary>
        /// Posts the user id and splits the reply at its first four '|' characters into five
        /// fields. For example, "u1|p1|200|x|3" gives is_bankdaID "u1", is_bankdaPW "p1", is_bankTo
        /// "200", is_bankPay "x" and is_bankCount "3". It returns false on fewer than four pipes,
        /// when getNowDate exceeds is_bankTo, or when the id or password is blank. ii_bankCount is
        /// converted from the count only on the true path.
        /// </summary>
        private bool checkBankCount()
        {
            WebResponse objResp = null;
            string postAddress = "http://vendor.example/NordeLor/getBDI.php";
            char[] cSplit = { '?', '=', '&' };
            byte[] arrPostData = null;
            int iValue = 0;
            int iStart = 0;
            string sHTMLSource = "";
            String postdata = "";
            postdata = "id=" + FormBase.userID;

            try
            {
                WebRequest req = WebRequest.Create(postAddress);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                StringBuilder sb = new StringBuilder();
                if (postdata != null)
                {

                    while (iStart < postdata.Length)
                    {
                        iValue = postdata.IndexOfAny(cSplit, iStart);
                        if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                        sb.Append(postdata.Substring(iStart, iValue - iStart));
                        sb.Append(postdata.Substring(iValue, 1));
                        iStart = iValue + 1;
                    }


                    arrPostData = Encoding.Default.GetBytes(sb.ToString());
                    req.ContentLength = arrPostData.Length;
                    Stream dataStream = req.GetRequestStream();
                    dataStream.Write(arrPostData, 0, arrPostData.Length);
                    dataStream.Close();
                }
                else
                {
                    req.ContentLength = 0;
                }
                objResp = req.GetResponse();
                Stream objReadStream = objResp.GetResponseStream();
                Encoding enc = System.Text.Encoding.Default;
                StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                sHTMLSource = objStreamReader.ReadToEnd();


            }
            catch (Exception)
            {
            }
            finally
            {
                if (objResp != null) objResp.Close();
            }



            // A failed request leaves sHTMLSource empty. IndexOf then returns -1, and each later
            // search starts at 0 and also finds nothing, so li_answer4 is -1 and the method
            // returns false.
            int li_answer1 = sHTMLSource.IndexOf("|");
            int li_answer2 = sHTMLSource.IndexOf("|", li_answer1 + 1);
            int li_answer3 = sHTMLSource.IndexOf("|", li_answer2 + 1);
            int li_answer4 = sHTMLSource.IndexOf("|", li_answer3 + 1);

            if (li_answer4 < 0)
            {
                return false;
            }

            // The fields are assigned before the date test, so an expired reply still leaves the
            // credentials in place for SaveBankda.
            is_bankdaID = sHTMLSource.Substring(0, li_answer1);
            is_bankdaPW = sHTMLSource.Substring(li_answer1 + 1, li_answer2 - li_answer1 - 1);
            is_bankTo = sHTMLSource.Substring(li_answer2 + 1, li_answer3 - li_answer2 - 1);
            is_bankPay = sHTMLSource.Substring(li_answer3 + 1, li_answer4 - li_answer3 - 1);
            is_bankCount = sHTMLSource.Substring(li_answer4 + 1);

            is_today = getNowDate();
            // Reset to 0 before the tests, so an expired or blank-credential reply pads nothing.
            ii_bankCount = 0;

            if (Convert.ToDouble(is_today) > Convert.ToDouble(is_bankTo) || is_bankdaID.Trim() == "" || is_bankdaPW.Trim() == "")
            {
                return false;
            }

            try
            {
                // A count that does not parse as an integer leaves ii_bankCount at 0.
                ii_bankCount = Convert.ToInt32(is_bankCount);
            }
            catch (Exception ce)
            {
                string ls_str = ce.Message;
            }

            return true;
        }

        //인터넷이 연결되어 있는지 확인
        private string getNowDate()
        {

            string Url = "http://www.vendor.example/LanrerelKindergarten/getNowDate.php";
            // Also the result when a request succeeds with an empty body, since no chunk is read
            // to replace it.
            string strCon = "internetOrServerCheck";
            char[] cSplit = { '?', '=', '&' };
            int iCnt = 0;

            while (iCnt < 3)
            {
                iCnt = iCnt + 1;

                try
                {
                    WebRequest objWebRequest = WebRequest.Create(Url);
                    objWebRequest.Method = "POST";
                    objWebRequest.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder sb = new StringBuilder();
                    // The request has no body, so ContentLength is 0 and no request stream is
                    // written.
                    objWebRequest.ContentLength = 0;

                    Stream objReadStream = objWebRequest.GetResponse().GetResponseStream();

                    Encoding enc = System.Text.Encoding.Default;
                    StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                    char[] readBuff = new char[256];
                    int count = objStreamReader.Read(readBuff, 0, 256);
                    // Reads in 256-character chunks and keeps only the latest chunk in strCon, so
                    // the whole body is returned only when it is at most 256 characters long.
                    while (count > 0)
                    {
                        strCon = new String(readBuff, 0, count);
                        count = objStreamReader.Read(readBuff, 0, 256);
                    }
                    // 99 ends the while loop after the first successful read.
                    iCnt = 99;

                }
                catch (Exception e)
                {
                    // The first two failures fall through to another attempt; only the third
                    // returns early.
                    if (iCnt == 3)
                    {
                        return "internetOrServerCheck";
                    }
                }
            }
            return strCon;
        }


        /// <summary>
        /// Fills the drop-down list of the b_code column from BusinessName as value/display pairs.
        /// InsertRow(0) appends, so the list keeps the b_code ascending order.
        /// </summary>
        private void GetBusinessDatasForCombo()
        {
            DataWindowChild child = dw_list.GetChild("b_code");

            int li_CreateRow = 0;

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            string ls_sql = "";

            ls_sql += " select ";
            ls_sql += "      b_code, b_name ";
            ls_sql += " from ";
            ls_sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BusinessName] ";
            ls_sql += " order by ";
            ls_sql += "      b_code asc ";

            OleDbCommand cmd = new OleDbCommand(ls_sql, conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            // The child is cleared only after ExecuteReader has returned, so a query that throws
            // there leaves the old list in place.
            child.Reset();

            try
            {
                while (dr.Read())
                {
                    li_CreateRow = child.InsertRow(0);
                    child.SetItemString(li_CreateRow, "value", dr.GetString(0));
                    child.SetItemString(li_CreateRow, "display", dr.GetString(1));
                }
            }
            catch (Exception ce)
            {
                string ls_connectError = ce.Message;
            }

            dr.Close();
            conn.Close();
        }


        /// <summary>
        /// Same pattern for the moneyfrom_code drop-down, read from MoneyFromTable and ordered by
        /// title rather than code.
        /// </summary>
        private void GetMoneyFromDatasForCombo()
        {
            DataWindowChild child = dw_list.GetChild("moneyfrom_code");

            int li_CreateRow = 0;

            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            string ls_sql = "";

            ls_sql += " select ";
            ls_sql += "      moneyfrom_code, moneyfrom_title ";
            ls_sql += " from ";
            ls_sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "MoneyFromTable] ";
            ls_sql += " order by ";
            ls_sql += "      moneyfrom_title asc ";

            OleDbCommand cmd = new OleDbCommand(ls_sql, conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            child.Reset();

            try
            {
                while (dr.Read())
                {
                    li_CreateRow = child.InsertRow(0);
                    child.SetItemString(li_CreateRow, "value", dr.GetString(0));
                    child.SetItemString(li_CreateRow, "display", dr.GetString(1));
                }
            }
            catch (Exception ce)
            {
                string ls_connectError = ce.Message;
            }

            dr.Close();
            conn.Close();
        }

        private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            if (dw_list.GetItemString(e.RowNumber, "row_status") == "N")
            {
                dw_list.SetItemString(e.RowNumber, "row_status", "U");
            }
        }

        /// <summary>
        /// Only the b_delete button acts. The row check skips clicks whose RowNumber is outside 1
        /// to RowCount.
        /// </summary>
        private void dw_list_ButtonClicked(object sender, Sybase.DataWindow.ButtonClickedEventArgs e)
        {
            if (dw_list.ObjectUnderMouse.Gob.Name == "b_delete")
            {
                int li_Row = dw_list.ObjectUnderMouse.RowNumber;
                if (li_Row < 1 || li_Row > dw_list.RowCount)	//RowCount 특정 DataWindow의 행수
                {
                    return;
                }

                deleteBank(li_Row);
            }
        }

        private bool deleteBank(int listIndex)
        {
            string ls_bankname = dw_list.GetItemString(listIndex, "bank_name");
            string ls_banknumber = dw_list.GetItemString(listIndex, "bank_account_number");

            if (MessageBox.Show("정말로 " + "[" + ls_bankname + " " + ls_banknumber + "] 통장의 뱅크다 계약을 해지하시겠습니까?", "계좌 해지 확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            //=====뱅크 테이블 행 삭제 시작=================================================
            string ls_sql = "";

            // The table row is deleted before any remote step, and the early returns below do not
            // restore it.
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();

            ls_sql = " delete from ";
            ls_sql += "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] ";
            ls_sql += "\twhere ";
            ls_sql += "\t\tdb_no = ? ";

            try
            {
                OleDbCommand cmd = new OleDbCommand(ls_sql, conn);
                cmd.Parameters.AddWithValue("db_no", dw_list.GetItemDouble(listIndex, "db_no"));
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception ce)
            {
                // A failed delete shows its message, and the method still goes on to the remote
                // steps.
                MessageBox.Show(ce.Message);
            }

            conn.Close();
            //=====뱅크 테이블 행 삭제 끝=================================================

            string strLine2 = FormBase.userID;

            // strLine2 holds FormBase.userID here; it is sent to the lookup endpoint as id and to
            // the login as user_email.
            if (strLine2.Trim() == "")
            {
                MessageBox.Show("정품 등록이 되어있지 않습니다.");
                return false;
            }

            //=====뱅크다 계정 정보 시작=================================================

            WebResponse objResp = null;
            string postAddress = "http://vendor.example/NordeLor/getBDI.php";
            char[] cSplit = { '?', '=', '&' };
            byte[] arrPostData = null;
            int iValue = 0;
            int iStart = 0;
            string sHTMLSource = "";
            String postdata = "";
            // Looks up the number stored at the last load, not any unsaved edit of
            // bank_account_number.
            postdata = "id=" + strLine2 + "&bankAccount=" + dw_list.GetItemString(listIndex, "old_bankaccount").Trim();


            ////요청 응답 처리
            try
            {
                WebRequest req = WebRequest.Create(postAddress);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                StringBuilder sb = new StringBuilder();
                if (postdata != null)
                {

                    while (iStart < postdata.Length)
                    {
                        iValue = postdata.IndexOfAny(cSplit, iStart);
                        if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                        sb.Append(postdata.Substring(iStart, iValue - iStart));
                        sb.Append(postdata.Substring(iValue, 1));
                        iStart = iValue + 1;
                    }


                    arrPostData = Encoding.Default.GetBytes(sb.ToString());
                    req.ContentLength = arrPostData.Length;
                    Stream dataStream = req.GetRequestStream();
                    dataStream.Write(arrPostData, 0, arrPostData.Length);
                    dataStream.Close();
                }
                else
                {
                    req.ContentLength = 0;
                }
                objResp = req.GetResponse();
                Stream objReadStream = objResp.GetResponseStream();
                Encoding enc = System.Text.Encoding.Default;
                StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                sHTMLSource = objStreamReader.ReadToEnd();


            }
            catch (Exception)
            {
            }
            finally
            {
                if (objResp != null) objResp.Close();
            }



            // Expects at least three pipes. For example, "u|p|200|x" gives strLine "u", strLine1
            // "p", strLine4 "200" and strLine5 "x". An empty or shorter reply shows a message and
            // returns false.
            int li_answer1 = sHTMLSource.IndexOf("|");
            int li_answer2 = sHTMLSource.IndexOf("|", li_answer1 + 1);
            int li_answer3 = sHTMLSource.IndexOf("|", li_answer2 + 1);
            string strLine = "";
            string strLine1 = "";
            string strLine4 = "";
            string strLine5 = "";

            if (li_answer2 < 0 || li_answer3 < 0)
            {
                MessageBox.Show("계좌 정보를 가져오지 못했습니다.");
                return false;
            }

            strLine = sHTMLSource.Substring(0, li_answer1);
            strLine1 = sHTMLSource.Substring(li_answer1 + 1, li_answer2 - li_answer1 - 1);
            strLine4 = sHTMLSource.Substring(li_answer2 + 1, li_answer3 - li_answer2 - 1);
            strLine5 = sHTMLSource.Substring(li_answer3 + 1);

            // Same numeric limit test as in SaveBankda, using the third field of this reply.
            if (Convert.ToDouble(getNowDate()) > Convert.ToDouble(strLine4))
            {
                MessageBox.Show("은행 거래를 가져오는 서비스인 계좌 통합 서비스는 신청되지 않은 상태입니다.\r\n\r\n" + "고객 센터로 신청 후 사용 가능합니다.");
                return false;
            }



            //뱅크다 로긴 시작
            objResp = null;
            postAddress = "https://ssl.bankda.com/partnership/user/user_join_prs.php";
            arrPostData = null;
            iValue = 0;
            iStart = 0;
            sHTMLSource = "";
            postdata = "directAccess=y&service_type=entry&partner_id=PARTNER_ID&partner_name=예시회사&user_id=" + strLine + "&user_pw=" + strLine1 + "&user_name=" + FormBase.userName + "&user_tel=1&user_email=" + strLine2 + "&accea=1";

            try
            {
                WebRequest req = WebRequest.Create(postAddress);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                StringBuilder sb = new StringBuilder();
                if (postdata != null)
                {

                    while (iStart < postdata.Length)
                    {
                        iValue = postdata.IndexOfAny(cSplit, iStart);
                        if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                        sb.Append(postdata.Substring(iStart, iValue - iStart));
                        sb.Append(postdata.Substring(iValue, 1));
                        iStart = iValue + 1;
                    }


                    arrPostData = Encoding.Default.GetBytes(sb.ToString());
                    req.ContentLength = arrPostData.Length;
                    Stream dataStream = req.GetRequestStream();
                    dataStream.Write(arrPostData, 0, arrPostData.Length);
                    dataStream.Close();
                }
                else
                {
                    req.ContentLength = 0;
                }
                objResp = req.GetResponse();
                Stream objReadStream = objResp.GetResponseStream();
                Encoding enc = System.Text.Encoding.Default;
                StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                sHTMLSource = objStreamReader.ReadToEnd();


            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message,"체크" );
            }
            finally
            {
                if (objResp != null) objResp.Close();
            }

            // The remote delete of old_bankaccount below is posted only inside this branch, after
            // a login reply other than "ok". The replies of the edit and the delete are not
            // checked.
            if (sHTMLSource.Trim() != "ok")
            {
                //뱅크다 비번 바꾸기
                objResp = null;
                postAddress = "https://ssl.bankda.com/partnership/user/user_info_edit.php";
                arrPostData = null;
                iValue = 0;
                iStart = 0;
                sHTMLSource = "";
                postdata = "service_type=entry&partner_id=PARTNER_ID&user_id=" + strLine + "&user_pw=" + strLine1 + "&user_pw_new=" + strLine1 + "&user_name=" + FormBase.userName + "&user_tel=2&user_email=" + strLine2;

                try
                {
                    WebRequest req = WebRequest.Create(postAddress);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder sb = new StringBuilder();
                    if (postdata != null)
                    {

                        while (iStart < postdata.Length)
                        {
                            iValue = postdata.IndexOfAny(cSplit, iStart);
                            if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                            sb.Append(postdata.Substring(iStart, iValue - iStart));
                            sb.Append(postdata.Substring(iValue, 1));
                            iStart = iValue + 1;
                        }


                        arrPostData = Encoding.Default.GetBytes(sb.ToString());
                        req.ContentLength = arrPostData.Length;
                        Stream dataStream = req.GetRequestStream();
                        dataStream.Write(arrPostData, 0, arrPostData.Length);
                        dataStream.Close();
                    }
                    else
                    {
                        req.ContentLength = 0;
                    }
                    objResp = req.GetResponse();
                    Stream objReadStream = objResp.GetResponseStream();
                    Encoding enc = System.Text.Encoding.Default;
                    StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                    sHTMLSource = objStreamReader.ReadToEnd();


                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message,"체크" );
                }
                finally
                {
                    if (objResp != null) objResp.Close();
                }

                //기존것 없애기
                objResp = null;
                postAddress = "https://ssl.bankda.com/partnership/user/account_del.php";
                arrPostData = null;
                iValue = 0;
                iStart = 0;
                sHTMLSource = "";
                postdata = "directAccess=y&service_type=entry&partner_id=PARTNER_ID&user_id=" + strLine + "&user_pw=" + strLine1 + "&Command=update&bkacctno=" + dw_list.GetItemString(listIndex, "old_bankaccount").Trim();

                try
                {
                    WebRequest req = WebRequest.Create(postAddress);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder sb = new StringBuilder();
                    if (postdata != null)
                    {

                        while (iStart < postdata.Length)
                        {
                            iValue = postdata.IndexOfAny(cSplit, iStart);
                            if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                            sb.Append(postdata.Substring(iStart, iValue - iStart));
                            sb.Append(postdata.Substring(iValue, 1));
                            iStart = iValue + 1;
                        }


                        arrPostData = Encoding.Default.GetBytes(sb.ToString());
                        req.ContentLength = arrPostData.Length;
                        Stream dataStream = req.GetRequestStream();
                        dataStream.Write(arrPostData, 0, arrPostData.Length);
                        dataStream.Close();
                    }
                    else
                    {
                        req.ContentLength = 0;
                    }
                    objResp = req.GetResponse();
                    Stream objReadStream = objResp.GetResponseStream();
                    Encoding enc = System.Text.Encoding.Default;
                    StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                    sHTMLSource = objStreamReader.ReadToEnd();



                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message,"체크" );
                }
                finally
                {
                    if (objResp != null) objResp.Close();
                }

            }

            //=====뱅크다 계정 정보 끝=================================================

            dw_list.SetItemDouble(listIndex, "db_no", 0);
            dw_list.SetItemString(listIndex, "row_status", "I");
            dw_list.SetItemString(listIndex, "bank_account_number", "");
            dw_list.SetItemString(listIndex, "bank_password", "");
            dw_list.SetItemString(listIndex, "bank_owner_sn", "");
            dw_list.SetItemString(listIndex, "bank_id", "");
            dw_list.SetItemString(listIndex, "bank_id_pw", "");
            dw_list.SetItemString(listIndex, "bank_name", "");
            dw_list.SetItemString(listIndex, "old_bankaccount", "");

            // The notice appears whatever the remote replies were, once the lookup and limit
            // checks have passed.
            FormSaveNotice form = new FormSaveNotice("계좌 해지되었습니다.", false, false, 278);
            form.Show();

            return true;
        }

        private void buttonStatus_Click(object sender, System.EventArgs e)
        {
            CheckBankdaStatus();
        }

        /// <summary>
        /// Builds one message with the remote registration status of every row whose db_no is at
        /// least 1. Each reply is parsed as XML, and the act_status attribute of the root's first
        /// child is shown. An empty value and "Good" are replaced by fixed labels, and any "ERROR
        /// :" text is removed. If no row was queried, the whole message is replaced by a single
        /// notice.
        /// </summary>
        private void CheckBankdaStatus()
        {
            string strStatus = "";
            bool isExist = false;

            strStatus = "계좌 등록 상태입니다.\r\n";

            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                // Rows never written to the table have no db_no of 1 or more and are left out.
                if (dw_list.GetItemDouble(i, "db_no") >= 1)
                {
                    string ls_status = GetBankdaStatus(dw_list.GetItemString(i, "bank_account_number"));

                    // "-1" comes back only for numbers shorter than six characters. Such rows are
                    // still listed, with "-1" as their status, but do not set isExist.
                    if (ls_status != "-1")
                    {
                        isExist = true;

                        XmlDocument document = new XmlDocument();
                        try
                        {

                            // An empty reply from a failed request makes LoadXml throw, and so
                            // does a first child without act_status when .Value is read on the
                            // null attribute. Either way the row shows the fixed failure text.
                            document.LoadXml(ls_status);
                            ls_status = document.DocumentElement.FirstChild.Attributes["act_status"].Value;
                        }
                        catch (Exception ce)
                        {
                            ls_status = "상태 확인 실패";
                        }

                        if (ls_status.Trim() == "")
                        {
                            ls_status = "계좌 등록중";
                        }
                        else if (ls_status.Trim() == "Good")
                        {
                            ls_status = "정상 등록";
                        }

                        ls_status = ls_status.Replace("ERROR :", "");
                    }

                    strStatus += "\r\n\r\n" + dw_list.GetItemString(i, "bank_account_number") + " 계좌 : " + ls_status;
                }
            }

            strStatus += "\r\n\r\n";
            

            // isExist is true only when at least one row was actually sent to GetBankdaStatus.
            if (!isExist)
            {
                strStatus = "온라인으로 입출금 자료를 가져오기 위해 등록된 계좌가 없습니다.";
            }


            MessageBox.Show(strStatus);
        }

        /// <summary>
        /// Posts the account number to the partner status endpoint and returns the raw reply, or ""
        /// when the request fails. Numbers shorter than six characters return "-1" without any
        /// request.
        /// </summary>
        private string GetBankdaStatus(string as_bankNo)
        {
            if (as_bankNo.Length < 6)
            {
                return "-1";
            }

            WebResponse objResp = null;
            string postAddress = "https://ssl.bankda.com/partnership/partner/account_info_xml.php";
            char[] cSplit = { '?', '=', '&' };
            byte[] arrPostData = null;
            int iValue = 0;
            int iStart = 0;
            string sHTMLSource = "";
            String postdata = "";
            postdata = "directAccess=y&service_type=entry&partner_id=PARTNER_ID&partner_pw=PARTNER_PASSWORD&bkacctno=" + as_bankNo;


            ////요청 응답 처리
            try
            {
                WebRequest req = WebRequest.Create(postAddress);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                StringBuilder sb = new StringBuilder();
                if (postdata != null)
                {

                    while (iStart < postdata.Length)
                    {
                        iValue = postdata.IndexOfAny(cSplit, iStart);
                        if (iValue == -1) { sb.Append(postdata.Substring(iStart, postdata.Length - iStart)); break; }
                        sb.Append(postdata.Substring(iStart, iValue - iStart));
                        sb.Append(postdata.Substring(iValue, 1));
                        iStart = iValue + 1;
                    }


                    arrPostData = Encoding.Default.GetBytes(sb.ToString());
                    req.ContentLength = arrPostData.Length;
                    Stream dataStream = req.GetRequestStream();
                    dataStream.Write(arrPostData, 0, arrPostData.Length);
                    dataStream.Close();
                }
                else
                {
                    req.ContentLength = 0;
                }
                objResp = req.GetResponse();
                Stream objReadStream = objResp.GetResponseStream();
                Encoding enc = System.Text.Encoding.Default;
                StreamReader objStreamReader = new StreamReader(objReadStream, enc);
                sHTMLSource = objStreamReader.ReadToEnd();
            }
            catch (Exception ee)
            {
            }
            finally
            {
                if (objResp != null) objResp.Close();
            }

            return sHTMLSource;
        }

        /// <summary>
        /// Opens the registration help form modally.
        /// </summary>
        private void buttonAboutBank_Click(object sender, System.EventArgs e)
        {
            FormHowToRegisterBank form = new FormHowToRegisterBank();
            form.ShowDialog();
        }

        /// <summary>
        /// Adds no row. Online rows come only from the padding in GetDatasFromDB up to
        /// ii_bankCount, so this button just shows a notice.
        /// </summary>
        private void buttonAddBankda_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("온라인 계좌는 계약시 개수가 설정됩니다. 개수 조정을 원하시면 고객센터로 문의주십시오.");
        }

        /// <summary>
        /// Appends an excel row with the next display order, e.g. a largest data_order of 5 gives
        /// 6. It is stored only by the next save, and SaveBankda skips remote registration for it.
        /// </summary>
        private void buttonAddExcel_Click(object sender, System.EventArgs e)
        {
            //데이타 윈도우에 열에서 마지막번호 가져옴 표시 순서 번호!
            int li_order = 0;
            for (int i = 1; i < dw_list.RowCount + 1; i++)
            {
                if (int.Parse(dw_list.GetItemDouble(i, "data_order").ToString()) > li_order)
                {
                    li_order = int.Parse(dw_list.GetItemDouble(i, "data_order").ToString());
                }
            }

            li_order = li_order + 1;


            int li_row = dw_list.InsertRow(0);
            dw_list.SetItemString(li_row, "bank_type", "excel");
            dw_list.SetItemString(li_row, "row_status", "I");
            dw_list.SetItemDouble(li_row, "data_order", li_order);
        }

        private void dw_list_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts a drag only when the press lands on the p_move object, remembering its row. The
        /// cursor is loaded from move.cur in the startup folder.
        /// </summary>
        private void dw_list_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (dw_list.ObjectUnderMouse.Gob.Name == "p_move")
            {
                moveIconStart = true;
                moveStartRow = dw_list.ObjectUnderMouse.RowNumber;

                //마우스 커서 변경
                Cursor.Current = new Cursor(Application.StartupPath + "\\move.cur");
            }
        }

        /// <summary>
        /// Moving the pointer out of the grid cancels a pending drag, so a later MouseUp does not
        /// move rows.
        /// </summary>
        private void dw_list_MouseLeave(object sender, System.EventArgs e)
        {
            moveStartRow = 0;
            moveIconStart = false;
        }

        /// <summary>
        /// Losing focus cancels a pending drag in the same way.
        /// </summary>
        private void dw_list_Leave(object sender, System.EventArgs e)
        {
            moveStartRow = 0;
            moveIconStart = false;
        }

        /// <summary>
        /// Moves the dragged row to the drop row and renumbers data_order from there down. Moving
        /// up, e.g. row 4 onto row 2 with orders 1 to 5: the row takes order 2 and goes before row
        /// 2, and rows 3 to 5 get 3, 4 and 5. Moving down, e.g. row 2 onto row 4: it goes before
        /// row 5 and lands at 4. The loop from row 4 gives it 5 and the last row 6, while the rows
        /// now at 2 and 3 keep 3 and 4.
        /// </summary>
        private void dw_list_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (moveIconStart)
            {
                int li_start = moveStartRow;
                // The drop row is read at release and is 0 outside any row, which the check below
                // skips.
                int li_end = dw_list.ObjectUnderMouse.RowNumber;

                moveStartRow = 0;
                moveIconStart = false;



                if (li_start > 0 && li_end > 0 && li_start != li_end)
                {
                    int li_order = (int)dw_list.GetItemDouble(li_end, "data_order");
                    dw_list.SetItemDouble(li_start, "data_order", li_order);
                    // Every renumbered N row becomes U so the new order is written by the save.
                    if (dw_list.GetItemString(li_start, "row_status") == "N")
                    {
                        dw_list.SetItemString(li_start, "row_status", "U");
                    }

                    if (li_start > li_end)
                    {
                        dw_list.RowsMove(li_start, li_start, DataBuffer.Primary, dw_list, li_end, DataBuffer.Primary);

                        for (int i = li_end + 1; i <= dw_list.RowCount; i++)
                        {
                            li_order += 1;
                            dw_list.SetItemDouble(i, "data_order", li_order);
                            if (dw_list.GetItemString(i, "row_status") == "N")
                            {
                                dw_list.SetItemString(i, "row_status", "U");
                            }
                        }
                    }
                    else
                    {
                        dw_list.RowsMove(li_start, li_start, DataBuffer.Primary, dw_list, li_end + 1, DataBuffer.Primary);

                        for (int i = li_end; i <= dw_list.RowCount; i++)
                        {
                            li_order += 1;
                            dw_list.SetItemDouble(i, "data_order", li_order);
                            if (dw_list.GetItemString(i, "row_status") == "N")
                            {
                                dw_list.SetItemString(i, "row_status", "U");
                            }
                        }
                    }

                    // Saves at once, so a reorder runs full validation and SaveBankda's remote
                    // posts for every renumbered row. A validation failure leaves the new order in
                    // the grid unsaved.
                    SaveDatasInDB();
                }
            }
        }

        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true; the base Form then
            // releases the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager _savedState = new System.ComponentModel.ComponentResourceManager(typeof(FormBank));
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonAddBankda = new System.Windows.Forms.Button();
            this.buttonAddExcel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonAboutBank = new System.Windows.Forms.Button();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panelTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonAddBankda);
            this.panelTop.Controls.Add(this.buttonAddExcel);
            this.panelTop.Controls.Add(this.groupBox1);
            this.panelTop.Controls.Add(this.buttonAboutBank);
            this.panelTop.Controls.Add(this.buttonStatus);
            this.panelTop.Controls.Add(this.buttonSave);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1167, 102);
            this.panelTop.TabIndex = 2;
            // 
            // buttonAddBankda
            // 
            this.buttonAddBankda.Location = new System.Drawing.Point(521, 22);
            this.buttonAddBankda.Name = "buttonAddBankda";
            this.buttonAddBankda.Size = new System.Drawing.Size(180, 28);
            this.buttonAddBankda.TabIndex = 9;
            this.buttonAddBankda.Text = "온라인, 엑셀 겸용 계좌 등록";
            this.buttonAddBankda.UseVisualStyleBackColor = true;
            this.buttonAddBankda.Click += new System.EventHandler(this.buttonAddBankda_Click);
            // 
            // buttonAddExcel
            // 
            this.buttonAddExcel.Location = new System.Drawing.Point(521, 56);
            this.buttonAddExcel.Name = "buttonAddExcel";
            this.buttonAddExcel.Size = new System.Drawing.Size(180, 28);
            this.buttonAddExcel.TabIndex = 8;
            this.buttonAddExcel.Text = " 엑셀 전용 계좌 등록";
            this.buttonAddExcel.UseVisualStyleBackColor = true;
            this.buttonAddExcel.Click += new System.EventHandler(this.buttonAddExcel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(18, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(483, 70);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " 안내 ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "암호는 암호화되어 저장됩니다.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(358, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "계좌 용도와 계좌 번호는 W4C 의 정보와 반드시 일치해야 합니다.";
            // 
            // buttonAboutBank
            // 
            this.buttonAboutBank.Location = new System.Drawing.Point(905, 56);
            this.buttonAboutBank.Name = "buttonAboutBank";
            this.buttonAboutBank.Size = new System.Drawing.Size(100, 28);
            this.buttonAboutBank.TabIndex = 5;
            this.buttonAboutBank.Text = "은행 신청 방법";
            this.buttonAboutBank.UseVisualStyleBackColor = true;
            this.buttonAboutBank.Click += new System.EventHandler(this.buttonAboutBank_Click);
            // 
            // buttonStatus
            // 
            this.buttonStatus.Location = new System.Drawing.Point(905, 22);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(100, 28);
            this.buttonStatus.TabIndex = 4;
            this.buttonStatus.Text = "등록 상태";
            this.buttonStatus.UseVisualStyleBackColor = true;
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(1015, 22);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 61);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(_savedState.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "";
            this.dw_list.Location = new System.Drawing.Point(0, 102);
            this.dw_list.Name = "dw_list";
            this.dw_list.Size = new System.Drawing.Size(1167, 348);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.ButtonClicked += new Sybase.DataWindow.ButtonClickedEventHandler(this.dw_list_ButtonClicked);
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            this.dw_list.Leave += new System.EventHandler(this.dw_list_Leave);
            this.dw_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseDown);
            this.dw_list.MouseLeave += new System.EventHandler(this.dw_list_MouseLeave);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            // 
            // FormBank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1167, 450);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panelTop);
            this.Name = "FormBank";
            this.Text = "은행 계좌";
            this.Load += new System.EventHandler(this.FormBank_Load);
            this.panelTop.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
