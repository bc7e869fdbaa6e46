/*
 * Lets a manager change their password: the Apply label checks the old and new text, then
 * `requestQuery` POSTs the manager id and both passwords as a form body and returns the server's
 * reply text. A reply of "OK" closes the form, "NO" reports a wrong current password, and anything
 * else, including the empty string returned after an exception, shows a general error. Other
 * labels toggle masking of each box or close the form. Dragging with the left button moves the
 * borderless window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace nordelor
{
	public partial class FormChangeManagerPassword : Form
	{
		/// <summary>
		/// Cursor offset inside the form, recorded on mouse down and subtracted while dragging.
		/// </summary>
		private Point ipt_mousePoint;

		public event EventHandler restartEvent;

		private string managerID = "";

		public FormChangeManagerPassword(string id)
		{
			this.InitializeComponent();
			this.oleDbConnection1.ConnectionString = FormBase.dbCs;
			// Sent to the server as partner_id.
			this.managerID = id;
		}

		/// <summary>
		/// Returns true at the first ASCII digit; an empty string gives false.
		/// </summary>
		private bool isContainNumber(string as_data)
		{
			foreach (char c in as_data.ToCharArray())
			{
				if (c >= '0' && c <= '9')
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only ASCII letters count, so a password of Hangul characters alone gives false.
		/// </summary>
		private bool isContainAlphabet(string as_data)
		{
			foreach (char c in as_data.ToCharArray())
			{
				if (c >= 'a' && c <= 'z')
				{
					return true;
				}
				if (c >= 'A' && c <= 'Z')
				{
					return true;
				}
			}
			return false;
		}

		private void buttonChangePassword_Click(object sender, EventArgs e)
		{
			if (this.textBoxPassword_old.Text.Length < 1)
			{
				MessageBox.Show("현재 암호를 입력해주십시오.", FormBase.brandTitle);
				return;
			}
			// The new password is trimmed before counting, so "  abc12  " has 5 characters and is
			// rejected; the old one only needs to be non-empty.
			if (this.textBoxPassword_new.Text.Trim().Length < 6)
			{
				MessageBox.Show("변경 암호를 6 글자 이상으로 입력해주십시오.", FormBase.brandTitle);
				return;
			}
			if (this.textBoxPassword_new.Text.IndexOf("'") > -1 || this.textBoxPassword_new.Text.IndexOf("\\") > -1)
			{
				MessageBox.Show("암호에 포함된 특수 문자중 제한된 문자(' \\)가 있습니다. 암호를 다시 입력해주십시오.", FormBase.brandTitle);
				return;
			}
			// An empty result means the request threw and its message was already shown.
			string text = this.requestQuery();
			if (text == "NO")
			{
				MessageBox.Show("현재 암호가 정확하지 않습니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (text != "OK")
			{
				MessageBox.Show("암호 변경에 문제가 있습니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			this.Close();
		}

		private string requestQuery()
		{
			WebResponse webResponse = null;
			string text = "https://www.partner-portal.example/NordeLor/changePartnerPassword.php";
			char[] array = new char[]
			{
				'?',
				'=',
				'&'
			};
			byte[] array2 = null;
			int i = 0;
			string result = "";
			// Each value is percent-encoded so an '&' or '=' inside a password cannot split or add
			// fields.
			string text2 = string.Concat(new string[]
			{
				"partner_id=",
				this.formEncode(this.managerID),
				"&partner_password_old=",
				this.formEncode(this.textBoxPassword_old.Text.Trim()),
				"&partner_password_new=",
				this.formEncode(this.textBoxPassword_new.Text.Trim())
			});
			try
			{
				WebRequest webRequest = WebRequest.Create(text);
				webRequest.Method = "POST";
				webRequest.ContentType = "application/x-www-form-urlencoded";
				StringBuilder stringBuilder = new StringBuilder();
				if (text2 != null)
				{
					// Copies the body piece by piece up to and including each '?', '=' or '&', so
					// the bytes sent match text2.
					while (i < text2.Length)
					{
						int num = text2.IndexOfAny(array, i);
						if (num == -1)
						{
							stringBuilder.Append(text2.Substring(i, text2.Length - i));
							break;
						}
						stringBuilder.Append(text2.Substring(i, num - i));
						stringBuilder.Append(text2.Substring(num, 1));
						i = num + 1;
					}
					array2 = Encoding.Default.GetBytes(stringBuilder.ToString());
					// ContentLength must be set before GetRequestStream opens the body stream.
					webRequest.ContentLength = (long)array2.Length;
					Stream requestStream = webRequest.GetRequestStream();
					requestStream.Write(array2, 0, array2.Length);
					requestStream.Close();
				}
				else
				{
					webRequest.ContentLength = 0L;
				}
				webResponse = webRequest.GetResponse();
				Stream responseStream = webResponse.GetResponseStream();
				Encoding encoding = Encoding.Default;
				// The whole reply is read as the status word compared with "OK" and "NO".
				result = new StreamReader(responseStream, encoding).ReadToEnd();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if (webResponse != null)
				{
					webResponse.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Encodes in the system ANSI code page: unreserved ASCII stays, every other byte becomes
		/// %XX, so "a b&amp;" gives "a%20b%26"; bytes above 0x7F are always escaped.
		/// </summary>
		private string formEncode(string value)
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach (byte b in Encoding.Default.GetBytes(value ?? ""))
			{
				char c = (char)b;
				if ((c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '-' || c == '_' || c == '.' || c == '~')
				{
					stringBuilder.Append(c);
				}
				else
				{
					stringBuilder.Append('%').Append(b.ToString("X2"));
				}
			}
			return stringBuilder.ToString();
		}

		private void FormChangeManagerPassword_Activated(object sender, EventArgs e)
		{
			this.textBoxPassword_new.Focus();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// '\0' turns masking off and shows the typed text.
			if (this.textBoxPassword_old.PasswordChar == '*')
			{
				this.textBoxPassword_old.PasswordChar = '\0';
				return;
			}
			this.textBoxPassword_old.PasswordChar = '*';
		}

		private void button2_Click(object sender, EventArgs e)
		{
			if (this.textBoxPassword_new.PasswordChar == '*')
			{
				this.textBoxPassword_new.PasswordChar = '\0';
				return;
			}
			this.textBoxPassword_new.PasswordChar = '*';
		}

		private void button3_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FormChangeManagerPassword_MouseDown(object sender, MouseEventArgs e)
		{
			this.ipt_mousePoint = new Point(e.X, e.Y);
		}

		private void FormChangeManagerPassword_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Pressing at (10,5) inside the form with the cursor at screen (300,200) puts the
				// form's corner at (290,195).
				int x = Control.MousePosition.X - this.ipt_mousePoint.X;
				int y = Control.MousePosition.Y - this.ipt_mousePoint.Y;
				base.SetDesktopLocation(x, y);
			}
		}
	}
}
