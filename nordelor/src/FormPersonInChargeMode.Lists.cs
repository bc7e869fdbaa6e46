/*
 * Fetches facility lists from the server as flat text, splits them into fields by position and
 * fills grid controls with the results. Each reply holds records that end with ";". Inside a
 * record the id comes first, then fields led by numbered markers such as "#1>" and "#2>", and the
 * code reads the fields one by one by finding each marker after the last. LoadUserAndPayList2
 * fills dw_list2, dw_login and dw_batch, filters the rows by manager and contract state, and then
 * adds a monthly status from a second request. LoadUserGroupPaidList fills dw_userPaid, and
 * LoadEditDoneList fills dw_editDone and merges a second reply into it. The ib_retreive flag is
 * set while rows are filled, and the two mouse handlers share ipt_mousePoint so the borderless
 * window can be dragged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace nordelor
{
    public partial class FormPersonInChargeMode : System.Windows.Forms.Form
    {
        /// <summary>
        /// Closing the form hands control back to whoever opened it, and that caller can then ask
        /// isOK for the outcome.
        /// </summary>
        private void labelClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns the ib_ok flag exactly as other members of the form last set it; nothing in
        /// these methods changes it.
        /// </summary>
        public bool isOK()
        {
            return ib_ok;
        }

        /// <summary>
        /// Moves the window so the point first grabbed stays under the cursor. For example, a press
        /// at client point (30,10) followed by the cursor at screen point (500,300) places the
        /// window at (470,290).
        /// </summary>
        private void FormPersonInChargeMode_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int nx = Control.MousePosition.X - this.ipt_mousePoint.X;
                int ny = Control.MousePosition.Y - this.ipt_mousePoint.Y;
                this.SetDesktopLocation(nx, ny);
            }
        }

        /// <summary>
        /// Records where inside the form the left button went down. MouseMove subtracts this
        /// offset, so it must be captured before any drag moves are handled.
        /// </summary>
        private void FormPersonInChargeMode_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            this.ipt_mousePoint = new System.Drawing.Point(e.X, e.Y);

        }

        private void buttonCheckCode_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the main facility grid from the requestList2 reply. Rows are kept or dropped by
        /// manager and by the contract combo, the monthly status for the chosen year and month is
        /// merged in, and then the grid is sorted, the first row is selected, its details are shown
        /// and the title is refreshed.
        /// </summary>
        private void LoadUserAndPayList2()
        {
            string uid, name, memo, memo1;
            string pmemo2;
            string lastlogin;
            string region;
            string memo2, memo3, telno;
            string zip_code;
            string userclosingdate;
            string closingdate;
            string lastReportAccountDate;
            string closingPass;
            string bankcount;
            string ls_joindate;
            string m_servicestartdate;
            string m_maxChild;
            string m_establishdate;
            string m_memo;
            string m_email;
            string d_zip;
            string d_address;
            string m_fax;
            string ls_nowChild;
            string m_ownername;
            string m_servicepay;
            string managerid;
            string semumanager;
            string semutel;
            string rhp;
            string print_type;
            string semufee;
            string use_receipt;
            string tmp;

            // The request is sent before the manager check below, so a reply is fetched even when
            // the form then closes.
            string sResult = requestList2(true);
            // With no manager id set, the form closes without filling anything.
            if (FormBase.managerID == "")
            {
                Close();
                return;
            }
            // The literal reply "none" means there are no facilities: the grid is emptied, the
            // message goes into the window caption and no later steps run.
            if (sResult == "none")
            {
                dw_list2.Reset();
                this.Text = "관리중인 시설이 없습니다.";
                return;
            }

            // idx marks where the current record starts, nIdx the marker just consumed, and
            // sharpIdx the next marker found; each field is the text between nIdx plus the marker
            // length and sharpIdx.
            int idx = 0;
            int nIdx = 0;
            int sharpIdx = 0;
            // Year entries are read by position, so index 13 gives 2018; the month index is
            // shifted by one so index 0 means January.
            int ll_year = comboBoxYear.SelectedIndex + 2005; // 년도
            int ll_month = comboBoxMonth.SelectedIndex + 1; // 월
            int ll_row = 0;


            sharpIdx = sResult.IndexOf("#1>");
            uid = "";
            name = "";
            memo = "";
            memo1 = "";
            lastlogin = "";
            region = "";
            memo2 = "";
            memo3 = "";
            telno = "";
            zip_code = "";
            userclosingdate = "";
            closingdate = "";
            lastReportAccountDate = "";
            closingPass = "";
            bankcount = "";
            ls_joindate = "";
            m_servicestartdate = "";
            m_maxChild = "";
            m_establishdate = "";
            m_memo = "";
            m_email = "";
            d_address = "";
            d_zip = "";
            m_fax = "";
            ls_nowChild = "";
            m_ownername = "";
            m_servicepay = "";
            managerid = "";
            pmemo2 = "";
            semumanager = "";
            semutel = "";
            rhp = "";
            semufee = "";
            print_type = "";
            use_receipt = "";
            tmp = "";

            // Redraw is turned off and the grids are cleared before the fill, so rows from an
            // earlier load never mix with new ones and the grid does not repaint for every cell
            // set.
            ib_retreive = true;
            dw_list2.SetRedrawOff();
            dw_list2.Reset();
            dw_login.Reset();
            dw_batch.SetRedrawOff();
            dw_batch.Reset();

            // Each pass reads one record of 36 marked fields. The id is the text from idx up to
            // "#1>", and each later field ends where the next numbered marker starts. The markers
            // must appear in order; the Substring calls sit outside any try, so a missing one ends
            // the method with an exception.
            while (sharpIdx > -1)
            {
                //하나의 리스트
                uid = sResult.Substring(idx, sharpIdx - nIdx);

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#2>", nIdx + 1);
                // Worked example: for "u7#1>Lee#2>…", "#1>" is found at 2, so the id is "u7". Then
                // "#2>" is found at 8, and the name is Substring(5, 8-2-3) = "Lee".
                name = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#3>", nIdx + 1);
                memo = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#4>", nIdx + 1);
                memo1 = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#5>", nIdx + 1);
                telno = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#6>", nIdx + 1);
                region = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#7>", nIdx + 1);
                memo2 = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#8>", nIdx + 1);
                memo3 = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#9>", nIdx + 1);
                pmemo2 = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#10>", nIdx + 1);
                // The text before "#10>" follows the three-character marker "#9>", so it still
                // uses an offset of 3; from "#10>" on, the markers are four characters long.
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#11>", nIdx + 1);
                // From here on, every field follows a four-character marker such as "#10>", so the
                // start and length are shifted by 4.
                userclosingdate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#12>", nIdx + 1);
                lastReportAccountDate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#13>", nIdx + 1);
                closingPass = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#14>", nIdx + 1);
                closingdate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#15>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#16>", nIdx + 1);
                lastlogin = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#17>", nIdx + 1);
                zip_code = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#18>", nIdx + 1);
                ls_joindate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#19>", nIdx + 1);
                m_servicepay = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#20>", nIdx + 1);
                m_ownername = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#21>", nIdx + 1);
                rhp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#22>", nIdx + 1);
                bankcount = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#23>", nIdx + 1);
                m_servicestartdate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#24>", nIdx + 1);
                m_maxChild = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#25>", nIdx + 1);
                m_establishdate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#26>", nIdx + 1);
                m_memo = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#27>", nIdx + 1);
                m_email = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#28>", nIdx + 1);
                managerid = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#29>", nIdx + 1);
                ls_nowChild = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#30>", nIdx + 1);
                semumanager = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#31>", nIdx + 1);
                semutel = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#32>", nIdx + 1);
                d_zip = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#33>", nIdx + 1);
                d_address = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#34>", nIdx + 1);
                m_fax = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#35>", nIdx + 1);
                semufee = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#36>", nIdx + 1);
                print_type = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                // The last field has no closing marker and runs up to the ";" that ends the
                // record.
                sharpIdx = sResult.IndexOf(";", nIdx + 3);
                use_receipt = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                // The next record starts just after the ";". nIdx is set to the same place so that
                // the id length sharpIdx - nIdx is measured from that record start.
                idx = sharpIdx + 1;
                nIdx = idx;

                try
                {
                    // A ";" at the very end of the reply ends the loop. Otherwise, finding no
                    // further "#1>" gives -1, which also ends it.
                    if (nIdx == sResult.Length)
                    {
                        sharpIdx = -1;
                    }
                    else
                    {
                        sharpIdx = sResult.IndexOf("#1>", nIdx + 1);
                    }//if
                }
                catch
                {
                    // If the search for the next record throws, a message is shown and the loop
                    // stops; records already read stay in the grids.
                    MessageBox.Show("고객센터로 문의주십시오");
                    sharpIdx = -1;
                }//try

                // Only the first 10 characters of the user closing date are kept, so any text
                // after a date of the form yyyy-MM-dd is dropped.
                if (userclosingdate.Length > 10)
                {
                    userclosingdate = userclosingdate.Substring(0, 10);
                }

                bool show_chk = false;

                // A record is shown if it has no manager, belongs to the logged-in manager, or
                // belongs to any id in ial_managerIDs. The list is searched in full, even after a
                // match.
                if (managerid == "" || FormBase.managerID == managerid)
                {
                    show_chk = true;
                }
                else
                {
                    for (int s = 0; s < ial_managerIDs.Count; s++)
                    {
                        if (ial_managerIDs[s].ToString() == managerid)
                        {
                            show_chk = true;
                        }
                    }
                }

                if (show_chk)
                {
                    ll_row = dw_list2.InsertRow(0);
                    dw_list2.SetItemString(ll_row, "userid", uid);
                    dw_list2.SetItemString(ll_row, "username", name);
                    dw_list2.SetItemString(ll_row, "usertel", telno);
                    dw_list2.SetItemString(ll_row, "usermemo", memo);
                    dw_list2.SetItemString(ll_row, "partermemo", memo1);
                    dw_list2.SetItemString(ll_row, "rRegion", region);
                    dw_list2.SetItemString(ll_row, "rMemo2", memo2);
                    dw_list2.SetItemString(ll_row, "rMemo3", memo3);
                    dw_list2.SetItemString(ll_row, "ptMemo2", pmemo2);
                    dw_list2.SetItemString(ll_row, "lastlogindate", lastlogin);
                    dw_list2.SetItemString(ll_row, "zipcode", zip_code);
                    dw_list2.SetItemString(ll_row, "userclosingdate", userclosingdate);
                    dw_list2.SetItemString(ll_row, "lastReportAccountDate", lastReportAccountDate);
                    dw_list2.SetItemString(ll_row, "closingPass", closingPass);
                    dw_list2.SetItemString(ll_row, "sn", uid);
                    dw_list2.SetItemString(ll_row, "rhp", rhp);
                    // Unlike the child counts below, bankcount has no fallback, so a non-numeric
                    // value throws out of the whole load.
                    dw_list2.SetItemDouble(ll_row, "bankcount", Convert.ToInt32(bankcount));
                    dw_list2.SetItemString(ll_row, "rregion", region);
                    dw_list2.SetItemString(ll_row, "m_joindate", ls_joindate);

                    // A child count that cannot be parsed as an integer, such as an empty string,
                    // is stored as 0 instead of failing the load.
                    try
                    {
                        dw_list2.SetItemDouble(ll_row, "m_maxChild", Convert.ToInt32(m_maxChild));
                    }
                    catch
                    {
                        dw_list2.SetItemDouble(ll_row, "m_maxChild", 0);
                    }

                    try
                    {
                        dw_list2.SetItemDouble(ll_row, "m_nowChild", Convert.ToInt32(ls_nowChild));
                    }
                    catch
                    {
                        dw_list2.SetItemDouble(ll_row, "m_nowChild", 0);
                    }

                    dw_list2.SetItemString(ll_row, "m_establishdate", m_establishdate);
                    dw_list2.SetItemString(ll_row, "m_memo", m_memo);
                    dw_list2.SetItemString(ll_row, "m_email", m_email);
                    dw_list2.SetItemString(ll_row, "m_ownername", m_ownername);
                    dw_list2.SetItemString(ll_row, "m_servicestartdate", m_servicestartdate);
                    dw_list2.SetItemString(ll_row, "m_servicepay", m_servicepay);
                    dw_list2.SetItemString(ll_row, "managerid", managerid);
                    dw_list2.SetItemString(ll_row, "semuManager", semumanager);
                    dw_list2.SetItemString(ll_row, "semuTel", semutel);
                    dw_list2.SetItemString(ll_row, "d_zip", d_zip);
                    dw_list2.SetItemString(ll_row, "d_address", d_address);
                    dw_list2.SetItemString(ll_row, "m_fax", m_fax);
                    dw_list2.SetItemString(ll_row, "semuFee", semufee);
                    dw_list2.SetItemString(ll_row, "print_type", print_type);

                    // The receipt column is "Y" only when the raw field is exactly 21000101; any
                    // other value, including an empty one, gives "N".
                    if (use_receipt == "21000101")
                    {
                        dw_list2.SetItemString(ll_row, "use_receipt", "Y");
                    }
                    else
                    {
                        dw_list2.SetItemString(ll_row, "use_receipt", "N");
                    }

                    // Rows are flagged "Y" in showchk only while extra manager ids are loaded;
                    // otherwise the column keeps its default.
                    if (ial_managerIDs.Count > 0)
                    {
                        dw_list2.SetItemString(ll_row, "showchk", "Y");
                    }
                } // managerid

                // The contract filter depends on whether closingdate equals 21000101. Combo index
                // 1 drops rows whose closingdate differs from it, index 2 drops rows whose
                // closingdate matches it, and index 0 keeps all rows.
                if (closingdate != "21000101")
                {
                    // The row is looked up by userid, not taken from ll_row, because the manager
                    // filter may not have inserted it. In that case FindRow finds no row and
                    // nothing is labelled or deleted.
                    ll_row = dw_list2.FindRow("userid = '" + uid + "'", 1, dw_list2.RowCount + 1);

                    if (ll_row > 0)
                    {
                        // Rows whose closingdate differs from 21000101 get the button caption "재개"
                        // in ipj_btn1.
                        dw_list2.SetItemString(ll_row, "ipj_btn1", "재개");

                        if (comboBoxContract.SelectedIndex == 1)
                        {
                            dw_list2.DeleteRow(ll_row);
                            // continue skips adding the record to dw_login and dw_batch, so those
                            // grids match the contract filter.
                            continue;
                        }
                    }
                }
                else if (closingdate == "21000101")
                {
                    ll_row = dw_list2.FindRow("userid = '" + uid + "'", 1, dw_list2.RowCount + 1);

                    // With combo index 2, rows whose closingdate is exactly 21000101 are removed
                    // in the same way.
                    if (ll_row > 0 && comboBoxContract.SelectedIndex == 2)
                    {
                        dw_list2.DeleteRow(ll_row);
                        continue;
                    }
                }

                // Every record that passes the contract filter is added here, including records
                // the manager filter kept out of dw_list2.
                ll_row = dw_login.InsertRow(0);
                dw_login.SetItemString(ll_row, "userid", uid);
                dw_login.SetItemString(ll_row, "username", name);
                dw_login.SetItemString(ll_row, "usertel", telno);
                dw_login.SetItemString(ll_row, "rhp", rhp);
                dw_login.SetItemString(ll_row, "sn", uid);

                // dw_batch gets only the name and id of the same records.
                ll_row = dw_batch.InsertRow(0);
                dw_batch.SetItemString(ll_row, "username", name);
                dw_batch.SetItemString(ll_row, "sn", uid);

                dw_batch.SetRedrawOn();
            }


            // The status column header shows the selected month, so month index 2 gives "3 월 상태".
            dw_list2.Modify("nowstatus_sort.text = '" + ll_month + " 월 상태'");



            // The second reply has one short record per facility: the id, then "#1>", then the
            // status text, then ";".
            sResult = RequestListStatusList(ll_year, ll_month);

            //2018년 3월달 내 데이터가 100개 이상 수정되어서 대기업파트 계약내용만 빼고 로딩이 계속 안되는 현상 을 방지하기 위해 아래 조건문 추가
            if (ll_year != 2018 || ll_month != 3)
            {
                // The parse positions are reset because the second reply is read from its start.
                idx = 0;
                nIdx = 0;

                sharpIdx = sResult.IndexOf("#1>");
                uid = "";
                name = "";
                string nowStatus = "";

                while (sharpIdx > -1)
                {
                    //하나의 리스트
                    uid = sResult.Substring(idx, sharpIdx - nIdx);

                    nIdx = sharpIdx;
                    // The status runs from just after "#1>" to the record's ";".
                    sharpIdx = sResult.IndexOf(";", nIdx + 3);
                    nowStatus = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                    idx = sharpIdx + 1;
                    nIdx = idx;

                    try
                    {
                        if (nIdx == sResult.Length)
                        {
                            sharpIdx = -1;
                        }
                        else
                        {
                            sharpIdx = sResult.IndexOf("#1>", nIdx + 1);
                        }//if
                    }
                    catch
                    {
                        MessageBox.Show("고객센터로 문의주십시오");
                        sharpIdx = -1;
                    }//try

                    // The status is written only to facilities already in dw_list2; ids that were
                    // filtered out or are unknown are ignored.
                    ll_row = dw_list2.FindRow("userid = '" + uid + "'", 1, dw_list2.RowCount + 1);

                    if (ll_row > 0)
                    {
                        dw_list2.SetItemString(ll_row, "nowstatus", nowStatus);
                    }
                }
            }
            //end

            ib_retreive = false;

            // Rows are ordered by join date, newest first, and row 1 is made current and selected
            // so the detail view has a row to show.
            if (dw_list2.RowCount > 0)
            {
                dw_list2.SetSort("m_joindate d");
                dw_list2.Sort();

                dw_list2.SetRow(1);
                dw_list2.ScrollToRow(1);
                dw_list2.SelectRow(1, true);
            }

            // The count is taken after the contract deletions, so it matches the visible rows. For
            // example, 12 facilities under the "관리 중인 시설 : " label becomes "관리 중인 시설 : 12".
            int nRC = dw_list2.RowCount;

            string tmpMsg = "";
            if (comboBoxContract.SelectedIndex == 0)
            {
                tmpMsg = "등록된 시설 : ";
            }
            else if (comboBoxContract.SelectedIndex == 1)
            {
                tmpMsg = "관리 중인 시설 : ";
            }
            else if (comboBoxContract.SelectedIndex == 2)
            {
                tmpMsg = "중지 중인 시설 : ";
            }

            tmpMsg += nRC.ToString();

            // The guide text is set through Modify with the message placed inside single quotes.
            dw_list2.Modify("t_guide2.text = '" + tmpMsg + "'");

            dw_list2.SetRedrawOn();
            dw_list2.Refresh();

            dw_login.SetRedrawOn();
            dw_login.Refresh();

            int ll_count = 0;

            DateTime ld_start9day = System.DateTime.Now;

            if (ll_count != 0)
            {
                labelPayGuide.Visible = true;
            }

            // The sort helper is called after the join-date sort above, so its order is the one
            // left on screen.
            SortUserList2(false);

            // Details are shown only when the grid has a current row; an empty result skips this.
            if (dw_list2.CurrentRow > 0)
            {
                showDetailInlist2(dw_list2.CurrentRow);
            }

            // The title is refreshed last, after all the grids are filled.
            setTitle();
        }

        /// <summary>
        /// Fills dw_userPaid from requestAllGroupList with a per-facility payment summary. The
        /// reply uses the same 36-marker layout as the main list, but only the name, id, service
        /// start date, service fee, manager code, bank count, maximum child count and receipt flag
        /// are used.
        /// </summary>
        private void LoadUserGroupPaidList()
        {
            string sResult = requestAllGroupList();
            // Unlike the main list, a missing manager id shows a prompt to enter and verify the
            // code, and the form stays open.
            if (FormBase.managerID == "")
            {
                MessageBox.Show("관리 업체 코드를 입력 후 [코드 인증] 버튼을 클릭해주십시오.");
                return;
            }
            // A "none" reply empties dw_list2, not dw_userPaid, and shows a message telling the
            // user the code does not exist.
            if (sResult == "none")
            {
                dw_list2.Reset();
                MessageBox.Show("해당 관리 업체 코드는 없습니다.\r\n\r\n관리 업체 코드를 확인 후 다시 [코드 인증] 버튼을 클릭해주십시오.");
                return;
            }

            int idx = 0;
            int nIdx = 0;
            int sharpIdx = 0;
            string uid, name;
            string lastlogin;
            string bankcount;
            string m_servicestartdate;
            string m_maxChild;
            string m_servicepay;
            string managerid;
            string use_receipt;
            string tmp;
            int ll_row = 0;


            sharpIdx = sResult.IndexOf("#1>");
            uid = "";
            name = "";
            lastlogin = "";
            bankcount = "";
            m_servicestartdate = "";
            m_maxChild = "";
            m_servicepay = "";
            managerid = "";
            use_receipt = "";
            tmp = "";


            dw_userPaid.SetRedrawOff();
            dw_userPaid.Reset();

            // The flag brackets the fill and is reset only after the loop below finishes.
            ib_retreive = true;

            // Same record walk as in LoadUserAndPayList2; fields that are not needed are read into
            // tmp only to move the position forward.
            while (sharpIdx > -1)
            {
                //하나의 리스트
                uid = sResult.Substring(idx, sharpIdx - nIdx);

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#2>", nIdx + 1);
                name = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#3>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#4>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#5>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#6>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#7>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#8>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#9>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#10>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#11>", nIdx + 1);
                lastlogin = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#12>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#13>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#14>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#15>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#16>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#17>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#18>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#19>", nIdx + 1);
                m_servicepay = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#20>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#21>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#22>", nIdx + 1);
                bankcount = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#23>", nIdx + 1);
                m_servicestartdate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#24>", nIdx + 1);
                m_maxChild = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#25>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#26>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#27>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#28>", nIdx + 1);
                managerid = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#29>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#30>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#31>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#32>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#33>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#34>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#35>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#36>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf(";", nIdx + 3);
                // The receipt field runs from "#36>" to the ";" that ends the record.
                use_receipt = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                idx = sharpIdx + 1;
                nIdx = idx;

                try
                {
                    if (nIdx == sResult.Length)
                    {
                        sharpIdx = -1;
                    }
                    else
                    {
                        sharpIdx = sResult.IndexOf("#1>", nIdx + 1);
                    }//if
                }
                catch
                {
                    MessageBox.Show("고객센터로 문의주십시오");
                    sharpIdx = -1;
                }//try

                if (lastlogin.Length > 10)
                {
                    lastlogin = lastlogin.Substring(0, 10);
                }

                // A row is added for every record, with no manager or contract filter.
                ll_row = dw_userPaid.InsertRow(0);
                dw_userPaid.SetItemString(ll_row, "username", name);
                dw_userPaid.SetItemString(ll_row, "sn", uid);
                dw_userPaid.SetItemString(ll_row, "m_servicestartdate", m_servicestartdate);
                dw_userPaid.SetItemString(ll_row, "m_servicepay", m_servicepay);
                dw_userPaid.SetItemString(ll_row, "personinchargecode", managerid);
                // A non-numeric bank count throws here, while the maximum child count below falls
                // back to 0.
                dw_userPaid.SetItemDouble(ll_row, "bankcount", Convert.ToInt32(bankcount));
                try
                {
                    dw_userPaid.SetItemDouble(ll_row, "maxChild", Convert.ToInt32(m_maxChild));
                }
                catch
                {
                    dw_userPaid.SetItemDouble(ll_row, "maxChild", 0);
                }

                // As in the main list, only the exact value 21000101 marks the receipt column "Y".
                if (use_receipt == "21000101")
                {
                    dw_userPaid.SetItemString(ll_row, "use_receipt", "Y");
                }
                else
                {
                    dw_userPaid.SetItemString(ll_row, "use_receipt", "N");
                }
            }

            ib_retreive = false;

            // Rows are sorted by name in ascending order, and the first one is selected.
            if (dw_userPaid.RowCount > 0)
            {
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
        /// Builds the list of facilities that are being or have been adjusted. A first pass adds
        /// one row per facility from requestList, and a second pass merges the adjustment data from
        /// RequestEditDoneList by id. The rows are then filtered by the checkbox and the brand, and
        /// sorted. A system clock set before 2017 stops the load with a message.
        /// </summary>
        private void LoadEditDoneList()
        {
            // 조정완료 리스트
            if (DateTime.Now.Year < 2017)
            {
                MessageBox.Show("컴퓨터의 날짜가 올바르지 않습니다.\r\n\r\n컴퓨터의 날짜를 바로 조정 후 다시 실행해주십시오.");
                return;
            }

            // This reply's records end after the "#28>" field, so there are 28 markers per record
            // instead of 36.
            string sResult = requestList(true);
            int idx = 0;
            int nIdx = 0;
            int sharpIdx = 0;
            string uid, name;
            string region;
            string telno;
            string rhp;
            string m_servicestartdate;
            string tmp;
            string ued_days, ued_child1, ued_child2, ued_employee, ued_bankremain, ued_memo, ued_date, ued_editcomment;
            int ll_rcEditDone;

            string ll_nowStatus, editdone_memo2, ls_reportDay;

            sharpIdx = sResult.IndexOf("#1>");
            uid = "";
            name = "";
            region = "";
            telno = "";
            rhp = "";
            m_servicestartdate = "";
            tmp = "";
            ued_days = "";
            ued_child1 = "";
            ued_child2 = "";
            ued_employee = "";
            ued_bankremain = "";
            ued_memo = "";
            ued_date = "";
            ued_editcomment = "";
            ll_nowStatus = "";
            editdone_memo2 = "";
            ls_reportDay = "";

            // The grid is cleared and redraw is paused before the first pass.
            dw_editDone.SetRedrawOff();
            dw_editDone.Reset();
            ib_retreive = true;

            while (sharpIdx > -1)
            {
                //하나의 리스트
                uid = sResult.Substring(idx, sharpIdx - nIdx);

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#2>", nIdx + 1);
                name = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#3>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#4>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#5>", nIdx + 1);
                telno = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#6>", nIdx + 1);
                region = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#7>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#8>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#9>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#10>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 3, (sharpIdx - nIdx - 3));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#11>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#12>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#13>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#14>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#15>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#16>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#17>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#18>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#19>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#20>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#21>", nIdx + 1);
                rhp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#22>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#23>", nIdx + 1);
                m_servicestartdate = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#24>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#25>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#26>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#27>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                sharpIdx = sResult.IndexOf("#28>", nIdx + 1);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));

                nIdx = sharpIdx;
                // The field after "#28>" runs to the record's ";".
                sharpIdx = sResult.IndexOf(";", nIdx + 3);
                tmp = sResult.Substring(nIdx + 4, (sharpIdx - nIdx - 4));


                idx = sharpIdx + 1;
                nIdx = idx;

                try
                {
                    if (nIdx == sResult.Length)
                    {
                        sharpIdx = -1;
                    }
                    else
                    {
                        sharpIdx = sResult.IndexOf("#1>", nIdx + 1);
                    }//if
                }
                catch
                {
                    MessageBox.Show("고객센터로 문의주십시오");
                    sharpIdx = -1;
                }//try

                // Each facility starts with nowStatus "-", and that value stays when the second
                // reply has no data for it.
                ll_rcEditDone = dw_editDone.InsertRow(0);
                dw_editDone.SetItemString(ll_rcEditDone, "userid", uid);
                dw_editDone.SetItemString(ll_rcEditDone, "username", name);
                dw_editDone.SetItemString(ll_rcEditDone, "usertel", telno);
                dw_editDone.SetItemString(ll_rcEditDone, "rhp", rhp);
                dw_editDone.SetItemString(ll_rcEditDone, "rregion", region);
                dw_editDone.SetItemString(ll_rcEditDone, "m_servicestartdate", m_servicestartdate);
                dw_editDone.SetItemString(ll_rcEditDone, "nowStatus", "-");
                dw_editDone.SetItemString(ll_rcEditDone, "sn", uid);
            } //while

            // The adjustment reply has 11 marked fields per record: days, two child counts,
            // employee, bank remainder, memo, date, comment, status, a second memo and the report
            // day.
            sResult = RequestEditDoneList();
            int ll_sharp = sResult.IndexOf("#1>");
            idx = 0;
            nIdx = 0;

            while (ll_sharp > -1)
            {
                uid = sResult.Substring(idx, ll_sharp - nIdx);

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#2>", nIdx + 1);
                ued_days = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#3>", nIdx + 1);
                ued_child1 = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#4>", nIdx + 1);
                ued_child2 = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#5>", nIdx + 1);
                ued_employee = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#6>", nIdx + 1);
                ued_bankremain = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#7>", nIdx + 1);
                ued_memo = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#8>", nIdx + 1);
                ued_date = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#9>", nIdx + 1);
                ued_editcomment = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#10>", nIdx + 1);
                // The status follows "#9>", so it uses the three-character offset; the next field
                // follows "#10>" and uses 4.
                ll_nowStatus = sResult.Substring(nIdx + 3, (ll_sharp - nIdx - 3));

                nIdx = ll_sharp;
                ll_sharp = sResult.IndexOf("#11>", nIdx + 1);
                editdone_memo2 = sResult.Substring(nIdx + 4, (ll_sharp - nIdx - 4));

                nIdx = ll_sharp;
                // The report day runs from just after "#11>" to the record's ";".
                ll_sharp = sResult.IndexOf(";", nIdx + 4);
                ls_reportDay = sResult.Substring(nIdx + 4, (ll_sharp - nIdx - 4));

                idx = ll_sharp + 1;
                nIdx = idx;

                try
                {
                    if (nIdx == sResult.Length)
                    {
                        ll_sharp = -1;
                    }
                    else
                    {
                        ll_sharp = sResult.IndexOf("#1>", nIdx + 1);
                    }//if
                }
                catch
                {
                    MessageBox.Show("고객센터로 문의주십시오");
                    ll_sharp = -1;
                }//try

                // The match is made on the sn column, which the first pass filled with the same id
                // as userid; records with no matching row are dropped.
                ll_rcEditDone = dw_editDone.FindRow("sn='" + uid + "'", 1, dw_editDone.RowCount);
                if (ll_rcEditDone > 0)
                {
                    // These counts and the report day are converted with no fallback, so an empty
                    // or non-numeric value throws out of the load.
                    dw_editDone.SetItemDouble(ll_rcEditDone, "ued_days", Convert.ToInt32(ued_days));
                    dw_editDone.SetItemDouble(ll_rcEditDone, "ued_child1", Convert.ToInt32(ued_child1));
                    dw_editDone.SetItemDouble(ll_rcEditDone, "ued_child2", Convert.ToInt32(ued_child2));
                    dw_editDone.SetItemDouble(ll_rcEditDone, "ued_employee", Convert.ToInt32(ued_employee));
                    dw_editDone.SetItemDouble(ll_rcEditDone, "ued_bankremain", Convert.ToInt32(ued_bankremain));
                    // Line breaks in the memo become spaces so it fits on one grid line.
                    dw_editDone.SetItemString(ll_rcEditDone, "ued_memo", ued_memo.Replace("\r\n", " "));
                    dw_editDone.SetItemString(ll_rcEditDone, "ued_date", ued_date);
                    dw_editDone.SetItemString(ll_rcEditDone, "ued_editcomment", ued_editcomment);
                    dw_editDone.SetItemString(ll_rcEditDone, "nowStatus", ll_nowStatus);
                    dw_editDone.SetItemString(ll_rcEditDone, "editdone_memo2", editdone_memo2);
                    dw_editDone.SetItemDouble(ll_rcEditDone, "reportDay", Convert.ToInt32(ls_reportDay));
                }
            }

            // Rows are 1-based. When a row is deleted, the rows below move up, so t is stepped
            // back to check the same position again.
            for (int t = 1; t < dw_editDone.RowCount + 1; t++)
            {
                // With the checkbox ticked, only rows whose status is exactly "조정중" are kept; rows
                // that stayed at "-" are removed too.
                if (checkBoxDoNowShowDone.Checked && dw_editDone.GetItemString(t, "nowStatus") != "조정중")
                {
                    dw_editDone.DeleteRow(t);
                    t--;
                }
                else if (FormBase.brandLogin == "pys")
                {
                    // For the "pys" brand, a row that survives the checkbox test is also removed
                    // when its adjustment date is null or blank.
                    if (dw_editDone.IsItemNull(t, "ued_date") || dw_editDone.GetItemString(t, "ued_date").Trim() == "")
                    {
                        dw_editDone.DeleteRow(t);
                        t--;
                    }
                }
            }



            ib_retreive = false;

            // The fill flag is cleared before sorting, and redraw is turned back on only after the
            // sort.
            SortEditDoneDefault();

            dw_editDone.SetRedrawOn();
            dw_editDone.Refresh();
        }

        /// <summary>
        /// Orders dw_editDone by the sort combo and moves to its first row. Nothing happens when
        /// the grid is empty.
        /// </summary>
        private void SortEditDoneDefault()
        {
            if (dw_editDone.RowCount > 0)
            {
                // SelectRow is called with row 0 and false before the new order is applied.
                dw_editDone.SelectRow(0, false);

                // Index 0 sorts by name ascending; any other index sorts by adjustment date,
                // newest first.
                if (comboBoxEditDoneSort.SelectedIndex == 0)
                {
                    dw_editDone.SetSort("username a");
                }
                else
                {
                    dw_editDone.SetSort("ued_date d");
                }

                dw_editDone.Sort();

                // After sorting, row 1 is made current and scrolled into view, but unlike the
                // other lists it is not selected.
                dw_editDone.SetRow(1);
                dw_editDone.ScrollToRow(1);
            }
        }
    }
}
