/*
 * Imports a pay ledger from an Excel workbook. The chosen file's first listed sheet is read
 * through the ACE OLE DB provider as rows of text, with every cell normalised by ManageTitle. The
 * band row and the title row then locate the employee number, the pay date, up to eight pay
 * columns, eight deduction columns and the company share of each deduction. One DB_pay is built
 * for each data row that has an employee number. A caller shows the dialog, checks IsSaved, then
 * reads the rows and the two eight-slot title lists through the getters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace nordelor
{
    /// <summary>
    /// Reads a pay-ledger workbook laid out like FormPayList's own export: a band row ("공제(본인부담)",
    /// "공제(회사부담)", "근로시간") above a title row holding "직원번호" and "지급일자"; the pay columns
    /// lie between "인건비구분" and the employee deductions. One DB_pay per data row with an employee
    /// number. Titles are returned normalised the way FormPayList normalises its own slot titles.
    /// </summary>
    public class FormUploadPayExcel : Form
    {
        private IContainer components = null;
        private Label label1;
        private Button buttonSelectFile;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// Set only after a read that yields at least one row, so a cancelled dialog, a failed read
        /// or an empty result leaves it false.
        /// </summary>
        private bool ib_save = false;
        private List<DB_pay> resultExcelDatas = new List<DB_pay>();
        private List<string> resultExcelTitlePay = new List<string>();
        private List<string> resultExcelTitleMinus = new List<string>();

        public FormUploadPayExcel()
        {
            InitializeComponent();
        }

        public bool IsSaved()
        {
            return ib_save;
        }

        public List<DB_pay> GetResultExcelDatas()
        {
            return resultExcelDatas;
        }

        public List<string> GetResultExcelTitlePay()
        {
            return resultExcelTitlePay;
        }

        public List<string> GetResultExcelTitleMinus()
        {
            return resultExcelTitleMinus;
        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                // A read error shows its message and keeps the dialog open so another file can be
                // chosen.
                ReadPayExcel(openFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, FormBase.brandTitle);
                return;
            }

            if (resultExcelDatas.Count == 0)
            {
                MessageBox.Show("급여 자료를 찾지 못했습니다. 급여 대장 양식의 엑셀 파일을 선택해주십시오.", FormBase.brandTitle);
                return;
            }

            ib_save = true;
            this.Close();
        }

        private void ReadPayExcel(string as_fileName)
        {
            List<List<string>> rows = new List<List<string>>();

            // HDR=NO keeps the first sheet row as data, and IMEX=1 reads mixed columns as text.
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + as_fileName + "\";Extended Properties=\"Excel 12.0;HDR=NO;IMEX=1\"");
            conn.Open();

            DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            // Only the first table that the schema lists is read.
            OleDbCommand cmd = new OleDbCommand(" select * from [" + dt.Rows[0]["Table_Name"].ToString() + "] ", conn);
            OleDbDataReader rd = cmd.ExecuteReader();

            while (rd.Read())
            {
                List<string> cells = new List<string>();
                try
                {
                    // The row ends where the column index runs past the sheet's last column.
                    for (int i = 0; ; i++)
                    {
                        // Every cell passes through ManageTitle, data as well as titles, so values
                        // also lose their spaces and anything after a newline.
                        cells.Add(ManageTitle(rd[i].ToString()));
                    }
                }
                catch (IndexOutOfRangeException)
                {
                }
                rows.Add(cells);
            }
            rd.Close();
            conn.Close();

            resultExcelDatas.Clear();
            resultExcelTitlePay.Clear();
            resultExcelTitleMinus.Clear();

            int li_titleRow = rows.FindIndex(r => r.Contains("직원번호"));
            // A result of -1 means there is no title row, and 0 means there is no band row above
            // it. Both end the read with empty results.
            if (li_titleRow < 1)
            {
                return;
            }

            List<string> bands = rows[li_titleRow - 1];
            List<string> titles = rows[li_titleRow];
            int li_ecode = titles.IndexOf("직원번호");
            int li_paydate = titles.IndexOf("지급일자");
            // The pay columns start just right of "인건비구분". If that title is missing this is 0,
            // which the check below rejects.
            int li_pay = titles.IndexOf("인건비구분") + 1;
            int li_minus = bands.IndexOf("공제(본인부담)");
            int li_cminus = bands.IndexOf("공제(회사부담)");
            int li_end = bands.IndexOf("근로시간");
            // Without "근로시간" the company band runs to the last title column.
            if (li_end < 0)
            {
                li_end = titles.Count;
            }
            // Each band index is the column holding that band's label. The read needs a pay date
            // and pay columns, and it needs the deduction band after the pay start and the company
            // band after that. This also rejects a missing band (-1).
            if (li_paydate < 0 || li_pay < 1 || li_minus < li_pay || li_cminus < li_minus)
            {
                return;
            }

            for (int j = 0; j < 8; j++)
            {
                // Slots beyond a band's width get "". With pay starting at 5 and deductions at 9,
                // slots 0–3 hold titles 5–8 and slots 4–7 are blank. Columns past the eighth are
                // ignored.
                resultExcelTitlePay.Add(li_pay + j < li_minus ? titles[li_pay + j] : "");
                resultExcelTitleMinus.Add(li_minus + j < li_cminus ? titles[li_minus + j] : "");
            }

            for (int r = li_titleRow + 1; r < rows.Count; r++)
            {
                List<string> row = rows[r];
                // Rows with an empty employee number are skipped.
                if (row[li_ecode] == "")
                {
                    continue;
                }

                DB_pay pay = new DB_pay();
                pay.e_code = row[li_ecode];
                // Only the first eight digits of the pay date are kept, and separators are
                // dropped.
                pay.paydate = new string(row[li_paydate].Where(char.IsDigit).Take(8).ToArray());

                for (int j = 0; j < 8; j++)
                {
                    if (li_pay + j < li_minus)
                    {
                        pay.list_pay[j] = GetAmount(row[li_pay + j]);
                    }
                    if (li_minus + j < li_cminus)
                    {
                        pay.list_minus[j] = GetAmount(row[li_minus + j]);

                        // The company share sits under the same title in the company band.
                        int li_c = titles.IndexOf(titles[li_minus + j], li_cminus, li_end - li_cminus);
                        if (li_c > -1)
                        {
                            pay.list_cminus[j] = GetAmount(row[li_c]);
                        }
                    }
                }

                resultExcelDatas.Add(pay);
            }
        }

        private double GetAmount(string as_value)
        {
            double ld_value = 0;
            // Commas are removed first, so "1,234,000" gives 1234000. Blank or unparsable text
            // gives 0.
            double.TryParse(as_value.Replace(",", ""), out ld_value);
            return ld_value;
        }

        /// <summary>
        /// The same normalisation as FormPayList.ManageTitle: text before the first newline,
        /// "장기요양" renamed "장기요양보험", spaces removed.
        /// </summary>
        private string ManageTitle(string value)
        {
            // A "\r\n" break leaves a trailing \r before the cut, which the final Trim removes.
            int inm = value.IndexOf("\n");

            if (inm > -1)
            {
                value = value.Substring(0, inm);
            }

            if (value == "장기요양")
            {
                value = "장기요양보험";
            }

            return value.Replace(" ", "").Trim();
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
        /// The dialog holds one label and one button, wired to buttonSelectFile_Click. The file
        /// dialog lists only .xls and .xlsx files.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 60);
            this.label1.TabIndex = 0;
            this.label1.Text = "급여 대장 엑셀 파일을 선택해주십시오.\r\n\r\n직원번호가 직원 정보의 엑셀 코드와 같은 직원만 추가되며, 지급/공제 항목은 급여 양식 설정의 항목명과 같은 항목에 입력됩니다.";
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Location = new System.Drawing.Point(290, 88);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(150, 30);
            this.buttonSelectFile.TabIndex = 1;
            this.buttonSelectFile.Text = "엑셀 파일 선택";
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "엑셀 파일|*.xls;*.xlsx";
            // 
            // FormUploadPayExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 135);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUploadPayExcel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "급여 엑셀 업로드";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
