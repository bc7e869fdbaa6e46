namespace nordelor
{
    partial class FormBankdaUploadHistory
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUploadHistory));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(486, 0);
            this.panel1.TabIndex = 0;
            // 
            // dw_list
            // 
            this.dw_list.DataWindowObject = "dw_upload_history";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 0);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(486, 628);
            this.dw_list.TabIndex = 4;
            this.dw_list.Text = "dataWindowControl1";
            // 
            // FormBankdaUploadHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 628);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panel1);
            this.Name = "FormUploadHistory";
            this.ShowInTaskbar = false;
            this.Text = "W4C 업로드 히스토리";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormBankdaUploadHistory_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private Sybase.DataWindow.DataWindowControl dw_list;
    }
}
