/*
 * A Windows Forms dialog takes a depositor name and sends a payment-confirmation request as an SMS
 * through an HTTP form post. Callers fill it with setMoney, setGuide and setSN before showing it.
 * The Load handler then reads the first guide text to decide whether to shrink the window. The
 * request button checks the name, builds a message from the serial number, the stored amount and
 * the name, posts it through sendSMS and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace nordelor
{
	/// <summary>
	/// Summary description for FormCheckPay.
	/// </summary>
	public class FormCheckPay : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelGuide;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button buttonRequestCheck;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.TextBox textBoxTel;
		private System.Windows.Forms.TextBox textBoxSN;
		private System.Windows.Forms.TextBox textBoxPayName;
		private System.Windows.Forms.Label labelGuide2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelGuide3;

		public FormCheckPay()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this check
				// skips it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonRequestCheck = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxTel = new System.Windows.Forms.TextBox();
            this.textBoxSN = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPayName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelGuide = new System.Windows.Forms.Label();
            this.labelGuide2 = new System.Windows.Forms.Label();
            this.labelGuide3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(26, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "정품 번호 :";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 207);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "휴대 전화 :";
            this.label3.Visible = false;
            // 
            // buttonRequestCheck
            // 
            this.buttonRequestCheck.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonRequestCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRequestCheck.Location = new System.Drawing.Point(14, 412);
            this.buttonRequestCheck.Name = "buttonRequestCheck";
            this.buttonRequestCheck.Size = new System.Drawing.Size(288, 48);
            this.buttonRequestCheck.TabIndex = 4;
            this.buttonRequestCheck.Text = "입금 확인 요청";
            this.buttonRequestCheck.UseVisualStyleBackColor = false;
            this.buttonRequestCheck.Click += new System.EventHandler(this.buttonRequestCheck_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonClose.Location = new System.Drawing.Point(320, 412);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(160, 48);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "다음에 확인";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxTel
            // 
            this.textBoxTel.Location = new System.Drawing.Point(88, 203);
            this.textBoxTel.Name = "textBoxTel";
            this.textBoxTel.Size = new System.Drawing.Size(133, 21);
            this.textBoxTel.TabIndex = 2;
            this.textBoxTel.Text = "15550100";
            this.textBoxTel.Visible = false;
            // 
            // textBoxSN
            // 
            this.textBoxSN.Enabled = false;
            this.textBoxSN.Location = new System.Drawing.Point(98, 45);
            this.textBoxSN.Name = "textBoxSN";
            this.textBoxSN.Size = new System.Drawing.Size(327, 21);
            this.textBoxSN.TabIndex = 1;
            this.textBoxSN.TextChanged += new System.EventHandler(this.textBoxSN_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(26, 119);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 8;
            this.label4.Text = "입금자명  :";
            // 
            // textBoxPayName
            // 
            this.textBoxPayName.Location = new System.Drawing.Point(98, 114);
            this.textBoxPayName.Name = "textBoxPayName";
            this.textBoxPayName.Size = new System.Drawing.Size(327, 21);
            this.textBoxPayName.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxPayName);
            this.groupBox1.Controls.Add(this.textBoxTel);
            this.groupBox1.Controls.Add(this.textBoxSN);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(12, 153);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 189);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " 입금 시설 정보 ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(96, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(244, 23);
            this.label2.TabIndex = 12;
            this.label2.Text = "(모르시는 경우 공란으로 남겨주십시오.)";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(224, 208);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(232, 23);
            this.label7.TabIndex = 10;
            this.label7.Text = "(확인 후 승인 완료 문자가 전송됩니다.)";
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(96, 142);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(244, 23);
            this.label8.TabIndex = 11;
            this.label8.Text = "(입금자명이 다른 경우 확인이 지연됩니다.)";
            // 
            // labelGuide
            // 
            this.labelGuide.BackColor = System.Drawing.Color.White;
            this.labelGuide.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelGuide.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelGuide.Location = new System.Drawing.Point(12, 21);
            this.labelGuide.Name = "labelGuide";
            this.labelGuide.Size = new System.Drawing.Size(469, 32);
            this.labelGuide.TabIndex = 13;
            this.labelGuide.Text = "사용 기간이 00 일 남았습니다.";
            this.labelGuide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelGuide2
            // 
            this.labelGuide2.BackColor = System.Drawing.Color.White;
            this.labelGuide2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelGuide2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelGuide2.Location = new System.Drawing.Point(12, 54);
            this.labelGuide2.Name = "labelGuide2";
            this.labelGuide2.Size = new System.Drawing.Size(469, 32);
            this.labelGuide2.TabIndex = 14;
            this.labelGuide2.Text = "금액 : 100,000 원   |   계좌번호 : 국민은행 000000-00-000000 (홍길동)";
            this.labelGuide2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelGuide3
            // 
            this.labelGuide3.BackColor = System.Drawing.Color.White;
            this.labelGuide3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelGuide3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelGuide3.Location = new System.Drawing.Point(12, 87);
            this.labelGuide3.Name = "labelGuide3";
            this.labelGuide3.Size = new System.Drawing.Size(469, 32);
            this.labelGuide3.TabIndex = 16;
            this.labelGuide3.Text = "입금 계좌 : 국민은행 000000-00-000000 (홍길동)";
            this.labelGuide3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormCheckPay
            // 
            this.ClientSize = new System.Drawing.Size(505, 512);
            this.Controls.Add(this.labelGuide3);
            this.Controls.Add(this.labelGuide2);
            this.Controls.Add(this.labelGuide);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRequestCheck);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "입금 확인";
            this.Load += new System.EventHandler(this.FormCheckPay_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonRequestCheck_Click(object sender, System.EventArgs e)
		{
			String ls_tel;

			// Dashes and spaces are removed, so "12-34 5" becomes "12345", and this stripped value
			// is what goes into the message.
			ls_tel = textBoxTel.Text.Replace("-","").Replace(" ","");

			// 입금자명
			if (textBoxPayName.Text.Replace(" ","") == "") {
				// A name made only of spaces counts as empty, because spaces are removed before
				// the comparison, and the dialog stays open.
				MessageBox.Show("입금자명을 입력해주십시오.");
				return;
			}

			// SMS 문자 전송	- 담당자에게 부과 가이드 내용을 확인 하도록 한다.
			sendSMS(ls_tel, "<입금확인요청> SN:" + textBoxSN.Text + " 금액:" + ii_money.ToString() + 
										" 입금자명:" + textBoxPayName.Text.Replace(" ","") + " 전화:" + ls_tel);

			// sendSMS returns no status, so this confirmation appears whenever that call returns
			// without throwing.
			MessageBox.Show("담당자에게 통보되었습니다.\r\n\r\n빠른 시간내로 확인하겠습니다.\r\n\r\n고맙습니다.");
			this.Close();
		}
		
		/// <summary>
		/// Amount placed in the SMS text; it stays 0 until setMoney parses a value.
		/// </summary>
		private int ii_money;
		public void setMoney(String as_money)
		{
			try {
				// Thousands separators are stripped, so "100,000" becomes 100000; null or
				// non-numeric input throws, the exception is swallowed and the previous amount is
				// kept.
				ii_money = Convert.ToInt32(as_money.Replace(",",""));								
			} catch (Exception) {
			}
		}

		public void setGuide(String as_guide1,String as_guide2)
		{
			// This must run before the form loads, since FormCheckPay_Load inspects
			// labelGuide.Text to choose the layout.
			labelGuide.Text = as_guide1;
			labelGuide2.Text = as_guide2;
		}

		public void setSN(String as_sn)
		{
			textBoxSN.Text = as_sn;
		}

		private void FormCheckPay_Load(object sender, System.EventArgs e)
		{
			// When the first guide text contains the marker string, the window is cut to 534x152
			// and capped there, so the guide labels stay visible while the group box (top at 153)
			// and the buttons fall outside it.
			if (labelGuide.Text.IndexOf("아이편한장부") > -1) {
				this.Size = new System.Drawing.Size(534 ,152);
				this.MaximumSize = this.Size;
			}

			textBoxTel.Focus();
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////

		// 문자 전송에 새로 적용된 방법
		private void sendSMS(String as_tel, String as_text)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Only sendMemo is percent-encoded; the other fields are fixed values appended as they
			// are.
			sb.Append("caller=15550100");
			sb.Append("&callee=01055501234|");
			sb.Append("&sendTIme=");
			sb.Append("&sendMemo=" + Uri.EscapeDataString(as_text));
			sb.Append("&sendKey=YOUR_SEND_KEY");
			sb.Append("&userID=[프로그램]");

			// The byte count is taken from the UTF-8 encoding rather than the character count,
			// because the body holds non-ASCII text.
			byte[] postDataBytes = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
			
			System.Net.HttpWebRequest httpWReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://sms-service.example/SMSHub/SendSMS_SH.aspx");
			httpWReq.Method = "POST";
			httpWReq.ContentType = "application/x-www-form-urlencoded";
			// ContentLength is set before GetRequestStream because HttpWebRequest does not allow
			// changing it once the request stream is open.
			httpWReq.ContentLength = postDataBytes.Length;

			System.IO.Stream stream = httpWReq.GetRequestStream();
			stream.Write(postDataBytes, 0, postDataBytes.Length);
			stream.Close();

			try {
				System.IO.StreamReader sr = new System.IO.StreamReader(((System.Net.HttpWebResponse)httpWReq.GetResponse()).GetResponseStream(), System.Text.Encoding.UTF8);
				String ls_result = sr.ReadToEnd();
				// The reply is read as UTF-8 and compared exactly with "OK" and "NO"; any other
				// text, or an error while getting the response, is caught below and not passed on.
				if (ls_result == "OK") {
					// 문자 전송 완료
				} else if (ls_result == "NO") {
					// 문자 전송 실패
				}
			} catch (Exception err) {
				String ls_err = err.Message;
			}
		}

		private void sendSMS_old(String as_tel, String as_text)
		{
			System.Net.WebResponse objWR = null;

			String httpRequest = "http://sms-service.example/manager/sendSMStoManager.php";
			char[] split_params = { '?', '=', '&' };

			byte[] buffer = null;
			int ii;
			int ii_index;

			objWR = null;
			buffer = null;
			ii = 0;
			// The parameters are joined without escaping, and later encoded with the system
			// default code page rather than UTF-8.
			String ls_para = "tel=" + as_tel + "&text=" + as_text;

			try
			{
				System.Net.WebRequest myReq = System.Net.WebRequest.Create(httpRequest);

				myReq.Method = "POST";
				myReq.ContentType = "application/x-www-form-urlencoded";

				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				if (ls_para != null)
				{
					// The loop copies the text up to each '?', '=' or '&' and then that character,
					// so "tel=1&text=a" is rebuilt unchanged as "tel=1&text=a".
					while (ii < ls_para.Length)
					{
						ii_index = ls_para.IndexOfAny(split_params, ii);
						if (ii_index == -1)
						{
							sb.Append(ls_para.Substring(ii, ls_para.Length - ii));
							break;
						}

						sb.Append(ls_para.Substring(ii, ii_index - ii));
						sb.Append(ls_para.Substring(ii_index, 1));

						ii = ii_index + 1;
					}

					buffer = System.Text.Encoding.Default.GetBytes(sb.ToString());
					myReq.ContentLength = buffer.Length;

					System.IO.Stream PostData = myReq.GetRequestStream();
					PostData.Write(buffer, 0, buffer.Length);
					PostData.Close();

				}
				else
				{
					myReq.ContentLength = 0;
				}

				objWR = myReq.GetResponse();

				System.IO.Stream objStream = objWR.GetResponseStream();
				System.Text.Encoding objEnc = System.Text.Encoding.Default;
				System.IO.StreamReader objSR = new System.IO.StreamReader(objStream, objEnc);

				char[] readBuff = new Char[256];
				// Only the first block of at most 256 characters is read; the loop breaks after
				// one pass.
				int count = objSR.Read(readBuff, 0, 256);
				while (count > 0)
				{
					String szData = new String(readBuff, 0, count);
					szData.Trim();

					break;
				}
			}
			catch (Exception)
			{
			}

			finally
			{
				// The response is closed in finally so its connection is released even when
				// reading fails.
				if (objWR != null)
					objWR.Close();
			}
		}

		private void textBoxSN_TextChanged(object sender, EventArgs e)
		{
		
		}

	}
}
