/*
 * Loads bank statement exports, in several KB layouts and one Citi layout, through the Jet or ACE
 * OLE DB providers, and appends each accepted transaction row to the class's shared lists
 * ial_date, ial_sort, ial_memo, ial_bankBy, ial_output, ial_income and ial_remain. Each reader
 * opens the shared oleDbConnection1 by trying connection strings in turn, takes the first table
 * the schema reports, fills a DataSet with select *, closes the connection and then walks the rows
 * from a starting row that depends on the layout. The KB HTML readers first rewrite the file into
 * temporary files so that only the second matching table reaches the provider. getFromCiti looks
 * for an "<html>" line and passes the file either to its HTML reader or to getFromCiti_FromCSV.
 * The readers return true on success and false on failure, and many failure paths also set
 * ib_sendFile.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace BankStatementImport
{
    public partial class BankStatementImporter
    {

        /// <summary>
        /// Reads a KB export that is HTML. Two text passes build tmpFile.htm and then tmpFile2.htm,
        /// and tmpFile2.htm is opened with the Jet HTML Import driver. If that fails, the original
        /// file is tried as an Excel workbook, first with Jet and then with ACE. Parsing starts at
        /// the first data row after the header. Columns 0, 1, 2, 4, 5 and 6 supply the date,
        /// bankBy, memo and the three amounts.
        /// </summary>
        private bool getFromKB_Company_20241014(string as_file)
        {
            string ls_file = as_file;
            string ls_sql = "";
            string ls_tableName = "";
            string ls_temp = "";
            long li_temp = 0;
            string ls_str = "";

            // Both names are relative, so the temporary files land in the process's current
            // directory. getFromKB_Person uses the same names, and getFromKB_Person_test reuses
            // tmpFile.htm.
            string tempFile = "tmpFile.htm";
            string tempFile2 = "tmpFile2.htm";
            string ls_dumi = "";

            bool lb_OK = false;


            try
            {
                // Deleting first matters because the writers below open with
                // FileMode.OpenOrCreate, which does not truncate. A longer file left from an
                // earlier run would otherwise keep its old tail after the new content. File.Delete
                // does not throw when the file is absent.
                File.Delete(tempFile);
                File.Delete(tempFile2);

                FileStream fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream fs2 = new FileStream(tempFile, FileMode.OpenOrCreate, FileAccess.Write);
                // The source is decoded as UTF-8 and re-encoded as UTF-16 (Encoding.Unicode),
                // which also writes a byte order mark at the start of tmpFile.htm.
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8);
                StreamWriter sw = new StreamWriter(fs2, System.Text.Encoding.Unicode);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);
                while (sr.Peek() > -1)
                {
                    ls_dumi = sr.ReadLine();
                    // A line break is added after every '>', so each tag ends its own line and the
                    // second pass can match the table-start tag and "</table" line by line. For
                    // example, "<tr><td>1</td>" becomes "<tr>", "<td>" and "1</td>" on separate
                    // lines, followed by an empty line from WriteLine.
                    ls_dumi = ls_dumi.Replace(">", ">\r\n");
                    sw.WriteLine(ls_dumi);
                }
                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();


                FileStream fs3 = new FileStream(tempFile, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream fs4 = new FileStream(tempFile2, FileMode.OpenOrCreate, FileAccess.Write);
                // This reader is given UTF-8, but StreamReader detects byte order marks by
                // default. The mark written by the Unicode writer above therefore makes it read
                // tmpFile.htm as UTF-16. The kept lines are written to tmpFile2.htm with
                // Encoding.Default.
                StreamReader sr2 = new StreamReader(fs3, System.Text.Encoding.UTF8);
                StreamWriter sw2 = new StreamWriter(fs4, System.Text.Encoding.Default);
                sr2.BaseStream.Seek(0, SeekOrigin.Begin);
                sw2.BaseStream.Seek(0, SeekOrigin.Begin);
                // i counts the lines that contain the exact table-start tag, matched with its
                // single quotes, spacing and attribute order.
                int i = 0;
                while (sr2.Peek() > -1)
                {
                    ls_dumi = sr2.ReadLine();

                    if (ls_dumi.IndexOf("<table width='605' border='1' cellspacing='1' cellpadding='4'>") > -1)
                    {
                        i++;
                    }

                    // Copying begins on the line that holds the second occurrence of the tag.
                    // lb_OK is never reset inside this loop, so copying carries on even if a third
                    // occurrence follows.
                    if (i == 2)
                    {
                        lb_OK = true;
                    }


                    if (lb_OK)
                    {
                        sw2.WriteLine(ls_dumi);
                    }

                    // The loop stops after writing the first line containing "</table" once
                    // copying has begun. tmpFile2.htm therefore holds just the second table, from
                    // its opening tag to its first closing tag. If there are fewer than two
                    // occurrences, nothing is copied and tmpFile2.htm stays empty.
                    if (lb_OK && ls_dumi.IndexOf("</table") > -1)
                    {
                        break;
                    }
                }
                sr2.Close();
                sw2.Close();
                fs3.Close();
                fs4.Close();
            }
            catch (Exception ex)
            {
                // Any exception in either pass lands here, for example when another program has
                // locked the source. Both temporary files are removed, a warning asks the user to
                // close the Excel file and read it again, and false is returned without changing
                // ib_sendFile.
                File.Delete(tempFile);
                File.Delete(tempFile2);
                System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }



            // HDR=YES takes the first row of the table as column names, so data rows start with
            // the next one. IMEX=1 makes the driver read mixed-type columns as text.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tempFile2 + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\""; //.htm or .html 일때



            // Three attempts run in order: HTML Import on tmpFile2.htm, then Jet with Excel 8.0 on
            // the original file, then ACE 12.0 with Excel 8.0 on the original file. The method
            // gives up only when all three fail.
            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception exf)
            {
                // This retry reads the original file rather than tmpFile2.htm. Unlike the other
                // two attempts, it omits IMEX=1.
                oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES\""; // excel 확장자일때

                try
                {
                    oleDbConnection1.Open();
                }
                catch (Exception exf2)
                {

                    oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\""; // excel 확장자일때

                    try
                    {
                        oleDbConnection1.Open();
                    }
                    catch (Exception exf3)
                    {
                        string ls_msg = exf3.Message;

                        // A final error text containing "12.0" leads to the driver update
                        // announced in the message box. ib_sendFile is set to false, and
                        // AccessDatabaseEngine.exe is launched from the application's startup
                        // folder, with any launch error ignored. Any other error sets ib_sendFile
                        // to true. Both branches return false.
                        if (ls_msg.IndexOf("12.0") > -1)
                        {
                            ib_sendFile = false;
                            oleDbConnection1.Close();

                            String strAppFullName = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";

                            try
                            {
                                System.Diagnostics.Process.Start(strAppFullName);
                            }
                            catch (Exception ex)
                            {
                            }


                            System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        }
                        else
                        {
                            ib_sendFile = true;
                        }
                        return false;
                    }
                }
            }

            // The restriction array filters on catalog, schema, table name and table type in that
            // order. Only the fourth is set, so the schema lists only entries of type "TABLE".
            DataTable dtSchema = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]
            { null, null, null, "TABLE" });

            try
            {


                // Only the first listed table is read. When the schema lists none, Rows[0] throws
                // and the method returns false with ib_sendFile set to true.
                ls_tableName = dtSchema.Rows[0]["Table_Name"].ToString();

            }
            catch (Exception exs)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }




            // The name is wrapped in square brackets so that names with spaces or other special
            // characters still form a valid query.
            ls_sql = " select * from [" + ls_tableName + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet dset = new DataSet();

            // The adapter builds its own command from ls_sql on the open connection. If Fill
            // fails, the provider's message is shown and false is returned with ib_sendFile set to
            // true.
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection1))
            {
                try
                {
                    adapter.Fill(dset);

                }
                catch (Exception ex)
                {

                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }

            }

            DataTable dt1 = dset.Tables[0];

            ls_str = "";

            int li_year = System.DateTime.Now.Year;

            oleDbCommand1.Dispose();
            // The connection can be closed here because every row is already in dset. All later
            // steps work on the in-memory DataTable.
            oleDbConnection1.Close();

            lb_OK = false;
            int li_toc = 0;
            string ls_date = "";
            try
            {
                // Each row that passes the date checks appends to the seven ial_ lists in this
                // order: date, sort key, memo, bankBy, withdrawal, deposit and balance.
                foreach (DataRow dr in dt1.Rows)
                {
                    li_toc = li_toc + 1;

                    if (li_toc >= 1)
                    {
                        // Rows whose first cell is empty or whitespace are skipped without adding
                        // anything. This includes DBNull cells, whose ToString is an empty string.
                        if (dr[0].ToString().Trim() == "")
                        {
                            continue;
                        }
                        // Spaces, hyphens and dots are removed, and the first 8 characters are
                        // kept as yyyyMMdd. For example, "2024-10-14 09:30:15" becomes
                        // "20241014093015", then "20241014". A row whose value is shorter than 8
                        // characters is skipped.
                        ls_str = dr[0].ToString().Trim().Replace(" ", "").Replace("-", "").Replace(".", "");
                        if (ls_str.Length < 8) continue;
                        ls_date = ls_str.Substring(0, 8);
                        ial_date.Add(ls_date);
                        // ial_sort keeps the full timestamp with '-', '.', '/', ':' and spaces
                        // removed, so "2024-10-14 09:30:15" gives "20241014093015". Compared as
                        // text, these values order rows by date and time when all rows share that
                        // layout.
                        ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));

                        // Columns are read by position, not by header name. Column 2 is the memo,
                        // and column 1 goes to ial_bankBy.
                        ls_str = dr[2].ToString(); //적요
                        ial_memo.Add(ls_str);

                        ial_bankBy.Add(dr[1].ToString());

                        li_temp = 0;
                        // Each amount has commas, spaces and the won sign "원" stripped before
                        // Convert.ToInt64, so "1,234,500원" becomes 1234500. Empty cells, text with
                        // a decimal point and any other value that fails to parse throw inside the
                        // try and are stored as 0. A failed amount therefore never stops the row.
                        try
                        {
                            ls_temp = dr[4].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_output.Add(li_temp); // 찾으신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[5].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_income.Add(li_temp); // 맡기신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[6].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            // An empty balance cell is mapped to "0" before parsing. The catch
                            // below would produce the same 0.
                            if (ls_temp.Trim() == "")
                            {
                                ls_temp = "0";
                            }
                            li_temp = Convert.ToInt64(ls_temp);
                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_remain.Add(li_temp); //거래후잔액
                    }
                } // foreach
            }
            catch (Exception ex)
            {
                // An exception while walking the rows shows its message and returns false. This
                // includes a row with fewer columns than are indexed outside the amount try
                // blocks. Values already appended for earlier rows stay in the ial_ lists.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                File.Delete(tempFile);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }

            // Only tmpFile.htm is removed on success. tmpFile2.htm remains until a later call of
            // this method or getFromKB_Person deletes it at the start.
            File.Delete(tempFile);
            return true;

        } // getFromKB_Company_20241014




        /// <summary>
        /// Reads a KB Excel export with HDR=NO, so every sheet row, headings included, comes back
        /// as a data row, and parsing starts at the eighth row. Before reading, it starts a process
        /// for the file path and waits on a message box until the user confirms.
        /// </summary>
        private bool getFromKB_Company2(string as_file)
        {
            string ls_file = as_file;
            string ls_sql = "";
            string ls_tableName = "";
            string ls_temp = "";
            long li_temp = 0;
            string ls_str = "";

            // tempFile is the source path with ".xls" appended. It is deleted on each return.
            string tempFile = ls_file + ".xls";





            Process myProcess = new Process();
            myProcess.StartInfo.FileName = ls_file;
            try { myProcess.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행
            // The message box is modal, so the OLE DB read below begins only after the user clicks
            // OK.
            System.Windows.Forms.MessageBox.Show("국민은행 엑셀 가져오기를 시작합니다.\r\n\r\n가져오려는 엑셀을 화면에 열어둔채로 [확인] 을 클릭해주십시오.");

            // Jet with Excel 8.0 is tried first. If that fails, ACE is tried with Excel 8.0, and
            // then, for one specific error, with Excel 12.0 Xml.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";

            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception exf)
            {
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";

                try
                {
                    oleDbConnection1.Open();
                }
                catch (Exception exf2)
                {
                    // When the ACE error contains "외부 테이블 형식", the provider's wording for a file
                    // not in the expected format, the file is reopened as an Excel 12.0 Xml
                    // workbook. If that also fails, ib_sendFile is set to true and the state check
                    // below returns false.
                    if (exf2.Message.IndexOf("외부 테이블 형식") > -1)
                    {
                        oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=NO;\"";
                        try
                        {
                            oleDbConnection1.Open();
                        }
                        catch (Exception exfbb)
                        {
                            ib_sendFile = true;
                        }
                    }
                    else

                        if (exf2.Message.IndexOf("12.0") > -1)
                        {
                            // This branch runs only when the format retry was not taken. An error
                            // mentioning "12.0" launches AccessDatabaseEngine.exe and sets
                            // ib_sendFile to false; any other error sets it to true.
                            ib_sendFile = false;
                            oleDbConnection1.Close();

                            String strAppFullName = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";

                            try
                            {
                                System.Diagnostics.Process.Start(strAppFullName);
                            }
                            catch (Exception ex)
                            {
                                // The ACE error is shown, titled "e22", only when launching the
                                // installer fails. The update notice below is shown either way.
                                System.Windows.Forms.MessageBox.Show(exf2.Message, "e22");
                            }


                            System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        }
                        else
                        {
                            ib_sendFile = true;
                        }
                    // Every path that reaches the end of this catch without an open connection
                    // returns false after showing the first error's message.
                    if (oleDbConnection1.State != ConnectionState.Open)
                    {
                        File.Delete(tempFile);
                        // The message shown is the first error, from Jet, not the later one from
                        // ACE.
                        System.Windows.Forms.MessageBox.Show(exf.Message, "KB-1");
                        return false;
                    }
                }
            }

            DataTable dtSchema = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]
            { null, null, null, "TABLE" });

            try
            {
                ls_tableName = dtSchema.Rows[0]["Table_Name"].ToString();

            }
            catch (Exception exs)
            {
                File.Delete(tempFile);
                ib_sendFile = true;
                oleDbConnection1.Close();
                // If no table is listed, Rows[0] throws. Its message is shown with the title
                // "KB-2" and false is returned.
                System.Windows.Forms.MessageBox.Show(exs.Message, "KB-2");
                return false;
            }




            ls_sql = " select * from [" + ls_tableName + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet dset = new DataSet();

            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection1))
            {
                try
                {
                    adapter.Fill(dset);

                }
                catch (Exception ex)
                {

                    // Unlike the KB HTML readers, this path also deletes tempFile when Fill fails.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    File.Delete(tempFile);
                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }

            }

            DataTable dt1 = dset.Tables[0];

            int li_year = System.DateTime.Now.Year;

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            int li_toc = 0;
            string ls_date = "";
            try
            {
                foreach (DataRow dr in dt1.Rows)
                {
                    li_toc = li_toc + 1;

                    // li_toc counts every row, blank ones included, so the first seven rows of the
                    // sheet are always skipped whatever they contain. With HDR=NO, the first row
                    // parsed is sheet row 8.
                    if (li_toc >= 8)
                    {
                        // The blank check uses column 0, while the date comes from column 1. A row
                        // is kept only if column 0 is nonblank and column 1 has at least 8
                        // characters after stripping.
                        if (dr[0].ToString().Trim() == "")
                        {
                            continue;
                        }

                        ls_str = dr[1].ToString().Trim().Replace(" ", "").Replace("-", "").Replace(".", "");
                        if (ls_str.Length < 8) continue;
                        ls_date = ls_str.Substring(0, 8);
                        ial_date.Add(ls_date);
                        ial_sort.Add(dr[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));

                        ls_str = dr[2].ToString(); //적요
                        // When column 2 is blank or only spaces, the memo falls back to column 3.
                        // Column 3 is also read below as the withdrawal amount.
                        if (ls_str.Replace(" ", "") == "")
                        {
                            ls_str = dr[3].ToString();
                        }
                        ial_memo.Add(ls_str);

                        // In this layout, column 7 feeds ial_bankBy, and columns 3, 4 and 5 hold
                        // withdrawal, deposit and balance.
                        ial_bankBy.Add(dr[7].ToString());

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[3].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_output.Add(li_temp); // 찾으신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[4].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_income.Add(li_temp); // 맡기신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[5].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            if (ls_temp.Trim() == "")
                            {
                                ls_temp = "0";
                            }
                            li_temp = Convert.ToInt64(ls_temp);
                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_remain.Add(li_temp); //거래후잔액
                    }
                } // foreach
            }
            catch (Exception ex)
            {
                // Row errors are reported with the title "KB-3". The titles KB-1 to KB-3 tell the
                // open, schema and row stages apart.
                System.Windows.Forms.MessageBox.Show(ex.Message, "KB-3");
                File.Delete(tempFile);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }

            File.Delete(tempFile);
            return true;

        } // getFromKB_Company2




        /// <summary>
        /// Reads a KB export directly as an Excel workbook, with no HTML preprocessing. Jet is
        /// tried first and ACE second, both with HDR=YES and IMEX=1. It skips the first four data
        /// rows after the header and fills ial_bankBy with a single space. Otherwise it maps
        /// columns like getFromKB_Company_20241014: date in 0, memo in 2 and amounts in 4, 5 and 6.
        /// </summary>
        private bool getFromKB_Person_test(string as_file)
        {
            string ls_file = as_file;
            string ls_sql = "";
            string ls_tableName = "";
            string ls_temp = "";
            long li_temp = 0;
            string ls_str = "";

            // tmpFile.htm is only deleted here, on the row-loop failure path and on success.
            // Nothing in this method writes it.
            string tempFile = "tmpFile.htm";

            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\""; // excel 확장자일때


            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception ex)
            {
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\""; // excel 확장자일때

                try
                {
                    oleDbConnection1.Open();
                }
                catch (Exception exf2)
                {
                    string ls_msg = exf2.Message;

                    // The driver handling matches the other readers. A "12.0" error launches the
                    // installer and sets ib_sendFile to false, any other error sets it to true,
                    // and both return false.
                    if (ls_msg.IndexOf("12.0") > -1)
                    {
                        ib_sendFile = false;
                        oleDbConnection1.Close();

                        String strAppFullName = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";

                        try
                        {
                            System.Diagnostics.Process.Start(strAppFullName);
                        }
                        catch (Exception exx)
                        {
                        }


                        System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    }
                    else
                    {
                        ib_sendFile = true;
                    }
                    return false;
                }
            }

            DataTable dtSchema = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]
            { null, null, null, "TABLE" });

            try
            {
                ls_tableName = dtSchema.Rows[0]["Table_Name"].ToString();

            }
            catch (Exception exs)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }




            ls_sql = " select * from [" + ls_tableName + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet dset = new DataSet();

            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection1))
            {
                try
                {
                    adapter.Fill(dset);

                }
                catch (Exception ex)
                {

                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }

            }

            DataTable dt1 = dset.Tables[0];

            int li_year = System.DateTime.Now.Year;

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            int li_toc = 0;
            string ls_date = "";
            try
            {
                foreach (DataRow dr in dt1.Rows)
                {
                    li_toc = li_toc + 1;

                    // HDR=YES has already consumed the header, so li_toc >= 5 starts at the fifth
                    // data row, which is sheet row 6.
                    if (li_toc >= 5)
                    {
                        if (dr[0].ToString().Trim() == "")
                        {
                            continue;
                        }
                        ls_str = dr[0].ToString().Trim().Replace(" ", "").Replace("-", "").Replace(".", "");
                        if (ls_str.Length < 8) continue;
                        ls_date = ls_str.Substring(0, 8);
                        ial_date.Add(ls_date);
                        ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));

                        ls_str = dr[2].ToString(); //적요
                        ial_memo.Add(ls_str);

                        // This layout has no source column for ial_bankBy, so a single space is
                        // stored. Every list still gets one entry for the row.
                        ial_bankBy.Add(" "); // 기재금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[4].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_output.Add(li_temp); // 찾으신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[5].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_income.Add(li_temp); // 맡기신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[6].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            if (ls_temp.Trim() == "")
                            {
                                ls_temp = "0";
                            }
                            li_temp = Convert.ToInt64(ls_temp);
                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_remain.Add(li_temp); //거래후잔액
                    }
                } // foreach
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                File.Delete(tempFile);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }

            File.Delete(tempFile);
            return true;

        } // getFromKB_Person_test




        /// <summary>
        /// Follows the same steps as getFromKB_Company_20241014. The difference is that the second
        /// pass reads tmpFile.htm as UTF-16 and writes tmpFile2.htm as UTF-16 rather than with
        /// Encoding.Default.
        /// </summary>
        private bool getFromKB_Person(string as_file)
        {
            string ls_file = as_file;
            string ls_sql = "";
            string ls_tableName = "";
            string ls_temp = "";
            long li_temp = 0;
            string ls_str = "";

            string tempFile = "tmpFile.htm";
            string tempFile2 = "tmpFile2.htm";
            string ls_dumi = "";

            bool lb_OK = false;


            try
            {
                File.Delete(tempFile);
                File.Delete(tempFile2);

                FileStream fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream fs2 = new FileStream(tempFile, FileMode.OpenOrCreate, FileAccess.Write);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF8);
                StreamWriter sw = new StreamWriter(fs2, System.Text.Encoding.Unicode);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sw.BaseStream.Seek(0, SeekOrigin.Begin);
                while (sr.Peek() > -1)
                {
                    ls_dumi = sr.ReadLine();
                    ls_dumi = ls_dumi.Replace(">", ">\r\n");
                    sw.WriteLine(ls_dumi);
                }
                sr.Close();
                sw.Close();
                fs.Close();
                fs2.Close();


                FileStream fs3 = new FileStream(tempFile, FileMode.OpenOrCreate, FileAccess.Read);
                FileStream fs4 = new FileStream(tempFile2, FileMode.OpenOrCreate, FileAccess.Write);
                // Both reader and writer use Encoding.Unicode here, so tmpFile2.htm stays UTF-16
                // and starts with its own byte order mark when the HTML Import driver opens it.
                StreamReader sr2 = new StreamReader(fs3, System.Text.Encoding.Unicode);
                StreamWriter sw2 = new StreamWriter(fs4, System.Text.Encoding.Unicode);
                sr2.BaseStream.Seek(0, SeekOrigin.Begin);
                sw2.BaseStream.Seek(0, SeekOrigin.Begin);
                int i = 0;
                while (sr2.Peek() > -1)
                {
                    ls_dumi = sr2.ReadLine();

                    // The same two-occurrence rule applies. Copying starts at the second matching
                    // table tag and stops after the first "</table" line that follows.
                    if (ls_dumi.IndexOf("<table width='605' border='1' cellspacing='1' cellpadding='4'>") > -1)
                    {
                        i++;
                    }

                    if (i == 2)
                    {
                        lb_OK = true;
                    }


                    if (lb_OK)
                    {
                        sw2.WriteLine(ls_dumi);
                    }

                    if (lb_OK && ls_dumi.IndexOf("</table") > -1)
                    {
                        break;
                    }
                }
                sr2.Close();
                sw2.Close();
                fs3.Close();
                fs4.Close();
            }
            catch (Exception ex)
            {
                File.Delete(tempFile);
                File.Delete(tempFile2);
                System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }



            // If this HTML Import open fails, the chain falls back to Jet and then ACE on the
            // original file, as in getFromKB_Company_20241014.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tempFile2 + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\""; //.htm or .html 일때



            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception exf)
            {
                oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES\""; // excel 확장자일때

                try
                {
                    oleDbConnection1.Open();
                }
                catch (Exception exf2)
                {

                    oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\""; // excel 확장자일때

                    try
                    {
                        oleDbConnection1.Open();
                    }
                    catch (Exception exf3)
                    {
                        string ls_msg = exf3.Message;

                        if (ls_msg.IndexOf("12.0") > -1)
                        {
                            ib_sendFile = false;
                            oleDbConnection1.Close();

                            String strAppFullName = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";

                            try
                            {
                                System.Diagnostics.Process.Start(strAppFullName);
                            }
                            catch (Exception ex)
                            {
                            }


                            System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        }
                        else
                        {
                            ib_sendFile = true;
                        }
                        return false;
                    }
                }
            }
            DataTable dtSchema = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]
            { null, null, null, "TABLE" });

            try
            {
                ls_tableName = dtSchema.Rows[0]["Table_Name"].ToString();

            }
            catch (Exception exs)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }




            ls_sql = " select * from [" + ls_tableName + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet dset = new DataSet();

            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection1))
            {
                try
                {
                    adapter.Fill(dset);

                }
                catch (Exception ex)
                {

                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }

            }

            DataTable dt1 = dset.Tables[0];

            ls_str = "";

            int li_year = System.DateTime.Now.Year;

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            lb_OK = false;
            int li_toc = 0;
            string ls_date = "";
            try
            {
                foreach (DataRow dr in dt1.Rows)
                {
                    li_toc = li_toc + 1;

                    // Every row of the filled table is considered, because HDR=YES already
                    // consumed the header row.
                    if (li_toc >= 1)
                    {
                        if (dr[0].ToString().Trim() == "")
                        {
                            continue;
                        }
                        ls_str = dr[0].ToString().Trim().Replace(" ", "").Replace("-", "").Replace(".", "");
                        if (ls_str.Length < 8) continue;
                        ls_date = ls_str.Substring(0, 8);
                        ial_date.Add(ls_date);
                        ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));

                        ls_str = dr[2].ToString(); //적요
                        ial_memo.Add(ls_str);

                        // Column 1 goes to ial_bankBy here, whereas getFromKB_Person_test stores a
                        // space.
                        ial_bankBy.Add(dr[1].ToString());

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[4].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_output.Add(li_temp); // 찾으신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[5].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            li_temp = Convert.ToInt64(ls_temp);


                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_income.Add(li_temp); // 맡기신금액

                        li_temp = 0;
                        try
                        {
                            ls_temp = dr[6].ToString().Replace(",", "");
                            ls_temp = ls_temp.Replace(" ", "");
                            ls_temp = ls_temp.Replace("원", "");
                            if (ls_temp.Trim() == "")
                            {
                                ls_temp = "0";
                            }
                            li_temp = Convert.ToInt64(ls_temp);
                        }
                        catch (Exception ex)
                        {
                            String ls_msg = ex.Message;
                            li_temp = 0;
                        }
                        ial_remain.Add(li_temp); //거래후잔액
                    }
                } // foreach
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                File.Delete(tempFile);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }

            // As in getFromKB_Company_20241014, tmpFile2.htm is left in place on success.
            File.Delete(tempFile);
            return true;

        } // getFromKB_Person







        /// <summary>
        /// Chooses a Citi reader for the file named in is_fileName. It scans lines decoded with
        /// Encoding.Default until one contains "&lt;html&gt;", then calls getFromCiti_FromHTML if
        /// found and getFromCiti_FromCSV otherwise. If the file cannot be opened or read, it warns
        /// that the Excel file is open and returns false before choosing.
        /// </summary>
        private bool getFromCiti()
        {
            string ls_file = is_fileName;

            bool lb_html = false;

            try
            {
                FileStream fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    string ls_dumi = sr.ReadLine();

                    // The match is case-sensitive and needs the bare tag, so "<HTML>" or "<html
                    // lang=...>" sends the file to the CSV reader.
                    if (ls_dumi.IndexOf("<html>") > -1)
                    {
                        lb_html = true;
                        // Scanning stops at the first match, so only the part of the file up to
                        // the tag is read.
                        break;
                    }
                }
                sr.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            bool lb_read;
            if (lb_html == true)
            {
                lb_read = getFromCiti_FromHTML(ls_file);
            }
            else
            {
                lb_read = getFromCiti_FromCSV(ls_file);
            }

            // Returns the result of the helper that read the file.
            return lb_read;

        } // getFromCiti





        /// <summary>
        /// Opens the Citi HTML export directly with the Jet HTML Import driver, reads the first
        /// listed table and collects rows from the seventh data row on. Unlike the KB readers, it
        /// shows no message when opening the connection, finding a table or parsing rows fails. It
        /// sets ib_sendFile and returns false.
        /// </summary>
        private bool getFromCiti_FromHTML(string as_fileName)
        {
            string ls_file = as_fileName;
            string ls_sql = "";
            string ls_tableName = "";
            string ls_temp = "";
            long li_temp = 0;
            string ls_str = "";

            // tempFile is the source path with "tmp" appended. It is deleted on the open failure,
            // row-loop failure and success paths.
            string tempFile = ls_file + "tmp";


            string ls_day = "";





            // HDR=YES and IMEX=1 are applied to the original file as is, without the
            // line-splitting passes the KB HTML readers use.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception ex)
            {
                File.Delete(tempFile);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }

            DataTable dtSchema = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]
            { null, null, null, "TABLE" });



            try
            {
                ls_tableName = dtSchema.Rows[0]["Table_Name"].ToString();

            }
            catch (Exception exs)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }




            ls_sql = " select * from [" + ls_tableName + "] ";

            oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);

            DataSet dset = new DataSet();

            using (OleDbDataAdapter adapter = new OleDbDataAdapter(ls_sql, oleDbConnection1))
            {
                try
                {
                    adapter.Fill(dset);

                }
                catch (Exception ex)
                {

                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }

            }

            DataTable dt1 = dset.Tables[0];

            int li_year = System.DateTime.Now.Year;
            ls_day = "";
            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            int li_toc = 0;
            string ls_date = "";
            try
            {
                foreach (DataRow dr in dt1.Rows)
                {
                    li_toc = li_toc + 1;

                    // li_toc >= 7 skips the first six data rows after the header row.
                    if (li_toc >= 7)
                    {
                        // The date cell loses '-', '/' and '.' but keeps its spaces. "2024-10-14
                        // 09:30" becomes "20241014 09:30", so ls_date is "20241014".
                        ls_day = dr[0].ToString().Trim();

                        ls_day = ls_day.Replace("-", "").Trim();
                        ls_day = ls_day.Replace("/", "").Trim();
                        ls_day = ls_day.Replace(".", "").Trim();

                        // ls_date is only refreshed for a cell of at least 8 characters.
                        if (ls_day.Length >= 8)
                        {
                            ls_date = ls_day.Substring(0, 8);
                        }

                        // A row is kept only if it has at least 8 non-space characters. Any such
                        // row also has a length of 8 or more, so ls_date was just refreshed from
                        // it above. A blank cell or a short label is skipped.
                        if (ls_day.Replace(" ", "").Length >= 8)
                        {
                            ial_date.Add(ls_date);

                            ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));

                            // Column 3 is the memo in this layout. ial_bankBy gets a single space
                            // because no column feeds it.
                            ls_str = dr[3].ToString(); //적요
                            ial_memo.Add(ls_str);

                            ial_bankBy.Add(" ");

                            li_temp = 0;
                            try
                            {
                                // The withdrawal and deposit amounts also drop backslashes,
                                // besides commas, spaces and "원". The balance in column 7 keeps
                                // them, so a backslash there makes it parse as 0.
                                ls_temp = dr[5].ToString().Replace(",", "").Replace("\\", "");
                                ls_temp = ls_temp.Replace(" ", "");
                                ls_temp = ls_temp.Replace("원", "");
                                li_temp = Convert.ToInt64(ls_temp);


                            }
                            catch (Exception ex)
                            {
                                String ls_msg = ex.Message;
                                li_temp = 0;
                            }
                            ial_output.Add(li_temp); // 찾으신금액

                            li_temp = 0;
                            try
                            {
                                ls_temp = dr[6].ToString().Replace(",", "").Replace("\\", "");
                                ls_temp = ls_temp.Replace(" ", "");
                                ls_temp = ls_temp.Replace("원", "");
                                li_temp = Convert.ToInt64(ls_temp);


                            }
                            catch (Exception ex)
                            {
                                String ls_msg = ex.Message;
                                li_temp = 0;
                            }
                            ial_income.Add(li_temp); // 맡기신금액

                            li_temp = 0;
                            try
                            {
                                ls_temp = dr[7].ToString().Replace(",", "");
                                ls_temp = ls_temp.Replace(" ", "");
                                ls_temp = ls_temp.Replace("원", "");
                                if (ls_temp.Trim() == "")
                                {
                                    ls_temp = "0";
                                }
                                li_temp = Convert.ToInt64(ls_temp);
                            }
                            catch (Exception ex)
                            {
                                String ls_msg = ex.Message;
                                li_temp = 0;
                            }
                            ial_remain.Add(li_temp); //거래후잔액
                        }
                    }
                } // foreach
            }
            catch (Exception ex)
            {
                // Any row error ends the import with false and no message. Rows appended earlier
                // remain in the ial_ lists.
                File.Delete(tempFile);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }

            File.Delete(tempFile);
            return true;

        } // getFromCiti_FromHTML
    }
}
