/*
 * Reads bank statement exports through the Jet or ACE OLE DB Excel providers and appends each
 * accepted transaction row to seven shared lists: date, sort key, memo, counterpart (ial_bankBy),
 * ial_output, ial_income and balance. Every accepted row adds exactly one entry to each list, so
 * the lists stay index-aligned. Each reader opens the first sheet the provider lists, fills a
 * DataTable, closes the connection, then walks the rows using its own start row and column layout.
 * getFromSH and getFromKEB scan the raw file named by is_fileName for a marker text and pass it to
 * a layout-specific reader. All readers reuse the oleDbConnection1 and oleDbCommand1 fields,
 * overwriting their settings on each call, and set ib_sendFile before every failure return.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text;


namespace BankStatementImport
{
    public partial class BankStatementImporter
    {
        /// <summary>
        /// Converts the input with SaveAsExcelFile and reads the converted copy. Rows from the
        /// ninth returned row on are imported: date from column 0, ial_output from column 1,
        /// ial_income from column 2, balance from column 3 and memo from column 5, with a blank
        /// counterpart. Returns false when the file cannot be opened or read.
        /// </summary>
        bool getFromCiti_FromCSV(string as_fileName)
        {
            string  ls_fileName;
            ls_fileName = as_fileName;

            //엑셀로 다시 컨버팅한다
            SaveAsExcelFile(ls_fileName);

            // The code expects SaveAsExcelFile to write its output at the input name with ".xls"
            // appended. That copy is read here and is deleted at the end and on every failure
            // return after the connection has opened.
            ls_fileName = ls_fileName + ".xls";

            string sqlQuery = "";
            string tableName="";
            long tmpInt = 0;
            string tmpString = "";

            string ls_memo="";




            //엑셀 읽는 방법
            OleDbDataAdapter daExcel;
            // HDR=YES makes the provider use the sheet's first row as column names, so that row is
            // not in dt.Rows. IMEX=1 returns mixed-type columns as text, which the string parsing
            // below strips and converts.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_fileName + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";




            // Jet 4.0 is tried first. If it cannot open the file, the same path is retried with
            // the ACE 12.0 provider.
            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception e)
            {
     
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_fileName + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                
                try
                {
                    oleDbConnection1.Open();
                }
                catch (Exception ee)
                {
                    // An ACE failure whose message contains "12.0" is handled as a missing driver.
                    // The connection is closed, AccessDatabaseEngine.exe in the application's
                    // startup folder is launched with any launch error ignored, and the user is
                    // told to press OK to update the Excel driver and import again. Any other ACE
                    // failure returns false with ib_sendFile set to true.
                    if (ee.Message.IndexOf("12.0") > -1)
                    {
                        ib_sendFile = false;
                        oleDbConnection1.Close();
                        string accessStart = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            System.Diagnostics.Process.Start(accessStart);
                        }
                        catch (Exception ef)
                        {

                        }
                        System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    else
                    {
                        ib_sendFile = true;
                        return false;
                    }
                }
            }

            DataTable dttbl;
            // The restriction array limits the schema rows to TABLE entries, and Rows[0] takes
            // whichever sheet the provider lists first. A workbook with no such entry throws on
            // Rows[0], and the catch deletes the copy and returns false.
            dttbl = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            try
            {
                tableName = dttbl.Rows[0]["Table_Name"].ToString();
            }
            catch (Exception ei)
            {
                ib_sendFile = true;
                System.IO.File.Delete(ls_fileName);
                oleDbConnection1.Close();
                return false;
            }




            // Doubling each ] keeps the sheet name inside the bracketed identifier, so a sheet
            // named a]b is queried as [a]]b].
            sqlQuery = " select * from [" + tableName.Replace("]", "]]") + "] ";
            oleDbCommand1 = new OleDbCommand(sqlQuery, oleDbConnection1);
            DataSet ds = new DataSet();

            using (daExcel = new OleDbDataAdapter(sqlQuery, oleDbConnection1))
            {
                try
                {
                    daExcel.Fill(ds);
                }
                catch (Exception eg)
                {


                    ib_sendFile = true;
                    System.IO.File.Delete(ls_fileName);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            // A Fill error stops the import above, so the DataSet has a table here.
            DataTable dt = ds.Tables[0];
                
                //Excel파일의 첫번째 sheet의 데이터를 Datatable으로 반환



            string ls_date = "";

            oleDbCommand1.Dispose();
            // The connection is closed once the rows are in memory. The loop below reads only the
            // DataTable.
            oleDbConnection1.Close();
            
            int rownum = 0;
            string ls_value = "";
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    rownum++;
                    // rownum is 1 on the first row after the header taken by HDR=YES. The
                    // condition therefore skips the first eight returned rows and starts at the
                    // ninth.
                    if (rownum >= (6 + 3))
                    {
                        // Separators are removed before the length test. A cell in yyyy-MM-dd
                        // HH:mm form becomes yyyyMMdd HH:mm, passes the check, and its first eight
                        // characters, yyyyMMdd, go to ial_date.
                        ls_date = dr[0].ToString().Trim();
                        ls_date = ls_date.Replace("-", "").Trim();
                        ls_date = ls_date.Replace("/", "").Trim();
                        ls_date = ls_date.Replace(".", "").Trim();
                        // A cell shorter than a date, such as a footer note, is skipped like 합계.
                        if (ls_date.IndexOf("합계") > -1 || ls_date.Trim() == "" || ls_date.Length < 8)
                        { }
                        else
                        {
                            ls_value = ls_date.Substring(0, 8);

                            // This second check ignores spaces. A cell that reaches eight
                            // characters only by counting its spaces adds nothing to any list.
                            if (ls_date.Replace(" ", "").Length >= 8)
                            {
                                ial_date.Add(ls_value);
                                // The sort key is built from the raw cell with colons and spaces
                                // also removed, so yyyy-MM-dd HH:mm becomes yyyyMMddHHmm and keeps
                                // the time of day that ial_date drops.
                                ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));

                                ls_memo = dr[5].ToString();
                                ial_memo.Add(ls_memo);
                                // This layout has no counterpart column. A single space is stored
                                // so that ial_bankBy keeps one entry per accepted row.
                                ial_bankBy.Add(" ");

                                // Column 1 goes to ial_output, column 2 to ial_income and column 3
                                // to ial_remain. Each amount is cleaned and converted in its own
                                // try, so a bad value in one column does not stop the other two.
                                tmpInt = 0;
                                try
                                {
                                    tmpString = dr[1].ToString();
                                    // Commas, backslashes, spaces and the won unit are stripped so
                                    // "1,200,000원" converts to 1200000. A decimal or other
                                    // leftover text throws and is stored as 0.
                                    tmpString = tmpString.Replace(",", "").Replace("\\", "");
                                    tmpString = tmpString.Replace(" ", "");
                                    tmpString = tmpString.Replace("원", "");

                                    // A number outside the long range throws OverflowException
                                    // here, and the catch stores 0 for it as well.
                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }

                                ial_output.Add(tmpInt);

                                tmpInt = 0;
                                try
                                {
                                    tmpString = dr[2].ToString();
                                    tmpString = tmpString.Replace(",", "").Replace("\\", "");
                                    tmpString = tmpString.Replace(" ", "");
                                    tmpString = tmpString.Replace("원", "");
                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }
                                ial_income.Add(tmpInt);

                                tmpInt = 0;
                                try
                                {
                                    // Unlike the two amount columns above, the balance cleaning
                                    // does not remove backslashes.
                                    tmpString = dr[3].ToString();
                                    tmpString = tmpString.Replace(",", "");
                                    tmpString = tmpString.Replace(" ", "");
                                    tmpString = tmpString.Replace("원", "");

                                    // An empty balance is set to "0" explicitly. Without this,
                                    // Convert.ToInt64("") would throw and the same 0 would come
                                    // from the catch instead.
                                    if (tmpString.Trim() == "")
                                    {
                                        tmpString = "0";
                                    }

                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }
                                ial_remain.Add(tmpInt);
                            }
                        }
                    }

                }

            }
            catch (Exception el)
            {
                // Any exception while walking the rows, such as a row too short for dr[5], deletes
                // the converted copy, sets ib_sendFile and returns false. Entries appended for
                // earlier rows remain in the lists.
                System.IO.File.Delete(ls_fileName);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }
            // On success only the converted .xls copy is deleted. The input file is left in place.
            System.IO.File.Delete(ls_fileName);

            return true;
        }

        /// <summary>
        /// Opens as_fileName directly, with the same provider fallback and first-sheet read as the
        /// CSV reader. It then shows the first cell of every row in a message box. Nothing is
        /// appended to the statement lists, and it returns true once the loop finishes.
        /// </summary>
        bool getFromCiti_FromExcel(string as_fileName)
        {
            string  ls_fileName;

            ls_fileName = as_fileName;
            
            string sqlQuery = "";
            string tableName = "";

            // The name is the input path with "tmp" appended. File.Delete does not throw when no
            // file of that name exists.
            string tmpfilename = as_fileName+"tmp";



            //엑셀 읽는 방법
            OleDbDataAdapter daExcel;
            // Same Jet-then-ACE fallback and driver-update prompt as getFromCiti_FromCSV, with
            // HDR=YES and IMEX=1.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_fileName + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";



            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception e)
            {
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_fileName + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    oleDbConnection1.Open();
                }
                catch (Exception ee)
                {
                    if (ee.Message.IndexOf("12.0") > -1)
                    {
                        ib_sendFile = false;
                        oleDbConnection1.Close();
                        string accessStart = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            System.Diagnostics.Process.Start(accessStart);
                        }
                        catch (Exception ef)
                        {

                        }
                        System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    else
                    {
                        ib_sendFile = true;
                        return false;
                    }
                }
            }

            DataTable dttbl;
            dttbl = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            try
            {
                tableName = dttbl.Rows[0]["Table_Name"].ToString();
            }
            catch (Exception ei)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }




            sqlQuery = " select * from [" + tableName.Replace("]", "]]") + "] ";
            oleDbCommand1 = new OleDbCommand(sqlQuery, oleDbConnection1);
            DataSet ds = new DataSet();

            using (daExcel = new OleDbDataAdapter(sqlQuery, oleDbConnection1))
            {
                try
                {
                    daExcel.Fill(ds);
                }
                catch (Exception eg)
                {
                    // A Fill failure shows the provider's error text to the user before returning
                    // false.
                    MessageBox.Show(eg.Message);

                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable dt = ds.Tables[0];
            //Excel파일의 첫번째 sheet의 데이터를 Datatable으로 반환



            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            int rownum = 0;
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    rownum++;
                    // rownum is already 1 on the first row, so the condition holds for every row
                    // and each row opens a modal message box.
                    if (rownum >= 1)
                    {
                        MessageBox.Show(dr[0].ToString());

                    }

                }

            }
            catch (Exception el)
            {
                System.IO.File.Delete(tmpfilename);
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }
            System.IO.File.Delete(tmpfilename);

            return true;
        }

        /// <summary>
        /// Picks the reader for is_fileName by scanning its raw lines for "docProps/core.xml", a
        /// part name found inside .xlsx zip packages. If the text is found it calls
        /// getFromSH_Company, otherwise getFromSH_Person. It returns true whatever the chosen
        /// reader returns.
        /// </summary>
        bool getFromSH()
        {
            string ls_file = "";
            string ls_read = "";

            ls_file = is_fileName;
            bool ib = false;



            try
            {
                // The whole file is read line by line even after a match. ib only changes from
                // false to true inside the loop.
                FileStream fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    ls_read = sr.ReadLine();
                    if (ls_read.IndexOf("docProps/core.xml") > -1)
                    {
                        ib = true;
                    }
                }
                sr.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                // Any failure to open or read the file leaves ib false, so the personal-layout
                // reader is called with the same path.
                ib = false;
            }

            if (ib)
            {
                //법인 엑셀
                getFromSH_Company(ls_file);
            }
            else
            {
                //개인 엑셀
                getFromSH_Person(ls_file);

            }


            return true;
        }
        
        /// <summary>
        /// Reads the first sheet, trying Jet and then ACE, and imports rows from the seventeenth
        /// returned row on. The date and sort key come from column 1, ial_income from column 4,
        /// ial_output from column 5, memo from column 7 and balance from column 8. The counterpart
        /// is left blank.
        /// </summary>
        bool getFromSH_bzPlus(string as_file)
        {
            string  ls_file;
            string sqlQuery = "";
            string tableName = "";
            string tmpFileMemo = "";
            long tmpInt = 0;
            string tmpString = "";
            ls_file = as_file;

            //엑셀 읽는 방법
            OleDbDataAdapter daExcel;
            // Same connection fallback and driver-update prompt as the CSV reader. HDR=YES again
            // removes the sheet's first row from dt.Rows.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";



            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception e)
            {
                oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

                try
                {
                    oleDbConnection1.Open();
                }
                catch (Exception ee)
                {
                    if (ee.Message.IndexOf("12.0") > -1)
                    {
                        ib_sendFile = false;
                        oleDbConnection1.Close();
                        string accessStart = System.Windows.Forms.Application.StartupPath + "\\AccessDatabaseEngine.exe";
                        try
                        {
                            System.Diagnostics.Process.Start(accessStart);
                        }
                        catch (Exception ef)
                        {

                        }
                        System.Windows.Forms.MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    else
                    {
                        ib_sendFile = true;
                        return false;
                    }
                }
            }

            DataTable dttbl;
            dttbl = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            try
            {
                // A workbook whose schema lists no table throws here and returns false with
                // ib_sendFile set.
                tableName = dttbl.Rows[0]["Table_Name"].ToString();
            }
            catch (Exception ei)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }




            sqlQuery = " select * from [" + tableName.Replace("]", "]]") + "] ";
            oleDbCommand1 = new OleDbCommand(sqlQuery, oleDbConnection1);
            DataSet ds = new DataSet();

            using (daExcel = new OleDbDataAdapter(sqlQuery, oleDbConnection1))
            {
                try
                {
                    daExcel.Fill(ds);
                }
                catch (Exception eg)
                {
                    MessageBox.Show(eg.Message);

                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable dt = ds.Tables[0];
            //Excel파일의 첫번째 sheet의 데이터를 Datatable으로 반환



            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            int rownum = 0;
            string ls_value = "";
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    rownum++;
                    // rownum is 1 on the first row after the header, so rows 1 to 16 are skipped
                    // by position.
                    if (rownum >= (16 + 1))
                    {
                        // Only rows with a non-empty column 4 are imported. This is the column
                        // parsed into ial_income, so a row that is blank there is skipped even
                        // when other columns hold values.
                        if (dr[4].ToString().Trim() != "")
                        {
                            ls_value = dr[1].ToString().Trim();
                            ls_value = ls_value.Replace("-", "").Trim();
                            ls_value = ls_value.Replace("/", "").Trim();
                            ls_value = ls_value.Replace(".", "").Trim();
                            // A row whose date is shorter than 8 characters after the separators
                            // are removed is skipped.
                            if (ls_value.Length < 8) continue;
                            ls_value = ls_value.Substring(0, 8);
                            ial_date.Add(ls_value);
                            // The sort key keeps the time digits by also removing colons and
                            // spaces from the same cell used for the date.
                            ial_sort.Add(dr[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
                            tmpFileMemo = dr[7].ToString();
                            ial_memo.Add(tmpFileMemo);
                            // A single space fills ial_bankBy for this layout, keeping that list
                            // the same length as the others.
                            ial_bankBy.Add(" ");

                            tmpInt = 0;
                            try
                            {
                                tmpString = dr[5].ToString().Replace(",", "");
                                tmpString = tmpString.Replace(" ", "");
                                tmpString = tmpString.Replace("원", "");
                                tmpInt = Convert.ToInt64(tmpString);
                            }
                            catch (Exception e3)
                            {
                                tmpInt = 0;
                            }

                            // Column 5 goes to ial_output, and a value that fails to convert is
                            // stored as 0.
                            ial_output.Add(tmpInt);

                            tmpInt = 0;
                            try
                            {
                                tmpString = dr[4].ToString().Replace(",", "");
                                tmpString = tmpString.Replace(" ", "");
                                tmpString = tmpString.Replace("원", "");
                                tmpInt = Convert.ToInt64(tmpString);
                            }
                            catch (Exception e3)
                            {
                                tmpInt = 0;
                            }
                            ial_income.Add(tmpInt);

                            tmpInt = 0;
                            try
                            {
                                // Column 8 is the balance. A blank cell is turned into "0" before
                                // conversion.
                                tmpString = dr[8].ToString().Replace(",", "");
                                tmpString = tmpString.Replace(" ", "");
                                tmpString = tmpString.Replace("원", "");

                                if (tmpString.Trim() == "")
                                {
                                    tmpString = "0";
                                }

                                tmpInt = Convert.ToInt64(tmpString);
                            }
                            catch (Exception e3)
                            {
                                tmpInt = 0;
                            }
                            ial_remain.Add(tmpInt);
                        }
                    }

                }

            }
            catch (Exception el)
            {
                // Any exception while walking the rows returns false with ib_sendFile set. This
                // reader has no temporary file to delete.
                ib_sendFile = true;
                oleDbConnection1.Close();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the first sheet of a personal-layout workbook, trying ACE 12.0 before Jet 4.0. It
        /// imports every row whose column 0 is non-empty, taking the date from column 2, the sort
        /// key from column 0, the counterpart from column 3, ial_income from column 4, ial_output
        /// from column 5, memo from column 6 and balance from column 7.
        /// </summary>
        bool getFromSH_Person(string as_file)
        {

            string  ls_file;

            ls_file = as_file;

            string sqlQuery = "";
            string tableName = "";
            string tmpFileMemo = "";
            long tmpInt = 0;
            string tmpString = "";
            // "tmpFile.htm" is a relative path, so it resolves against the process's working
            // directory. It is deleted on every return path, and File.Delete does not throw when
            // the file is absent.
            string tmpfilename = "tmpFile.htm";
            //엑셀 읽는 방법
            oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception e)
            {
                try
                {
                    oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                    oleDbConnection1.Open();
                }
                catch (Exception ee)
                {
    
                    // When neither provider can open the file, the user is told a Windows
                    // component is missing and a browser is started at a download page. The method
                    // then sets ib_sendFile, deletes the temporary name and returns false.
                    MessageBox.Show("윈도우의 구성 요소중 필요한 파일이 있습니다.\r\n\r\n[확인] 을 클릭하시면 마이크로소프트의 해당 페이지로 이동합니다.\r\n\r\n해당 페이지에서 [다운로드] 를 클릭하여 설치 완료 후 은행 엑셀 가져오기를 다시 진행을 해주시겠습니까\r\n\r\n궁금하신 점 또는 설치 지원이 필요하시다면 고객 센터로 전화주시면 즉시 지원해드리겠습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Process redirectWeb = new Process();
                    redirectWeb.StartInfo.FileName = "iexplore";
                    redirectWeb.StartInfo.Arguments = "http://www.microsoft.com/ko-kr/download/details.aspx?id=23734";
                    redirectWeb.StartInfo.CreateNoWindow = true;
                    try { redirectWeb.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 브라우저가 없는 곳(Mono)에서는 열지 않고 진행

                    ib_sendFile = true;
                    System.IO.File.Delete(tmpfilename);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable dttbl;
            dttbl = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            try
            {
                tableName = dttbl.Rows[0]["Table_Name"].ToString();
            }
            catch (Exception ei)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                System.IO.File.Delete(tmpfilename);
                return false;
            }




            sqlQuery = " select * from [" + tableName.Replace("]", "]]") + "] ";
            oleDbCommand1 = new OleDbCommand(sqlQuery, oleDbConnection1);
            DataSet ds = new DataSet();

            using (OleDbDataAdapter daExcel = new OleDbDataAdapter(sqlQuery, oleDbConnection1))
            {
                try
                {
                    daExcel.Fill(ds);
                }
                catch (Exception eg)
                {


                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    System.IO.File.Delete(tmpfilename);
                    return false;
                }
            }

            DataTable dt = ds.Tables[0];
                
                //Excel파일의 첫번째 sheet의 데이터를 Datatable으로 반환
            

            oleDbCommand1.Dispose();
            oleDbConnection1.Close();
            
            int rownum = 0;
            string ls_value = "";
            //값여부 체크
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    rownum++;
                    // rownum is at least 1, so no row is skipped by position. The column 0 check
                    // below does the filtering.
                    if (rownum >= 1)
                    {
                        if (dr[0].ToString().Trim() != "")
                        {
                            // ial_date comes from column 2, while the sort key two steps later is
                            // built from column 0, so these two lists take values from different
                            // cells of the same row.
                            ls_value = dr[2].ToString().Trim();
                            ls_value = ls_value.Replace("-", "").Trim();
                            ls_value = ls_value.Replace("/", "").Trim();
                            ls_value = ls_value.Replace(".", "").Trim();
                            // A row whose column 2 is shorter than eight characters after the
                            // separators are removed is skipped before any list is touched, so the
                            // lists stay aligned.
                            if (ls_value.Length < 8) continue;
                            ls_value = ls_value.Substring(0, 8);
                            ial_date.Add(ls_value);
                            ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
                            tmpFileMemo = dr[6].ToString();
                            ial_memo.Add(tmpFileMemo);
                            // Unlike the Citi and bzPlus readers, this layout stores column 3 as
                            // the counterpart instead of a blank.
                            ial_bankBy.Add(dr[3].ToString());

                            tmpInt = 0;
                            try
                            {
                                tmpString = dr[5].ToString().Replace(",", "");
                                tmpString = tmpString.Replace(" ", "");
                                tmpString = tmpString.Replace("원", "");
                                tmpInt = Convert.ToInt64(tmpString);
                            }
                            catch (Exception e3)
                            {
                                tmpInt = 0;
                            }

                            ial_output.Add(tmpInt);

                            tmpInt = 0;
                            try
                            {
                                tmpString = dr[4].ToString().Replace(",", "");
                                tmpString = tmpString.Replace(" ", "");
                                tmpString = tmpString.Replace("원", "");
                                tmpInt = Convert.ToInt64(tmpString);
                            }
                            catch (Exception e3)
                            {
                                tmpInt = 0;
                            }

                            ial_income.Add(tmpInt);

                            tmpInt = 0;
                            try
                            {
                                tmpString = dr[7].ToString().Replace(",", "");
                                tmpString = tmpString.Replace(" ", "");
                                tmpString = tmpString.Replace("원", "");

                                if (tmpString.Trim() == "")
                                {
                                    tmpString = "0";
                                }

                                tmpInt = Convert.ToInt64(tmpString);
                            }
                            catch (Exception e3)
                            {
                                tmpInt = 0;
                            }
                            ial_remain.Add(tmpInt);

                        }
                    }

                }

            }
            catch (Exception el)
            {
                ib_sendFile = true;
                System.IO.File.Delete(tmpfilename);
                oleDbConnection1.Close();
                return false;
            }

            System.IO.File.Delete(tmpfilename);

            return true;
        }

        /// <summary>
        /// Reads a corporate-layout workbook with HDR=NO, trying Jet with Excel 8.0, then ACE with
        /// Excel 8.0, then ACE with Excel 12.0. It looks at the first row to pick one of three
        /// column layouts, then imports the rows into the shared lists.
        /// </summary>
        bool getFromSH_Company(string as_file)
        {

            string  ls_file;

            ls_file = as_file;

            string sqlQuery = "";
            string tableName = "";
            string tmpFileMemo = "";
            long tmpInt = 0;
            string tmpString = "";

            string tmpfilename = "tmpFile.htm";

            //엑셀 읽는 방법
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";

            try
            {
                oleDbConnection1.Open();
            }
            catch (Exception e)
            {
                try
                {
                    oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
                    oleDbConnection1.Open();
                }
                catch (Exception ee)
                {
                    try
                    {
                        // Third attempt: ACE with the Excel 12.0 extended property. It is reached
                        // only after both Excel 8.0 attempts have failed.
                        oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 12.0;HDR=NO;IMEX=1\"";
                        oleDbConnection1.Open();
                    }
                    catch (Exception eee)
                    {

                        MessageBox.Show("윈도우의 구성 요소중 필요한 파일이 있습니다.\r\n\r\n[확인] 을 클릭하시면 마이크로소프트의 해당 페이지로 이동합니다.\r\n\r\n해당 페이지에서 [다운로드] 를 클릭하여 설치 완료 후 은행 엑셀 가져오기를 다시 진행을 해주시겠습니까\r\n\r\n궁금하신 점 또는 설치 지원이 필요하시다면 고객 센터로 전화주시면 즉시 지원해드리겠습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Process redirectWeb = new Process();
                        redirectWeb.StartInfo.FileName = "iexplore";
                        redirectWeb.StartInfo.Arguments = "http://www.microsoft.com/ko-kr/download/details.aspx?id=23734";
                        redirectWeb.StartInfo.CreateNoWindow = true;
                        try { redirectWeb.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 브라우저가 없는 곳(Mono)에서는 열지 않고 진행

                        ib_sendFile = true;
                        System.IO.File.Delete(tmpfilename);
                        oleDbConnection1.Close();
                        return false;
                    }
                }
            }

            DataTable dttbl;
            dttbl = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            try
            {
                tableName = dttbl.Rows[0]["Table_Name"].ToString();
            }
            catch (Exception ei)
            {
                ib_sendFile = true;
                oleDbConnection1.Close();
                System.IO.File.Delete(tmpfilename);
                return false;
            }




            sqlQuery = " select * from [" + tableName.Replace("]", "]]") + "] ";
            oleDbCommand1 = new OleDbCommand(sqlQuery, oleDbConnection1);
            DataSet ds = new DataSet();

            using (OleDbDataAdapter daExcel = new OleDbDataAdapter(sqlQuery, oleDbConnection1))
            {
                try
                {
                    daExcel.Fill(ds);
                }
                catch (Exception eg)
                {


                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    System.IO.File.Delete(tmpfilename);
                    return false;
                }
            }

            DataTable dt = ds.Tables[0];

            //Excel파일의 첫번째 sheet의 데이터를 Datatable으로 반환            


            oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            int rownum = 0;
            string ls_value = "";

            //들여쓰기 체크

            bool ib_format = false;
            bool ib_format2 = false;


            // Only the first row is examined. An empty first cell selects the ib_format layout, a
            // first cell of "No" selects ib_format2, and anything else keeps the default layout.
            // Every branch breaks, so rownum is left at 1 when dt has any rows.
            foreach (DataRow dr in dt.Rows)
            {
                rownum++;
                if (rownum == 1)
                {
                    if (dr[0].ToString().Trim() == "")
                    {
                        ib_format = true;
                        break;
                    }
                    if (dr[0].ToString().Trim() == "No")
                    {
                        ib_format2 = true;
                        break;
                    }
                    break;

                }

            }


            // For the two non-ib_format layouts: li_col1 is the date, li_col2 the memo, li_col3
            // ial_income, li_col4 ial_output, li_col5 the balance and li_col6 the counterpart. The
            // "No" layout shifts every index by two, so the date moves from column 0 to column 2.
            int li_col1 = 0;
            int li_col2 = 0;
            int li_col3 = 0;
            int li_col4 = 0;
            int li_col5 = 0;
            int li_col6 = 0;


            // In the ib_format case these indices stay 0 and are not read, because that branch
            // uses fixed columns.
            if (!ib_format)
            {
                if (ib_format2)
                {
                    li_col1 = 2;
                    li_col2 = 6;
                    li_col3 = 4;
                    li_col4 = 5;
                    li_col5 = 7;
                    li_col6 = 3;
                }
                else
                {
                    li_col1 = 0;
                    li_col2 = 4;
                    li_col3 = 2;
                    li_col4 = 3;
                    li_col5 = 5;
                    li_col6 = 1;
                }
            }

            if (ib_format)
            {
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        rownum++;
                        // rownum continues from the detection loop, where it stopped at 1. The
                        // first row here makes it 2, so only that row is skipped by position. Rows
                        // whose first cell is exactly 거래일자 are also skipped, by value.
                        if (rownum >= 3)
                        {
                            if (dr[0].ToString().Trim() != "" && (dr[0].ToString().Trim() != "거래일자"))
                            {
                                ls_value = dr[0].ToString().Trim();
                                ls_value = ls_value.Replace("-", "").Trim();
                                ls_value = ls_value.Replace("/", "").Trim();
                                ls_value = ls_value.Replace(".", "").Trim();
                                if (ls_value.Length < 8) continue;
                                ls_value = ls_value.Substring(0, 8);
                                ial_date.Add(ls_value);
                                ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
                                // This layout takes the counterpart from column 1, ial_output from
                                // column 2, ial_income from column 3, memo from column 4 and
                                // balance from column 5.
                                tmpFileMemo = dr[4].ToString();
                                ial_memo.Add(tmpFileMemo);
                                ial_bankBy.Add(dr[1].ToString());

                                tmpInt = 0;
                                try
                                {
                                    tmpString = dr[2].ToString().Replace(",", "");
                                    tmpString = tmpString.Replace(" ", "");
                                    tmpString = tmpString.Replace("원", "");
                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }

                                ial_output.Add(tmpInt);

                                tmpInt = 0;
                                try
                                {
                                    tmpString = dr[3].ToString().Replace(",", "");
                                    tmpString = tmpString.Replace(" ", "");
                                    tmpString = tmpString.Replace("원", "");
                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }

                                ial_income.Add(tmpInt);

                                tmpInt = 0;
                                try
                                {
                                    tmpString = dr[5].ToString().Replace(",", "");
                                    tmpString = tmpString.Replace(" ", "");
                                    tmpString = tmpString.Replace("원", "");

                                    if (tmpString.Trim() == "")
                                    {
                                        tmpString = "0";
                                    }

                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }
                                ial_remain.Add(tmpInt);
                            }
                        }

                    }

                }
                catch (Exception el)
                {
                    // A row too short for one of the fixed column indices throws, and this catch
                    // returns false after earlier rows have already been appended.
                    ib_sendFile = true;
                    System.IO.File.Delete(tmpfilename);
                    oleDbConnection1.Close();
                    return false;
                }
            }
            else
            {
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        rownum++;
                        // rownum starts this loop at 1, so the first row already makes it 2 and no
                        // row is skipped by position. The first row, which the layout check read,
                        // is filtered only by the date-length check below.
                        if (rownum >= 2)
                        {
                            ls_value = dr[li_col1].ToString().Trim();
                            ls_value = ls_value.Replace("-", "").Trim();
                            ls_value = ls_value.Replace("/", "").Trim();
                            ls_value = ls_value.Replace(".", "").Trim();
                            // This length check takes the place of the continue used in the other
                            // readers. A row that fails it appends nothing.
                            if (ls_value.Length >= 8)
                            {
                                ls_value = ls_value.Substring(0, 8);
                                ial_date.Add(ls_value);
                                ial_sort.Add(dr[li_col1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
                                tmpFileMemo = dr[li_col2].ToString();
                                ial_memo.Add(tmpFileMemo);
                                ial_bankBy.Add(dr[li_col6].ToString());

                                tmpInt = 0;
                                try
                                {
                                    // GetNumbersFromText is used in place of the Replace chain. A
                                    // value that comes back empty is stored as 0.
                                    tmpString = GetNumbersFromText(dr[li_col4].ToString());
                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }

                                ial_output.Add(tmpInt);

                                tmpInt = 0;
                                try
                                {
                                    tmpString = GetNumbersFromText(dr[li_col3].ToString());
                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }

                                ial_income.Add(tmpInt);

                                tmpInt = 0;
                                try
                                {
                                    tmpString = GetNumbersFromText(dr[li_col5].ToString());

                                    if (tmpString.Trim() == "")
                                    {
                                        tmpString = "0";
                                    }

                                    tmpInt = Convert.ToInt64(tmpString);
                                }
                                catch (Exception e3)
                                {
                                    tmpInt = 0;
                                }
                                ial_remain.Add(tmpInt);

                            }
                        }

                    }

                }
                catch (Exception el)
                {
                    ib_sendFile = true;
                    System.IO.File.Delete(tmpfilename);
                    oleDbConnection1.Close();
                    return false;
                }

            }

            // Returns true once all rows are walked, including when no row passed the filters and
            // nothing was appended.
            return true;
        }

        /// <summary>
        /// Picks the one-year history reader or the standard reader by searching the raw lines of
        /// is_fileName, decoded with statementEncoding, for the marker 최근1년이내거래내역조회. A read failure
        /// returns false. Otherwise it returns true whatever the chosen reader returns.
        /// </summary>
        bool getFromKEB()
        {
            string ls_file = "";
            string ls_read = "";


            ls_file = is_fileName;
            bool ib = false;



            try
            {
                FileStream fs = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, statementEncoding(ls_file));
                sr.BaseStream.Seek(0, SeekOrigin.Begin);

                while (sr.Peek() > -1)
                {
                    ls_read = sr.ReadLine();
                    // A match closes both streams and leaves the loop. The Close calls after the
                    // loop then run a second time, which StreamReader and FileStream allow without
                    // error.
                    if (ls_read.IndexOf("최근1년이내거래내역조회") > -1)
                    {
                        ib = true;
                        sr.Close();
                        fs.Close();
                        break;
                    }
                }
                sr.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                // This message says the Excel file is open and asks the user to close it and read
                // again. It is shown for any exception raised while opening or scanning the file.
                MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (ib)
            {
                //최근 1년내 내역조회
                getFromKEB_Year(ls_file);
            }
            else
            {
                //결제 계좌 (입출금내역 조회)
                getFromKEB_Standard(ls_file);

            }


            return true;
        }

    }
}
