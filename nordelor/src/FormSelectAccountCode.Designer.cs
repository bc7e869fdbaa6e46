namespace nordelor
{
    partial class FormSelectAccountCode
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectAccountCode));
            this.panelTop = new System.Windows.Forms.Panel();
            this.sfButtonType_o = new System.Windows.Forms.Button();
            this.sfButton_not = new System.Windows.Forms.Button();
            this.sfButtonType_i = new System.Windows.Forms.Button();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.sfButtonType_o);
            this.panelTop.Controls.Add(this.sfButton_not);
            this.panelTop.Controls.Add(this.sfButtonType_i);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(874, 41);
            this.panelTop.TabIndex = 6;
            // 
            // sfButtonType_o
            // 
            this.sfButtonType_o.AccessibleName = "Button";
            this.sfButtonType_o.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sfButtonType_o.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sfButtonType_o.FlatAppearance.BorderSize = 0;
            this.sfButtonType_o.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sfButtonType_o.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.sfButtonType_o.Location = new System.Drawing.Point(290, 0);
            this.sfButtonType_o.Name = "sfButtonType_o";
            this.sfButtonType_o.Size = new System.Drawing.Size(294, 41);
            this.sfButtonType_o.TabIndex = 6;
            this.sfButtonType_o.Text = "세출";
            this.sfButtonType_o.UseVisualStyleBackColor = false;
            this.sfButtonType_o.Click += new System.EventHandler(this.sfButtonType_o_Click);
            // 
            // sfButton_not
            // 
            this.sfButton_not.AccessibleName = "Button";
            this.sfButton_not.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sfButton_not.Dock = System.Windows.Forms.DockStyle.Right;
            this.sfButton_not.FlatAppearance.BorderSize = 0;
            this.sfButton_not.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sfButton_not.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.sfButton_not.Location = new System.Drawing.Point(584, 0);
            this.sfButton_not.Name = "sfButton_not";
            this.sfButton_not.Size = new System.Drawing.Size(290, 41);
            this.sfButton_not.TabIndex = 7;
            this.sfButton_not.Text = "계정 미설정";
            this.sfButton_not.UseVisualStyleBackColor = false;
            this.sfButton_not.Click += new System.EventHandler(this.sfButton_not_Click);
            // 
            // sfButtonType_i
            // 
            this.sfButtonType_i.AccessibleName = "Button";
            this.sfButtonType_i.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sfButtonType_i.Dock = System.Windows.Forms.DockStyle.Left;
            this.sfButtonType_i.FlatAppearance.BorderSize = 0;
            this.sfButtonType_i.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sfButtonType_i.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.sfButtonType_i.Location = new System.Drawing.Point(0, 0);
            this.sfButtonType_i.Name = "sfButtonType_i";
            this.sfButtonType_i.Size = new System.Drawing.Size(290, 41);
            this.sfButtonType_i.TabIndex = 5;
            this.sfButtonType_i.Text = "세입";
            this.sfButtonType_i.UseVisualStyleBackColor = false;
            this.sfButtonType_i.Click += new System.EventHandler(this.sfButtonType_i_Click);
            // 
            // dw_list
            // 
            this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_list.DataWindowObject = "dw_select_dcode";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 41);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(874, 621);
            this.dw_list.TabIndex = 7;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            // 
            // FormSelectAccountCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 662);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panelTop);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(890, 2000);
            this.MinimizeBox = false;
            this.Name = "FormSelectAccountCode";
            this.Text = "계정 선택";
            this.Load += new System.EventHandler(this.FormSelectAccountCode_Load);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button sfButtonType_o;
        private System.Windows.Forms.Button sfButtonType_i;
        private System.Windows.Forms.Button sfButton_not;
        private Sybase.DataWindow.DataWindowControl dw_list;
    }

    partial class FormSaveNotice
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(118)))), ((int)(((byte)(162)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = System.Drawing.Color.LightCyan;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = "저장되었습니다.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // FormSaveNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(280, 50);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormSaveNotice";
            this.ShowInTaskbar = false;
            this.Text = "FormSaveNotice";
            this.Load += new System.EventHandler(this.FormSaveNotice_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
    }
}
