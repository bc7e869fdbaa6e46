namespace Sybase.DWSySAM
{
    partial class LicenseFileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerTB = new System.Windows.Forms.TextBox();
            this.loadButton = new System.Windows.Forms.Button();
            this.moreInfoButton = new System.Windows.Forms.Button();
            this.licenseInfoTB = new System.Windows.Forms.TextBox();
            this.hostIDTB = new System.Windows.Forms.TextBox();
            this.computerNameTB = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // headerTB
            // 
            this.headerTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.headerTB.Location = new System.Drawing.Point(152, 12);
            this.headerTB.Multiline = true;
            this.headerTB.Name = "headerTB";
            this.headerTB.ReadOnly = true;
            this.headerTB.Size = new System.Drawing.Size(260, 32);
            this.headerTB.TabIndex = 7;
            // 
            // loadButton
            // 
            this.loadButton.Location = new System.Drawing.Point(420, 21);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(75, 23);
            this.loadButton.TabIndex = 8;
            this.loadButton.Text = "Load...";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // moreInfoButton
            // 
            this.moreInfoButton.Location = new System.Drawing.Point(384, 45);
            this.moreInfoButton.Name = "moreInfoButton";
            this.moreInfoButton.Size = new System.Drawing.Size(111, 23);
            this.moreInfoButton.TabIndex = 9;
            this.moreInfoButton.Text = "More Information...";
            this.moreInfoButton.UseVisualStyleBackColor = true;
            this.moreInfoButton.Click += new System.EventHandler(this.moreInfoButton_Click);
            // 
            // licenseInfoTB
            // 
            this.licenseInfoTB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.licenseInfoTB.Location = new System.Drawing.Point(152, 131);
            this.licenseInfoTB.Multiline = true;
            this.licenseInfoTB.Name = "licenseInfoTB";
            this.licenseInfoTB.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.licenseInfoTB.Size = new System.Drawing.Size(343, 146);
            this.licenseInfoTB.TabIndex = 10;
            // 
            // hostIDTB
            // 
            this.hostIDTB.Location = new System.Drawing.Point(240, 74);
            this.hostIDTB.Name = "hostIDTB";
            this.hostIDTB.ReadOnly = true;
            this.hostIDTB.Size = new System.Drawing.Size(255, 20);
            this.hostIDTB.TabIndex = 11;
            // 
            // computerNameTB
            // 
            this.computerNameTB.Location = new System.Drawing.Point(241, 105);
            this.computerNameTB.Name = "computerNameTB";
            this.computerNameTB.ReadOnly = true;
            this.computerNameTB.Size = new System.Drawing.Size(254, 20);
            this.computerNameTB.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(152, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Host ID:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(149, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Computer Name:";
            // 
            // LicenseFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(503, 335);
            this.Controls.Add(this.licenseInfoTB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerTB);
            this.Controls.Add(this.hostIDTB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.computerNameTB);
            this.Controls.Add(this.moreInfoButton);
            this.Controls.Add(this.loadButton);
            this.Name = "LicenseFileForm";
            this.Text = "DataWindow License";
            this.Load += new System.EventHandler(this.LicenseFileForm_Load);
            this.Controls.SetChildIndex(this.loadButton, 0);
            this.Controls.SetChildIndex(this.moreInfoButton, 0);
            this.Controls.SetChildIndex(this.computerNameTB, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.hostIDTB, 0);
            this.Controls.SetChildIndex(this.headerTB, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.licenseInfoTB, 0);
            this.Controls.SetChildIndex(this.backButton, 0);
            this.Controls.SetChildIndex(this.nextButton, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox headerTB;
        private System.Windows.Forms.Button loadButton;
        private System.Windows.Forms.Button moreInfoButton;
        private System.Windows.Forms.TextBox licenseInfoTB;
        private System.Windows.Forms.TextBox hostIDTB;
        private System.Windows.Forms.TextBox computerNameTB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
