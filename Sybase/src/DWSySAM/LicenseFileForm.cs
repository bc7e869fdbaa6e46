/*
 * Lets the user load or paste a license text, checks it and hands it on through the static fields
 * of DWSySAM. It expects the DWSySAM(string) constructor to have run first, since it reads hostID,
 * dwNetInstalledLocation and modeForm from there. Back hides this form and shows the shared mode
 * form again. Next stores the text in DWSySAM.localLicenseText and opens a new LicenseSummaryForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;

// .NET File I/O classes
using System.IO;
using System.Text;

namespace Sybase.DWSySAM
{
    public partial class LicenseFileForm : LicenseBaseForm
    {

        /// <summary>
        /// Error texts shown in message boxes when Next rejects the license text.
        /// </summary>
        private string emptyLicense = "License cannot be Empty.";
        private string validLicense = "Please select a valid DataWindow.NET 2.5 License.";
        private string validUpdateLicense = "Please select a valid DataWindow.NET 2.5 Update License.";
        private string moreLicenseInfo = "";

        public LicenseFileForm()
        {
            InitializeComponent();         
        }

        private void LicenseFileForm_Load(object sender, EventArgs e)
        {
            headerTB.Text = "To continue, you must provide a valid license key." +
                            "To load a license key from a .lic file, click the Load button:";
            // Comes from the static hostID, which stays empty unless DWSySAM was built with a host
            // ID.
            hostIDTB.Text = DWSySAM.hostID;
            computerNameTB.Text = Dns.GetHostName().ToUpper();
            
        }
        
        private void backButton_Click(object sender, EventArgs e)
        {
            // Return to Mode Selection Form
            this.Visible = false;
            DWSySAM.modeForm.Show();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            if (licenseInfoTB.Text.Equals(string.Empty))
            {
                MessageBox.Show(emptyLicense, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The only content check is a case-sensitive search for this marker anywhere in the
            // text, so a lower-case "package dw_net" is rejected.
            if (licenseInfoTB.Text.IndexOf("PACKAGE DW_NET") == -1)
            {
                MessageBox.Show(validLicense, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Go to next form
            DWSySAM.localLicenseText = licenseInfoTB.Text;

            this.Visible = false;
            Form licSummaryForm = new LicenseSummaryForm();
            licSummaryForm.Show();
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            FileStream filestream;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = DWSySAM.dwNetInstalledLocation;
            openFileDialog.Filter = "lic files (*.lic)|*.lic";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if ((filestream = (FileStream)openFileDialog.OpenFile()) != null)
                {
                    // Lines are read one at a time and rejoined with Environment.NewLine, so every
                    // line ending becomes the platform one and the text ends with a trailing
                    // newline. Loaded text is added after whatever the box already holds.
                    using (StreamReader sr = new StreamReader(filestream, Encoding.UTF8))
                    {
                        while (sr.Peek() >= 0)
                        {
                            licenseInfoTB.Text += sr.ReadLine();
                            licenseInfoTB.Text += Environment.NewLine;
                        }
                    }
                }
                // Stored as soon as the file is read, but Next still stores the box text again
                // after its checks pass.
                DWSySAM.localLicenseText = licenseInfoTB.Text;
                filestream.Close();
            }
        }
    
        /*Show Informative Message*/
        private void moreInfoButton_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder("If you have not already recieved a license key file(.lic),");
            sb.Append("then you can obtain it from the Sybase download site,");
            sb.Append(Environment.NewLine);
            sb.Append("and copy it into the license key field below.");
            sb.Append(Environment.NewLine);
            sb.Append("For further information about how to obtain your license key, refer to your purchase documentation,");
            sb.Append(Environment.NewLine);
            sb.Append("or contact your local Sybase representative.");
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            sb.Append("You will need to provide a host ID and computer name for downloading th license key file");
            MessageBox.Show(sb.ToString(), "Local License File - More Information");
        }
    }
}
