using System;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Sybase.DWSySAM
{
    /// <summary>
    /// Class with DW Specific properties and functionalities that are required for SySAM2.
    /// </summary>
    public class DWSySAM
    {
        public DWSySAM() { }

        /// <summary>
        /// Stores the host ID, reads the install folder, then opens the first wizard step.
        /// </summary>
        public DWSySAM(string strHostID)
        {
            hostID = strHostID;
            setInstalledLocation();

            // Kept in the static modeForm so that later steps can go Back to it.
            modeForm = new LicenseModeForm();
            modeForm.Show();
        }

        /// <summary>
        /// Get the DW.NET Installed Location from Registry Settings.
        /// </summary>
        private static void setInstalledLocation()
        {
            // Reads the 64-bit or 32-bit view as the process runs; a missing key leaves the
            // install location empty.
            RegistryKey dwnetRegKey = Registry.LocalMachine.OpenSubKey(
                @"Software\" + "Sybase" + @"\DataWindow .NET\2.5");
            if (dwnetRegKey != null)
            {
                dwNetInstalledLocation = (String)dwnetRegKey.GetValue("Location");
                dwnetRegKey.Close();
            }
            // Set whether or not the registry key was found, marking that setup has run.
            dwSySAMInstance = 1;
        }
        /* Properties               */

        public static Form modeForm = null;
        public static Form fileServerForm = null;
        public static int licenseType = 1;
        public static string dwNetInstalledLocation = "";
        public static string licenseServer = "";
        /// <summary>
        /// Default port used until a server port is entered.
        /// </summary>
        public static string licensePort = "27000";
        public static string hostID = "";
        public static string localLicenseText = "";
        public static int dwSySAMInstance = 0;
    }


    /// <summary>
    /// Class to hold common properties related to the Local License.
    /// </summary>
    public class CommonProperties
    {
        /// <summary>
        /// Field initialisers copy the static values when each instance is built, so later changes
        /// to hostID are not reflected.
        /// </summary>
        private string localHostId = DWSySAM.hostID;

        [System.ComponentModel.DisplayName("Local Host ID")]
        public string LocalHostId
        {
            get { return localHostId; }
            set { localHostId = value; }
        }

        private string localComputerName = Dns.GetHostName();

        [System.ComponentModel.DisplayName("Local Computer Name")]
        public string LocalComputerName
        {
            get { return localComputerName; }
            set { localComputerName = value; }
        }

        private string licenseMode = "Local File";

        [System.ComponentModel.DisplayName("License Mode")]
        public string LicenseMode
        {
            get { return licenseMode; }
            set { licenseMode = value; }
        }

        private string desiredEdition = "DataWindow .NET";

        [System.ComponentModel.DisplayName("Desired Edition")]
        public string DesiredEdition
        {
            get { return desiredEdition; }
            set { desiredEdition = value; }
        }
    }
}
