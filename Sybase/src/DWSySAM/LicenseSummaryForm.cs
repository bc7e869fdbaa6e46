/*
 * Shows the collected licence settings in a property grid and ends the wizard on Finish.
 */
using System;
using System.Windows.Forms;

namespace Sybase.DWSySAM
{
    /// <summary>
    /// Last step: shows the choices (CommonProperties); Back returns to the file or server
    /// step, Finish closes the wizard.
    /// </summary>
    public class LicenseSummaryForm : LicenseBaseForm
    {
        public LicenseSummaryForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            CommonProperties properties = new CommonProperties();
            if (DWSySAM.licenseType != 1)
                properties.LicenseMode = "License Server " + DWSySAM.licensePort + "@" + DWSySAM.licenseServer;
            this.summaryPG = new PropertyGrid();
            this.SuspendLayout();
            this.backButton.Click += new EventHandler(this.backButton_Click);
            this.nextButton.Text = "Finish";
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            this.summaryPG.Location = new System.Drawing.Point(152, 12);
            this.summaryPG.Name = "summaryPG";
            this.summaryPG.Size = new System.Drawing.Size(343, 265);
            this.summaryPG.ToolbarVisible = false;
            this.summaryPG.SelectedObject = properties;
            this.Controls.Add(this.summaryPG);
            this.Name = "LicenseSummaryForm";
            this.ResumeLayout(false);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            // Reopens the file or server form chosen in the first step; this summary stays hidden,
            // and a new one is made on the next Next.
            DWSySAM.fileServerForm.Show();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private PropertyGrid summaryPG;
    }
}
