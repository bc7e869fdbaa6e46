/*
 * Runs a borderless login dialog that checks a user against remote web endpoints and a user table
 * reached through the sqloledb provider, remembers the entered ID and password in a local
 * database, and exposes the outcome through getters. On load, FormLogin_Load reads the saved
 * choices from setUpTable and refills the fields, while the ID box switches the layout between an
 * ordinary account and the special "pp_start_" entry, which takes a code plus a password.
 * StartToLogin is reached by the login label or the Enter key. It calls the web helpers, splits
 * their delimited replies into connection pieces, billing values and a person-in-charge code, and
 * for ordinary accounts compares the password with the stored one. A finished pass writes the save
 * choices back, copies values into static FormBase fields, closes the form and clears ib_exit, so
 * callers read isUserLogined, checkExit and the get methods once it has closed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Net;
using System.Threading;
using System.Text;

namespace nordelor
{
	/// <summary>
	/// FormLogin에 대한 요약 설명입니다.
	/// </summary>
	public class FormLogin : Form
	{
        /// <summary>
        /// oleDbConnection1 and oleDbCommand1 are created inside StartToLogin for the remote
        /// user-table lookup, and only the ordinary-account path opens that connection.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection1;
        private System.Data.OleDb.OleDbCommand oleDbCommand1;
        /// <summary>
        /// oleDbConnection2 is created and given its local connection string in FormLogin_Load, so
        /// StartToLogin depends on Load having run before it.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection2;
        private System.Data.OleDb.OleDbCommand oleDbCommand2;

        /// <summary>
        /// Set true only after the password check of the ordinary-account path passes; the
        /// "pp_start_" path sets it false.
        /// </summary>
        private bool ib_userLogin = false;

        /// <summary>
        /// Holds the constructor's ID argument; StartToLogin reads the text box, not this field.
        /// </summary>
        private string is_id = "";
        /// <summary>
        /// is_v, is_d and is_w are cut from the server reply in StartToLogin. They become the Data
        /// Source, User ID and Password of the remote connection string, and get1, get2 and get3
        /// return them.
        /// </summary>
        private string is_v = "";
        private string is_d = "";
        private string is_w = "";
        /// <summary>
        /// The fourth field of the login reply on the ordinary path, or the code typed in the
        /// second box on the "pp_start_" path; it stays empty until an attempt gets that far.
        /// </summary>
        private string is_personInChargeCode = "";
        /// <summary>
        /// The text after the "^" marker of the login reply, untrimmed, returned by getRname.
        /// </summary>
        private string is_rName = "";
        /// <summary>
        /// Starts true and becomes false only at the end of a finished StartToLogin, so checkExit
        /// reports whether the form closed without completing a login.
        /// </summary>
        private bool ib_exit = true;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.TextBox textBoxManagerPassword;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.Label labelRemoteAS;
        private System.Windows.Forms.Label labelClose;
        private System.Windows.Forms.CheckBox checkBoxSaveID;
        private System.Windows.Forms.CheckBox checkBoxSavePW;
        private System.Windows.Forms.Label labelChangeManagerPassword;
        private System.Windows.Forms.TextBox textBoxPassword2;
        private System.Windows.Forms.Label labelGuideCapsLock;
        private System.Windows.Forms.PictureBox pictureBoxTornerel;

        /// <summary>
        /// Win32 GetDriveType, which returns a numeric drive-type code for a root path such as
        /// "C:\".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetDriveType(string rootPathName);

		/// <summary>
		/// Lays out the controls for one of two brands. Setting MinimumSize and MaximumSize equal
		/// to Size pins the window at that size in both branches.
		/// </summary>
		public FormLogin(string as_rTo, string as_id)
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
            is_id = as_id;

            // The "tornerel" brand takes its background from pictureBoxTornerel. The designer
            // parks that box at (1100,1100), outside the visible window, so it serves only to hold
            // the image.
            if ( FormBase.brandLogin == "tornerel" )
            {
                this.BackgroundImage = pictureBoxTornerel.BackgroundImage;
                this.MaximumSize = new Size( 400, 600 );
                this.MinimumSize = new Size(400, 600);
                this.Size = new Size( 400, 600 );
                labelLogin.Location = new Point(45, 286);
                labelLogin.Size = new Size(311, 62);
                labelChangeManagerPassword.Location = new Point(106, 467);
                labelChangeManagerPassword.Size = new Size(192, 43);
                labelChangeManagerPassword.Image = null;
                labelChangeManagerPassword.BackColor = System.Drawing.Color.Transparent;
                labelClose.Location = new Point(371, 3);
                labelClose.Size = new Size(21, 31);
                labelClose.Image = null;
                labelClose.BackColor = System.Drawing.Color.Transparent;
                labelClose.Text = "";
                checkBoxSaveID.Location = new Point(121, 351);
                checkBoxSaveID.Size = new Size(93, 20);
                checkBoxSavePW.Location = new Point(220, 350);
                checkBoxSavePW.Size = new Size(100, 20);
                labelRemoteAS.Location = new Point(105, 412);
                labelRemoteAS.Size = new Size(187, 63);
                labelGuideCapsLock.Location = new Point(50, 179);
                labelGuideCapsLock.Size = new Size(299, 23);
                textBoxID.Location = new Point(121, 218);
                textBoxID.Size = new Size(111, 21);
                textBoxPassword2.Location = new Point(236, 218);
                textBoxPassword2.Size = new Size(113, 21);
                textBoxManagerPassword.Location = new Point(121, 253);
                textBoxManagerPassword.Size = new Size(228, 21);
            }
            else
            {
                // Other brands keep the 500 by 300 window and the designer background, and these
                // positions repeat the ones set in InitializeComponent.
                this.MaximumSize = new Size( 500, 300 );
                this.MinimumSize = new Size(500, 300);
                this.Size = new Size( 500, 300 );
                labelLogin.Location = new Point(373, 114);
                labelLogin.Size = new Size(73, 62);
                labelChangeManagerPassword.Location = new Point(377, 179);
                labelChangeManagerPassword.Size = new Size(65, 43);
                labelClose.Location = new Point(477, 0);
                labelClose.Size = new Size(21, 31);
                checkBoxSaveID.Location = new Point(137, 195);
                checkBoxSaveID.Size = new Size(100, 20);
                checkBoxSavePW.Location = new Point(243, 195);
                checkBoxSavePW.Size = new Size(100, 20);
                labelRemoteAS.Location = new Point(151, 237);
                labelRemoteAS.Size = new Size(217, 35);
                labelGuideCapsLock.Location = new Point(61, 218);
                textBoxID.Location = new Point(128, 118);
                textBoxID.Size = new Size(111, 21);
                textBoxPassword2.Location = new Point(243, 118);
                textBoxPassword2.Size = new Size(113, 21);
                textBoxManagerPassword.Location = new Point(128, 155);
                textBoxManagerPassword.Size = new Size(228, 21);
            }

            // An App.ico file beside the executable replaces the embedded icon; without that file,
            // the resource icon from InitializeComponent stays.
            if(System.IO.File.Exists(Application.StartupPath + @"\App.ico"))
            {
    			this.Icon = new System.Drawing.Icon(Application.StartupPath + @"\App.ico");
            }

        }

        /// <summary>
        /// Measures the trimmed second text box, which holds the password in normal mode and the
        /// code in "pp_start_" mode.
        /// </summary>
        public int GetPasswordLength()
        {
            return this.textBoxManagerPassword.Text.Trim().Length;
        }

		private void labelClose_Click(object sender, System.EventArgs e)
		{
            ib_exit = true;
			this.Close();
		}

		/// <summary>
		/// Opens a fixed web address through the shell; if the launch throws, the user is told to
		/// visit FormBase.brandRemoteASUrl by hand instead.
		/// </summary>
		private void labelRemoteAS_Click(object sender, System.EventArgs e)
		{
            try
            {
                System.Diagnostics.Process.Start("https://helpu.kr/");
            }
            catch (Exception)
            {
                MessageBox.Show("인터넷 페이지에 접근이 제한되어 있습니다.\r\n\r\n" + FormBase.brandRemoteASUrl + " 로 접속을 해주십시오.");
            }
		}

        /// <summary>
        /// Only this click path rejects an empty ID or password; the Enter-key handlers call
        /// StartToLogin directly.
        /// </summary>
        private void labelLogin_Click(object sender, System.EventArgs e)
        {
            if(textBoxID.Text.Trim() == "")
            {
                MessageBox.Show( "아이디를 입력해주십시오.");
                return;
            }
            if(textBoxManagerPassword.Text.Trim() == "")
            {
                MessageBox.Show( "암호를 입력해주십시오.");
                return;
            }

            StartToLogin();

        }

        public String getPersonInChargeCode()
        {
            return is_personInChargeCode;
		}

        public String getLoginID()
        {
            return textBoxID.Text.Trim();
		}

        public bool isUserLogined()
        {
            return ib_userLogin;
        }

        /// <summary>
        /// Returns the trimmed text of textBoxManagerPassword, the same box that GetPasswordLength
        /// measures.
        /// </summary>
        public String getManagerID()
        {
            return textBoxManagerPassword.Text.Trim();
		}

        /// <summary>
        /// Each failure shows a message and returns with the form still open and ib_exit unchanged.
        /// Only reaching the end writes the save choices, sets FormBase.managerPassword and closes
        /// the form. Exceptions from parsing, number conversion or database calls are not caught in
        /// this method.
        /// </summary>
        private void StartToLogin()
        {
            // 임시 로그인은 6자이상 암호를 적용한다.
            if( this.textBoxID.Text == "pp_start_")
            {
                // The six-character minimum applies only to the "pp_start_" entry and is counted
                // on the trimmed textBoxPassword2.
                if( this.textBoxPassword2.Text.Trim().Length < 6 )
                {
                    MessageBox.Show( "암호가 보안에 취약합니다.\r\n\r\n[변경] 버튼을 클릭하여 암호를 6 글자 이상으로 변경 후 로그인해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    return;
                }
            }

            // A new connection object is made on each attempt; only the ordinary-account path
            // gives it a connection string and opens it.
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();

            if(textBoxID.Text != "pp_start_")
            {
                // requestSNisValid returns "" after showing a network error, and the server may
                // answer "none"; either reply ends the attempt here.
                string ls_ipAddressWithPasswordAndPortNo = requestSNisValid(this.textBoxID.Text.Trim());
                
                if( ls_ipAddressWithPasswordAndPortNo.Length == 0 || ls_ipAddressWithPasswordAndPortNo == "none" )
                {
                    MessageBox.Show( "아이디를 확인 후 다시 로그인을 해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return;
                }
                // The reply is split at ":::" markers into four fields: a server number, then
                // three pieces that each have text before and after an underscore. With fewer than
                // four markers a position stays -1, the computed Substring length goes negative,
                // and Substring throws.
                int ll_firstPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::" );
                int ll_secondPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_firstPos + 1 ) );
                int ll_thirdPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_secondPos + 1 ) );
                int ll_fourthPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_thirdPos + 1 ) );
                int ll_fifthPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_fourthPos + 1 ) );
                string ls_dbServerNum = ls_ipAddressWithPasswordAndPortNo.Substring(0,ll_firstPos);
                string ls_ipAddress = ls_ipAddressWithPasswordAndPortNo.Substring( ll_firstPos + 3, ( ll_secondPos - ll_firstPos - 3 ) );
                string ls_password = ls_ipAddressWithPasswordAndPortNo.Substring( ll_secondPos + 3, ( ll_thirdPos - ll_secondPos - 3 ) );
                string ls_portNo = ls_ipAddressWithPasswordAndPortNo.Substring( ll_thirdPos + 3, ( ll_fourthPos - ll_thirdPos - 3 ) );

                // Removes a fixed literal from the server-number field if it is present; this
                // field is appended after the comma at the end of is_v.
                ls_dbServerNum = ls_dbServerNum.Replace( "12indwrld0_","" );
                ll_firstPos = ls_ipAddress.IndexOf("_");
                is_v = ls_ipAddress.Substring(ll_firstPos + 1) + ".";
                is_d = ls_ipAddress.Substring(0,ll_firstPos + 1);
                ll_firstPos = ls_password.IndexOf("_");
                is_v = is_v + ls_password.Substring(ll_firstPos + 1) + ".";
                is_w = ls_password.Substring(0,ll_firstPos + 1);
                ll_firstPos = ls_portNo.IndexOf("_");
                is_v = is_v + ls_portNo.Substring(ll_firstPos + 1) + ".";
                // Unlike the other two pieces, this one keeps only the text before its underscore,
                // without the underscore, and then has a fixed literal removed.
                ls_portNo = ls_portNo.Substring(0,ll_firstPos);
                ls_portNo = ls_portNo.Replace( "upgradetheworld","" );
                is_v = is_v + ls_portNo + "," + ls_dbServerNum;

                // The query below names its table with a three-part name, so it does not depend on
                // the Initial Catalog given here.
                oleDbConnection1.ConnectionString = "Provider=sqloledb;Data Source=" + is_v + ";Initial Catalog=nordelor_users;Persist Security Info=True;User ID=" + is_d + ";Password=" + is_w;
                
                // requestLogin swallows every error and returns "", so the empty check below is
                // the only sign that the call failed.
                string ls_partners = requestLogin(this.textBoxID.Text.Trim());

                if( ls_partners.Length == 0 )
                {
                    MessageBox.Show( "로그인 서버에 접속할 수 없습니다.\r\n\r\n잠시 후 다시 로그인해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return;
                }

                // The reply layout is partnersNum~restNumber#money@personInChargeCode^rName. For
                // example, "100~125#9900@^R1" yields 100, 125, "9900", an empty code and "R1". A
                // missing marker gives -1, and Substring then throws.
                ll_firstPos = ls_partners.IndexOf("~");
                ll_secondPos = ls_partners.IndexOf("#");
                ll_thirdPos = ls_partners.IndexOf("@");
                ll_fourthPos = ls_partners.IndexOf("^");
                string ls_partnersNum = ls_partners.Substring(0,ll_firstPos).Trim();
                string ls_restNumber = ls_partners.Substring(ll_firstPos + 1,ll_secondPos - ll_firstPos - 1).Trim();
                string ls_money = ls_partners.Substring(ll_secondPos + 1,ll_thirdPos - ll_secondPos - 1).Trim();
                is_personInChargeCode = ls_partners.Substring(ll_thirdPos + 1,ll_fourthPos - ll_thirdPos - 1).Trim();
                is_rName = ls_partners.Substring(ll_fourthPos + 1,ls_partners.Length - ll_fourthPos - 1);
                // FormBase.managerID is assigned before setPersonInChargeData is called.
                FormBase.managerID = is_personInChargeCode;

                FormBase.setPersonInChargeData();

                // An empty restNumber ends the login with a message asking the user to contact
                // FormBase.brandTel.
                if( ls_restNumber != "" )
                {
                    // 사용기간 계산
                    if(System.Convert.ToInt32(ls_partnersNum) > System.Convert.ToInt32(ls_restNumber))
                    {
                        FormCheckPay fd = new FormCheckPay();
                        fd.setSN( "[EW]" + this.textBoxID.Text );
                        fd.setGuide( FormBase.brandTitle + " 사용 기간이 경과되었습니다.", "이용 요금 : " + ls_money);
                        fd.setMoney(ls_money);
                        fd.ShowDialog();
                        return;
                    }
                    // The remaining-count warning appears only when the reply carried no
                    // person-in-charge code, and it never stops the login.
                    if(is_personInChargeCode == "")
                    {
                        int ll_payIn = -1;
                        // Both numbers need at least eight characters for these substrings. With
                        // the same six-digit prefix the result is the plain difference: restNumber
                        // 12345625 and partnersNum 12345610 give 15.
                        if( ls_restNumber.Substring(0,6) == ls_partnersNum.Substring(0,6))
                        {
                            ll_payIn = System.Convert.ToInt32(ls_restNumber) - System.Convert.ToInt32(ls_partnersNum);
                        }
                        else if( System.Convert.ToInt32(ls_restNumber.Substring(0,6)) - 1 == System.Convert.ToInt32(ls_partnersNum.Substring(0,6)))
                        {
                            // Used when restNumber's six-digit prefix is exactly one more. For
                            // example, rest 12345705 and partners 12345628 give 30 + 5 - 28 = 7.
                            ll_payIn = 30 + System.Convert.ToInt32(ls_restNumber.Substring(6,2)) - System.Convert.ToInt32(ls_partnersNum.Substring(6,2));
                        }
                        else if( System.Convert.ToInt32(ls_restNumber.Substring(0,4)) - 1 == System.Convert.ToInt32(ls_partnersNum.Substring(0,4)) && ls_restNumber.Substring(4,2) == "01" && ls_partnersNum.Substring(4,2) == "12")
                        {
                            // Used when the first four digits differ by one, with "01" at digits
                            // 4-5 of restNumber and "12" in partnersNum. For example, rest
                            // 55560103 and partners 55551229 give 30 + 3 - 29 = 4.
                            ll_payIn = 30 + System.Convert.ToInt32(ls_restNumber.Substring(6,2)) - System.Convert.ToInt32(ls_partnersNum.Substring(6,2));
                        }

                        // Only results from 0 to 29 show the dialog; the initial -1 (no branch
                        // matched) and values of 30 or more show nothing.
                        if(ll_payIn > -1 && ll_payIn < 30)
                        {
                            FormCheckPay fd = new FormCheckPay();
                            fd.setSN( "[EW]" + this.textBoxID.Text );
                            fd.setGuide(FormBase.brandTitle + " 사용 기간이 " + ll_payIn + " 일 남았습니다.", "이용 요금 : " + ls_money);
                            fd.setMoney(ls_money);
                            fd.ShowDialog();
                        }
                    }
                }
                else
                {
                    MessageBox.Show( "고객센터로 무료 체험 문의를 해주십시오.\r\n\r\n\r\n고객센터 : " + FormBase.brandTel, FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return;
                }

                // 기초데이타에서 암호를 확인하자.
                if (oleDbConnection1.State == ConnectionState.Closed)
                {
                    oleDbConnection1.Open();
                }

                string ls_sql;
                ls_sql  = " select ";
                ls_sql += "		userPW, db_no, registerTimestamp  ";
                ls_sql += "	from ";
                ls_sql += "		nordelor_base.dbo.nordelor_users ";
                ls_sql += "	where ";
                ls_sql += "		userID = ? ";

                // The single "?" is bound by position, because OLE DB ignores the "@userID" name.
                this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection1);
                this.oleDbCommand1.Parameters.AddWithValue("@userID", this.textBoxID.Text.Trim());

                // Declare, instantiate, and initialize the required variables.
                string ls_dbPassword = "";

                System.Data.OleDb.OleDbDataReader reader;

                reader = oleDbCommand1.ExecuteReader();

                // If several rows match, the last row's values win. With no row, ls_dbPassword
                // stays "", and FormBase.userNo and userRegisterDateTime keep their earlier
                // values.
                while( reader.Read() ) 
                {
                    if( reader.IsDBNull(0) )
                    {
                        // A NULL stored password becomes a single space.
                        ls_dbPassword = " ";
                    }
                    else
                    {
                        ls_dbPassword = reader.GetString(0);
                    }
                    if( !reader.IsDBNull(1) )
                    {
                        FormBase.userNo = reader.GetInt32(1).ToString();
                    }
                    if( !reader.IsDBNull(2) )
                    {
                        // The registration time is kept as its tick count written as decimal text.
                        FormBase.userRegisterDateTime = reader.GetDateTime(2).Ticks.ToString();
                    }
                }                

                // Close the reader.
                reader.Close();
                oleDbCommand1.Dispose();
                oleDbConnection1.Close();

                // The typed text passes if it equals the stored value exactly, or equals
                // FormBase.DecryptStringAES of the trimmed stored value with the trimmed ID. The
                // typed text is compared without trimming.
                if( ls_dbPassword != this.textBoxManagerPassword.Text )
                {
                    string ls_decPassword = FormBase.DecryptStringAES( ls_dbPassword.Trim(), this.textBoxID.Text.Trim() );
                    Console.WriteLine("id:" + this.textBoxID.Text.Trim() );
                    if( this.textBoxManagerPassword.Text != ls_decPassword )
                    {
                        MessageBox.Show( "암호가 일치하지 않습니다.\r\n\r\n암호를 확인 후 다시 로그인해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                    }
                }
                this.ib_userLogin = true;
            }
            else
            {
                // In "pp_start_" mode textBoxManagerPassword holds the code and textBoxPassword2
                // the password; requestList posts both.
                if( this.textBoxPassword2.Text.Trim().Length < 1 )
                {
                    MessageBox.Show( "암호를 입력해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    return;
                }
                else
                {
                    string ls_ipAddressWithPasswordAndPortNo = "";

                    ls_ipAddressWithPasswordAndPortNo = requestList(this.textBoxManagerPassword.Text.Trim());

                    if( ls_ipAddressWithPasswordAndPortNo.Length == 0 || ls_ipAddressWithPasswordAndPortNo == "none" )
                    {
                        MessageBox.Show( "아이디 또는 암호를 확인 후 다시 로그인을 해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                    }

                    // The same ":::" split and underscore cutting as the ordinary path fill is_v,
                    // is_d and is_w here, but no remote query follows on this path.
                    int ll_firstPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::" );
                    int ll_secondPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_firstPos + 1 ) );
                    int ll_thirdPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_secondPos + 1 ) );
                    int ll_fourthPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_thirdPos + 1 ) );
                    int ll_fifthPos = ls_ipAddressWithPasswordAndPortNo.IndexOf( ":::", ( ll_fourthPos + 1 ) );
                    string ls_dbServerNum = ls_ipAddressWithPasswordAndPortNo.Substring(0,ll_firstPos);
                    string ls_ipAddress = ls_ipAddressWithPasswordAndPortNo.Substring( ll_firstPos + 3, ( ll_secondPos - ll_firstPos - 3 ) );
                    string ls_password = ls_ipAddressWithPasswordAndPortNo.Substring( ll_secondPos + 3, ( ll_thirdPos - ll_secondPos - 3 ) );
                    string ls_portNo = ls_ipAddressWithPasswordAndPortNo.Substring( ll_thirdPos + 3, ( ll_fourthPos - ll_thirdPos - 3 ) );
                    
                    ls_dbServerNum = ls_dbServerNum.Replace( "12indwrld0_","" );
                    ll_firstPos = ls_ipAddress.IndexOf("_");
                    is_v = ls_ipAddress.Substring(ll_firstPos + 1) + ".";
                    is_d = ls_ipAddress.Substring(0,ll_firstPos + 1);
                    ll_firstPos = ls_password.IndexOf("_");
                    is_v = is_v + ls_password.Substring(ll_firstPos + 1) + ".";
                    is_w = ls_password.Substring(0,ll_firstPos + 1);
                    ll_firstPos = ls_portNo.IndexOf("_");
                    is_v = is_v + ls_portNo.Substring(ll_firstPos + 1) + ".";
                    ls_portNo = ls_portNo.Substring(0,ll_firstPos);
                    ls_portNo = ls_portNo.Replace( "upgradetheworld","" );
                    is_v = is_v + ls_portNo + "," + ls_dbServerNum;

                    // This path leaves ib_userLogin false and stores the typed code as
                    // is_personInChargeCode, so callers can tell it apart from an account login.
                    this.ib_userLogin = false;
                    this.is_personInChargeCode = this.textBoxManagerPassword.Text.Trim();
                }
            }

            // The update below runs for both paths, on the local connection prepared in
            // FormLogin_Load.
            if (oleDbConnection2.State == ConnectionState.Closed)
            {
                this.oleDbConnection2.Open();
            }

            // Values are added in the order their "?" marks appear in ls_sql2 (userID first, then
            // userPW), because OLE DB binds by position.
            List<string> lst_params = new List<string>();

            string ls_sql2;
            // The statement has no WHERE clause, so it rewrites every row of setUpTable. An
            // unchecked box stores "." in place of a value.
            ls_sql2  = " update ";
            ls_sql2 += "		setUpTable ";
            ls_sql2 += "	set ";
            if(this.textBoxID.Text.Trim() == "pp_start_")
            {
                if(checkBoxSaveID.Checked)
                {
                    ls_sql2 += "		saveID = 'Y',";
                    ls_sql2 += "		userID = ?,";
                    // Saved as "<>pp_start_" followed by the code; FormLogin_Load splits it back
                    // with StartsWith and Substring(11).
                    lst_params.Add("<>pp_start_" + this.textBoxManagerPassword.Text);
                }
                else
                {
                    ls_sql2 += "		saveID = 'N',";
                    ls_sql2 += "		userID = '.',";
                }
                if(checkBoxSavePW.Checked)
                {
                    ls_sql2 += "		savePW = 'Y',";
                    ls_sql2 += "		userPW = ? ";
                    // For both special IDs the saved password comes from textBoxPassword2, and
                    // FormLogin_Load reads it back into that same box.
                    lst_params.Add(this.textBoxPassword2.Text);
                }
                else
                {
                    ls_sql2 += "		savePW = 'N',";
                    ls_sql2 += "		userPW = '.' ";
                }
            }
            else if(this.textBoxID.Text.Trim() == "tax_manager")
            {
                if(checkBoxSaveID.Checked)
                {
                    ls_sql2 += "		saveID = 'Y',";
                    ls_sql2 += "		userID = ?,";
                    // "<>tax_manager" is 13 characters long, which matches Substring(13) in
                    // FormLogin_Load.
                    lst_params.Add("<>tax_manager" + this.textBoxManagerPassword.Text);
                }
                else
                {
                    ls_sql2 += "		saveID = 'N',";
                    ls_sql2 += "		userID = '.',";
                }
                if(checkBoxSavePW.Checked)
                {
                    ls_sql2 += "		savePW = 'Y',";
                    ls_sql2 += "		userPW = ? ";
                    lst_params.Add(this.textBoxPassword2.Text);
                }
                else
                {
                    ls_sql2 += "		savePW = 'N',";
                    ls_sql2 += "		userPW = '.' ";
                }
            }
            else
            {
                if(checkBoxSaveID.Checked)
                {
                    ls_sql2 += "		saveID = 'Y',";
                    ls_sql2 += "		userID = ?,";
                    // Ordinary IDs are saved as typed, untrimmed, with the password taken from
                    // textBoxManagerPassword.
                    lst_params.Add(this.textBoxID.Text);
                }
                else
                {
                    ls_sql2 += "		saveID = 'N',";
                    ls_sql2 += "		userID = '.',";
                }
                if(checkBoxSavePW.Checked)
                {
                    ls_sql2 += "		savePW = 'Y',";
                    ls_sql2 += "		userPW = ? ";
                    lst_params.Add(this.textBoxManagerPassword.Text);
                }
                else
                {
                    ls_sql2 += "		savePW = 'N',";
                    ls_sql2 += "		userPW = '.' ";
                }
            }
            
            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql2, oleDbConnection2);
            foreach (string ls_param in lst_params)
            {
                // The "?" names are placeholders only; the order of the Add calls decides the
                // binding.
                oleDbCommand2.Parameters.AddWithValue("?", ls_param);
            }
            oleDbCommand2.ExecuteNonQuery();
            oleDbCommand2.Dispose();
            oleDbConnection2.Close();

            // Taken from textBoxPassword2 on both paths, including the ordinary one, where that
            // box is hidden.
            FormBase.managerPassword = this.textBoxPassword2.Text.Trim();

            // ib_exit is cleared in the same handler call right after Close, so it already reads
            // false when the caller checks checkExit after the form has gone.
            this.Close();
            ib_exit = false;
        }

        public String getRname()
        {
            return is_rName;
		}
        /// <summary>
        /// get1, get2 and get3 return is_v, is_d and is_w as StartToLogin last set them, or ""
        /// before any attempt.
        /// </summary>
        public String get1()
        {
            return is_v;
        }
        public String get2()
        {
            return is_d;
        }
        public String get3()
        {
            return is_w;
        }

		/// <summary>
		/// Posts the given code and the trimmed textBoxPassword2 as form fields, both passed
		/// through FormBase.EncodeFormValue, and returns the whole reply text.
		/// </summary>
		private string requestList(string as_parameterData) 
		{              
		    WebResponse objResponse = null; 
			String ls_url = "https://www.login-service.example/NordeLor/checkPersonInChargeCodeWhenLogin2.php";
		    char[] CharsToEncode = { '?', '=', '&' }; 
		    byte[] byteData = null; 
		    int indexStart = 0; 
			int j;

			string ls_returnData = "";

			string ls_parameterData = "personInChargeCode=" + FormBase.EncodeFormValue(as_parameterData) + "&partnerPassword=" + FormBase.EncodeFormValue(this.textBoxPassword2.Text.Trim());

		    try 
		    { 
		        HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(ls_url); 
		        objRequest.Method = ( "POST" ); 
		        objRequest.ContentType = "application/x-www-form-urlencoded"; 

		        StringBuilder sb = new StringBuilder(); 
		        if(ls_parameterData != null) 
		        {
		            // The loop copies the body unchanged: each pass appends the text up to the
		            // next ?, = or & and then that same character.
		            while(indexStart < ls_parameterData.Length) 
		            {
		                j = ls_parameterData.IndexOfAny(CharsToEncode, indexStart); 
    		            if(j == -1) 
    		            {
    		                sb.Append(ls_parameterData.Substring(indexStart, ls_parameterData.Length - indexStart)); 
    		                break; 
    		            }
    		            sb.Append(ls_parameterData.Substring(indexStart, j - indexStart)); 
    		            sb.Append(ls_parameterData.Substring(j, 1)); 
    		            indexStart = j + 1; 
    		        } 
    		        // The platform default encoding is used both for the body bytes and for
    		        // reading the reply.
    		        byteData = Encoding.Default.GetBytes(sb.ToString()); 
    		        objRequest.ContentLength = byteData.Length; 
    		        Stream newStream = objRequest.GetRequestStream(); 
    		        newStream.Write(byteData, 0, byteData.Length); 
    		        newStream.Close(); 
    		    } 
    		    else 
    		    { 
    		        objRequest.ContentLength = 0; 
    		    } 
    		    objResponse = objRequest.GetResponse(); 
    		    Stream stream = objResponse.GetResponseStream(); 
    		    Encoding enc = Encoding.Default; 
    		    String responseString = new StreamReader(stream, enc).ReadToEnd(); 
    		    ls_returnData = responseString;

            } 
            catch(Exception e1) 
            { 
                // After this message the "" return also makes StartToLogin show its own
                // ID-or-password message.
                MessageBox.Show( e1.Message );
            } 
            finally
            {
                // Closing the response also releases its stream, on success and on error.
                if( objResponse != null ) 
			        objResponse.Close();
            }
		    
		    return ls_returnData;

		}	

		/// <summary>
		/// Posts "userID=" plus the ID without form encoding. Any exception is swallowed, and "" is
		/// returned.
		/// </summary>
		private string requestLogin(string as_SN) 
		{              
            WebResponse objResponse = null;
            String ls_url = "http://www.login-service.example/NordeLor/loginChk.php";

            char[] CharsToEncode = { '?', '=', '&' };
            byte[] byteData = null;
            int indexStart = 0;
            int j;

            objResponse = null;
            byteData = null;
            indexStart = 0;
            string ls_parameterData = "userID=" + as_SN;
            string ls_returnData = "";

            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(ls_url);
                objRequest.Method = ("POST");
                objRequest.ContentType = "application/x-www-form-urlencoded";

                StringBuilder sb = new StringBuilder();
                if (ls_parameterData != null)
                {
                    while (indexStart < ls_parameterData.Length)
                    {
                        j = ls_parameterData.IndexOfAny(CharsToEncode, indexStart);
                        if (j == -1)
                        {
                            sb.Append(ls_parameterData.Substring(indexStart, ls_parameterData.Length - indexStart));
                            break;
                        }
                        sb.Append(ls_parameterData.Substring(indexStart, j - indexStart));
                        sb.Append(ls_parameterData.Substring(j, 1));
                        indexStart = j + 1;
                    }
                    byteData = Encoding.Default.GetBytes(sb.ToString());
                    objRequest.ContentLength = byteData.Length;
                    Stream newStream = objRequest.GetRequestStream();
                    newStream.Write(byteData, 0, byteData.Length);
                    newStream.Close();
                }
                else
                {
                    objRequest.ContentLength = 0;
                }
                objResponse = objRequest.GetResponse();
                Stream stream = objResponse.GetResponseStream();
                Encoding enc = Encoding.Default;

                StreamReader sr = new StreamReader(stream, enc);

                // Only the first Read of at most 256 characters is kept, trimmed. The loop runs
                // once because of the break, so a longer reply, or one split across reads, is cut
                // short.
                Char[] read = new Char[256];
                int count = sr.Read(read, 0, 256);

                while (count > 0)
                {
                    String str = new String(read, 0, count);

                    ls_returnData = str.Trim();

                    break;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (objResponse != null)
                    objResponse.Close();
            }

            return ls_returnData;

        }	

        /// <summary>
        /// Returns true when the form was closed with the × label or before a login ran to its end.
        /// </summary>
        public bool checkExit()
        {
            return ib_exit;
        }

		/// <summary>
		/// Posts "userSN=" plus the ID without form encoding and returns the full reply. On an
		/// error it shows the message and returns "", which StartToLogin then treats as an invalid
		/// ID.
		/// </summary>
		private string requestSNisValid(string as_parameterData) 
		{              
            string ls_url = "http://www.login-service.example/NordeLor/checkPersonInChargeCodeWhenLogin.php";

            WebResponse objResponse = null; 
            String bret = ""; 
            char[] CharsToEncode = {'?', '=', '&'}; 
            byte[] byteData = null; 
            int indexStart = 0; 
            int j;

            string ls_parameterData = "userSN=" + as_parameterData;

            try 
            { 
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(ls_url); 
                objRequest.Method = ("POST"); 
                objRequest.ContentType = "application/x-www-form-urlencoded"; 

                StringBuilder sb = new StringBuilder(); 
                if(ls_parameterData != null) 
                {
                    while(indexStart < ls_parameterData.Length) 
                    {
                        j = ls_parameterData.IndexOfAny(CharsToEncode, indexStart); 
                        if(j == -1) 
                        {
                            sb.Append(ls_parameterData.Substring(indexStart, ls_parameterData.Length - indexStart)); 
                            break; 
                        }
                        sb.Append(ls_parameterData.Substring(indexStart, j - indexStart)); 
                        sb.Append(ls_parameterData.Substring(j, 1)); 
                        indexStart = j + 1; 
                    } 
                    byteData = Encoding.Default.GetBytes(sb.ToString()); 
                
                    objRequest.ContentLength = byteData.Length; 
                    Stream newStream = objRequest.GetRequestStream(); 
                    newStream.Write(byteData, 0, byteData.Length); 
                    newStream.Close(); 
                } 
                else 
                { 
                    objRequest.ContentLength = 0; 
                } 
                objResponse = objRequest.GetResponse(); 
                Stream stream = objResponse.GetResponseStream(); 
                Encoding enc = Encoding.Default; 
                bret = new StreamReader(stream, enc).ReadToEnd(); 

            } 
            catch(Exception e1) 
            { 
                MessageBox.Show( e1.Message );
            } 
            finally
            {
                if( objResponse != null ) 
			        objResponse.Close();
            }
		    
            return bret;

        }	

		/// <summary>
		/// Opens FormChangeManagerPassword modally with the current text of textBoxManagerPassword,
		/// which holds the code in "pp_start_" mode, the only mode where this label is visible.
		/// </summary>
		private void labelChangeManagerPassword_Click(object sender, System.EventArgs e)
		{
            FormChangeManagerPassword fd = new FormChangeManagerPassword(this.textBoxManagerPassword.Text);
            fd.ShowDialog();
        }

		/// <summary>
		/// Every edit re-runs the layout switch, so the mode follows the exact trimmed text
		/// "pp_start_".
		/// </summary>
		private void textBoxID_TextChanged(object sender, System.EventArgs e)
		{
            adjustInputForm();
        }

        /// <summary>
        /// In "pp_start_" mode the second box becomes a plain-text code field beside a narrowed ID
        /// box and is cleared, and textBoxPassword2 and the change label appear below it. Otherwise
        /// the second box is masked with '*' and widened under the ID, and the other two controls
        /// are hidden.
        /// </summary>
        void adjustInputForm()
        {
            if(textBoxID.Text.Trim() == "pp_start_")
            {
                if ( FormBase.brandLogin == "tornerel" )
                {
                    textBoxID.Size = new Size( 111, 21 );
                    textBoxManagerPassword.Location = new Point(236, 218);
                    textBoxManagerPassword.Size = new Size( 113, 21);
                    textBoxPassword2.Location = new Point(121, 253);
                    textBoxPassword2.Size = new Size( 228, 21);
                }
                else
                {
                    textBoxID.Size = new Size( 111, 21 );
                    textBoxManagerPassword.Location = new Point(243, 118);
                    textBoxManagerPassword.Size = new Size( 113, 21);
                    textBoxPassword2.Location = new Point(128, 155);
                    textBoxPassword2.Size = new Size( 228, 21);
                }
                this.textBoxManagerPassword.PasswordChar = '\0';
                // Because of this clearing, FormLogin_Load must fill in the code after setting
                // textBoxID.Text, whose TextChanged event runs this method.
                this.textBoxManagerPassword.Text = "";
                textBoxPassword2.Visible = true;
                labelChangeManagerPassword.Visible = true;
                textBoxManagerPassword.Focus();
            }
            else
            {
                if ( FormBase.brandLogin == "tornerel" )
                {
                    textBoxID.Location = new Point(121, 218);
                    textBoxID.Size = new Size( 228, 21 );
                    textBoxManagerPassword.Location = new Point(121, 253);
                    textBoxManagerPassword.Size = new Size( 228, 21);
                }
                else
                {
                    textBoxID.Size = new Size( 228, 21 );
                    textBoxManagerPassword.Location = new Point(128, 155);
                    textBoxManagerPassword.Size = new Size( 228, 21);
                }
                this.textBoxManagerPassword.PasswordChar = '*';
                textBoxPassword2.Visible = false;
                labelChangeManagerPassword.Visible = false;
            }
		}

		/// <summary>
		/// The three text-box KeyUp handlers share this logic: refresh the Caps Lock hint, then
		/// start a login on Enter.
		/// </summary>
		private void textBoxID_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            int ll_result = 0;
            
            // GetKeyState(20) asks about Keys.CapsLock, whose enum value is 20. The returned 0 or
            // 1, masked with 0xffff, stays 0 or 1.
            ll_result = GetKeyState(20) & 0xffff;
            if( ll_result != 0 )
            {
                this.labelGuideCapsLock.Visible = true;
            }
            else
            {
                this.labelGuideCapsLock.Visible = false;
            }

            if(e.KeyCode ==  System.Windows.Forms.Keys.Enter)
            {
                StartToLogin();
            }
		}

		/// <summary>
		/// Wired to textBoxPassword2's KeyUp in InitializeComponent, despite its name.
		/// </summary>
		private void textBoxManagerID_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            int ll_result = 0;

            ll_result = GetKeyState(20) & 0xffff;
            if( ll_result != 0 )
            {
                this.labelGuideCapsLock.Visible = true;
            }
            else
            {
                this.labelGuideCapsLock.Visible = false;
            }

            if(e.KeyCode ==  System.Windows.Forms.Keys.Enter)
            {
                StartToLogin();
            }
		}

		/// <summary>
		/// Wired to textBoxManagerPassword's KeyUp in InitializeComponent.
		/// </summary>
		private void textBoxPassword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            int ll_result = 0;
            
            ll_result = GetKeyState(20) & 0xffff;
            if( ll_result != 0 )
            {
                this.labelGuideCapsLock.Visible = true;
            }
            else
            {
                this.labelGuideCapsLock.Visible = false;
            }

            if(e.KeyCode ==  System.Windows.Forms.Keys.Enter)
            {
                StartToLogin();
            }
		}

		/// <summary>
		/// The check boxes only refresh the Caps Lock hint; pressing Enter on them does not log in.
		/// </summary>
		private void checkBoxSaveID_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int ll_result = 0;
            
			ll_result = GetKeyState(20) & 0xffff;
			if( ll_result != 0 )
			{
				this.labelGuideCapsLock.Visible = true;
				return;
			}
			else
			{
				this.labelGuideCapsLock.Visible = false;
			}
		}

		private void checkBoxSavePW_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int ll_result = 0;
            
			ll_result = GetKeyState(20) & 0xffff;
			if( ll_result != 0 )
			{
				this.labelGuideCapsLock.Visible = true;
				return;
			}
			else
			{
				this.labelGuideCapsLock.Visible = false;
			}
		}

        // user32.dll 이 없는 곳(Mono)에서도 되도록 Caps Lock 등 토글 상태를 Control.IsKeyLocked 로 답한다.
        public static short GetKeyState(int keyCode) { return (short)(Control.IsKeyLocked((Keys)keyCode) ? 1 : 0); }

		/// <summary>
		/// Runs the layout switch first, then opens the local database file in the startup folder
		/// and restores the saved choices from setUpTable. If Open fails, the message is shown and
		/// ExecuteReader below then throws.
		/// </summary>
		private void FormLogin_Load(object sender, System.EventArgs e)
		{
            adjustInputForm();

            String ls_path = Application.StartupPath;
            OleDbDataReader oleDbDataReader1;

			this.oleDbConnection2 = new System.Data.OleDb.OleDbConnection();
            this.oleDbConnection2.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"" + ls_path + @"\jalterex.dll" + "\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD; Jet OLEDB:Global Bulk Transactions=1";

            try
            {
                if (this.oleDbConnection2.State == ConnectionState.Closed)
                {
                    this.oleDbConnection2.Open();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }

            string ls_sql;
            ls_sql  = " select ";
            ls_sql += "		saveID, savePW, userID,userPW ";
            ls_sql += "	from ";
            ls_sql += "		setUpTable ";

            this.oleDbCommand2 = new System.Data.OleDb.OleDbCommand(ls_sql, oleDbConnection2);
            oleDbDataReader1 = oleDbCommand2.ExecuteReader();
            
			this.textBoxID.Focus();

			string userID = "";

            // Reading stops at the first row whose userID is NULL. Otherwise each row overwrites
            // the fields, so the last row wins.
            while(oleDbDataReader1.Read()) 
            {
				if(oleDbDataReader1.IsDBNull(2))
				{
					break;
				}

                userID = oleDbDataReader1.GetString(2);

                if(oleDbDataReader1.GetString(0) == "Y")
                {
                    this.checkBoxSaveID.Checked = true;
                    // A saved "<>pp_start_AB12" gives the ID "pp_start_" and the code "AB12" via
                    // Substring(11). Setting textBoxID.Text first triggers adjustInputForm, which
                    // clears the second box, so the code has to be assigned after it.
                    if(userID.StartsWith("<>pp_start_"))
                    {
                        this.textBoxID.Text = "pp_start_";
                        this.textBoxManagerPassword.Text = userID.Substring(11);
                    }
                    else if(userID.StartsWith("<>tax_manager"))
                    {
                        this.textBoxID.Text = "tax_manager";
                        this.textBoxManagerPassword.Text = userID.Substring(13);
                    }
                    else
                    {
                        this.textBoxID.Text = userID;
                    }
                    this.textBoxManagerPassword.Focus();
                    this.Focus();
                    this.textBoxManagerPassword.Focus();
                    this.textBoxManagerPassword.Focus();
                }
                // For special IDs the saved password goes into textBoxPassword2 and for ordinary
                // IDs into textBoxManagerPassword, matching how StartToLogin wrote them.
                if(oleDbDataReader1.GetString(1) == "Y")
                {
                    this.checkBoxSavePW.Checked = true;
                    if(userID.StartsWith("<>pp_start_"))
                    {
                        this.textBoxPassword2.Text = oleDbDataReader1.GetString(3);
                    }
                    else if(userID.StartsWith("<>tax_manager"))
                    {
                        this.textBoxPassword2.Text = oleDbDataReader1.GetString( 3 );
                    }
                    else
                    {
                        this.textBoxManagerPassword.Text = oleDbDataReader1.GetString(3);
                    }
                }
            }
               
			oleDbCommand2.Dispose();
			oleDbConnection2.Close();
		}

		private void FormLogin_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Client coordinates of the latest mouse press, used to drag the borderless form.
		/// </summary>
		private Point ipt_mousePoint;

		private void FormLogin_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.ipt_mousePoint = new Point(e.X, e.Y);
		}


		/// <summary>
		/// Puts the form's top-left at the cursor's screen position minus the press offset, keeping
		/// the grabbed point under the cursor. For example, a press at (40,10) with the cursor at
		/// (640,310) places the form at (600,300).
		/// </summary>
		private void FormLogin_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int intX;
				int intY;
				Point nowPoint = Control.MousePosition;

				intX = nowPoint.X - this.ipt_mousePoint.X;
				intY = nowPoint.Y - this.ipt_mousePoint.Y;
				SetDesktopLocation(intX,intY);
			}		
		}

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드 
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
			this.textBoxID = new System.Windows.Forms.TextBox();
			this.textBoxManagerPassword = new System.Windows.Forms.TextBox();
			this.labelLogin = new System.Windows.Forms.Label();
			this.labelRemoteAS = new System.Windows.Forms.Label();
			this.labelClose = new System.Windows.Forms.Label();
			this.checkBoxSaveID = new System.Windows.Forms.CheckBox();
			this.checkBoxSavePW = new System.Windows.Forms.CheckBox();
			this.labelChangeManagerPassword = new System.Windows.Forms.Label();
			this.textBoxPassword2 = new System.Windows.Forms.TextBox();
			this.labelGuideCapsLock = new System.Windows.Forms.Label();
			this.pictureBoxTornerel = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTornerel)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxID
			// 
			this.textBoxID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxID.ForeColor = System.Drawing.Color.Black;
			this.textBoxID.Location = new System.Drawing.Point(128, 118);
			this.textBoxID.Name = "textBoxID";
			this.textBoxID.Size = new System.Drawing.Size(111, 21);
			this.textBoxID.TabIndex = 0;
			this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
			this.textBoxID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxID_KeyUp);
			// 
			// textBoxManagerPassword
			// 
			this.textBoxManagerPassword.BackColor = System.Drawing.Color.White;
			this.textBoxManagerPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxManagerPassword.Location = new System.Drawing.Point(128, 155);
			this.textBoxManagerPassword.Name = "textBoxManagerPassword";
			this.textBoxManagerPassword.Size = new System.Drawing.Size(228, 21);
			this.textBoxManagerPassword.TabIndex = 1;
			this.textBoxManagerPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyUp);
			// 
			// labelLogin
			// 
			this.labelLogin.BackColor = System.Drawing.Color.Transparent;
			this.labelLogin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelLogin.Location = new System.Drawing.Point(373, 114);
			this.labelLogin.Name = "labelLogin";
			this.labelLogin.Size = new System.Drawing.Size(73, 62);
			this.labelLogin.TabIndex = 3;
			this.labelLogin.Click += new System.EventHandler(this.labelLogin_Click);
			// 
			// labelRemoteAS
			// 
			this.labelRemoteAS.BackColor = System.Drawing.Color.Transparent;
			this.labelRemoteAS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelRemoteAS.Location = new System.Drawing.Point(151, 237);
			this.labelRemoteAS.Name = "labelRemoteAS";
			this.labelRemoteAS.Size = new System.Drawing.Size(217, 35);
			this.labelRemoteAS.TabIndex = 7;
			this.labelRemoteAS.Click += new System.EventHandler(this.labelRemoteAS_Click);
			// 
			// labelClose
			// 
			this.labelClose.BackColor = System.Drawing.Color.Transparent;
			this.labelClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelClose.ForeColor = System.Drawing.Color.DarkGray;
			this.labelClose.Location = new System.Drawing.Point(477, 0);
			this.labelClose.Name = "labelClose";
			this.labelClose.Size = new System.Drawing.Size(21, 31);
			this.labelClose.TabIndex = 4;
			this.labelClose.Text = "×";
			this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
			// 
			// checkBoxSaveID
			// 
			this.checkBoxSaveID.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSaveID.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxSaveID.Location = new System.Drawing.Point(137, 195);
			this.checkBoxSaveID.Name = "checkBoxSaveID";
			this.checkBoxSaveID.Size = new System.Drawing.Size(100, 20);
			this.checkBoxSaveID.TabIndex = 4;
			this.checkBoxSaveID.UseVisualStyleBackColor = false;
			this.checkBoxSaveID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxSaveID_KeyUp);
			// 
			// checkBoxSavePW
			// 
			this.checkBoxSavePW.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxSavePW.Cursor = System.Windows.Forms.Cursors.Hand;
			this.checkBoxSavePW.Location = new System.Drawing.Point(243, 195);
			this.checkBoxSavePW.Name = "checkBoxSavePW";
			this.checkBoxSavePW.Size = new System.Drawing.Size(100, 20);
			this.checkBoxSavePW.TabIndex = 5;
			this.checkBoxSavePW.UseVisualStyleBackColor = false;
			this.checkBoxSavePW.KeyUp += new System.Windows.Forms.KeyEventHandler(this.checkBoxSavePW_KeyUp);
			// 
			// labelChangeManagerPassword
			// 
			this.labelChangeManagerPassword.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelChangeManagerPassword.Image = ((System.Drawing.Image)(resources.GetObject("labelChangeManagerPassword.Image")));
			this.labelChangeManagerPassword.Location = new System.Drawing.Point(377, 179);
			this.labelChangeManagerPassword.Name = "labelChangeManagerPassword";
			this.labelChangeManagerPassword.Size = new System.Drawing.Size(65, 43);
			this.labelChangeManagerPassword.TabIndex = 6;
			this.labelChangeManagerPassword.Click += new System.EventHandler(this.labelChangeManagerPassword_Click);
			// 
			// textBoxPassword2
			// 
			this.textBoxPassword2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPassword2.Location = new System.Drawing.Point(243, 118);
			this.textBoxPassword2.Name = "textBoxPassword2";
			this.textBoxPassword2.PasswordChar = '*';
			this.textBoxPassword2.Size = new System.Drawing.Size(113, 21);
			this.textBoxPassword2.TabIndex = 2;
			this.textBoxPassword2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxManagerID_KeyUp);
			// 
			// labelGuideCapsLock
			// 
			this.labelGuideCapsLock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.labelGuideCapsLock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelGuideCapsLock.Location = new System.Drawing.Point(61, 218);
			this.labelGuideCapsLock.Name = "labelGuideCapsLock";
			this.labelGuideCapsLock.Size = new System.Drawing.Size(307, 23);
			this.labelGuideCapsLock.TabIndex = 37;
			this.labelGuideCapsLock.Text = "Caps Lock 키가 눌려저서 대문자 입력 상태입니다.";
			this.labelGuideCapsLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelGuideCapsLock.Visible = false;
			// 
			// pictureBoxTornerel
			// 
			this.pictureBoxTornerel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxTornerel.BackgroundImage")));
			this.pictureBoxTornerel.Location = new System.Drawing.Point(1100, 1100);
			this.pictureBoxTornerel.Name = "pictureBoxTornerel";
			this.pictureBoxTornerel.Size = new System.Drawing.Size(131, 136);
			this.pictureBoxTornerel.TabIndex = 38;
			this.pictureBoxTornerel.TabStop = false;
			// 
			// FormLogin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(500, 300);
			this.Controls.Add(this.pictureBoxTornerel);
			this.Controls.Add(this.labelGuideCapsLock);
			this.Controls.Add(this.textBoxPassword2);
			this.Controls.Add(this.labelChangeManagerPassword);
			this.Controls.Add(this.checkBoxSaveID);
			this.Controls.Add(this.checkBoxSavePW);
			this.Controls.Add(this.labelClose);
			this.Controls.Add(this.labelRemoteAS);
			this.Controls.Add(this.labelLogin);
			this.Controls.Add(this.textBoxManagerPassword);
			this.Controls.Add(this.textBoxID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "로그인";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLogin_FormClosing);
			this.Load += new System.EventHandler(this.FormLogin_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormLogin_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormLogin_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTornerel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
