/*
 * Shows a modal box with three buttons. Show fills in the caption, the message and the button
 * texts, then sets the height to the message's wrapped height at the fixed width plus the button
 * panel and a 20-pixel margin. The returned DialogResult comes from the pressed button's
 * DialogResult, and the box is disposed once it closes. The private constructor leaves Show as the
 * only way to open one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// Message box with three buttons of the caller's own text. They answer Yes, No and Cancel from
    /// left to right; Enter presses the first, Esc and the close box answer Cancel.
    /// </summary>
    public class MessageBoxEx : Form
    {
        private IContainer components = null;
        private Label labelText;
        private Panel panelButtons;
        private Button buttonYes;
        private Button buttonNo;
        private Button buttonCancel;

        private MessageBoxEx()
        {
            InitializeComponent();
        }

        public static DialogResult Show(string text, string caption, string btnYes, string btnNo, string btnCancel)
        {
            using (MessageBoxEx box = new MessageBoxEx())
            {
                box.Text = caption;
                box.labelText.Text = text;
                box.buttonYes.Text = btnYes;
                box.buttonNo.Text = btnNo;
                box.buttonCancel.Text = btnCancel;
                // Asking for height 0 lets the label wrap at the form width and report the height
                // it needs.
                box.ClientSize = new Size(box.ClientSize.Width, box.labelText.GetPreferredSize(new Size(box.ClientSize.Width, 0)).Height + box.panelButtons.Height + 20);
                return box.ShowDialog();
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
            this.labelText = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelText.Name = "labelText";
            this.labelText.Padding = new System.Windows.Forms.Padding(20, 20, 20, 0);
            this.labelText.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.SystemColors.Control;
            this.panelButtons.Controls.Add(this.buttonYes);
            this.panelButtons.Controls.Add(this.buttonNo);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(420, 45);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Location = new System.Drawing.Point(84, 10);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(100, 25);
            this.buttonYes.TabIndex = 0;
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Location = new System.Drawing.Point(196, 10);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(100, 25);
            this.buttonNo.TabIndex = 1;
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(308, 10);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // MessageBoxEx
            // 
            this.AcceptButton = this.buttonYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(420, 160);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
