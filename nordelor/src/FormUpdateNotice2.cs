/*
 * A borderless notice form fixed at 199 by 42 and centered on screen, showing a background image
 * and using App.ico from beside the executable as its icon when that file exists.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace nordelor
{
    public partial class FormUpdateNotice2 : Form
    {
        public FormUpdateNotice2()
        {
            InitializeComponent();

            // Set Application Icon
            string strIconName = Application.StartupPath + "\\App.ico";
            if (File.Exists(strIconName))
            {
                this.Icon = new System.Drawing.Icon(strIconName);
            }

        }
    }
}
