/*
 * Helpers for the person-in-charge window. They sort two DataWindow lists by a clicked header and
 * post an edited accounting report result to a web service. They reduce an address to a standard
 * province name and road name, and set a month's status on dw_list2 before passing the row to
 * UpdateData_ListStatus. Both sort helpers go through SortDwList, which reads and rewrites a
 * per-list state string on every call, so each list keeps its own column and direction between
 * clicks.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Sybase.DataWindow;

namespace nordelor
{
    public partial class FormPersonInChargeMode : System.Windows.Forms.Form
    {
        /// <summary>
        /// 닫을 때 보던 탭의 현재 행 (ii_lastMenu 처럼 다음 창에서도 유지).
        /// </summary>
        public static int ii_lastRow;

        private string GetOnlyNumbersFromText(string as_data)
        {
            // A null input gives an empty string, and every non-digit is dropped, so "010-12 34"
            // becomes "0101234".
            return Regex.Replace(as_data ?? "", "[^0-9]", "");
        }

        private void SortReportAccountList(bool ab_chk)
        {
            // Each list passes its own state field by ref, so the state that SortDwList writes
            // back is there for the next click.
            SortDwList(dw_reportSSIS, ref is_sortReportAccount, ab_chk);
        }

        private void SortPartnerUserPaid(bool ab_chk)
        {
            SortDwList(dw_userPaid, ref is_sortPay, ab_chk);
        }

        /// <summary>
        /// SortUserList2 와 같은 방식: 머리글 (*_sort) 을 누르면 그 열로, 같은 열이면 방향을 바꿔 정렬한다.
        /// as_sortState 는 "열_a" / "열_d".
        /// </summary>
        private void SortDwList(DataWindowControl adw, ref string as_sortState, bool ab_chk)
        {
            // An empty list is left as it is, with its state and header text untouched.
            if (adw.RowCount == 0) return;
            // Row 0 with false clears the selection of every row before the rows move.
            adw.SelectRow(0, false);
            // The state must be at least "x_a". The column is everything before the last two
            // characters and the direction is the last one, so "name_d" gives name and d.
            string ls_col = as_sortState.Substring(0, as_sortState.Length - 2);
            string ls_sort = as_sortState.Substring(as_sortState.Length - 1, 1);
            if (ab_chk)
            {
                string ls_name = adw.ObjectUnderMouse.Gob.Name;
                // A click on anything but a "_sort" header object ends the call with nothing
                // changed.
                if (!ls_name.EndsWith("_sort")) return;
                // The old header's text goes back to its tag, which drops its arrow.
                adw.Modify(ls_col + "_sort.text = '" + adw.Describe(ls_col + "_sort.tag") + "'");
                // Clicking the current column flips the direction. A new column keeps the previous
                // direction, so from "name_d" a click on date_sort sorts date descending.
                if (ls_name.Replace("_sort", "") == ls_col) ls_sort = (ls_sort == "a") ? "d" : "a";
                ls_col = ls_name.Replace("_sort", "");
            }
            adw.SetSort(ls_col + " " + ls_sort);
            adw.Sort();
            as_sortState = ls_col + "_" + ls_sort;
            // The active header shows its tag plus ▲ for ascending or ▼ for descending.
            adw.Modify(ls_col + "_sort.text = '" + adw.Describe(ls_col + "_sort.tag") + ((ls_sort == "a") ? " ▲" : " ▼") + "'");
        }

        /// <summary>
        /// 편집한 회계 보고 결과를 저장한다. 보고 일시는 저장한 시점이 된다.
        /// </summary>
        private void SaveReportResult(string as_sn, string as_reportResult)
        {
            // The year is the combo index plus 2005, so index 3 sends 2008. The month is sent as
            // the combo index itself.
            string s = "userSN=" + EncodeFormValue(as_sn) + "&reportResult=" + EncodeFormValue(as_reportResult)
                + "&year=" + (comboBoxYearReport.SelectedIndex + 2005) + "&month=" + comboBoxMonthReport.SelectedIndex
                + "&managerID=" + EncodeFormValue(FormBase.managerID);
            WebResponse response = null;
            try
            {
                WebRequest request = WebRequest.Create("http://www.service.example/NordeLor/updateReportResult.php");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.Default.GetBytes(s);
                request.ContentLength = bytes.Length;
                using (Stream requestStream = request.GetRequestStream())
                    requestStream.Write(bytes, 0, bytes.Length);
                // Any exception while sending or reading ends the call without notice, and finally
                // closes the response whenever one was returned.
                response = request.GetResponse();
            }
            catch (Exception) { }
            finally
            {
                if (response != null) response.Close();
            }
        }

        private static readonly string[] is_cityNames = { "서울특별시", "부산광역시", "대구광역시", "인천광역시", "광주광역시", "대전광역시", "울산광역시", "세종특별자치시",
            "경기도", "강원도", "충청북도", "충청남도", "전라북도", "전라남도", "경상북도", "경상남도", "제주특별자치도" };

        /// <summary>
        /// 주소의 첫 낱말을 시/도의 정식 이름으로 (서울 -> 서울특별시, 충북 -> 충청북도).
        /// </summary>
        private string GetStandardCityName(string as_address)
        {
            string ls_city = as_address.Trim().Split(' ')[0];
            foreach (string ls_name in is_cityNames)
            {
                // A word matches a name it begins, such as "서울", or the name's first and third
                // characters, so "충북" gives 충청북도. The first match in list order wins.
                if (ls_name.StartsWith(ls_city) || ls_city == ls_name.Substring(0, 1) + ls_name.Substring(2, 1)) return ls_name;
            }
            // A first word that matches no name comes back unchanged.
            return ls_city;
        }

        /// <summary>
        /// 도로명: 시/도 뒤에서 처음으로 "로" 또는 "길" 로 끝나는 낱말, 없으면 "".
        /// </summary>
        private string GetStandardRoadName(string as_address)
        {
            string[] ls_words = as_address.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // The search starts at the second word, skipping the province, so "서울 종로구 세종대로 1"
            // gives 세종대로.
            for (int i = 1; i < ls_words.Length; i++)
            {
                if (ls_words[i].EndsWith("로") || ls_words[i].EndsWith("길")) return ls_words[i];
            }
            return "";
        }

        /// <summary>
        /// 시설의 선택된 달을 마감한다 (월 상태를 바로 서버에 기록).
        /// </summary>
        private void CloseThisNote(string as_kind, int ai_row)
        {
            dw_list2.SetItemString(ai_row, "nowstatus", "마감");
            UpdateData_ListStatus(ai_row);
        }

        /// <summary>
        /// 마감된 달을 다시 연다 (입력중).
        /// </summary>
        private void OpenThisNote(string as_kind, int ai_row)
        {
            dw_list2.SetItemString(ai_row, "nowstatus", "입력중");
            UpdateData_ListStatus(ai_row);
        }
    }
}
