namespace nordelor
{
    partial class FormPayList
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPayList));
            this.panelMainMenu = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerDefaultPayDate = new System.Windows.Forms.DateTimePicker();
            this.buttonSettingMinus = new System.Windows.Forms.Button();
            this.buttonDeleteRow = new System.Windows.Forms.Button();
            this.buttonMonth12 = new System.Windows.Forms.Button();
            this.buttonMonth10 = new System.Windows.Forms.Button();
            this.buttonMonth11 = new System.Windows.Forms.Button();
            this.buttonMonth7 = new System.Windows.Forms.Button();
            this.buttonMonth4 = new System.Windows.Forms.Button();
            this.buttonMonth5 = new System.Windows.Forms.Button();
            this.buttonMonth6 = new System.Windows.Forms.Button();
            this.buttonMonth8 = new System.Windows.Forms.Button();
            this.buttonMonth3 = new System.Windows.Forms.Button();
            this.buttonMonth9 = new System.Windows.Forms.Button();
            this.buttonMonth2 = new System.Windows.Forms.Button();
            this.buttonMonth1 = new System.Windows.Forms.Button();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.button4 = new System.Windows.Forms.Button();
            this.buttonSetting = new System.Windows.Forms.Button();
            this.buttonDownloadExcel = new System.Windows.Forms.Button();
            this.buttonUploadExcel = new System.Windows.Forms.Button();
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.panelBatch = new System.Windows.Forms.Panel();
            this.comboBoxBatchMoneyFrom_code = new System.Windows.Forms.ComboBox();
            this.comboBoxBatchBusinessName_code = new System.Windows.Forms.ComboBox();
            this.comboBoxBatchDcode = new System.Windows.Forms.ComboBox();
            this.buttonCancelBatch = new System.Windows.Forms.Button();
            this.comboBoxBatchMoneyFrom = new System.Windows.Forms.ComboBox();
            this.comboBoxBatchBusinessName = new System.Windows.Forms.ComboBox();
            this.comboBoxBatchClient = new System.Windows.Forms.ComboBox();
            this.comboBoxBatchOpDCodetext = new System.Windows.Forms.ComboBox();
            this.comboBoxBatchDcodetext = new System.Windows.Forms.ComboBox();
            this.buttonStartBatch = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelMainMenu.SuspendLayout();
            this.panelBatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMainMenu
            // 
            this.panelMainMenu.Controls.Add(this.label3);
            this.panelMainMenu.Controls.Add(this.label1);
            this.panelMainMenu.Controls.Add(this.dateTimePickerDefaultPayDate);
            this.panelMainMenu.Controls.Add(this.buttonSettingMinus);
            this.panelMainMenu.Controls.Add(this.buttonDeleteRow);
            this.panelMainMenu.Controls.Add(this.buttonMonth12);
            this.panelMainMenu.Controls.Add(this.buttonMonth10);
            this.panelMainMenu.Controls.Add(this.buttonMonth11);
            this.panelMainMenu.Controls.Add(this.buttonMonth7);
            this.panelMainMenu.Controls.Add(this.buttonMonth4);
            this.panelMainMenu.Controls.Add(this.buttonMonth5);
            this.panelMainMenu.Controls.Add(this.buttonMonth6);
            this.panelMainMenu.Controls.Add(this.buttonMonth8);
            this.panelMainMenu.Controls.Add(this.buttonMonth3);
            this.panelMainMenu.Controls.Add(this.buttonMonth9);
            this.panelMainMenu.Controls.Add(this.buttonMonth2);
            this.panelMainMenu.Controls.Add(this.buttonMonth1);
            this.panelMainMenu.Controls.Add(this.comboBoxYear);
            this.panelMainMenu.Controls.Add(this.button4);
            this.panelMainMenu.Controls.Add(this.buttonSetting);
            this.panelMainMenu.Controls.Add(this.buttonDownloadExcel);
            this.panelMainMenu.Controls.Add(this.buttonUploadExcel);
            this.panelMainMenu.Controls.Add(this.buttonAddRow);
            this.panelMainMenu.Controls.Add(this.panelBatch);
            this.panelMainMenu.Controls.Add(this.buttonSave);
            this.panelMainMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMainMenu.Name = "panelMainMenu";
            this.panelMainMenu.Size = new System.Drawing.Size(1262, 92);
            this.panelMainMenu.TabIndex = 32;
            this.panelMainMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMainMenu_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1113, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(462, 12);
            this.label3.TabIndex = 56;
            this.label3.Text = "팁) 목록을 클릭 후 쉬프트 키 누른 상태에서 마우스 휠 사용시 가로 스크롤이 됩니다.";
            this.label3.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 55;
            this.label1.Text = "행 추가시 기본 지급년월일";
            // 
            // dateTimePickerDefaultPayDate
            // 
            this.dateTimePickerDefaultPayDate.Location = new System.Drawing.Point(170, 52);
            this.dateTimePickerDefaultPayDate.Name = "dateTimePickerDefaultPayDate";
            this.dateTimePickerDefaultPayDate.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerDefaultPayDate.TabIndex = 54;
            // 
            // buttonSettingMinus
            // 
            this.buttonSettingMinus.Location = new System.Drawing.Point(370, 50);
            this.buttonSettingMinus.Name = "buttonSettingMinus";
            this.buttonSettingMinus.Size = new System.Drawing.Size(108, 27);
            this.buttonSettingMinus.TabIndex = 53;
            this.buttonSettingMinus.Text = "공제 요율 설정";
            this.buttonSettingMinus.UseVisualStyleBackColor = true;
            this.buttonSettingMinus.Click += new System.EventHandler(this.buttonSettingMinus_Click);
            // 
            // buttonDeleteRow
            // 
            this.buttonDeleteRow.Location = new System.Drawing.Point(602, 47);
            this.buttonDeleteRow.Name = "buttonDeleteRow";
            this.buttonDeleteRow.Size = new System.Drawing.Size(80, 26);
            this.buttonDeleteRow.TabIndex = 52;
            this.buttonDeleteRow.Text = "행 삭제";
            this.buttonDeleteRow.UseVisualStyleBackColor = true;
            this.buttonDeleteRow.Click += new System.EventHandler(this.buttonDeleteRow_Click);
            // 
            // buttonMonth12
            // 
            this.buttonMonth12.Location = new System.Drawing.Point(739, 21);
            this.buttonMonth12.Name = "buttonMonth12";
            this.buttonMonth12.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth12.TabIndex = 51;
            this.buttonMonth12.Text = "12 월";
            this.buttonMonth12.UseVisualStyleBackColor = true;
            this.buttonMonth12.Click += new System.EventHandler(this.buttonMonth12_Click);
            // 
            // buttonMonth10
            // 
            this.buttonMonth10.Location = new System.Drawing.Point(629, 21);
            this.buttonMonth10.Name = "buttonMonth10";
            this.buttonMonth10.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth10.TabIndex = 50;
            this.buttonMonth10.Text = "10 월";
            this.buttonMonth10.UseVisualStyleBackColor = true;
            this.buttonMonth10.Click += new System.EventHandler(this.buttonMonth10_Click);
            // 
            // buttonMonth11
            // 
            this.buttonMonth11.Location = new System.Drawing.Point(684, 21);
            this.buttonMonth11.Name = "buttonMonth11";
            this.buttonMonth11.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth11.TabIndex = 49;
            this.buttonMonth11.Text = "11 월";
            this.buttonMonth11.UseVisualStyleBackColor = true;
            this.buttonMonth11.Click += new System.EventHandler(this.buttonMonth11_Click);
            // 
            // buttonMonth7
            // 
            this.buttonMonth7.Location = new System.Drawing.Point(464, 21);
            this.buttonMonth7.Name = "buttonMonth7";
            this.buttonMonth7.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth7.TabIndex = 48;
            this.buttonMonth7.Text = "7 월";
            this.buttonMonth7.UseVisualStyleBackColor = true;
            this.buttonMonth7.Click += new System.EventHandler(this.buttonMonth7_Click);
            // 
            // buttonMonth4
            // 
            this.buttonMonth4.Location = new System.Drawing.Point(299, 21);
            this.buttonMonth4.Name = "buttonMonth4";
            this.buttonMonth4.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth4.TabIndex = 47;
            this.buttonMonth4.Text = "4 월";
            this.buttonMonth4.UseVisualStyleBackColor = true;
            this.buttonMonth4.Click += new System.EventHandler(this.buttonMonth4_Click);
            // 
            // buttonMonth5
            // 
            this.buttonMonth5.Location = new System.Drawing.Point(354, 21);
            this.buttonMonth5.Name = "buttonMonth5";
            this.buttonMonth5.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth5.TabIndex = 46;
            this.buttonMonth5.Text = "5 월";
            this.buttonMonth5.UseVisualStyleBackColor = true;
            this.buttonMonth5.Click += new System.EventHandler(this.buttonMonth5_Click);
            // 
            // buttonMonth6
            // 
            this.buttonMonth6.Location = new System.Drawing.Point(409, 21);
            this.buttonMonth6.Name = "buttonMonth6";
            this.buttonMonth6.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth6.TabIndex = 45;
            this.buttonMonth6.Text = "6 월";
            this.buttonMonth6.UseVisualStyleBackColor = true;
            this.buttonMonth6.Click += new System.EventHandler(this.buttonMonth6_Click);
            // 
            // buttonMonth8
            // 
            this.buttonMonth8.Location = new System.Drawing.Point(519, 21);
            this.buttonMonth8.Name = "buttonMonth8";
            this.buttonMonth8.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth8.TabIndex = 44;
            this.buttonMonth8.Text = "8 월";
            this.buttonMonth8.UseVisualStyleBackColor = true;
            this.buttonMonth8.Click += new System.EventHandler(this.buttonMonth8_Click);
            // 
            // buttonMonth3
            // 
            this.buttonMonth3.Location = new System.Drawing.Point(244, 21);
            this.buttonMonth3.Name = "buttonMonth3";
            this.buttonMonth3.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth3.TabIndex = 43;
            this.buttonMonth3.Text = "3 월";
            this.buttonMonth3.UseVisualStyleBackColor = true;
            this.buttonMonth3.Click += new System.EventHandler(this.buttonMonth3_Click);
            // 
            // buttonMonth9
            // 
            this.buttonMonth9.Location = new System.Drawing.Point(574, 21);
            this.buttonMonth9.Name = "buttonMonth9";
            this.buttonMonth9.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth9.TabIndex = 42;
            this.buttonMonth9.Text = "9 월";
            this.buttonMonth9.UseVisualStyleBackColor = true;
            this.buttonMonth9.Click += new System.EventHandler(this.buttonMonth9_Click);
            // 
            // buttonMonth2
            // 
            this.buttonMonth2.Location = new System.Drawing.Point(189, 21);
            this.buttonMonth2.Name = "buttonMonth2";
            this.buttonMonth2.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth2.TabIndex = 41;
            this.buttonMonth2.Text = "2 월";
            this.buttonMonth2.UseVisualStyleBackColor = true;
            this.buttonMonth2.Click += new System.EventHandler(this.buttonMonth2_Click);
            // 
            // buttonMonth1
            // 
            this.buttonMonth1.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMonth1.Location = new System.Drawing.Point(134, 21);
            this.buttonMonth1.Name = "buttonMonth1";
            this.buttonMonth1.Size = new System.Drawing.Size(53, 22);
            this.buttonMonth1.TabIndex = 40;
            this.buttonMonth1.Text = "1 월";
            this.buttonMonth1.UseVisualStyleBackColor = false;
            this.buttonMonth1.Click += new System.EventHandler(this.buttonMonth1_Click);
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.FormattingEnabled = true;
            this.comboBoxYear.Location = new System.Drawing.Point(20, 21);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(111, 20);
            this.comboBoxYear.TabIndex = 37;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(975, 20);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(35, 25);
            this.button4.TabIndex = 39;
            this.button4.Text = "팁";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // buttonSetting
            // 
            this.buttonSetting.Location = new System.Drawing.Point(1148, 9);
            this.buttonSetting.Name = "buttonSetting";
            this.buttonSetting.Size = new System.Drawing.Size(111, 27);
            this.buttonSetting.TabIndex = 38;
            this.buttonSetting.Text = "급여 양식 설정";
            this.buttonSetting.UseVisualStyleBackColor = true;
            this.buttonSetting.Click += new System.EventHandler(this.buttonSetting_Click);
            // 
            // buttonDownloadExcel
            // 
            this.buttonDownloadExcel.Location = new System.Drawing.Point(826, 47);
            this.buttonDownloadExcel.Name = "buttonDownloadExcel";
            this.buttonDownloadExcel.Size = new System.Drawing.Size(184, 27);
            this.buttonDownloadExcel.TabIndex = 37;
            this.buttonDownloadExcel.Text = "희망이음 급여 엑셀 다운로드";
            this.buttonDownloadExcel.UseVisualStyleBackColor = true;
            this.buttonDownloadExcel.Click += new System.EventHandler(this.buttonDownloadExcel_Click);
            // 
            // buttonUploadExcel
            // 
            this.buttonUploadExcel.Location = new System.Drawing.Point(826, 20);
            this.buttonUploadExcel.Name = "buttonUploadExcel";
            this.buttonUploadExcel.Size = new System.Drawing.Size(143, 25);
            this.buttonUploadExcel.TabIndex = 36;
            this.buttonUploadExcel.Text = "급여 엑셀 업로드";
            this.buttonUploadExcel.UseVisualStyleBackColor = true;
            this.buttonUploadExcel.Click += new System.EventHandler(this.buttonUploadExcel_Click);
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.Location = new System.Drawing.Point(288, 50);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(80, 26);
            this.buttonAddRow.TabIndex = 33;
            this.buttonAddRow.Text = "행 추가";
            this.buttonAddRow.UseVisualStyleBackColor = true;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // panelBatch
            // 
            this.panelBatch.Controls.Add(this.comboBoxBatchMoneyFrom_code);
            this.panelBatch.Controls.Add(this.comboBoxBatchBusinessName_code);
            this.panelBatch.Controls.Add(this.comboBoxBatchDcode);
            this.panelBatch.Controls.Add(this.buttonCancelBatch);
            this.panelBatch.Controls.Add(this.comboBoxBatchMoneyFrom);
            this.panelBatch.Controls.Add(this.comboBoxBatchBusinessName);
            this.panelBatch.Controls.Add(this.comboBoxBatchClient);
            this.panelBatch.Controls.Add(this.comboBoxBatchOpDCodetext);
            this.panelBatch.Controls.Add(this.comboBoxBatchDcodetext);
            this.panelBatch.Controls.Add(this.buttonStartBatch);
            this.panelBatch.Controls.Add(this.label2);
            this.panelBatch.Location = new System.Drawing.Point(3000, 3000);
            this.panelBatch.Name = "panelBatch";
            this.panelBatch.Size = new System.Drawing.Size(1366, 63);
            this.panelBatch.TabIndex = 29;
            this.panelBatch.Visible = false;
            // 
            // comboBoxBatchMoneyFrom_code
            // 
            this.comboBoxBatchMoneyFrom_code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchMoneyFrom_code.DropDownWidth = 200;
            this.comboBoxBatchMoneyFrom_code.FormattingEnabled = true;
            this.comboBoxBatchMoneyFrom_code.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchMoneyFrom_code.Location = new System.Drawing.Point(1119, 14);
            this.comboBoxBatchMoneyFrom_code.MaxDropDownItems = 20;
            this.comboBoxBatchMoneyFrom_code.Name = "comboBoxBatchMoneyFrom_code";
            this.comboBoxBatchMoneyFrom_code.Size = new System.Drawing.Size(77, 20);
            this.comboBoxBatchMoneyFrom_code.TabIndex = 38;
            this.comboBoxBatchMoneyFrom_code.Visible = false;
            // 
            // comboBoxBatchBusinessName_code
            // 
            this.comboBoxBatchBusinessName_code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchBusinessName_code.DropDownWidth = 200;
            this.comboBoxBatchBusinessName_code.FormattingEnabled = true;
            this.comboBoxBatchBusinessName_code.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchBusinessName_code.Location = new System.Drawing.Point(1017, 14);
            this.comboBoxBatchBusinessName_code.MaxDropDownItems = 20;
            this.comboBoxBatchBusinessName_code.Name = "comboBoxBatchBusinessName_code";
            this.comboBoxBatchBusinessName_code.Size = new System.Drawing.Size(96, 20);
            this.comboBoxBatchBusinessName_code.TabIndex = 37;
            this.comboBoxBatchBusinessName_code.Visible = false;
            // 
            // comboBoxBatchDcode
            // 
            this.comboBoxBatchDcode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchDcode.DropDownWidth = 200;
            this.comboBoxBatchDcode.FormattingEnabled = true;
            this.comboBoxBatchDcode.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchDcode.Location = new System.Drawing.Point(33, 31);
            this.comboBoxBatchDcode.MaxDropDownItems = 20;
            this.comboBoxBatchDcode.Name = "comboBoxBatchDcode";
            this.comboBoxBatchDcode.Size = new System.Drawing.Size(183, 20);
            this.comboBoxBatchDcode.TabIndex = 36;
            this.comboBoxBatchDcode.Visible = false;
            // 
            // buttonCancelBatch
            // 
            this.buttonCancelBatch.Location = new System.Drawing.Point(753, 11);
            this.buttonCancelBatch.Name = "buttonCancelBatch";
            this.buttonCancelBatch.Size = new System.Drawing.Size(126, 23);
            this.buttonCancelBatch.TabIndex = 35;
            this.buttonCancelBatch.Text = "일괄 지정 취소";
            this.buttonCancelBatch.UseVisualStyleBackColor = true;
            // 
            // comboBoxBatchMoneyFrom
            // 
            this.comboBoxBatchMoneyFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchMoneyFrom.DropDownWidth = 200;
            this.comboBoxBatchMoneyFrom.FormattingEnabled = true;
            this.comboBoxBatchMoneyFrom.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchMoneyFrom.Location = new System.Drawing.Point(1128, 42);
            this.comboBoxBatchMoneyFrom.MaxDropDownItems = 20;
            this.comboBoxBatchMoneyFrom.Name = "comboBoxBatchMoneyFrom";
            this.comboBoxBatchMoneyFrom.Size = new System.Drawing.Size(68, 20);
            this.comboBoxBatchMoneyFrom.TabIndex = 34;
            // 
            // comboBoxBatchBusinessName
            // 
            this.comboBoxBatchBusinessName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchBusinessName.DropDownWidth = 200;
            this.comboBoxBatchBusinessName.FormattingEnabled = true;
            this.comboBoxBatchBusinessName.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchBusinessName.Location = new System.Drawing.Point(1021, 42);
            this.comboBoxBatchBusinessName.MaxDropDownItems = 20;
            this.comboBoxBatchBusinessName.Name = "comboBoxBatchBusinessName";
            this.comboBoxBatchBusinessName.Size = new System.Drawing.Size(105, 20);
            this.comboBoxBatchBusinessName.TabIndex = 33;
            // 
            // comboBoxBatchClient
            // 
            this.comboBoxBatchClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchClient.DropDownWidth = 200;
            this.comboBoxBatchClient.FormattingEnabled = true;
            this.comboBoxBatchClient.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchClient.Location = new System.Drawing.Point(956, 42);
            this.comboBoxBatchClient.MaxDropDownItems = 20;
            this.comboBoxBatchClient.Name = "comboBoxBatchClient";
            this.comboBoxBatchClient.Size = new System.Drawing.Size(63, 20);
            this.comboBoxBatchClient.TabIndex = 32;
            // 
            // comboBoxBatchOpDCodetext
            // 
            this.comboBoxBatchOpDCodetext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchOpDCodetext.DropDownWidth = 200;
            this.comboBoxBatchOpDCodetext.FormattingEnabled = true;
            this.comboBoxBatchOpDCodetext.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchOpDCodetext.Location = new System.Drawing.Point(276, 42);
            this.comboBoxBatchOpDCodetext.MaxDropDownItems = 20;
            this.comboBoxBatchOpDCodetext.Name = "comboBoxBatchOpDCodetext";
            this.comboBoxBatchOpDCodetext.Size = new System.Drawing.Size(114, 20);
            this.comboBoxBatchOpDCodetext.TabIndex = 31;
            // 
            // comboBoxBatchDcodetext
            // 
            this.comboBoxBatchDcodetext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBatchDcodetext.DropDownWidth = 200;
            this.comboBoxBatchDcodetext.FormattingEnabled = true;
            this.comboBoxBatchDcodetext.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBatchDcodetext.Location = new System.Drawing.Point(71, 42);
            this.comboBoxBatchDcodetext.MaxDropDownItems = 20;
            this.comboBoxBatchDcodetext.Name = "comboBoxBatchDcodetext";
            this.comboBoxBatchDcodetext.Size = new System.Drawing.Size(203, 20);
            this.comboBoxBatchDcodetext.TabIndex = 30;
            // 
            // buttonStartBatch
            // 
            this.buttonStartBatch.Location = new System.Drawing.Point(621, 11);
            this.buttonStartBatch.Name = "buttonStartBatch";
            this.buttonStartBatch.Size = new System.Drawing.Size(126, 23);
            this.buttonStartBatch.TabIndex = 2;
            this.buttonStartBatch.Text = "일괄 지정 시작";
            this.buttonStartBatch.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(75, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(521, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "일괄 지정하려는 자료들을 체크하시고 조건을 설정 후 [일괄 지정 시작] 버튼을 클릭해주십시오.";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(684, 47);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(108, 27);
            this.buttonSave.TabIndex = 20;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_pay_list";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 92);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.HorizontalAndVertical;
            this.dw_list.Size = new System.Drawing.Size(1262, 358);
            this.dw_list.TabIndex = 33;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xlsx";
            this.saveFileDialog1.FileName = "예산서";
            this.saveFileDialog1.Filter = "엑셀파일|*.xlsx";
            // 
            // FormPayList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1262, 450);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panelMainMenu);
            this.Name = "FormPayList";
            this.Text = "급여 대장";
            this.Activated += new System.EventHandler(this.FormPayList_Activated);
            this.Load += new System.EventHandler(this.FormPayList_Load);
            this.panelMainMenu.ResumeLayout(false);
            this.panelMainMenu.PerformLayout();
            this.panelBatch.ResumeLayout(false);
            this.panelBatch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMainMenu;
        private System.Windows.Forms.Button buttonUploadExcel;
        private System.Windows.Forms.Button buttonAddRow;
        private System.Windows.Forms.Panel panelBatch;
        private System.Windows.Forms.ComboBox comboBoxBatchMoneyFrom_code;
        private System.Windows.Forms.ComboBox comboBoxBatchBusinessName_code;
        private System.Windows.Forms.ComboBox comboBoxBatchDcode;
        private System.Windows.Forms.Button buttonCancelBatch;
        private System.Windows.Forms.ComboBox comboBoxBatchMoneyFrom;
        private System.Windows.Forms.ComboBox comboBoxBatchBusinessName;
        private System.Windows.Forms.ComboBox comboBoxBatchClient;
        private System.Windows.Forms.ComboBox comboBoxBatchOpDCodetext;
        private System.Windows.Forms.ComboBox comboBoxBatchDcodetext;
        private System.Windows.Forms.Button buttonStartBatch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSave;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button buttonSetting;
        private System.Windows.Forms.Button buttonDownloadExcel;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.Button buttonMonth12;
        private System.Windows.Forms.Button buttonMonth10;
        private System.Windows.Forms.Button buttonMonth11;
        private System.Windows.Forms.Button buttonMonth7;
        private System.Windows.Forms.Button buttonMonth4;
        private System.Windows.Forms.Button buttonMonth5;
        private System.Windows.Forms.Button buttonMonth6;
        private System.Windows.Forms.Button buttonMonth8;
        private System.Windows.Forms.Button buttonMonth3;
        private System.Windows.Forms.Button buttonMonth9;
        private System.Windows.Forms.Button buttonMonth2;
        private System.Windows.Forms.Button buttonMonth1;
        private System.Windows.Forms.Button buttonDeleteRow;
        private System.Windows.Forms.Button buttonSettingMinus;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerDefaultPayDate;
        private System.Windows.Forms.Label label3;
    }
}
