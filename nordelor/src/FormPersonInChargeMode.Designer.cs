namespace nordelor
{
    partial class FormPersonInChargeMode
    {
        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelClose = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageList = new System.Windows.Forms.TabPage();
            this.dw_list2 = new Sybase.DataWindow.DataWindowControl();
            this.panelUserRight = new System.Windows.Forms.Panel();
            this.labelID = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.textBox_m_ownername = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBox_m_establishdate = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.textBox_rhp = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.textBox_m_servicestartdate = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.textBox_m_joindate = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox_m_maxchild = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBox_m_nowchild = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.textBox_m_fax = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.textBox_m_email = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.textBox_semuManager = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBox_semuTel = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.textBox_semuFee = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.textBox_d_zip = new System.Windows.Forms.TextBox();
            this.buttonSetZipCode2 = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.textBox_d_address = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.comboBoxPrintType = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.textBoxBSN = new System.Windows.Forms.TextBox();
            this.buttonSaveDetail2 = new System.Windows.Forms.Button();
            this.panel13 = new System.Windows.Forms.Panel();
            this.labelFont = new System.Windows.Forms.Label();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.labelAlignLeft = new System.Windows.Forms.Label();
            this.labelAlignCenter = new System.Windows.Forms.Label();
            this.labelAlignRight = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxContract = new System.Windows.Forms.ComboBox();
            this.comboBoxNowStatus2 = new System.Windows.Forms.ComboBox();
            this.textBoxSearchData2 = new System.Windows.Forms.TextBox();
            this.buttonSearch2 = new System.Windows.Forms.Button();
            this.buttonStart2 = new System.Windows.Forms.Button();
            this.buttonSave2 = new System.Windows.Forms.Button();
            this.buttonRefresh2 = new System.Windows.Forms.Button();
            this.buttonAddNew2 = new System.Windows.Forms.Button();
            this.buttonShowChangeManager2 = new System.Windows.Forms.Button();
            this.buttonGuideToUserScreenTop2 = new System.Windows.Forms.Button();
            this.labelPayGuide = new System.Windows.Forms.Label();
            this.panelChangeManager2 = new System.Windows.Forms.Panel();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBoxManagerList2 = new System.Windows.Forms.ComboBox();
            this.textBoxToManagerID2 = new System.Windows.Forms.TextBox();
            this.buttonStartChangeManager2 = new System.Windows.Forms.Button();
            this.buttonCancelChange2 = new System.Windows.Forms.Button();
            this.tabPageReportAccount = new System.Windows.Forms.TabPage();
            this.dw_reportSSIS = new Sybase.DataWindow.DataWindowControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.comboBoxYearReport = new System.Windows.Forms.ComboBox();
            this.comboBoxMonthReport = new System.Windows.Forms.ComboBox();
            this.comboBoxReportAccountStatus = new System.Windows.Forms.ComboBox();
            this.radioButtonReportSSIS_status = new System.Windows.Forms.RadioButton();
            this.radioButtonReportSSIS_detail = new System.Windows.Forms.RadioButton();
            this.textBoxReportAccountSearchData = new System.Windows.Forms.TextBox();
            this.buttonReportAccountSearch = new System.Windows.Forms.Button();
            this.buttonReportAccountStart = new System.Windows.Forms.Button();
            this.tabPageEditDone = new System.Windows.Forms.TabPage();
            this.dw_editDone = new Sybase.DataWindow.DataWindowControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.comboBoxEditDoneYear = new System.Windows.Forms.ComboBox();
            this.comboBoxEditDoneMonth = new System.Windows.Forms.ComboBox();
            this.comboBoxEditDoneStatus = new System.Windows.Forms.ComboBox();
            this.comboBoxEditDoneSort = new System.Windows.Forms.ComboBox();
            this.checkBoxDoNowShowDone = new System.Windows.Forms.CheckBox();
            this.labelEditDoneGuide = new System.Windows.Forms.Label();
            this.tabPageUserPaid = new System.Windows.Forms.TabPage();
            this.dw_userPaid = new Sybase.DataWindow.DataWindowControl();
            this.panel9 = new System.Windows.Forms.Panel();
            this.comboBoxYearUserPaid = new System.Windows.Forms.ComboBox();
            this.textBoxSearchUserPaid = new System.Windows.Forms.TextBox();
            this.buttonSearchUserPaid = new System.Windows.Forms.Button();
            this.buttonSaveUserPaid = new System.Windows.Forms.Button();
            this.buttonSaveUserPaidExcel = new System.Windows.Forms.Button();
            this.tabPageBatch = new System.Windows.Forms.TabPage();
            this.dw_batch = new Sybase.DataWindow.DataWindowControl();
            this.tabPageLogin = new System.Windows.Forms.TabPage();
            this.dw_login = new Sybase.DataWindow.DataWindowControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.tabControl1.SuspendLayout();
            this.tabPageList.SuspendLayout();
            this.panelUserRight.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panelChangeManager2.SuspendLayout();
            this.tabPageReportAccount.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabPageEditDone.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tabPageUserPaid.SuspendLayout();
            this.panel9.SuspendLayout();
            this.tabPageBatch.SuspendLayout();
            this.tabPageLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelClose
            // 
            this.labelClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelClose.Location = new System.Drawing.Point(1230, 2);
            this.labelClose.Name = "labelClose";
            this.labelClose.Size = new System.Drawing.Size(46, 20);
            this.labelClose.Text = "닫기";
            this.labelClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelClose.Click += new System.EventHandler(this.labelClose_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageList);
            this.tabControl1.Controls.Add(this.tabPageReportAccount);
            this.tabControl1.Controls.Add(this.tabPageEditDone);
            this.tabControl1.Controls.Add(this.tabPageUserPaid);
            this.tabControl1.Controls.Add(this.tabPageBatch);
            this.tabControl1.Controls.Add(this.tabPageLogin);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.ItemSize = new System.Drawing.Size(120, 24);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1280, 760);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageList
            // 
            this.tabPageList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.tabPageList.Controls.Add(this.dw_list2);
            this.tabPageList.Controls.Add(this.panelUserRight);
            this.tabPageList.Controls.Add(this.panel11);
            this.tabPageList.Location = new System.Drawing.Point(4, 28);
            this.tabPageList.Name = "tabPageList";
            this.tabPageList.Size = new System.Drawing.Size(1272, 728);
            this.tabPageList.TabIndex = 0;
            this.tabPageList.Text = "시설 목록";
            // 
            // dw_list2
            // 
            this.dw_list2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list2.Location = new System.Drawing.Point(0, 72);
            this.dw_list2.Name = "dw_list2";
            this.dw_list2.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list2.Size = new System.Drawing.Size(932, 656);
            this.dw_list2.TabIndex = 1;
            this.dw_list2.Text = "dw_list2";
            this.dw_list2.ButtonClicked += new Sybase.DataWindow.ButtonClickedEventHandler(this.dw_list2_ButtonClicked);
            this.dw_list2.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list2_ItemChanged);
            this.dw_list2.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_list2_RowFocusChanging);
            this.dw_list2.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_list2_RowFocusChanged);
            this.dw_list2.Click += new System.EventHandler(this.dw_list2_Click);
            this.dw_list2.DoubleClick += new System.EventHandler(this.dw_list2_DoubleClick);
            this.dw_list2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dw_list2_MouseMove);
            // 
            // panelUserRight
            // 
            this.panelUserRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelUserRight.Controls.Add(this.labelID);
            this.panelUserRight.Controls.Add(this.label28);
            this.panelUserRight.Controls.Add(this.textBox_m_ownername);
            this.panelUserRight.Controls.Add(this.label29);
            this.panelUserRight.Controls.Add(this.textBox_m_establishdate);
            this.panelUserRight.Controls.Add(this.label36);
            this.panelUserRight.Controls.Add(this.textBox_rhp);
            this.panelUserRight.Controls.Add(this.label37);
            this.panelUserRight.Controls.Add(this.textBox_m_servicestartdate);
            this.panelUserRight.Controls.Add(this.label38);
            this.panelUserRight.Controls.Add(this.textBox_m_joindate);
            this.panelUserRight.Controls.Add(this.label39);
            this.panelUserRight.Controls.Add(this.textBox_m_maxchild);
            this.panelUserRight.Controls.Add(this.label40);
            this.panelUserRight.Controls.Add(this.textBox_m_nowchild);
            this.panelUserRight.Controls.Add(this.label41);
            this.panelUserRight.Controls.Add(this.textBox_m_fax);
            this.panelUserRight.Controls.Add(this.label42);
            this.panelUserRight.Controls.Add(this.textBox_m_email);
            this.panelUserRight.Controls.Add(this.label43);
            this.panelUserRight.Controls.Add(this.textBox_semuManager);
            this.panelUserRight.Controls.Add(this.label44);
            this.panelUserRight.Controls.Add(this.textBox_semuTel);
            this.panelUserRight.Controls.Add(this.label45);
            this.panelUserRight.Controls.Add(this.textBox_semuFee);
            this.panelUserRight.Controls.Add(this.label50);
            this.panelUserRight.Controls.Add(this.textBox_d_zip);
            this.panelUserRight.Controls.Add(this.buttonSetZipCode2);
            this.panelUserRight.Controls.Add(this.label51);
            this.panelUserRight.Controls.Add(this.textBox_d_address);
            this.panelUserRight.Controls.Add(this.label52);
            this.panelUserRight.Controls.Add(this.comboBoxPrintType);
            this.panelUserRight.Controls.Add(this.label54);
            this.panelUserRight.Controls.Add(this.textBoxBSN);
            this.panelUserRight.Controls.Add(this.buttonSaveDetail2);
            this.panelUserRight.Controls.Add(this.panel13);
            this.panelUserRight.Controls.Add(this.richTextBox1);
            this.panelUserRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelUserRight.Location = new System.Drawing.Point(932, 72);
            this.panelUserRight.Name = "panelUserRight";
            this.panelUserRight.Size = new System.Drawing.Size(340, 656);
            this.panelUserRight.TabIndex = 2;
            // 
            // labelID
            // 
            this.labelID.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
            this.labelID.Location = new System.Drawing.Point(8, 6);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(324, 18);
            this.labelID.Text = "시설 상세 정보";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(8, 33);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(90, 14);
            this.label28.Text = "대표자";
            // 
            // textBox_m_ownername
            // 
            this.textBox_m_ownername.Location = new System.Drawing.Point(100, 30);
            this.textBox_m_ownername.Name = "textBox_m_ownername";
            this.textBox_m_ownername.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_ownername.TabIndex = 10;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 58);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(90, 14);
            this.label29.Text = "설립일";
            // 
            // textBox_m_establishdate
            // 
            this.textBox_m_establishdate.Location = new System.Drawing.Point(100, 55);
            this.textBox_m_establishdate.Name = "textBox_m_establishdate";
            this.textBox_m_establishdate.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_establishdate.TabIndex = 11;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(8, 83);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(90, 14);
            this.label36.Text = "휴대폰";
            // 
            // textBox_rhp
            // 
            this.textBox_rhp.Location = new System.Drawing.Point(100, 80);
            this.textBox_rhp.Name = "textBox_rhp";
            this.textBox_rhp.Size = new System.Drawing.Size(230, 21);
            this.textBox_rhp.TabIndex = 12;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(8, 108);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(90, 14);
            this.label37.Text = "서비스 시작";
            // 
            // textBox_m_servicestartdate
            // 
            this.textBox_m_servicestartdate.Location = new System.Drawing.Point(100, 105);
            this.textBox_m_servicestartdate.Name = "textBox_m_servicestartdate";
            this.textBox_m_servicestartdate.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_servicestartdate.TabIndex = 13;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(8, 133);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(90, 14);
            this.label38.Text = "가입일";
            // 
            // textBox_m_joindate
            // 
            this.textBox_m_joindate.Location = new System.Drawing.Point(100, 130);
            this.textBox_m_joindate.Name = "textBox_m_joindate";
            this.textBox_m_joindate.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_joindate.TabIndex = 14;
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(8, 158);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(90, 14);
            this.label39.Text = "인가정원";
            // 
            // textBox_m_maxchild
            // 
            this.textBox_m_maxchild.Location = new System.Drawing.Point(100, 155);
            this.textBox_m_maxchild.Name = "textBox_m_maxchild";
            this.textBox_m_maxchild.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_maxchild.TabIndex = 15;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(8, 183);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(90, 14);
            this.label40.Text = "현재인원";
            // 
            // textBox_m_nowchild
            // 
            this.textBox_m_nowchild.Location = new System.Drawing.Point(100, 180);
            this.textBox_m_nowchild.Name = "textBox_m_nowchild";
            this.textBox_m_nowchild.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_nowchild.TabIndex = 16;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(8, 208);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(90, 14);
            this.label41.Text = "팩스";
            // 
            // textBox_m_fax
            // 
            this.textBox_m_fax.Location = new System.Drawing.Point(100, 205);
            this.textBox_m_fax.Name = "textBox_m_fax";
            this.textBox_m_fax.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_fax.TabIndex = 17;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(8, 233);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(90, 14);
            this.label42.Text = "이메일";
            // 
            // textBox_m_email
            // 
            this.textBox_m_email.Location = new System.Drawing.Point(100, 230);
            this.textBox_m_email.Name = "textBox_m_email";
            this.textBox_m_email.Size = new System.Drawing.Size(230, 21);
            this.textBox_m_email.TabIndex = 18;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 258);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(90, 14);
            this.label43.Text = "세무 담당자";
            // 
            // textBox_semuManager
            // 
            this.textBox_semuManager.Location = new System.Drawing.Point(100, 255);
            this.textBox_semuManager.Name = "textBox_semuManager";
            this.textBox_semuManager.Size = new System.Drawing.Size(230, 21);
            this.textBox_semuManager.TabIndex = 19;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(8, 283);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(90, 14);
            this.label44.Text = "세무 연락처";
            // 
            // textBox_semuTel
            // 
            this.textBox_semuTel.Location = new System.Drawing.Point(100, 280);
            this.textBox_semuTel.Name = "textBox_semuTel";
            this.textBox_semuTel.Size = new System.Drawing.Size(230, 21);
            this.textBox_semuTel.TabIndex = 20;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(8, 308);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(90, 14);
            this.label45.Text = "세무 수수료";
            // 
            // textBox_semuFee
            // 
            this.textBox_semuFee.Location = new System.Drawing.Point(100, 305);
            this.textBox_semuFee.Name = "textBox_semuFee";
            this.textBox_semuFee.Size = new System.Drawing.Size(230, 21);
            this.textBox_semuFee.TabIndex = 21;
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(8, 333);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(90, 14);
            this.label50.Text = "우편번호";
            // 
            // textBox_d_zip
            // 
            this.textBox_d_zip.Location = new System.Drawing.Point(100, 330);
            this.textBox_d_zip.Name = "textBox_d_zip";
            this.textBox_d_zip.Size = new System.Drawing.Size(150, 21);
            this.textBox_d_zip.TabIndex = 22;
            // 
            // buttonSetZipCode2
            // 
            this.buttonSetZipCode2.Location = new System.Drawing.Point(255, 329);
            this.buttonSetZipCode2.Name = "buttonSetZipCode2";
            this.buttonSetZipCode2.Size = new System.Drawing.Size(75, 23);
            this.buttonSetZipCode2.TabIndex = 23;
            this.buttonSetZipCode2.Text = "우편번호";
            this.buttonSetZipCode2.Click += new System.EventHandler(this.buttonSetZipCode2_Click_1);
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(8, 358);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(90, 14);
            this.label51.Text = "주소";
            // 
            // textBox_d_address
            // 
            this.textBox_d_address.Location = new System.Drawing.Point(100, 355);
            this.textBox_d_address.Name = "textBox_d_address";
            this.textBox_d_address.Size = new System.Drawing.Size(230, 21);
            this.textBox_d_address.TabIndex = 24;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(8, 383);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(90, 14);
            this.label52.Text = "출력 형식";
            // 
            // comboBoxPrintType
            // 
            this.comboBoxPrintType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrintType.Items.AddRange(new object[] { "출력 형식 1", "출력 형식 2" });
            this.comboBoxPrintType.Location = new System.Drawing.Point(100, 380);
            this.comboBoxPrintType.Name = "comboBoxPrintType";
            this.comboBoxPrintType.Size = new System.Drawing.Size(230, 20);
            this.comboBoxPrintType.TabIndex = 25;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(8, 408);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(90, 14);
            this.label54.Text = "사업자번호";
            // 
            // textBoxBSN
            // 
            this.textBoxBSN.Location = new System.Drawing.Point(100, 405);
            this.textBoxBSN.Name = "textBoxBSN";
            this.textBoxBSN.Size = new System.Drawing.Size(230, 21);
            this.textBoxBSN.TabIndex = 26;
            // 
            // buttonSaveDetail2
            // 
            this.buttonSaveDetail2.Location = new System.Drawing.Point(100, 432);
            this.buttonSaveDetail2.Name = "buttonSaveDetail2";
            this.buttonSaveDetail2.Size = new System.Drawing.Size(230, 26);
            this.buttonSaveDetail2.TabIndex = 27;
            this.buttonSaveDetail2.Text = "상세 정보 저장";
            this.buttonSaveDetail2.Click += new System.EventHandler(this.buttonSaveDetail2_Click);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.labelFont);
            this.panel13.Controls.Add(this.labelFontColor);
            this.panel13.Controls.Add(this.label33);
            this.panel13.Controls.Add(this.labelAlignLeft);
            this.panel13.Controls.Add(this.labelAlignCenter);
            this.panel13.Controls.Add(this.labelAlignRight);
            this.panel13.Location = new System.Drawing.Point(8, 466);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(324, 20);
            // 
            // labelFont
            // 
            this.labelFont.Location = new System.Drawing.Point(0, 3);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(50, 14);
            this.labelFont.Text = "글꼴";
            this.labelFont.Click += new System.EventHandler(this.labelFont_Click);
            // 
            // labelFontColor
            // 
            this.labelFontColor.Location = new System.Drawing.Point(54, 3);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(50, 14);
            this.labelFontColor.Text = "글자색";
            this.labelFontColor.Click += new System.EventHandler(this.labelFontColor_Click);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(108, 3);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(50, 14);
            this.label33.Text = "배경색";
            this.label33.Click += new System.EventHandler(this.label33_Click);
            // 
            // labelAlignLeft
            // 
            this.labelAlignLeft.Location = new System.Drawing.Point(162, 3);
            this.labelAlignLeft.Name = "labelAlignLeft";
            this.labelAlignLeft.Size = new System.Drawing.Size(50, 14);
            this.labelAlignLeft.Text = "왼쪽";
            this.labelAlignLeft.Click += new System.EventHandler(this.labelAlignLeft_Click);
            // 
            // labelAlignCenter
            // 
            this.labelAlignCenter.Location = new System.Drawing.Point(216, 3);
            this.labelAlignCenter.Name = "labelAlignCenter";
            this.labelAlignCenter.Size = new System.Drawing.Size(50, 14);
            this.labelAlignCenter.Text = "가운데";
            this.labelAlignCenter.Click += new System.EventHandler(this.labelAlignCenter_Click);
            // 
            // labelAlignRight
            // 
            this.labelAlignRight.Location = new System.Drawing.Point(270, 3);
            this.labelAlignRight.Name = "labelAlignRight";
            this.labelAlignRight.Size = new System.Drawing.Size(50, 14);
            this.labelAlignRight.Text = "오른쪽";
            this.labelAlignRight.Click += new System.EventHandler(this.labelAlignRight_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Location = new System.Drawing.Point(8, 490);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(324, 160);
            this.richTextBox1.TabIndex = 28;
            this.richTextBox1.Text = "";
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel11.Controls.Add(this.comboBoxYear);
            this.panel11.Controls.Add(this.comboBoxMonth);
            this.panel11.Controls.Add(this.comboBoxContract);
            this.panel11.Controls.Add(this.comboBoxNowStatus2);
            this.panel11.Controls.Add(this.textBoxSearchData2);
            this.panel11.Controls.Add(this.buttonSearch2);
            this.panel11.Controls.Add(this.buttonStart2);
            this.panel11.Controls.Add(this.buttonSave2);
            this.panel11.Controls.Add(this.buttonRefresh2);
            this.panel11.Controls.Add(this.buttonAddNew2);
            this.panel11.Controls.Add(this.buttonShowChangeManager2);
            this.panel11.Controls.Add(this.buttonGuideToUserScreenTop2);
            this.panel11.Controls.Add(this.labelPayGuide);
            this.panel11.Controls.Add(this.panelChangeManager2);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1272, 72);
            this.panel11.TabIndex = 0;
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.Items.AddRange(new object[] { "2005 년", "2006 년", "2007 년", "2008 년", "2009 년", "2010 년", "2011 년", "2012 년", "2013 년", "2014 년", "2015 년", "2016 년", "2017 년", "2018 년", "2019 년", "2020 년", "2021 년", "2022 년", "2023 년", "2024 년", "2025 년", "2026 년", "2027 년", "2028 년", "2029 년", "2030 년", "2031 년", "2032 년", "2033 년", "2034 년", "2035 년" });
            this.comboBoxYear.Location = new System.Drawing.Point(10, 10);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(80, 20);
            this.comboBoxYear.TabIndex = 1;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear2_SelectedIndexChanged);
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.Items.AddRange(new object[] { "1 월", "2 월", "3 월", "4 월", "5 월", "6 월", "7 월", "8 월", "9 월", "10 월", "11 월", "12 월" });
            this.comboBoxMonth.Location = new System.Drawing.Point(95, 10);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(60, 20);
            this.comboBoxMonth.TabIndex = 2;
            this.comboBoxMonth.SelectedIndexChanged += new System.EventHandler(this.comboBoxMonth2_SelectedIndexChanged);
            // 
            // comboBoxContract
            // 
            this.comboBoxContract.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContract.Items.AddRange(new object[] { "전체 시설", "관리 중인 시설", "중지 중인 시설" });
            this.comboBoxContract.Location = new System.Drawing.Point(160, 10);
            this.comboBoxContract.Name = "comboBoxContract";
            this.comboBoxContract.Size = new System.Drawing.Size(120, 20);
            this.comboBoxContract.TabIndex = 3;
            this.comboBoxContract.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear2_SelectedIndexChanged);
            // 
            // comboBoxNowStatus2
            // 
            this.comboBoxNowStatus2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNowStatus2.Items.AddRange(new object[] { "전체 상태", "입력중", "마감", "조정중" });
            this.comboBoxNowStatus2.Location = new System.Drawing.Point(285, 10);
            this.comboBoxNowStatus2.Name = "comboBoxNowStatus2";
            this.comboBoxNowStatus2.Size = new System.Drawing.Size(90, 20);
            this.comboBoxNowStatus2.TabIndex = 4;
            this.comboBoxNowStatus2.SelectedIndexChanged += new System.EventHandler(this.comboBoxNowStatus2_SelectedIndexChanged);
            // 
            // textBoxSearchData2
            // 
            this.textBoxSearchData2.Location = new System.Drawing.Point(385, 10);
            this.textBoxSearchData2.Name = "textBoxSearchData2";
            this.textBoxSearchData2.Size = new System.Drawing.Size(130, 21);
            this.textBoxSearchData2.TabIndex = 5;
            this.textBoxSearchData2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearchData2_KeyUp);
            // 
            // buttonSearch2
            // 
            this.buttonSearch2.Location = new System.Drawing.Point(520, 9);
            this.buttonSearch2.Name = "buttonSearch2";
            this.buttonSearch2.Size = new System.Drawing.Size(60, 23);
            this.buttonSearch2.TabIndex = 6;
            this.buttonSearch2.Text = "검색";
            this.buttonSearch2.Click += new System.EventHandler(this.buttonSearch2_Click);
            // 
            // buttonStart2
            // 
            this.buttonStart2.Location = new System.Drawing.Point(585, 9);
            this.buttonStart2.Name = "buttonStart2";
            this.buttonStart2.Size = new System.Drawing.Size(110, 23);
            this.buttonStart2.TabIndex = 7;
            this.buttonStart2.Text = "회계 관리 시작";
            this.buttonStart2.Click += new System.EventHandler(this.buttonStart2_Click);
            // 
            // buttonSave2
            // 
            this.buttonSave2.Location = new System.Drawing.Point(700, 9);
            this.buttonSave2.Name = "buttonSave2";
            this.buttonSave2.Size = new System.Drawing.Size(70, 23);
            this.buttonSave2.TabIndex = 8;
            this.buttonSave2.Text = "저장";
            this.buttonSave2.Click += new System.EventHandler(this.buttonSave2_Click);
            // 
            // buttonRefresh2
            // 
            this.buttonRefresh2.Location = new System.Drawing.Point(775, 9);
            this.buttonRefresh2.Name = "buttonRefresh2";
            this.buttonRefresh2.Size = new System.Drawing.Size(80, 23);
            this.buttonRefresh2.TabIndex = 9;
            this.buttonRefresh2.Text = "새로 고침";
            this.buttonRefresh2.Click += new System.EventHandler(this.buttonRefresh2_Click);
            // 
            // buttonAddNew2
            // 
            this.buttonAddNew2.Location = new System.Drawing.Point(860, 9);
            this.buttonAddNew2.Name = "buttonAddNew2";
            this.buttonAddNew2.Size = new System.Drawing.Size(100, 23);
            this.buttonAddNew2.TabIndex = 10;
            this.buttonAddNew2.Text = "신규 시설 등록";
            this.buttonAddNew2.Click += new System.EventHandler(this.buttonAddNew2_Click);
            // 
            // buttonShowChangeManager2
            // 
            this.buttonShowChangeManager2.Location = new System.Drawing.Point(965, 9);
            this.buttonShowChangeManager2.Name = "buttonShowChangeManager2";
            this.buttonShowChangeManager2.Size = new System.Drawing.Size(100, 23);
            this.buttonShowChangeManager2.TabIndex = 11;
            this.buttonShowChangeManager2.Text = "담당자 이관";
            this.buttonShowChangeManager2.Click += new System.EventHandler(this.buttonShowChangeManager2_Click);
            // 
            // buttonGuideToUserScreenTop2
            // 
            this.buttonGuideToUserScreenTop2.Location = new System.Drawing.Point(1070, 9);
            this.buttonGuideToUserScreenTop2.Name = "buttonGuideToUserScreenTop2";
            this.buttonGuideToUserScreenTop2.Size = new System.Drawing.Size(110, 23);
            this.buttonGuideToUserScreenTop2.TabIndex = 12;
            this.buttonGuideToUserScreenTop2.Text = "툴바 안내문";
            this.buttonGuideToUserScreenTop2.Click += new System.EventHandler(this.buttonGuideToUserScreenTop2_Click);
            // 
            // labelPayGuide
            // 
            this.labelPayGuide.AutoSize = true;
            this.labelPayGuide.ForeColor = System.Drawing.Color.Red;
            this.labelPayGuide.Location = new System.Drawing.Point(780, 46);
            this.labelPayGuide.Name = "labelPayGuide";
            this.labelPayGuide.Visible = false;
            this.labelPayGuide.Click += new System.EventHandler(this.label7_Click);
            // 
            // panelChangeManager2
            // 
            this.panelChangeManager2.Controls.Add(this.label46);
            this.panelChangeManager2.Controls.Add(this.comboBoxManagerList2);
            this.panelChangeManager2.Controls.Add(this.textBoxToManagerID2);
            this.panelChangeManager2.Controls.Add(this.buttonStartChangeManager2);
            this.panelChangeManager2.Controls.Add(this.buttonCancelChange2);
            this.panelChangeManager2.Location = new System.Drawing.Point(10, 40);
            this.panelChangeManager2.Name = "panelChangeManager2";
            this.panelChangeManager2.Size = new System.Drawing.Size(760, 28);
            this.panelChangeManager2.TabIndex = 13;
            this.panelChangeManager2.Visible = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(0, 8);
            this.label46.Name = "label46";
            this.label46.Text = "이관받을 관리자 아이디";
            // 
            // comboBoxManagerList2
            // 
            this.comboBoxManagerList2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxManagerList2.Location = new System.Drawing.Point(140, 4);
            this.comboBoxManagerList2.Name = "comboBoxManagerList2";
            this.comboBoxManagerList2.Size = new System.Drawing.Size(300, 20);
            this.comboBoxManagerList2.TabIndex = 0;
            // 
            // textBoxToManagerID2
            // 
            this.textBoxToManagerID2.Location = new System.Drawing.Point(445, 4);
            this.textBoxToManagerID2.Name = "textBoxToManagerID2";
            this.textBoxToManagerID2.Size = new System.Drawing.Size(130, 21);
            this.textBoxToManagerID2.TabIndex = 1;
            // 
            // buttonStartChangeManager2
            // 
            this.buttonStartChangeManager2.Location = new System.Drawing.Point(580, 3);
            this.buttonStartChangeManager2.Name = "buttonStartChangeManager2";
            this.buttonStartChangeManager2.Size = new System.Drawing.Size(90, 23);
            this.buttonStartChangeManager2.TabIndex = 2;
            this.buttonStartChangeManager2.Text = "이관 시작";
            this.buttonStartChangeManager2.Click += new System.EventHandler(this.buttonStartChangeManager2_Click);
            // 
            // buttonCancelChange2
            // 
            this.buttonCancelChange2.Location = new System.Drawing.Point(675, 3);
            this.buttonCancelChange2.Name = "buttonCancelChange2";
            this.buttonCancelChange2.Size = new System.Drawing.Size(80, 23);
            this.buttonCancelChange2.TabIndex = 3;
            this.buttonCancelChange2.Text = "취소";
            this.buttonCancelChange2.Click += new System.EventHandler(this.buttonCancelChange2_Click);
            // 
            // tabPageReportAccount
            // 
            this.tabPageReportAccount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.tabPageReportAccount.Controls.Add(this.dw_reportSSIS);
            this.tabPageReportAccount.Controls.Add(this.panel6);
            this.tabPageReportAccount.Location = new System.Drawing.Point(4, 28);
            this.tabPageReportAccount.Name = "tabPageReportAccount";
            this.tabPageReportAccount.Size = new System.Drawing.Size(1272, 728);
            this.tabPageReportAccount.TabIndex = 1;
            this.tabPageReportAccount.Text = "회계 보고 현황";
            // 
            // dw_reportSSIS
            // 
            this.dw_reportSSIS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_reportSSIS.Location = new System.Drawing.Point(0, 40);
            this.dw_reportSSIS.Name = "dw_reportSSIS";
            this.dw_reportSSIS.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_reportSSIS.Size = new System.Drawing.Size(1272, 688);
            this.dw_reportSSIS.TabIndex = 1;
            this.dw_reportSSIS.Text = "dw_reportSSIS";
            this.dw_reportSSIS.RowFocusChanging += new Sybase.DataWindow.RowFocusChangingEventHandler(this.dw_reportAccount_RowFocusChanging);
            this.dw_reportSSIS.Click += new System.EventHandler(this.dw_reportAccount_Click);
            this.dw_reportSSIS.DoubleClick += new System.EventHandler(this.dw_reportAccount_DoubleClick);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel6.Controls.Add(this.comboBoxYearReport);
            this.panel6.Controls.Add(this.comboBoxMonthReport);
            this.panel6.Controls.Add(this.comboBoxReportAccountStatus);
            this.panel6.Controls.Add(this.radioButtonReportSSIS_status);
            this.panel6.Controls.Add(this.radioButtonReportSSIS_detail);
            this.panel6.Controls.Add(this.textBoxReportAccountSearchData);
            this.panel6.Controls.Add(this.buttonReportAccountSearch);
            this.panel6.Controls.Add(this.buttonReportAccountStart);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1272, 40);
            this.panel6.TabIndex = 0;
            // 
            // comboBoxYearReport
            // 
            this.comboBoxYearReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYearReport.Items.AddRange(new object[] { "2005 년", "2006 년", "2007 년", "2008 년", "2009 년", "2010 년", "2011 년", "2012 년", "2013 년", "2014 년", "2015 년", "2016 년", "2017 년", "2018 년", "2019 년", "2020 년", "2021 년", "2022 년", "2023 년", "2024 년", "2025 년", "2026 년", "2027 년", "2028 년", "2029 년", "2030 년", "2031 년", "2032 년", "2033 년", "2034 년", "2035 년" });
            this.comboBoxYearReport.Location = new System.Drawing.Point(10, 10);
            this.comboBoxYearReport.Name = "comboBoxYearReport";
            this.comboBoxYearReport.Size = new System.Drawing.Size(80, 20);
            this.comboBoxYearReport.TabIndex = 1;
            this.comboBoxYearReport.SelectedIndexChanged += new System.EventHandler(this.comboBoxReportAccountStatus_SelectedIndexChanged);
            // 
            // comboBoxMonthReport
            // 
            this.comboBoxMonthReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonthReport.Items.AddRange(new object[] { "연간", "1 월", "2 월", "3 월", "4 월", "5 월", "6 월", "7 월", "8 월", "9 월", "10 월", "11 월", "12 월" });
            this.comboBoxMonthReport.Location = new System.Drawing.Point(95, 10);
            this.comboBoxMonthReport.Name = "comboBoxMonthReport";
            this.comboBoxMonthReport.Size = new System.Drawing.Size(70, 20);
            this.comboBoxMonthReport.TabIndex = 2;
            this.comboBoxMonthReport.SelectedIndexChanged += new System.EventHandler(this.comboBoxReportAccountStatus_SelectedIndexChanged);
            // 
            // comboBoxReportAccountStatus
            // 
            this.comboBoxReportAccountStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReportAccountStatus.Items.AddRange(new object[] { "전체 시설" });
            this.comboBoxReportAccountStatus.Location = new System.Drawing.Point(170, 10);
            this.comboBoxReportAccountStatus.Name = "comboBoxReportAccountStatus";
            this.comboBoxReportAccountStatus.Size = new System.Drawing.Size(100, 20);
            this.comboBoxReportAccountStatus.TabIndex = 3;
            this.comboBoxReportAccountStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxReportAccountStatus_SelectedIndexChanged);
            // 
            // radioButtonReportSSIS_status
            // 
            this.radioButtonReportSSIS_status.AutoSize = true;
            this.radioButtonReportSSIS_status.Checked = true;
            this.radioButtonReportSSIS_status.Location = new System.Drawing.Point(280, 12);
            this.radioButtonReportSSIS_status.Name = "radioButtonReportSSIS_status";
            this.radioButtonReportSSIS_status.TabIndex = 4;
            this.radioButtonReportSSIS_status.TabStop = true;
            this.radioButtonReportSSIS_status.Text = "보고 현황";
            this.radioButtonReportSSIS_status.CheckedChanged += new System.EventHandler(this.radioButtonReportAccountY_CheckedChanged);
            // 
            // radioButtonReportSSIS_detail
            // 
            this.radioButtonReportSSIS_detail.AutoSize = true;
            this.radioButtonReportSSIS_detail.Location = new System.Drawing.Point(370, 12);
            this.radioButtonReportSSIS_detail.Name = "radioButtonReportSSIS_detail";
            this.radioButtonReportSSIS_detail.TabIndex = 5;
            this.radioButtonReportSSIS_detail.Text = "상세 내역";
            this.radioButtonReportSSIS_detail.CheckedChanged += new System.EventHandler(this.radioButtonReportAccountN_CheckedChanged);
            // 
            // textBoxReportAccountSearchData
            // 
            this.textBoxReportAccountSearchData.Location = new System.Drawing.Point(470, 10);
            this.textBoxReportAccountSearchData.Name = "textBoxReportAccountSearchData";
            this.textBoxReportAccountSearchData.Size = new System.Drawing.Size(130, 21);
            this.textBoxReportAccountSearchData.TabIndex = 6;
            this.textBoxReportAccountSearchData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxReportAccountSearchData_KeyUp);
            // 
            // buttonReportAccountSearch
            // 
            this.buttonReportAccountSearch.Location = new System.Drawing.Point(605, 9);
            this.buttonReportAccountSearch.Name = "buttonReportAccountSearch";
            this.buttonReportAccountSearch.Size = new System.Drawing.Size(60, 23);
            this.buttonReportAccountSearch.TabIndex = 7;
            this.buttonReportAccountSearch.Text = "검색";
            this.buttonReportAccountSearch.Click += new System.EventHandler(this.buttonReportAccountSearch_Click);
            // 
            // buttonReportAccountStart
            // 
            this.buttonReportAccountStart.Location = new System.Drawing.Point(670, 9);
            this.buttonReportAccountStart.Name = "buttonReportAccountStart";
            this.buttonReportAccountStart.Size = new System.Drawing.Size(110, 23);
            this.buttonReportAccountStart.TabIndex = 8;
            this.buttonReportAccountStart.Text = "회계 관리 시작";
            this.buttonReportAccountStart.Click += new System.EventHandler(this.buttonReportAccountStart_Click);
            // 
            // tabPageEditDone
            // 
            this.tabPageEditDone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.tabPageEditDone.Controls.Add(this.dw_editDone);
            this.tabPageEditDone.Controls.Add(this.panel7);
            this.tabPageEditDone.Location = new System.Drawing.Point(4, 28);
            this.tabPageEditDone.Name = "tabPageEditDone";
            this.tabPageEditDone.Size = new System.Drawing.Size(1272, 728);
            this.tabPageEditDone.TabIndex = 2;
            this.tabPageEditDone.Text = "조정 완료";
            // 
            // dw_editDone
            // 
            this.dw_editDone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_editDone.Location = new System.Drawing.Point(0, 40);
            this.dw_editDone.Name = "dw_editDone";
            this.dw_editDone.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_editDone.Size = new System.Drawing.Size(1272, 688);
            this.dw_editDone.TabIndex = 1;
            this.dw_editDone.Text = "dw_editDone";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel7.Controls.Add(this.comboBoxEditDoneYear);
            this.panel7.Controls.Add(this.comboBoxEditDoneMonth);
            this.panel7.Controls.Add(this.comboBoxEditDoneStatus);
            this.panel7.Controls.Add(this.comboBoxEditDoneSort);
            this.panel7.Controls.Add(this.checkBoxDoNowShowDone);
            this.panel7.Controls.Add(this.labelEditDoneGuide);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1272, 40);
            this.panel7.TabIndex = 0;
            // 
            // comboBoxEditDoneYear
            // 
            this.comboBoxEditDoneYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditDoneYear.Items.AddRange(new object[] { "2005 년", "2006 년", "2007 년", "2008 년", "2009 년", "2010 년", "2011 년", "2012 년", "2013 년", "2014 년", "2015 년", "2016 년", "2017 년", "2018 년", "2019 년", "2020 년", "2021 년", "2022 년", "2023 년", "2024 년", "2025 년", "2026 년", "2027 년", "2028 년", "2029 년", "2030 년", "2031 년", "2032 년", "2033 년", "2034 년", "2035 년" });
            this.comboBoxEditDoneYear.Location = new System.Drawing.Point(10, 10);
            this.comboBoxEditDoneYear.Name = "comboBoxEditDoneYear";
            this.comboBoxEditDoneYear.Size = new System.Drawing.Size(80, 20);
            this.comboBoxEditDoneYear.TabIndex = 1;
            // 
            // comboBoxEditDoneMonth
            // 
            this.comboBoxEditDoneMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditDoneMonth.Items.AddRange(new object[] { "1 월", "2 월", "3 월", "4 월", "5 월", "6 월", "7 월", "8 월", "9 월", "10 월", "11 월", "12 월" });
            this.comboBoxEditDoneMonth.Location = new System.Drawing.Point(95, 10);
            this.comboBoxEditDoneMonth.Name = "comboBoxEditDoneMonth";
            this.comboBoxEditDoneMonth.Size = new System.Drawing.Size(60, 20);
            this.comboBoxEditDoneMonth.TabIndex = 2;
            // 
            // comboBoxEditDoneStatus
            // 
            this.comboBoxEditDoneStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditDoneStatus.Items.AddRange(new object[] { "전체 요청", "조정 요청" });
            this.comboBoxEditDoneStatus.Location = new System.Drawing.Point(160, 10);
            this.comboBoxEditDoneStatus.Name = "comboBoxEditDoneStatus";
            this.comboBoxEditDoneStatus.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditDoneStatus.TabIndex = 3;
            // 
            // comboBoxEditDoneSort
            // 
            this.comboBoxEditDoneSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditDoneSort.Items.AddRange(new object[] { "시설명 순", "요청일 순" });
            this.comboBoxEditDoneSort.Location = new System.Drawing.Point(265, 10);
            this.comboBoxEditDoneSort.Name = "comboBoxEditDoneSort";
            this.comboBoxEditDoneSort.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditDoneSort.TabIndex = 4;
            // 
            // checkBoxDoNowShowDone
            // 
            this.checkBoxDoNowShowDone.AutoSize = true;
            this.checkBoxDoNowShowDone.Location = new System.Drawing.Point(375, 12);
            this.checkBoxDoNowShowDone.Name = "checkBoxDoNowShowDone";
            this.checkBoxDoNowShowDone.TabIndex = 5;
            this.checkBoxDoNowShowDone.Text = "조정중인 시설만 보기";
            // 
            // labelEditDoneGuide
            // 
            this.labelEditDoneGuide.AutoSize = true;
            this.labelEditDoneGuide.Location = new System.Drawing.Point(540, 14);
            this.labelEditDoneGuide.Name = "labelEditDoneGuide";
            // 
            // tabPageUserPaid
            // 
            this.tabPageUserPaid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.tabPageUserPaid.Controls.Add(this.dw_userPaid);
            this.tabPageUserPaid.Controls.Add(this.panel9);
            this.tabPageUserPaid.Location = new System.Drawing.Point(4, 28);
            this.tabPageUserPaid.Name = "tabPageUserPaid";
            this.tabPageUserPaid.Size = new System.Drawing.Size(1272, 728);
            this.tabPageUserPaid.TabIndex = 3;
            this.tabPageUserPaid.Text = "수납 관리";
            // 
            // dw_userPaid
            // 
            this.dw_userPaid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_userPaid.Location = new System.Drawing.Point(0, 40);
            this.dw_userPaid.Name = "dw_userPaid";
            this.dw_userPaid.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_userPaid.Size = new System.Drawing.Size(1272, 688);
            this.dw_userPaid.TabIndex = 1;
            this.dw_userPaid.Text = "dw_userPaid";
            this.dw_userPaid.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_userPaid_ItemChanged);
            this.dw_userPaid.RowFocusChanged += new Sybase.DataWindow.RowFocusChangedEventHandler(this.dw_userPaid_RowFocusChanged);
            this.dw_userPaid.Click += new System.EventHandler(this.dw_userPaid_Click);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel9.Controls.Add(this.comboBoxYearUserPaid);
            this.panel9.Controls.Add(this.textBoxSearchUserPaid);
            this.panel9.Controls.Add(this.buttonSearchUserPaid);
            this.panel9.Controls.Add(this.buttonSaveUserPaid);
            this.panel9.Controls.Add(this.buttonSaveUserPaidExcel);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1272, 40);
            this.panel9.TabIndex = 0;
            // 
            // comboBoxYearUserPaid
            // 
            this.comboBoxYearUserPaid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYearUserPaid.Items.AddRange(new object[] { "2005 년", "2006 년", "2007 년", "2008 년", "2009 년", "2010 년", "2011 년", "2012 년", "2013 년", "2014 년", "2015 년", "2016 년", "2017 년", "2018 년", "2019 년", "2020 년", "2021 년", "2022 년", "2023 년", "2024 년", "2025 년", "2026 년", "2027 년", "2028 년", "2029 년", "2030 년", "2031 년", "2032 년", "2033 년", "2034 년", "2035 년" });
            this.comboBoxYearUserPaid.Location = new System.Drawing.Point(10, 10);
            this.comboBoxYearUserPaid.Name = "comboBoxYearUserPaid";
            this.comboBoxYearUserPaid.Size = new System.Drawing.Size(80, 20);
            this.comboBoxYearUserPaid.TabIndex = 1;
            this.comboBoxYearUserPaid.SelectedIndexChanged += new System.EventHandler(this.comboBoxYearUserPaid_SelectedIndexChanged);
            // 
            // textBoxSearchUserPaid
            // 
            this.textBoxSearchUserPaid.Location = new System.Drawing.Point(100, 10);
            this.textBoxSearchUserPaid.Name = "textBoxSearchUserPaid";
            this.textBoxSearchUserPaid.Size = new System.Drawing.Size(130, 21);
            this.textBoxSearchUserPaid.TabIndex = 2;
            this.textBoxSearchUserPaid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearchUserPaid_KeyUp);
            // 
            // buttonSearchUserPaid
            // 
            this.buttonSearchUserPaid.Location = new System.Drawing.Point(235, 9);
            this.buttonSearchUserPaid.Name = "buttonSearchUserPaid";
            this.buttonSearchUserPaid.Size = new System.Drawing.Size(60, 23);
            this.buttonSearchUserPaid.TabIndex = 3;
            this.buttonSearchUserPaid.Text = "검색";
            this.buttonSearchUserPaid.Click += new System.EventHandler(this.buttonSearchUserPaid_Click);
            // 
            // buttonSaveUserPaid
            // 
            this.buttonSaveUserPaid.Location = new System.Drawing.Point(300, 9);
            this.buttonSaveUserPaid.Name = "buttonSaveUserPaid";
            this.buttonSaveUserPaid.Size = new System.Drawing.Size(70, 23);
            this.buttonSaveUserPaid.TabIndex = 4;
            this.buttonSaveUserPaid.Text = "저장";
            this.buttonSaveUserPaid.Click += new System.EventHandler(this.buttonSaveUserPaid_Click);
            // 
            // buttonSaveUserPaidExcel
            // 
            this.buttonSaveUserPaidExcel.Location = new System.Drawing.Point(375, 9);
            this.buttonSaveUserPaidExcel.Name = "buttonSaveUserPaidExcel";
            this.buttonSaveUserPaidExcel.Size = new System.Drawing.Size(100, 23);
            this.buttonSaveUserPaidExcel.TabIndex = 5;
            this.buttonSaveUserPaidExcel.Text = "엑셀 저장";
            this.buttonSaveUserPaidExcel.Click += new System.EventHandler(this.buttonSaveUserPaidExcel_Click);
            // 
            // tabPageBatch
            // 
            this.tabPageBatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.tabPageBatch.Controls.Add(this.dw_batch);
            this.tabPageBatch.Location = new System.Drawing.Point(4, 28);
            this.tabPageBatch.Name = "tabPageBatch";
            this.tabPageBatch.Size = new System.Drawing.Size(1272, 728);
            this.tabPageBatch.TabIndex = 4;
            this.tabPageBatch.Text = "일괄 작업";
            // 
            // dw_batch
            // 
            this.dw_batch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_batch.Location = new System.Drawing.Point(0, 0);
            this.dw_batch.Name = "dw_batch";
            this.dw_batch.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_batch.Size = new System.Drawing.Size(1272, 728);
            this.dw_batch.TabIndex = 0;
            this.dw_batch.Text = "dw_batch";
            // 
            // tabPageLogin
            // 
            this.tabPageLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.tabPageLogin.Controls.Add(this.dw_login);
            this.tabPageLogin.Location = new System.Drawing.Point(4, 28);
            this.tabPageLogin.Name = "tabPageLogin";
            this.tabPageLogin.Size = new System.Drawing.Size(1272, 728);
            this.tabPageLogin.TabIndex = 5;
            this.tabPageLogin.Text = "로그인 현황";
            // 
            // dw_login
            // 
            this.dw_login.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_login.Location = new System.Drawing.Point(0, 0);
            this.dw_login.Name = "dw_login";
            this.dw_login.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_login.Size = new System.Drawing.Size(1272, 728);
            this.dw_login.TabIndex = 0;
            this.dw_login.Text = "dw_login";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormPersonInChargeMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.labelClose);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormPersonInChargeMode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "관리자 모드";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPersonInChargeMode_FormClosing);
            this.Load += new System.EventHandler(this.FormPersonInChargeMode_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormPersonInChargeMode_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormPersonInChargeMode_MouseMove);
            this.tabControl1.ResumeLayout(false);
            this.tabPageList.ResumeLayout(false);
            this.panelUserRight.ResumeLayout(false);
            this.panelUserRight.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panelChangeManager2.ResumeLayout(false);
            this.panelChangeManager2.PerformLayout();
            this.tabPageReportAccount.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.tabPageEditDone.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tabPageUserPaid.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.tabPageBatch.ResumeLayout(false);
            this.tabPageLogin.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
