namespace nordelor
{
    partial class FormJoinBankdaK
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
            this.SuspendLayout();
            // 
            // FormJoinBankdaK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 570);
            this.Name = "FormJoinBankdaK";
            this.Text = "뱅크다K 가입";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormJoinBankdaK_Load);
            this.ResumeLayout(false);
        }
    }
}
