/*
 * A fixed tip dialog whose label explains setting up the pay item titles, uploading a pay Excel
 * file matched on employee codes, and exporting a month's pay sheet to Excel; one button closes
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// Tip dialog of the pay ledger ("팁" button): how pay data moves in from a pay Excel file and
    /// out to 희망이음.
    /// </summary>
    public class FormAboutTransferPay : Form
    {
        private IContainer components = null;
        private Label label1;
        private Button buttonClose;

        public FormAboutTransferPay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Esc also lands here, because the form's CancelButton is this button.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(460, 170);
            this.label1.TabIndex = 0;
            this.label1.Text = "1. [급여 양식 설정]에서 연도별 지급/공제 항목명과 갯수를 설정합니다.\r\n\r\n" +
    "2. [급여 엑셀 업로드] : 급여 대장 엑셀 파일의 직원번호가 직원 정보의 엑셀 코드와 같은 직원의 급여가 " +
    "새 행으로 추가되고 저장됩니다. 지급/공제 금액은 항목명이 같은 칸에 입력됩니다.\r\n\r\n" +
    "3. [희망이음 급여 엑셀 다운로드] : 선택한 월의 급여 대장을 희망이음 양식의 엑셀 파일로 만듭니다. " +
    "희망이음 - 회계/세무 - 장기요양 - 장기요양급여대장에서 업로드해주십시오.";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(405, 200);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 30);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "닫기";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormAboutTransferPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(500, 245);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAboutTransferPay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "급여 대장 팁";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
