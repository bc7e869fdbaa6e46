/*
 * Dialog for editing one line of report result text: the constructor fills the text box from
 * p_memo and puts p_userName in the title. The save button stores the trimmed text in
 * reportResult, sets isSave and closes the form, after which a caller reads IsSave and
 * GetReportResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace nordelor
{
    public class FormEditReportResult : Form
    {
        private bool ib_save;
        private bool isDataChanged;
        private IContainer components;

        int ii_money = 0;

        System.Data.OleDb.OleDbConnection oleDbConnection1;
        System.Data.OleDb.OleDbCommand oleDbCommand1;

        private int ii_selectionIndent = 0;
        private String userID = "";
        private String userName = "";
        public String reportResult = "";

        private Button buttonSave;
        private TextBox textBoxReportResult;

        private ToolTip toolTip1;
        private ColorDialog colorDialog1;
        private ColorDialog colorDialog2;
        private FontDialog fontDialog1;
        private Label label1;
        private Label label2;

        /// <summary>
        /// InitializeComponent has to run first because it creates the connection and text box that
        /// the following lines set.
        /// </summary>
        public FormEditReportResult(string p_userName, string p_memo)
        {
            InitializeComponent();

            string ls_appPath = Application.StartupPath;

            oleDbConnection1.ConnectionString = FormBase.dbCs;

            userName = p_userName;
            textBoxReportResult.Text = p_memo;
            this.Text = userName + " 회계 보고 결과 편집";
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public bool IsSaved()
        {
            return this.ib_save;
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();

            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.colorDialog2 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();

            this.buttonSave = new System.Windows.Forms.Button();
            this.textBoxReportResult = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 100;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(593, 18);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 78);
            this.buttonSave.TabIndex = 110;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // textBoxReportResult
            // 
            this.textBoxReportResult.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBoxReportResult.Location = new System.Drawing.Point(23, 72);
            this.textBoxReportResult.Name = "textBoxReportResult";
            this.textBoxReportResult.Size = new System.Drawing.Size(550, 21);
            this.textBoxReportResult.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(513, 12);
            this.label1.TabIndex = 112;
            this.label1.Text = "보고 결과를 편집한 경우 [편집] 표기가 추가되며 자동 등록된 보고 결과로 복원되지 않습니다.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(325, 12);
            this.label2.TabIndex = 113;
            this.label2.Text = "그리고 보고 일시는 [저장] 버튼 누른 시점으로 변경됩니다.";
            // 
            // FormEditReportResult
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(709, 115);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxReportResult);
            this.Controls.Add(this.buttonSave);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(725, 153);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(725, 153);
            this.Name = "FormEditReportResult";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "회계 보고 결과 편집";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormEditReportResult_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Surrounding spaces are dropped, so '  ok ' is stored as 'ok'; both fields are set before
        /// Close so they are ready once the form has closed.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            reportResult = textBoxReportResult.Text.Trim();
            isSave = true;
            this.Close();
        }
        private bool isLoading = false;
        private bool isSave = false;
        /// <summary>
        /// Stays false unless the save button was clicked, so closing the window another way
        /// reports no save.
        /// </summary>
        public bool IsSave()
        {
            return isSave;
        }
        public string GetReportResult()
        {
            return reportResult;
        }

        private void FormEditReportResult_Load(object sender, EventArgs e)
        {
            textBoxReportResult.Focus();
        }
    }
}
