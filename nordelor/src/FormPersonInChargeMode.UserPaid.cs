/*
 * Runs the user-paid tab of the form, and also holds a road-address zip code lookup. Loading
 * copies each row of dw_list2 into dw_userPaid, then posts the manager id and chosen year to a web
 * endpoint and merges the delimited reply into the rows whose sn matches. Edits mark a row with
 * row_status "U", and save posts every row whose status is not "N" back one request at a time. The
 * shared flag ib_retreive is true while a load runs, and the change, focus and combo handlers
 * return early while it is set. The year is always the combo index plus 2005, and every request
 * body is encoded with Encoding.Default.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.DirectoryServices;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace nordelor {
    public partial class FormPersonInChargeMode : Form {
        /// <summary>
        /// Splits a road address into city, road name, main number and sub number, posts them, and
        /// returns the reply trimmed, or "" if no road name is found or any exception occurs.
        /// Example: for a road name followed by "12-3 rest", the token after the road name is
        /// "12-3", giving num1 "12" and num2 "3". A plain "12" gives num1 "12" and num2 "0".
        /// </summary>
        private string SearchZipCodeByAddress(string as_address) {
            string ls_sido = "";
            string ls_roadname = "";
            string ls_num1 = "";
            string ls_num2 = "0";
            string ls_dummy = "";
            int li_pos = 0; int li_pos2 = 0;

            ls_sido = GetStandardCityName(as_address);
            ls_roadname = GetStandardRoadName(as_address);
            if (ls_roadname == "") { return ""; }

            // Uses the first occurrence of the road name. Only the first space-delimited token
            // after it is kept as the building number.
            li_pos = as_address.IndexOf(ls_roadname);
            ls_dummy = as_address.Substring(li_pos + ls_roadname.Length); ls_dummy = ls_dummy.Trim();
            li_pos2 = ls_dummy.IndexOf(" ");
            if (li_pos2 > -1) { ls_dummy = ls_dummy.Substring(0, li_pos2); }

            li_pos2 = ls_dummy.IndexOf("-");
            if (li_pos2 < 0) {
                ls_num1 = ls_dummy.Replace(" ", "");
                ls_num2 = "0";
            }
            else {
                ls_num1 = ls_dummy.Substring(0, li_pos2);
                ls_num2 = ls_dummy.Substring(li_pos2 + 1);
            }
            // A token ending in "번길" belongs to the road name. Example: with road "중앙로" and the
            // rest "12번길 5", the road becomes "중앙로12번길". The number is taken from the text after
            // the first "번길" in the address up to the next space, trimmed to "5", with num2 "0".
            if (ls_num1.EndsWith("번길") == true) {
                ls_roadname = ls_roadname + ls_num1;
                li_pos2 = ls_dummy.IndexOf("-");
                if (li_pos2 < 0) {
                    // Counts 2 characters past the start of "번길", which is the length of that
                    // suffix.
                    li_pos = as_address.IndexOf("번길");
                    li_pos = li_pos + 2;
                    li_pos2 = as_address.IndexOf(" ", li_pos + 1);
                    if (li_pos2 < 0) { ls_num1 = as_address.Substring(li_pos).Trim(); }
                    else { ls_num1 = as_address.Substring(li_pos, li_pos2 - li_pos).Trim(); }
                    ls_num2 = "0";
                }
                else {
                    ls_num1 = ls_dummy.Substring(0, li_pos2);
                    ls_num2 = ls_dummy.Substring(li_pos2 + 1);
                }
            }

            WebResponse response = null;
            string uri = "http://partner-service.example/tool/getzipcode.php";
            char[] specialChars = new char[] { '?', '=', '&' };
            byte[] bytes = null;
            int offset = 0; int pos;
            string as_ret = "";
            // Each field value is escaped by EncodeFormValue. The fixed chkr pair is sent as
            // written.
            string postData = "chkr=ZIPCODE_CHECK_KEY";
            postData += "&gubun1=" + EncodeFormValue(ls_sido);
            postData += "&gubun2=" + EncodeFormValue(ls_roadname);
            postData += "&gubun3=" + EncodeFormValue(ls_num1);
            postData += "&gubun4=" + EncodeFormValue(ls_num2);

            try {
                WebRequest request = WebRequest.Create(uri);

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                // The loop splits the body at '?', '=' and '&' and appends each piece together
                // with its delimiter, so the text it builds equals postData. All escaping comes
                // from EncodeFormValue.
                StringBuilder urlEncoded = new StringBuilder();
                if (postData != null) {
                    while (offset < postData.Length) {
                        pos = postData.IndexOfAny(specialChars, offset);
                        if (pos == -1) { urlEncoded.Append(postData.Substring(offset, postData.Length - offset)); break; }
                        urlEncoded.Append(postData.Substring(offset, pos - offset));
                        urlEncoded.Append(postData.Substring(pos, 1));
                        offset = pos + 1;
                    }
                    // ContentLength must be the byte count of the encoded body, not the character
                    // count, because non-ASCII characters can take more than one byte in
                    // Encoding.Default.
                    bytes = System.Text.Encoding.Default.GetBytes(urlEncoded.ToString());
                    request.ContentLength = bytes.Length;
                    Stream dataSend = request.GetRequestStream();
                    dataSend.Write(bytes, 0, bytes.Length);
                    dataSend.Close();
                }
                else {
                    request.ContentLength = 0;
                }
                response = request.GetResponse();

                Stream dataReceived = response.GetResponseStream();
                System.Text.Encoding enc = System.Text.Encoding.Default;

                StreamReader readStream = new StreamReader(dataReceived, enc);
                int count = 0;
                char[] read = new char[256];
                // A single Read of at most 256 characters. The loop below runs at most once
                // because of its break, so the result is only that first chunk, trimmed, or ""
                // when nothing was read.
                count = readStream.Read(read, 0, 256);

                Object temp;
                while (count > 0) {
                    temp = new String(read, 0, count);
                    as_ret = temp.ToString().Trim();
                    break;
                }
            }
            catch (Exception ex) {
            }
            finally {
                // The response is closed whether the request succeeded or threw. Exceptions are
                // swallowed above, so the caller only sees "".
                if (response != null) { response.Close(); }
            }

            return as_ret;
        }

        /// <summary>
        /// Changing the year reloads the grid for that year, but not while a load is already
        /// running.
        /// </summary>
        private void comboBoxYearUserPaid_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (ib_retreive == true) { return; };

            LoadPartnerUserPaidList();
        }

        /// <summary>
        /// Rebuilds dw_userPaid in two passes: first the local copy from dw_list2, then the
        /// server's yearly payment data merged in by sn. Redraw is off during both passes so the
        /// grid repaints once at the end.
        /// </summary>
        private void LoadPartnerUserPaidList() {
            ib_retreive = true;

            dw_userPaid.SetRedrawOff();
            dw_userPaid.Reset();

            try {
                // Rows are copied 1-based in dw_list2 order, with managerid mapped to
                // personinchargecode and m_maxchild to maxChild. An exception on any column shows
                // a notice and ends the load before the server request is made.
                for(int li_idx = 1 ; li_idx < (dw_list2.RowCount + 1) ; li_idx++) {
                    dw_userPaid.InsertRow(li_idx);
                    dw_userPaid.SetItemString(li_idx, "username", dw_list2.GetItemString(li_idx, "username"));
                    dw_userPaid.SetItemString(li_idx, "sn", dw_list2.GetItemString(li_idx, "sn"));
                    dw_userPaid.SetItemString(li_idx, "m_servicestartdate", dw_list2.GetItemString(li_idx, "m_servicestartdate"));
                    dw_userPaid.SetItemString(li_idx, "m_servicepay", dw_list2.GetItemString(li_idx, "m_servicepay"));
                    dw_userPaid.SetItemString(li_idx, "personinchargecode", dw_list2.GetItemString(li_idx, "managerid"));
                    dw_userPaid.SetItemDouble(li_idx, "bankcount", dw_list2.GetItemDouble(li_idx, "bankcount"));
                    dw_userPaid.SetItemDouble(li_idx, "maxChild", dw_list2.GetItemDouble(li_idx, "m_maxchild"));
                    dw_userPaid.SetItemString(li_idx, "use_receipt", dw_list2.GetItemString(li_idx, "use_receipt"));
                }
            }
            catch (Exception e1) {
                MessageBox.Show("새로운 관리자 페이지가 준비되었습니다.\r\n\r\n고객센터로 연락주시면 안내 후 적용해드리겠습니다.");
                return;
            }


            // The reply is a run of records, each with 26 fields. Fields are separated by "}|" and
            // each record ends with "};". Field 1 is the sn, fields 2 to 13 are the month amounts,
            // field 14 is the memo, and fields 15 to 26 are data1 to data12.
            string rqe = RequestList_PartnerUserPaid();

            int pos = 0; int posFirst = 0;
            int pos2 = rqe.IndexOf("}|");
            string f01 = ""; string f02 = ""; string f03 = ""; string f04 = ""; string f05 = ""; string f06 = ""; string f07 = ""; string f08 = ""; string f09 = ""; string f10 = "";
            string f11 = ""; string f12 = ""; string f13 = ""; string f14 = ""; string f15 = ""; string f16 = ""; string f17 = ""; string f18 = ""; string f19 = ""; string f20 = "";
            string f21 = ""; string f22 = ""; string f23 = ""; string f24 = ""; string f25 = ""; string f26 = "";
            int row2 = 0;

            // Removes line breaks from the reply before the field scan. The first delimiter
            // position was found before this step.
            rqe = rqe.Replace("\r", "").Replace("\n", "");

            while (pos2 > -1) {
                // For every record pos equals posFirst at this point, so the length is pos2 - pos
                // and the sn runs from the start of the record to its first "}|". Every later
                // field starts 2 characters past the previous delimiter.
                f01 = rqe.Substring(pos, pos2 - posFirst); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                // Each record must hold all 26 fields. A missing "}|" leaves pos2 at -1, and the
                // Substring calls then throw outside any handler in this method.
                f02 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f03 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f04 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f05 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f06 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f07 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f08 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f09 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f10 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;

                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f11 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f12 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f13 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f14 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f15 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f16 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f17 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f18 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f19 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f20 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;

                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f21 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f22 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f23 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f24 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                pos2 = rqe.IndexOf("}|", posFirst + 1);
                f25 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2); posFirst = pos2;
                // The last field ends at the record terminator "};" rather than at "}|".
                pos2 = rqe.IndexOf("};", posFirst + 1);
                f26 = rqe.Substring(posFirst + 2, pos2 - posFirst - 2);

                // The next record starts right after "};". If that is the end of the text, the
                // loop stops. Otherwise the loop continues only while another "}|" follows.
                pos = pos2 + 2;
                posFirst = pos;
                try {
                    if (posFirst == rqe.Length) {
                        pos2 = -1;
                    }
                    else {
                         pos2 = rqe.IndexOf("}|", posFirst + 1);
                    }
                }
                catch (Exception e2) {
                    MessageBox.Show("고객센터로 문의주십시오");
                    pos2 = -1;
                }

                // Looks up the local row whose sn equals field 1, searching all rows. Records with
                // no matching row are read and discarded.
                row2 = dw_userPaid.FindRow("sn = '" + f01 + "'", 1, (dw_userPaid.RowCount + 1));
                if (row2 > 0) {
                    // Blank month fields become "0", so the cell is set to 0 rather than skipped.
                    if (f02.Trim() == "") { f02 = "0"; }
                    if (f03.Trim() == "") { f03 = "0"; }
                    if (f04.Trim() == "") { f04 = "0"; }
                    if (f05.Trim() == "") { f05 = "0"; }
                    if (f06.Trim() == "") { f06 = "0"; }
                    if (f07.Trim() == "") { f07 = "0"; }
                    if (f08.Trim() == "") { f08 = "0"; }
                    if (f09.Trim() == "") { f09 = "0"; }
                    if (f10.Trim() == "") { f10 = "0"; }
                    if (f11.Trim() == "") { f11 = "0"; }
                    if (f12.Trim() == "") { f12 = "0"; }
                    if (f13.Trim() == "") { f13 = "0"; }
                    // If a month value is not a whole number (for example "abc" or "1.5"),
                    // Convert.ToInt32 throws and that cell keeps its copied value without any
                    // message. "12000" is stored as 12000.
                    try { dw_userPaid.SetItemDouble(row2, "p_month1", System.Convert.ToInt32(f02)); }
                    catch (Exception e1) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month2", System.Convert.ToInt32(f03)); }
                    catch (Exception e2) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month3", System.Convert.ToInt32(f04)); }
                    catch (Exception e3) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month4", System.Convert.ToInt32(f05)); }
                    catch (Exception e4) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month5", System.Convert.ToInt32(f06)); }
                    catch (Exception e5) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month6", System.Convert.ToInt32(f07)); }
                    catch (Exception e6) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month7", System.Convert.ToInt32(f08)); }
                    catch (Exception e7) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month8", System.Convert.ToInt32(f09)); }
                    catch (Exception e8) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month9", System.Convert.ToInt32(f10)); }
                    catch (Exception e9) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month10", System.Convert.ToInt32(f11)); }
                    catch (Exception eA) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month11", System.Convert.ToInt32(f12)); }
                    catch (Exception eB) { }
                    try { dw_userPaid.SetItemDouble(row2, "p_month12", System.Convert.ToInt32(f13)); }
                    catch (Exception eC) { }
                    dw_userPaid.SetItemString(row2, "p_month_memo", f14);
                    dw_userPaid.SetItemString(row2, "data1", f15);
                    dw_userPaid.SetItemString(row2, "data2", f16);
                    dw_userPaid.SetItemString(row2, "data3", f17);
                    dw_userPaid.SetItemString(row2, "data4", f18);
                    dw_userPaid.SetItemString(row2, "data5", f19);
                    dw_userPaid.SetItemString(row2, "data6", f20);
                    dw_userPaid.SetItemString(row2, "data7", f21);
                    dw_userPaid.SetItemString(row2, "data8", f22);
                    dw_userPaid.SetItemString(row2, "data9", f23);
                    dw_userPaid.SetItemString(row2, "data10", f24);
                    dw_userPaid.SetItemString(row2, "data11", f25);
                    dw_userPaid.SetItemString(row2, "data12", f26);
                }
            }

            // The flag is cleared before the sort and row selection, so the handlers guarded by it
            // are active again from here.
            ib_retreive = false;

            if (dw_userPaid.RowCount > 0) {
                // Sorts by username ascending, then makes row 1 current, scrolls to it and
                // highlights it.
                dw_userPaid.SetSort("username a");
                dw_userPaid.Sort();
                dw_userPaid.SetRow(1);
                dw_userPaid.ScrollToRow(1);
                dw_userPaid.SelectRow(1, true);
            }

            dw_userPaid.SetRedrawOn();
            dw_userPaid.Refresh();
        }

        /// <summary>
        /// Posts the manager id and the selected year and returns the whole reply text. It returns
        /// "" on any exception. The reply is the record format parsed in LoadPartnerUserPaidList.
        /// </summary>
        private string RequestList_PartnerUserPaid() {
            WebResponse response = null;
            string uri = "http://www.partner-service.example/NordeLor/getPartnerUserPaid.php";
            char[] specialChars = new char[] { '?', '=', '&' };
            byte[] bytes = null;
            int offset = 0; int pos;
            string as_ret = "";

            // Year = combo index + 2005. For example, index 0 is 2005 and index 15 is 2020.
            int li_year = this.comboBoxYearUserPaid.SelectedIndex + 2005;
            string postData = "_parter_In_Charge_id_0=" + EncodeFormValue(FormBase.managerID) + "&_year_selection_1=" + li_year;

            try {
                WebRequest request = WebRequest.Create(uri);

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                StringBuilder urlEncoded = new StringBuilder();
                if (postData != null) {
                    while (offset < postData.Length) {
                        pos = postData.IndexOfAny(specialChars, offset);
                        if (pos == -1) { urlEncoded.Append(postData.Substring(offset, postData.Length - offset)); break; }
                        urlEncoded.Append(postData.Substring(offset, pos - offset));
                        urlEncoded.Append(postData.Substring(pos, 1));
                        offset = pos + 1;
                    }
                    bytes = System.Text.Encoding.Default.GetBytes(urlEncoded.ToString());
                    request.ContentLength = bytes.Length;
                    Stream dataSend = request.GetRequestStream();
                    dataSend.Write(bytes, 0, bytes.Length);
                    dataSend.Close();
                }
                else {
                    request.ContentLength = 0;
                }
                response = request.GetResponse();

                Stream dataReceived = response.GetResponseStream();
                System.Text.Encoding enc = System.Text.Encoding.Default;
                StreamReader readStream = new StreamReader(dataReceived, enc);

                // Unlike the zip and save requests, this reads the full stream, because the list
                // can be far longer than 256 characters.
                as_ret = readStream.ReadToEnd();
            }
            catch (Exception ex) {
            }
            finally {
                if (response != null) { response.Close(); }
            }

            return as_ret;
        }

        /// <summary>
        /// Sends every row whose row_status is not "N" to the server in grid order. A null result
        /// means the request threw. The failure message has already been shown, later rows are not
        /// sent, and rows sent before the failure stay saved.
        /// </summary>
        private void buttonSaveUserPaid_Click(object sender, System.EventArgs e) {
            // Commits the value still being edited in the current cell, so that value is part of
            // what gets saved.
            this.dw_userPaid.AcceptText();

            for (int ll_row = 1; ll_row < (dw_userPaid.RowCount + 1); ll_row++) {
                if (dw_userPaid.GetItemString(ll_row, "row_status") != "N") {
                    // null: the failure is shown and nothing more is saved
                    if (UpdatePartnerUserPaidData(ll_row) == null) { return; }
                }
            }

            FormSaveNotice fsn = new FormSaveNotice("저장되었습니다.", false, false, 278);
            fsn.Show();
        }

        /// <summary>
        /// Marks any row edited by the user as "U" so save includes it. Changes made during a load
        /// are ignored.
        /// </summary>
        private void dw_userPaid_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e) {
            if (ib_retreive == true) { return; }

            dw_userPaid.SetItemString(e.RowNumber, "row_status", "U");
        }

        /// <summary>
        /// Posts one row: sn, year, memo, the twelve month amounts, data1 to data12 and the
        /// person-in-charge code. Returns the first 256 characters or fewer of the reply, trimmed
        /// ("" if empty). On any exception it shows a failure message and returns null. The caller
        /// treats null as the signal to stop.
        /// </summary>
        private string UpdatePartnerUserPaidData(int ai_row) {
            int li_year = this.comboBoxYearUserPaid.SelectedIndex + 2005;

            WebResponse response = null;
            string uri = "";
            char[] specialChars = new char[] { '?', '=', '&' };
            byte[] bytes = null;
            int offset = 0; int pos;
            string as_ret = "";
            response = null;

            uri = "http://www.partner-service.example/NordeLor/updatePartnerUserPaid.php";

            bytes = null;
            offset = 0;
            string postData = "userSN=" + EncodeFormValue(dw_userPaid.GetItemString(ai_row, "sn"));
            postData += "&_year_selection_1=" + li_year;
            // The memo is cleaned before encoding: "~" becomes "-", ";" becomes ":", and "'" is
            // dropped. For example, "a~b;c's" becomes "a-b:cs".
            postData += "&paidMemo=" + EncodeFormValue((dw_userPaid.GetItemString(ai_row, "p_month_memo").Replace("~", "-").Replace(";", ":")).Replace("'", "").Trim());
            for (int li_i = 1; li_i < 13; li_i++) {
                // Month values are appended as doubles with default formatting and are not passed
                // through EncodeFormValue. For example, 12000 is sent as "12000".
                postData += "&month" + li_i + "=" + dw_userPaid.GetItemDouble(ai_row, "p_month" + li_i);
            }
            for (int li_i = 1; li_i < 13; li_i++) {
                postData += "&data" + li_i + "=" + EncodeFormValue(dw_userPaid.GetItemString(ai_row, "data" + li_i));
            }

            // Sends the row's own person-in-charge code, which may differ from the logged-in
            // manager id used by the list request.
            postData += "&_parter_In_Charge_id_0=" + EncodeFormValue(dw_userPaid.GetItemString(ai_row, "personinchargecode"));

            try {
                WebRequest request = WebRequest.Create(uri);

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";

                StringBuilder urlEncoded = new StringBuilder();
                if (postData != null) {
                    while (offset < postData.Length) {
                        pos = postData.IndexOfAny(specialChars, offset);
                        if (pos == -1) { urlEncoded.Append(postData.Substring(offset, postData.Length - offset)); break; }
                        urlEncoded.Append(postData.Substring(offset, pos - offset));
                        urlEncoded.Append(postData.Substring(pos, 1));
                        offset = pos + 1;
                    }
                    bytes = System.Text.Encoding.Default.GetBytes(urlEncoded.ToString());
                    request.ContentLength = bytes.Length;
                    Stream dataSend = request.GetRequestStream();
                    dataSend.Write(bytes, 0, bytes.Length);
                    dataSend.Close();
                }
                else {
                    request.ContentLength = 0;
                }
                response = request.GetResponse();

                Stream dataReceived = response.GetResponseStream();
                System.Text.Encoding enc = System.Text.Encoding.Default;

                StreamReader readStream = new StreamReader(dataReceived, enc);
                int count = 0;
                char[] read = new char[256];
                count = readStream.Read(read, 0, 256);

                Object temp;
                while (count > 0) {
                    temp = new String(read, 0, count);
                    as_ret = temp.ToString().Trim();
                    break;
                }
            }
            catch (Exception ex) {
                MessageBox.Show("저장에 실패했습니다. 고객센터로 문의주십시오");
                return null;
            }
            finally {
                if (response != null) { response.Close(); }
            }

            return as_ret;
        }

        /// <summary>
        /// Clears the highlight on every row, then highlights the newly focused one, so only one
        /// row is highlighted. This is skipped during a load.
        /// </summary>
        private void dw_userPaid_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e) {
            if (ib_retreive == true) { return; };

            dw_userPaid.SelectRow(0, false);
            dw_userPaid.SelectRow(e.RowNumber, true);
        }

        private void dw_userPaid_Click(object sender, System.EventArgs e) {
            SortPartnerUserPaid(true);
        }

        /// <summary>
        /// Moves to the first row whose username matches the trimmed search text. For brandLogin
        /// "pys" the match must be a prefix; otherwise the text may appear anywhere in the name.
        /// Empty text matches row 1. With no match, the grid is left as it was.
        /// </summary>
        private void buttonSearchUserPaid_Click(object sender, System.EventArgs e) {
            int li_row = 0;

            for (int li_i = 1; li_i < (dw_userPaid.RowCount + 1); li_i++) {
                if (FormBase.brandLogin == "pys") {
                    if (dw_userPaid.GetItemString(li_i, "username").StartsWith(textBoxSearchUserPaid.Text.Trim()) != true) { continue; }
                    li_row = li_i; break;
                }
                else {
                    if (dw_userPaid.GetItemString(li_i, "username").IndexOf(textBoxSearchUserPaid.Text.Trim()) > -1) { li_row = li_i; break; }
                }
            }

            if (li_row > 0) {
                dw_userPaid.SetRow(li_row);
                dw_userPaid.SelectRow(li_row, true);
                dw_userPaid.ScrollToRow(li_row);
            }
        }

        /// <summary>
        /// Enter runs the same search as the button. The null event args are never read by that
        /// handler.
        /// </summary>
        private void textBoxSearchUserPaid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) {
                buttonSearchUserPaid_Click(this, null);
            }
        }

        private void checkBoxShowTel_CheckedChanged(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Stores the selected tab index, plus the current row of that tab's grid, so they can be
        /// read after the form closes. For a tab not listed here, ii_lastRow keeps its previous
        /// value.
        /// </summary>
        private void FormPersonInChargeMode_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            ii_lastMenu = tabControl1.SelectedIndex;
            if (tabControl1.SelectedTab.Name == "tabPageList") {
                ii_lastRow = dw_list2.CurrentRow;
            }
            else if (tabControl1.SelectedTab.Name == "tabPageReportAccount") {
                ii_lastRow = dw_reportSSIS.CurrentRow;
            }
            else if (tabControl1.SelectedTab.Name == "tabPageEditDone") {
                ii_lastRow = dw_editDone.CurrentRow;
            }
            else if (tabControl1.SelectedTab.Name == "tabPageLogin") {
                ii_lastRow = dw_login.CurrentRow;
            }
            else if (tabControl1.SelectedTab.Name == "tabPageUserPaid") {
                ii_lastRow = dw_userPaid.CurrentRow;
            }
        }

        private void buttonSetZipCode2_Click(object sender, System.EventArgs e) {
        }

        private void button1_Click(object sender, System.EventArgs e) {
        }

        private void buttonSaveUserPaidExcel_Click(object sender, System.EventArgs e) {

            // Commits any pending cell edit so the export contains it.
            this.dw_userPaid.AcceptText();

            // The two integers are added before the string is joined. For example, index 15 gives
            // 15 + 2005 = 2020, so the name is "2020 년 수납 관리".
            this.saveFileDialog1.FileName = this.comboBoxYearUserPaid.SelectedIndex + 2005 + " 년 수납 관리";
            // A cancelled dialog or a blank file name ends the export with no message.
            if (this.saveFileDialog1.ShowDialog() == DialogResult.Cancel) { return; }
            string ls_docName = this.saveFileDialog1.FileName;
            if (ls_docName.Trim() == "") { return; }
            try {
                SaveAsExcel(ls_docName, this.comboBoxYearUserPaid.SelectedIndex + 2005 + "년 수납 관리", "", ""); 
            }
            catch (Exception e1) {
                MessageBox.Show("[" + ls_docName + "] 엑셀 파일이 열려있습니다.\r\n\r\n해당 파일을 우선 닫아주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            MessageBox.Show("[" + ls_docName + "] 엑셀 파일을 생성하였습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
