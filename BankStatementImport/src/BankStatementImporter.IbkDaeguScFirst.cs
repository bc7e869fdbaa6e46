/*
 * Reads bank statement exports in several layouts and appends each transaction to shared lists: an
 * 8-character date, a sort key, memo text, a counterpart field, and withdrawal, deposit and
 * balance amounts as longs. Each reader points the shared oleDbConnection1 at a file, takes a
 * table name from the provider's schema and fills a DataSet with select *. It then closes the
 * connection and walks the in-memory rows, skipping a fixed number of leading rows and rows that
 * fail simple checks. HTML input is first re-encoded into a temporary copy, text input for the
 * Person reader is first turned into an .xls through Excel automation, and two of the Excel
 * readers launch the file in its associated program and wait for the user to confirm. When a step
 * fails, a reader sets ib_sendFile and returns false, and rows appended before the failure stay in
 * the lists.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace BankStatementImport
{
	public partial class BankStatementImporter
	{
		#region 외환은행, 신협담보대출 html 파일
		/// <summary>
		/// Copies the source HTML into tmpFile.htm in the working directory, decoding it as UTF-8
		/// when ab_utf8 is true and as euc-kr otherwise. It then reads only that copy through Jet's
		/// HTML Import, so the source encoding matters only during the copy. Returns true once the
		/// rows are appended, and false after any failing step, deleting the temporary copy on each
		/// of those exits.
		/// </summary>
		private bool getFromIBK_HTML(string as_file, bool ab_utf8)
		{
			//Excel File을 연다.
			string ls_file = as_file;
			string strsql = "";
			string table_name = "";
			string filePath = @"tmpFile.htm";
			string ls_content = "";
			string ls_amount = "";
 			//DataSet, Dataset에 Fill(Populate)할 DataTable
			//DataAdapter를 이용하여 DataSet을 생성
			System.IO.FileStream file;
			
			try
			{
				// FileMode.OpenOrCreate does not truncate an existing file, so a leftover longer
				// copy would keep its tail after the new text. Deleting first prevents that, and
				// File.Delete does not throw when the file is absent.
				System.IO.File.Delete(filePath);
				file = new System.IO.FileStream(ls_file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				
				System.IO.FileStream o_files = new System.IO.FileStream(filePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
				
				// 한글을 처리하기 위하여 아래 코드를 작성한다. 
				System.IO.StreamReader in_s;
				if(ab_utf8)
				{
					in_s = new System.IO.StreamReader(file, System.Text.Encoding.UTF8);
				}
				else
				{
					in_s = new System.IO.StreamReader(file, System.Text.Encoding.GetEncoding("euc-kr"));
				}
				// Encoding.Unicode writes UTF-16 with a byte-order mark, so the copy has one known
				// encoding whichever encoding the source used.
				System.IO.StreamWriter o_swr = new System.IO.StreamWriter(o_files, System.Text.Encoding.Unicode);
				
				in_s.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				o_swr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				
				// Peek returns -1 at end of stream. ReadLine drops each line terminator and
				// WriteLine adds the platform newline, so the copy keeps the text line for line
				// but may differ in line endings.
				while (in_s.Peek() > -1)
				{
					ls_content = in_s.ReadLine();
					o_swr.WriteLine(ls_content);
				}
				// Closing the writer flushes its buffer. The copy must be complete and released
				// before Jet opens it below.
				in_s.Close();
				o_swr.Close();
				file.Close();
				o_files.Close();
			}
			catch (Exception e)
			{
				// Any failure in the copy step, not only a locked file, ends here with the same
				// "file is open" message.
				System.IO.File.Delete(filePath);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n"
					+ "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				return false;
			}
				
			// HDR=NO makes Jet return the first table row as data, which is why the row loop skips
			// rowCount 1 itself. IMEX=1 makes columns with mixed content come back as text.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + @filePath + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception e)
			{
				// From this point each failure shows the exception text with a short code
				// (ibk-e-1, -2, -3) to tell the steps apart, and sets ib_sendFile to true.
				System.IO.File.Delete(filePath);
				MessageBox.Show(e.Message, "ibk-e-1");
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			
			// The restriction array filters on the fourth schema column, TABLE_TYPE, so only
			// entries reported as "TABLE" are listed.
			DataTable tableItems = oleDbConnection1.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			//Help : 여러 개의 DataTable이 있는 Dataset에서 DataTable 이름을 알고자 할 때는
			int i=1;
			try
			{
                // i is 1, so the second schema entry is used rather than the first. A document
                // with fewer than two entries throws here and is reported as ibk-e-2.
                table_name = tableItems.Rows[i]["Table_Name"].ToString();
			}
			catch(Exception e)
			{
				ib_sendFile = true;
				MessageBox.Show(e.Message, "ibk-e-2");
				System.IO.File.Delete(filePath);
				oleDbConnection1.Close();
                return false;
			}
            //Help : 아래처럼 Select * from [" + table_name + "$] 이렇게 입력하면 에러발생, 왜 그런지는 아직 모르겠음.
            //"Microsoft.Jet.OLEDB.4.0 Excel, Version8.0
            //Syntax error (missing operator) in query expression '조합원'.
			strsql = " select * from [" + table_name + "] ";
            oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);

            DataSet dataSet1 = new DataSet();
            // The connection is already open, so Fill leaves it open. It is closed explicitly once
            // the table has been read.
            using (OleDbDataAdapter DA = new OleDbDataAdapter(strsql, oleDbConnection1))
            {
                try
                {
                    DA.Fill(dataSet1);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "ibk-e-3");
                    ib_sendFile = true;
                    System.IO.File.Delete(filePath);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            // If Fill failed, its message has already been shown and the method has returned
            // false, so dataSet1 holds a table here.
            DataTable table = dataSet1.Tables[0];

            //Dataset table 이름은 필요없으므로 값대입을 못해도 오류가 발생할 위험이 없다.
            ls_content = "";
            // li_amount only holds amounts. It is reset to 0 before each column is parsed, so this
            // starting value is never stored.
            long li_amount = DateTime.Now.Year;
			oleDbCommand1.Dispose();
			// After this point only the in-memory DataTable is used, so the source can be changed
			// or deleted while rows are parsed.
			oleDbConnection1.Close();
			
			int rowCount = 0;
			string mortgage_date= "";
			try
			{
					
				// Column layout used below: 0 must be nonblank, 1 holds the date and time, 2 to 4
				// hold the amounts, 5 the memo and 8 the counterpart. An exception here, such as a
				// row with fewer than nine columns, ends the whole import through the outer catch.
				foreach (System.Data.DataRow row in table.Rows)
				{
					rowCount++;
					// Only the first row is skipped, because HDR=NO leaves the heading row in the
					// data.
					if (rowCount < 2)
					{
						continue;
					}
					if(row[0].ToString().Trim()=="")
					{
						continue;
					}

					
					ls_content = row[1].ToString().Trim();
					ls_content = ls_content.Replace("-", "").Trim();
					ls_content = ls_content.Replace("/", "").Trim();
					ls_content = ls_content.Replace(".", "").Trim();
					
					mortgage_date = ls_content;
					// Needs at least 8 characters once the separators are removed. For example,
					// "2013-10-04 09:12" becomes "20131004 09:12" and then "20131004". A row with a
					// shorter value is skipped.
					if (ls_content.Length < 8) continue;
					mortgage_date = ls_content.Substring(0, 8);
					ial_date.Add(mortgage_date);
					// The sort key also drops colons and spaces, so "2013-10-04 09:12" becomes
					// "201310040912", which keeps the time for ordering entries within a day.
					ial_sort.Add(row[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
					
					// table_name is reused here only as a holder for the memo text.
					table_name = row[5].ToString();
					ial_memo.Add(table_name);
					
					ial_bankBy.Add(row[8].ToString());
					
					li_amount = 0;
					try
					{
						// Columns 2, 3 and 4 are withdrawal, deposit and balance. Commas, spaces
						// and the 원 sign are removed before the value is parsed, so "1,234,500 원"
						// becomes 1234500. Values that are blank or non-numeric are stored
						// as 0 and do not stop the import.
						ls_amount = row[2].ToString().Replace(",", "");
						ls_amount = ls_amount.Replace(" ", "");
						ls_amount = ls_amount.Replace("원", "");
						// Convert.ToInt64 accepts only whole numbers, so "1,234.50" becomes
						// "1234.50" and is stored as 0. "-1,000" becomes -1000.
						li_amount = Convert.ToInt64(ls_amount);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_output.Add(li_amount);
					
					li_amount = 0;
					try
					{
						ls_amount = row[3].ToString().Replace(",", "");
						ls_amount = ls_amount.Replace(" ", "");
						ls_amount = ls_amount.Replace("원", "");
						li_amount = Convert.ToInt64(ls_amount);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_income.Add(li_amount);
					
					li_amount = 0;
					try
					{
						ls_amount = row[4].ToString().Replace(",", "");
						ls_amount = ls_amount.Replace(" ", "");
						ls_amount = ls_amount.Replace("원", "");
						// An empty string would also reach 0 through the catch, so this only
						// avoids raising that exception for the balance column.
						if(ls_amount.Trim()=="")
						{
							ls_amount = "0";
						}
						li_amount = Convert.ToInt64(ls_amount);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_remain.Add(li_amount);
					
				}

			}
			catch(Exception e)
			{
				// No message is shown on this path. Entries already added for earlier rows are not
				// removed.
				System.IO.File.Delete(filePath);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			
			System.IO.File.Delete(filePath);
			
			return true;

		}
		#endregion	
		/// <summary>
		/// Reads an Excel workbook directly from as_file with the ACE provider, with no temporary
		/// copy. The file is first opened in its associated program, and the read starts only after
		/// the user confirms.
		/// </summary>
		private bool getFromIBK_Excel(string as_file)
		{
			//Excel File을 연다.
			string ls_file = as_file;
			string strsql = "";
			string table_name = "";
			string filePath = @"tmpFile.htm";
			string ls_amount = "";
			
			System.Diagnostics.Process proc = new System.Diagnostics.Process();
			proc.StartInfo.FileName = ls_file;
			proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			try { proc.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행
			
			// The message box blocks until the user clicks, so the OLE DB read below starts only
			// after that.
			MessageBox.Show("엑셀 가져오기를 시작합니다.\r\n\r\n"
						+ "가져오려는 엑셀이 화면에 나타나면 [확인] 을 클릭해주십시오.");
			
			
			// HDR=YES turns the first sheet row into column names, so it is not in table.Rows.
			// rowCount 1 in the loop below is sheet row 2.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + @ls_file + "\";Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception e1)
			{
				// If the first open fails, it retries as Excel 8.0 without IMEX and shows the
				// first error as ibk-2 before trying again.
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + @ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES\"";
				MessageBox.Show(e1.Message, "ibk-2");
				try
				{
					oleDbConnection1.Open();
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message, "ibk-3");
					// An error text containing "12.0" is taken to mean the ACE provider is not
					// installed. The method then launches AccessDatabaseEngine.exe from the
					// application folder, sets ib_sendFile to false and asks the user to import
					// again after the update. Any other error sets ib_sendFile to true.
					if(e.Message.IndexOf("12.0")>-1)
					{
						ib_sendFile = false;
						oleDbConnection1.Close();
						string path = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try
						{
							System.Diagnostics.Process.Start (path);
						}
						catch(Exception e2)
						{
							MessageBox.Show(e2.Message, "ibk-4");
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n"
		               	+ "업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트",
		               	MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		               	
					}
					else
					{
						ib_sendFile = true;
					}
					System.IO.File.Delete(filePath);
					return false;					
				}
				
			}
			
			DataTable tableItems = oleDbConnection1.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			//Help : 여러 개의 DataTable이 있는 Dataset에서 DataTable 이름을 알고자 할 때는
			try
			{
                // Unlike the HTML reader, this takes the first schema entry.
                table_name = tableItems.Rows[0]["Table_Name"].ToString();
			}
			catch(Exception e)
			{
				ib_sendFile = true;
				MessageBox.Show(e.Message, "ibk-e-2");
				oleDbConnection1.Close();
				System.IO.File.Delete(filePath);
                return false;
			}
            //Help : 아래처럼 Select * from [" + table_name + "$] 이렇게 입력하면 에러발생, 왜 그런지는 아직 모르겠음.
            //"Microsoft.Jet.OLEDB.4.0 Excel, Version8.0
            //Syntax error (missing operator) in query expression '조합원'.
			strsql = " select * from [" + table_name + "] ";
            oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);

            DataSet dataSet1 = new DataSet();
            using (OleDbDataAdapter DA = new OleDbDataAdapter(strsql, oleDbConnection1))
            {
                try
                {
                    DA.Fill(dataSet1);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "ibk-e-3");
                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    System.IO.File.Delete(filePath);
                    return false;
                }
            }

            DataTable table = dataSet1.Tables[0];

            long li_amount = DateTime.Now.Year;
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			int rowCount = 0;
			string bank_date= "";
			// lb_headerpass chooses between two sheet layouts. It is decided by the second data
			// row and then stays fixed for the rest of the loop.
			bool lb_headerpass = false;
			try
			{
					
				foreach (System.Data.DataRow row in table.Rows)
				{
					rowCount++;
					if( rowCount == 2)
					{
						// If the first cell of data row 2 (sheet row 3) contains "예금주명", the
						// alternate layout applies and its data starts later. Row 1 has already
						// been skipped by the default branch before this flag can be set.
						if(row[0].ToString().IndexOf("예금주명") > -1)
						{
							lb_headerpass = true;
						}
					}
					if(!lb_headerpass)
					{
						// Default layout: data rows 1 and 2 are skipped, and rows with a blank
						// balance in column 4 are skipped too.
						if (rowCount < 3)
						{
							continue;
						}
						if(row[4].ToString().Trim()=="")
						{
							continue;
						}
	
						
						bank_date = row[1].ToString().Trim();
						bank_date = bank_date.Replace("-", "").Trim();
						bank_date = bank_date.Replace("/", "").Trim();
						bank_date = bank_date.Replace(".", "").Trim();
						if (bank_date.Length < 8) continue;
						bank_date = bank_date.Substring(0, 8);
						
						ial_date.Add(bank_date);
						// In both layouts the sort key comes from column 0, while the date comes
						// from column 1, and the counterpart is read from column 9.
						ial_sort.Add(row[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						
						table_name = row[5].ToString();
						ial_memo.Add(table_name);
						
						ial_bankBy.Add(row[9].ToString());
						
						li_amount = 0;
						try
						{
							ls_amount = row[2].ToString().Replace(",", "");
							ls_amount = ls_amount.Replace(" ", "");
							ls_amount = ls_amount.Replace("원", "");
							li_amount = Convert.ToInt64(ls_amount);
						}
						catch(Exception e)
						{
							string err = e.Message;
							li_amount = 0;
						}
						ial_output.Add(li_amount);
						
						li_amount = 0;
						try
						{
							ls_amount = row[3].ToString().Replace(",", "");
							ls_amount = ls_amount.Replace(" ", "");
							ls_amount = ls_amount.Replace("원", "");
							li_amount = Convert.ToInt64(ls_amount);
						}
						catch(Exception e)
						{
							string err = e.Message;
							li_amount = 0;
						}
						ial_income.Add(li_amount);
						
						li_amount = 0;
						try
						{
							ls_amount = row[4].ToString().Replace(",", "");
							ls_amount = ls_amount.Replace(" ", "");
							ls_amount = ls_amount.Replace("원", "");
							if(ls_amount.Trim()=="")
							{
								ls_amount = "0";
							}
							li_amount = Convert.ToInt64(ls_amount);
						}
						catch(Exception e)
						{
							string err = e.Message;
							li_amount = 0;
						}
						ial_remain.Add(li_amount);
					}
					else
					{
							
			
						// Alternate layout: data rows 1 to 5 are skipped. Apart from this
						// threshold, it parses the same columns in the same way as the default
						// branch.
						if (rowCount < 6)
						{
							continue;
						}
						if(row[4].ToString().Trim()=="")
						{
							continue;
						}
	
						
						bank_date = row[1].ToString().Trim();
						bank_date = bank_date.Replace("-", "").Trim();
						bank_date = bank_date.Replace("/", "").Trim();
						bank_date = bank_date.Replace(".", "").Trim();
						if (bank_date.Length < 8) continue;
						bank_date = bank_date.Substring(0, 8);
						
						ial_date.Add(bank_date);
						ial_sort.Add(row[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						
						table_name = row[5].ToString();
						ial_memo.Add(table_name);
						
						ial_bankBy.Add(row[9].ToString());
						
						li_amount = 0;
						try
						{
							ls_amount = row[2].ToString().Replace(",", "");
							ls_amount = ls_amount.Replace(" ", "");
							ls_amount = ls_amount.Replace("원", "");
							li_amount = Convert.ToInt64(ls_amount);
						}
						catch(Exception e)
						{
							string err = e.Message;
							li_amount = 0;
						}
						ial_output.Add(li_amount);
						
						li_amount = 0;
						try
						{
							ls_amount = row[3].ToString().Replace(",", "");
							ls_amount = ls_amount.Replace(" ", "");
							ls_amount = ls_amount.Replace("원", "");
							li_amount = Convert.ToInt64(ls_amount);
						}
						catch(Exception e)
						{
							string err = e.Message;
							li_amount = 0;
						}
						ial_income.Add(li_amount);
						
						li_amount = 0;
						try
						{
							ls_amount = row[4].ToString().Replace(",", "");
							ls_amount = ls_amount.Replace(" ", "");
							ls_amount = ls_amount.Replace("원", "");
							if(ls_amount.Trim()=="")
							{
								ls_amount = "0";
							}
							li_amount = Convert.ToInt64(ls_amount);
						}
						catch(Exception e)
						{
							string err = e.Message;
							li_amount = 0;
						}
						ial_remain.Add(li_amount);
						
					}
				}

			}
			catch(Exception e)
			{
				System.IO.File.Delete(filePath);
				ib_sendFile = true;
				oleDbConnection1.Close();
				System.IO.File.Delete(filePath);
				return false;
			}
			
			System.IO.File.Delete(filePath);
			
			return true;

		}
		#region 대구은행 엑셀 파일
		/// <summary>
		/// Reads the workbook named by is_fileName with a layout of its own: date in column 1,
		/// counterpart in 2, withdrawal, deposit and balance in 3 to 5, and memo in 6. Amount text
		/// passes through GetNumbersFromText before conversion. No temporary file is involved.
		/// </summary>
		private bool getFromDGB()
		{
			//Excel File을 연다.
			string ls_file = is_fileName;
			string strsql = "";
			string table_name = "";
			string ls_cell = "";
			
			System.Diagnostics.Process proc = new System.Diagnostics.Process();
			proc.StartInfo.FileName = ls_file;
			proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			try { proc.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행
			
			MessageBox.Show("대구은행 엑셀 가져오기를 시작합니다.\r\n\r\n"
						+ "가져오려는 엑셀을 화면에 열어둔채로 [확인] 을 클릭해주십시오.");

			// Tries the Jet provider first. On any open failure it retries with ACE using the same
			// extended properties, and no message is shown for the first failure.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + @ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			
			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception e)
			{
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + @ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try
				{
					oleDbConnection1.Open();
				}
				catch(Exception e3)
				{
					// The same "12.0" test as the IBK Excel reader decides between launching the
					// driver installer (ib_sendFile false) and a plain failure (ib_sendFile true).
					// Errors from launching the installer are ignored here.
					if(e3.Message.IndexOf("12.0")>-1)
					{
						ib_sendFile = false;
						oleDbConnection1.Close();
						string path = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try
						{
							System.Diagnostics.Process.Start (path);
						}
						catch(Exception e2)
						{
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n"
		               	+ "업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트",
		               	MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		               	
					}
					else
					{
						ib_sendFile = true;
					}
					return false;
				}
			}
			
			DataTable tableItems = oleDbConnection1.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			//Help : 여러 개의 DataTable이 있는 Dataset에서 DataTable 이름을 알고자 할 때는
			try
			{
                table_name = tableItems.Rows[0]["Table_Name"].ToString();
			}
			catch(Exception e)
			{
				// This path returns false without a message, unlike the matching step in the IBK
				// readers.
				ib_sendFile = true;
				oleDbConnection1.Close();
                return false;
			}
            //Help : 아래처럼 Select * from [" + table_name + "$] 이렇게 입력하면 에러발생, 왜 그런지는 아직 모르겠음.
            //"Microsoft.Jet.OLEDB.4.0 Excel, Version8.0
            //Syntax error (missing operator) in query expression '조합원'.
			strsql = " select * from [" + table_name + "] ";
            oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);

            DataSet dataSet1 = new DataSet();
            using (OleDbDataAdapter DA = new OleDbDataAdapter(strsql, oleDbConnection1))
            {
                try
                {
                    DA.Fill(dataSet1);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    ib_sendFile = true;
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable table = dataSet1.Tables[0];

            //Dataset table 이름은 필요없으므로 값대입을 못해도 오류가 발생할 위험이 없다.
            ls_cell = "";
            long li_amount = DateTime.Now.Year;
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			int rowCount = 0;
			string bank_date= "";
			try
			{
					
				foreach (System.Data.DataRow row in table.Rows)
				{
					rowCount++;
					// With HDR=YES, skipping rowCount 1 and 2 skips sheet rows 2 and 3. Rows with
					// a blank date cell are skipped below.
					if (rowCount < 3)
					{
						continue;
					}
					
					if(row[1].ToString().Trim()=="")
					{
						continue;
					}
						
					ls_cell = row[1].ToString().Trim();
					ls_cell = ls_cell.Replace("-", "").Trim();
					ls_cell = ls_cell.Replace("/", "").Trim();
					ls_cell = ls_cell.Replace(".", "").Trim();
					bank_date = ls_cell;
					if (ls_cell.Length < 8) continue;
					bank_date = ls_cell.Substring(0, 8);
					ial_date.Add(bank_date);
					ial_sort.Add(row[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
					
					table_name = row[6].ToString();
					ial_memo.Add(table_name);
					
					ial_bankBy.Add(row[2].ToString());
					
					li_amount = 0;
					try
					{
						// Whatever GetNumbersFromText returns must still parse as a whole number.
						// Otherwise the withdrawal is stored as 0.
						ls_cell = GetNumbersFromText(row[3].ToString());
						li_amount = Convert.ToInt64(ls_cell);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_output.Add(li_amount);
					
					li_amount = 0;
					try
					{
						ls_cell = GetNumbersFromText(row[4].ToString());
						li_amount = Convert.ToInt64(ls_cell);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_income.Add(li_amount);
					
					li_amount = 0;
					try
					{
						ls_cell = GetNumbersFromText(row[5].ToString());
						if(ls_cell.Trim()=="")
						{
							ls_cell = "0";
						}
						li_amount = Convert.ToInt64(ls_cell);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_remain.Add(li_amount);
					
				}

			}
			catch(Exception e)
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}

			return true;

		}
		#endregion	
		#region 제일은행 xls 화면저장 파일
		/// <summary>
		/// Chooses a reader for is_fileName by scanning its lines, decoded with the system default
		/// code page, for the text "&lt;html". The first matching line selects the Person reader;
		/// if no line matches, the Company reader is used. The match is case-sensitive, so
		/// "&lt;HTML" does not count.
		/// </summary>
		private bool getFromSCFirst()
		{
			//Excel File을 연다.
			string filePath = is_fileName;
			bool lb_firstText = false;
			System.IO.FileStream file;

			try
			{
				file = new System.IO.FileStream(filePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				System.IO.StreamReader in_s = new System.IO.StreamReader(file, System.Text.Encoding.Default);

				in_s.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				
				while (in_s.Peek() > -1)
				{
					if(in_s.ReadLine().IndexOf("<html") > -1)
					{
						lb_firstText = true;
						break;
					}
				}
				in_s.Close();
				file.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n"
					+ "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				return false;
			}
			bool lb_result;
			if(lb_firstText)
			{
				lb_result = getFromSCFirst_Person(filePath);
			}
			else
			{
				lb_result = getFromSCFirst_Company(filePath);
			}			
			
			// Returns what the Person or Company reader returned.
			return lb_result;

		}
		//text파일인 파일을 엑셀 파일로 저장시킨다.
		public void SaveAsExcelFile(string TextFile)
		{
			// Opens TextFile in Excel as text split on tabs only, with double-quote qualifiers,
			// starting at row 1. It saves the result next to the input with ".xls" appended, so
			// "a.xls" produces "a.xls.xls", and closes the workbook without saving again.
			// getFromSCFirst_Person depends on this output name.
			object Nothing = System.Reflection.Missing.Value;
			Microsoft.Office.Interop.Excel.ApplicationClass excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
			excelApp.Workbooks.OpenText(TextFile, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, 1, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited, Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, false, true, false, false, false, false, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
			Microsoft.Office.Interop.Excel.Workbook workbook = excelApp.ActiveWorkbook;
			workbook.SaveAs(TextFile + ".xls", Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, Nothing, Nothing, Nothing, Nothing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Nothing, Nothing, Nothing, Nothing, Nothing);
			workbook.Close(false, Nothing, Nothing);
			excelApp.Quit();
		}
		public void SaveAsExcelFile4(string TextFile, string targetFilePath)
		{
			// Same tab-delimited text import as SaveAsExcelFile, but it saves to targetFilePath as
			// given.
			object Nothing = System.Reflection.Missing.Value;
			Microsoft.Office.Interop.Excel.ApplicationClass excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
			excelApp.Workbooks.OpenText(TextFile, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, 1, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited, Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote, false, true, false, false, false, false, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing);
			Microsoft.Office.Interop.Excel.Workbook workbook = excelApp.ActiveWorkbook;
			
			workbook.SaveAs(targetFilePath, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, Nothing, Nothing, Nothing, Nothing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Nothing, Nothing, Nothing, Nothing, Nothing);
			
			// After SaveAs, and again after Close, it waits two seconds and looks for a window of
			// class NUIDialog with a child of class NetUIHWND and an empty title. If both are
			// found, it brings the child to the foreground and sends Enter, which accepts that
			// dialog's default button.
			System.Threading.Thread.Sleep(2000);   // 2초 기다림
			 
			IntPtr test = FindWindow("NUIDialog",null);
			if (test != IntPtr.Zero)
			{
				IntPtr pDown = FindWindowEx((IntPtr)test, IntPtr.Zero, "NetUIHWND", "");
				if (pDown != IntPtr.Zero)
				{
					SetForegroundWindow(pDown);
					System.Windows.Forms.SendKeys.SendWait("{ENTER}");
				}
			}
			// Close is passed false for SaveChanges, so no further save is requested. The second
			// check below handles a dialog shown at close time.
			workbook.Close(false, Nothing, Nothing);
			
			System.Threading.Thread.Sleep(2000);   // 2초 기다림
 
			test = FindWindow("NUIDialog",null);
			if (test != IntPtr.Zero)
			{
				IntPtr pDown = FindWindowEx((IntPtr)test, IntPtr.Zero, "NetUIHWND", "");
				if (pDown != IntPtr.Zero)
				{
					SetForegroundWindow(pDown);
					System.Windows.Forms.SendKeys.SendWait("{ENTER}");
				}
			}
			excelApp.Quit();
		}
		
		public void SaveAsExcelFile2(string filePath)
		{
			
		}
		public void SaveAsExcelFile3(string filePath)
	    {
	    	// Opens filePath as a regular workbook rather than as delimited text, and saves a copy
	    	// at filePath plus ".xls" in the Excel 97-95 format.
	    	Microsoft.Office.Interop.Excel.ApplicationClass app;

	        app = new Microsoft.Office.Interop.Excel.ApplicationClass();
	        string newFilePath = filePath;
	        Microsoft.Office.Interop.Excel.Workbook workBook = app.Workbooks.Open(newFilePath,
	            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
	            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
	            Type.Missing, Type.Missing, Type.Missing, Type.Missing);

	        // Type.Missing이 C#에서는 선택의 방법이다.

	        String makeFilePath = filePath + ".xls";

	        workBook.SaveAs(makeFilePath, Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel9795, Type.Missing, Type.Missing,
	            Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
	            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

	        workBook.Close(false, Type.Missing, Type.Missing);

	        app.Quit();
		}
		/// <summary>
		/// Converts as_file to as_file + ".xls" through SaveAsExcelFile and reads that workbook
		/// with ACE. The converted file is deleted on success and on the early failure paths, and
		/// the original text file is left in place.
		/// </summary>
		private bool getFromSCFirst_Person(string as_file)
		{
			//Excel File을 연다.			
			string strsql = "";
			string table_name = "";
			string filePath = @Application.StartupPath + "\\tmpFile.htm";
			string bank_date = "";
			string ls_amount = "";
			SaveAsExcelFile(as_file);
			filePath = as_file + ".xls";
			
			oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + @filePath + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception e)
			{
				System.IO.File.Delete(@filePath);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			
			DataTable tableItems = oleDbConnection1.GetOleDbSchemaTable(
                OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			//Help : 여러 개의 DataTable이 있는 Dataset에서 DataTable 이름을 알고자 할 때는
			try
			{
                table_name = tableItems.Rows[0]["Table_Name"].ToString();
			}
			catch(Exception e)
			{
				ib_sendFile = true;
				System.IO.File.Delete(@filePath);
				oleDbConnection1.Close();
                return false;
			}
            //Help : 아래처럼 Select * from [" + table_name + "$] 이렇게 입력하면 에러발생, 왜 그런지는 아직 모르겠음.
            //"Microsoft.Jet.OLEDB.4.0 Excel, Version8.0
            //Syntax error (missing operator) in query expression '조합원'.
			strsql = " select * from [" + table_name + "] ";
            oleDbCommand1 = new OleDbCommand(strsql, oleDbConnection1);

            DataSet dataSet1 = new DataSet();
            using (OleDbDataAdapter DA = new OleDbDataAdapter(strsql, oleDbConnection1))
            {
                try
                {
                    DA.Fill(dataSet1);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                    ib_sendFile = true;
                    System.IO.File.Delete(@filePath);
                    oleDbConnection1.Close();
                    return false;
                }
            }

            DataTable table = dataSet1.Tables[0];

            //Dataset table 이름은 필요없으므로 값대입을 못해도 오류가 발생할 위험이 없다.
            bank_date = "";
            long li_amount = DateTime.Now.Year;
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			int rowCount = 0;
			string tmpdate= "";
			int li_space = -1;
			try
			{
					
				foreach (System.Data.DataRow row in table.Rows)
				{
					rowCount++;
					// With HDR=YES, skipping rowCount 1 to 7 skips sheet rows 2 to 8.
					if (rowCount < 8)
					{
						continue;
					}
					
					// Rows whose first cell is exactly "입금합계" are skipped, as are rows where both
					// amount columns 1 and 2 read exactly "0" after trimming. "0원" would not match
					// that test.
					if (row[0].ToString().Trim() == "입금합계")
					{
						continue;
					}
					
					if(row[1].ToString().Trim() == "0" && row[2].ToString().Trim() == "0")
					{
						continue;
					}
						
					tmpdate = row[0].ToString().Trim();
					tmpdate = tmpdate.Replace("-", "").Trim();
					tmpdate = tmpdate.Replace("/", "").Trim();
					tmpdate = tmpdate.Replace(".", "").Trim();
					// Only rows whose date cell, with separators removed, starts with "2" are
					// kept. This filters out headings and other text rows mixed into the sheet.
					if(!tmpdate.StartsWith("2"))
					{
						continue;
					}
					bank_date = tmpdate;
					li_space = tmpdate.IndexOf(" ");
					// "2013.10.04 09:12" becomes "20131004 09:12". Its space is at index 8, so the
					// date is "20131004". A value without a space that starts with "2" also takes
					// its first eight characters.
					if(li_space > 7)
					{
						bank_date = tmpdate.Substring(0, 8);
					}
					else if(tmpdate.StartsWith("2"))
					{
						bank_date = tmpdate.Substring(0, 8);
					}
					else
					{
						bank_date = "20" + tmpdate.Substring(0, 6);
					}
					
					ial_date.Add(bank_date);
					ial_sort.Add(row[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
					
					table_name = row[5].ToString();
					ial_memo.Add(table_name);
					
					// No column is read for the counterpart in this layout. A single space is
					// added so that list still gains one entry per row, like the others.
					ial_bankBy.Add(" ");
					
					li_amount = 0;
					try
					{
						// Here the amounts sit one column to the left of the IBK layouts:
						// withdrawal in 1, deposit in 2 and balance in 3, with the memo in 5.
						ls_amount = row[1].ToString().Replace(",", "");
						ls_amount = ls_amount.Replace(" ", "");
						ls_amount = ls_amount.Replace("원", "");
						li_amount = Convert.ToInt64(ls_amount);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_output.Add(li_amount);
					
					li_amount = 0;
					try
					{
						ls_amount = row[2].ToString().Replace(",", "");
						ls_amount = ls_amount.Replace(" ", "");
						ls_amount = ls_amount.Replace("원", "");
						li_amount = Convert.ToInt64(ls_amount);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_income.Add(li_amount);
					
					li_amount = 0;
					try
					{
						ls_amount = row[3].ToString().Replace(",", "");
						ls_amount = ls_amount.Replace(" ", "");
						ls_amount = ls_amount.Replace("원", "");
						if(ls_amount.Trim()=="")
						{
							ls_amount = "0";
						}
						li_amount = Convert.ToInt64(ls_amount);
					}
					catch(Exception e)
					{
						string err = e.Message;
						li_amount = 0;
					}
					ial_remain.Add(li_amount);
					
				}

			}
			catch(Exception e)
			{
				// A failure while parsing rows shows the exception text, and the converted .xls is
				// not deleted on this path.
				System.Windows.Forms.MessageBox.Show(e.Message);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			
			// Only the converted file named as_file + ".xls" is deleted here.
			System.IO.File.Delete(@filePath);
			
			return true;

		}
		#endregion	
	}
}
