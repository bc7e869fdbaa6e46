/*
 * A borderless, topmost, fixed-size panel with a single docked label that carries a fixed two-line
 * message. It takes no input and has no public members beyond the constructor, so a caller only
 * shows and closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// "Please wait" note shown modelessly while FormPayList writes the Excel file on the UI thread;
    /// the caller closes it when done.
    /// </summary>
    public class FormLoadingGuideText : Form
    {
        private IContainer components = null;
        private Label label1;

        public FormLoadingGuideText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller works without returning to the message loop, so the text is painted as soon
        /// as the window shows.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            // Refresh comes after the base call because the window has to be visible before
            // anything can be painted.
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
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "엑셀 파일을 생성하고 있습니다.\r\n잠시만 기다려주십시오.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormLoadingGuideText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 70);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormLoadingGuideText";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormLoadingGuideText";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
