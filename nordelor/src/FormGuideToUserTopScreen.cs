/*
 * A dialog for editing one line of guide text that is shown in a banner preview, loaded from and
 * saved to a web endpoint keyed by FormBase.managerID. The constructor calls GetData, which fills
 * textBoxGuide, and then snapshots the trimmed text into o_guide1. Each edit passes through
 * textBoxGuide_TextChanged, which mirrors the text into labelPreview and strips quote and tilde
 * characters. SaveData posts the text and, only on success, refreshes o_guide1 and the shared
 * FormBase.brandTopGuide before closing. FormClosing compares the box against o_guide1 to decide
 * whether to offer a save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Drawing.Printing;

namespace nordelor
{
    public class FormGuideToUserTopScreen : Form
    {
        private bool ib_save;
        private bool isDataChanged;
        private bool isLoading;
        private IContainer components;

        int ii_money = 0;

        System.Data.OleDb.OleDbConnection oleDbConnection1;
        System.Data.OleDb.OleDbCommand oleDbCommand1;
        private Panel panel1;
        private Label labelPreview;
        private Button buttonSave;

        private int ii_selectionIndent = 0;
        private String userID = "";
        private String userName = "";

        private ToolTip toolTip1;
        private ColorDialog colorDialog1;
        private ColorDialog colorDialog2;
        private FontDialog fontDialog1;
        private Label label1;
        private Label label2;
        private Label label5;
        private TextBox textBoxGuide;
        private OpenFileDialog openFileDialog1;
        private GroupBox groupBox2;
        /// <summary>
        /// Trimmed guide text as last loaded or saved. FormClosing compares the box against it to
        /// detect unsaved edits.
        /// </summary>
        private String o_guide1 = "";
        public FormGuideToUserTopScreen()
        {
            InitializeComponent();

            string ls_appPath = Application.StartupPath;

            oleDbConnection1.ConnectionString = FormBase.dbCs;

            // The snapshot must be taken after GetData. Otherwise the loaded text would itself
            // count as a change and trigger the save prompt on close.
            GetData();
            o_guide1 = textBoxGuide.Text.Trim();
            if (File.Exists(Application.StartupPath + "\\App.ico"))
            {
                Icon = new Icon(Application.StartupPath + "\\App.ico");
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public bool IsSaved()
        {
            return this.ib_save;
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGuideToUserTopScreen));
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPreview = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.colorDialog2 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.textBoxGuide = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.labelPreview);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1334, 91);
            this.panel1.TabIndex = 1;
            // 
            // labelPreview
            // 
            this.labelPreview.BackColor = System.Drawing.Color.Transparent;
            this.labelPreview.ForeColor = System.Drawing.Color.White;
            this.labelPreview.Location = new System.Drawing.Point(6, 64);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Size = new System.Drawing.Size(1325, 23);
            this.labelPreview.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.ForeColor = System.Drawing.Color.Black;
            this.buttonSave.Location = new System.Drawing.Point(1081, 60);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(202, 38);
            this.buttonSave.TabIndex = 109;
            this.buttonSave.Text = "안내문 저장";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 10;
            this.toolTip1.ReshowDelay = 100;
            // 
            // textBoxGuide
            // 
            this.textBoxGuide.Location = new System.Drawing.Point(13, 30);
            this.textBoxGuide.Name = "textBoxGuide";
            this.textBoxGuide.Size = new System.Drawing.Size(1270, 21);
            this.textBoxGuide.TabIndex = 110;
            this.textBoxGuide.TextChanged += new System.EventHandler(this.textBoxGuide_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(316, 12);
            this.label1.TabIndex = 111;
            this.label1.Text = "1) 툴바 하단에 출력할 안내문을 편집 후 저장해주십시오. ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(333, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(451, 12);
            this.label2.TabIndex = 112;
            this.label2.Text = "입력 예) 회계 : 000-0000-0000 | 세무 : 000-0000-0000 | 이메일 : abcd@mail.com";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(324, 12);
            this.label5.TabIndex = 115;
            this.label5.Text = "2) 관리자 아이디에 속한 모든 요양시설에 공통 적용됩니다.";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "JPG 파일|*.jpg";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonSave);
            this.groupBox2.Controls.Add(this.textBoxGuide);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(14, 115);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1308, 115);
            this.groupBox2.TabIndex = 117;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " 상단 안내문 편집";
            // 
            // FormGuideToUserTopScreen
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1334, 462);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1350, 500);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1350, 500);
            this.Name = "FormGuideToUserTopScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "업체 설정";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGuideToUserTopScreen_FormClosing);
            this.Load += new System.EventHandler(this.FormGuideToUserTopScreen_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region subroutine

        /// <summary>
        /// Posts the manager code, the partner password and the trimmed guide as a form-urlencoded
        /// body. On failure it shows the error and leaves o_guide1 untouched, so the form stays
        /// "dirty".
        /// </summary>
        private void SaveData()
        {
            HttpWebResponse oResponse = null;

            String ls_Url = "https://www.service.example/NordeLor/updateGuide1ByPartner.php";
            char[] ac_arg = { '?', '=', '&' };

            string ls_Param = "personInChargeCode=" + EncodeFormValue(FormBase.managerID);
            ls_Param += "&partnerPassword=" + EncodeFormValue(FormBase.partnerPassword);
            ls_Param += "&guide1=" + EncodeFormValue(textBoxGuide.Text.Trim());

            byte[] byteDataParams = null;
            int i, idx = 0;

            try
            {
                HttpWebRequest HttpWReq = (HttpWebRequest)WebRequest.Create(ls_Url);
                HttpWReq.Method = "POST";
                HttpWReq.ContentType = "application/x-www-form-urlencoded";

                StringBuilder postData = new StringBuilder();

                if (ls_Param != null)
                {
                    // Copies the parameter string in pieces split at '?', '=' and '&', appending
                    // each separator back, so the output equals the input. For example, "a=1&b=2"
                    // becomes "a", "=", "1", "&", "b", "=", "2". Separators inside values were
                    // already escaped by EncodeFormValue.
                    while (idx < ls_Param.Length)
                    {
                        i = ls_Param.IndexOfAny(ac_arg, idx);
                        if (i == -1)
                        {
                            postData.Append(ls_Param.Substring(idx, ls_Param.Length - idx));
                            break;
                        }
                        postData.Append(ls_Param.Substring(idx, i - idx));
                        postData.Append(ls_Param.Substring(i, 1));
                        idx = i + 1;
                    }

                    // ContentLength must be the byte count of this exact encoding, not the
                    // character count. Non-ASCII text can take more than one byte per character.
                    byteDataParams = Encoding.Default.GetBytes(postData.ToString());

                    HttpWReq.ContentLength = byteDataParams.Length;

                    Stream StrmPost = HttpWReq.GetRequestStream();
                    StrmPost.Write(byteDataParams, 0, byteDataParams.Length);
                    StrmPost.Close();
                }
                else
                {
                    HttpWReq.ContentLength = 0;
                }

                // GetResponse throws a WebException for error status codes, which sends control to
                // the catch below.
                oResponse = (HttpWebResponse)HttpWReq.GetResponse();
                Stream oStrmResponse = oResponse.GetResponseStream();
                Encoding EncodeType = System.Text.Encoding.Default;
                String sResult = new StreamReader(oStrmResponse, EncodeType).ReadToEnd();

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
                // Returning here skips the snapshot update below, so FormClosing still sees a
                // difference and cancels the close.
                return;
            }
            finally
            {
                if (oResponse != null)
                {
                    oResponse.Close();
                }
            }
            // Runs only after a completed request. Syncing o_guide1 first means the Close call
            // below passes FormClosing without a prompt.
            o_guide1 = textBoxGuide.Text.Trim();
            FormBase.brandTopGuide = textBoxGuide.Text.Trim();
            this.Close();
        }
        /// <summary>
        /// Posts only the manager code and treats the whole response body as the guide text. If the
        /// request fails, ls_sResult stays "" and the box is emptied.
        /// </summary>
        private void GetData()
        {
            HttpWebResponse oResponse = null;

            String ls_Url = "http://www.service.example/NordeLor/getGuide1ByPartner.php";
            char[] ac_arg = { '?', '=', '&' };

            string ls_Param = "personInChargeCode=" + EncodeFormValue(FormBase.managerID);
            byte[] byteDataParams = null;
            int i, idx = 0;
            string ls_sResult = "";

            try
            {
                HttpWebRequest HttpWReq = (HttpWebRequest)WebRequest.Create(ls_Url);
                HttpWReq.Method = "POST";
                HttpWReq.ContentType = "application/x-www-form-urlencoded";

                StringBuilder postData = new StringBuilder();

                if (ls_Param != null)
                {
                    while (idx < ls_Param.Length)
                    {
                        i = ls_Param.IndexOfAny(ac_arg, idx);
                        if (i == -1)
                        {
                            postData.Append(ls_Param.Substring(idx, ls_Param.Length - idx));
                            break;
                        }
                        postData.Append(ls_Param.Substring(idx, i - idx));
                        postData.Append(ls_Param.Substring(i, 1));
                        idx = i + 1;
                    }

                    byteDataParams = Encoding.Default.GetBytes(postData.ToString());

                    HttpWReq.ContentLength = byteDataParams.Length;

                    Stream StrmPost = HttpWReq.GetRequestStream();
                    StrmPost.Write(byteDataParams, 0, byteDataParams.Length);
                    StrmPost.Close();
                }
                else
                {
                    HttpWReq.ContentLength = 0;
                }

                oResponse = (HttpWebResponse)HttpWReq.GetResponse();
                Stream oStrmResponse = oResponse.GetResponseStream();
                Encoding EncodeType = System.Text.Encoding.Default;
                String sResult = new StreamReader(oStrmResponse, EncodeType).ReadToEnd();

                ls_sResult = sResult;
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);

            }
            finally
            {
                if (oResponse != null)
                {
                    oResponse.Close();
                }
            }

            // This assignment raises textBoxGuide_TextChanged, which updates the preview and
            // strips the filtered characters before the constructor takes its snapshot.
            textBoxGuide.Text = ls_sResult;
        }

        /// <summary>
        /// Percent-escapes only the characters that would break the form body: %, &amp;, +, =, #
        /// and ?. Everything else, including spaces and non-ASCII characters, passes through
        /// unchanged. For example, "a&amp;b=c" becomes "a%26b%3Dc" and "%" becomes "%25". A null
        /// value becomes "".
        /// </summary>
        private static string EncodeFormValue(string value)
        {
            if (value == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '%' || c == '&' || c == '+' || c == '=' || c == '#' || c == '?')
                {
                    sb.Append('%').Append(((int)c).ToString("X2"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Prompts only when the trimmed text differs from the last loaded or saved value.
        /// Answering No lets the form close and discards the edit.
        /// </summary>
        private void FormGuideToUserTopScreen_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (o_guide1 != textBoxGuide.Text.Trim())
            {
                if (MessageBox.Show("변경된 툴바 안내문데로 저장하시겠습니까 ?", FormBase.brandTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                    // A failed save leaves o_guide1 unchanged, so the close is cancelled and the
                    // user keeps the unsaved text.
                    if (o_guide1 != textBoxGuide.Text.Trim())
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// The preview first gets the trimmed text, quotes and tildes included. When the Replace
        /// call below removes something, assigning Text raises this handler again, which refreshes
        /// the preview with the stripped text. For example, typing "a'b" ends with both the box and
        /// the preview showing "ab".
        /// </summary>
        private void textBoxGuide_TextChanged(object sender, EventArgs e)
        {
            labelPreview.Text = textBoxGuide.Text.Trim();

            textBoxGuide.Text = textBoxGuide.Text.Replace("'", "").Replace("~", "");
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Returns the file size in whole kilobytes, rounded down, except that any non-empty file
        /// under 1024 bytes counts as 1. For example, 0 bytes gives 0, 500 gives 1, 2047 gives 1
        /// and 2048 gives 2. FileInfo.Length throws FileNotFoundException if the path does not
        /// exist.
        /// </summary>
        private long GetFileSize(String as_filePath)
        {

            long l_fileSize = 0;
            long l_picSize = 0;

            FileInfo fi = new FileInfo(as_filePath);

            l_fileSize = fi.Length;

            if (l_fileSize < 1024)
            {
                if (l_fileSize == 0)
                {
                    l_picSize = 0;
                }
                else
                {
                    l_picSize = 1;
                }
            }
            else
            {
                l_picSize = l_fileSize / 1024;
            }

            return l_picSize;
        }


        private void buttonStamp_Click(object sender, EventArgs e)
        {

        }

        private void buttonStampDelete_Click(object sender, EventArgs e)
        {

        }

        private void FormGuideToUserTopScreen_Load(object sender, EventArgs e)
        {

        }

        private void buttonRegisterTaxID_Click(object sender, EventArgs e)
        {

        }

        private void buttonDeleteTaxID_Click(object sender, EventArgs e)
        {

        }
    }
}
