namespace nordelor
{
    partial class FormSelectAccountCodeForBudget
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectAccountCodeForBudget));
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.sfButtonType_o = new System.Windows.Forms.Button();
            this.sfButtonType_i = new System.Windows.Forms.Button();
            this.dw_list = new Sybase.DataWindow.DataWindowControl();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonSelect);
            this.panelTop.Controls.Add(this.sfButtonType_o);
            this.panelTop.Controls.Add(this.sfButtonType_i);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(484, 41);
            this.panelTop.TabIndex = 6;
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackColor = System.Drawing.Color.SteelBlue;
            this.buttonSelect.ForeColor = System.Drawing.Color.White;
            this.buttonSelect.Location = new System.Drawing.Point(359, 7);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(110, 27);
            this.buttonSelect.TabIndex = 7;
            this.buttonSelect.Text = "선택";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // sfButtonType_o
            // 
            this.sfButtonType_o.AccessibleName = "Button";
            this.sfButtonType_o.BackColor = System.Drawing.Color.WhiteSmoke;
            this.sfButtonType_o.Dock = System.Windows.Forms.DockStyle.Left;
            this.sfButtonType_o.FlatAppearance.BorderSize = 0;
            this.sfButtonType_o.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sfButtonType_o.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.sfButtonType_o.Location = new System.Drawing.Point(170, 0);
            this.sfButtonType_o.Name = "sfButtonType_o";
            this.sfButtonType_o.Size = new System.Drawing.Size(170, 41);
            this.sfButtonType_o.TabIndex = 6;
            this.sfButtonType_o.Text = "세출";
            this.sfButtonType_o.UseVisualStyleBackColor = false;
            this.sfButtonType_o.Click += new System.EventHandler(this.sfButtonType_o_Click);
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
            this.sfButtonType_i.Size = new System.Drawing.Size(170, 41);
            this.sfButtonType_i.TabIndex = 5;
            this.sfButtonType_i.Text = "세입";
            this.sfButtonType_i.UseVisualStyleBackColor = false;
            this.sfButtonType_i.Click += new System.EventHandler(this.sfButtonType_i_Click);
            // 
            // dw_list
            // 
            this.dw_list.BorderStyle = Sybase.DataWindow.DataWindowBorderStyle.None;
            this.dw_list.DataWindowObject = "dw_select_dcode_for_budget";
            this.dw_list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dw_list.Icon = ((System.Drawing.Icon)(resources.GetObject("dw_list.Icon")));
            this.dw_list.LibraryList = "G:\\Project\\요양원 장부\\Code\\nordelor\\nordelor\\nordelor\\bin\\x86\\Debug\\nordelor.pbl";
            this.dw_list.Location = new System.Drawing.Point(0, 41);
            this.dw_list.Name = "dw_list";
            this.dw_list.ScrollBars = Sybase.DataWindow.DataWindowScrollBars.Both;
            this.dw_list.Size = new System.Drawing.Size(484, 621);
            this.dw_list.TabIndex = 7;
            this.dw_list.Text = "dataWindowControl1";
            this.dw_list.Click += new System.EventHandler(this.dw_list_Click);
            this.dw_list.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dw_list_MouseUp);
            // 
            // FormSelectAccountCodeForBudget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 662);
            this.Controls.Add(this.dw_list);
            this.Controls.Add(this.panelTop);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(890, 2000);
            this.MinimizeBox = false;
            this.Name = "FormSelectAccountCodeForBudget";
            this.Text = "계정 선택";
            this.Load += new System.EventHandler(this.FormSelectAccountCodeForBudget_Load);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button sfButtonType_o;
        private System.Windows.Forms.Button sfButtonType_i;
        private Sybase.DataWindow.DataWindowControl dw_list;
        private System.Windows.Forms.Button buttonSelect;
    }
}
