using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// Progress window shown modelessly while the caller works on the UI thread. The caller sets
    /// the number of steps, calls stepNext once per step and closes it. Without SetTotalStep the
    /// bar has 100 steps.
    /// </summary>
    public class FormLoading : Form
    {
        private IContainer components = null;
        private Label label1;
        private ProgressBar progressBar1;

        public FormLoading()
        {
            InitializeComponent();
        }

        public void SetTotalStep(int ai_totalStep)
        {
            progressBar1.Maximum = ai_totalStep;
            progressBar1.Value = 0;
        }

        /// <summary>
        /// The caller never returns to the message loop between steps, so the window is painted
        /// here. Steps past the total leave the bar full.
        /// </summary>
        public void stepNext()
        {
            progressBar1.PerformStep();
            this.Refresh();
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value)
            {
                this.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "처리 중입니다. 잠시만 기다려주십시오.";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(20, 42);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(320, 20);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 1;
            // 
            // FormLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 80);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormLoading";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "처리 중";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
