/*
 * Fetches per-manager lists from a web server and builds the SSIS report grid from them. Every
 * request helper posts a form body that starts with FormBase.managerID. Each helper returns the
 * whole response body, or "" when any step of the request throws. LostReportSSIS parses the
 * '#n>'-delimited member records from requestList and filters them by the contract combo. It then
 * fills status columns in dw_reportSSIS from UploadStatusTable rows read through oleDbConnection1.
 * updateDataEM goes the other way and posts one dw_list2 row back to the server.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using Sybase.DataWindow;
using Microsoft.Win32;
using System.DirectoryServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.OleDb;
using System.Timers;
using ytgb;
using nordelor.Models;
using nordelor.Types;
using nordelor.Classes;
using System.Linq;

namespace nordelor
{
	public partial class FormPersonInChargeMode : System.Windows.Forms.Form
	{
        /// <summary>
        /// Returns the edit-done data for the calendar month before the current one, or "" on any
        /// failure. It updates labelEditDoneGuide before any network call, so the label shows that
        /// year and month even when the request fails.
        /// </summary>
        private string GetUserEditDoneData()
        {
            int li_year = DateTime.Now.Year;
            // Subtracting one gives the previous month, so a run in January yields 0, which is
            // corrected just below.
            int li_month = DateTime.Now.Month - 1;
            
            // Month 0 wraps to December of the year before. For example, a run in January of year
            // Y posts year=Y-1 and month=12.
            if (li_month == 0)
            {
                li_year = li_year - 1;
                li_month = 12;
            }

            // The label text holds the same year and month values that are posted below, so what
            // the user reads matches what the server is asked for.
            this.labelEditDoneGuide.Text = "(" +
                                            li_year.ToString() +
                                            " 년 " +
                                            li_month.ToString() +
                                            " 월 기준 현금 출납부 자료)";

            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getUserEditDoneList.php";
            // The delimiters at which the copy loop below splits the form body.
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            // Stays "" unless ReadToEnd finishes inside the try, so callers receive "" for every
            // kind of failure.
            string mOutMessage = "";


            // The integers are appended with their default formatting. For example, month 12
            // becomes "&month=12", with no zero padding.
            string mPostMessage = "personinchargecode=" + FormBase.managerID +
                    "&year=" + li_year +
                    "&month=" + li_month;

            // Only status combo index 1 adds dataType=2. Every other index sends the request
            // without that key.
            if (this.comboBoxEditDoneStatus.SelectedIndex == 1)
            {
                mPostMessage = mPostMessage + "&dataType=2";
            }

            try
            {
                // For an http URL, WebRequest.Create returns an HTTP request object whose method
                // and content type are set before any body is written.
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                // Walks the body one delimiter at a time. At each '?', '=' or '&' it appends the
                // text before it and then the delimiter, and resumes after it. When IndexOfAny
                // finds no more delimiters, the tail is appended. Trace: "a=1&b=2" appends "a",
                // "=", "1", "&", "b", "=", "2", so sb ends up holding the same text as
                // mPostMessage.
                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    // ContentLength is assigned before the request stream is opened because HTTP
                    // requests do not accept a new length once writing has begun.
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                // GetResponse throws a WebException for error statuses and unreachable hosts. The
                // empty catch swallows it, and the method returns "".
                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                // The platform default encoding is used both to encode the body and to decode the
                // reply, so the server must use the same character set for non-ASCII text.
                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the response in finally releases the connection on success and after a
                // swallowed exception alike.
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }

        /// <summary>
        /// Rebuilds dw_reportSSIS in two passes. First it adds one row per member record from
        /// requestList that passes the contract filter. Then it annotates those rows with
        /// UploadStatusTable entries for the manager and the chosen period. The month combo and the
        /// detail radio button pick which of three column layouts is shown and which query branch
        /// runs.
        /// </summary>
        private void LostReportSSIS()
        {
            // Each record in this text is a user id, then 22 fields each introduced by the markers
            // "#1>" through "#22>", and a closing ';'. An empty reply makes the IndexOf below
            // return -1, so no rows are added.
            String plStr = requestList(false);
            int v_pos = 0;
            int v_lastPos = 0;

            int v_pos1 = plStr.IndexOf(@"#1>");

            string v_userid = "";
            string v_username = "";
            string v_status = "";
            string v_receiptTo = "";
            string v_recent = "";

            // Year combo index 0 maps to 2005. The month index is used unshifted, and index 0
            // selects the whole-year layout further down.
            int li_getSearchYear = this.comboBoxYearReport.SelectedIndex + 2005;
            int li_getSearchMonth = this.comboBoxMonthReport.SelectedIndex;

            int ll_found = 0;

            // The grid is cleared and redraw is turned off while rows are inserted. ib_retreive
            // stays true until the end of the method, after redraw is turned back on.
            this.dw_reportSSIS.Reset();
            this.dw_reportSSIS.SetRedrawOff();
            this.ib_retreive = true;

            
            while (v_pos1 > -1)
            {
                // The user id runs from the record start up to "#1>". For example, in
                // "u1#1>Kim#2>..." the first pass has v_pos=0 and v_pos1=2, which yields "u1". On
                // later records v_lastPos equals v_pos, so the length is still the id length.
                v_userid = plStr.Substring(v_pos, v_pos1 - v_lastPos);
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#2>", v_lastPos + 1);


                // Each following field starts three characters past the previous marker, which
                // skips the marker itself. In "#1>Kim#2>" this extracts "Kim".
                v_username = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#3>", v_lastPos + 1);

                string v_s1 = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#4>", v_lastPos + 1);

                string v_s2 = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#5>", v_lastPos + 1);

                string v_s3 = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#6>", v_lastPos + 1);

                string v_s4 = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);
          
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#7>", v_lastPos + 1);

                string v_s5 = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);
      
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#8>", v_lastPos + 1);

                string v_s6 = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#9>", v_lastPos + 1);

                string v_s7 = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);
                v_lastPos = v_pos1;

                v_pos1 = plStr.IndexOf(@"#10>", v_lastPos + 1);

                // The status field opens with the three-character "#9>" marker, so the offset is
                // still 3 even though it ends at "#10>".
                v_status = plStr.Substring(v_lastPos + 3, v_pos1 - v_lastPos - 3);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#11>", v_lastPos + 1);

                // From here on, every opening marker has two digits and is four characters long,
                // so the offsets change to 4.
                string v_s8 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#12>", v_lastPos + 1);

                string v_s9 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);
    
                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#13>", v_lastPos + 1);

                string v_s10 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#14>", v_lastPos + 1);

                // The receipt flag lies between "#13>" and "#14>". It is compared against a fixed
                // value after the record is parsed.
                v_receiptTo = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#15>", v_lastPos + 1);

                string v_s11 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#16>", v_lastPos + 1);

                // The most-recent field lies between "#15>" and "#16>" and is stored in the
                // rrecent column.
                v_recent = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#17>", v_lastPos + 1);

                string v_s12 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#18>", v_lastPos + 1);

                string v_s13 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#19>", v_lastPos + 1);

                string v_s14 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#20>", v_lastPos + 1);

                string v_s15 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#21>", v_lastPos + 1);

                string v_s16 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                v_pos1 = plStr.IndexOf(@"#22>", v_lastPos + 1);

                string v_s17 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);

                v_lastPos = v_pos1;
                // The last field ends at the record's ';'. The search starts inside the "#22>"
                // marker, at its '>', which cannot match ';'.
                v_pos1 = plStr.IndexOf(@";", v_lastPos + 3);

                string v_s18 = plStr.Substring(v_lastPos + 4, v_pos1 - v_lastPos - 4);


                // The next record starts right after ';'. When that ';' is the final character,
                // v_lastPos equals the string length, and the loop ends.
                v_pos = v_pos1 + 1;
                v_lastPos = v_pos;
                try
                {
                    if (v_lastPos == plStr.Length)
                    {
                        v_pos1 = -1;
                    }
                    else
                    {
                        // The search for the next "#1>" starts one character past the record
                        // start, because the user id precedes the marker.
                        v_pos1 = plStr.IndexOf(@"#1>", v_lastPos + 1);
                    }
                }
                catch (Exception ex)
                {
                    // If the search for the next record throws, a message asking the user to
                    // contact support is shown and the loop is set to stop. The record already
                    // parsed still goes through the filter and insertion below.
                    MessageBox.Show("고객센터로 문의주십시오");
                    v_pos1 = -1;
                }


                // updateDataEM sends "21000101" when use_receipt is "Y". Contract combo index 2
                // hides those records, and index 1 hides all the others. Any other index keeps
                // every record.
                if (v_receiptTo == "21000101")
                {
                    if (this.comboBoxContract.SelectedIndex == 2)
                    {
                        continue;
                    }
                }
                else
                {

                    if (this.comboBoxContract.SelectedIndex == 1)
                    {
                        continue;
                    }
                }
    

                // InsertRow(0) appends a row at the end and returns its row number. sn receives a
                // copy of the user id and serves as the lookup key in both query branches below.
                ll_found = this.dw_reportSSIS.InsertRow(0);
                this.dw_reportSSIS.SetItemString(ll_found, "userid", v_userid);
                this.dw_reportSSIS.SetItemString(ll_found, "username", v_username);
                this.dw_reportSSIS.SetItemString(ll_found, "nowStatus", v_status);
                this.dw_reportSSIS.SetItemString(ll_found, "sn", v_userid);

                this.dw_reportSSIS.SetItemString(ll_found, "rrecent", v_recent);

            }


            // The layout is 1 for a single month and 2 when the month index is 0. It is 3 when the
            // detail radio button is checked, which wins over the whole-year choice because it is
            // tested last.
            int liSelectedIndex = 1;

            if(li_getSearchMonth == 0)
            {
                liSelectedIndex = 2;
            }
    
            if(this.radioButtonReportSSIS_detail.Checked == true)
            {
                liSelectedIndex = 3;
            }
    
            // Each layout shows a different set of columns. The month view shows the approval,
            // resolution and pdf results; the year view shows the pdf and budget results; the
            // detail view shows only the creation time and report detail.
            if(liSelectedIndex == 1)
            {
                this.dw_reportSSIS.Modify("created_datetime.visible = '0'");
                this.dw_reportSSIS.Modify("approval_result.visible = '1'");
                this.dw_reportSSIS.Modify("resolution_result.visible = '1'");
                this.dw_reportSSIS.Modify("pdf_result.visible = '1'");
                this.dw_reportSSIS.Modify("budget_result.visible = '0'");
                this.dw_reportSSIS.Modify("report_detail.visible = '0'");
            }
            else if(liSelectedIndex == 2)
            {
                this.dw_reportSSIS.Modify("created_datetime.visible = '0'");
                this.dw_reportSSIS.Modify("approval_result.visible = '0'");
                this.dw_reportSSIS.Modify("resolution_result.visible = '0'");
                this.dw_reportSSIS.Modify("pdf_result.visible = '1'");
                this.dw_reportSSIS.Modify("budget_result.visible = '1'");
                this.dw_reportSSIS.Modify("report_detail.visible = '0'");
            }
            else if(liSelectedIndex == 3)
            {
                this.dw_reportSSIS.Modify("created_datetime.visible = '1'");
                this.dw_reportSSIS.Modify("approval_result.visible = '0'");
                this.dw_reportSSIS.Modify("resolution_result.visible = '0'");
                this.dw_reportSSIS.Modify("pdf_result.visible = '0'");
                this.dw_reportSSIS.Modify("budget_result.visible = '0'");
                this.dw_reportSSIS.Modify("report_detail.visible = '1'");
            }    
    
            // Single-digit months get a leading zero. For example, year index 15 with month index
            // 3 gives "2020.03", and month index 11 gives "2020.11".
            string v_searchDate = li_getSearchYear.ToString() + "." + li_getSearchMonth.ToString();
            if (li_getSearchMonth < 10)
            {
                v_searchDate = li_getSearchYear.ToString() + ".0" + li_getSearchMonth.ToString();
            }

            string v_yearMonth = v_searchDate;
            // For the whole-year choice, the query matches year_month against the four-digit year
            // alone, for example "2020", instead of the padded "2020.00" built above.
            if (li_getSearchMonth == 0)
            {
                v_yearMonth = li_getSearchYear.ToString();
            }

            // The connection is opened only if it is closed. It is closed again after whichever
            // branch runs.
            if (oleDbConnection1.State == System.Data.ConnectionState.Closed)
                oleDbConnection1.Open();

    
            // The detail branch lists every upload entry for the period, newest db_no first, as
            // separate rows under each user.
            if(liSelectedIndex == 3)
            {
                string v_sql = "";
                v_sql = v_sql +" select ";
                v_sql = v_sql +"      db_no, created_datetime, user_id, send_type, is_finished, status, send_result, year_month, manager_id ";
                v_sql = v_sql +" from ";
                v_sql = v_sql +"      nordelor_base.dbo.UploadStatusTable ";
                v_sql = v_sql +" where ";
                v_sql = v_sql +"      manager_id = ?";
                v_sql = v_sql + "      and year_month = ? ";
                
                v_sql = v_sql +" order by ";
                v_sql = v_sql +"      db_no desc ";
        
                // oleDbCommand1 is a form field that is replaced here. OleDb binds '?'
                // placeholders by position, so the parameters must be added in SQL order:
                // manager_id, then year_month.
                oleDbCommand1 = new OleDbCommand(
                                    v_sql,
                                    oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("?", "" + FormBase.managerID);
                oleDbCommand1.Parameters.AddWithValue("?", v_yearMonth);

                OleDbDataReader plReader = oleDbCommand1.ExecuteReader();
                while (plReader.Read())
        
                {
                    ll_found = -1;
                    // Scans from the last row to the first, comparing sn with user_id (column 2).
                    // The match found is the highest-numbered row for that user.
                    for (int i = this.dw_reportSSIS.RowCount; i > 0; i--)
                    {
                        if (this.dw_reportSSIS.GetItemString(i, "sn") == plReader.GetString(2))
                        {
                            ll_found = i;
                            break;
                        }
                    }

                    if (ll_found >= 1)
                    {
                        // If the matched row already holds a detail, it is copied to the position
                        // directly below and the copy is filled instead. Trace for a user with
                        // three entries: the first fills row r; the second finds r filled, copies
                        // it to r+1 and fills r+1. The third finds r+1 first, because the scan
                        // runs backward, and fills a new copy at r+2. The details therefore read
                        // downward in db_no descending order.
                        if (this.dw_reportSSIS.GetItemString(ll_found, "report_detail").Length > 1)
                        {
                            this.dw_reportSSIS.RowsCopy(ll_found, ll_found, DataBuffer.Primary, this.dw_reportSSIS, ll_found + 1, DataBuffer.Primary);
                            ll_found++;
                        }
                        // The detail is written as "[send_result] status", from columns 6 and 5.
                        // The result column receives send_result alone.
                        this.dw_reportSSIS.SetItemString(ll_found, "report_detail", "[" + plReader.GetString(6) + "] " + plReader.GetString(5));
                        DateTime dt = plReader.GetDateTime(1);
                        // The short date and time strings follow the current culture's formats.
                        this.dw_reportSSIS.SetItemString(ll_found, "created_datetime", dt.ToShortDateString() + " " + dt.ToShortTimeString());
                        this.dw_reportSSIS.SetItemString(ll_found, "result", plReader.GetString(6));
                    }
                }


                // The reader is closed before the command is disposed. An OleDb connection cannot
                // run another command while a reader on it is still open.
                plReader.Close();
                oleDbCommand1.Dispose();
            }
            else
            {
                // The summary branch reads the same columns but orders them newest
                // created_datetime first, which decides which entry each column keeps below.
                string v_sql = "";
                v_sql = v_sql +" select ";
                v_sql = v_sql +"      db_no, created_datetime, user_id, send_type, is_finished, status, send_result, year_month, manager_id ";
                v_sql = v_sql +" from ";
                v_sql = v_sql +"      nordelor_base.dbo.UploadStatusTable ";
                v_sql = v_sql +" where ";
                v_sql = v_sql +"      manager_id = ?";
                v_sql = v_sql + "      and year_month = ? ";
                v_sql = v_sql + " order by ";
                v_sql = v_sql+"      created_datetime desc ";
        
                oleDbCommand1 = new OleDbCommand(
                                    v_sql,
                                    oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("?", "" + FormBase.managerID);
                oleDbCommand1.Parameters.AddWithValue("?", v_yearMonth);

                OleDbDataReader plReader = oleDbCommand1.ExecuteReader();
                while (plReader.Read())
        
                {
                    // FindRow searches rows 1 through RowCount+1 for a matching sn. It returns 0
                    // when no row matches, so entries for users without a row are skipped.
                    ll_found = this.dw_reportSSIS.FindRow("sn = '" + plReader.GetString(2) + "'", 1, this.dw_reportSSIS.RowCount + 1);
                    if (ll_found >= 1)
                    {
                        // A value shorter than two characters counts as not yet filled. Because
                        // entries arrive newest first, each column keeps the latest entry of its
                        // send_type. Send types 3, 1, 5 and 2 go to the approval, resolution,
                        // budget and pdf columns; any other send_type leaves the row unchanged.
                        if (this.dw_reportSSIS.GetItemString(ll_found, "approval_result").Length < 2) {
                            if (plReader.GetString(3) == "3")
                            {
                                this.dw_reportSSIS.SetItemString(ll_found, "approval_result", "[" + plReader.GetString(6) + "] " + plReader.GetString(5));
                            }
                        }
    
                        if (this.dw_reportSSIS.GetItemString(ll_found, "resolution_result").Length < 2) {
                            if (plReader.GetString(3) == "1")
                            {
                                this.dw_reportSSIS.SetItemString(ll_found, "resolution_result", "[" + plReader.GetString(6) + "] " + plReader.GetString(5));
                            }
                        }
    
                        if (this.dw_reportSSIS.GetItemString(ll_found, "budget_result").Length < 2) {
                            if (plReader.GetString(3) == "5")
                            {
                                this.dw_reportSSIS.SetItemString(ll_found, "budget_result", "[" + plReader.GetString(6) + "] " + plReader.GetString(5));
                            }
                        }
    
                        if (this.dw_reportSSIS.GetItemString(ll_found, "pdf_result").Length < 2) {
                            if (plReader.GetString(3) == "2")
                            {
                                this.dw_reportSSIS.SetItemString(ll_found, "pdf_result", "[" + plReader.GetString(6) + "] " + plReader.GetString(5));
                            }
                        }
                    }
                }


                plReader.Close();
                oleDbCommand1.Dispose();
            }
            // After both branches, the connection is closed, and redraw is turned back on and
            // refreshed so all inserted rows appear at once. Clearing ib_retreive marks the fill
            // as finished.
            oleDbConnection1.Close();
            this.dw_reportSSIS.SetRedrawOn();
            this.dw_reportSSIS.Refresh();
            this.ib_retreive = false;
        }
        /// <summary>
        /// Posts the manager code with the year and month chosen in the edit-done combos. Returns
        /// the body, or "" on any exception.
        /// </summary>
        private string RequestEditDoneList()
        {
            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getEditDoneRequestListByManager.php";
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            string mOutMessage = "";
            int li_year = this.comboBoxEditDoneYear.SelectedIndex + 2005;
            // The month combo is shifted by one, so index 0 posts month=1 and index 11 posts
            // month=12.
            int li_month = this.comboBoxEditDoneMonth.SelectedIndex + 1;
            string mPostMessage = "personInChargeCode=" + FormBase.managerID + "&year=" + li_year + "&month=" + li_month;

            try
            {
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                // Same delimiter-by-delimiter copy as in GetUserEditDoneData, so the bytes sent
                // match mPostMessage.
                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                // Any exception here or earlier leaves mOutMessage as "" and skips to the finally
                // block.
                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }
        /// <summary>
        /// Posts the manager code with the report year and month. It reads the same combos as
        /// LostReportSSIS and returns the body, or "" on failure.
        /// </summary>
        private string RequestReportList()
        {
            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getReportListByManager.php";
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            string mOutMessage = "";
            int li_year = this.comboBoxYearReport.SelectedIndex+2005;
            // Unlike RequestEditDoneList, the month index is posted unshifted, so month combo
            // index 0 is sent as month=0. LostReportSSIS treats that same index as the whole-year
            // view.
            int li_month = this.comboBoxMonthReport.SelectedIndex;
            string mPostMessage = "personInChargeCode=" + FormBase.managerID +  "&year=" + li_year + "&month=" + li_month;

            try
            {
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }

        /// <summary>
        /// Posts the manager code with the given year and month, and returns the body or "" on
        /// failure.
        /// </summary>
        private string RequestListStatusList(int ai_year, int ai_month)
        {
            // For year 2018 with month 3, the method returns "" without contacting the server.
            // Callers see the same value as for a failed request.
            if (ai_year == 2018 && ai_month == 3)
            {
                return "";
            }
            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getListStatusByPersonInChargeCode.php";
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            string mOutMessage = "";

            string mPostMessage = "personInChargeCode=" + FormBase.managerID + "&year=" + ai_year + "&month=" + ai_month;

            try
            {
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }
        /// <summary>
        /// Posts only the manager code to the bank list endpoint, and returns the body or "" on
        /// failure.
        /// </summary>
        private string RequestListBank()
        {
            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getListByPersonInChargeCode_Bank.php";
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            string mOutMessage = "";

            string mPostMessage = "personInChargeCode=" + FormBase.managerID;

            try
            {
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                // The response is read in full with the default encoding and returned unparsed.
                // Callers do the parsing.
                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }
        /// <summary>
        /// Posts only the manager code and returns the member list that LostReportSSIS splits at
        /// the "#n&gt;" markers and ';'. On failure it returns "", and LostReportSSIS then adds no
        /// rows.
        /// </summary>
        private string requestList(bool ab_getAllData)
        {
            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getListByPersonInChargeCode.php";
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            string mOutMessage = "";

            string mPostMessage = "personInChargeCode=" + FormBase.managerID;

            try
            {
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                // A WebException from an error status ends up in the empty catch, so the caller
                // gets "" instead of an exception.
                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }
		
        /// <summary>
        /// Posts only the manager code to the second list endpoint, and returns the body or "" on
        /// failure.
        /// </summary>
        private string requestList2(bool ab_getAllData)
        {
            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getListByPersonInChargeCode2.php";
            if (ab_getAllData == true)
            {
                mUrl = "http://server.example/NordeLor/getListByPersonInChargeCode2.php";
            }
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            string mOutMessage = "";

            string mPostMessage = "personInChargeCode=" + FormBase.managerID;

            try
            {
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                // The response is read and closed the same way as in the other request helpers.
                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }

        /// <summary>
        /// Sends the same endpoint and body as requestList2, and returns the body or "" on failure.
        /// </summary>
        private string requestAllGroupList()
        {
            WebResponse webResponse = null;
            string mUrl = "http://server.example/NordeLor/getListByPersonInChargeCode2.php";
            
            char[] mQSC = { '?', '=', '&' };
            byte[] mBytes = null;
            int iPos = 0;
            int nPos;
            string mOutMessage = "";

            string mPostMessage = "personInChargeCode=" + FormBase.managerID;

            try
            {
                var mWebRequest = System.Net.WebRequest.Create(mUrl);
                mWebRequest.Method = "POST";
                mWebRequest.ContentType = "application/x-www-form-urlencoded";



                StringBuilder sb = new StringBuilder();
                if (mPostMessage != null)
                {
                    while (iPos < mPostMessage.Length)
                    {
                        nPos = mPostMessage.IndexOfAny(mQSC, iPos);
                        if (nPos == -1)
                        {
                            sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
                            break;
                        }
                        sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
                        sb.Append(mPostMessage.Substring(nPos, 1));
                        iPos = nPos + 1;
                    }

                    // Create POST data and convert it to a byte array.
                    mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = mBytes.Length;
                    Stream mRequestStream = mWebRequest.GetRequestStream();
                    // Write the data to the request stream.
                    mRequestStream.Write(mBytes, 0, mBytes.Length);

                    // Close the Stream object.
                    mRequestStream.Close();
                }
                else
                {
                    // Set the ContentLength property of the request.
                    mWebRequest.ContentLength = 0;
                }

                // Response handling matches the other helpers: full body on success, "" after any
                // swallowed exception.
                webResponse = mWebRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();

                System.Text.Encoding enc = System.Text.Encoding.Default;

                mOutMessage = new System.IO.StreamReader(responseStream, enc).ReadToEnd();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (webResponse != null) webResponse.Close();
            }
            return mOutMessage;
        }

		private void buttonStart_Click(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Returns the is_userID field as it is currently held on the form.
        /// </summary>
        public string getUserSN()
        {
            return is_userID;
        }

        /// <summary>
        /// Returns the is_userName field as it is currently held on the form.
        /// </summary>
        public string getUserName()
        {
            return is_userName;
        }

		private void textBoxCode_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
		
		private void dw_list_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{

		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{

		}
		
		
		/// <summary>
		/// Posts row ai_row of dw_list2 as a form body. It returns false, after showing a
		/// save-failed message, only when the request throws. Otherwise it returns true, and the
		/// reply text does not affect the result.
		/// </summary>
		private bool updateDataEM(int ai_row)
		{
			  System.Net.WebResponse webResponse = null;


			  string mUrl = "http://server.example/NordeLor/updateNData.php";
			  char[] mQSC = { '?', '=', '&' };
			  byte[] mBytes = null;
			  int iPos = 0;

			  webResponse = null;

			  mBytes = null;
			  iPos = 0;

			  int nPos;

			  // Most string fields go through the same steps before EncodeFormValue: '~' becomes
			  // '-', ';' becomes ':', apostrophes are removed, and surrounding spaces are trimmed.
			  // For example, " a;b~c's " becomes "a:b-cs".
			  string mPostMessage = "rName=";
			  mPostMessage = mPostMessage + EncodeFormValue(dw_list2.GetItemString(ai_row, "username").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&userSN=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "userid").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&rTel=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "usertel").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&userMemo=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "usermemo").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&partnerMemo=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "partermemo").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&rMemo2=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "rMemo2").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&rMemo3=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "rMemo3").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&ptMemo2=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "ptMemo2").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&nowStatus=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "nowStatus").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&rhp=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "rhp").Replace("'", "")) +
				  "&rregion=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "rregion").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&m_servicestartdate=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "m_servicestartdate").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim()) +
				  "&bankcount=" + dw_list2.GetItemDouble(ai_row, "bankcount")
				  ;

			  mPostMessage = mPostMessage + "&joindate=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "m_joindate").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());

			  // If reading m_maxChild as a number throws, "0" is posted for it instead, so the
			  // request still goes out.
			  try
			  {
				  mPostMessage = mPostMessage + "&m_maxChild=" + dw_list2.GetItemDouble(ai_row, "m_maxChild").ToString();
			  }
			  catch (Exception ex)
			  {
				  mPostMessage = mPostMessage + "&m_maxChild=" + "0";
			  }
			  // m_nowChild uses the same fallback to "0" when reading the number throws.
			  try
			  {
				  mPostMessage = mPostMessage + "&m_nowChild=" + dw_list2.GetItemDouble(ai_row, "m_nowChild").ToString();
			  }
			  catch (Exception ex)
			  {
				  mPostMessage = mPostMessage + "&m_nowChild=" + "0";

			  }

			  // The establishment date only has apostrophes removed and is trimmed. '~' and ';'
			  // are not replaced.
			  mPostMessage = mPostMessage + "&m_establishdate=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "m_establishdate").Replace("'", "").Trim());


			  mPostMessage = mPostMessage + "&m_memo=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "m_memo").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
			  mPostMessage = mPostMessage + "&m_email=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "m_email").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
			  mPostMessage = mPostMessage + "&m_ownername=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "m_ownername").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
			  mPostMessage = mPostMessage + "&m_servicepay=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "m_servicepay").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());

			  // The zip code, closing date and closing pass also only have apostrophes removed and
			  // are trimmed.
			  mPostMessage = mPostMessage + "&zipcode=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "zipcode").Replace("'", "").Trim());
			  mPostMessage = mPostMessage + "&userclosingdate=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "userclosingdate").Replace("'", "").Trim());
			  mPostMessage = mPostMessage + "&closingpass=" + EncodeFormValue(dw_list2.GetItemString(ai_row, "closingpass").Replace("'", "").Trim());




			  // use_receipt "Y" maps to "21000101", and any other value maps to "00000000".
			  // LostReportSSIS tests for exactly "21000101" when it applies the contract filter.
			  if (dw_list2.GetItemString(ai_row, "use_receipt") == "Y")
			  {
				  mPostMessage = mPostMessage + "&receiptTo=" + "21000101";
			  }
			  else
			  {
				  mPostMessage = mPostMessage + "&receiptTo=" + "00000000";
			  }

			  try
			  {
				  var mWebRequest = System.Net.WebRequest.Create(mUrl);
				  mWebRequest.Method = "POST";
				  mWebRequest.ContentType = "application/x-www-form-urlencoded";



				  // Same delimiter-by-delimiter copy as in the list requests. The assembled text,
				  // including the values returned by EncodeFormValue, is sent as it is.
				  StringBuilder sb = new StringBuilder();
				  if (mPostMessage != null)
				  {
					  while (iPos < mPostMessage.Length)
					  {
						  nPos = mPostMessage.IndexOfAny(mQSC, iPos);
						  if (nPos == -1)
						  {
							  sb.Append(mPostMessage.Substring(iPos, mPostMessage.Length - iPos));
							  break;
						  }
						  sb.Append(mPostMessage.Substring(iPos, nPos - iPos));
						  sb.Append(mPostMessage.Substring(nPos, 1));
						  iPos = nPos + 1;
					  }

					  // Create POST data and convert it to a byte array.
					  mBytes = System.Text.Encoding.Default.GetBytes(sb.ToString());

					  // Set the ContentLength property of the request.
					  mWebRequest.ContentLength = mBytes.Length;
					  Stream mRequestStream = mWebRequest.GetRequestStream();
					  // Write the data to the request stream.
					  mRequestStream.Write(mBytes, 0, mBytes.Length);

					  // Close the Stream object.
					  mRequestStream.Close();
				  }
				  else
				  {
					  // Set the ContentLength property of the request.
					  mWebRequest.ContentLength = 0;
				  }

				  webResponse = mWebRequest.GetResponse();
				  Stream responseStream = webResponse.GetResponseStream();

				  System.Text.Encoding enc = System.Text.Encoding.Default;

				  // Reads at most 256 characters of the reply. The loop body runs at most once,
				  // because of the break, and the text it builds is not kept.
				  StreamReader responseReader = new System.IO.StreamReader(responseStream, enc);
				  Char[] readBuff = new Char[256];
				  int count = responseReader.Read(readBuff, 0, 256);

				  while (count > 0)
				  {
					  String ls_result = new String(readBuff, 0, count);
					  ls_result.Trim();
					  break;
				  }


			  }
			  catch (Exception)
			  {
				  // Any exception from creating, sending or reading the request, including error
				  // statuses, lands here. The finally block still closes the response.
				  MessageBox.Show("저장에 실패했습니다. 고객센터로 문의주십시오");
				  return false;
			  }
			  finally
			  {
				  if (webResponse != null) webResponse.Close();
			  }
			  // Reached after any request that completed without throwing, whatever the server
			  // replied.
			  return true;
		}
    }
}
