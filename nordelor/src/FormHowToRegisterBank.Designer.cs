namespace nordelor
{
    partial class FormHowToRegisterBank
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHowToRegisterBank));
            this.textBoxGuide = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonBank04 = new System.Windows.Forms.Button();
            this.buttonBank05 = new System.Windows.Forms.Button();
            this.buttonBank11 = new System.Windows.Forms.Button();
            this.buttonBank20 = new System.Windows.Forms.Button();
            this.buttonBank27 = new System.Windows.Forms.Button();
            this.buttonBank31 = new System.Windows.Forms.Button();
            this.buttonBank32 = new System.Windows.Forms.Button();
            this.buttonBank34 = new System.Windows.Forms.Button();
            this.buttonBank35 = new System.Windows.Forms.Button();
            this.buttonBank45 = new System.Windows.Forms.Button();
            this.buttonBank48 = new System.Windows.Forms.Button();
            this.buttonBank23 = new System.Windows.Forms.Button();
            this.buttonBank37 = new System.Windows.Forms.Button();
            this.buttonBank26 = new System.Windows.Forms.Button();
            this.buttonBank39 = new System.Windows.Forms.Button();
            this.buttonBank71 = new System.Windows.Forms.Button();
            this.buttonBank89 = new System.Windows.Forms.Button();
            this.buttonBank88 = new System.Windows.Forms.Button();
            this.buttonBank81 = new System.Windows.Forms.Button();
            this.buttonBank03 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxGuide
            // 
            this.textBoxGuide.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxGuide.Location = new System.Drawing.Point(24, 1);
            this.textBoxGuide.Multiline = true;
            this.textBoxGuide.Name = "textBoxGuide";
            this.textBoxGuide.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxGuide.Size = new System.Drawing.Size(787, 404);
            this.textBoxGuide.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.buttonBank04);
            this.panel1.Controls.Add(this.buttonBank05);
            this.panel1.Controls.Add(this.buttonBank11);
            this.panel1.Controls.Add(this.buttonBank20);
            this.panel1.Controls.Add(this.buttonBank27);
            this.panel1.Controls.Add(this.buttonBank31);
            this.panel1.Controls.Add(this.buttonBank32);
            this.panel1.Controls.Add(this.buttonBank34);
            this.panel1.Controls.Add(this.buttonBank35);
            this.panel1.Controls.Add(this.buttonBank45);
            this.panel1.Controls.Add(this.buttonBank48);
            this.panel1.Controls.Add(this.buttonBank23);
            this.panel1.Controls.Add(this.buttonBank37);
            this.panel1.Controls.Add(this.buttonBank26);
            this.panel1.Controls.Add(this.buttonBank39);
            this.panel1.Controls.Add(this.buttonBank71);
            this.panel1.Controls.Add(this.buttonBank89);
            this.panel1.Controls.Add(this.buttonBank88);
            this.panel1.Controls.Add(this.buttonBank81);
            this.panel1.Controls.Add(this.buttonBank03);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(814, 185);
            this.panel1.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(695, 121);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(108, 50);
            this.buttonClose.TabIndex = 22;
            this.buttonClose.Text = "닫기";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonBank04
            // 
            this.buttonBank04.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank04.Image")));
            this.buttonBank04.Location = new System.Drawing.Point(125, 11);
            this.buttonBank04.Name = "buttonBank04";
            this.buttonBank04.Size = new System.Drawing.Size(108, 50);
            this.buttonBank04.TabIndex = 21;
            this.buttonBank04.UseVisualStyleBackColor = true;
            this.buttonBank04.Click += new System.EventHandler(this.buttonBank04_Click);
            // 
            // buttonBank05
            // 
            this.buttonBank05.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank05.Image")));
            this.buttonBank05.Location = new System.Drawing.Point(239, 11);
            this.buttonBank05.Name = "buttonBank05";
            this.buttonBank05.Size = new System.Drawing.Size(108, 50);
            this.buttonBank05.TabIndex = 20;
            this.buttonBank05.UseVisualStyleBackColor = true;
            this.buttonBank05.Click += new System.EventHandler(this.buttonBank05_Click);
            // 
            // buttonBank11
            // 
            this.buttonBank11.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank11.Image")));
            this.buttonBank11.Location = new System.Drawing.Point(353, 11);
            this.buttonBank11.Name = "buttonBank11";
            this.buttonBank11.Size = new System.Drawing.Size(108, 50);
            this.buttonBank11.TabIndex = 19;
            this.buttonBank11.UseVisualStyleBackColor = true;
            this.buttonBank11.Click += new System.EventHandler(this.buttonBank11_Click);
            // 
            // buttonBank20
            // 
            this.buttonBank20.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank20.Image")));
            this.buttonBank20.Location = new System.Drawing.Point(467, 11);
            this.buttonBank20.Name = "buttonBank20";
            this.buttonBank20.Size = new System.Drawing.Size(108, 50);
            this.buttonBank20.TabIndex = 18;
            this.buttonBank20.UseVisualStyleBackColor = true;
            this.buttonBank20.Click += new System.EventHandler(this.buttonBank20_Click);
            // 
            // buttonBank27
            // 
            this.buttonBank27.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank27.Image")));
            this.buttonBank27.Location = new System.Drawing.Point(11, 66);
            this.buttonBank27.Name = "buttonBank27";
            this.buttonBank27.Size = new System.Drawing.Size(108, 50);
            this.buttonBank27.TabIndex = 17;
            this.buttonBank27.UseVisualStyleBackColor = true;
            this.buttonBank27.Click += new System.EventHandler(this.buttonBank27_Click);
            // 
            // buttonBank31
            // 
            this.buttonBank31.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank31.Image")));
            this.buttonBank31.Location = new System.Drawing.Point(125, 66);
            this.buttonBank31.Name = "buttonBank31";
            this.buttonBank31.Size = new System.Drawing.Size(108, 50);
            this.buttonBank31.TabIndex = 16;
            this.buttonBank31.UseVisualStyleBackColor = true;
            this.buttonBank31.Click += new System.EventHandler(this.buttonBank31_Click);
            // 
            // buttonBank32
            // 
            this.buttonBank32.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank32.Image")));
            this.buttonBank32.Location = new System.Drawing.Point(239, 66);
            this.buttonBank32.Name = "buttonBank32";
            this.buttonBank32.Size = new System.Drawing.Size(108, 50);
            this.buttonBank32.TabIndex = 15;
            this.buttonBank32.UseVisualStyleBackColor = true;
            this.buttonBank32.Click += new System.EventHandler(this.buttonBank32_Click);
            // 
            // buttonBank34
            // 
            this.buttonBank34.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank34.Image")));
            this.buttonBank34.Location = new System.Drawing.Point(353, 66);
            this.buttonBank34.Name = "buttonBank34";
            this.buttonBank34.Size = new System.Drawing.Size(108, 50);
            this.buttonBank34.TabIndex = 14;
            this.buttonBank34.UseVisualStyleBackColor = true;
            this.buttonBank34.Click += new System.EventHandler(this.buttonBank34_Click);
            // 
            // buttonBank35
            // 
            this.buttonBank35.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank35.Image")));
            this.buttonBank35.Location = new System.Drawing.Point(467, 66);
            this.buttonBank35.Name = "buttonBank35";
            this.buttonBank35.Size = new System.Drawing.Size(108, 50);
            this.buttonBank35.TabIndex = 13;
            this.buttonBank35.UseVisualStyleBackColor = true;
            this.buttonBank35.Click += new System.EventHandler(this.buttonBank35_Click);
            // 
            // buttonBank45
            // 
            this.buttonBank45.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank45.Image")));
            this.buttonBank45.Location = new System.Drawing.Point(11, 121);
            this.buttonBank45.Name = "buttonBank45";
            this.buttonBank45.Size = new System.Drawing.Size(108, 50);
            this.buttonBank45.TabIndex = 12;
            this.buttonBank45.UseVisualStyleBackColor = true;
            this.buttonBank45.Click += new System.EventHandler(this.buttonBank45_Click);
            // 
            // buttonBank48
            // 
            this.buttonBank48.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank48.Image")));
            this.buttonBank48.Location = new System.Drawing.Point(125, 121);
            this.buttonBank48.Name = "buttonBank48";
            this.buttonBank48.Size = new System.Drawing.Size(108, 50);
            this.buttonBank48.TabIndex = 11;
            this.buttonBank48.UseVisualStyleBackColor = true;
            this.buttonBank48.Click += new System.EventHandler(this.buttonBank48_Click);
            // 
            // buttonBank23
            // 
            this.buttonBank23.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank23.Image")));
            this.buttonBank23.Location = new System.Drawing.Point(581, 11);
            this.buttonBank23.Name = "buttonBank23";
            this.buttonBank23.Size = new System.Drawing.Size(108, 50);
            this.buttonBank23.TabIndex = 10;
            this.buttonBank23.UseVisualStyleBackColor = true;
            this.buttonBank23.Click += new System.EventHandler(this.buttonBank23_Click);
            // 
            // buttonBank37
            // 
            this.buttonBank37.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank37.Image")));
            this.buttonBank37.Location = new System.Drawing.Point(581, 66);
            this.buttonBank37.Name = "buttonBank37";
            this.buttonBank37.Size = new System.Drawing.Size(108, 50);
            this.buttonBank37.TabIndex = 9;
            this.buttonBank37.UseVisualStyleBackColor = true;
            this.buttonBank37.Click += new System.EventHandler(this.buttonBank37_Click);
            // 
            // buttonBank26
            // 
            this.buttonBank26.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank26.Image")));
            this.buttonBank26.Location = new System.Drawing.Point(695, 11);
            this.buttonBank26.Name = "buttonBank26";
            this.buttonBank26.Size = new System.Drawing.Size(108, 50);
            this.buttonBank26.TabIndex = 8;
            this.buttonBank26.UseVisualStyleBackColor = true;
            this.buttonBank26.Click += new System.EventHandler(this.buttonBank26_Click);
            // 
            // buttonBank39
            // 
            this.buttonBank39.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank39.Image")));
            this.buttonBank39.Location = new System.Drawing.Point(695, 66);
            this.buttonBank39.Name = "buttonBank39";
            this.buttonBank39.Size = new System.Drawing.Size(108, 50);
            this.buttonBank39.TabIndex = 7;
            this.buttonBank39.UseVisualStyleBackColor = true;
            this.buttonBank39.Click += new System.EventHandler(this.buttonBank39_Click);
            // 
            // buttonBank71
            // 
            this.buttonBank71.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank71.Image")));
            this.buttonBank71.Location = new System.Drawing.Point(239, 121);
            this.buttonBank71.Name = "buttonBank71";
            this.buttonBank71.Size = new System.Drawing.Size(108, 50);
            this.buttonBank71.TabIndex = 6;
            this.buttonBank71.UseVisualStyleBackColor = true;
            this.buttonBank71.Click += new System.EventHandler(this.buttonBank71_Click);
            // 
            // buttonBank89
            // 
            this.buttonBank89.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank89.Image")));
            this.buttonBank89.Location = new System.Drawing.Point(581, 121);
            this.buttonBank89.Name = "buttonBank89";
            this.buttonBank89.Size = new System.Drawing.Size(108, 50);
            this.buttonBank89.TabIndex = 5;
            this.buttonBank89.UseVisualStyleBackColor = true;
            this.buttonBank89.Click += new System.EventHandler(this.buttonBank89_Click);
            // 
            // buttonBank88
            // 
            this.buttonBank88.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank88.Image")));
            this.buttonBank88.Location = new System.Drawing.Point(467, 121);
            this.buttonBank88.Name = "buttonBank88";
            this.buttonBank88.Size = new System.Drawing.Size(108, 50);
            this.buttonBank88.TabIndex = 4;
            this.buttonBank88.UseVisualStyleBackColor = true;
            this.buttonBank88.Click += new System.EventHandler(this.buttonBank88_Click);
            // 
            // buttonBank81
            // 
            this.buttonBank81.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank81.Image")));
            this.buttonBank81.Location = new System.Drawing.Point(353, 121);
            this.buttonBank81.Name = "buttonBank81";
            this.buttonBank81.Size = new System.Drawing.Size(108, 50);
            this.buttonBank81.TabIndex = 2;
            this.buttonBank81.UseVisualStyleBackColor = true;
            this.buttonBank81.Click += new System.EventHandler(this.buttonBank81_Click);
            // 
            // buttonBank03
            // 
            this.buttonBank03.Image = ((System.Drawing.Image)(resources.GetObject("buttonBank03.Image")));
            this.buttonBank03.Location = new System.Drawing.Point(11, 11);
            this.buttonBank03.Name = "buttonBank03";
            this.buttonBank03.Size = new System.Drawing.Size(108, 50);
            this.buttonBank03.TabIndex = 0;
            this.buttonBank03.UseVisualStyleBackColor = true;
            this.buttonBank03.Click += new System.EventHandler(this.buttonBank03_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.webBrowser1);
            this.panel2.Controls.Add(this.textBoxGuide);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 185);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(814, 407);
            this.panel2.TabIndex = 3;
            // 
            // webBrowser1
            // 
            this.webBrowser1.CausesValidation = false;
            this.webBrowser1.Location = new System.Drawing.Point(5000, 5000);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(636, 260);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            // 
            // FormHowToRegisterBank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 592);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(830, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(830, 630);
            this.Name = "FormHowToRegisterBank";
            this.Text = "빠른 조회 등록 안내";
            this.Load += new System.EventHandler(this.FormHowToRegisterBank_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.TextBox textBoxGuide;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonBank03;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonBank04;
        private System.Windows.Forms.Button buttonBank05;
        private System.Windows.Forms.Button buttonBank11;
        private System.Windows.Forms.Button buttonBank20;
        private System.Windows.Forms.Button buttonBank27;
        private System.Windows.Forms.Button buttonBank31;
        private System.Windows.Forms.Button buttonBank32;
        private System.Windows.Forms.Button buttonBank34;
        private System.Windows.Forms.Button buttonBank35;
        private System.Windows.Forms.Button buttonBank45;
        private System.Windows.Forms.Button buttonBank48;
        private System.Windows.Forms.Button buttonBank23;
        private System.Windows.Forms.Button buttonBank37;
        private System.Windows.Forms.Button buttonBank26;
        private System.Windows.Forms.Button buttonBank39;
        private System.Windows.Forms.Button buttonBank71;
        private System.Windows.Forms.Button buttonBank89;
        private System.Windows.Forms.Button buttonBank88;
        private System.Windows.Forms.Button buttonBank81;
    }
}
