/*
 * Loads the current user's SettingTable rows into four rate boxes when the form opens, and on save
 * checks each box, then writes the trimmed texts back under the same four keys through
 * FormBase.SaveSetting. The key strings in the load and save paths must match exactly, or a saved
 * rate will not reappear when the form opens again.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// Employee-side deduction rates (%) of the facility, kept per user in SettingTable the same
    /// way FormDivideAccountingNote keeps its settings (FormBase.SaveSetting). A rate not saved
    /// yet shows empty.
    /// </summary>
    public class FormMinusSetting : Form
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox textBoxNPS;
        private TextBox textBoxHealth;
        private TextBox textBoxLongCare;
        private TextBox textBoxGoyong;
        private Button buttonSave;

        public FormMinusSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rows whose key matches none of the four rate keys are skipped. If a key appears in more
        /// than one row, the last row read fills its box.
        /// </summary>
        private void FormMinusSetting_Load(object sender, EventArgs e)
        {
            OleDbConnection conn = new OleDbConnection(FormBase.dbCs);
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(
                " select " +
                "		settingKey, settingData" +
                "	from " +
                "		nordelor_base.dbo.SettingTable " +
                " where " +
                "     userID = ?" +
                "", conn);
            // OleDb binds parameters by position to the ? marker, so the name given here has no
            // effect. A null FormBase.userID is sent as an empty string.
            cmd.Parameters.AddWithValue("@userID", FormBase.userID ?? "");
            OleDbDataReader dataReader = cmd.ExecuteReader();
            String strTemp = "";
            while (dataReader.Read())
            {
                strTemp = dataReader.GetString(0);

                if (strTemp == "MinusRateNPS")
                {
                    textBoxNPS.Text = dataReader.GetString(1);
                }
                else if (strTemp == "MinusRateHealth")
                {
                    textBoxHealth.Text = dataReader.GetString(1);
                }
                else if (strTemp == "MinusRateLongCare")
                {
                    textBoxLongCare.Text = dataReader.GetString(1);
                }
                else if (strTemp == "MinusRateGoyong")
                {
                    textBoxGoyong.Text = dataReader.GetString(1);
                }
            }
            dataReader.Close();
            conn.Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            double ld_rate;
            foreach (TextBox textBox in new TextBox[] { textBoxNPS, textBoxHealth, textBoxLongCare, textBoxGoyong })
            {
                // A blank box passes and is later saved as an empty string. Text such as " 4.5 "
                // passes because surrounding whitespace is allowed, while "4.5%" fails and focus
                // moves to that box.
                if (textBox.Text.Trim() != "" && !double.TryParse(textBox.Text, out ld_rate))
                {
                    MessageBox.Show("요율은 숫자로 입력해주십시오.", FormBase.brandTitle);
                    textBox.Focus();
                    return;
                }
            }

            // Writing starts only after all four boxes pass the check, so one bad entry leaves
            // every stored rate unchanged.
            FormBase.SaveSetting("MinusRateNPS", textBoxNPS.Text.Trim());
            FormBase.SaveSetting("MinusRateHealth", textBoxHealth.Text.Trim());
            FormBase.SaveSetting("MinusRateLongCare", textBoxLongCare.Text.Trim());
            FormBase.SaveSetting("MinusRateGoyong", textBoxGoyong.Text.Trim());

            FormSaveNotice fsn = new FormSaveNotice("저장하였습니다.", false, false, 278);
            fsn.Show();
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
        /// <summary>
        /// Wires Load and the save button's Click to the two handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxNPS = new System.Windows.Forms.TextBox();
            this.textBoxHealth = new System.Windows.Forms.TextBox();
            this.textBoxLongCare = new System.Windows.Forms.TextBox();
            this.textBoxGoyong = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "국민연금 (%)";
            // 
            // textBoxNPS
            // 
            this.textBoxNPS.Location = new System.Drawing.Point(150, 24);
            this.textBoxNPS.Name = "textBoxNPS";
            this.textBoxNPS.Size = new System.Drawing.Size(80, 21);
            this.textBoxNPS.TabIndex = 1;
            this.textBoxNPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "건강보험 (%)";
            // 
            // textBoxHealth
            // 
            this.textBoxHealth.Location = new System.Drawing.Point(150, 54);
            this.textBoxHealth.Name = "textBoxHealth";
            this.textBoxHealth.Size = new System.Drawing.Size(80, 21);
            this.textBoxHealth.TabIndex = 3;
            this.textBoxHealth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "장기요양보험 (%)";
            // 
            // textBoxLongCare
            // 
            this.textBoxLongCare.Location = new System.Drawing.Point(150, 84);
            this.textBoxLongCare.Name = "textBoxLongCare";
            this.textBoxLongCare.Size = new System.Drawing.Size(80, 21);
            this.textBoxLongCare.TabIndex = 5;
            this.textBoxLongCare.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "고용보험 (%)";
            // 
            // textBoxGoyong
            // 
            this.textBoxGoyong.Location = new System.Drawing.Point(150, 114);
            this.textBoxGoyong.Name = "textBoxGoyong";
            this.textBoxGoyong.Size = new System.Drawing.Size(80, 21);
            this.textBoxGoyong.TabIndex = 7;
            this.textBoxGoyong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(255, 24);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 111);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FormMinusSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 160);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxGoyong);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxLongCare);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxHealth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxNPS);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMinusSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "공제 요율 설정";
            this.Load += new System.EventHandler(this.FormMinusSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
