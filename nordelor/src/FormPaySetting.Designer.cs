namespace nordelor
{
    partial class FormPaySetting {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox comboBoxYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxPayCount;
        private System.Windows.Forms.TextBox textBoxPay1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.GroupBox groupBoxInput;
        private System.Windows.Forms.TextBox textBoxPay8;
        private System.Windows.Forms.TextBox textBoxPay7;
        private System.Windows.Forms.TextBox textBoxPay6;
        private System.Windows.Forms.TextBox textBoxPay5;
        private System.Windows.Forms.TextBox textBoxPay4;
        private System.Windows.Forms.TextBox textBoxPay3;
        private System.Windows.Forms.TextBox textBoxPay2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            this.comboBoxYear = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPayCount = new System.Windows.Forms.ComboBox();
            this.textBoxPay1 = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBoxInput = new System.Windows.Forms.GroupBox();
            this.textBoxPay8 = new System.Windows.Forms.TextBox();
            this.textBoxPay7 = new System.Windows.Forms.TextBox();
            this.textBoxPay6 = new System.Windows.Forms.TextBox();
            this.textBoxPay5 = new System.Windows.Forms.TextBox();
            this.textBoxPay4 = new System.Windows.Forms.TextBox();
            this.textBoxPay3 = new System.Windows.Forms.TextBox();
            this.textBoxPay2 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxYear
            // 
            this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYear.FormattingEnabled = true;
            this.comboBoxYear.Location = new System.Drawing.Point(75, 30);
            this.comboBoxYear.Name = "comboBoxYear";
            this.comboBoxYear.Size = new System.Drawing.Size(130, 20);
            this.comboBoxYear.TabIndex = 38;
            this.comboBoxYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxYear_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 12);
            this.label1.TabIndex = 39;
            this.label1.Text = "년도 :";
            // 
            // comboBoxPayCount
            // 
            this.comboBoxPayCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPayCount.FormattingEnabled = true;
            this.comboBoxPayCount.Location = new System.Drawing.Point(25, 37);
            this.comboBoxPayCount.Name = "comboBoxPayCount";
            this.comboBoxPayCount.Size = new System.Drawing.Size(281, 20);
            this.comboBoxPayCount.TabIndex = 41;
            this.comboBoxPayCount.SelectedIndexChanged += new System.EventHandler(this.comboBoxPayCount_SelectedIndexChanged);
            // 
            // textBoxPay1
            // 
            this.textBoxPay1.Location = new System.Drawing.Point(25, 63);
            this.textBoxPay1.Name = "textBoxPay1";
            this.textBoxPay1.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay1.TabIndex = 42;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(374, 29);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 53);
            this.buttonSave.TabIndex = 43;
            this.buttonSave.Text = "저장";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBoxInput
            // 
            this.groupBoxInput.Controls.Add(this.textBoxPay8);
            this.groupBoxInput.Controls.Add(this.textBoxPay7);
            this.groupBoxInput.Controls.Add(this.textBoxPay6);
            this.groupBoxInput.Controls.Add(this.textBoxPay5);
            this.groupBoxInput.Controls.Add(this.textBoxPay4);
            this.groupBoxInput.Controls.Add(this.textBoxPay3);
            this.groupBoxInput.Controls.Add(this.textBoxPay2);
            this.groupBoxInput.Controls.Add(this.comboBoxPayCount);
            this.groupBoxInput.Controls.Add(this.textBoxPay1);
            this.groupBoxInput.Location = new System.Drawing.Point(33, 103);
            this.groupBoxInput.Name = "groupBoxInput";
            this.groupBoxInput.Size = new System.Drawing.Size(335, 271);
            this.groupBoxInput.TabIndex = 44;
            this.groupBoxInput.TabStop = false;
            this.groupBoxInput.Text = " 급여대장 지급란 ";
            // 
            // textBoxPay8
            // 
            this.textBoxPay8.Location = new System.Drawing.Point(25, 224);
            this.textBoxPay8.Name = "textBoxPay8";
            this.textBoxPay8.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay8.TabIndex = 49;
            // 
            // textBoxPay7
            // 
            this.textBoxPay7.Location = new System.Drawing.Point(25, 201);
            this.textBoxPay7.Name = "textBoxPay7";
            this.textBoxPay7.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay7.TabIndex = 48;
            // 
            // textBoxPay6
            // 
            this.textBoxPay6.Location = new System.Drawing.Point(25, 178);
            this.textBoxPay6.Name = "textBoxPay6";
            this.textBoxPay6.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay6.TabIndex = 47;
            // 
            // textBoxPay5
            // 
            this.textBoxPay5.Location = new System.Drawing.Point(25, 155);
            this.textBoxPay5.Name = "textBoxPay5";
            this.textBoxPay5.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay5.TabIndex = 46;
            // 
            // textBoxPay4
            // 
            this.textBoxPay4.Location = new System.Drawing.Point(25, 132);
            this.textBoxPay4.Name = "textBoxPay4";
            this.textBoxPay4.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay4.TabIndex = 45;
            // 
            // textBoxPay3
            // 
            this.textBoxPay3.Location = new System.Drawing.Point(25, 109);
            this.textBoxPay3.Name = "textBoxPay3";
            this.textBoxPay3.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay3.TabIndex = 44;
            // 
            // textBoxPay2
            // 
            this.textBoxPay2.Location = new System.Drawing.Point(25, 86);
            this.textBoxPay2.Name = "textBoxPay2";
            this.textBoxPay2.Size = new System.Drawing.Size(281, 21);
            this.textBoxPay2.TabIndex = 43;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(211, 29);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(157, 23);
            this.button1.TabIndex = 45;
            this.button1.Text = "저번 년도에서 복사";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.MistyRose;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(35, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(333, 24);
            this.label2.TabIndex = 46;
            this.label2.Text = "지급란의 개수와 순서가 희망이음과 일치해야 합니다.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormPaySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 419);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBoxInput);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxYear);
            this.Name = "FormPaySetting";
            this.ShowInTaskbar = false;
            this.Text = "급여 대장 설정";
            this.Load += new System.EventHandler(this.FormPaySetting_Load);
            this.groupBoxInput.ResumeLayout(false);
            this.groupBoxInput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
