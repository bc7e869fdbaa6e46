using System;
using System.Collections;
using System.Windows.Forms;

namespace Sybase.DWSySAM
{
    /// <summary>
    /// Base of every wizard step: the Back, Next and Cancel buttons in the bottom row, the
    /// left column (x below 149) is left blank for the banner. Steps hide themselves when they
    /// move on; Cancel, Finish or closing any step closes every step, which ends the wizard.
    /// </summary>
    public class LicenseBaseForm : Form
    {
        protected Button backButton;
        protected Button nextButton;
        protected Button cancelButton;
        private static bool ending = false;

        public LicenseBaseForm()
        {
            this.backButton = new Button();
            this.nextButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.backButton.Location = new System.Drawing.Point(258, 300);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 0;
            this.backButton.Text = "< Back";
            this.nextButton.Location = new System.Drawing.Point(339, 300);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 1;
            this.nextButton.Text = "Next >";
            this.cancelButton.Location = new System.Drawing.Point(420, 300);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.ClientSize = new System.Drawing.Size(503, 335);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Text = "DataWindow License";
            this.FormClosed += new FormClosedEventHandler(this.LicenseBaseForm_FormClosed);
            this.ResumeLayout(false);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes the other steps, shown or hidden, once one of them is closed.
        /// </summary>
        private void LicenseBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (ending) return;
            ending = true;
            foreach (Form form in new ArrayList(Application.OpenForms))
                if (form is LicenseBaseForm && form != this) form.Close();
            ending = false;
        }
    }
}
