namespace nordelor
{
    partial class FormDivideAccountingNote
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDivideAccountingNote));
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelMainMenu = new System.Windows.Forms.Panel();
            this.checkBoxCodeIndirect = new System.Windows.Forms.CheckBox();
            this.checkBoxCodeDirect = new System.Windows.Forms.CheckBox();
            this.buttonResetDivide = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonSetPay = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonGoyong3 = new System.Windows.Forms.Button();
            this.buttonDivide5vs5 = new System.Windows.Forms.Button();
            this.buttonNps = new System.Windows.Forms.Button();
            this.buttonHealth = new System.Windows.Forms.Button();
            this.buttonGoyong2 = new System.Windows.Forms.Button();
            this.button4insure = new System.Windows.Forms.Button();
            this.button6vs4 = new System.Windows.Forms.Button();
            this.button5vs5 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxPrefixOption1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxPrefix = new System.Windows.Forms.CheckBox();
            this.comboBoxDCodeText = new System.Windows.Forms.ComboBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.comboBoxDCode = new System.Windows.Forms.ComboBox();
            this.panelPaySetting = new System.Windows.Forms.Panel();
            this.textBoxRepresent4Insure = new System.Windows.Forms.TextBox();
            this.textBoxRepresentGoyong = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxRepresentHealth = new System.Windows.Forms.TextBox();
            this.textBoxRepresentNPS = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSaveSetting = new System.Windows.Forms.Button();
            this.buttonCloseSetting = new System.Windows.Forms.Button();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelTop.SuspendLayout();
            this.panelMainMenu.SuspendLayout();
            this.panelPaySetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panelMainMenu);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1012, 90);
            this.panelTop.TabIndex = 1;
            // 
            // panelMainMenu
            // 
            this.panelMainMenu.Controls.Add(this.checkBoxCodeIndirect);
            this.panelMainMenu.Controls.Add(this.checkBoxCodeDirect);
            this.panelMainMenu.Controls.Add(this.buttonResetDivide);
            this.panelMainMenu.Controls.Add(this.label8);
            this.panelMainMenu.Controls.Add(this.buttonSetPay);
            this.panelMainMenu.Controls.Add(this.label3);
            this.panelMainMenu.Controls.Add(this.buttonGoyong3);
            this.panelMainMenu.Controls.Add(this.buttonDivide5vs5);
            this.panelMainMenu.Controls.Add(this.buttonNps);
            this.panelMainMenu.Controls.Add(this.buttonHealth);
            this.panelMainMenu.Controls.Add(this.buttonGoyong2);
            this.panelMainMenu.Controls.Add(this.button4insure);
            this.panelMainMenu.Controls.Add(this.button6vs4);
            this.panelMainMenu.Controls.Add(this.button5vs5);
            this.panelMainMenu.Controls.Add(this.label1);
            this.panelMainMenu.Controls.Add(this.checkBoxPrefixOption1);
            this.panelMainMenu.Controls.Add(this.label2);
            this.panelMainMenu.Controls.Add(this.checkBoxPrefix);
            this.panelMainMenu.Controls.Add(this.comboBoxDCodeText);
            this.panelMainMenu.Controls.Add(this.buttonSave);
            this.panelMainMenu.Controls.Add(this.buttonDelete);
            this.panelMainMenu.Controls.Add(this.comboBoxDCode);
            this.panelMainMenu.Controls.Add(this.panelPaySetting);
            this.panelMainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMainMenu.Name = "panelMainMenu";
            this.panelMainMenu.Size = new System.Drawing.Size(1012, 90);
            this.panelMainMenu.TabIndex = 28;
            // 
            // checkBoxCodeIndirect
            // 
            this.checkBoxCodeIndirect.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxCodeIndirect.Checked = true;
            this.checkBoxCodeIndirect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCodeIndirect.Location = new System.Drawing.Point(162, 32);
            this.checkBoxCodeIndirect.Name = "checkBoxCodeIndirect";
            this.checkBoxCodeIndirect.Size = new System.Drawing.Size(68, 24);
            this.checkBoxCodeIndirect.TabIndex = 51;
            this.checkBoxCodeIndirect.Text = "간접비";
            this.checkBoxCodeIndirect.UseVisualStyleBackColor = false;
            this.checkBoxCodeIndirect.CheckedChanged += new System.EventHandler(this.checkBoxCodeIndirect_CheckedChanged);
            // 
            // checkBoxCodeDirect
            // 
            this.checkBoxCodeDirect.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxCodeDirect.Checked = true;
            this.checkBoxCodeDirect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCodeDirect.Location = new System.Drawing.Point(90, 33);
            this.checkBoxCodeDirect.Name = "checkBoxCodeDirect";
            this.checkBoxCodeDirect.Size = new System.Drawing.Size(68, 24);
            this.checkBoxCodeDirect.TabIndex = 50;
            this.checkBoxCodeDirect.Text = "직접비";
            this.checkBoxCodeDirect.UseVisualStyleBackColor = false;
            this.checkBoxCodeDirect.CheckedChanged += new System.EventHandler(this.checkBoxCodeDirect_CheckedChanged);
            // 
            // buttonResetDivide
            // 
            this.buttonResetDivide.Location = new System.Drawing.Point(538, 56);
            this.buttonResetDivide.Name = "buttonResetDivide";
            this.buttonResetDivide.Size = new System.Drawing.Size(89, 22);
            this.buttonResetDivide.TabIndex = 49;
            this.buttonResetDivide.Text = "초기화";
            this.buttonResetDivide.UseVisualStyleBackColor = true;
            this.buttonResetDivide.Click += new System.EventHandler(this.buttonResetDivide_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(19, 38);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "분할 계정 :";
            // 
            // buttonSetPay
            // 
            this.buttonSetPay.Location = new System.Drawing.Point(538, 32);
            this.buttonSetPay.Name = "buttonSetPay";
            this.buttonSetPay.Size = new System.Drawing.Size(89, 22);
            this.buttonSetPay.TabIndex = 44;
            this.buttonSetPay.Text = "급여 설정";
            this.buttonSetPay.UseVisualStyleBackColor = true;
            this.buttonSetPay.Click += new System.EventHandler(this.buttonSetPay_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(430, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 12);
            this.label3.TabIndex = 43;
            this.label3.Text = "분할시 참고 급여 :";
            // 
            // buttonGoyong3
            // 
            this.buttonGoyong3.Location = new System.Drawing.Point(667, 3);
            this.buttonGoyong3.Name = "buttonGoyong3";
            this.buttonGoyong3.Size = new System.Drawing.Size(89, 22);
            this.buttonGoyong3.TabIndex = 42;
            this.buttonGoyong3.Text = "고용보험 3 줄";
            this.buttonGoyong3.UseVisualStyleBackColor = true;
            this.buttonGoyong3.Visible = false;
            this.buttonGoyong3.Click += new System.EventHandler(this.buttonGoyong3_Click);
            // 
            // buttonDivide5vs5
            // 
            this.buttonDivide5vs5.Location = new System.Drawing.Point(448, 56);
            this.buttonDivide5vs5.Name = "buttonDivide5vs5";
            this.buttonDivide5vs5.Size = new System.Drawing.Size(89, 22);
            this.buttonDivide5vs5.TabIndex = 41;
            this.buttonDivide5vs5.Text = "5:5";
            this.buttonDivide5vs5.UseVisualStyleBackColor = true;
            this.buttonDivide5vs5.Click += new System.EventHandler(this.buttonDivide5vs5_Click);
            // 
            // buttonNps
            // 
            this.buttonNps.Location = new System.Drawing.Point(87, 56);
            this.buttonNps.Name = "buttonNps";
            this.buttonNps.Size = new System.Drawing.Size(89, 22);
            this.buttonNps.TabIndex = 40;
            this.buttonNps.Text = "국민연금";
            this.buttonNps.UseVisualStyleBackColor = true;
            this.buttonNps.Click += new System.EventHandler(this.buttonNps_Click);
            // 
            // buttonHealth
            // 
            this.buttonHealth.Location = new System.Drawing.Point(177, 56);
            this.buttonHealth.Name = "buttonHealth";
            this.buttonHealth.Size = new System.Drawing.Size(89, 22);
            this.buttonHealth.TabIndex = 39;
            this.buttonHealth.Text = "건강보험";
            this.buttonHealth.UseVisualStyleBackColor = true;
            this.buttonHealth.Click += new System.EventHandler(this.buttonHealth_Click);
            // 
            // buttonGoyong2
            // 
            this.buttonGoyong2.Location = new System.Drawing.Point(267, 56);
            this.buttonGoyong2.Name = "buttonGoyong2";
            this.buttonGoyong2.Size = new System.Drawing.Size(89, 22);
            this.buttonGoyong2.TabIndex = 38;
            this.buttonGoyong2.Text = "고용보험 2 줄";
            this.buttonGoyong2.UseVisualStyleBackColor = true;
            this.buttonGoyong2.Click += new System.EventHandler(this.buttonGoyong_Click);
            // 
            // button4insure
            // 
            this.button4insure.Location = new System.Drawing.Point(358, 56);
            this.button4insure.Name = "button4insure";
            this.button4insure.Size = new System.Drawing.Size(89, 22);
            this.button4insure.TabIndex = 37;
            this.button4insure.Text = "4 대 보험";
            this.button4insure.UseVisualStyleBackColor = true;
            this.button4insure.Click += new System.EventHandler(this.button4insure_Click);
            // 
            // button6vs4
            // 
            this.button6vs4.Location = new System.Drawing.Point(1108, 54);
            this.button6vs4.Name = "button6vs4";
            this.button6vs4.Size = new System.Drawing.Size(72, 20);
            this.button6vs4.TabIndex = 36;
            this.button6vs4.Text = "6:4";
            this.button6vs4.UseVisualStyleBackColor = true;
            this.button6vs4.Visible = false;
            // 
            // button5vs5
            // 
            this.button5vs5.Location = new System.Drawing.Point(1033, 54);
            this.button5vs5.Name = "button5vs5";
            this.button5vs5.Size = new System.Drawing.Size(72, 20);
            this.button5vs5.TabIndex = 35;
            this.button5vs5.Text = "5:5";
            this.button5vs5.UseVisualStyleBackColor = true;
            this.button5vs5.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(18, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "분할 방식 :";
            // 
            // checkBoxPrefixOption1
            // 
            this.checkBoxPrefixOption1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxPrefixOption1.Location = new System.Drawing.Point(269, 10);
            this.checkBoxPrefixOption1.Name = "checkBoxPrefixOption1";
            this.checkBoxPrefixOption1.Size = new System.Drawing.Size(131, 24);
            this.checkBoxPrefixOption1.TabIndex = 30;
            this.checkBoxPrefixOption1.Text = "접두어에 원금 표시";
            this.checkBoxPrefixOption1.UseVisualStyleBackColor = false;
            this.checkBoxPrefixOption1.CheckedChanged += new System.EventHandler(this.checkBoxPrefixOption1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(19, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 32;
            this.label2.Text = "환경 설정 :";
            // 
            // checkBoxPrefix
            // 
            this.checkBoxPrefix.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxPrefix.Location = new System.Drawing.Point(90, 10);
            this.checkBoxPrefix.Name = "checkBoxPrefix";
            this.checkBoxPrefix.Size = new System.Drawing.Size(176, 24);
            this.checkBoxPrefix.TabIndex = 29;
            this.checkBoxPrefix.Text = "원본 적요를 접두어로 사용";
            this.checkBoxPrefix.UseVisualStyleBackColor = false;
            this.checkBoxPrefix.CheckedChanged += new System.EventHandler(this.checkBoxPrefix_CheckedChanged);
            // 
            // comboBoxDCodeText
            // 
            this.comboBoxDCodeText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDCodeText.FormattingEnabled = true;
            this.comboBoxDCodeText.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxDCodeText.Location = new System.Drawing.Point(979, 33);
            this.comboBoxDCodeText.Name = "comboBoxDCodeText";
            this.comboBoxDCodeText.Size = new System.Drawing.Size(95, 20);
            this.comboBoxDCodeText.TabIndex = 28;
            this.comboBoxDCodeText.Visible = false;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(860, 16);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(81, 63);
            this.buttonSave.TabIndex = 27;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(771, 16);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(81, 63);
            this.buttonDelete.TabIndex = 21;
            this.buttonDelete.Text = "삭제";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // comboBoxDCode
            // 
            this.comboBoxDCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDCode.DropDownWidth = 200;
            this.comboBoxDCode.FormattingEnabled = true;
            this.comboBoxDCode.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxDCode.Location = new System.Drawing.Point(979, 8);
            this.comboBoxDCode.MaxDropDownItems = 20;
            this.comboBoxDCode.Name = "comboBoxDCode";
            this.comboBoxDCode.Size = new System.Drawing.Size(95, 20);
            this.comboBoxDCode.TabIndex = 17;
            this.comboBoxDCode.Visible = false;
            this.comboBoxDCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccType_SelectedIndexChanged);
            // 
            // panelPaySetting
            // 
            this.panelPaySetting.BackColor = System.Drawing.Color.LightGray;
            this.panelPaySetting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPaySetting.Controls.Add(this.textBoxRepresent4Insure);
            this.panelPaySetting.Controls.Add(this.textBoxRepresentGoyong);
            this.panelPaySetting.Controls.Add(this.label7);
            this.panelPaySetting.Controls.Add(this.label4);
            this.panelPaySetting.Controls.Add(this.label5);
            this.panelPaySetting.Controls.Add(this.textBoxRepresentHealth);
            this.panelPaySetting.Controls.Add(this.textBoxRepresentNPS);
            this.panelPaySetting.Controls.Add(this.label6);
            this.panelPaySetting.Controls.Add(this.buttonSaveSetting);
            this.panelPaySetting.Controls.Add(this.buttonCloseSetting);
            this.panelPaySetting.Location = new System.Drawing.Point(998, 33);
            this.panelPaySetting.Name = "panelPaySetting";
            this.panelPaySetting.Size = new System.Drawing.Size(667, 66);
            this.panelPaySetting.TabIndex = 45;
            this.panelPaySetting.Visible = false;
            // 
            // textBoxRepresent4Insure
            // 
            this.textBoxRepresent4Insure.Location = new System.Drawing.Point(356, 33);
            this.textBoxRepresent4Insure.Name = "textBoxRepresent4Insure";
            this.textBoxRepresent4Insure.Size = new System.Drawing.Size(100, 21);
            this.textBoxRepresent4Insure.TabIndex = 55;
            this.textBoxRepresent4Insure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxRepresent4Insure.Leave += new System.EventHandler(this.textBoxRepresent4Insure_Leave);
            // 
            // textBoxRepresentGoyong
            // 
            this.textBoxRepresentGoyong.Location = new System.Drawing.Point(356, 7);
            this.textBoxRepresentGoyong.Name = "textBoxRepresentGoyong";
            this.textBoxRepresentGoyong.Size = new System.Drawing.Size(100, 21);
            this.textBoxRepresentGoyong.TabIndex = 54;
            this.textBoxRepresentGoyong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxRepresentGoyong.Leave += new System.EventHandler(this.textBoxRepresentGoyong_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(247, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(103, 12);
            this.label7.TabIndex = 53;
            this.label7.Text = "4대합산 원장 부담";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(265, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 12);
            this.label4.TabIndex = 52;
            this.label4.Text = "고용 원장 부담";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(35, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 12);
            this.label5.TabIndex = 48;
            this.label5.Text = "연금 원장 부담";
            // 
            // textBoxRepresentHealth
            // 
            this.textBoxRepresentHealth.Location = new System.Drawing.Point(126, 33);
            this.textBoxRepresentHealth.Name = "textBoxRepresentHealth";
            this.textBoxRepresentHealth.Size = new System.Drawing.Size(100, 21);
            this.textBoxRepresentHealth.TabIndex = 51;
            this.textBoxRepresentHealth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxRepresentHealth.Leave += new System.EventHandler(this.textBoxRepresentHealth_Leave);
            // 
            // textBoxRepresentNPS
            // 
            this.textBoxRepresentNPS.Location = new System.Drawing.Point(126, 8);
            this.textBoxRepresentNPS.Name = "textBoxRepresentNPS";
            this.textBoxRepresentNPS.Size = new System.Drawing.Size(100, 21);
            this.textBoxRepresentNPS.TabIndex = 50;
            this.textBoxRepresentNPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxRepresentNPS.Leave += new System.EventHandler(this.textBoxRepresentNPS_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(35, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 12);
            this.label6.TabIndex = 49;
            this.label6.Text = "건강 원장 부담";
            // 
            // buttonSaveSetting
            // 
            this.buttonSaveSetting.Location = new System.Drawing.Point(491, 10);
            this.buttonSaveSetting.Name = "buttonSaveSetting";
            this.buttonSaveSetting.Size = new System.Drawing.Size(76, 44);
            this.buttonSaveSetting.TabIndex = 47;
            this.buttonSaveSetting.Text = "설정 저장";
            this.buttonSaveSetting.UseVisualStyleBackColor = true;
            this.buttonSaveSetting.Click += new System.EventHandler(this.buttonSaveSetting_Click);
            // 
            // buttonCloseSetting
            // 
            this.buttonCloseSetting.Location = new System.Drawing.Point(574, 10);
            this.buttonCloseSetting.Name = "buttonCloseSetting";
            this.buttonCloseSetting.Size = new System.Drawing.Size(76, 44);
            this.buttonCloseSetting.TabIndex = 46;
            this.buttonCloseSetting.Text = "설정 닫기";
            this.buttonCloseSetting.UseVisualStyleBackColor = true;
            this.buttonCloseSetting.Click += new System.EventHandler(this.buttonCloseSetting_Click);
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_cashmanager_divide";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.dw_list.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 90);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1012, 409);
            this.dw_list.TabIndex = 2;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_list_EditChanged);
            this.dw_list.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_list_ItemFocusChanged);
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseClick);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = "현금출납부";
            this.saveFileDialog1.Filter = "엑셀 파일 (*.xls)|*.xls";
            // 
            // FormDivideAccountingNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 499);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(1028, 2000);
            this.Name = "FormDivideAccountingNote";
            this.ShowInTaskbar = false;
            this.Tag = "";
            this.Text = "회계 장부 분할";
            this.Activated += new System.EventHandler(this.FormDivideAccountingNote_Activated);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panelTop.ResumeLayout(false);
            this.panelMainMenu.ResumeLayout(false);
            this.panelMainMenu.PerformLayout();
            this.panelPaySetting.ResumeLayout(false);
            this.panelPaySetting.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.ComboBox comboBoxDCode;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonSave;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Windows.Forms.Panel panelMainMenu;
        private System.Windows.Forms.ComboBox comboBoxDCodeText;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox checkBoxPrefixOption1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxPrefix;
        private System.Windows.Forms.Button buttonNps;
        private System.Windows.Forms.Button buttonHealth;
        private System.Windows.Forms.Button buttonGoyong2;
        private System.Windows.Forms.Button button4insure;
        private System.Windows.Forms.Button button6vs4;
        private System.Windows.Forms.Button button5vs5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonDivide5vs5;
        private System.Windows.Forms.Button buttonGoyong3;
        private System.Windows.Forms.Panel panelPaySetting;
        private System.Windows.Forms.TextBox textBoxRepresent4Insure;
        private System.Windows.Forms.TextBox textBoxRepresentGoyong;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxRepresentHealth;
        private System.Windows.Forms.TextBox textBoxRepresentNPS;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonSaveSetting;
        private System.Windows.Forms.Button buttonCloseSetting;
        private System.Windows.Forms.Button buttonSetPay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonResetDivide;
        private System.Windows.Forms.CheckBox checkBoxCodeIndirect;
        private System.Windows.Forms.CheckBox checkBoxCodeDirect;
    }
}
