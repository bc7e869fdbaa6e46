/*
 * Shows one account's login history in a DataWindow list that can be re-sorted from its headers.
 * SetData titles the window, stores the id and type and calls LoadData. LoadData posts them to a
 * web service through Request_LoginData, splits the text reply into date, time and weekday records
 * and appends them to dw_list. Header clicks reach SortList, which reads and rewrites is_sortLogin
 * so that repeated clicks on one header toggle the direction.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sybase.DataWindow;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace nordelor
{
	public class FormLoginDataDetail : Form
	{
		private DataWindowControl dw_excel;

		private System.Data.OleDb.OleDbConnection oleDbConnection1;

		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		private Point ip_nowMousePosition = Control.MousePosition;

		private DateTime idt_clickTime;

		private SaveFileDialog saveFileDialog1;

		private DataWindowControl dw_list;

		private Container components;

		private string is_userID = "";

		private string is_type = "";

		/// <summary>
		/// Holds a column name, one separator character and a direction letter; code drops the last
		/// two characters to get the column and reads the last one as a or d, so both the initial
		/// space and the later underscore work.
		/// </summary>
		private string is_sortLogin = "logindate d";

		public FormLoginDataDetail()
		{
			InitializeComponent();
			string startupPath = Application.StartupPath;
			oleDbConnection1.ConnectionString = FormBase.dbCs;
			dw_list.LibraryList = startupPath + "\\easynote.pbl";
			dw_list.DataWindowObject = "dw_personinchargemode_logindetail";
		}



		/// <summary>
		/// Types ending in '_1' get one title and all others another; the id and type are stored
		/// before LoadData because the request reads them.
		/// </summary>
		public void SetData(string as_name, string as_id, string as_type)
		{
			if (as_type.EndsWith("_1"))
			{
				Text = "[" + as_name + "] 요양시설 로그인 상세 현황";
			}
			else
			{
				Text = "[" + as_name + "] 업체 로그인 상세 현황";
			}
			is_userID = as_id;
			is_type = as_type;
			LoadData();
		}

		private void LoadData()
		{
			FormLoading formLoading = new FormLoading();
			formLoading.Show();
			string responseText = Request_LoginData();
			ArrayList loginDates = new ArrayList();
			ArrayList loginTimes = new ArrayList();
			ArrayList loginWeeks = new ArrayList();
			int recordStart = 0;
			int fieldStart = 0;
			int markIndex = responseText.IndexOf("#1>");
			string loginDate = "";
			string loginTime = "";
			string loginWeek = "";
			int row = 0;
			// Records look like date#1>time#2>weekday;. For 'D#1>T#2>W;' the pass takes 'D' before
			// index 1, 'T' from index 4 up to the '#2>' at 5 and 'W' from index 8 up to the ';' at
			// 9; recordStart becomes 10, the length, so the loop ends.
			while (markIndex > -1)
			{
				formLoading.stepNext();
				loginDate = responseText.Substring(recordStart, markIndex - fieldStart);
				fieldStart = markIndex;
				markIndex = responseText.IndexOf("#2>", fieldStart + 1);
				loginTime = responseText.Substring(fieldStart + 3, markIndex - fieldStart - 3);
				fieldStart = markIndex;
				markIndex = responseText.IndexOf(";", fieldStart + 3);
				loginWeek = responseText.Substring(fieldStart + 3, markIndex - fieldStart - 3);
				recordStart = markIndex + 1;
				fieldStart = recordStart;
				try
				{
					if (fieldStart == responseText.Length)
					{
						markIndex = -1;
					}
					else
					{
						markIndex = responseText.IndexOf("#1>", fieldStart + 1);
					}
				}
				catch (Exception)
				{
					MessageBox.Show("고객센터로 문의주십시오");
					markIndex = -1;
				}

				loginDates.Add(loginDate);
				loginTimes.Add(loginTime);
				loginWeeks.Add(loginWeek);
			}
			formLoading.Close();
			// An empty reply, as returned after a failed request, has no '#1>', so the existing
			// rows are left as they were.
			if (loginDates.Count == 0)
			{
				return;
			}
			dw_list.SetRedrawOff();
			dw_list.Reset();
			for (int i = 0; i < loginDates.Count; i++)
			{
				// InsertRow(0) appends, and dataNo keeps that row number so SortList can use it as
				// a second key and hold equal values in arrival order.
				row = dw_list.InsertRow(0);
				dw_list.SetItemString(row, "logindate", loginDates[i].ToString());
				dw_list.SetItemString(row, "logintime", loginTimes[i].ToString());
				dw_list.SetItemString(row, "loginweek", loginWeeks[i].ToString());
				dw_list.SetItemDouble(row, "dataNo", row);
			}
			dw_list.SetRedrawOn();
		}

		/// <summary>
		/// Sends userid and type as a form-encoded POST and returns the reply decoded with the
		/// system default code page; on any exception it shows the message and returns an empty
		/// string, and the response is closed in finally either way.
		/// </summary>
		private string Request_LoginData()
		{
			HttpWebResponse httpWebResponse = null;
			string text = "http://www.service.example/EasyNoteWeb/getLoginDetailDataInEW_Type1_.php";
			char[] array = new char[3]
			{
				'?',
				'=',
				'&'
			};
			byte[] array2 = null;
			int num = 0;
			string text2 = "";
			string text3 = "userid=" + EncodeFormValue(is_userID) + "&type=" + EncodeFormValue(is_type);
			try
			{
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(text);
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				StringBuilder stringBuilder = new StringBuilder();
				if (text3 != null)
				{
					// Copies the body segment by segment up to each '?', '=' or '&', appending the
					// delimiter too, then encodes it with the default code page.
					while (num < text3.Length)
					{
						int num2 = text3.IndexOfAny(array, num);
						if (num2 == -1)
						{
							stringBuilder.Append(text3.Substring(num, text3.Length - num));
							break;
						}
						stringBuilder.Append(text3.Substring(num, num2 - num));
						stringBuilder.Append(text3.Substring(num2, 1));
						num = num2 + 1;
					}
					array2 = Encoding.Default.GetBytes(stringBuilder.ToString());
					httpWebRequest.ContentLength = array2.Length;
					Stream requestStream = httpWebRequest.GetRequestStream();
					requestStream.Write(array2, 0, array2.Length);
					requestStream.Close();
				}
				else
				{
					httpWebRequest.ContentLength = 0L;
				}
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();
				Encoding encoding = Encoding.Default;
				text2 = new StreamReader(responseStream, encoding).ReadToEnd();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (httpWebResponse != null)
				{
					httpWebResponse.Close();
				}
			}
			return text2;
		}

		/// <summary>
		/// Percent-escapes only characters that would split or alter a form field, as two uppercase
		/// hex digits: 'a&amp;b=c' becomes 'a%26b%3Dc'. Null gives an empty string; other
		/// characters, spaces included, pass through.
		/// </summary>
		private static string EncodeFormValue(string value)
		{
			if (value == null)
			{
				return "";
			}
			StringBuilder stringBuilder = new StringBuilder();
			foreach (char c in value)
			{
				if (c == '%' || c == '&' || c == '+' || c == '=' || c == '#' || c == '?')
				{
					stringBuilder.Append('%').Append(((int)c).ToString("X2"));
				}
				else
				{
					stringBuilder.Append(c);
				}
			}
			return stringBuilder.ToString();
		}

		public FormLoginDataDetail(bool ab_chk)
		{
			InitializeComponent();
			string startupPath = Application.StartupPath;
			oleDbConnection1.ConnectionString = FormBase.dbCs;
			dw_list.LibraryList = startupPath + "\\easynote.pbl";
			dw_list.DataWindowObject = "dw_personinchargemode_logindetail";
			dw_list.SetRedrawOn();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormLoginDataDetail));
			oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			dw_list = new Sybase.DataWindow.DataWindowControl();
			SuspendLayout();
			saveFileDialog1.DefaultExt = "xls";
			saveFileDialog1.FileName = "이지노트 웹_월별보육료";
			saveFileDialog1.Filter = "엑셀파일|*.xls";
			dw_list.DataWindowObject = "dw_personinchargemode_logindetail";
			dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
			dw_list.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("dw_list.Icon")));
			dw_list.LibraryList = "G:\\Project\\이지노트 웹\\code\\easyNoteWeb\\bin\\x86\\Debug\\easynote.pbl";
			dw_list.Location = new System.Drawing.Point(0, 0);
			dw_list.Name = "dw_list";
			dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
			dw_list.Size = new System.Drawing.Size(337, 545);
			dw_list.TabIndex = 11;
			dw_list.Click += new System.EventHandler(dw_list_Click);
			ClientSize = new System.Drawing.Size(337, 545);
			Controls.Add(dw_list);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormLoginDataDetail";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "로그인 상세 현황";
			Load += new System.EventHandler(FormLoginDataDetail_Load);
			ResumeLayout(false);
		}



		private void FormLoginDataDetail_Load(object sender, EventArgs e)
		{

		}

		private void dw_list_Click(object sender, EventArgs e)
		{
			SortList(ab_chk: true);
		}

		/// <summary>
		/// With ab_chk true the clicked header picks the column, and the direction carries over,
		/// flipping only if that column is already sorted. From 'logindate d', clicking
		/// logindate_sort resets the old header to its tag caption, sorts 'logindate a, dataNo a',
		/// stores 'logindate_a' and shows the caption with ▲; clicking logintime_sort next keeps a.
		/// With ab_chk false the stored sort and arrow are reapplied.
		/// </summary>
		private void SortList(bool ab_chk)
		{
			if (dw_list.RowCount == 0)
			{
				return;
			}
			if (ab_chk)
			{
				ObjectAtPointer objectUnderMouse = dw_list.ObjectUnderMouse;
				if (!objectUnderMouse.Gob.Name.EndsWith("_sort"))
				{
					return;
				}
				objectUnderMouse = dw_list.ObjectUnderMouse;
				string text = objectUnderMouse.Gob.Name.Replace("_sort", "");
				string text2 = is_sortLogin.Substring(is_sortLogin.Length - 1, 1);
				if (text == is_sortLogin.Substring(0, is_sortLogin.Length - 2))
				{
					text2 = ((!(text2 == "a")) ? "a" : "d");
				}
				string text3 = dw_list.Describe(is_sortLogin.Substring(0, is_sortLogin.Length - 2) + "_sort.tag").ToString();
				dw_list.Modify(is_sortLogin.Substring(0, is_sortLogin.Length - 2) + "_sort.text = '" + text3 + "'");
				dw_list.SetSort(text + " " + text2 + ", dataNo a");
				dw_list.Sort();
				is_sortLogin = text + "_" + text2;
				text2 = ((!(text2 == "a")) ? "▼" : "▲");
				string text4 = dw_list.Describe(is_sortLogin.Substring(0, is_sortLogin.Length - 2) + "_sort.tag").ToString();
				dw_list.Modify(is_sortLogin.Substring(0, is_sortLogin.Length - 2) + "_sort.text = '" + text4 + " " + text2 + "'");
			}
			else
			{
				string text5 = is_sortLogin.Substring(0, is_sortLogin.Length - 2);
				string text = is_sortLogin.Substring(is_sortLogin.Length - 1, 1);
				dw_list.SetSort(text5 + " " + text + ", dataNo a");
				dw_list.Sort();
				is_sortLogin = text5 + "_" + text;
				text = ((!(text == "a")) ? "▼" : "▲");
				string text6 = dw_list.Describe(is_sortLogin.Substring(0, is_sortLogin.Length - 2) + "_sort.tag").ToString();
				dw_list.Modify(is_sortLogin.Substring(0, is_sortLogin.Length - 2) + "_sort.text = '" + text6 + " " + text + "'");
			}
		}
	}
}
