namespace nordelor
{
    partial class FormBudget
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nordelor.FormBudget));
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelCopy = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxCopyBudgetStep = new System.Windows.Forms.ComboBox();
            this.comboBoxCopyYear = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonCopyCancel = new System.Windows.Forms.Button();
            this.buttonCopyOK = new System.Windows.Forms.Button();
            this.groupBoxBudgetGuide = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label_budget_output_total = new System.Windows.Forms.Label();
            this.label_budget_income_total = new System.Windows.Forms.Label();
            this.buttonDeleteBudget = new System.Windows.Forms.Button();
            this.buttonCopyBudget = new System.Windows.Forms.Button();
            this.comboBoxBusinessName_code = new System.Windows.Forms.ComboBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.comboBoxBudgetType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxBusinessName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.buttonDeleteRow = new System.Windows.Forms.Button();
            this.buttonSaveExcelForW4C = new System.Windows.Forms.Button();
            this.comboBoxBudgetStep = new System.Windows.Forms.ComboBox();
            this.panelBudgetIncome = new System.Windows.Forms.Panel();
            this.dw_budget_income = new Sybase.DataWindow.DataWindowControl();
            this.panelBudgetOutput = new System.Windows.Forms.Panel();
            this.dw_budget_output = new Sybase.DataWindow.DataWindowControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelTop.SuspendLayout();
            this.panelCopy.SuspendLayout();
            this.groupBoxBudgetGuide.SuspendLayout();
            this.panelBudgetIncome.SuspendLayout();
            this.panelBudgetOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panelCopy);
            this.panelTop.Controls.Add(this.groupBoxBudgetGuide);
            this.panelTop.Controls.Add(this.buttonDeleteBudget);
            this.panelTop.Controls.Add(this.buttonCopyBudget);
            this.panelTop.Controls.Add(this.comboBoxBusinessName_code);
            this.panelTop.Controls.Add(this.buttonSearch);
            this.panelTop.Controls.Add(this.comboBoxBudgetType);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.comboBoxBusinessName);
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.comboBoxYear);
            this.panelTop.Controls.Add(this.buttonSave);
            this.panelTop.Controls.Add(this.buttonAddRow);
            this.panelTop.Controls.Add(this.buttonDeleteRow);
            this.panelTop.Controls.Add(this.buttonSaveExcelForW4C);
            this.panelTop.Controls.Add(this.comboBoxBudgetStep);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1290, 80);
            this.panelTop.TabIndex = 0;
            // 
            // panelCopy
            // 
            this.panelCopy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCopy.Controls.Add(this.label9);
            this.panelCopy.Controls.Add(this.comboBoxCopyBudgetStep);
            this.panelCopy.Controls.Add(this.comboBoxCopyYear);
            this.panelCopy.Controls.Add(this.label7);
            this.panelCopy.Controls.Add(this.buttonCopyCancel);
            this.panelCopy.Controls.Add(this.buttonCopyOK);
            this.panelCopy.Location = new System.Drawing.Point(17, 14);
            this.panelCopy.Name = "panelCopy";
            this.panelCopy.Size = new System.Drawing.Size(715, 54);
            this.panelCopy.TabIndex = 49;
            this.panelCopy.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(249, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(121, 12);
            this.label9.TabIndex = 51;
            this.label9.Text = "원본 예산의 추경차수";
            // 
            // comboBoxCopyBudgetStep
            // 
            this.comboBoxCopyBudgetStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopyBudgetStep.DropDownWidth = 200;
            this.comboBoxCopyBudgetStep.FormattingEnabled = true;
            this.comboBoxCopyBudgetStep.Items.AddRange(new object[] {
            "본예산",
            "1 차 추경",
            "2 차 추경",
            "3 차 추경",
            "4 차 추경",
            "5 차 추경"});
            this.comboBoxCopyBudgetStep.Location = new System.Drawing.Point(374, 18);
            this.comboBoxCopyBudgetStep.MaxDropDownItems = 20;
            this.comboBoxCopyBudgetStep.Name = "comboBoxCopyBudgetStep";
            this.comboBoxCopyBudgetStep.Size = new System.Drawing.Size(99, 20);
            this.comboBoxCopyBudgetStep.TabIndex = 50;
            // 
            // comboBoxCopyYear
            // 
            this.comboBoxCopyYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopyYear.FormattingEnabled = true;
            this.comboBoxCopyYear.Location = new System.Drawing.Point(137, 18);
            this.comboBoxCopyYear.MaxDropDownItems = 15;
            this.comboBoxCopyYear.Name = "comboBoxCopyYear";
            this.comboBoxCopyYear.Size = new System.Drawing.Size(99, 20);
            this.comboBoxCopyYear.TabIndex = 50;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(121, 12);
            this.label7.TabIndex = 50;
            this.label7.Text = "원본 예산의 회계연도";
            // 
            // buttonCopyCancel
            // 
            this.buttonCopyCancel.Location = new System.Drawing.Point(626, 17);
            this.buttonCopyCancel.Name = "buttonCopyCancel";
            this.buttonCopyCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCopyCancel.TabIndex = 51;
            this.buttonCopyCancel.Text = "취소";
            this.buttonCopyCancel.UseVisualStyleBackColor = true;
            this.buttonCopyCancel.Click += new System.EventHandler(this.buttonCopyCancel_Click);
            // 
            // buttonCopyOK
            // 
            this.buttonCopyOK.Location = new System.Drawing.Point(545, 17);
            this.buttonCopyOK.Name = "buttonCopyOK";
            this.buttonCopyOK.Size = new System.Drawing.Size(75, 24);
            this.buttonCopyOK.TabIndex = 50;
            this.buttonCopyOK.Text = "복사 확정";
            this.buttonCopyOK.UseVisualStyleBackColor = true;
            this.buttonCopyOK.Click += new System.EventHandler(this.buttonCopyOK_Click);
            // 
            // groupBoxBudgetGuide
            // 
            this.groupBoxBudgetGuide.Controls.Add(this.label5);
            this.groupBoxBudgetGuide.Controls.Add(this.label6);
            this.groupBoxBudgetGuide.Controls.Add(this.label_budget_output_total);
            this.groupBoxBudgetGuide.Controls.Add(this.label_budget_income_total);
            this.groupBoxBudgetGuide.Location = new System.Drawing.Point(755, 8);
            this.groupBoxBudgetGuide.Name = "groupBoxBudgetGuide";
            this.groupBoxBudgetGuide.Size = new System.Drawing.Size(208, 60);
            this.groupBoxBudgetGuide.TabIndex = 48;
            this.groupBoxBudgetGuide.TabStop = false;
            this.groupBoxBudgetGuide.Text = "예산 현황 (차액 : 000,000)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 12);
            this.label5.TabIndex = 42;
            this.label5.Text = "세입 합계";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 12);
            this.label6.TabIndex = 43;
            this.label6.Text = "세출 합계";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_budget_output_total
            // 
            this.label_budget_output_total.Location = new System.Drawing.Point(96, 40);
            this.label_budget_output_total.Name = "label_budget_output_total";
            this.label_budget_output_total.Size = new System.Drawing.Size(99, 12);
            this.label_budget_output_total.TabIndex = 46;
            this.label_budget_output_total.Text = "00,000,000,000";
            this.label_budget_output_total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_budget_income_total
            // 
            this.label_budget_income_total.Location = new System.Drawing.Point(96, 21);
            this.label_budget_income_total.Name = "label_budget_income_total";
            this.label_budget_income_total.Size = new System.Drawing.Size(99, 12);
            this.label_budget_income_total.TabIndex = 45;
            this.label_budget_income_total.Text = "00,000,000,000";
            this.label_budget_income_total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonDeleteBudget
            // 
            this.buttonDeleteBudget.Location = new System.Drawing.Point(657, 44);
            this.buttonDeleteBudget.Name = "buttonDeleteBudget";
            this.buttonDeleteBudget.Size = new System.Drawing.Size(75, 24);
            this.buttonDeleteBudget.TabIndex = 41;
            this.buttonDeleteBudget.Text = "예산 삭제";
            this.buttonDeleteBudget.UseVisualStyleBackColor = true;
            this.buttonDeleteBudget.Click += new System.EventHandler(this.buttonDeleteBudget_Click);
            // 
            // buttonCopyBudget
            // 
            this.buttonCopyBudget.Location = new System.Drawing.Point(578, 44);
            this.buttonCopyBudget.Name = "buttonCopyBudget";
            this.buttonCopyBudget.Size = new System.Drawing.Size(75, 24);
            this.buttonCopyBudget.TabIndex = 40;
            this.buttonCopyBudget.Text = "예산 복사";
            this.buttonCopyBudget.UseVisualStyleBackColor = true;
            this.buttonCopyBudget.Click += new System.EventHandler(this.buttonCopyBudget_Click);
            // 
            // comboBoxBusinessName_code
            // 
            this.comboBoxBusinessName_code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBusinessName_code.DropDownWidth = 200;
            this.comboBoxBusinessName_code.FormattingEnabled = true;
            this.comboBoxBusinessName_code.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBusinessName_code.Location = new System.Drawing.Point(377, 183);
            this.comboBoxBusinessName_code.MaxDropDownItems = 20;
            this.comboBoxBusinessName_code.Name = "comboBoxBusinessName_code";
            this.comboBoxBusinessName_code.Size = new System.Drawing.Size(141, 20);
            this.comboBoxBusinessName_code.TabIndex = 39;
            this.comboBoxBusinessName_code.Visible = false;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(480, 53);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 24);
            this.buttonSearch.TabIndex = 38;
            this.buttonSearch.Text = "조회";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Visible = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // comboBoxBudgetType
            // 
            this.comboBoxBudgetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBudgetType.DropDownWidth = 200;
            this.comboBoxBudgetType.FormattingEnabled = true;
            this.comboBoxBudgetType.Items.AddRange(new object[] {
            "동시에 편집",
            "세입",
            "세출"});
            this.comboBoxBudgetType.Location = new System.Drawing.Point(621, 16);
            this.comboBoxBudgetType.MaxDropDownItems = 20;
            this.comboBoxBudgetType.Name = "comboBoxBudgetType";
            this.comboBoxBudgetType.Size = new System.Drawing.Size(109, 20);
            this.comboBoxBudgetType.TabIndex = 37;
            this.comboBoxBudgetType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBudgetType_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(561, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 36;
            this.label4.Text = "세입/세출";
            // 
            // comboBoxBusinessName
            // 
            this.comboBoxBusinessName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBusinessName.DropDownWidth = 200;
            this.comboBoxBusinessName.FormattingEnabled = true;
            this.comboBoxBusinessName.Items.AddRange(new object[] {
            "모든 계정",
            "수입",
            "지출"});
            this.comboBoxBusinessName.Location = new System.Drawing.Point(426, 16);
            this.comboBoxBusinessName.MaxDropDownItems = 20;
            this.comboBoxBusinessName.Name = "comboBoxBusinessName";
            this.comboBoxBusinessName.Size = new System.Drawing.Size(119, 20);
            this.comboBoxBusinessName.TabIndex = 35;
            this.comboBoxBusinessName.SelectedIndexChanged += new System.EventHandler(this.comboBoxBusinessName_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(381, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 34;
            this.label3.Text = "사업명";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(200, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 33;
            this.label2.Text = "예산차수";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "회계연도";
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.FormattingEnabled = true;
            this.comboBoxYear.Location = new System.Drawing.Point(75, 16);
            this.comboBoxYear.MaxDropDownItems = 15;
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(109, 20);
            this.comboBoxYear.TabIndex = 25;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Location = new System.Drawing.Point(208, 44);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(118, 24);
            this.buttonSave.TabIndex = 31;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.Location = new System.Drawing.Point(17, 44);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(92, 24);
            this.buttonAddRow.TabIndex = 28;
            this.buttonAddRow.Text = "행 추가";
            this.buttonAddRow.UseVisualStyleBackColor = true;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // buttonDeleteRow
            // 
            this.buttonDeleteRow.Location = new System.Drawing.Point(113, 44);
            this.buttonDeleteRow.Name = "buttonDeleteRow";
            this.buttonDeleteRow.Size = new System.Drawing.Size(92, 24);
            this.buttonDeleteRow.TabIndex = 30;
            this.buttonDeleteRow.Text = "행 삭제";
            this.buttonDeleteRow.UseVisualStyleBackColor = true;
            this.buttonDeleteRow.Click += new System.EventHandler(this.buttonDeleteRow_Click);
            // 
            // buttonSaveExcelForW4C
            // 
            this.buttonSaveExcelForW4C.Location = new System.Drawing.Point(982, 13);
            this.buttonSaveExcelForW4C.Name = "buttonSaveExcelForW4C";
            this.buttonSaveExcelForW4C.Size = new System.Drawing.Size(181, 55);
            this.buttonSaveExcelForW4C.TabIndex = 29;
            this.buttonSaveExcelForW4C.Text = "W4C 업로드용 엑셀 생성";
            this.buttonSaveExcelForW4C.UseVisualStyleBackColor = true;
            this.buttonSaveExcelForW4C.Click += new System.EventHandler(this.buttonSaveExcelForW4C_Click);
            // 
            // comboBoxBudgetStep
            // 
            this.comboBoxBudgetStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBudgetStep.DropDownWidth = 200;
            this.comboBoxBudgetStep.FormattingEnabled = true;
            this.comboBoxBudgetStep.Items.AddRange(new object[] {
            "본예산",
            "1 차 추경",
            "2 차 추경",
            "3 차 추경",
            "4 차 추경",
            "5 차 추경"});
            this.comboBoxBudgetStep.Location = new System.Drawing.Point(255, 16);
            this.comboBoxBudgetStep.MaxDropDownItems = 20;
            this.comboBoxBudgetStep.Name = "comboBoxBudgetStep";
            this.comboBoxBudgetStep.Size = new System.Drawing.Size(109, 20);
            this.comboBoxBudgetStep.TabIndex = 26;
            this.comboBoxBudgetStep.SelectedIndexChanged += new System.EventHandler(this.comboBoxBudgetStep_SelectedIndexChanged);
            // 
            // panelBudgetIncome
            // 
            this.panelBudgetIncome.Controls.Add(this.dw_budget_income);
            this.panelBudgetIncome.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelBudgetIncome.Location = new System.Drawing.Point(0, 80);
            this.panelBudgetIncome.Name = "panelBudgetIncome";
            this.panelBudgetIncome.Size = new System.Drawing.Size(755, 497);
            this.panelBudgetIncome.TabIndex = 1;
            // 
            // dw_budget_income
            // 
            this.dw_budget_income.DataWindowObject = "dw_budget_input";
            this.dw_budget_income.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_budget_income.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_budget_income.Icon")));
            this.dw_budget_income.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.dw_budget_income.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_budget_income.Location = new System.Drawing.Point(0, 0);
            this.dw_budget_income.Name = "dw_budget_income";
            this.dw_budget_income.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_budget_income.Size = new System.Drawing.Size(755, 497);
            this.dw_budget_income.TabIndex = 2;
            this.dw_budget_income.Text = "dataWindowControl1";
            this.dw_budget_income.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_budget_income_EditChanged);
            this.dw_budget_income.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_budget_income_ItemFocusChanged);
            this.dw_budget_income.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_budget_income_MouseUp);
            // 
            // panelBudgetOutput
            // 
            this.panelBudgetOutput.Controls.Add(this.dw_budget_output);
            this.panelBudgetOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBudgetOutput.Location = new System.Drawing.Point(755, 80);
            this.panelBudgetOutput.Name = "panelBudgetOutput";
            this.panelBudgetOutput.Size = new System.Drawing.Size(535, 497);
            this.panelBudgetOutput.TabIndex = 2;
            // 
            // dw_budget_output
            // 
            this.dw_budget_output.DataWindowObject = "dw_budget_input";
            this.dw_budget_output.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_budget_output.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_budget_output.Icon")));
            this.dw_budget_output.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.dw_budget_output.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_budget_output.Location = new System.Drawing.Point(0, 0);
            this.dw_budget_output.Name = "dw_budget_output";
            this.dw_budget_output.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_budget_output.Size = new System.Drawing.Size(535, 497);
            this.dw_budget_output.TabIndex = 3;
            this.dw_budget_output.Text = "dataWindowControl1";
            this.dw_budget_output.EditChanged += new Sybase.DataWindow.EditChangedEventHandler(this.dw_budget_output_EditChanged);
            this.dw_budget_output.ItemFocusChanged += new Sybase.DataWindow.ItemFocusChangedEventHandler(this.dw_budget_output_ItemFocusChanged);
            this.dw_budget_output.Click += new System.EventHandler(this.dw_budget_output_Click);
            this.dw_budget_output.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_budget_output_MouseUp);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.Filter = "엑셀 파일|*.xls";
            // 
            // FormBudget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1290, 577);
            this.Controls.Add(this.panelBudgetOutput);
            this.Controls.Add(this.panelBudgetIncome);
            this.Controls.Add(this.panelTop);
            this.Name = "FormBudget";
            this.Text = "예산서";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelCopy.ResumeLayout(false);
            this.panelCopy.PerformLayout();
            this.groupBoxBudgetGuide.ResumeLayout(false);
            this.groupBoxBudgetGuide.PerformLayout();
            this.panelBudgetIncome.ResumeLayout(false);
            this.panelBudgetOutput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelBudgetIncome;
        private System.Windows.Forms.Panel panelBudgetOutput;
        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonAddRow;
        private System.Windows.Forms.Button buttonDeleteRow;
        private System.Windows.Forms.Button buttonSaveExcelForW4C;
        private System.Windows.Forms.ComboBox comboBoxBudgetStep;
        private System.Windows.Forms.ComboBox comboBoxBudgetType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxBusinessName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Sybase.DataWindow.DataWindowControl dw_budget_income;
        private Sybase.DataWindow.DataWindowControl dw_budget_output;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.ComboBox comboBoxBusinessName_code;
        private System.Windows.Forms.Button buttonDeleteBudget;
        private System.Windows.Forms.Button buttonCopyBudget;
        private System.Windows.Forms.Label label_budget_output_total;
        private System.Windows.Forms.Label label_budget_income_total;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBoxBudgetGuide;
        private System.Windows.Forms.Panel panelCopy;
        private System.Windows.Forms.ComboBox comboBoxCopyYear;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonCopyCancel;
        private System.Windows.Forms.Button buttonCopyOK;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxCopyBudgetStep;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
