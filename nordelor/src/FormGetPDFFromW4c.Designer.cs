namespace nordelor
{
    partial class FormGetPDFFromW4c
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGetPDFFromW4c));
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.buttonUploadDatas = new System.Windows.Forms.Button();
            this.comboBoxMonth = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonJoinBankdaK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.FormattingEnabled = true;
            this.comboBoxYear.Location = new System.Drawing.Point(418, 21);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(95, 20);
            this.comboBoxYear.TabIndex = 3;
            // 
            // buttonUploadDatas
            // 
            this.buttonUploadDatas.Location = new System.Drawing.Point(618, 19);
            this.buttonUploadDatas.Name = "buttonUploadDatas";
            this.buttonUploadDatas.Size = new System.Drawing.Size(118, 23);
            this.buttonUploadDatas.TabIndex = 4;
            this.buttonUploadDatas.Text = "일괄 출력";
            this.buttonUploadDatas.UseVisualStyleBackColor = true;
            this.buttonUploadDatas.Click += new System.EventHandler(this.buttonUploadDatas_Click);
            // 
            // comboBoxMonth
            // 
            this.comboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMonth.FormattingEnabled = true;
            this.comboBoxMonth.Items.AddRange(new object[] {
            "1 월",
            "2 월",
            "3 월",
            "4 월",
            "5 월",
            "6 월",
            "7 월",
            "8 월",
            "9 월",
            "10 월",
            "11 월",
            "12 월"});
            this.comboBoxMonth.Location = new System.Drawing.Point(517, 21);
            this.comboBoxMonth.Name = "comboBoxMonth";
            this.comboBoxMonth.Size = new System.Drawing.Size(95, 20);
            this.comboBoxMonth.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonJoinBankdaK);
            this.panel1.Controls.Add(this.buttonRefresh);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBoxYear);
            this.panel1.Controls.Add(this.comboBoxMonth);
            this.panel1.Controls.Add(this.buttonUploadDatas);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1182, 60);
            this.panel1.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dw_list);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1182, 390);
            this.panel2.TabIndex = 7;
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_cashmanager";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(1182, 390);
            this.dw_list.TabIndex = 3;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.ButtonClicked += new Sybase.DataWindow.ButtonClickedEventHandler(this.dw_list_ButtonClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "일괄 출력 PDF 목록";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(146, 21);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(92, 23);
            this.buttonRefresh.TabIndex = 7;
            this.buttonRefresh.Text = "새로 고침";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonJoinBankdaK
            // 
            this.buttonJoinBankdaK.Location = new System.Drawing.Point(1052, 19);
            this.buttonJoinBankdaK.Name = "buttonJoinBankdaK";
            this.buttonJoinBankdaK.Size = new System.Drawing.Size(118, 23);
            this.buttonJoinBankdaK.TabIndex = 8;
            this.buttonJoinBankdaK.Text = "뱅크다K 가입";
            this.buttonJoinBankdaK.UseVisualStyleBackColor = true;
            this.buttonJoinBankdaK.Click += new System.EventHandler(this.buttonJoinBankdaK_Click);
            // 
            // FormGetPDFFromW4c
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1182, 450);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FormGetPDFFromW4c";
            this.Text = "W4C 일괄 출력";
            this.Activated += new System.EventHandler(this.FormGetPDFFromW4c_Activated);
            this.Load += new System.EventHandler(this.FormGetPDFFromW4c_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.Button buttonUploadDatas;
        private System.Windows.Forms.ComboBox comboBoxMonth;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonJoinBankdaK;
    }
}
