/*
 * Runs a self-updater window for an application whose main executable, nordelor.exe, sits in the
 * same folder. The constructor first copies that executable aside and deletes it, which fails
 * while the file is in use, and then shows a notice fetched from the server. On first activation a
 * file list is downloaded and each entry's version is compared with a local Jet database table,
 * and entries that differ are batch-downloaded on a thread-pool thread into an updateFile folder.
 * Worker-thread progress reaches the controls only through Invoke on the delegate fields. When
 * total progress reaches 100, the files are copied into place, their versions are stored and the
 * OK button appears, while the flag ib_close carries failures to Form1_Load or ChangeActiveState,
 * which close the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using Batte.CodeProject.Download;

namespace dalneRix
{
	/// <summary>
	/// Form1에 대한 요약 설명입니다.
	///</summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		/// <summary>
		/// Holds the event passed to BatchDownload. processDownload creates a new one for each
		/// queued entry, so only the last one created is used, and it stays null if the list was
		/// empty.
		/// </summary>
		private WaitHandle cancelEvent;

		/// <summary>
		/// Set by the constructor, readUpdateNotice or updateVersion on failure. Form1_Load and
		/// ChangeActiveState read it to close the form.
		/// </summary>
		private bool ib_close = false;

        string is_storageLocation = "";

		/// <summary>
		/// Parallel to ial_fileExeName and ial_fileVersion: index i of all three describes the same
		/// queued update entry.
		/// </summary>
		private ArrayList ial_fileName;
		private ArrayList ial_fileExeName;
		private ArrayList ial_fileVersion;

		/// <summary>
		/// Counts the entries in the three lists. processDownload, updateFiles and
		/// deletePreviousFile loop to this count rather than to the list sizes.
		/// </summary>
		private int ii_updateCount = 0;

		/// <summary>
		/// One-shot guard so Form1_Activated starts prepareDownload only once.
		/// </summary>
		private bool ib_loadChk = false;
		/// <summary>
		/// Stops updateFiles from copying twice.
		/// </summary>
		private bool ib_updateChk = false;
		/// <summary>
		/// True only after the 100% handling has copied the files. buttonOK_Click launches the
		/// application only when this is set.
		/// </summary>
		private bool ib_updateOK = false;
		/// <summary>
		/// Makes the 100% branch of ChangeTotalPercent run once even if 100 is reported again.
		/// </summary>
		private bool ib_chk = false;
		private System.Windows.Forms.Label labelTotalPercent;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.ProgressBar totalProgressBar;
		private System.Windows.Forms.ProgressBar currentProgressBar;
		

		/// <summary>
		/// These delegates are what the worker thread passes to Invoke, so every control change
		/// runs on the UI thread.
		/// </summary>
		private StringDelegate fileNameChanger;
		private StringDelegate statusChanger;
		private IntDelegate singlePercentChanger;
		private IntDelegate totalPercentChanger;
		private BoolsDelegate activeStateChanger;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox textBox1;

		private System.Windows.Forms.Button buttonReload;
		private System.Windows.Forms.Button buttonManualUpdate;
		private System.Windows.Forms.Label label3;	
		private System.ComponentModel.IContainer components;

		public Form1()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			string p_startuppath = Application.StartupPath;
            string p_location = Application.StartupPath + @"\";

            string fpath = Application.StartupPath;
            string dpath = fpath + "\\BackUp";

            // The BackUp folder is needed as the temporary home of nordelor.exe during the in-use
            // probe below.
            if (!System.IO.Directory.Exists(dpath))
            {
                System.IO.Directory.CreateDirectory(dpath);
            }

            if (File.Exists(fpath + "\\nordelor.exe"))
            {
                try
                {
                    File.Copy(fpath + "\\nordelor.exe", dpath + "\\nordelor.exe");
                    File.Delete(fpath + "\\nordelor.exe");
                }
                catch (Exception e)
                { 
                    string err = e.Message; 

                    MessageBox.Show("누리온 요양시설 장부가 현재 실행중입니다.\r\n\r\n"
                    + "누리온 요양시설 장부를 우선 종료해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Removes the backup copy so the next start can copy again, because this
                    // File.Copy does not overwrite. Returning here skips the connection string,
                    // delegates and notice, and Form1_Load then closes the form because ib_close
                    // is set.
                    File.Delete(dpath + "\\nordelor.exe");
                    this.ib_close = true;
                    return;
                }

                File.Move(dpath + "\\nordelor.exe", fpath + "\\nordelor.exe");
            }

			string sFile = Application.StartupPath + "\\dalneRixFiles.mdb";
			// Replaces the string set by InitializeComponent, so every later query opens the .mdb
			// file beside the executable.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.JET.OLEDB.4.0;"
				+ "Data Source=\"" + sFile + "\";"
				+ "User ID=Admin;"
				+ "Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD";

			fileNameChanger = new StringDelegate( ChangeFileName );
			statusChanger = new StringDelegate( ChangeStatus );
			singlePercentChanger = new IntDelegate( ChangeSinglePercent );
			totalPercentChanger = new IntDelegate( ChangeTotalPercent );
			activeStateChanger = new BoolsDelegate( ChangeActiveState );

			// Placeholder only. readUpdateNotice overwrites it on success and on failure.
			textBox1.Text   = "test" + "\r\n" + "\r\n" +  "test2";

			readUpdateNotice();

		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelFile = new System.Windows.Forms.Label();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.totalProgressBar = new System.Windows.Forms.ProgressBar();
			this.currentProgressBar = new System.Windows.Forms.ProgressBar();
			this.labelTotalPercent = new System.Windows.Forms.Label();
			this.labelPercent = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonReload = new System.Windows.Forms.Button();
			this.buttonManualUpdate = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Location = new System.Drawing.Point(33, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 13);
			this.label1.TabIndex = 0;
			this.toolTip1.SetToolTip(this.label1, "업데이트를 종료합니다.");
			this.label1.Visible = false;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(27, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(226, 15);
			this.label2.TabIndex = 1;
			this.label2.Text = "업데이트 전체 진행 상황";
			// 
			// labelFile
			// 
			this.labelFile.BackColor = System.Drawing.Color.Transparent;
			this.labelFile.Location = new System.Drawing.Point(25, 84);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(269, 12);
			this.labelFile.TabIndex = 2;
			this.labelFile.Text = "업데이트 서버에 접속중입니다.";
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = resources.GetString("oleDbConnection1.ConnectionString");
			// 
			// totalProgressBar
			// 
			this.totalProgressBar.ForeColor = System.Drawing.Color.DimGray;
			this.totalProgressBar.Location = new System.Drawing.Point(29, 66);
			this.totalProgressBar.Name = "totalProgressBar";
			this.totalProgressBar.Size = new System.Drawing.Size(331, 10);
			this.totalProgressBar.Step = 1;
			this.totalProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.totalProgressBar.TabIndex = 5;
			// 
			// currentProgressBar
			// 
			this.currentProgressBar.ForeColor = System.Drawing.Color.DimGray;
			this.currentProgressBar.Location = new System.Drawing.Point(29, 99);
			this.currentProgressBar.Name = "currentProgressBar";
			this.currentProgressBar.Size = new System.Drawing.Size(331, 10);
			this.currentProgressBar.Step = 1;
			this.currentProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.currentProgressBar.TabIndex = 6;
			// 
			// labelTotalPercent
			// 
			this.labelTotalPercent.BackColor = System.Drawing.Color.Transparent;
			this.labelTotalPercent.Location = new System.Drawing.Point(281, 49);
			this.labelTotalPercent.Name = "labelTotalPercent";
			this.labelTotalPercent.Size = new System.Drawing.Size(81, 17);
			this.labelTotalPercent.TabIndex = 7;
			this.labelTotalPercent.Text = "0 %";
			this.labelTotalPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPercent
			// 
			this.labelPercent.BackColor = System.Drawing.Color.Transparent;
			this.labelPercent.Location = new System.Drawing.Point(319, 82);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(43, 17);
			this.labelPercent.TabIndex = 8;
			this.labelPercent.Text = "0 %";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonOK.ForeColor = System.Drawing.Color.Black;
			this.buttonOK.Location = new System.Drawing.Point(13, 44);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(376, 92);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "[업데이트 완료] 장부를 실행합니다.";
			this.toolTip1.SetToolTip(this.buttonOK, "이 버튼을 클릭하시면 자동 실행됩니다.");
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Visible = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 10;
			this.toolTip1.ReshowDelay = 100;
			// 
			// buttonReload
			// 
			this.buttonReload.BackColor = System.Drawing.Color.Gainsboro;
			this.buttonReload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReload.BackgroundImage")));
			this.buttonReload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonReload.ForeColor = System.Drawing.Color.Black;
			this.buttonReload.Location = new System.Drawing.Point(25, 113);
			this.buttonReload.Name = "buttonReload";
			this.buttonReload.Size = new System.Drawing.Size(160, 30);
			this.buttonReload.TabIndex = 12;
			this.buttonReload.Text = "업데이트 다시 실행";
			this.toolTip1.SetToolTip(this.buttonReload, "이 버튼을 클릭하시면 업데이트를 처음부터 다시 합니다");
			this.buttonReload.UseVisualStyleBackColor = false;
			this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
			// 
			// buttonManualUpdate
			// 
			this.buttonManualUpdate.BackColor = System.Drawing.Color.Gainsboro;
			this.buttonManualUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonManualUpdate.BackgroundImage")));
			this.buttonManualUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonManualUpdate.ForeColor = System.Drawing.Color.Black;
			this.buttonManualUpdate.Location = new System.Drawing.Point(200, 113);
			this.buttonManualUpdate.Name = "buttonManualUpdate";
			this.buttonManualUpdate.Size = new System.Drawing.Size(160, 30);
			this.buttonManualUpdate.TabIndex = 13;
			this.buttonManualUpdate.Text = "수동으로 업데이트 실행";
			this.toolTip1.SetToolTip(this.buttonManualUpdate, "이 버튼을 클릭하시면 업데이트를 처음부터 다시 합니다");
			this.buttonManualUpdate.UseVisualStyleBackColor = false;
			this.buttonManualUpdate.Click += new System.EventHandler(this.buttonManualUpdate_Click);
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.FloralWhite;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(12, 147);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(376, 140);
			this.textBox1.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label3.Location = new System.Drawing.Point(11, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(376, 15);
			this.label3.TabIndex = 15;
			this.label3.Text = "누리온 요양시설 장부 업데이트";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(400, 299);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.currentProgressBar);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonManualUpdate);
			this.Controls.Add(this.buttonReload);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.labelFile);
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.labelTotalPercent);
			this.Controls.Add(this.totalProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "누리온 요양시설 장부 업데이트";
			this.Activated += new System.EventHandler(this.Form1_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 해당 응용 프로그램의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			LocalServices.ServiceRedirect.Register();
			Application.Run(new Form1());
		}

		private void Form1_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the window regains focus, and this guard limits the work
			// to the first time. prepareDownload runs on the UI thread, so the list fetch and
			// database checks block the window; only the downloads move to the thread pool.
			if (this.ib_loadChk == true) return;

			this.ib_loadChk = true;

			prepareDownload();

			return;
		}

		private void readUpdateNotice()
		{
			byte[] lb_byte;
			int len;


			string ls_return = "";

			this.ial_fileExeName = new ArrayList();
			this.ial_fileName = new ArrayList();
			this.ial_fileVersion = new ArrayList();

			try
			{
				string ls_url;
				ls_url = "http://www.update-server.example/NordeLor/dalneRixNotice.htm";

				System.Net.WebRequest lo_wRq = System.Net.WebRequest.Create(ls_url);
				// Sends a POST with an empty body, so ContentLength is 0.
				lo_wRq.Method = "POST";
				lo_wRq.ContentType = "application/x-www-form-urlencoded";

				string postData = "";

				lb_byte = System.Text.Encoding.Default.GetBytes(postData);
				lo_wRq.ContentLength = lb_byte.Length;

				Stream newStream = lo_wRq.GetRequestStream();		
				newStream.Write(lb_byte, 0, lb_byte.Length);
				newStream.Close();

				Stream dataStream = lo_wRq.GetResponse().GetResponseStream();

				// Only a single Read is made, so the notice shows at most 5000 bytes, and only as
				// many as that first Read returned.
				lb_byte = new byte[5000];
				len = dataStream.Read(lb_byte, 0, lb_byte.Length);

				// Encoding.Default is the system ANSI code page, so the server text must use it.
				ls_return = System.Text.Encoding.Default.GetString(lb_byte, 0, len);

				dataStream.Close();
			}
			catch (Exception) 
			{
				MessageBox.Show("누리온 요양시설 장부 서버 접속에 문제가 있습니다.\r\n\r\n"
					+ "누리온 요양시설 장부 홈페이지 관리중에 접속으로 인한 일시적인 현상일수 있으며\r\n\r\n"
					+ "사용자가 순간적으로 접속 요청을 많이 해서 일시적으로 그럴수 있는데\r\n\r\n"
					+ "이런 경우는 잠시 후에 다시 접속을 해주시기 바랍니다. \r\n\r\n"
					+ "또는 사용자 인터넷 환경에 문제가 있을 수 있습니다.\r\n\r\n"
					+ "잠시후에 다시 실행을 하셔도 같은 증상일 경우 고객센터에 알려주시기 바랍니다.",
					"알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.ib_close = true;
			}

			// After a failure ls_return is still empty, so the text box is cleared. The next lines
			// put the caret at the start.
			this.textBox1.Text = ls_return;
			this.textBox1.SelectedText = "";
			this.textBox1.Focus();
			this.textBox1.SelectionStart = 0;
		}

		private void prepareDownload()
		{
			string  ls_sql;
			byte[] lb_byte;

			int li_start = 0;
			int li_end = 0;

			string ls_updateFileInfo = "";
			string fileName = "";
			string fileExeName = "";
			string fileVersion = "";
			string currentVersion = "";

			this.ial_fileExeName = new ArrayList();
			this.ial_fileName = new ArrayList();
			this.ial_fileVersion = new ArrayList();

			System.Text.StringBuilder result = new System.Text.StringBuilder();

			// 1. 들어가야 할 파일 내용 가져오기
			try
			{
				string ls_url;
                ls_url = "https://www.update-server.example/nordelor/dalneRixFileList.htm";

				System.Net.WebRequest lo_wRq = System.Net.WebRequest.Create(ls_url);
				lo_wRq.Method = "POST";
				lo_wRq.ContentType = "application/x-www-form-urlencoded";

				string postData = "";
				lb_byte = System.Text.Encoding.Default.GetBytes(postData);
				lo_wRq.ContentLength = lb_byte.Length;

				System.IO.Stream newStream = lo_wRq.GetRequestStream();		
				newStream.Write(lb_byte, 0, lb_byte.Length);
				newStream.Close();

				// ReadLine drops the line breaks and the lines are joined with no separator.
				// Entries may therefore wrap across lines, but a break inside a name joins its
				// pieces.
				System.IO.StreamReader dataStream  = new System.IO.StreamReader(lo_wRq.GetResponse().GetResponseStream(), System.Text.Encoding.Default);	      
				while ( dataStream.Peek() > -1 )
				{
					result.Append(dataStream.ReadLine());
				}
			}
			catch (System.Exception)
			{
				MessageBox.Show("사회복지시설 장부 접속에 문제가 있습니다.\r\n\r\n"
					+ "사회복지시설 장부 홈페이지 관리중에 접속으로 인한 일시적인 현상일수 있으며\r\n\r\n"
					+ "사용자가 순간적으로 접속 요청을 많이 해서 일시적으로 그럴수 있는데\r\n\r\n"
					+ "이런 경우는 잠시 후에 다시 접속을 해주시기 바랍니다. \r\n\r\n"
					+ "또는 사용자 인터넷 환경에 문제가 있을 수 있습니다.\r\n\r\n"
					+ "잠시후에 다시 실행을 하셔도 같은 증상일 경우 고객센터에 알려주시기 바랍니다.", 
					"알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.Close();
				return;
			}

			////2. null 데이터 처리를 위해서 데이터 파일 찾아 없으면 추가하기

			ls_updateFileInfo = result.ToString().Trim();

			// The list is parsed as repeated name:exeName=version; entries. Example
			// "a.dll:a1.dll=3;" (length 15) gives ':' at 5, so fileName is "a.dll"; '=' at 12
			// gives "a1.dll"; ';' at 14 gives "3". li_start then becomes 15, which is not below
			// 13, so the loop ends.
			while (li_start < ls_updateFileInfo.Length - 2)
			{
				// When no ':' remains, parsing stops and any trailing text is ignored.
				li_start = ls_updateFileInfo.IndexOf(":", li_start);
				if (li_start < 0)
				{
					li_start = ls_updateFileInfo.Length;
					break;
				}
				// The length expression reduces to li_start - li_end, the text between the
				// previous separator and the ':'.
				fileName = ls_updateFileInfo.Substring(li_end,  li_start-1-li_end - 1 + 2 );
				li_start ++;
				li_end = li_start;

				li_start = ls_updateFileInfo.IndexOf("=", li_start);
				fileExeName = ls_updateFileInfo.Substring(li_end , li_start - 1 - li_end + 1 );
				li_start ++;
				li_end = li_start;

				li_start = ls_updateFileInfo.IndexOf(";", li_start);
				fileVersion = ls_updateFileInfo.Substring(li_end, li_start - 1 - li_end + 1 );
				li_start ++;
				li_end = li_start;

				// The connection is opened for each entry and closed again at the end of the loop
				// body.
				if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					this.oleDbConnection1.Open();
				}

				ls_sql = " select ";
				ls_sql = ls_sql + "		fileVersion ";
				ls_sql = ls_sql + " from ";
				ls_sql = ls_sql + "		updateFileTable ";
				ls_sql = ls_sql + "	where ";
				ls_sql = ls_sql + "		fileName = ?";

				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.Parameters.AddWithValue("@fileName", fileName);
				
				try
				{
					// ExecuteScalar returns null when no row matches, so ToString throws and the
					// catch turns that, like any database error, into "".
					currentVersion = this.oleDbCommand1.ExecuteScalar().ToString().Trim();
				}
				catch (System.Exception )
				{
					currentVersion = "";
				}

				this.oleDbCommand1.Dispose();

				// An unknown file is recorded with version '0'. currentVersion stays "", so the
				// entry is queued whenever the server version is non-empty. The stored version
				// changes only after a successful copy in updateFiles.
				if (currentVersion == "")
				{
					ls_sql = " insert ";
					ls_sql = ls_sql + "	into updateFiletable ";
					ls_sql = ls_sql + "		(fileName, fileVersion) ";
					ls_sql = ls_sql + "	values ";
					ls_sql = ls_sql + "		(?, '0') ";

					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
					this.oleDbCommand1.Parameters.AddWithValue("@fileName", fileName);
					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}

				// Versions are compared as strings for inequality, not order, so a lower server
				// version also triggers a download. Both names must resolve inside the startup
				// folder, and the exe name also inside updateFile.
				if (currentVersion != fileVersion
					&& IsInsideFolder(Application.StartupPath, fileName)
					&& IsInsideFolder(Application.StartupPath, fileExeName)
					&& IsInsideFolder(Application.StartupPath + @"\updateFile", fileExeName))
				{
					this.ii_updateCount++;
					this.ial_fileExeName.Add(fileExeName);
					this.ial_fileName.Add(fileName);
					this.ial_fileVersion.Add(fileVersion);				
				}

				this.oleDbConnection1.Close();
				
			}
			// Called even when nothing qualified. The batch then receives an empty URL array.
			processDownload();

		}

		private void processDownload()
		{ 
			int i;
			int li_path = 0;
			string ls_url = "";
			string sPath = "";
			string fileName = "";
			string fileExeName = "";
			string fileVersion = "";

			string rootPath = "https://www.update-server.example/nordelor/updateFile/";

			int iCnt = ii_updateCount * 2; // 다운로드 횟수

			// One download address per queued entry, in the same order as the lists.
			string[] uris = new string[ ii_updateCount];; 

			string defPath=System.Windows.Forms.Application.StartupPath;
			string tgtPath = defPath + @"\updateFile";	

			// The updateFile folder is recreated empty, so files left from an earlier run are
			// removed before downloading.
			if (!Directory.Exists(tgtPath))
			{
				Directory.CreateDirectory( tgtPath );
			}
			else
			{
				Directory.Delete(tgtPath, true);
				Directory.CreateDirectory( tgtPath );
			}

				for ( i = 0; i < ii_updateCount; i++)
					{
						fileName = ial_fileName[i].ToString();
						fileExeName = ial_fileExeName[i].ToString();

						// Only the part before the first backslash is created here. For
						// "a\b\c.dll" only "a" is created.
						li_path =  fileName.IndexOf(@"\");

						if (li_path < 0) 
						{
							sPath = defPath;
						}
						else
						{
							sPath = defPath + @"\"+ fileName.Substring(0, li_path);
							if (!Directory.Exists(sPath))
							{
								Directory.CreateDirectory(sPath);
							}
						}

						fileVersion = ial_fileVersion[i].ToString();
						this.cancelEvent = new ManualResetEvent(false);
						// The address is the server folder plus the exe name. updateFiles later
						// copies from updateFile\<exe name>, so the downloads must land under
						// those names.
						uris[i] = rootPath + fileExeName;
					}
	 
				DownloadInstructions di = new DownloadInstructions(uris, tgtPath);
				// Runs on a pool thread so the window keeps painting. Its callbacks return to the
				// UI thread through Invoke.
				ThreadPool.QueueUserWorkItem(
					new WaitCallback(this.BatchDownload), di);
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// ib_close may already be set by the constructor or by readUpdateNotice.
			if ( this.ib_close == true) { this.Close(); return; }

			try 
			{
				if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
				{
					this.oleDbConnection1.Open();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "확인(A)");
			}

			string ls_sql;

			// Clears any 'update.OK' row at every start. A failure of this delete is ignored.
			ls_sql = " delete ";
			ls_sql = ls_sql + "		from updateFileTable ";
			ls_sql = ls_sql + "	where ";
			ls_sql = ls_sql + "		fileName = 'update.OK'";
			
			try
			{
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
				this.oleDbCommand1.ExecuteNonQuery();
				this.oleDbCommand1.Dispose();
			}
			catch (System.Exception )
			{
			}

			oleDbConnection1.Close();

			this.Invoke( this.activeStateChanger, new object[] { false, true } );
		}

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Releases the database file if a step left the connection open.
			if (oleDbConnection1.State == System.Data.ConnectionState.Open)
			{
				oleDbConnection1.Close();
			}
		}

		private void SingleDownload( object data )
		{
			this.Invoke( this.activeStateChanger, new object[] { true, true } );

			try 
			{
				DownloadInstructions di = (DownloadInstructions)data;
				this.Invoke( this.fileNameChanger, new object[] { Path.GetFileName( di.Destination ) });

				using ( FileDownloader fd = new FileDownloader() )
				{
					fd.ProgressChanged += new DownloadProgressHandler( this.SingleProgressChanged );
					fd.StateChanged += new DownloadProgressHandler( this.StateChanged );
					fd.Download( di.URLs[0], di.Destination, this.cancelEvent );
				}
				
			}
			catch ( Exception ex )
			{
				ShowErrorMessage( ex );
			}

			this.Invoke( this.activeStateChanger, new object[] { false, true } );
		}

		private void BatchDownload( object data )
		{
			// Invoke blocks this pool thread until the UI thread has run the delegate, so UI work
			// and download progress never overlap.
			this.Invoke( this.activeStateChanger, new object[] { true, false } );

			try 
			{
				DownloadInstructions di = (DownloadInstructions)data;

				using ( BatchDownloader bDL = new BatchDownloader() )
				{
					bDL.CurrentProgressChanged += new DownloadProgressHandler( this.SingleProgressChanged );
					bDL.StateChanged += new DownloadProgressHandler( this.StateChanged );
					bDL.FileChanged += new DownloadProgressHandler( this.bDL_FileChanged );
					bDL.TotalProgressChanged += new DownloadProgressHandler( this.bDL_TotalProgressChanged );

					bDL.Download( di.URLs, di.Destination, (ManualResetEvent)this.cancelEvent );

				}
			}
			catch ( Exception ex )
			{
				// The message box is shown from the pool thread. The final state call below still
				// runs afterwards.
				ShowErrorMessage( ex );	
			}

			// This inactive signal lets ChangeActiveState close the form if updateVersion set
			// ib_close.
			this.Invoke( this.activeStateChanger, new object[] { false, false } );
		}

		private void SingleProgressChanged( object sender, DownloadEventArgs e )
		{
			this.Invoke( this.singlePercentChanger, new object[] { e.PercentDone } );
		}

		private void StateChanged( object sender, DownloadEventArgs e )
		{
			this.Invoke( this.statusChanger, new object[] { e.DownloadState } );
		}

		private void bDL_FileChanged( object sender, DownloadEventArgs e )
		{
			this.Invoke( this.fileNameChanger, new object[] { e.DownloadState } );
		}

		private void bDL_TotalProgressChanged( object sender, DownloadEventArgs e )
		{
			this.Invoke( this.totalPercentChanger, new object[] { e.PercentDone } );
		}

		private void ChangeFileName( string fileName )
		{
			this.labelFile.Text = "업데이트 파일 : " + fileName;
		}

		private void ChangeStatus( string status )
		{
		}

		private void ChangeSinglePercent( int percent )
		{

			// Invoke keeps the worker waiting, so the 500 ms sleep at 100% pauses the download
			// thread as well as the window after each file.
			this.labelPercent.Text = string.Format("{0} {1}", percent, "%");

			this.currentProgressBar.Value = percent;

			if (percent == 100) System.Threading.Thread.Sleep(500);
		}

		private void ChangeTotalPercent( int percent )
		{
			this.labelTotalPercent.Text = string.Format("{0} {1}", percent, "%");

			// The bar keeps its default Maximum, so percent must stay within 0 to 100 or setting
			// Value throws.
			this.totalProgressBar.Value = percent;

			if (this.ib_chk == true) return;

			if ( percent == 100 )
			{
				if (this.ib_chk == false)
				{
					// Runs on the UI thread inside the worker's Invoke call, so the worker waits
					// until all files are copied.
					updateFiles();
					buttonOK.Focus();

					this.buttonManualUpdate.Visible = false;
					this.buttonReload.Visible = false;
					this.buttonOK.Visible = true;
					this.buttonOK.Focus();
					this.label1.Visible = false;

					// Runs after the copy. If it fails, ib_close is set, yet ib_updateOK is still
					// set below, so the OK button can launch the application.
					this.updateVersion();
					this.ib_updateOK=true;
				}
			
				this.ib_chk = true;
			}
		}

		private void updateVersion()
		{
			string sWriteUrl = "http://www.update-server.example/nordelor/NordeLorVersion.html";

			char[] seperator = new char[]{'?', '=', '&'};

			try
			{
				System.Net.WebRequest ls_wRq = System.Net.WebRequest.Create(sWriteUrl);
				ls_wRq.Method = "POST";
				ls_wRq.ContentType = "application/x-www-form-urlencoded";

				System.Text.StringBuilder sbPost = new System.Text.StringBuilder();
				// No body is sent. The response is read to the end and discarded, so only success
				// or failure matters.
				ls_wRq.ContentLength = 0;

				System.IO.Stream dataStream = ls_wRq.GetResponse().GetResponseStream();

				System.Text.Encoding encode = System.Text.Encoding.Default;
				System.IO.StreamReader sr = new System.IO.StreamReader(dataStream, encode);

				char[] cBuffer = new Char[256];

				int count = sr.Read( cBuffer, 0, 256 );
				while ( count > 0 ) 
				{
					new System.String (cBuffer, 0, count);
					count = sr.Read(cBuffer, 0, 256);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("사회복지시설 장부 접속에 문제가 있습니다.\r\n\r\n"
					+ "사회복지시설 장부 홈페이지 관리중에 접속으로 인한 일시적인 현상일수 있으며\r\n\r\n"
					+ "사용자가 순간적으로 접속 요청을 많이 해서 일시적으로 그럴수 있는데\r\n\r\n"
					+ "이런 경우는 잠시 후에 다시 접속을 해주시기 바랍니다. \r\n\r\n"
					+ "또는 사용자 인터넷 환경에 문제가 있을 수 있습니다.\r\n\r\n"
					+ "잠시후에 다시 실행을 하셔도 같은 증상일 경우 고객센터에 알려주시기 바랍니다.\r\n\r\n",
					"알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.ib_close = true;	// 받는 스레드가 끝나며 닫는다 (ChangeActiveState)
			}

		}

		private void ChangeActiveState( bool active, bool singleFile )
		{
			// Calls that report an active state never close the form. Only the final inactive call
			// does, and only when ib_close is set.
			if (!active && this.ib_close) this.Close();
		}

		private static bool IsInsideFolder( string baseFolder, string relativePath )
		{
			try
			{
				// Adding the trailing separator stops a sibling such as C:\AppOther from matching
				// C:\App. With base C:\App, "..\x.dll" resolves to C:\x.dll and gives false, while
				// "sub\x.dll" gives true. Any exception from an invalid path also gives false.
				string basePath = Path.GetFullPath(Path.GetFullPath(baseFolder).TrimEnd('\\') + @"\");
				string fullPath = Path.GetFullPath(basePath + relativePath);
				return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static void ShowErrorMessage( Exception ex )
		{
			MessageBox.Show(string.Format("업데이트중 문제 발생 : {0} \r\n\r\n관련 메시지 '{1}'\r\n\r\n고객센터에 메시지 내용을 알려주십시오.", ex.GetType(), ex.Message), "알림");
		}

		#region 임시 다운로드 클래스
		private class DownloadInstructions
		{
			private string[] urls;
			private string destination;

			public DownloadInstructions( string[] urls, string destination )
			{
				this.urls = urls;
				this.destination = destination;
			}

			public string[] URLs
			{
				// Each read returns a copy of the array, so callers cannot change the stored
				// addresses.
				get { return (string[])urls.Clone(); }
			}

			public string Destination
			{
				get { return destination; }
			}
		}
		#endregion

		/// <summary>
		/// Signatures matching the Change* methods, used only with Invoke.
		/// </summary>
		private delegate void BoolsDelegate( bool value1, bool value2 );
		private delegate void IntDelegate( int value );
		private delegate void StringDelegate( string value );

		private void label1_Click(object sender, System.EventArgs e)
		{
			// Asks for confirmation before closing while an update may be running.
			DialogResult dr = MessageBox.Show("업데이트 진행중입니다.\r\n\r\n"
				+ "안정된 업데이트를 위해서는 종료하지않으시기를 권장합니다.\r\n\r\n"
				+ "종료하시겠습니까 ?",
				"알림", 
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			if( dr == DialogResult.Yes )
			{
				this.Close();
			}
		}

		private bool deletePreviousFile()
		{
			int i;

			string defPath=Application.StartupPath;

			for ( i = 0; i < this.ii_updateCount; i++)
			{
				if (this.ial_fileName[i].ToString() != "nordelor.OK")
				{
					try
					{
						File.Delete( defPath + @"\"+ this.ial_fileExeName[i].ToString() );
					}
					catch(Exception)
					{
						System.Windows.Forms.MessageBox.Show(this.ial_fileName[i].ToString() + "가 현재 실행중입니다.\r\n\r\n"
							+ "종료후에 다시 실행해주십시오.",
							"누리온 사회복지시설 장부",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Asterisk,
							System.Windows.Forms.MessageBoxDefaultButton.Button1);
					
						return false;
					}
				}
			}
			return true;
		}

		private void updateFiles()
		{	 
			int i;
			int li_path;
			
			string ls_sql = "";

			string defPath=Application.StartupPath;
			string sPath = "";
			
			int  li_count = this.ial_fileName.Count;


			string targetFile = "";
			string sourcePath = defPath + @"\"+ "updateFile";
			string[] sourceFiles = System.IO.Directory.GetFiles(sourcePath);

			// Directory.GetFiles above already runs before this guard, so a missing updateFile
			// folder throws even on a repeated call.
			if (this.ib_updateChk == true) return;

			if (this.oleDbConnection1.State == System.Data.ConnectionState.Closed)
			{
				this.oleDbConnection1.Open();
			}

			this.ib_updateChk = true;

			string execFile = "";
			for ( i = 0; i < ii_updateCount; i++)
			{
				if (this.ial_fileName[i].ToString().IndexOf("update.OK") > 0) break;

				// Example: fileName "Reports\r.dll" with exe "r1.dll" gives sPath
				// <startup>\Reports and targetFile "r.dll", so updateFile\r1.dll is copied there.
				li_path = this.ial_fileName[i].ToString().IndexOf(@"\");
				execFile = this.ial_fileExeName[i].ToString();

				if (li_path < 0) 
				{
					sPath = defPath;
					targetFile = this.ial_fileName[i].ToString();
				}
				else
				{
					sPath = defPath + @"\"+ this.ial_fileName[i].ToString().Substring(0, li_path);
					targetFile =  this.ial_fileName[i].ToString().Substring(li_path + 1 , this.ial_fileName[i].ToString().Length - li_path - 1);

					if (!Directory.Exists(sPath))
					{
						Directory.CreateDirectory( sPath );
					}
				}

				if (targetFile != "update.OK" && targetFile.Trim()!="")
				{
					// Overwrites the installed file. The version row below is updated only if this
					// copy succeeds.
					File.Copy(sourcePath + @"\" + execFile , sPath + @"\" + targetFile, true);

					ls_sql =" update ";
					ls_sql = ls_sql + "		updateFiletable ";
					ls_sql = ls_sql + "	set ";
					ls_sql = ls_sql + "		fileVersion = ?";
					ls_sql = ls_sql + "	where ";
					ls_sql = ls_sql + "		fileName = ?";
			     
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql, this.oleDbConnection1);
					// OleDb parameters are positional, so they must be added in the same order as
					// the '?' marks: version first, then name.
					this.oleDbCommand1.Parameters.AddWithValue("@fileVersion", this.ial_fileVersion[i].ToString());
					this.oleDbCommand1.Parameters.AddWithValue("@fileName", this.ial_fileName[i].ToString());
					this.oleDbCommand1.ExecuteNonQuery();
					this.oleDbCommand1.Dispose();
				}

			}

	     	//파일 다 복사되고
			System.Threading.Thread.Sleep(1000);

			this.buttonOK.Focus();
			this.oleDbConnection1.Close();
		}


		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Launches the application only after a completed update. The form closes in either
			// case.
			if (this.ib_updateOK == true )
			{
				try
				{
					System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "nordelor.exe"));
				}
				catch (Exception ex)
				{	
					MessageBox.Show(ex.Message);
					MessageBox.Show("[업데이트 안내문]\r\n\r\n"
						+"를 다시 실행해주십시오.", "알림", MessageBoxButtons.OK, 
						MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
			}

			this.Close();
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void buttonReload_Click(object sender, System.EventArgs e)
		{
			// Starts a fresh dalneRix.exe from the startup folder and closes this instance, so the
			// whole check runs again from the constructor.
			System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "dalneRix.exe"));
			this.Close();
		}

		private void buttonManualUpdate_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.ProcessStartInfo startinfo = new System.Diagnostics.ProcessStartInfo();
			// Opens the manual installer's address in iexplore. The form closes whether or not the
			// browser starts.
			startinfo.FileName = "iexplore";	
			startinfo.Arguments = "https://www.update-server.example/nordelor/updateFile/ManualUpdate.exe";
			startinfo.CreateNoWindow = true;

			try { new System.Diagnostics.Process{StartInfo = startinfo }.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 브라우저가 없는 곳(Mono)에서는 열지 않고 닫는다
			this.Close();

		}
	}
}
