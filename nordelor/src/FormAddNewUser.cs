/*
 * Collects a new facility registration in a dialog, checks the required fields, and submits it to
 * two web endpoints in sequence. buttonAddNew_Click validates the text boxes in a fixed order,
 * then calls RequestJoin; only a reply of exactly "OK" lets it go on to RequestDB. Each request
 * builds a form-urlencoded POST body from the current text boxes and returns the response text, or
 * "" after showing the exception. A FormLoading window is stepped through both calls. On success
 * the form clears its fields and sets ib_save, which IsSaved exposes to whoever opened the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace nordelor
{
	public class FormAddNewUser : Form
	{
		private Button buttonAddNew;

		private Label labelGuide2;

		private Container components;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private Label label5;

		private Label label6;

		private Label label7;

		private TextBox textBoxCompanyName;

		private TextBox textBoxID;

		private TextBox textBoxPW;

		private TextBox textBoxEmail;

		private TextBox textBoxTel;

		private TextBox textBoxHP;

		private Label label8;

		private TextBox textBoxAddress;

		private Label label9;

		private ComboBox comboBoxBankCount;

		private Label label10;

		private Button buttonCancel;

		private int ii_money = 0;

		private Label label11;

		private TextBox textBoxUserMemo;

		private Label label12;

		private Label label14;

		private TextBox textBoxFee;

		private TextBox textBoxStartYearMonth;

		private Label label15;

		private Label label16;

		private Label label17;

		private Label label18;

		private Label label19;

		private Label label20;

		private Label label21;

		private Label label22;

		private TextBox textBoxCompanyRepresent;

		private TextBox textBoxW4C_code;

		private Label label23;

		private TextBox textBoxBSN;

		private OleDbConnection oleDbConnection1;

		private OleDbCommand oleDbCommand1;

		private RadioButton radioButton_typePerson;

		private RadioButton radioButton_typeCompany;

		private Label label25;

		private Label label13;

		private Label label24;

		private Label label26;

		/// <summary>
		/// Becomes true after the first complete registration and is never reset, so IsSaved still
		/// reports true if later attempts in the same dialog fail.
		/// </summary>
		private bool ib_save = false;

		public FormAddNewUser()
		{
			this.InitializeComponent();
			// Must run after InitializeComponent, because the combo's items are only added there;
			// index 0 means no bank accounts are requested.
			this.comboBoxBankCount.SelectedIndex = 0;
			string startupPath = Application.StartupPath;
			this.oleDbConnection1.ConnectionString = FormBase.dbCs;
			// The icon is optional: without the file the form keeps its default icon and no
			// exception is raised.
			if (File.Exists(Application.StartupPath + "\\App.ico"))
			{
				base.Icon = new Icon(Application.StartupPath + "\\App.ico");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components!=null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lets the opener tell, after the dialog closes, whether at least one registration
		/// finished.
		/// </summary>
		public bool IsSaved()
		{
			return this.ib_save;
		}

		private void InitializeComponent()
		{
			this.buttonAddNew = new Button();
			this.labelGuide2 = new Label();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.textBoxCompanyName = new TextBox();
			this.textBoxID = new TextBox();
			this.textBoxPW = new TextBox();
			this.textBoxEmail = new TextBox();
			this.textBoxTel = new TextBox();
			this.textBoxHP = new TextBox();
			this.label8 = new Label();
			this.textBoxAddress = new TextBox();
			this.label9 = new Label();
			this.comboBoxBankCount = new ComboBox();
			this.label10 = new Label();
			this.buttonCancel = new Button();
			this.label11 = new Label();
			this.textBoxUserMemo = new TextBox();
			this.label12 = new Label();
			this.label14 = new Label();
			this.textBoxFee = new TextBox();
			this.textBoxStartYearMonth = new TextBox();
			this.label15 = new Label();
			this.label16 = new Label();
			this.label17 = new Label();
			this.label18 = new Label();
			this.label19 = new Label();
			this.label20 = new Label();
			this.label21 = new Label();
			this.label22 = new Label();
			this.textBoxCompanyRepresent = new TextBox();
			this.textBoxW4C_code = new TextBox();
			this.label23 = new Label();
			this.textBoxBSN = new TextBox();
			this.oleDbConnection1 = new OleDbConnection();
			this.oleDbCommand1 = new OleDbCommand();
			this.radioButton_typePerson = new RadioButton();
			this.radioButton_typeCompany = new RadioButton();
			this.label25 = new Label();
			this.label13 = new Label();
			this.label24 = new Label();
			this.label26 = new Label();
			base.SuspendLayout();
			this.buttonAddNew.BackColor = Color.SteelBlue;
			this.buttonAddNew.Cursor = Cursors.Hand;
			this.buttonAddNew.ForeColor = Color.White;
			this.buttonAddNew.Location = new Point(63, 479);
			this.buttonAddNew.Name = "buttonAddNew";
			this.buttonAddNew.Size = new Size(255, 43);
			this.buttonAddNew.TabIndex = 100;
			this.buttonAddNew.Text = "아이디 등록";
			this.buttonAddNew.UseVisualStyleBackColor = false;
			this.buttonAddNew.Click += new EventHandler(this.buttonAddNew_Click);
			this.labelGuide2.BackColor = Color.Transparent;
			this.labelGuide2.FlatStyle = FlatStyle.Popup;
			this.labelGuide2.ForeColor = Color.LightBlue;
			this.labelGuide2.Location = new Point(36, 81);
			this.labelGuide2.Name = "labelGuide2";
			this.labelGuide2.Size = new Size(384, 27);
			this.labelGuide2.TabIndex = 14;
			this.labelGuide2.Text = "아이디 등록 후 바로 사용 가능합니다. (     는 필수 입력입니다.)";
			this.labelGuide2.TextAlign = ContentAlignment.MiddleCenter;
			this.label1.BackColor = Color.Transparent;
			this.label1.FlatStyle = FlatStyle.Popup;
			this.label1.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label1.ForeColor = Color.LightBlue;
			this.label1.Location = new Point(25, 115);
			this.label1.Name = "label1";
			this.label1.Size = new Size(97, 27);
			this.label1.TabIndex = 17;
			this.label1.Text = "사업체명 :";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			this.label2.BackColor = Color.Transparent;
			this.label2.FlatStyle = FlatStyle.Popup;
			this.label2.ForeColor = Color.LightBlue;
			this.label2.Location = new Point(36, 205);
			this.label2.Name = "label2";
			this.label2.Size = new Size(86, 27);
			this.label2.TabIndex = 18;
			this.label2.Text = "계좌 갯수 :";
			this.label2.TextAlign = ContentAlignment.MiddleRight;
			this.label3.BackColor = Color.Transparent;
			this.label3.FlatStyle = FlatStyle.Popup;
			this.label3.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label3.ForeColor = Color.LightBlue;
			this.label3.Location = new Point(36, 140);
			this.label3.Name = "label3";
			this.label3.Size = new Size(86, 27);
			this.label3.TabIndex = 19;
			this.label3.Text = "아이디 :";
			this.label3.TextAlign = ContentAlignment.MiddleRight;
			this.label4.BackColor = Color.Transparent;
			this.label4.FlatStyle = FlatStyle.Popup;
			this.label4.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label4.ForeColor = Color.LightBlue;
			this.label4.Location = new Point(36, 181);
			this.label4.Name = "label4";
			this.label4.Size = new Size(86, 27);
			this.label4.TabIndex = 20;
			this.label4.Text = "암호 :";
			this.label4.TextAlign = ContentAlignment.MiddleRight;
			this.label5.BackColor = Color.Transparent;
			this.label5.FlatStyle = FlatStyle.Popup;
			this.label5.ForeColor = Color.LightBlue;
			this.label5.Location = new Point(36, 376);
			this.label5.Name = "label5";
			this.label5.Size = new Size(86, 27);
			this.label5.TabIndex = 21;
			this.label5.Text = "이메일 :";
			this.label5.TextAlign = ContentAlignment.MiddleRight;
			this.label6.BackColor = Color.Transparent;
			this.label6.FlatStyle = FlatStyle.Popup;
			this.label6.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label6.ForeColor = Color.LightBlue;
			this.label6.Location = new Point(36, 231);
			this.label6.Name = "label6";
			this.label6.Size = new Size(86, 27);
			this.label6.TabIndex = 22;
			this.label6.Text = "유선전화 :";
			this.label6.TextAlign = ContentAlignment.MiddleRight;
			this.label7.BackColor = Color.Transparent;
			this.label7.FlatStyle = FlatStyle.Popup;
			this.label7.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label7.ForeColor = Color.LightBlue;
			this.label7.Location = new Point(51, 350);
			this.label7.Name = "label7";
			this.label7.Size = new Size(72, 27);
			this.label7.TabIndex = 23;
			this.label7.Text = "휴대전화 :";
			this.label7.TextAlign = ContentAlignment.MiddleRight;
			this.textBoxCompanyName.BackColor = Color.White;
			this.textBoxCompanyName.Location = new Point(128, 117);
			this.textBoxCompanyName.Name = "textBoxCompanyName";
			this.textBoxCompanyName.Size = new Size(278, 21);
			this.textBoxCompanyName.TabIndex = 1;
			this.textBoxID.BackColor = Color.White;
			this.textBoxID.Location = new Point(128, 142);
			this.textBoxID.Name = "textBoxID";
			this.textBoxID.Size = new Size(156, 21);
			this.textBoxID.TabIndex = 2;
			this.textBoxPW.BackColor = Color.White;
			this.textBoxPW.Location = new Point(128, 184);
			this.textBoxPW.Name = "textBoxPW";
			this.textBoxPW.Size = new Size(156, 21);
			this.textBoxPW.TabIndex = 5;
			this.textBoxEmail.Location = new Point(128, 378);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new Size(278, 21);
			this.textBoxEmail.TabIndex = 14;
			this.textBoxTel.BackColor = Color.White;
			this.textBoxTel.Location = new Point(128, 233);
			this.textBoxTel.Name = "textBoxTel";
			this.textBoxTel.Size = new Size(112, 21);
			this.textBoxTel.TabIndex = 7;
			this.textBoxHP.BackColor = Color.White;
			this.textBoxHP.Location = new Point(128, 352);
			this.textBoxHP.Name = "textBoxHP";
			this.textBoxHP.Size = new Size(112, 21);
			this.textBoxHP.TabIndex = 12;
			this.label8.BackColor = Color.Transparent;
			this.label8.FlatStyle = FlatStyle.Popup;
			this.label8.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label8.ForeColor = Color.LightBlue;
			this.label8.Location = new Point(36, 282);
			this.label8.Name = "label8";
			this.label8.Size = new Size(86, 27);
			this.label8.TabIndex = 31;
			this.label8.Text = "주소 :";
			this.label8.TextAlign = ContentAlignment.MiddleRight;
			this.textBoxAddress.BackColor = Color.White;
			this.textBoxAddress.Location = new Point(128, 284);
			this.textBoxAddress.MaxLength = 100;
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new Size(278, 21);
			this.textBoxAddress.TabIndex = 10;
			this.label9.BackColor = Color.Transparent;
			this.label9.FlatStyle = FlatStyle.Popup;
			this.label9.ForeColor = Color.LightBlue;
			this.label9.Location = new Point(127, 159);
			this.label9.Name = "label9";
			this.label9.Size = new Size(294, 27);
			this.label9.TabIndex = 35;
			this.label9.Text = "(아이디는 알파벳과 숫자로만 구성해주십시오)";
			this.label9.TextAlign = ContentAlignment.MiddleLeft;
			this.comboBoxBankCount.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxBankCount.FormattingEnabled = true;
			this.comboBoxBankCount.Items.AddRange(new object[]
			{
				"온라인으로 은행 거래 가져오기 사용안함",
				"계좌 1 개 신청",
				"계좌 2 개 신청",
				"계좌 3 개 신청",
				"계좌 4 개 신청",
				"계좌 5 개 신청"
			});
			this.comboBoxBankCount.Location = new Point(128, 209);
			this.comboBoxBankCount.Name = "comboBoxBankCount";
			this.comboBoxBankCount.Size = new Size(278, 20);
			this.comboBoxBankCount.TabIndex = 6;
			this.label10.BackColor = Color.FromArgb(30, 100, 140);
			this.label10.FlatStyle = FlatStyle.Popup;
			this.label10.ForeColor = Color.White;
			this.label10.Location = new Point(-10, 22);
			this.label10.Name = "label10";
			this.label10.Size = new Size(476, 41);
			this.label10.TabIndex = 37;
			this.label10.Text = "신규 시설 등록";
			this.label10.TextAlign = ContentAlignment.MiddleCenter;
			this.buttonCancel.BackColor = Color.SteelBlue;
			this.buttonCancel.Cursor = Cursors.Hand;
			this.buttonCancel.ForeColor = Color.White;
			this.buttonCancel.Location = new Point(324, 479);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(83, 43);
			this.buttonCancel.TabIndex = 101;
			this.buttonCancel.Text = "닫기";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.label11.BackColor = Color.Transparent;
			this.label11.FlatStyle = FlatStyle.Popup;
			this.label11.ForeColor = Color.LightBlue;
			this.label11.Location = new Point(36, 427);
			this.label11.Name = "label11";
			this.label11.Size = new Size(86, 27);
			this.label11.TabIndex = 39;
			this.label11.Text = "메모 :";
			this.label11.TextAlign = ContentAlignment.MiddleRight;
			this.textBoxUserMemo.Location = new Point(128, 429);
			this.textBoxUserMemo.Name = "textBoxUserMemo";
			this.textBoxUserMemo.Size = new Size(278, 21);
			this.textBoxUserMemo.TabIndex = 16;
			this.label12.BackColor = Color.Transparent;
			this.label12.FlatStyle = FlatStyle.Popup;
			this.label12.ForeColor = Color.LightBlue;
			this.label12.Location = new Point(36, 400);
			this.label12.Name = "label12";
			this.label12.Size = new Size(86, 27);
			this.label12.TabIndex = 102;
			this.label12.Text = "수임료 :";
			this.label12.TextAlign = ContentAlignment.MiddleRight;
			this.label14.BackColor = Color.Transparent;
			this.label14.FlatStyle = FlatStyle.Popup;
			this.label14.ForeColor = Color.LightBlue;
			this.label14.Location = new Point(226, 351);
			this.label14.Name = "label14";
			this.label14.Size = new Size(86, 27);
			this.label14.TabIndex = 104;
			this.label14.Text = "시작 년/월 :";
			this.label14.TextAlign = ContentAlignment.MiddleRight;
			this.textBoxFee.Location = new Point(128, 403);
			this.textBoxFee.Name = "textBoxFee";
			this.textBoxFee.Size = new Size(278, 21);
			this.textBoxFee.TabIndex = 15;
			this.textBoxStartYearMonth.Location = new Point(314, 353);
			this.textBoxStartYearMonth.Name = "textBoxStartYearMonth";
			this.textBoxStartYearMonth.Size = new Size(91, 21);
			this.textBoxStartYearMonth.TabIndex = 13;
			this.label15.BackColor = Color.Transparent;
			this.label15.FlatStyle = FlatStyle.Popup;
			this.label15.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label15.ForeColor = Color.Pink;
			this.label15.Location = new Point(114, 284);
			this.label15.Name = "label15";
			this.label15.Size = new Size(11, 21);
			this.label15.TabIndex = 108;
			this.label15.Text = "*";
			this.label15.TextAlign = ContentAlignment.MiddleRight;
			this.label16.BackColor = Color.Transparent;
			this.label16.FlatStyle = FlatStyle.Popup;
			this.label16.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label16.ForeColor = Color.Pink;
			this.label16.Location = new Point(114, 233);
			this.label16.Name = "label16";
			this.label16.Size = new Size(11, 21);
			this.label16.TabIndex = 109;
			this.label16.Text = "*";
			this.label16.TextAlign = ContentAlignment.MiddleRight;
			this.label17.BackColor = Color.Transparent;
			this.label17.FlatStyle = FlatStyle.Popup;
			this.label17.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label17.ForeColor = Color.Pink;
			this.label17.Location = new Point(114, 117);
			this.label17.Name = "label17";
			this.label17.Size = new Size(11, 21);
			this.label17.TabIndex = 110;
			this.label17.Text = "*";
			this.label17.TextAlign = ContentAlignment.MiddleRight;
			this.label18.BackColor = Color.Transparent;
			this.label18.FlatStyle = FlatStyle.Popup;
			this.label18.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label18.ForeColor = Color.Pink;
			this.label18.Location = new Point(114, 142);
			this.label18.Name = "label18";
			this.label18.Size = new Size(11, 21);
			this.label18.TabIndex = 111;
			this.label18.Text = "*";
			this.label18.TextAlign = ContentAlignment.MiddleRight;
			this.label19.BackColor = Color.Transparent;
			this.label19.FlatStyle = FlatStyle.Popup;
			this.label19.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label19.ForeColor = Color.Pink;
			this.label19.Location = new Point(114, 183);
			this.label19.Name = "label19";
			this.label19.Size = new Size(11, 21);
			this.label19.TabIndex = 112;
			this.label19.Text = "*";
			this.label19.TextAlign = ContentAlignment.MiddleRight;
			this.label20.BackColor = Color.Transparent;
			this.label20.FlatStyle = FlatStyle.Popup;
			this.label20.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label20.ForeColor = Color.Pink;
			this.label20.Location = new Point(273, 84);
			this.label20.Name = "label20";
			this.label20.Size = new Size(11, 21);
			this.label20.TabIndex = 113;
			this.label20.Text = "*";
			this.label20.TextAlign = ContentAlignment.MiddleRight;
			this.label21.BackColor = Color.Transparent;
			this.label21.FlatStyle = FlatStyle.Popup;
			this.label21.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label21.ForeColor = Color.LightBlue;
			this.label21.Location = new Point(10, 325);
			this.label21.Name = "label21";
			this.label21.Size = new Size(112, 27);
			this.label21.TabIndex = 114;
			this.label21.Text = "대표명 :";
			this.label21.TextAlign = ContentAlignment.MiddleRight;
			this.label22.BackColor = Color.Transparent;
			this.label22.FlatStyle = FlatStyle.Popup;
			this.label22.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label22.ForeColor = Color.LightBlue;
			this.label22.Location = new Point(18, 255);
			this.label22.Name = "label22";
			this.label22.Size = new Size(96, 27);
			this.label22.TabIndex = 115;
			this.label22.Text = "W4C 시설코드";
			this.label22.TextAlign = ContentAlignment.MiddleRight;
			this.textBoxCompanyRepresent.BackColor = Color.White;
			this.textBoxCompanyRepresent.Location = new Point(128, 327);
			this.textBoxCompanyRepresent.MaxLength = 15;
			this.textBoxCompanyRepresent.Name = "textBoxCompanyRepresent";
			this.textBoxCompanyRepresent.Size = new Size(279, 21);
			this.textBoxCompanyRepresent.TabIndex = 11;
			this.textBoxW4C_code.BackColor = Color.White;
			this.textBoxW4C_code.Location = new Point(128, 259);
			this.textBoxW4C_code.MaxLength = 15;
			this.textBoxW4C_code.Name = "textBoxW4C_code";
			this.textBoxW4C_code.Size = new Size(279, 21);
			this.textBoxW4C_code.TabIndex = 9;
			this.label23.BackColor = Color.Transparent;
			this.label23.FlatStyle = FlatStyle.Popup;
			this.label23.Font = new Font("굴림", 9f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.label23.ForeColor = Color.LightBlue;
			this.label23.Location = new Point(208, 231);
			this.label23.Name = "label23";
			this.label23.Size = new Size(112, 27);
			this.label23.TabIndex = 116;
			this.label23.Text = "사업자번호 :";
			this.label23.TextAlign = ContentAlignment.MiddleRight;
			this.textBoxBSN.BackColor = Color.White;
			this.textBoxBSN.Location = new Point(324, 233);
			this.textBoxBSN.MaxLength = 12;
			this.textBoxBSN.Name = "textBoxBSN";
			this.textBoxBSN.Size = new Size(82, 21);
			this.textBoxBSN.TabIndex = 8;
			this.radioButton_typePerson.AutoSize = true;
			this.radioButton_typePerson.BackColor = Color.Transparent;
			this.radioButton_typePerson.ForeColor = Color.LightBlue;
			this.radioButton_typePerson.Location = new Point(358, 145);
			this.radioButton_typePerson.Name = "radioButton_typePerson";
			this.radioButton_typePerson.Size = new Size(47, 16);
			this.radioButton_typePerson.TabIndex = 4;
			this.radioButton_typePerson.Text = "개인";
			this.radioButton_typePerson.UseVisualStyleBackColor = false;
			this.radioButton_typePerson.Visible = false;
			this.radioButton_typeCompany.AutoSize = true;
			this.radioButton_typeCompany.BackColor = Color.Transparent;
			this.radioButton_typeCompany.Checked = true;
			this.radioButton_typeCompany.ForeColor = Color.LightBlue;
			this.radioButton_typeCompany.Location = new Point(305, 145);
			this.radioButton_typeCompany.Name = "radioButton_typeCompany";
			this.radioButton_typeCompany.Size = new Size(47, 16);
			this.radioButton_typeCompany.TabIndex = 3;
			this.radioButton_typeCompany.TabStop = true;
			this.radioButton_typeCompany.Text = "법인";
			this.radioButton_typeCompany.UseVisualStyleBackColor = false;
			this.radioButton_typeCompany.Visible = false;
			this.label25.BackColor = Color.Transparent;
			this.label25.FlatStyle = FlatStyle.Popup;
			this.label25.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label25.ForeColor = Color.Pink;
			this.label25.Location = new Point(312, 232);
			this.label25.Name = "label25";
			this.label25.Size = new Size(11, 21);
			this.label25.TabIndex = 118;
			this.label25.Text = "*";
			this.label25.TextAlign = ContentAlignment.MiddleRight;
			this.label13.BackColor = Color.Transparent;
			this.label13.FlatStyle = FlatStyle.Popup;
			this.label13.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label13.ForeColor = Color.Pink;
			this.label13.Location = new Point(114, 257);
			this.label13.Name = "label13";
			this.label13.Size = new Size(11, 21);
			this.label13.TabIndex = 119;
			this.label13.Text = "*";
			this.label13.TextAlign = ContentAlignment.MiddleRight;
			this.label24.BackColor = Color.Transparent;
			this.label24.FlatStyle = FlatStyle.Popup;
			this.label24.Font = new Font("굴림", 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label24.ForeColor = Color.Pink;
			this.label24.Location = new Point(114, 208);
			this.label24.Name = "label24";
			this.label24.Size = new Size(11, 21);
			this.label24.TabIndex = 120;
			this.label24.Text = "*";
			this.label24.TextAlign = ContentAlignment.MiddleRight;
			this.label26.BackColor = Color.Transparent;
			this.label26.FlatStyle = FlatStyle.Popup;
			this.label26.ForeColor = Color.LightBlue;
			this.label26.Location = new Point(290, 182);
			this.label26.Name = "label26";
			this.label26.Size = new Size(131, 27);
			this.label26.TabIndex = 121;
			this.label26.Text = "(6 글자 이상입니다.)";
			this.label26.TextAlign = ContentAlignment.MiddleLeft;
			this.BackColor = Color.FromArgb(23, 118, 162);
			this.BackgroundImageLayout = ImageLayout.Center;
			base.ClientSize = new Size(454, 546);
			base.Controls.Add(this.label26);
			base.Controls.Add(this.textBoxTel);
			base.Controls.Add(this.label24);
			base.Controls.Add(this.label13);
			base.Controls.Add(this.label25);
			base.Controls.Add(this.textBoxBSN);
			base.Controls.Add(this.label23);
			base.Controls.Add(this.textBoxCompanyRepresent);
			base.Controls.Add(this.textBoxW4C_code);
			base.Controls.Add(this.label22);
			base.Controls.Add(this.label21);
			base.Controls.Add(this.label20);
			base.Controls.Add(this.label19);
			base.Controls.Add(this.label18);
			base.Controls.Add(this.label17);
			base.Controls.Add(this.label16);
			base.Controls.Add(this.label15);
			base.Controls.Add(this.textBoxStartYearMonth);
			base.Controls.Add(this.textBoxFee);
			base.Controls.Add(this.label12);
			base.Controls.Add(this.textBoxUserMemo);
			base.Controls.Add(this.label11);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.comboBoxBankCount);
			base.Controls.Add(this.radioButton_typePerson);
			base.Controls.Add(this.radioButton_typeCompany);
			base.Controls.Add(this.textBoxAddress);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.textBoxHP);
			base.Controls.Add(this.textBoxEmail);
			base.Controls.Add(this.textBoxPW);
			base.Controls.Add(this.textBoxID);
			base.Controls.Add(this.textBoxCompanyName);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.labelGuide2);
			base.Controls.Add(this.buttonAddNew);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.label14);
			base.DoubleBuffered = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormAddNewUser";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "신규 시설 등록";
			base.Load += new EventHandler(this.FormAddNewUser_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void buttonAddNew_Click(object sender, EventArgs e)
		{
			// Each check strips spaces before comparing, so a field of only blanks counts as
			// empty; the first failing field gets the message and focus, and the rest are not
			// checked.
			if (this.textBoxCompanyName.Text.Replace(" ", "") == "")
			{
				MessageBox.Show("사업체명 입력해주십시오.");
				this.textBoxCompanyName.Focus();
			}
			else if (this.textBoxID.Text.Replace(" ", "") == "")
			{
				MessageBox.Show("아이디를 입력해주십시오.");
				this.textBoxID.Focus();
			}
			else if (this.textBoxPW.Text.Replace(" ", "") == "")
			{
				MessageBox.Show("암호를 입력해주십시오.");
				this.textBoxPW.Focus();
			}
			else if (this.textBoxPW.Text.Replace(" ", "").Length < 6)
			{
				MessageBox.Show("암호를 6 글자 이상으로 입력해주십시오.");
				this.textBoxPW.Focus();
			}
			else if (this.textBoxTel.Text.Replace(" ", "") == "")
			{
				MessageBox.Show("유선 전화번호를 입력해주십시오.");
				this.textBoxTel.Focus();
			}
			else if (this.textBoxAddress.Text.Replace(" ", "") == "")
			{
				MessageBox.Show("주소를 입력해주십시오.");
				this.textBoxAddress.Focus();
			}
			else if (this.textBoxW4C_code.Text.Replace(" ", "") == "")
			{
				MessageBox.Show("W4C 시설 코드를 입력해주십시오.");
				this.textBoxW4C_code.Focus();
			}
			else if (this.textBoxBSN.Text.Replace(" ", "") == "")
			{
				MessageBox.Show("사업자번호를 입력해주십시오.");
				this.textBoxBSN.Focus();
			}
			else
			{
				FormLoading formLoading = new FormLoading();
				// Twelve steps match the progress calls below: one after RequestJoin, one after
				// RequestDB and ten in the pause loop.
				formLoading.SetTotalStep(12);
				formLoading.Show();
				this.buttonAddNew.Visible = false;
				// The button is hidden while the blocking requests run so a second click cannot
				// start a duplicate registration.
				string text = this.RequestJoin();
				formLoading.stepNext();
				if (text == "OK")
				{
					text = this.RequestDB();
					formLoading.stepNext();
					// Unlike the join reply, this reply is trimmed before the "OK" test, so
					// trailing whitespace or a newline from the server still counts as success.
					if (text.Trim() != "OK")
					{
						formLoading.Close();
						// "": RequestDB has already shown the exception
						if (text != "")
						{
							MessageBox.Show(text);
						}
						this.buttonAddNew.Visible = true;
						return;
					}
					
					// Ten 100 ms sleeps finish the progress bar on the UI thread, holding the form
					// for about one second.
					for (int i = 0; i < 10; i++)
					{
						Thread.Sleep(100);
						formLoading.stepNext();
					}
					formLoading.Close();
					this.textBoxAddress.Text = "";
					this.textBoxEmail.Text = "";
					this.textBoxID.Text = "";
					this.textBoxUserMemo.Text = "";
					this.textBoxCompanyName.Text = "";
					this.textBoxPW.Text = "";
					this.textBoxHP.Text = "";
					this.textBoxTel.Text = "";
					this.textBoxFee.Text = "";
					this.textBoxStartYearMonth.Text = "";
					this.textBoxW4C_code.Text = "";
					this.textBoxCompanyRepresent.Text = "";
					this.ib_save = true;
					Thread.Sleep(200);
					FormSaveNotice formSaveNotice = new FormSaveNotice("등록이 완료되었습니다.", false, false, 278);
					formSaveNotice.Show();
				}
				else
				{
					formLoading.Close();
					MessageBox.Show(text);
				}
				this.buttonAddNew.Visible = true;
			}
		}

		private string RequestDB()
		{
			// Cleans the ID for this request only: "~" becomes "-", ";" and ":" are dropped, and
			// most punctuation is removed, so "my.id_01" is sent as "myid01". RequestJoin sends
			// the ID with only its own smaller replacements.
			string text = this.textBoxID.Text.Replace(" ", "").Replace("~", "-").Replace(";", ":").Replace("'", "").Replace("*", "");
			text = text.Replace("!", "").Replace("@", "").Replace("#", "").Replace("$", "").Replace("%", "").Replace("^", "").Replace("&", "").Replace("_", "").Replace("+", "");
			text = text.Replace("`", "").Replace("\\", "").Replace("|", "").Replace("[", "").Replace("]", "").Replace("{", "").Replace("}", "").Replace(";", "").Replace(":", "");
			text = text.Replace("'", "").Replace("\"", "").Replace(",", "").Replace("<", "").Replace(".", "").Replace(">", "").Replace("/", "").Replace("?", "");
			WebResponse webResponse = null;
			string requestUriString = "https://service.example/JoinW4C/Default.aspx";
			char[] anyOf = new char[]
			{
				'?',
				'=',
				'&'
			};
			byte[] bytes = null;
			int num = 0;
			string result;
			try
			{
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				StringBuilder stringBuilder = new StringBuilder();
				string stringToEncrypt = "formtextID=" + text;
				// The cleaned ID is both the formtextID value and the second argument to
				// EncryptStringAES, so changing the cleaning above changes what this call
				// receives.
				stringToEncrypt = stringToEncrypt + "&user_pw=" + FormBase.EncryptStringAES(this.textBoxPW.Text.Trim().Replace("'", ""), text);
				stringToEncrypt += "&joinChecker=JOIN_CHECKER_PLACEHOLDER";
				stringToEncrypt = stringToEncrypt + "&formtextTitle=" + EncodeFormValue(this.textBoxCompanyName.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());

				if (stringToEncrypt != null)
				{
					// Copies the body piece by piece: each run up to the next '?', '=' or '&' is
					// appended, followed by that delimiter, until no delimiter remains and the
					// tail is appended.
					while (num < stringToEncrypt.Length)
					{
						int num2 = stringToEncrypt.IndexOfAny(anyOf, num);
						if (num2 == -1)
						{
							stringBuilder.Append(stringToEncrypt.Substring(num, stringToEncrypt.Length - num));
							break;
						}
						stringBuilder.Append(stringToEncrypt.Substring(num, num2 - num));
						stringBuilder.Append(stringToEncrypt.Substring(num2, 1));
						num = num2 + 1;
					}
					// This body is encoded as UTF-8, and ContentLength is set from the byte count
					// rather than the character count, so multi-byte characters are sized
					// correctly.
					bytes = Encoding.UTF8.GetBytes(stringBuilder.ToString());
					httpWebRequest.ContentLength = (long)bytes.Length;
					Stream requestStream = httpWebRequest.GetRequestStream();
					requestStream.Write(bytes, 0, bytes.Length);
					requestStream.Close();
				}
				else
				{
					httpWebRequest.ContentLength = 0L;
				}
				webResponse = httpWebRequest.GetResponse();
				Stream responseStream = webResponse.GetResponseStream();
				// The reply is decoded with the system default code page, not UTF-8.
				Encoding encoding = Encoding.Default;
				StreamReader streamReader = new StreamReader(responseStream, encoding);
				result = streamReader.ReadToEnd();
			}
			catch (Exception ex)
			{
				// The exception is shown here and "" is returned, which the caller takes as a
				// failure that has already been reported.
				MessageBox.Show(ex.Message);
				result = "";
			}
			finally
			{
				if (webResponse!=null)
				{
					webResponse.Close();
				}
			}
			return result;
		}

		private string RequestJoin()
		{
			WebResponse webResponse = null;
			string requestUriString = "https://www.service.example/pt/saveW4CByPT.php";
			char[] anyOf = new char[]
			{
				'?',
				'=',
				'&'
			};
			byte[] bytes = null;
			int num = 0;
			string result;
			try
			{
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				StringBuilder stringBuilder = new StringBuilder();

				// The account fields travel as plain form fields. Free-text values pass through
				// EncodeFormValue so that an '&' or '=' typed by the user cannot split or rename a
				// field.
				string stringToEncrypt = "personInChargeCode=" + FormBase.managerID;
				stringToEncrypt = stringToEncrypt + "&userSN=" + EncodeFormValue(this.textBoxID.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&rName=" + EncodeFormValue(this.textBoxCompanyName.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&userPW=" + EncodeFormValue(this.textBoxPW.Text.Replace("'", ""));
				stringToEncrypt = stringToEncrypt + "&m_email=" + EncodeFormValue(this.textBoxEmail.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&rTel=" + EncodeFormValue(this.textBoxTel.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&rRegion=" + EncodeFormValue(this.textBoxAddress.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&userMemo=" + EncodeFormValue(this.textBoxUserMemo.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&rHP=" + EncodeFormValue(this.textBoxHP.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&m_serviceStartDate=" + EncodeFormValue(this.textBoxStartYearMonth.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt += "&m_maxChild=0";
				stringToEncrypt += "&m_nowChild=0";
				stringToEncrypt = stringToEncrypt + "&m_servicepay=" + EncodeFormValue(this.textBoxFee.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&m_ownerName=" + EncodeFormValue(this.textBoxCompanyRepresent.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt += "&ptCode=_pp_mkSn14";
				stringToEncrypt += "&joinChecker=JOIN_CHECKER_PT_PLACEHOLDER";
				stringToEncrypt = stringToEncrypt + "&w4c_code=" + EncodeFormValue(this.textBoxW4C_code.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt = stringToEncrypt + "&bsn=" + EncodeFormValue(this.textBoxBSN.Text.Replace("~", "-").Replace(";", ":").Replace("'", "").Trim());
				stringToEncrypt += "&userType=W4C";
				// Maps the combo index straight to the request: index 0 sends bankContract=N and
				// bankCount=0, while index 3 sends bankContract=Y and bankCount=3.
				if (this.comboBoxBankCount.SelectedIndex > 0)
				{
					stringToEncrypt += "&bankContract=Y";
				}
				else
				{
					stringToEncrypt += "&bankContract=N";
				}
				stringToEncrypt = stringToEncrypt + "&bankCount=" + this.comboBoxBankCount.SelectedIndex.ToString();

				if (stringToEncrypt != null)
				{
					while (num < stringToEncrypt.Length)
					{
						int num2 = stringToEncrypt.IndexOfAny(anyOf, num);
						if (num2 == -1)
						{
							stringBuilder.Append(stringToEncrypt.Substring(num, stringToEncrypt.Length - num));
							break;
						}
						stringBuilder.Append(stringToEncrypt.Substring(num, num2 - num));
						stringBuilder.Append(stringToEncrypt.Substring(num2, 1));
						num = num2 + 1;
					}
					// Unlike RequestDB, this body is converted with the system default code page,
					// so the server receives the user's text in that encoding.
					bytes = Encoding.Default.GetBytes(stringBuilder.ToString());
					httpWebRequest.ContentLength = (long)bytes.Length;
					Stream requestStream = httpWebRequest.GetRequestStream();
					requestStream.Write(bytes, 0, bytes.Length);
					requestStream.Close();
				}
				else
				{
					httpWebRequest.ContentLength = 0L;
				}
				webResponse = httpWebRequest.GetResponse();
				Stream responseStream = webResponse.GetResponseStream();
				Encoding encoding = Encoding.Default;
				StreamReader streamReader = new StreamReader(responseStream, encoding);
				stringToEncrypt = streamReader.ReadToEnd();
				
				result = stringToEncrypt;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				result = "";
			}
			finally
			{
				if (webResponse!=null)
				{
					webResponse.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Escapes only the four characters that carry meaning in the form body. '%' must be
		/// replaced first, otherwise the "%26" produced for '&amp;' would become "%2526":
		/// "A&amp;B=1" gives "A%26B%3D1" and "50%" gives "50%25".
		/// </summary>
		private static string EncodeFormValue(string value)
		{
			return value.Replace("%", "%25").Replace("&", "%26").Replace("=", "%3D").Replace("+", "%2B");
		}

		/// <summary>
		/// Closes without changing ib_save, so IsSaved reports only registrations that already
		/// completed.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void FormAddNewUser_Load(object sender, EventArgs e)
		{
		}
	}
}
