/*
 * Asks whether the licence comes from a local file or a server, stores the answer in
 * DWSySAM.licenseType and hands off to the matching step. The file and server forms are created on
 * first use and kept, so going Back and choosing the same mode again shows the same form with what
 * was typed before.
 */
using System;
using System.Windows.Forms;

namespace Sybase.DWSySAM
{
    /// <summary>
    /// First step: choose a local licence file (licenseType 1) or a licence server (2).
    /// The chosen next step is kept in DWSySAM.fileServerForm, so the summary can go Back to it.
    /// </summary>
    public class LicenseModeForm : LicenseBaseForm
    {
        private LicenseFileForm fileForm = null;
        private LicenseServerForm serverForm = null;

        public LicenseModeForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.headerTB = new TextBox();
            this.localRB = new RadioButton();
            this.serverRB = new RadioButton();
            this.SuspendLayout();
            this.backButton.Enabled = false;
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            this.headerTB.BorderStyle = BorderStyle.None;
            this.headerTB.Location = new System.Drawing.Point(152, 12);
            this.headerTB.Multiline = true;
            this.headerTB.ReadOnly = true;
            this.headerTB.Size = new System.Drawing.Size(343, 32);
            this.headerTB.Text = "Choose how the DataWindow .NET 2.5 license is obtained:";
            this.localRB.Location = new System.Drawing.Point(152, 60);
            this.localRB.Name = "localRB";
            this.localRB.Size = new System.Drawing.Size(343, 20);
            this.localRB.Text = "Local license file";
            this.localRB.Checked = DWSySAM.licenseType == 1;
            this.serverRB.Location = new System.Drawing.Point(152, 86);
            this.serverRB.Name = "serverRB";
            this.serverRB.Size = new System.Drawing.Size(343, 20);
            this.serverRB.Text = "License server";
            this.serverRB.Checked = DWSySAM.licenseType != 1;
            this.Controls.Add(this.headerTB);
            this.Controls.Add(this.localRB);
            this.Controls.Add(this.serverRB);
            this.Name = "LicenseModeForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            DWSySAM.licenseType = localRB.Checked ? 1 : 2;
            if (DWSySAM.licenseType == 1)
                DWSySAM.fileServerForm = fileForm = (fileForm ?? new LicenseFileForm());
            else
                DWSySAM.fileServerForm = serverForm = (serverForm ?? new LicenseServerForm());
            // Hidden, not closed: closing any step closes every step and would end the wizard.
            this.Visible = false;
            DWSySAM.fileServerForm.Show();
        }

        private TextBox headerTB;
        private RadioButton localRB;
        private RadioButton serverRB;
    }
}
