/*
 * Sends facility, status and edit-done changes from the form's DataWindow rows to HTTP endpoints,
 * and loads the person-in-charge's group managers, pricing terms, name and bank name when the form
 * opens. Every request method follows the same steps: build a key=value&... string, percent-encode
 * each text value with EncodeFormValue, copy it into a StringBuilder split on '?', '=' and '&',
 * POST the Encoding.Default bytes as a form body, then read the reply. FormPersonInChargeMode_Load
 * calls getGroupIDs before it tests ial_managerIDs, then calls GetPartnerInformation, which sets
 * the ii_* pay fields. The static ii_lastRow restores the row that was selected in the tab that is
 * open. All requests block the calling thread until the server replies or throws.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace nordelor
{
  public partial class FormPersonInChargeMode : Form
  {
    /// <summary>
    /// Saves every edited column of the current dw_list2 row in one POST and returns false only
    /// when building or sending the request throws. The server's reply is read but never checked,
    /// so true means only that the HTTP exchange finished without an exception. A non-success
    /// status makes GetResponse throw WebException, which ends in the catch block.
    /// </summary>
    private bool updateDataEM_detail()
    {
      HttpWebResponse response = null;
      string requestUriString = "http://www.service.example/NordeLor/updateNData2.php";
      // These separators drive the copy loop below. It appends each run of text and then the
      // separator that follows it.
      char[] chArray = new char[3]{ '?', '=', '&' };
      byte[] bytes = null;
      int startIndex = 0;
      // Writes any value still in the DataWindow's edit control into the row buffer, so
      // CurrentRow's GetItemString calls below see what the user just typed.
      this.dw_list2.AcceptText();
      int row = this.dw_list2.CurrentRow;
      // Most text columns go through the same cleanup before encoding: '~' becomes '-', ';'
      // becomes ':', apostrophes are removed and the ends are trimmed. For example " A;B's~ " is
      // sent as "A:Bs-".
      string s = "rName=" + EncodeFormValue(this.dw_list2.GetItemString(row, "username").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&userSN=" + EncodeFormValue(this.dw_list2.GetItemString(row, "userid").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&rTel=" + EncodeFormValue(this.dw_list2.GetItemString(row, "usertel").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&userMemo=" + EncodeFormValue(this.dw_list2.GetItemString(row, "usermemo").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      // The column is spelled "partermemo" while the posted key is "partnerMemo". The key names
      // the server expects differ from several column names here.
      s += "&partnerMemo=" + EncodeFormValue(this.dw_list2.GetItemString(row, "partermemo").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&rMemo2=" + EncodeFormValue(this.dw_list2.GetItemString(row, "rMemo2").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&rMemo3=" + EncodeFormValue(this.dw_list2.GetItemString(row, "rMemo3").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&ptMemo2=" + EncodeFormValue(this.dw_list2.GetItemString(row, "ptMemo2").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&nowStatus=" + EncodeFormValue(this.dw_list2.GetItemString(row, "nowStatus").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      // The phone column skips the '~'/';' replacement and only loses apostrophes before
      // GetOnlyNumbersFromText.
      s += "&rhp=" + EncodeFormValue(this.GetOnlyNumbersFromText(this.dw_list2.GetItemString(row, "rhp").Replace("'", "")));
      s += "&rregion=" + EncodeFormValue(this.dw_list2.GetItemString(row, "rregion").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&m_servicestartdate=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_servicestartdate").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      // The double goes in through default string conversion with no encoding, so it uses the
      // current culture's number format. For example 3 gives "3".
      s += "&bankcount=" + this.dw_list2.GetItemDouble(row, "bankcount");
      s += "&joindate=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_joindate").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&print_type=" + EncodeFormValue(this.dw_list2.GetItemString(row, "print_type"));
      // Any exception while reading the numeric column is caught and replaced by 0, so a missing
      // or unreadable value still yields a complete body.
      try
      {
        // The column m_maxChild is posted under the key m_maxPeople, and m_nowChild below under
        // m_nowPeople.
        s += "&m_maxPeople=" + this.dw_list2.GetItemDouble(row, "m_maxChild").ToString();
      }
      catch (Exception ex)
      {
        s += "&m_maxPeople=0";
      }
      try
      {
        s += "&m_nowPeople=" + this.dw_list2.GetItemDouble(row, "m_nowChild").ToString();
      }
      catch (Exception ex)
      {
        s += "&m_nowPeople=0";
      }
      // From here on the fields only lose apostrophes and are trimmed. '~' and ';' are kept and
      // are then percent-encoded.
      s += "&m_establishdate=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_establishdate").Replace("'", "").Trim());
      s += "&m_memo=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_memo").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&m_email=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_email").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&m_ownername=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_ownername").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&m_servicepay=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_servicepay").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
      s += "&zipcode=" + EncodeFormValue(this.dw_list2.GetItemString(row, "zipcode").Replace("'", "").Trim());
      s += "&userclosingdate=" + EncodeFormValue(this.dw_list2.GetItemString(row, "userclosingdate").Replace("'", "").Trim());
      s += "&closingpass=" + EncodeFormValue(this.dw_list2.GetItemString(row, "closingpass").Replace("'", "").Trim());
      s += "&semuManager=" + EncodeFormValue(this.dw_list2.GetItemString(row, "semuManager").Replace("'", "").Trim());
      s += "&semuTel=" + EncodeFormValue(this.dw_list2.GetItemString(row, "semuTel").Replace("'", "").Trim());
      s += "&d_zip=" + EncodeFormValue(this.dw_list2.GetItemString(row, "d_zip").Replace("'", "").Trim());
      s += "&d_address=" + EncodeFormValue(this.dw_list2.GetItemString(row, "d_address").Replace("'", "").Trim());
      s += "&m_fax=" + EncodeFormValue(this.dw_list2.GetItemString(row, "m_fax").Replace("'", "").Trim());
      // The semuFee column is posted as m_semuPay.
      s += "&m_semuPay=" + EncodeFormValue(this.dw_list2.GetItemString(row, "semuFee").Replace("'", "").Trim());
      // bsn comes from textBoxBSN, not from the row, so it is the same for whichever row is saved.
      s += "&bsn=" + EncodeFormValue(this.GetOnlyNumbersFromText(this.textBoxBSN.Text));
      try
      {
        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        httpWebRequest.Method = "POST";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        StringBuilder stringBuilder = new StringBuilder();
        if (s != null)
        {
          // Copies s piece by piece: each run before a separator, then the separator itself.
          // Because EncodeFormValue escapes '?', '=' and '&' in values, the only separators left
          // are the key/value ones, and the result equals s.
          while (startIndex < s.Length)
          {
            int symbol = s.IndexOfAny(chArray, startIndex);
            if (symbol == -1)
            {
              stringBuilder.Append(s.Substring(startIndex, s.Length - startIndex));
              break;
            }
            stringBuilder.Append(s.Substring(startIndex, symbol - startIndex));
            stringBuilder.Append(s.Substring(symbol, 1));
            startIndex = symbol + 1;
          }
          // After encoding, the body is plain ASCII, so these bytes match the characters.
          // ContentLength has to be set before GetRequestStream is called, and it must equal the
          // number of bytes written.
          bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
          httpWebRequest.ContentLength = bytes.Length;
          Stream requestStream = httpWebRequest.GetRequestStream();
          requestStream.Write(bytes, 0, bytes.Length);
          requestStream.Close();
        }
        else
          httpWebRequest.ContentLength = 0L;
        // Blocks until the server answers. An HTTP error status throws here and skips the read
        // below.
        response = (HttpWebResponse) httpWebRequest.GetResponse();
        StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.Default);
        char[] buffer = new char[256];
        // Reads at most 256 characters of the reply and discards them. The result does not depend
        // on the reply's content.
        streamReader.Read(buffer, 0, 256);
      }
      catch (Exception ex)
      {
        // Shows the exception message under a save-failure notice and reports false to the caller.
        MessageBox.Show("저장하지 못했습니다.\r\n\r\n" + ex.Message);
        return false;
      }
      finally
      {
        // Runs on success and on failure. response stays null when the exception came before
        // GetResponse returned.
        if (response != null)
          response.Close();
      }
      return true;
    }

    /// <summary>
    /// Posts the nowStatus of row ai_row for the year and month picked in the combos. A failure is
    /// shown in a message box and returns nothing, so callers cannot tell it failed. The row's
    /// value in dw_list2 is left as the user set it.
    /// </summary>
    private void UpdateData_ListStatus(int ai_row)
    {
      // Combo index 0 maps to year 2005, and each later index adds a year. Month index 0 maps to
      // month 1.
      int year = this.comboBoxYear.SelectedIndex + 2005;
      int month = this.comboBoxMonth.SelectedIndex + 1;
      HttpWebResponse response = null;
      string requestUriString = "http://www.service.example/NordeLor/updateNowStatus.php";
      char[] chArray = new char[3]{ '?', '=', '&' };
      byte[] bytes = null;
      int startIndex = 0;
      // rTel is always posted empty. managerID comes from the shared FormBase field, not from the
      // row.
      string s = "userSN=" + EncodeFormValue(this.dw_list2.GetItemString(ai_row, "userid")) + "&rTel=&nowStatus=" + EncodeFormValue(this.dw_list2.GetItemString(ai_row, "nowStatus").Replace("'", "")) + "&year=" + year + "&month=" + month + "&managerID=" + EncodeFormValue(FormBase.managerID);
      try
      {
        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        httpWebRequest.Method = "POST";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        StringBuilder stringBuilder = new StringBuilder();
        if (s != null)
        {
          // Same copy loop as in updateDataEM_detail; it reproduces s unchanged.
          while (startIndex < s.Length)
          {
            int symbol = s.IndexOfAny(chArray, startIndex);
            if (symbol == -1)
            {
              stringBuilder.Append(s.Substring(startIndex, s.Length - startIndex));
              break;
            }
            stringBuilder.Append(s.Substring(startIndex, symbol - startIndex));
            stringBuilder.Append(s.Substring(symbol, 1));
            startIndex = symbol + 1;
          }
          bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
          httpWebRequest.ContentLength = bytes.Length;
          Stream requestStream = httpWebRequest.GetRequestStream();
          requestStream.Write(bytes, 0, bytes.Length);
          requestStream.Close();
        }
        else
          httpWebRequest.ContentLength = 0L;
        response = (HttpWebResponse) httpWebRequest.GetResponse();
        StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.Default);
        char[] buffer = new char[256];
        // Up to 256 reply characters are read and ignored.
        streamReader.Read(buffer, 0, 256);
      }
      catch (Exception ex)
      {
        // Shows a failure notice that includes the exception message. The method then just
        // returns.
        MessageBox.Show("상태 변경을 저장하지 못했습니다.\r\n\r\n" + ex.Message);
      }
      finally
      {
        if (response != null)
          response.Close();
      }
    }

    /// <summary>
    /// Posts the edit-done figures of dw_editDone row ai_row and returns the server's trimmed
    /// reply, cut to its first 256 characters. On any exception it returns "", the same value as an
    /// empty reply, so a caller cannot tell the two apart.
    /// </summary>
    private string UpdateUserEditDoneData(int ai_row)
    {
      // Uses the edit-done tab's own year and month combos, with the same mapping: index 0 is year
      // 2005 and month 1.
      int year = this.comboBoxEditDoneYear.SelectedIndex + 2005;
      int month = this.comboBoxEditDoneMonth.SelectedIndex + 1;
      HttpWebResponse response = null;
      string requestUriString = "http://www.service.example/NordeLor/updateEditDoneRequest.php";
      char[] chArray = new char[3]{ '?', '=', '&' };
      byte[] bytes = null;
      int startIndex = 0;
      string result = "";
      // The five ued_* numbers are doubles appended with default conversion and no encoding. The
      // text fields are encoded, and only editcomment also gets the '~'/';' replacement and
      // trimming.
      string s = "userSN=" + EncodeFormValue(this.dw_editDone.GetItemString(ai_row, "sn"))
        + "&year=" + year
        + "&month=" + month
        + "&child1=" + this.dw_editDone.GetItemDouble(ai_row, "ued_child1")
        + "&child2=" + this.dw_editDone.GetItemDouble(ai_row, "ued_child2")
        + "&employee=" + this.dw_editDone.GetItemDouble(ai_row, "ued_employee")
        + "&days=" + this.dw_editDone.GetItemDouble(ai_row, "ued_days")
        + "&bankremain=" + this.dw_editDone.GetItemDouble(ai_row, "ued_bankremain")
        + "&requestmemo=" + EncodeFormValue(this.dw_editDone.GetItemString(ai_row, "ued_memo").Replace("'", ""))
        + "&editcomment=" + EncodeFormValue(this.dw_editDone.GetItemString(ai_row, "ued_editcomment").Replace("~", "-").Replace(";", ":").Replace("'", "").Trim())
        + "&managerID=" + EncodeFormValue(FormBase.managerID)
        + "&nowStatus=" + EncodeFormValue(this.dw_editDone.GetItemString(ai_row, "nowstatus").Replace("'", ""))
        + "&editdone_memo2=" + EncodeFormValue(this.dw_editDone.GetItemString(ai_row, "editdone_memo2").Replace("'", ""));
      try
      {
        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        httpWebRequest.Method = "POST";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        StringBuilder stringBuilder = new StringBuilder();
        if (s != null)
        {
          while (startIndex < s.Length)
          {
            int symbol = s.IndexOfAny(chArray, startIndex);
            if (symbol == -1)
            {
              stringBuilder.Append(s.Substring(startIndex, s.Length - startIndex));
              break;
            }
            stringBuilder.Append(s.Substring(startIndex, symbol - startIndex));
            stringBuilder.Append(s.Substring(symbol, 1));
            startIndex = symbol + 1;
          }
          bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
          httpWebRequest.ContentLength = bytes.Length;
          Stream requestStream = httpWebRequest.GetRequestStream();
          requestStream.Write(bytes, 0, bytes.Length);
          requestStream.Close();
        }
        else
          httpWebRequest.ContentLength = 0L;
        response = (HttpWebResponse) httpWebRequest.GetResponse();
        StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.Default);
        char[] buffer = new char[256];
        // count is 0 on an empty body, and result then stays "". At most 256 characters are read,
        // so a longer reply is cut off before Trim.
        int count = streamReader.Read(buffer, 0, 256);
        if (count > 0)
          result = new string(buffer, 0, count).Trim();
      }
      catch (Exception ex)
      {
      }
      finally
      {
        if (response != null)
          response.Close();
      }
      return result;
    }

    /// <summary>
    /// Returns is_nowStatus as it was last set elsewhere in the form. This method makes no request.
    /// </summary>
    public string getUserNowStatus()
    {
      return this.is_nowStatus;
    }

    /// <summary>
    /// Percent-encodes value for a form body. It converts the text to bytes with Encoding.Default
    /// and keeps only ASCII letters, digits and "-_.~". Every other byte becomes %XX in uppercase
    /// hex. For example "A&amp;B c" becomes "A%26B%20c". A space becomes %20, not '+'. A character
    /// that takes several bytes becomes several %XX groups. Null and "" both return "".
    /// </summary>
    private static string EncodeFormValue(string value)
    {
      if (string.IsNullOrEmpty(value))
        return "";
      StringBuilder sb = new StringBuilder();
      foreach (byte b in Encoding.Default.GetBytes(value))
      {
        // Casting the byte to char means any byte of 0x80 or above can never match the ranges
        // below, so all such bytes are escaped.
        char c = (char) b;
        if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
          sb.Append(c);
        else
          sb.Append('%').Append(b.ToString("X2"));
      }
      return sb.ToString();
    }

    private void dw_list_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
    {
    }

    /// <summary>
    /// Fetches the managers in this person-in-charge's group, fills ial_managerIDs and
    /// ial_managerNicks, and rebuilds comboBoxManagerList2. The load code reads these lists
    /// afterwards. Any request failure is swallowed and gives an empty responseText. In that case
    /// the method returns at once and leaves the lists and combo as they were.
    /// </summary>
    private void getGroupIDs()
    {
      HttpWebResponse response = null;
      string requestUriString = "http://www.service.example/NordeLor/getGroupManagers.php";
      char[] chArray = new char[3]{ '?', '=', '&' };
      string s = "personInChargeCode=" + EncodeFormValue(FormBase.managerID);
      byte[] bytes = null;
      string responseText = "";
      response = null;
      bytes = null;
      int startIndex = 0;
      try
      {
        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        httpWebRequest.Method = "POST";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        StringBuilder stringBuilder = new StringBuilder();
        if (s != null)
        {
          while (startIndex < s.Length)
          {
            int symbol = s.IndexOfAny(chArray, startIndex);
            if (symbol == -1)
            {
              stringBuilder.Append(s.Substring(startIndex, s.Length - startIndex));
              break;
            }
            stringBuilder.Append(s.Substring(startIndex, symbol - startIndex));
            stringBuilder.Append(s.Substring(symbol, 1));
            startIndex = symbol + 1;
          }

          bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
          httpWebRequest.ContentLength = bytes.Length;
          Stream requestStream = httpWebRequest.GetRequestStream();
          requestStream.Write(bytes, 0, bytes.Length);
          requestStream.Close();
        }
        else
          httpWebRequest.ContentLength = 0L;
        response = (HttpWebResponse) httpWebRequest.GetResponse();
                Stream responseStream = response.GetResponseStream();
                // The whole reply is read, unlike the 256-character reads in the update methods,
                // because the manager list can be any length.
                responseText = new StreamReader(responseStream, Encoding.Default).ReadToEnd();
      }
      catch (Exception ex)
      {
      }
      finally
      {
        if (response != null)
          response.Close();
      }


      if (responseText == "")
        return;
      // The reply is parsed as repeated "id:::::nick;;;;;" pairs. For example
      // "a:::::A;;;;;b:::::;;;;;" gives IDs a and b with nicks "A" and the no-nick placeholder.
      // After the second pair scanIndex is 23, which is at least length − 1 = 22, so the loop
      // stops. A reply with no ":::::" leaves both lists empty.
      int scanIndex = 0;
      int startIndex1 = responseText.IndexOf(":::::");
      // The lists are cleared only after a non-empty reply, so a failed request keeps the previous
      // entries.
      this.ial_managerIDs.Clear();
      this.ial_managerNicks.Clear();
      while (startIndex1 > -1)
      {
        // scanIndex starts at 0 and always points just past the last five-character marker, so the
        // ID is the text between that point and the next ":::::".
        this.ial_managerIDs.Add(responseText.Substring(scanIndex, startIndex1 - scanIndex));
        scanIndex = startIndex1 + 5;
        startIndex1 = responseText.IndexOf(";;;;;", scanIndex);
        if (startIndex1 >= 0)
        {
          // Two ";;;;;" markers with nothing between them give a placeholder nick instead of an
          // empty string. This keeps the combo text readable.
          if (startIndex1 - scanIndex > 0)
            this.ial_managerNicks.Add(responseText.Substring(scanIndex, startIndex1 - scanIndex));
          else
            this.ial_managerNicks.Add("담당자 미입력");
          if (startIndex1 >= 0)
          {
            scanIndex = startIndex1 + 5;
            // Stops when fewer than two characters remain after the last ";;;;;", so trailing text
            // that is too short is not searched for another ID.
            if (scanIndex >= responseText.Length - 1)
              break;
            startIndex1 = responseText.IndexOf(":::::", scanIndex);
          }
          else
            break;
        }
        else
          break;
      }
      // Removes the first entry equal to the logged-in managerID, trimmed, from both lists at the
      // same index. The lists stay aligned, and a manager cannot pick themselves.
      for (int index = 0; index < this.ial_managerIDs.Count; ++index)
      {
        if (this.ial_managerIDs[index].ToString() == FormBase.managerID.Trim())
        {
          this.ial_managerIDs.RemoveAt(index);
          this.ial_managerNicks.RemoveAt(index);
          break;
        }
      }
      // ib_load is true while the combo is cleared, refilled and reset to index 0, and false again
      // afterwards.
      this.ib_load = true;
      this.comboBoxManagerList2.Items.Clear();
      // Index 0 is a prompt line, not a manager. Manager i is therefore at combo index i + 1.
      this.comboBoxManagerList2.Items.Add("업무를 이관할 관리자 아이디를 선택해주십시오.");
      for (int index = 0; index < this.ial_managerNicks.Count; ++index)
      {
        // Pads the ID with spaces and cuts it to exactly 30 characters, so the nicks line up in a
        // column. For example "b" becomes "b" plus 29 spaces, then "(nick)". An ID longer than 30
        // characters is cut short.
        string paddedID = (this.ial_managerIDs[index].ToString() + "                              ").Substring(0, 30);
        this.comboBoxManagerList2.Items.Add(paddedID + "(" + this.ial_managerNicks[index].ToString() + ")");
      }
      this.comboBoxManagerList2.SelectedIndex = 0;
      this.ib_load = false;
    }

    /// <summary>
    /// Runs when the form opens. getGroupIDs must run before the ial_managerIDs.Count test, because
    /// that call is what fills the list. The count then decides whether the transfer button shows
    /// and what FormBase.isGroupID holds. When ii_lastRow is greater than 0, the method reloads the
    /// selected tab's data and moves back to that row, checking it against each DataWindow's
    /// RowCount.
    /// </summary>
    private void FormPersonInChargeMode_Load(object sender, EventArgs e)
    {
      // The login tab is taken off before anything else, so SelectedTab below is already one of
      // the remaining pages.
      this.tabControl1.TabPages.RemoveByKey("tabPageLogin");
      this.getGroupIDs();
      this.buttonShowChangeManager2.Visible = true;
      // An empty manager list can mean there are no other managers, but also that the request
      // failed. Both cases hide the transfer button.
      if (this.ial_managerIDs.Count == 0)
      {
        this.buttonShowChangeManager2.Visible = false;
        FormBase.isGroupID = false;
      }
      else
        FormBase.isGroupID = true;
      this.comboBoxNowStatus2.SelectedIndex = 0;
      // Loads the pricing terms into the ii_* pay fields. A bad reply only shows a message, and
      // the form still opens.
      this.GetPartnerInformation();
      Console.WriteLine("tabControl1.SelectedTab.Name:" + this.tabControl1.SelectedTab.Name);
      // ii_lastRow is static, so it carries a row number across instances of this form. 0 or less
      // means there is no row to restore and no list to reload here.
      if (FormPersonInChargeMode.ii_lastRow <= 0)
        return;
      if (this.tabControl1.SelectedTab.Name == "tabPageList")
      {
        // Each branch stops timer1 before loading, so a timer tick does not run while the list is
        // reloaded.
        this.timer1.Stop();
        this.labelPayGuide.Visible = false;
        this.LoadUserAndPayList2();
        // The row is restored only when it still exists. If the list got shorter, the selection is
        // left unchanged.
        if (FormPersonInChargeMode.ii_lastRow <= this.dw_list2.RowCount)
        {
          this.dw_list2.SetRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_list2.ScrollToRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_list2.SelectRow(FormPersonInChargeMode.ii_lastRow, true);
        }
      }
      else if (this.tabControl1.SelectedTab.Name == "tabPageReportAccount")
      {
        this.timer1.Stop();
        this.LostReportSSIS();
        if (FormPersonInChargeMode.ii_lastRow <= this.dw_reportSSIS.RowCount)
        {
          this.dw_reportSSIS.SetRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_reportSSIS.ScrollToRow(FormPersonInChargeMode.ii_lastRow);
        }
      }
      else if (this.tabControl1.SelectedTab.Name == "tabPageEditDone")
      {
        this.timer1.Stop();
        this.LoadEditDoneList();
        if (FormPersonInChargeMode.ii_lastRow <= this.dw_editDone.RowCount)
        {
          this.dw_editDone.SetRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_editDone.ScrollToRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_editDone.SelectRow(FormPersonInChargeMode.ii_lastRow, true);
        }
      }
      else if (this.tabControl1.SelectedTab.Name == "tabPageLogin")
      {
        this.timer1.Stop();
        this.LoadLoginData();
        if (FormPersonInChargeMode.ii_lastRow <= this.dw_login.RowCount)
        {
          this.dw_login.SetRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_login.ScrollToRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_login.SelectRow(FormPersonInChargeMode.ii_lastRow, true);
        }
      }
      else if (this.tabControl1.SelectedTab.Name == "tabPageUserPaid")
      {
        this.timer1.Stop();
        // This tab loads both dw_list2 and the paid list, then restores the row in dw_userPaid.
        this.LoadUserAndPayList2();
        this.LoadPartnerUserPaidList();
        if (FormPersonInChargeMode.ii_lastRow <= this.dw_userPaid.RowCount)
        {
          this.dw_userPaid.SetRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_userPaid.ScrollToRow(FormPersonInChargeMode.ii_lastRow);
          this.dw_userPaid.SelectRow(FormPersonInChargeMode.ii_lastRow, true);
        }
      }
      // Runs after whichever branch ran, with its own range check. dw_list2 gets the saved row as
      // well, even when a different tab is open.
      if (FormPersonInChargeMode.ii_lastRow > this.dw_list2.RowCount)
        return;
      this.dw_list2.SetRow(FormPersonInChargeMode.ii_lastRow);
      this.dw_list2.ScrollToRow(FormPersonInChargeMode.ii_lastRow);
      this.dw_list2.SelectRow(FormPersonInChargeMode.ii_lastRow, true);
    }

    /// <summary>
    /// Reads the pricing terms for this person-in-charge and sets ii_pay, ii_payVat, ii_bankPay,
    /// ii_receiptPay and the two ii_extendMonths* fields. The reply holds ten values separated by
    /// the markers "#1&gt;" to "#9&gt;" and ended by ";". For a failed request responseText is "",
    /// "#1&gt;" is not found, and the error message appears.
    /// </summary>
    private void GetPartnerInformation()
    {
      HttpWebResponse response = null;
      string requestUriString = "http://www.service.example/NordeLor/getPartnerInformation.php";
      char[] chArray = new char[3]{ '?', '=', '&' };

      string requestPost = "personInChargeCode=" + EncodeFormValue(FormBase.managerID);
      byte[] bytes = null;
      string responseText = "";
      response = null;
      bytes = null;
      int startIndex = 0;
      try
      {
        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        httpWebRequest.Method = "POST";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        StringBuilder stringBuilder = new StringBuilder();
        if (requestPost != null)
        {
          while (startIndex < requestPost.Length)
          {
            int symbol = requestPost.IndexOfAny(chArray, startIndex);
            if (symbol == -1)
            {
              stringBuilder.Append(requestPost.Substring(startIndex, requestPost.Length - startIndex));
              break;
            }
            stringBuilder.Append(requestPost.Substring(startIndex, symbol - startIndex));
            stringBuilder.Append(requestPost.Substring(symbol, 1));
            startIndex = symbol + 1;
          }

          bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
          httpWebRequest.ContentLength = bytes.Length;
          Stream requestStream = httpWebRequest.GetRequestStream();
          requestStream.Write(bytes, 0, bytes.Length);
          requestStream.Close();
        }
        else
          httpWebRequest.ContentLength = 0L;
        response = (HttpWebResponse)httpWebRequest.GetResponse();
        Stream responseStream = response.GetResponseStream();
        responseText = new StreamReader(responseStream, Encoding.Default).ReadToEnd();
      }
      catch (Exception ex)
      {
      }
      finally
      {
        if (response != null)
          response.Close();
      }

      int startIndex0 = responseText.IndexOf("#1>");

      string extensionPayNoteYear = "";
      string extensionPayNoteYearVat = "";
      string extensionPayNoteMonth = "";
      string extensionPayNoteMonthVat = "";
      string extensionPayBankYear = "";
      string extensionPayBankMonth = "";
      string role = "";
      string partnerBankName = "";
      string extendPayReceiptYear = "";
      string extensionPayReceiptMonth = "";

      if (startIndex0 < 0)
      {
        MessageBox.Show("결제 관리에 적용된 정보가 정확하지 않습니다.\r\n\r\n고객 센터 1500-0000 로 문의주십시오");
      }
      else
      {
        // The first value is everything before "#1>". Each later value lies between two markers,
        // so each start index is the previous marker's position plus its 3 characters.
        extensionPayNoteYear = responseText.Substring(0, startIndex0);
        int startIndex1 = responseText.IndexOf("#2>", startIndex0 + 1);

        // Cut "#2>"
        extensionPayNoteYearVat = responseText.Substring(startIndex0 + 3, startIndex1 - startIndex0 - 3);
        int startIndex2 = responseText.IndexOf("#3>", startIndex1 + 1);

        // Cut "#3>"
        extensionPayNoteMonth = responseText.Substring(startIndex1 + 3, startIndex2 - startIndex1 - 3);
        int startIndex3 = responseText.IndexOf("#4>", startIndex2 + 1);

        // Cut "#4>"
        extensionPayNoteMonthVat = responseText.Substring(startIndex2 + 3, startIndex3 - startIndex2 - 3);
        int startIndex4 = responseText.IndexOf("#5>", startIndex3 + 1);

        // Cut "#5>"
        extensionPayBankYear = responseText.Substring(startIndex3 + 3, startIndex4 - startIndex3 - 3);
        int startIndex5 = responseText.IndexOf("#6>", startIndex4 + 1);

        // Cut "#6>"
        extensionPayBankMonth = responseText.Substring(startIndex4 + 3, startIndex5 - startIndex4 - 3);
        int startIndex6 = responseText.IndexOf("#7>", startIndex5 + 1);

        // Cut "#7>"
        role = responseText.Substring(startIndex5 + 3, startIndex6 - startIndex5 - 3);
        int startIndex7 = responseText.IndexOf("#8>", startIndex6 + 1);

        // Cut "#8>"
        partnerBankName = responseText.Substring(startIndex6 + 3, startIndex7 - startIndex6 - 3);

        // Cut "#9>"
        int startIndex8 = responseText.IndexOf("#9>", startIndex7 + 1);
        extendPayReceiptYear = responseText.Substring(startIndex7 + 3, startIndex8 - startIndex7 - 3);

        // Cut ";"
        int startIndex9 = responseText.IndexOf(";", startIndex8 + 3);
        extensionPayReceiptMonth = responseText.Substring(startIndex8 + 3, startIndex9 - startIndex8 - 3);
        // Only "Y" changes the flag. Any other value leaves ib_isGroupID as it was; it is never
        // set back to false here.
        if (role == "Y")
          this.ib_isGroupID = true;

        int extensionPayInteger_Note_Year = 0;
        int extensionPayInteger_Note_Year_Vat = 0;
        int extensionPayInteger_Bank_Year = 0;
        int extensionPayInteger_Bank_Month = 0;
        int extensionPayInteger_Note_Month = 0;
        int extensionPayInteger_Note_Month_Vat = 0;
        int extensionPayInteger_Receipt_Year = 0;
        int extensionPayInteger_Receipt_Month = 0;

        // All eight amounts must parse as integers. If any fails, for example an empty field, the
        // message is shown and the method returns before any ii_* field is assigned.
        try
        {
          extensionPayInteger_Note_Year = Convert.ToInt32(extensionPayNoteYear);
          extensionPayInteger_Note_Year_Vat = Convert.ToInt32(extensionPayNoteYearVat);
          extensionPayInteger_Note_Month = Convert.ToInt32(extensionPayNoteMonth);
          extensionPayInteger_Note_Month_Vat = Convert.ToInt32(extensionPayNoteMonthVat);
          extensionPayInteger_Bank_Year = Convert.ToInt32(extensionPayBankYear);
          extensionPayInteger_Bank_Month = Convert.ToInt32(extensionPayBankMonth);
          extensionPayInteger_Receipt_Year = Convert.ToInt32(extendPayReceiptYear);
          extensionPayInteger_Receipt_Month = Convert.ToInt32(extensionPayReceiptMonth);
        }
        catch (Exception ex)
        {
          MessageBox.Show("결제 관리에 적용된 정보가 정확하지 않습니다.\r\n\r\n고객 센터 1500-0000 로 문의주십시오");
          return;
        }
        // Monthly note pricing applies whenever the monthly amount plus its VAT is above zero.
        // Otherwise the yearly amounts apply. For example NoteYear 100, NoteYearVat 10 and both
        // monthly fields 0 give ii_extendMonthsNote 12, ii_pay 100 and ii_payVat 10.
        if (extensionPayInteger_Note_Month + extensionPayInteger_Note_Month_Vat > 0)
        {
          this.ii_extendMonthsNote = 1;
          this.ii_pay = extensionPayInteger_Note_Month;
          this.ii_payVat = extensionPayInteger_Note_Month_Vat;
        }
        else
        {
          this.ii_extendMonthsNote = 12;
          this.ii_pay = extensionPayInteger_Note_Year;
          this.ii_payVat = extensionPayInteger_Note_Year_Vat;
        }
        // Bank pricing is chosen on its own: a positive monthly amount means a 1-month period,
        // otherwise the yearly amount and a 12-month period.
        if (extensionPayInteger_Bank_Month > 0)
        {
          this.ii_extendMonthsBank = 1;
          this.ii_bankPay = extensionPayInteger_Bank_Month;
        }
        else
        {
          this.ii_extendMonthsBank = 12;
          this.ii_bankPay = extensionPayInteger_Bank_Year;
        }
        // The receipt amount follows the bank period chosen above, not its own fields: monthly
        // receipt pay with a 1-month bank period, yearly otherwise.
        if (this.ii_extendMonthsBank == 1)
        {
          this.ii_receiptPay = extensionPayInteger_Receipt_Month;
        }
        else
        {
          this.ii_extendMonthsBank = 12;
          this.ii_receiptPay = extensionPayInteger_Receipt_Year;
        }
      }
    }

    /// <summary>
    /// Sets the window title to the partner name and the facility count. It also stores the bank
    /// name. Both values come from separate blocking requests, which return "" on failure.
    /// </summary>
    private void setTitle()
    {
      int rowCount = this.dw_list2.RowCount;
      // The "n" format adds group separators and, in cultures with two decimals, a decimal part.
      // For example 1234 becomes "1,234.00", and cutting the last 3 characters leaves "1,234". The
      // cut assumes that two-decimal, one-separator layout.
      string text = rowCount.ToString("n");

      string str = text.Substring(0, text.Length - 3);

      this.is_partnerName = this.getPartnerName();
      this.is_partnerBankName = this.GetPartnerBankName();

      this.Text = "[" + this.is_partnerName + "] - " + str + " 개 시설 등록";
    }

    /// <summary>
    /// Returns the whole reply body as the bank name, untrimmed, or "" if the request throws.
    /// </summary>
    private string GetPartnerBankName()
    {
      HttpWebResponse response = null;
      string requestUriString = "http://www.service.example/NordeLor/getPersonInChargeBankName.php";
      char[] chArray = new char[3]{ '?', '=', '&' };
      string s = "personInChargeCode=" + EncodeFormValue(FormBase.managerID);
      byte[] bytes = null;
      int startIndex = 0;
      string str = "";
      try
      {
        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        httpWebRequest.Method = "POST";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        StringBuilder stringBuilder = new StringBuilder();
        if (s != null)
        {
          while (startIndex < s.Length)
          {
            int symbol = s.IndexOfAny(chArray, startIndex);
            if (symbol == -1)
            {
              stringBuilder.Append(s.Substring(startIndex, s.Length - startIndex));
              break;
            }
            stringBuilder.Append(s.Substring(startIndex, symbol - startIndex));
            stringBuilder.Append(s.Substring(symbol, 1));
            startIndex = symbol + 1;
          }
          bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
          httpWebRequest.ContentLength = bytes.Length;
          Stream requestStream = httpWebRequest.GetRequestStream();
          requestStream.Write(bytes, 0, bytes.Length);
          requestStream.Close();
        }
        else
          httpWebRequest.ContentLength = 0L;
        response = (HttpWebResponse) httpWebRequest.GetResponse();
        Stream responseStream = response.GetResponseStream();
        str = new StreamReader(responseStream, Encoding.Default).ReadToEnd();
      }
      catch (Exception ex)
      {
      }
      finally
      {
        if (response != null)
          response.Close();
      }
      return str;
    }

    /// <summary>
    /// Returns the whole reply body as the partner name used in the title, untrimmed, or "" if the
    /// request throws.
    /// </summary>
    private string getPartnerName()
    {
      HttpWebResponse response = null;
      string requestUriString = "http://www.service.example/NordeLor/getPersonInChargeName.php";
      char[] chArray = new char[3]{ '?', '=', '&' };
      string s = "personInChargeCode=" + EncodeFormValue(FormBase.managerID);
      byte[] bytes = null;
      int startIndex = 0;
      string str = "";
      try
      {
        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(requestUriString);
        httpWebRequest.Method = "POST";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        StringBuilder stringBuilder = new StringBuilder();
        if (s != null)
        {
          while (startIndex < s.Length)
          {
            int symbol = s.IndexOfAny(chArray, startIndex);
            if (symbol == -1)
            {
              stringBuilder.Append(s.Substring(startIndex, s.Length - startIndex));
              break;
            }
            stringBuilder.Append(s.Substring(startIndex, symbol - startIndex));
            stringBuilder.Append(s.Substring(symbol, 1));
            startIndex = symbol + 1;
          }
          bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
          httpWebRequest.ContentLength = bytes.Length;
          Stream requestStream = httpWebRequest.GetRequestStream();
          requestStream.Write(bytes, 0, bytes.Length);
          requestStream.Close();
        }
        else
          httpWebRequest.ContentLength = 0L;
        response = (HttpWebResponse) httpWebRequest.GetResponse();
        Stream responseStream = response.GetResponseStream();
        str = new StreamReader(responseStream, Encoding.Default).ReadToEnd();
      }
      catch (Exception ex)
      {
      }
      finally
      {
        if (response != null)
          response.Close();
      }
      return str;
    }

    private void buttonSearch_Click(object sender, EventArgs e)
    {
    }

    private void buttonAddNew_Click(object sender, EventArgs e)
    {
    }

    private void panel1_Paint(object sender, PaintEventArgs e)
    {
    }

    private void comboBoxNowStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void textBoxSearchData_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private void buttonShowBatchPanel_Click(object sender, EventArgs e)
    {
    }

    private void buttonHidePanelBatch_Click(object sender, EventArgs e)
    {
    }

    private void buttonBatchApply_Click(object sender, EventArgs e)
    {
    }

    private void comboBoxBatchType_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void dw_list_MouseDown(object sender, MouseEventArgs e)
    {
    }

    private void dw_list_MouseMove(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// Asks for confirmation, sends a delete request for row ai_row with a "yyyyMMdd HHmmss"
    /// timestamp, and removes the row from dw_list2 only if that request did not set
    /// ib_requestFailed.
    /// </summary>
    private void DeleteUser2(int ai_row)
    {
      if (MessageBox.Show("정말로 [" + this.dw_list2.GetItemString(ai_row, "username").Replace("'", "") + "] 계약을 해지하시겠습니까 ?\r\n\r\n신청시 명단에서 즉시 삭제됩니다.", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        return;
      string s = string.Format("{0:yyyyMMdd HHmmss}", DateTime.Now);
      // The flag is cleared first, so a failure left over from an earlier request cannot stop this
      // deletion.
      this.ib_requestFailed = false;
      this.RequestPartnerDeleteUser(ai_row, s);
      if (this.ib_requestFailed)
        return;   // RequestPartnerDeleteUser has shown the failure; the facility stays on the list
      // The name is read again before DeleteRow, because after deletion ai_row no longer refers to
      // this facility.
      string str = this.dw_list2.GetItemString(ai_row, "username").Replace("'", "");
      this.dw_list2.DeleteRow(ai_row);
      MessageBox.Show("[" + str + "] 계약 해지 신청이 접수되었습니다.");
    }
  }
}
