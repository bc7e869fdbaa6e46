/*
 * A caller builds the form with a yyyyMMdd string, shows it modally, then reads IsClicked and
 * GetSelectedDate. The two private fields are the only state handed back, and only the date
 * handler sets the flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// Modal date picker. It opens on the given yyyyMMdd date (today when the text is no such
    /// date) and closes as soon as a day is clicked; IsClicked tells a pick from a plain close.
    /// </summary>
    public class FormCalendar : Form
    {
        private IContainer components = null;
        private MonthCalendar monthCalendar1;

        private bool ib_clicked = false;
        private DateTime idt_selected;

        public FormCalendar(string as_date)
        {
            InitializeComponent();

            // TryParseExact with the invariant culture accepts only eight digits that form a real
            // date, so text such as "yyyy0230" or a dashed date falls back to today.
            if (!DateTime.TryParseExact(as_date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out idt_selected))
            {
                idt_selected = DateTime.Today;
            }
            monthCalendar1.SetDate(idt_selected);
        }

        public bool IsClicked()
        {
            return ib_clicked;
        }

        public DateTime GetSelectedDate()
        {
            return idt_selected;
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // MaxSelectionCount is 1, so e.Start is the single picked day. Both fields are set
            // before Close, so the caller finds them once ShowDialog returns.
            idt_selected = e.Start;
            ib_clicked = true;
            this.Close();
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
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(9, 9);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            // 
            // FormCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(245, 180);
            this.Controls.Add(this.monthCalendar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalendar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "날짜 선택";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
