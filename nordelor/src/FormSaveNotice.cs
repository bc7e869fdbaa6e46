/*
 * Shows a small borderless message form that closes itself after a few timer ticks. The
 * constructor sets the text, background color and width and starts the timer. The Load handler
 * then places the form, and each Tick counts toward closing it. Alert messages get a reddish
 * background and stay up two ticks longer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace nordelor
{
    public partial class FormSaveNotice : Form
    {
        /// <summary>
        /// Counts ticks from the timer started in the constructor; it is never reset.
        /// </summary>
        int timeCount = 0;
        bool isCenter = false;
        bool isAlert = false;
        public FormSaveNotice(String message, bool isCenter = false, bool isAlert = false, int formWidth = 278)
        {
            InitializeComponent();
            this.isCenter = isCenter;
            this.isAlert = isAlert;
            label1.Text = message;
            if (isAlert)
            {
                this.label1.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            }
            else
            {
                this.label1.BackColor = System.Drawing.Color.FromArgb(23, 118, 162);
            }
            // Height is fixed at 48 and only the width comes from the caller.
            this.Size = new System.Drawing.Size(formWidth,48);
            this.timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timeCount++;
            if (this.isAlert)
            {
                // Alerts close on the seventh tick, when the count reaches 7.
                if (timeCount > 6)
                {
                    this.timer1.Stop();
                    this.Close();
                }
            }
            else
            {
                // Other messages close on the fifth tick.
                if (timeCount > 4)
                {
                    this.timer1.Stop();
                    this.Close();
                }
            }
            
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void FormSaveNotice_Load(object sender, EventArgs e)
        {
            if (this.isCenter)
            {
                // For example, a 1920-wide working area and a 278-wide form give x = 960 - 139 =
                // 821.
                this.SetDesktopLocation(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width/2 - this.Size.Width/2, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Size.Height / 2);
            }
            else
            {
                // The form's top-left corner is placed at the mouse pointer.
                this.SetDesktopLocation(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            }
        }
    }
}
