using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sybase.DataWindow;
using System.Diagnostics;

namespace nordelor
{
    public partial class FormCheckBankData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCheckBankData));
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panelMainMenu = new System.Windows.Forms.Panel();
            this.checkBoxMergeRemain = new System.Windows.Forms.CheckBox();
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
            this.comboBoxBankAccountTitle = new System.Windows.Forms.ComboBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.comboBoxBankAccountNumber = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.panelMainMenu.SuspendLayout();
            this.panelBatch.SuspendLayout();
            this.SuspendLayout();

            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_banktonote_mini";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = @"D:\Project\요양원 장부\Code\nordelor\nordelor\nordelor\bin\x86\Debug\nordelor.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 42);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Vertical;
            this.dw_list.Size = new System.Drawing.Size(955, 520);
            this.dw_list.TabIndex = 29;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ItemChanged += new Sybase.DataWindow.ItemChangedEventHandler(this.dw_list_ItemChanged);
            this.dw_list.ButtonClicked += new Sybase.DataWindow.ButtonClickedEventHandler(this.dw_list_ButtonClicked);
            // 
            // panelMainMenu
            // 
            this.panelMainMenu.Controls.Add(this.buttonDelete);
            this.panelMainMenu.Controls.Add(this.buttonSave);
            this.panelMainMenu.Controls.Add(this.buttonAdd);
            this.panelMainMenu.Controls.Add(this.checkBoxMergeRemain);
            this.panelMainMenu.Controls.Add(this.panelBatch);
            this.panelMainMenu.Controls.Add(this.comboBoxBankAccountTitle);
            this.panelMainMenu.Controls.Add(this.buttonSearch);
            this.panelMainMenu.Controls.Add(this.comboBoxBankAccountNumber);
            this.panelMainMenu.Controls.Add(this.label1);
            this.panelMainMenu.Controls.Add(this.dateTimePickerTo);
            this.panelMainMenu.Controls.Add(this.dateTimePickerFrom);
            this.panelMainMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMainMenu.Name = "panelMainMenu";
            this.panelMainMenu.Size = new System.Drawing.Size(955, 42);
            this.panelMainMenu.TabIndex = 30;
            // 
            // checkBoxMergeRemain
            // 
            this.checkBoxMergeRemain.AutoSize = true;
            this.checkBoxMergeRemain.Checked = true;
            this.checkBoxMergeRemain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMergeRemain.Location = new System.Drawing.Point(431, 13);
            this.checkBoxMergeRemain.Name = "checkBoxMergeRemain";
            this.checkBoxMergeRemain.Size = new System.Drawing.Size(76, 16);
            this.checkBoxMergeRemain.TabIndex = 30;
            this.checkBoxMergeRemain.Text = "잔액 합산";
            this.checkBoxMergeRemain.UseVisualStyleBackColor = true;
            this.checkBoxMergeRemain.CheckedChanged += new System.EventHandler(this.checkBoxMergeRemain_CheckedChanged);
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
            // comboBoxBankAccountTitle
            // 
            this.comboBoxBankAccountTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankAccountTitle.FormattingEnabled = true;
            this.comboBoxBankAccountTitle.Location = new System.Drawing.Point(258, 11);
            this.comboBoxBankAccountTitle.Name = "comboBoxBankAccountTitle";
            this.comboBoxBankAccountTitle.Size = new System.Drawing.Size(168, 20);
            this.comboBoxBankAccountTitle.TabIndex = 28;
            this.comboBoxBankAccountTitle.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankAccountTitle_SelectedIndexChanged);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(513, 9);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(81, 23);
            this.buttonSearch.TabIndex = 20;
            this.buttonSearch.Text = "조회";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // comboBoxBankAccountNumber
            // 
            this.comboBoxBankAccountNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBankAccountNumber.DropDownWidth = 200;
            this.comboBoxBankAccountNumber.FormattingEnabled = true;
            this.comboBoxBankAccountNumber.Location = new System.Drawing.Point(12, 78);
            this.comboBoxBankAccountNumber.MaxDropDownItems = 20;
            this.comboBoxBankAccountNumber.Name = "comboBoxBankAccountNumber";
            this.comboBoxBankAccountNumber.Size = new System.Drawing.Size(95, 20);
            this.comboBoxBankAccountNumber.TabIndex = 17;
            this.comboBoxBankAccountNumber.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(126, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "~";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(142, 10);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerTo.TabIndex = 15;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(12, 10);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerFrom.TabIndex = 14;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(656, 9);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(81, 23);
            this.buttonAdd.TabIndex = 31;
            this.buttonAdd.Text = "추가";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAddNew_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(816, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(81, 23);
            this.buttonSave.TabIndex = 32;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(736, 9);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(81, 23);
            this.buttonDelete.TabIndex = 33;
            this.buttonDelete.Text = "삭제";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // FormCheckBankData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(955, 562);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panelMainMenu);
            this.Name = "FormCheckBankData";
            this.ShowInTaskbar = false;
            this.Text = "은행 거래 확인";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormCheckBankData_Load);
            this.panelMainMenu.ResumeLayout(false);
            this.panelMainMenu.PerformLayout();
            this.panelBatch.ResumeLayout(false);
            this.panelBatch.PerformLayout();
            this.ResumeLayout(false);

        }
        private DataWindowControl dw_list;
        private Panel panelMainMenu;
        private Panel panelBatch;
        private ComboBox comboBoxBatchMoneyFrom_code;
        private ComboBox comboBoxBatchBusinessName_code;
        private ComboBox comboBoxBatchDcode;
        private Button buttonCancelBatch;
        private ComboBox comboBoxBatchMoneyFrom;
        private ComboBox comboBoxBatchBusinessName;
        private ComboBox comboBoxBatchClient;
        private ComboBox comboBoxBatchOpDCodetext;
        private ComboBox comboBoxBatchDcodetext;
        private Button buttonStartBatch;
        private Label label2;
        private ComboBox comboBoxBankAccountTitle;
        private Button buttonSearch;
        private ComboBox comboBoxBankAccountNumber;
        private Label label1;
        private DateTimePicker dateTimePickerTo;
        private DateTimePicker dateTimePickerFrom;
        private CheckBox checkBoxMergeRemain;
        private Button buttonAdd;
        private Button buttonSave;
        private Button buttonDelete;
    }
}
