namespace nordelor
{
	partial class FormChangeManagerPassword
	{
		private global::System.ComponentModel.Container components;

		private global::System.Windows.Forms.TextBox textBoxPassword_new;

		private global::System.Windows.Forms.Label labelShowPassword1;

		private global::System.Windows.Forms.Label labelShowPassword2;

		private global::System.Windows.Forms.Label labelApply;

		private global::System.Windows.Forms.Label labelCancel;

		private global::System.Data.OleDb.OleDbConnection oleDbConnection1;

		private global::System.Data.OleDb.OleDbCommand oleDbCommand1;

		private global::System.Windows.Forms.TextBox textBoxPassword_old;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormChangeManagerPassword));
			this.textBoxPassword_new = new global::System.Windows.Forms.TextBox();
			this.oleDbConnection1 = new global::System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new global::System.Data.OleDb.OleDbCommand();
			this.textBoxPassword_old = new global::System.Windows.Forms.TextBox();
			this.labelShowPassword1 = new global::System.Windows.Forms.Label();
			this.labelShowPassword2 = new global::System.Windows.Forms.Label();
			this.labelApply = new global::System.Windows.Forms.Label();
			this.labelCancel = new global::System.Windows.Forms.Label();
			this.SuspendLayout();
			this.textBoxPassword_new.Location = new global::System.Drawing.Point(135, 146);
			this.textBoxPassword_new.Name = "textBoxPassword_new";
			this.textBoxPassword_new.PasswordChar = '*';
			this.textBoxPassword_new.Size = new global::System.Drawing.Size(141, 21);
			this.textBoxPassword_new.TabIndex = 5;
			this.textBoxPassword_old.Location = new global::System.Drawing.Point(135, 110);
			this.textBoxPassword_old.Name = "textBoxPassword_old";
			this.textBoxPassword_old.PasswordChar = '*';
			this.textBoxPassword_old.Size = new global::System.Drawing.Size(141, 21);
			this.textBoxPassword_old.TabIndex = 8;
			this.labelShowPassword1.BackColor = global::System.Drawing.Color.Transparent;
			this.labelShowPassword1.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.labelShowPassword1.Location = new global::System.Drawing.Point(368, 108);
			this.labelShowPassword1.Name = "labelShowPassword1";
			this.labelShowPassword1.Size = new global::System.Drawing.Size(81, 35);
			this.labelShowPassword1.TabIndex = 12;
			this.labelShowPassword1.Click += new global::System.EventHandler(this.button1_Click);
			this.labelShowPassword2.BackColor = global::System.Drawing.Color.Transparent;
			this.labelShowPassword2.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.labelShowPassword2.Location = new global::System.Drawing.Point(369, 146);
			this.labelShowPassword2.Name = "labelShowPassword2";
			this.labelShowPassword2.Size = new global::System.Drawing.Size(81, 35);
			this.labelShowPassword2.TabIndex = 13;
			this.labelShowPassword2.Click += new global::System.EventHandler(this.button2_Click);
			this.labelApply.BackColor = global::System.Drawing.Color.Transparent;
			this.labelApply.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.labelApply.Location = new global::System.Drawing.Point(106, 221);
			this.labelApply.Name = "labelApply";
			this.labelApply.Size = new global::System.Drawing.Size(150, 44);
			this.labelApply.TabIndex = 14;
			this.labelApply.Click += new global::System.EventHandler(this.buttonChangePassword_Click);
			this.labelCancel.BackColor = global::System.Drawing.Color.Transparent;
			this.labelCancel.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.labelCancel.Location = new global::System.Drawing.Point(248, 221);
			this.labelCancel.Name = "labelCancel";
			this.labelCancel.Size = new global::System.Drawing.Size(150, 44);
			this.labelCancel.TabIndex = 15;
			this.labelCancel.Click += new global::System.EventHandler(this.button3_Click);
			this.BackgroundImage = (global::System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
			this.ClientSize = new global::System.Drawing.Size(525, 317);
			this.Controls.Add(this.labelCancel);
			this.Controls.Add(this.labelApply);
			this.Controls.Add(this.labelShowPassword2);
			this.Controls.Add(this.labelShowPassword1);
			this.Controls.Add(this.textBoxPassword_old);
			this.Controls.Add(this.textBoxPassword_new);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new global::System.Drawing.Size(525, 317);
			this.MinimumSize = new global::System.Drawing.Size(525, 317);
			this.Name = "FormChangeManagerPassword";
			this.ShowInTaskbar = false;
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "암호 변경 캠페인";
			this.Activated += new global::System.EventHandler(this.FormChangeManagerPassword_Activated);
			this.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.FormChangeManagerPassword_MouseDown);
			this.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.FormChangeManagerPassword_MouseMove);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
