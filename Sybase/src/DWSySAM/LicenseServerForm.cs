/*
 * Collects the licence server name and port, starting from DWSySAM's stored values, and writes
 * them back only when Next is pressed.
 */
using System;
using System.Windows.Forms;

namespace Sybase.DWSySAM
{
    /// <summary>
    /// Server step: the licence server's name and port (DWSySAM.licenseServer / licensePort).
    /// </summary>
    public class LicenseServerForm : LicenseBaseForm
    {
        public LicenseServerForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.serverTB = new TextBox();
            this.portTB = new TextBox();
            this.SuspendLayout();
            this.backButton.Click += new EventHandler(this.backButton_Click);
            this.nextButton.Click += new EventHandler(this.nextButton_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(152, 27);
            this.label1.Text = "Server Name:";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(152, 58);
            this.label2.Text = "Port:";
            this.serverTB.Location = new System.Drawing.Point(240, 24);
            this.serverTB.Name = "serverTB";
            this.serverTB.Size = new System.Drawing.Size(255, 20);
            this.serverTB.Text = DWSySAM.licenseServer;
            this.portTB.Location = new System.Drawing.Point(240, 55);
            this.portTB.Name = "portTB";
            this.portTB.Size = new System.Drawing.Size(255, 20);
            this.portTB.Text = DWSySAM.licensePort;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.serverTB);
            this.Controls.Add(this.portTB);
            this.Name = "LicenseServerForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the wizard alive, since closing any step closes
            // them all.
            this.Visible = false;
            DWSySAM.modeForm.Show();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            DWSySAM.licenseServer = serverTB.Text;
            DWSySAM.licensePort = portTB.Text;
            this.Visible = false;
            // A new summary is built each time, so it shows the values just stored.
            Form licSummaryForm = new LicenseSummaryForm();
            licSummaryForm.Show();
        }

        private Label label1;
        private Label label2;
        private TextBox serverTB;
        private TextBox portTB;
    }
}
