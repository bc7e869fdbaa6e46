/*
 * Handles the facility-list tab of the person-in-charge form, built around the dw_list2 DataWindow
 * of managed facilities. Moving the row focus fills the detail text boxes and the memo from the
 * database, and SaveDetailInformation writes them back to the current row, to two tables and to
 * the web side through updateDataEM_detail. Grid edits mark a row's row_status as "U", and the
 * save button pushes the marked rows out. A facility is opened by double-click or the start
 * button, which store is_userID and is_userName, set ib_ok and close the form. Checked facilities
 * can be handed to another manager by HTTP POST and are then removed from this form's lists. The
 * shared oleDbConnection1 is opened on demand and closed again by the methods that query it, and
 * ib_retreive mutes the grid handlers while a list is loading.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sybase.DataWindow;
using nordelor.common;
using System.Data.OleDb;
using System.Collections;

namespace nordelor
{
	/// <summary>
	/// FormPersonInChargeMode에 대한 요약 설명입니다.
	/// </summary>
	public partial class FormPersonInChargeMode : Form
	{
		private void comboBoxManagerList_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Repoints the message table at a new manager in two statements: messages sent by the user
		/// get the manager as recipient, and messages addressed to the user get the manager as
		/// sender. Each statement's errors are swallowed on their own, so the second runs even if
		/// the first fails.
		/// </summary>
		private	void	changeTalk(string userID, string managerID)
		{
			string			msg;
			
			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed ) oleDbConnection1.Open();

			msg  = " update ";
			msg += "		_SettingDatabase.dbo.NordeLorMessageTable ";
			msg += "	set ";
			msg += "		toID = ? ";
			msg += "	where ";
			msg += "		fromID = ?";

			try
			{
				// The shared oleDbCommand1 field is replaced for each statement, and the OleDb
				// parameters are matched by position, so the Add order must follow the '?' order
				// in the SQL.
				oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
				oleDbCommand1.Parameters.Add("toID", managerID);
				oleDbCommand1.Parameters.Add("fromID", userID);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			catch (Exception){  }			

			msg  = " update ";
			msg += "		_SettingDatabase.dbo.NordeLorMessageTable ";
			msg += "	set ";
			msg += "		fromID = ? ";
			msg += "	where ";
			msg += "		toID = ?";

			try
			{
				oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
				oleDbCommand1.Parameters.Add("fromID", managerID);
				oleDbCommand1.Parameters.Add("toID", userID);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			catch (Exception){  }			

			// Closes the connection that was opened at the top, so a later caller finds it closed
			// and opens it again.
			oleDbConnection1.Close();
			
			return;
		}

		/// <summary>
		/// Posts one facility's transfer to the web endpoint and returns the response body, or ""
		/// if any step throws. The caller counts only an exact "OK" as success.
		/// </summary>
		private		string		changeManagerOfUser(string userID, string managerID)
		{
			string				url;
			System.Net.WebRequest	wRequest = null;
			System.Net.WebResponse	wResponse = null;
			char[]				charsFormURLEncode = { '?', '=', '&'};
			string				param = "";
			byte[]				postData = null;
			int					index = 0;
			int					idx;
			string				returnValue = "";
			
			url = @"http://www.ledger-host.example/NordeLor/changeManagerOfUser.php";

			// The current manager goes in as the "from" code, and the target is read straight from
			// textBoxToManagerID2, so that box must still hold the target while the transfer loop
			// runs.
			param = "from_personInChargeCode=" + encodeFormValue(managerID) +
					"&to_personInChargeCode=" + encodeFormValue(textBoxToManagerID2.Text.Trim()) +
					"&userID=" + encodeFormValue(userID);

			try
			{
				wRequest = System.Net.WebRequest.Create(url);
				wRequest.Method = "POST";
				wRequest.ContentType = "application/x-www-form-urlencoded";

				// input param to POST protocol format
				System.Text.StringBuilder requestValue = new System.Text.StringBuilder();

				if(param != null)
				{
					// Copies param piece by piece, splitting at '?', '=' and '&' and appending
					// each delimiter after its piece. The result equals the input: "a=1&b=2"
					// becomes "a", "=", "1", "&", "b", "=", "2".
					while(index < param.Length)
					{
						idx = param.IndexOfAny(charsFormURLEncode, index);
						if(idx == -1) { requestValue.Append(param.Substring(index, param.Length-index)); break; }
						requestValue.Append(param.Substring(index, idx-index));
						requestValue.Append(param.Substring(idx, 1));
						index = idx + 1;
					}

					// ContentLength must be set from the byte count before the request stream is
					// opened, because the stream is written with exactly that many bytes.
					postData = System.Text.Encoding.Default.GetBytes(requestValue.ToString());
					wRequest.ContentLength = postData.Length;
					System.IO.Stream sendStream = wRequest.GetRequestStream();
					sendStream.Write(postData, 0, postData.Length);
					sendStream.Close();
					sendStream = null;
				}
				else
				{
					wRequest.ContentLength = 0;
				}

				wResponse = wRequest.GetResponse();

				System.IO.Stream readStream = wResponse.GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.Default;
				System.IO.StreamReader srReadStream = new System.IO.StreamReader(readStream, encode);

				// The body is read with the system default encoding, the same one used for the
				// request.
				returnValue = srReadStream.ReadToEnd();
			}
			catch (Exception)
			{
			}
			finally
			{
				// Only the response is closed here. When an exception happens before the response
				// exists, nothing needs closing.
				if(wResponse != null) wResponse.Close();
			}

			return returnValue;
		}

		/// <summary>
		/// Percent-encodes a form value byte by byte in the system default code page. Letters,
		/// digits and "-_.~" pass through, and every other byte becomes %XX, so "a b" gives
		/// "a%20b". A character that takes two bytes yields two escapes, and null gives "".
		/// </summary>
		private static string encodeFormValue(string value)
		{
			System.Text.StringBuilder	sb = new System.Text.StringBuilder();

			if (value == null) return "";

			foreach (byte b in System.Text.Encoding.Default.GetBytes(value))
			{
				// The comparisons are on raw bytes, so a multibyte character never matches here
				// and is always escaped.
				if ((b >= 'a' && b <= 'z') || (b >= 'A' && b <= 'Z') || (b >= '0' && b <= '9') || b == '-' || b == '_' || b == '.' || b == '~')
					sb.Append((char)b);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}

			return sb.ToString();
		}
		private void buttonShowChangeManager_Click(object sender, EventArgs e)
		{
		}

		private void buttonCancelChange_Click(object sender, EventArgs e)
		{
		}

		private void buttonStartChangeManager_Click(object sender, EventArgs e)
		{
		}

		private void tabPageUserList_em_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Routes a grid button by the name of the object under the mouse. "b_delete" deletes that
		/// row, and "b_stop" toggles by the current ipj_btn1 caption: "중지" stops the user and "재개"
		/// resumes it.
		/// </summary>
		private void dw_list2_ButtonClicked(object sender, Sybase.DataWindow.ButtonClickedEventArgs e)
		{
			if (dw_list2.ObjectUnderMouse.Gob.Name == "b_delete")
			{
				DeleteUser2(dw_list2.ObjectUnderMouse.RowNumber);
				
				return;
			}
			
			if (dw_list2.ObjectUnderMouse.Gob.Name == "b_stop")
			{
				// When the caption is neither value, the click does nothing.
				if (dw_list2.GetItemString(dw_list2.ObjectUnderMouse.RowNumber, "ipj_btn1") == "중지")
				{
					StopUser2(dw_list2.ObjectUnderMouse.RowNumber);
				}
				else if (dw_list2.GetItemString(dw_list2.ObjectUnderMouse.RowNumber, "ipj_btn1") == "재개")
				{
					AllowUser2(dw_list2.ObjectUnderMouse.RowNumber);
				}
				
				return;
			}
		}
		/// <summary>
		/// Records the pointer position so that MouseMove skips a move event arriving at the same
		/// spot.
		/// </summary>
		private void dw_list2_Click(object sender, System.EventArgs e)
		{
			SortUserList2(true);

			if (!FormBase.ib_checkDwByMouse)
				return;

			ip_nowMousePosition = System.Windows.Forms.Control.MousePosition;
		}

		private void dw_list2_DoubleClick(object sender, System.EventArgs e)
		{
			// Rows are 1-based. A double-click on a header or on empty space gives a row outside
			// 1..RowCount and is ignored.
			int				click_pos = dw_list2.ObjectUnderMouse.RowNumber;
			
			if (click_pos < 1 || click_pos > dw_list2.RowCount)
			{
				return;
			}
			
			string			col_name = dw_list2.ObjectUnderMouse.Gob.Name;
			
			// Only the name and sn columns open a facility, so double-clicks on editable cells
			// don't close the form.
			if (col_name != "username" && col_name != "sn")
			{
				return;
			}
			
			if (FormBase.managerID.Replace(" ", "") == "")
			{
				MessageBox.Show("등록된 관리 업체 코드가 없습니다.");
				return;
			}
			
			if (dw_list2.RowCount == 0)
			{
				MessageBox.Show("관리중인 시설이 없습니다.");
				return;
			}
			
			// Opens the facility the same way as buttonStart2_Click: it stores the ids, runs
			// checkNowStatus, then sets ib_ok before closing so the caller can tell a pick from a
			// cancel.
			is_userID = dw_list2.GetItemString(click_pos, "userid");
			is_userName = dw_list2.GetItemString(click_pos, "username");
			
			checkNowStatus();
			
			ib_ok = true;
			this.Close();
		}

		private void dw_list2_ItemChanged(object sender, Sybase.DataWindow.ItemChangedEventArgs e)
		{
			// ItemChanged also fires while rows are being filled, so those events are dropped
			// until loading ends.
			if (ib_retreive)
				return;

			if ( e.RowNumber < 1 )
				return;

			// Switching nowstatus to "마감" or "입력중" takes effect at once through CloseThisNote or
			// OpenThisNote, without waiting for the save button.
			if ( e.ColumnName == "nowstatus" )
			{
				string		userID = dw_list2.GetItemString(e.RowNumber, "sn");

				if ( e.Data == "마감" )
				{
					CloseThisNote("시설", e.RowNumber);
				}
				else if ( e.Data == "입력중" )
				{
					OpenThisNote("시설", e.RowNumber);
				}
			}
			
			// Marks the row so buttonSave2_Click sends it. Every accepted edit marks it, including
			// status changes.
			dw_list2.SetItemString(e.RowNumber, "row_status", "U");
			
			return;
		}

		private void dw_list2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!FormBase.ib_checkDwByMouse)
				return;
			
			// A move event with no change in position is ignored.
			if (ip_nowMousePosition == e.Location)
				return;

			ip_nowMousePosition = e.Location;

			// 매우 빠른 시간 간격으로 마우스가 이동하는 경우에는 전혀 처리하지 않는다...
			TimeSpan	diff = System.DateTime.Now.Subtract(idt_clickTime);
			
			// Sends F2 at most once per 500 ms. A move 300 ms after the last send is skipped and
			// does not reset the timer.
			if(diff.TotalMilliseconds > 500)
			{
				System.Windows.Forms.SendKeys.Send("{F2}");
				idt_clickTime = System.DateTime.Now;
			}
		}
		
		private void dw_list2_RowFocusChanging(object sender, Sybase.DataWindow.RowFocusChangingEventArgs e)
		{
			if (ib_retreive)
				return;

			// noMove is set only by the cancel path in buttonStart2_Click. In that case the new
			// row is not highlighted, and only the old row's highlight is cleared.
			if (!noMove)
			{
				if (dw_list2.RowCount > 0 && e.NewRowNumber > 0)
				{
					dw_list2.SelectRow(e.NewRowNumber, true);
				}
			}
			
			// The upper bound check keeps SelectRow off a stale row number, for example after rows
			// were deleted.
			if (e.CurrentRowNumber > 0 && e.CurrentRowNumber < dw_list2.RowCount + 1)
			{
				dw_list2.SelectRow(e.CurrentRowNumber, false);
			}
			
			// Ends the one-shot move started in buttonStart2_Click by clearing the flag and
			// turning redraw back on, since that path turned redraw off.
			if (noMove)
			{
				noMove = false;
				dw_list2.SetRedrawOn();
			}
		}

		private void dw_list2_RowFocusChanged(object sender, Sybase.DataWindow.RowFocusChangedEventArgs e)
		{
			if (ib_retreive)
				return;

			showDetailInlist2(e.RowNumber);
		}
		
		/// <summary>
		/// Clears every detail box first, so an out-of-range row leaves them empty. labelID and the
		/// print-type combo keep their previous values in that case.
		/// </summary>
		private void showDetailInlist2(int rowNumber)
		{
			// 초기화...
			textBox_m_ownername.Text		= "";
			textBox_m_establishdate.Text	= "";
			
			textBox_rhp.Text				= "";
			textBox_m_servicestartdate.Text	= "";
			textBox_m_maxchild.Text			= "0";
			textBox_m_nowchild.Text			= "0";
			textBox_m_fax.Text				= "";
			textBox_m_email.Text			= "";
			textBox_semuManager.Text		= "";
			textBox_m_joindate.Text			= "";
			textBox_semuTel.Text			= "";
			textBox_semuFee.Text			= "";
			textBox_d_zip.Text				= "";
			textBox_d_address.Text			= "";

			richTextBox1.Rtf				= "";
			textBoxBSN.Text					= "";

			if (rowNumber < 1 || rowNumber > dw_list2.RowCount)
				return;

			labelID.Text					= dw_list2.GetItemString(rowNumber, "username") + " (" + dw_list2.GetItemString(rowNumber, "sn") + ")";
			textBox_m_ownername.Text		= dw_list2.GetItemString(rowNumber, "m_ownername");
			textBox_m_establishdate.Text	= dw_list2.GetItemString(rowNumber, "m_establishdate");
			
			textBox_rhp.Text				= dw_list2.GetItemString(rowNumber, "rhp");
			textBox_m_servicestartdate.Text	= dw_list2.GetItemString(rowNumber, "m_servicestartdate");
			textBox_m_maxchild.Text			= dw_list2.GetItemString(rowNumber, "m_maxchild");
			textBox_m_nowchild.Text			= dw_list2.GetItemString(rowNumber, "m_nowchild");
			textBox_m_fax.Text				= dw_list2.GetItemString(rowNumber, "m_fax");
			textBox_m_email.Text			= dw_list2.GetItemString(rowNumber, "m_email");
			textBox_semuManager.Text		= dw_list2.GetItemString(rowNumber, "semuManager");
			textBox_semuTel.Text			= dw_list2.GetItemString(rowNumber, "semuTel");
			textBox_semuFee.Text			= dw_list2.GetItemString(rowNumber, "semuFee");
			textBox_d_zip.Text				= dw_list2.GetItemString(rowNumber, "d_zip");
			textBox_d_address.Text			= dw_list2.GetItemString(rowNumber, "d_address");
			textBox_m_joindate.Text			= dw_list2.GetItemString(rowNumber, "m_joindate");

			// print_type is stored 1-based and the combo is 0-based: "2" gives index 1, and "0"
			// gives -1, which is clamped to 0. A non-numeric value throws before the decrement, so
			// the index stays 0.
			int			print_type = 0;

			try
			{
				print_type = Convert.ToInt32(dw_list2.GetItemString(rowNumber, "print_type"));
				print_type--;
				if ( print_type < 0 ) print_type = 0;
			}
			catch (Exception) {  }

			this.comboBoxPrintType.SelectedIndex = print_type;
			
			string		msg = "";
			
			// The memo and the business number come from two tables keyed by the row's sn, over
			// the shared connection.
			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed ) oleDbConnection1.Open();			

			msg = " select ";
			msg += "		notepad, initText ";
			msg += "	from ";
			msg += "		nordelor_base.dbo.NordeLorNotepadTable ";
			msg += "	where ";
			msg += "		user_id = ?";

			try
			{
				oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
				oleDbCommand1.Parameters.Add("user_id", dw_list2.GetItemString(rowNumber, "sn"));
				OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				while(dr.Read())
				{
					// A null notepad, or one shorter than two characters, is treated as having no
					// saved RTF, and initText is shown as plain text instead. If the user has no
					// row at all, the memo stays empty from the reset above.
					if ( dr.IsDBNull(0) || dr.GetString(0).Length < 2 )
						this.richTextBox1.Text = dr.GetString(1);
					else 
						this.richTextBox1.Rtf = dr.GetString(0);
				}

				dr.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception){  }

			msg = " select ";
			msg += "		business_code ";
			msg += "	from ";
			msg += "		nordelor_base.dbo.nordelor_users ";
			msg += "	where ";
			msg += "		userID = ?";

			try
			{
				oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
				oleDbCommand1.Parameters.Add("userID", dw_list2.GetItemString(rowNumber, "sn"));
				OleDbDataReader dr2 = oleDbCommand1.ExecuteReader();
				while(dr2.Read())
				{
					// A null business_code leaves the box empty from the reset above.
					if ( !dr2.IsDBNull(0) )
						this.textBoxBSN.Text = dr2.GetString(0);
				}

				dr2.Close();
				oleDbCommand1.Dispose();
			}
			catch (Exception){  }

			oleDbConnection1.Close();
			
			return;
		}
		private void buttonAddNew2_Click(object sender, System.EventArgs e)
		{
			// A non-empty ial_managerIDs list is treated as a group-manager login, which may not
			// register facilities.
			if ( ial_managerIDs.Count > 0 )
			{
				MessageBox.Show("그룹 관리자 아이디로는 새 시설을 등록할 수 없습니다.\r\n\r\n일반 관리자 아이디로 로그인 후 새 시설을 등록해주십시오.");			
				return;
			}

			FormAddNewUser			f = new FormAddNewUser();

			f.ShowDialog();
			
			// Reloads the list only when the add dialog reports a save, so a cancelled dialog
			// keeps the current rows and selection.
			if ( f.IsSaved() )
			{
				LoadUserAndPayList2();
			}
			
			return;
		}

		private void buttonRefresh2_Click(object sender, System.EventArgs e)
		{
			LoadUserAndPayList2();
		}

		private void buttonSaveDetail2_Click(object sender, System.EventArgs e)
		{
			SaveDetailInformation(true);
			
			return;
		}
		
		/// <summary>
		/// Saves the detail panel for dw_list2's current row and returns true only when the
		/// database writes and the web update all succeed. showSaveGuide controls the success
		/// notice; failures always show a message.
		/// </summary>
		private bool SaveDetailInformation(bool showSaveGuide)
		{
			try
			{
				// Validates both counts before anything is written, so bad input changes neither
				// the grid nor the database.
				Convert.ToInt32(textBox_m_maxchild.Text.Trim());
				Convert.ToInt32(textBox_m_nowchild.Text.Trim());
			}
			catch (Exception) { 
				MessageBox.Show("인가정원, 현재인원은 숫자로만 입력해주십시오."); 
				return false;
			}

			string			msg = "";

			// Every value goes to CurrentRow, so the panel must still describe that row.
			// showDetailInlist2 keeps the two in step on each focus change.
			dw_list2.SetItemString(dw_list2.CurrentRow, "m_ownername",				textBox_m_ownername.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "m_establishdate",			textBox_m_establishdate.Text);

			dw_list2.SetItemString(dw_list2.CurrentRow, "rhp",						textBox_rhp.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "m_servicestartdate",		textBox_m_servicestartdate.Text);
			try
			{
				dw_list2.SetItemDouble(dw_list2.CurrentRow, "m_maxchild",				Convert.ToInt32(textBox_m_maxchild.Text));
				dw_list2.SetItemDouble(dw_list2.CurrentRow, "m_nowchild",				Convert.ToInt32(textBox_m_nowchild.Text));
			}
			catch (Exception) {  }
			dw_list2.SetItemString(dw_list2.CurrentRow, "m_fax",					textBox_m_fax.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "m_email",					textBox_m_email.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "semuManager",				textBox_semuManager.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "semuTel",					textBox_semuTel.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "semuFee",					textBox_semuFee.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "d_zip",					textBox_d_zip.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "d_address",				textBox_d_address.Text);
			dw_list2.SetItemString(dw_list2.CurrentRow, "m_joindate",				textBox_m_joindate.Text.Trim());

			// Reverses the mapping in showDetailInlist2: index 1 is stored as "2", and any other
			// index, including -1, is stored as "1".
			if ( this.comboBoxPrintType.SelectedIndex == 1 )
			{
				dw_list2.SetItemString(dw_list2.CurrentRow, "print_type",				"2");
			}
			else
			{
				dw_list2.SetItemString(dw_list2.CurrentRow, "print_type",				"1");
			}

			if ( oleDbConnection1.State == System.Data.ConnectionState.Closed ) oleDbConnection1.Open();			

			int			db_no = 0;
			bool		saveFailed = false;

			msg = " select ";
			msg += "		db_no ";
			msg += "	from ";
			msg += "		nordelor_base.dbo.NordeLorNotepadTable ";
			msg += "	where ";
			msg += "		user_id = ?";

			try
			{
				oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
				oleDbCommand1.Parameters.Add("user_id", dw_list2.GetItemString(dw_list2.CurrentRow, "sn"));
				// When the user has no notepad row, ExecuteScalar returns null and ToString
				// throws. The catch leaves db_no at 0, which picks the insert branch.
				db_no = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
				oleDbCommand1.Dispose();
			}
			catch (Exception){  }

			// An existing row is updated through its db_no, otherwise a new row is inserted, so
			// each user keeps one notepad row.
			if ( db_no > 0 )
			{
				msg = " update nordelor_base.dbo.NordeLorNotepadTable";
				msg += " set notepad = ?";
				msg += "	where ";
				msg += "		db_no = " + db_no;
			
				try
				{
					oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
					oleDbCommand1.Parameters.Add("notepad", this.richTextBox1.Rtf);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				catch (Exception){ saveFailed = true; }			
			}
			else
			{
				msg = " insert into nordelor_base.dbo.NordeLorNotepadTable (user_id, notepad)";
				msg += " values (?, ?) ";
			
				try
				{
					oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
					oleDbCommand1.Parameters.Add("user_id", dw_list2.GetItemString(dw_list2.CurrentRow, "sn"));
					oleDbCommand1.Parameters.Add("notepad", this.richTextBox1.Rtf);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				catch (Exception){ saveFailed = true; }			
			}

			msg			= " update ";
			msg += "		nordelor_base.dbo.nordelor_users ";
			msg += "	set ";
			msg += "		business_code = ? ";
			msg += "	where ";
			msg += "		userID = ?";
			
			try
			{
				oleDbCommand1 = new OleDbCommand(msg, oleDbConnection1);
				// Strips quote, tilde and backslash characters from the business number before
				// storing it.
				oleDbCommand1.Parameters.Add("business_code", this.textBoxBSN.Text.Trim().Replace("\'", "").Replace("~", "").Replace("\\", ""));
				oleDbCommand1.Parameters.Add("userID", dw_list2.GetItemString(dw_list2.CurrentRow, "sn"));
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			catch (Exception){ saveFailed = true; }			
			
			// The database part is finished before the web update, and both run even after a
			// database failure, so the two results are gathered before either is reported.
			oleDbConnection1.Close();
			
			bool		webSaved = this.updateDataEM_detail();	// shows its own box when it fails
			
			// The database failure message takes priority. A web failure has already shown its own
			// message, so it only returns false.
			if ( saveFailed )
			{
				MessageBox.Show("저장 중 오류가 발생하여 일부 정보가 저장되지 않았습니다.");
				return false;
			}
			
			if ( !webSaved ) return false;
			
			if ( showSaveGuide )
			{
				FormSaveNotice			f;
				
				f = new FormSaveNotice("저장되었습니다.", false, false, 278);
				f.Show();
			}
			
			return true;
		}

		private void buttonGuideToUserScreenTop2_Click(object sender, System.EventArgs e)
		{
			FormGuideToUserTopScreen			f = new FormGuideToUserTopScreen();

			f.ShowDialog();
		}
		
		private void buttonSetZipCode2_Click_1(object sender, System.EventArgs e)
		{
			// A zip code lookup needs a current row and a non-empty address.
			if ( dw_list2.RowCount < 1 || dw_list2.CurrentRow < 1 || textBox_d_address.Text.Trim() == "" )
			{
				MessageBox.Show("우편번호를 검색할 자료가 없습니다.");
				return;
			}
			
			string			st = "";
			
			st = SearchZipCodeByAddress(textBox_d_address.Text.Trim());
			
			if ( st == "" )
			{
				MessageBox.Show("우편번호가 검색되지 않았습니다.\r\n\r\n우편번호 DB 에 아직 없는 주소이거나 다른 원인일 수 있으며 고객 센터로 문의주시면 확인 후 조치를 취해드리겠습니다.");			
				return;
			}
			
			// Only the text box is filled. The code reaches the database and the grid only through
			// SaveDetailInformation.
			textBox_d_zip.Text = st;
			
			MessageBox.Show("우편번호가 검색되었습니다.\r\n\r\n[상세 정보 저장] 을 누르셔야 저장됩니다.");			
			
			return; 
		}

		private void buttonSave2_Click(object sender, System.EventArgs e)
		{
			int				cmbo_year, cmbo_month;

			cmbo_year = comboBoxYear.SelectedIndex;
			cmbo_month = comboBoxMonth.SelectedIndex;

			// 연결, 명령 및 자료 집합을 만듭니다...
			OleDbConnection			conn = new OleDbConnection();
			string					ls_curdir = System.Windows.Forms.Application.StartupPath;
			string					ls_userid;

			conn.ConnectionString = FormBase.dbCs;

			if ( conn.State == System.Data.ConnectionState.Closed ) conn.Open();			

			ls_userid = FormBase.userID;
			
			conn.Close();

			// AcceptText commits a cell still being edited, which fires ItemChanged and sets its
			// "U" mark before the loop reads row_status.
			dw_list2.AcceptText();

			for(int i = 1; i < dw_list2.RowCount + 1; i++)
			{
				// On the first failed row the method returns before any mark is cleared. Rows
				// already sent are sent again on the next save.
				if ( dw_list2.GetItemString(i, "row_status") != "N" )
				{
					// updateDataEM has shown the failure; the rows keep their marks for the next save
					if ( !updateDataEM(i) ) return;
					UpdateData_ListStatus(i);
				}
			}
			
			// Clearing the marks only after every row is sent keeps the failure path above able to
			// retry.
			for(int i = 1; i < dw_list2.RowCount + 1; i++)
			{
				dw_list2.SetItemString(i, "row_status", "N");
			}

			// Re-applies the status filter after saving. DeleteRow moves the following rows up by
			// one, so i-- makes the loop test the same index again. With rows 1-3 and row 2
			// deleted, the old row 3 becomes row 2 and is checked next.
			if ( this.comboBoxNowStatus2.SelectedIndex != 0 )
			{
				dw_list2.SetRedrawOff();
	
				for(int i = 1; i < dw_list2.RowCount + 1; i++)
				{
					if ( dw_list2.GetItemString(i, "nowStatus") != this.comboBoxNowStatus2.SelectedItem.ToString() )
					{
						dw_list2.DeleteRow(i);
						i--;
					}
				}
				
				dw_list2.SetRedrawOn();
				dw_list2.Refresh();
			}

			if ( ib_showSaveGuide )
			{
				FormSaveNotice			f;
				
				f = new FormSaveNotice("저장되었습니다.", false, false, 278);
				f.Show();
			}

			return;
		}
		
		private void buttonShowChangeManager2_Click(object sender, EventArgs e)
		{
			dw_list2.AcceptText();
			
			ArrayList				al_userIDs = new ArrayList();
			
			// The count of checked rows only decides whether the transfer panel opens. The ids are
			// gathered again when the transfer starts, so checks made in between still count.
			for (int i = 1; i <= dw_list2.RowCount; i++) 
			{
				if (dw_list2.GetItemString(i, "chk") == "Y")
				{
					al_userIDs.Add(dw_list2.GetItemString(i, "sn"));
				}
			}
			
			if ( al_userIDs.Count == 0 )
			{
				MessageBox.Show("이관할 시설(들)의 [이관] 란을 우선 체크해주십시오.");
				
				return;
			}

			buttonStartChangeManager2.Visible = true;
			buttonCancelChange2.Visible = true;
			panelChangeManager2.Visible = true;
		}
		
		private void comboBoxYear2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ib_retreive)
				return;

			LoadUserAndPayList2();
		}

		private void comboBoxMonth2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ib_retreive)
				return;
			
			LoadUserAndPayList2();
		}

		private void comboBoxNowStatus2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reloads the full list first, then filters it in memory. Index 0 shows all statuses;
			// any other index keeps only rows whose nowStatus equals the selected text.
			LoadUserAndPayList2();

			if ( comboBoxNowStatus2.SelectedIndex == 0 )
				return;
			
			dw_list2.SetRedrawOff();
	
			for(int i = 1; i < dw_list2.RowCount + 1; i++)
			{
				if ( dw_list2.GetItemString(i, "nowStatus") != this.comboBoxNowStatus2.SelectedItem.ToString() )
				{
					dw_list2.DeleteRow(i);
					i--;
				}
			}
			
			dw_list2.SetRedrawOn();
			dw_list2.Refresh();
		}

		private void buttonSearch2_Click(object sender, EventArgs e)
		{
			int				serchRow = 0;
			int				currentRow = dw_list2.CurrentRow;
			string			currentUserName = "";

			// Clears the row highlights first, so only the match found below ends up highlighted.
			dw_list2.SelectRow(0, false);
			
			if ( currentRow > 0 )
				currentUserName = dw_list2.GetItemString(currentRow, "username");
			
			int				startRow = 1;
			
			// If the current row already matches, the search starts after it, so pressing Enter
			// again steps through matches. If no later row matches, serchRow stays on the current
			// row. An empty search text matches every name, because IndexOf("") is 0.
			if ( dw_list2.CurrentRow > 0 && currentUserName.IndexOf(textBoxSearchData2.Text.Trim()) > -1 )
			{
				startRow		= dw_list2.CurrentRow + 1;
				serchRow		= dw_list2.CurrentRow;
			}
			
			for (int i = startRow; i < dw_list2.RowCount + 1; i++)
			{
				// The "pys" brand matches names by prefix; all others match a substring anywhere
				// in the name.
				if ( FormBase.brandLogin == "pys" )
				{
					if ( dw_list2.GetItemString(i, "username").StartsWith(textBoxSearchData2.Text.Trim()) )
					{
						serchRow = i;

						break;
					}
				}
				else
				{
					if ( dw_list2.GetItemString(i, "username").IndexOf(textBoxSearchData2.Text.Trim()) > -1 )
					{
						serchRow = i;

						break;
					}
				}
			}
			
			// When nothing is found, the previous current row and its state are left alone.
			if ( serchRow > 0 )
			{
				dw_list2.SelectRow(dw_list2.CurrentRow, false);
				dw_list2.SetRow(serchRow);
				dw_list2.ScrollToRow(serchRow);
				dw_list2.SelectRow(serchRow, true);
				
				buttonStart2.Focus();
			}
		}

		private void textBoxSearchData2_KeyUp(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return )
			{
				// Enter runs the search with null event arguments, which the search handler never
				// reads.
				buttonSearch2_Click(this, null);
			}
		}		

		private void buttonStart2_Click(object sender, EventArgs e)
		{
			if (FormBase.managerID.Replace(" ", "") == "")
			{
				MessageBox.Show("등록된 관리 업체 코드가 없습니다.");
				return;
			}
			
			if (dw_list2.RowCount == 0)
			{
				MessageBox.Show("관리중인 시설이 없습니다.");
				return;
			}

			textBoxSearchData2.Focus();
			
			DialogResult		rst;
			
			// A three-way prompt: Cancel steps back one row and refocuses the search box, Yes runs
			// the next search, and any other result opens the current facility.
			rst = MessageBoxEx.Show("[" + dw_list2.GetItemString(dw_list2.CurrentRow, "username") + "] 시설의 회계를 관리하시겠습니까 ?\r\n\r\n\r\n[시작] : 선택된 시설의 회계 관리를 시작합니다.\r\n\r\n[계속 검색] : 목록에서 검색어로 계속 검색합니다.", FormBase.brandTitle, "계속 검색", "시작", "취소");
			
			if (rst == DialogResult.Cancel)
			{
				// 이전 거로 다시 되돌림.
				int		nowCurrRow = dw_list2.CurrentRow - 1;

				if ( nowCurrRow > 0 )
				{
					noMove = true;

					dw_list2.SetRedrawOff();
					dw_list2.SetRow(nowCurrRow);
				}

				textBoxSearchData2.SelectAll();
				textBoxSearchData2.Focus();
				
				return;
			}
			else if (rst == DialogResult.Yes)
			{
				buttonStart2.Focus();
				buttonSearch2_Click(this, null);
				
				return;
			}
	
			// Same opening steps as the double-click handler, applied to the current row instead
			// of the clicked one.
			is_userID = dw_list2.GetItemString(dw_list2.CurrentRow, "userid");
			is_userName = dw_list2.GetItemString(dw_list2.CurrentRow, "username");
			
			checkNowStatus();
			
			ib_ok = true;
			this.Close();
		}
		
		private void buttonCancelChange2_Click(object sender, EventArgs e)
		{
			panelChangeManager2.Visible = false;
		}

		private void buttonStartChangeManager2_Click(object sender, EventArgs e)
		{
			// The target id is read again inside changeManagerOfUser, so it is checked here before
			// any request goes out.
			if ( textBoxToManagerID2.Text.Trim() == "" )
			{
				MessageBox.Show("이관받을 관리자 아이디를 선택 또는 입력해주십시오.");
				return;
			}

			// 옮길 시설(들) 자료 수집
			ArrayList		al_userIDs = new ArrayList();
			ArrayList		al_managerIDs = new ArrayList();
			string			msg = "";
			string			msg2 = "";
			int				managerCount = 0;

			for (int i = 1; i <= dw_list2.RowCount; i++) 
			{
				if (dw_list2.GetItemString(i, "chk") == "Y")
				{
					al_userIDs.Add(dw_list2.GetItemString(i, "sn"));
					al_managerIDs.Add(dw_list2.GetItemString(i, "managerid"));
					
					managerCount++;
					
					// Builds the numbered confirmation list, for example "1. name (sn)" on each
					// line.
					msg2 = msg2 + managerCount.ToString() + ". " + dw_list2.GetItemString(i, "username") + " (" + dw_list2.GetItemString(i, "sn") + ")\r\n";
				}
			}

			if ( al_userIDs.Count == 0 )
				return;

			msg = "이전을 받으려는 관리자 아이디는 '" + textBoxToManagerID2.Text.Trim() + "' 이며 ";
			
			if ( al_userIDs.Count == 1 )
			{
				msg = msg + "이전 하려는 시설은 1 군데입니다.\r\n\r\n";
			}
			else
			{
				msg = msg + "이전 하려는 시설들은 " + al_userIDs.Count + " 군데입니다.\r\n\r\n";
			}
			
			msg = msg + msg2;

			msg = msg + "\r\n\r\n진행하시겠습니까 ?";

			if (MessageBox.Show(msg, "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			buttonStartChangeManager2.Visible = false;
			buttonCancelChange2.Visible = false;
			
			string			msg1 = "";
			
			// al_userIDs and al_managerIDs are filled in step, so the same index pairs a facility
			// with its current manager. A failed facility's id is listed for the final message and
			// replaced by "-", so the removal pass below skips it.
			for(int i = 0; i < al_userIDs.Count; i++)
			{
				// 시스템 연동을 통해 자료도 이동시킵니다.
				if ( changeManagerOfUser(al_userIDs[i].ToString(), al_managerIDs[i].ToString()) != "OK" )
				{
					msg1 = msg1 + al_userIDs[i].ToString() + " ";
					al_userIDs[i] = "-";
				}
			}
			
			// Removes each transferred facility from all five lists by sn, with the same i-- step
			// after DeleteRow as the status filter.
			for(int i = 0; i < al_userIDs.Count; i++)
			{
				// 이전(轉移) 등록된 시설ID 를 목록에서 지웁니다...
				for(int k = 1; k < dw_list2.RowCount + 1; k++)
				{
					if ( dw_list2.GetItemString(k, "sn") == al_userIDs[i].ToString() )
					{
						dw_list2.DeleteRow(k);
						k--;
					}
				}

				for(int k = 1; k < dw_editDone.RowCount + 1; k++)
				{
					if ( dw_editDone.GetItemString(k, "sn") == al_userIDs[i].ToString() )
					{
						dw_editDone.DeleteRow(k);
						k--;
					}
				}

				for(int k = 1; k < dw_reportSSIS.RowCount + 1; k++)
				{
					if ( dw_reportSSIS.GetItemString(k, "sn") == al_userIDs[i].ToString() )
					{
						dw_reportSSIS.DeleteRow(k);
						k--;
					}
				}

				for(int k = 1; k < dw_login.RowCount + 1; k++)
				{
					if ( dw_login.GetItemString(k, "sn") == al_userIDs[i].ToString() )
					{
						dw_login.DeleteRow(k);
						k--;
					}
				}

				for(int k = 1; k < dw_userPaid.RowCount + 1; k++)
				{
					if ( dw_userPaid.GetItemString(k, "sn") == al_userIDs[i].ToString() )
					{
						dw_userPaid.DeleteRow(k);
						k--;
					}
				}
			}
			
			// The target box is cleared only after the transfer loop, since changeManagerOfUser
			// reads it. The refresh then reloads dw_list2 from the server.
			comboBoxManagerList2.SelectedIndex = 0;
			textBoxToManagerID2.Text = "";
			panelChangeManager2.Visible = false;
			
			buttonRefresh2_Click(this, null);
			
			if ( msg1 != "" )
			{
				MessageBox.Show("다음 시설은 이관되지 않았습니다.\r\n\r\n" + msg1);
			}
		}

		/// <summary>
		/// These labels act as buttons for rich-text formatting and apply only to the memo's
		/// current selection. A dialog that is not confirmed changes nothing.
		/// </summary>
		private void labelFont_Click(object sender, System.EventArgs e)
		{
			if ( this.fontDialog1.ShowDialog() != DialogResult.OK ) return;

			this.richTextBox1.SelectionFont = this.fontDialog1.Font;
		}

		private void labelFontColor_Click(object sender, System.EventArgs e)
		{
			if ( this.colorDialog1.ShowDialog() != DialogResult.OK ) return;

			this.richTextBox1.SelectionColor = this.colorDialog1.Color;
		}

		private void label33_Click(object sender, System.EventArgs e)
		{
			if ( this.colorDialog1.ShowDialog() != DialogResult.OK ) return;

			this.richTextBox1.SelectionBackColor = this.colorDialog1.Color;
		}

		private void labelAlignLeft_Click(object sender, System.EventArgs e)
		{
			this.richTextBox1.SelectionAlignment = HorizontalAlignment.Left;
		}

		private void labelAlignCenter_Click(object sender, System.EventArgs e)
		{
			this.richTextBox1.SelectionAlignment = HorizontalAlignment.Center;
		}

		private void labelAlignRight_Click(object sender, System.EventArgs e)
		{
			this.richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
		}
	}
}
