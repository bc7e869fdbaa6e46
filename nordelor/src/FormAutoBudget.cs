/*
 * Computes one account's budget from an amount, a count and a number of months, and recomputes
 * both the shown total and the basis text on every edit. Count starts at 1 and months at 12, so
 * typing only the amount gives a twelve-month figure. Saving is refused until all three fields
 * parse; after the dialog closes the caller reads checkSave, then getBudget and getText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// Budget calculation for one account row of FormBudget: amount x count x months gives the
    /// budget and the calculation basis text (산출 근거). The caller writes getBudget into the
    /// row's budget and getText into its budget_proof when checkSave is true.
    /// </summary>
    public class FormAutoBudget : Form
    {
        private IContainer components = null;
        private Label labelAccount;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label labelBudget;
        private TextBox textBoxMoney;
        private TextBox textBoxCount;
        private TextBox textBoxMonth;
        private TextBox textBoxProof;
        private Button buttonSave;

        /// <summary>
        /// Set only by a successful save; closing the dialog any other way leaves it false, so the
        /// caller ignores the values.
        /// </summary>
        private bool ib_save = false;
        /// <summary>
        /// -1 until the three inputs make a whole calculation, so a budget of 0 is never saved by
        /// accident over the row's amount.
        /// </summary>
        private double id_budget = -1;
        /// <summary>
        /// Passed by both callers as true and 1; kept as given.
        /// </summary>
        private bool ib_option;
        private int ii_option;

        public FormAutoBudget(string as_dcode, string as_dcodetext, string as_proofText, bool ab_option, int ai_option, int ai_year)
        {
            InitializeComponent();

            ib_option = ab_option;
            ii_option = ai_option;

            this.Text = ai_year + " 년 예산 산출";
            labelAccount.Text = "[" + as_dcode + "] " + as_dcodetext;
            // Keeps the row's existing basis text until an edit makes all three inputs parse,
            // which overwrites it.
            textBoxProof.Text = as_proofText;
        }

        public bool checkSave()
        {
            return ib_save;
        }

        public double getBudget()
        {
            return id_budget;
        }

        public string getText()
        {
            return textBoxProof.Text.Trim();
        }

        private void textBoxCalc_TextChanged(object sender, EventArgs e)
        {
            double ld_money, ld_count, ld_month;

            // Commas are stripped only from the amount, so 1,500 parses as 1500; count and months
            // must be plain numbers.
            if (double.TryParse(textBoxMoney.Text.Replace(",", ""), out ld_money)
                && double.TryParse(textBoxCount.Text, out ld_count)
                && double.TryParse(textBoxMonth.Text, out ld_month))
            {
                // Example: 150,000 × 2 × 12 gives 3,600,000; fractions are floored, so 1000.5 × 1
                // × 3 gives 3001. A negative result is treated like unparsable input by the label
                // and the save check.
                id_budget = Math.Floor(ld_money * ld_count * ld_month);
                textBoxProof.Text = string.Format("{0:#,##0}원 × {1} × {2}개월", ld_money, ld_count, ld_month);
            }
            else
            {
                id_budget = -1;
            }
            labelBudget.Text = id_budget < 0 ? "" : string.Format("{0:#,##0} 원", id_budget);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (id_budget < 0)
            {
                MessageBox.Show("금액, 수량, 개월 수를 숫자로 입력해주십시오.", FormBase.brandTitle);
                return;
            }

            ib_save = true;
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
            this.labelAccount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelBudget = new System.Windows.Forms.Label();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.textBoxCount = new System.Windows.Forms.TextBox();
            this.textBoxMonth = new System.Windows.Forms.TextBox();
            this.textBoxProof = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelAccount
            // 
            this.labelAccount.AutoSize = true;
            this.labelAccount.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold);
            this.labelAccount.Location = new System.Drawing.Point(20, 18);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new System.Drawing.Size(0, 12);
            this.labelAccount.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "금액";
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(20, 68);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(120, 21);
            this.textBoxMoney.TabIndex = 2;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxCalc_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "× 수량";
            // 
            // textBoxCount
            // 
            this.textBoxCount.Location = new System.Drawing.Point(160, 68);
            this.textBoxCount.Name = "textBoxCount";
            this.textBoxCount.Size = new System.Drawing.Size(60, 21);
            this.textBoxCount.TabIndex = 4;
            this.textBoxCount.Text = "1";
            this.textBoxCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxCount.TextChanged += new System.EventHandler(this.textBoxCalc_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(240, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "× 개월 수";
            // 
            // textBoxMonth
            // 
            this.textBoxMonth.Location = new System.Drawing.Point(240, 68);
            this.textBoxMonth.Name = "textBoxMonth";
            this.textBoxMonth.Size = new System.Drawing.Size(60, 21);
            this.textBoxMonth.TabIndex = 6;
            this.textBoxMonth.Text = "12";
            this.textBoxMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMonth.TextChanged += new System.EventHandler(this.textBoxCalc_TextChanged);
            // 
            // labelBudget
            // 
            this.labelBudget.Location = new System.Drawing.Point(310, 71);
            this.labelBudget.Name = "labelBudget";
            this.labelBudget.Size = new System.Drawing.Size(150, 12);
            this.labelBudget.TabIndex = 7;
            this.labelBudget.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "산출 근거";
            // 
            // textBoxProof
            // 
            this.textBoxProof.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBoxProof.Location = new System.Drawing.Point(20, 122);
            this.textBoxProof.Name = "textBoxProof";
            this.textBoxProof.Size = new System.Drawing.Size(440, 21);
            this.textBoxProof.TabIndex = 9;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(385, 158);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 30);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "적용";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FormAutoBudget
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 205);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxProof);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelBudget);
            this.Controls.Add(this.textBoxMonth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxMoney);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelAccount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAutoBudget";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "예산 산출";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
