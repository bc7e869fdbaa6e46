/*
 * Reads bank statement exports from Excel workbooks and HTML files into the class's parallel lists
 * ial_date, ial_sort, ial_memo, ial_bankBy, ial_income, ial_output and ial_remain, adding one
 * entry to each list per accepted row. Most readers open the file through the shared
 * oleDbConnection1 with the Jet provider, some falling back to ACE. They pick a table from the
 * schema, fill a DataTable, close the connection and walk the rows using fixed column positions
 * that differ per layout. getFromHana_Company_ReadDirectExcel instead drives Excel through
 * interop, and getFromIBK_CompanyHTML first re-encodes its input into tmpFile.htm. Every amount
 * has commas, spaces and the 원 unit stripped and is parsed as Int64, with any failure stored as 0;
 * readers return true on success, and most failures set ib_sendFile and return false.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;


using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;


namespace BankStatementImport
{
	public partial class BankStatementImporter
	{
		/// <summary>
		/// Reads an HTML file through Jet's HTML Import and selects five named columns, so indexes
		/// 0–4 follow the select list. A row is kept when its first cell still has at least 8
		/// characters after spaces, hyphens, slashes and dots are removed.
		/// </summary>
		private bool getFromHana_Company2(string as_file)
		{
			
			
			string fileName = as_file;

			string lsSQL = "";
			string lsTableName = "";
			string ls_output = "";
			string ls_day = "";
			long li_ret = 0;
			string ls_bankinfo = "";
			string ls_tempFile = "tmpFile.htm";
			string ls_date = "";
			
			
			
			// IMEX=1 asks Jet to read mixed-type columns as text, so dates and amounts arrive as
			// strings. HDR=YES turns the table's first row into the column names the query below
			// refers to.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""+fileName+"\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();	
			}
			catch	(Exception ce)
			{
				// Every failure path in this method shows the error text with a caption from
				// hana-e-1 to hana-e-4, sets ib_sendFile and returns false.
				MessageBox.Show(ce.Message,"hana-e-1");
				File.Delete(ls_tempFile);
				
				ib_sendFile = true;
				oleDbConnection1.Close();
				
				return false;
			}

			// The restriction array keeps only entries of type TABLE. Rows[1] takes the second
			// one, so a file exposing fewer than two tables throws and the catch returns false.
			DataTable dtTable =	oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null,null,null,"TABLE"});
			
			try
			{
				lsTableName = dtTable.Rows[1]["Table_Name"].ToString();
			}
			catch (Exception ce)
			{
				MessageBox.Show(ce.Message,"hana-e-2");
				ib_sendFile = true;
				
				File.Delete(ls_tempFile);
				
				oleDbConnection1.Close();
				
				return false;
			}
			
			// If any of these column names is absent from the chosen table, Fill below throws and
			// the method returns false.
			lsSQL = " select [거래일시],[적요],[입금],[출금],[잔액] from ["+lsTableName + "] ";
			oleDbCommand1 = new OleDbCommand(lsSQL,oleDbConnection1);

			DataSet ds = new DataSet();

			using (OleDbDataAdapter da = new OleDbDataAdapter(lsSQL,oleDbConnection1))
			{
				
				try 
				{
					
					da.Fill(ds);
				}
				catch (Exception ce)
				{
					// A failed Fill is shown to the user, the connection is closed and the
					// import stops here.
					MessageBox.Show(ce.Message,"hana-e-3");
					ib_sendFile = true;
					oleDbConnection1.Close();
					File.Delete(ls_tempFile);
					return false;
					
				} 
			}
			
			
			DataTable dt = ds.Tables[0];
			
			int li_yearNow = DateTime.Now.Year;
			ls_output = "";
			
			// Rows are parsed from the in-memory DataTable, so the connection can be closed before
			// the loop.
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			li_ret = 0;
			string ls_date2 = "";
			
			try
			{			
			foreach (DataRow dr in dt.Rows)
			{
				li_ret ++;
				
				// A blank first cell skips the row without adding to any list, which keeps the
				// seven lists index-aligned.
				if (dr[0].ToString().Trim()=="")
					continue;
				
				
				// Example: yyyy-MM-dd HH:mm becomes yyyyMMddHH:mm here, and its first 8
				// characters, yyyyMMdd, become the date. The colon survives because only spaces,
				// hyphens, slashes and dots are removed.
				ls_output = dr[0].ToString().Trim().Replace(" ","");
				ls_output = ls_output.Replace("-","").Trim();
				ls_output = ls_output.Replace("/","").Trim();
				ls_output = ls_output.Replace(".","").Trim();
				
				if (ls_output.Length >= 8)
				{
					ls_output.IndexOf("오");
					ls_date2 = ls_output.Substring(0,8);
					
					
					ial_date.Add(ls_date2);
					// The sort key keeps the time of day: the raw cell with hyphens, dots,
					// slashes, colons and spaces removed, so yyyy-MM-dd HH:mm:ss becomes
					// yyyyMMddHHmmss.
					ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
					
					ls_bankinfo = dr[1].ToString().Trim();
					ial_memo.Add(ls_bankinfo);
					// This layout has no bankBy column, so a single space keeps the lists aligned.
					ial_bankBy.Add(" ");
					
					
					li_ret = 0;
		
					try
					{
						// The fourth selected column goes to ial_output and the third to
						// ial_income. Example: "1,234,500원" becomes "1234500" and parses to
						// 1234500. A blank or non-numeric cell, or one with a decimal point,
						// throws and is stored as 0.
						ls_day = dr[3].ToString().Replace(",","");
						ls_day = ls_day.Replace(" ","");
						ls_day = ls_day.Replace("원","");
						li_ret = Convert.ToInt64(ls_day);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}
					
					ial_output.Add(li_ret);
						

					li_ret = 0;
					try
					{
						ls_day = dr[2].ToString().Replace(",","");
						ls_day = ls_day.Replace(" ","");
						ls_day = ls_day.Replace("원","");
						li_ret = Convert.ToInt64(ls_day);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}	
					
					ial_income.Add(li_ret);
					
					li_ret = 0;
					try
					{
						ls_day = dr[4].ToString().Replace(",","");
						ls_day = ls_day.Replace(" ","");
						ls_day = ls_day.Replace("원","");
						
						// A blank balance is set to 0 here; any other unparsable text also ends up
						// as 0 through the catch.
						if (ls_day.Trim() == "")
							ls_day = "0";
						
						li_ret = Convert.ToInt64(ls_day);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}
					
					ial_remain.Add(li_ret);
				}
			}
			}
			catch (Exception ce)
			{
				// Rows appended before the exception stay in the lists when false is returned.
				MessageBox.Show(ce.Message,"hana-e-4");
				ib_sendFile = true;
				
				oleDbConnection1.Close();
				File.Delete(ls_tempFile);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Reads the first worksheet through Excel interop with 1-based cell indexes. Column 2
		/// holds the date, and columns 3, 8, 5, 6 and 7 feed memo, bankBy, income, output and
		/// remain.
		/// </summary>
		private bool getFromHana_Company_ReadDirectExcel(string as_file)
		{
			
			string fileName = as_file;

			string ls_output = "";
			long li_ret = 0;
			string ls_bankinfo = "";
			string ls_tempFile = "tmpFile.htm";
			string ls_date2 = "";
			
			int li_yearNow = DateTime.Now.Year;
			
			try
			{			
				Microsoft.Office.Interop.Excel.Application oExcel = new Microsoft.Office.Interop.Excel.Application();
			
				Workbook oBook = oExcel.Workbooks.Open(fileName,System.Type.Missing,System.Type.Missing,
																System.Type.Missing,System.Type.Missing,System.Type.Missing,System.Type.Missing,
																System.Type.Missing,System.Type.Missing,System.Type.Missing,System.Type.Missing,
																System.Type.Missing,System.Type.Missing,System.Type.Missing,System.Type.Missing);
			
			
				_Worksheet worksheet = (_Worksheet)oBook.Sheets[1];
			
				Range range1 = worksheet.UsedRange;
	
				int rowCount = range1.Rows.Count;
				int colCount = range1.Columns.Count;
			
				
				// Rows 1 and 2 are skipped, then any row with no value in column 1.
				for(int i = 1;i <= rowCount ;i++)
				{
					if (i < 3)
						continue;
					
					Range range;
					
					range = (Range)worksheet.Cells[i,1];
					if (range.Value2 == null)
						continue;
						
					range = (Range)worksheet.Cells[i,2];
					ls_output = range.Value2.ToString();
					
					if (ls_output.Length < 8)
						continue;
					
					
					// Slashes and hyphens are removed before the first 8 characters are taken, so
					// yyyy-MM-dd HH:mm gives yyyyMMdd.
					ial_date.Add(ls_output.Trim().Replace("/","").Replace("-","").Substring(0,8));
					ial_sort.Add(ls_output.Trim().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
					
					
					range = (Range)worksheet.Cells[i,3];
					// An empty memo cell is stored as a single space so the lists stay aligned.
					if (range.Value2 != null)
						ls_bankinfo = range.Value2.ToString().Trim();
					else
						ls_bankinfo = " ";
					
					ial_memo.Add(ls_bankinfo);
					
					range = (Range)worksheet.Cells[i,8];
					// Column 8 is read without a null check, so an empty cell throws and the outer
					// catch ends the import with false.
					ial_bankBy.Add(range.Value2.ToString().Trim());
					
					
					li_ret = 0;
					try
					{
						// Value2 of a numeric cell is a double, and a whole amount prints without
						// grouping, so it parses directly. A null cell throws inside this try and
						// is stored as 0.
						range = (Range)worksheet.Cells[i,5];
						ls_output = range.Value2.ToString().Replace(",","");
						ls_output = ls_output.Replace(" ","");
						ls_output = ls_output.Replace("원","");
						li_ret = Convert.ToInt64(ls_output);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}
					
					ial_income.Add(li_ret);

					li_ret = 0;
					try
					{
						range = (Range)worksheet.Cells[i,6];
						ls_output = range.Value2.ToString().Replace(",","");
						ls_output = ls_output.Replace(" ","");
						ls_output = ls_output.Replace("원","");
						li_ret = Convert.ToInt64(ls_output);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}	
					
					ial_output.Add(li_ret);
					
					li_ret = 0;
					try
					{
						range = (Range)worksheet.Cells[i,7];
						ls_output = range.Value2.ToString().Replace(",","");
						ls_output = ls_output.Replace(" ","");
						ls_output = ls_output.Replace("원","");
						
						if (ls_output.Trim() == "")
							ls_output = "0";
						
						li_ret = Convert.ToInt64(ls_output);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}
					
					ial_remain.Add(li_ret);
					
				}
				
				// No longer need the Excel workbook, close it. Pass nulls for
				// the optional parameters since we don't care about saving the
				// workbook.
				GC.Collect();
				GC.WaitForPendingFinalizers();

				
				oBook.Close(null,null,null);
				
				oExcel.Quit();
				
			}
			catch (Exception ce)
			{
				MessageBox.Show(ce.Message,"hana-e-4");
				ib_sendFile = true;
				
				oleDbConnection1.Close();
				File.Delete(ls_tempFile);
				return false;
			}
			File.Delete(ls_tempFile);
			return true;
		}
	
	
		/// <summary>
		/// Opens the file in its associated program with a hidden window and asks the user to keep
		/// it open. It then reads the first worksheet through OLE DB and parses rows in one of two
		/// column layouts, chosen by the header found on row 2.
		/// </summary>
		private bool getFromHana_Company(string as_file)
		{
			
			
			string fileName = as_file;

			string lsSQL = "";
			string lsTableName = "";
			string ls_output = "";
			string ls_day = "";
			long li_ret = 0;
			string ls_bankinfo = "";
			string ls_tempFile = "tmpFile.htm";
			string ls_date = "";
			
			Process process1=new Process();
		
			process1.StartInfo.FileName=fileName;
			process1.StartInfo.WindowStyle=ProcessWindowStyle.Hidden;
			try { process1.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행		
			
			// The dialog blocks until the user clicks OK, so the connection below is attempted
			// only after the user has confirmed.
			MessageBox.Show("하나은행 엑셀 가져오기를 시작합니다.\r\n\r\n가져오려는 엑셀을 화면에 열어둔채로 [확인] 을 클릭해주십시오.");
			
			OleDbEnumerator dbEnum = new	OleDbEnumerator();
			// Jet is tried first with HDR=NO, so the sheet's first row is li_row 1. The ACE
			// fallback uses HDR=YES, which consumes the first sheet row as column names and moves
			// every later row up by one in li_row.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""+fileName+"\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();	
			}
			catch (Exception ce)
			{
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\""+fileName+"\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try
				{
					oleDbConnection1.Open();	
				}
				catch (Exception e)
				{
					// An error text containing 12.0 clears ib_sendFile, launches
					// AccessDatabaseEngine.exe from the startup folder (launch failures are
					// ignored) and tells the user to retry after the update. Any other error sets
					// ib_sendFile. Both paths show the error text and return false.
					if (e.Message.IndexOf("12.0") > -1)
					{
						ib_sendFile = false;
						oleDbConnection1.Close();
						
						string ls_location=System.Windows.Forms.Application.StartupPath+"\\AccessDatabaseEngine.exe";
						try
						{
							System.Diagnostics.Process.Start(ls_location);
						}
						catch (Exception pce)
						{
							
						}
				
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.","엑셀 업데이트",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				
					}
					else
					{
						ib_sendFile = true;
					}
					MessageBox.Show(e.Message);
					
					return false;
				}
			}
			
			// Rows[0] takes the first TABLE entry; with none, the catch returns false.
			DataTable dtTable =	oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null,null,null,"TABLE"});
			
			try
			{
				lsTableName = dtTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ce)
			{
				MessageBox.Show(ce.Message,"hana-e-2");
				ib_sendFile = true;
				
				oleDbConnection1.Close();
				
				return false;
			}
			
			// select * keeps every column, and the loop reads them by position.
			lsSQL = " select * from ["+lsTableName + "] ";
			oleDbCommand1 = new OleDbCommand(lsSQL,oleDbConnection1);

			DataSet ds = new DataSet();

			using (OleDbDataAdapter da = new OleDbDataAdapter(lsSQL,oleDbConnection1))
			{
				
				try 
				{
					
					da.Fill(ds);
				}
				catch (Exception ce)
				{
					MessageBox.Show(ce.Message,"hana-e-3");
					ib_sendFile = true;
					oleDbConnection1.Close();
					File.Delete(ls_tempFile);
					return false;
					
				} 
			}
			
			
			DataTable dt = ds.Tables[0];
			
			int li_yearNow = DateTime.Now.Year;
			ls_output = "";
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			li_ret = 0;
			int li_row = 0;
			string ls_date2 = "";
			bool lb_start = true;
			
			try
			{			
			foreach (DataRow dr in dt.Rows)
			{
				li_row ++;
				
				// Only row 2 decides the layout. If its column 1 holds the header text 거래일시,
				// lb_start becomes false for all later rows; otherwise they use the else branch.
				// Row 1 always runs through the else branch and is skipped there by li_row < 8.
				if (li_row == 2 && dr[1].ToString().Trim() == "거래일시")
					lb_start = false;
				
				// 11 version datatable

				if (lb_start == false)
				{
					
					// Row 2 is the header row in this layout and is not parsed.
					if (li_row <= 2)
						continue;
				
					
					if (dr[0].ToString().Trim()=="")
						continue;
					
					// In this layout a row whose date is shorter than 8 characters is skipped.
					if (dr[1].ToString().Replace("/","").Replace("-","").Length < 8) continue;
					ial_date.Add(dr[1].ToString().Replace("/","").Replace("-","").Substring(0,8));
					ial_sort.Add(dr[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
				
				
				
					// Column mapping for this layout: 2 memo, 7 bankBy, 4 income, 5 output, 6
					// balance.
					ls_bankinfo = dr[2].ToString();
					ial_memo.Add(ls_bankinfo);
					ial_bankBy.Add(dr[7].ToString());
				
				
					li_ret = 0;
		
					try
					{
						ls_day = dr[4].ToString().Replace(",","");
						ls_day = ls_day.Replace(" ","");
						ls_day = ls_day.Replace("원","");
						li_ret = Convert.ToInt64(ls_day);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}
					
					ial_income.Add(li_ret);
						

					li_ret = 0;
					try
					{
						ls_day = dr[5].ToString().Replace(",","");
						ls_day = ls_day.Replace(" ","");
						ls_day = ls_day.Replace("원","");
						li_ret = Convert.ToInt64(ls_day);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}	
					
					ial_output.Add(li_ret);
					
					li_ret = 0;
					try
					{
						ls_day = dr[6].ToString().Replace(",","");
						ls_day = ls_day.Replace(" ","");
						ls_day = ls_day.Replace("원","");
						
						if (ls_day.Trim() == "")
							ls_day = "0";
						
						li_ret = Convert.ToInt64(ls_day);
					}
					catch (Exception ce)
					{
						string error = ce.Message;
						li_ret = 0;
					}
					
					ial_remain.Add(li_ret);
				}
				else
				{
				
					// 6.5 version datatable
					if (li_row < 8)
						continue;
					
					if (dr[0].ToString().Trim()=="")
						continue;
				
					// Same date cleanup as getFromHana_Company2: spaces, hyphens, slashes and dots
					// are removed, then 8 characters are required.
					ls_output = dr[0].ToString().Trim().Replace(" ","");
					ls_output = ls_output.Replace("-","").Trim();
					ls_output = ls_output.Replace("/","").Trim();
					ls_output = ls_output.Replace(".","").Trim();
				
					if (ls_output.Length >= 8)
					{
						ls_output.IndexOf("오");
						ls_date2 = ls_output.Substring(0,8);
						
						ial_date.Add(ls_date2);
						ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
						
						ls_bankinfo = dr[1].ToString().Trim();
						ial_memo.Add(ls_bankinfo);
						// This layout maps columns differently: 1 memo, 6 bankBy, 3 income, 4
						// output, 5 balance.
						ial_bankBy.Add(dr[6].ToString());
						
						
						
						li_ret = 0;
			
						try
						{
							ls_day = dr[4].ToString().Replace(",","");
							ls_day = ls_day.Replace(" ","");
							ls_day = ls_day.Replace("원","");
							li_ret = Convert.ToInt64(ls_day);
						}
						catch (Exception ce)
						{
							string error = ce.Message;
							li_ret = 0;
						}
						
						ial_output.Add(li_ret);
							

						li_ret = 0;
						try
						{
							ls_day = dr[3].ToString().Replace(",","");
							ls_day = ls_day.Replace(" ","");
							ls_day = ls_day.Replace("원","");
							li_ret = Convert.ToInt64(ls_day);
						}
						catch (Exception ce)
						{
							string error = ce.Message;
							li_ret = 0;
						}	
						
						ial_income.Add(li_ret);
						
						li_ret = 0;
						try
						{
							ls_day = dr[5].ToString().Replace(",","");
							ls_day = ls_day.Replace(" ","");
							ls_day = ls_day.Replace("원","");
							
							if (ls_day.Trim() == "")
								ls_day = "0";
							
							li_ret = Convert.ToInt64(ls_day);
						}
						catch (Exception ce)
						{
							string error = ce.Message;
							li_ret = 0;
						}
						
						ial_remain.Add(li_ret);
					}
				}
			}
			}
			catch (Exception ce)
			{
				MessageBox.Show(ce.Message,"hana-e-4");
				ib_sendFile = true;
				
				oleDbConnection1.Close();
				File.Delete(ls_tempFile);
				return false;
			}
			// File.Delete does not throw when tmpFile.htm does not exist.
			File.Delete(ls_tempFile);
			return true;
		}

		
		
		/// <summary>
		/// Reads the first worksheet through Jet, then ACE, both with HDR=YES. Rows 1–5 are
		/// skipped, as are rows whose first cell is blank or 합계. Column 0 is the date, 2 memo, 4
		/// income, 5 output and 6 balance, and bankBy gets a space.
		/// </summary>
		private bool getFromHana_Pesron(string as_file)
		{
			
			
			string fileName = as_file;

			string lsSQL = "";
			string lsTableName = "";
			string ls_output = "";
			string ls_day = "";
			long li_ret = 0;
			string ls_bankinfo = "";
			
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""+fileName+"\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();	
			}
			catch (Exception e)
			{
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\""+fileName+"\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try
				{
					oleDbConnection1.Open();	
				}
				catch (Exception e2)
				{
					// Same driver check as in getFromHana_Company, but no error text is shown
					// before returning false.
					if (e2.Message.IndexOf("12.0") > -1)
					{
						ib_sendFile = false;
						oleDbConnection1.Close();
						
						string ls_location=System.Windows.Forms.Application.StartupPath+"\\AccessDatabaseEngine.exe";
						try
						{
							System.Diagnostics.Process.Start(ls_location);
						}
						catch (Exception pce)
						{
							
						}
				
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.","엑셀 업데이트",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				
					}
					else
					{
						ib_sendFile = true;
					}
					
					return false;
				}
			}

			DataTable dtTable =	oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null,null,null,"TABLE"});
			
			try
			{
				lsTableName = dtTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ce)
			{
				// Schema and loop failures here set ib_sendFile and return false without a
				// message; only a failed Fill shows one.
				ib_sendFile = true;
				
				oleDbConnection1.Close();
				
				return false;
			}
			
			lsSQL = " select * from ["+lsTableName + "] ";
			oleDbCommand1 = new OleDbCommand(lsSQL,oleDbConnection1);

			DataSet ds = new DataSet();

			using (OleDbDataAdapter da = new OleDbDataAdapter(lsSQL,oleDbConnection1))
			{
				
				try 
				{
					
					da.Fill(ds);
				}
				catch (Exception ce)
				{
					MessageBox.Show(ce.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
					
				} 
			}
			
			
			DataTable dt = ds.Tables[0];
			
			int li_yearNow = DateTime.Now.Year;
			ls_output = "";
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			li_ret = 0;
			int li_row = 0;
			
			MessageBox.Show("HanaPerson2");
			try
			{			
			foreach (DataRow dr in dt.Rows)
			{
				li_row ++;
				
				if (li_row < 6)
					continue;
				
				if (dr[0].ToString().Trim()=="")
					continue;
				if (dr[0].ToString().Trim()=="합계")
					continue;
				
				// Example: yyyy/MM/dd HH:mm becomes yyyyMMdd HH:mm (length at least 8), and the
				// first 8 characters give yyyyMMdd.
				if (dr[0].ToString().Replace("/","").Replace("-","").Length < 8) continue;
				ial_date.Add(dr[0].ToString().Replace("/","").Replace("-","").Substring(0,8));
				ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
				
				ls_bankinfo = dr[2].ToString();
				ial_memo.Add(ls_bankinfo);
				ial_bankBy.Add(" ");
				
				li_ret = 0;
	
				try
				{
					ls_day = dr[4].ToString().Replace(",","");
					ls_day = ls_day.Replace(" ","");
					ls_day = ls_day.Replace("원","");
					li_ret = Convert.ToInt64(ls_day);
				}
				catch (Exception ce)
				{
					string error = ce.Message;
					li_ret = 0;
				}
				
				ial_income.Add(li_ret);
					

				li_ret = 0;
				try
				{
					ls_day = dr[5].ToString().Replace(",","");
					ls_day = ls_day.Replace(" ","");
					ls_day = ls_day.Replace("원","");
					li_ret = Convert.ToInt64(ls_day);
				}
				catch (Exception ce)
				{
					string error = ce.Message;
					li_ret = 0;
				}	
				
				ial_output.Add(li_ret);
					
				li_ret = 0;
				try
				{
					ls_day = dr[6].ToString().Replace(",","");
					ls_day = ls_day.Replace(" ","");
					ls_day = ls_day.Replace("원","");
					
					if (ls_day.Trim() == "")
						ls_day = "0";
					
					li_ret = Convert.ToInt64(ls_day);
				}
				catch (Exception ce)
				{
					string error = ce.Message;
					li_ret = 0;
				}
				
				ial_remain.Add(li_ret);
				
			}
			}
			catch (Exception ce)
			{
				ib_sendFile = true;
				
				
				oleDbConnection1.Close();
				return false;
			}
			return true;
		}
	
	
	
		/// <summary>
		/// Reads is_fileName in the system default encoding until a line contains &lt;html&gt;.
		/// Read errors are swallowed.
		/// </summary>
		private bool getFromIBK()
		{
			string lsFile = is_fileName;
			
			string ls_loadText ="";
	
			try
			{			
				System.IO.FileStream FileStream= new System.IO.FileStream(lsFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);    
				
				StreamReader   a_file= new StreamReader(FileStream,System.Text.Encoding.Default);
  
				a_file.BaseStream.Seek(0,SeekOrigin.Begin);                  
				
				while (a_file.Peek() > -1) 
				{
					ls_loadText = a_file.ReadLine();
					
					if (ls_loadText.IndexOf("<html>") > -1)
					{
						ls_loadText.IndexOf("charset=utf-8");
						a_file.Close();
						FileStream.Close();
						break;
					}
				}
				
				a_file.Close();
				FileStream.Close();
				
				
			}
			catch	(Exception ce)
			{
				
				
			}
			// getFromIBK_Excel gets the same path whatever the scan found, and true is returned
			// regardless of that call's result.
			getFromIBK_Excel(lsFile);
			return true;
		}	
						
		/// <summary>
		/// Copies the HTML export to tmpFile.htm as UTF-16, then reads that file's second table
		/// with Jet HTML Import. Rows need non-blank columns 0 and 1 and a date of at least 8
		/// characters after cleanup.
		/// </summary>
		private bool getFromIBK_CompanyHTML(string as_file)
		{					
			string fileName = as_file;
			string lsSQL = "";
			string lsTableName = "";
			string ls_output = "";
			string ls_day = "";
			long li_ret = 0;
			string ls_bankinfo = "";
			string ls_tempFile = "tmpFile.htm";
			string ls_date = "";
			string ls_loadText = "";
			bool lb_1 = false;
			
			try
			{
				// The temp file is deleted first because FileMode.OpenOrCreate does not truncate.
				// Without the delete, bytes from a longer earlier temp file would remain after the
				// new content. The relative name resolves against the current directory.
				System.IO.File.Delete(ls_tempFile);
				System.IO.FileStream FileStream= new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);    
				System.IO.FileStream FileStreamTemp= new System.IO.FileStream(ls_tempFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);    
				
				StreamReader   a_file= new StreamReader(FileStream,System.Text.Encoding.GetEncoding("KSC5601"));
				StreamWriter a_fileTemp= new StreamWriter(FileStreamTemp,System.Text.Encoding.Unicode);
  
				a_file.BaseStream.Seek(0,SeekOrigin.Begin);                  
				a_fileTemp.BaseStream.Seek(0,SeekOrigin.Begin);                  
				
				// The first pass decodes as KSC5601 and copies lines until one contains euc-kr.
				// That line is not copied, and lb_1 records the hit. If no line matches, this copy
				// is the final temp file.
				while (a_file.Peek() > -1) 
				{
					ls_loadText = a_file.ReadLine();
					if (ls_loadText.IndexOf("euc-kr") > -1)
					{
						lb_1 = true;
						
						break;
					}
					a_fileTemp.WriteLine(ls_loadText);
				}
				
				a_file.Close();
				a_fileTemp.Close();
				FileStream.Close();
				FileStreamTemp.Close();
				
			}
			catch	(Exception ce)
			{
				
				
				System.IO.File.Delete(ls_tempFile);
				// Any I/O failure during the copy, not only a file held open elsewhere, leads to
				// this message and a false return.
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				
				return false;
				
				
			}
			
			// When an euc-kr line was found, the partial copy is deleted and the whole source is
			// copied again, decoded as euc-kr and without stopping at any line.
			if (lb_1)
			{
				try
				{
					System.IO.File.Delete(ls_tempFile);
					
					System.IO.FileStream FileStream= new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);    
					System.IO.FileStream FileStreamTemp= new System.IO.FileStream(ls_tempFile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);    
					
					StreamReader   a_file= new StreamReader(FileStream,System.Text.Encoding.GetEncoding("euc-kr"));
					StreamWriter a_fileTemp= new StreamWriter(FileStreamTemp,System.Text.Encoding.Unicode);
					a_file.BaseStream.Seek(0,SeekOrigin.Begin);                  
					a_fileTemp.BaseStream.Seek(0,SeekOrigin.Begin);                  
					
					while (a_file.Peek() > -1) 
					{
						ls_loadText = a_file.ReadLine();
						a_fileTemp.WriteLine(ls_loadText);
					}
					
					a_file.Close();
					a_fileTemp.Close();
					FileStream.Close();
					FileStreamTemp.Close();
				}
				catch	(Exception ce)
				{
					System.IO.File.Delete(ls_tempFile);
					
					
					MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				
					return false;
					
					
				}
			}
			
			
			

			// Jet reads the converted temp file, not the original. HDR=NO keeps the first row as
			// data, and the loop skips it by li_row.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\""+ls_tempFile+"\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";
			try
			{
				oleDbConnection1.Open();	
			}
			catch	(Exception ce)
			{
				System.IO.File.Delete(ls_tempFile);
				
				MessageBox.Show(ce.Message,"ibk-e-1-2");
				ib_sendFile = true;
				
				oleDbConnection1.Close();
				
				return false;
			}

			DataTable dtTable =	oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null,null,null,"TABLE"});
			
			try
			{
				// The second TABLE entry is used; with fewer than two, the temp file is deleted
				// and false is returned.
				lsTableName = dtTable.Rows[1]["Table_Name"].ToString();
			}
			catch (Exception ce)
			{
				ib_sendFile = true;
				MessageBox.Show(ce.Message,"ibk-e-2");
				
				System.IO.File.Delete(ls_tempFile);
				
				oleDbConnection1.Close();
				
				return false;
			}
			
			lsSQL = " select * from ["+lsTableName + "] ";
			oleDbCommand1 = new OleDbCommand(lsSQL,oleDbConnection1);

			DataSet ds = new DataSet();

			using (OleDbDataAdapter da = new OleDbDataAdapter(lsSQL,oleDbConnection1))
			{
				
				try 
				{
					
					da.Fill(ds);
				}
				catch (Exception ce)
				{
					MessageBox.Show(ce.Message,"ibk-e-3");
					System.IO.File.Delete(ls_tempFile);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
					
				} 
			}
			
			
			DataTable dt = ds.Tables[0];
			
			ls_loadText="";
			int li_yearNow = DateTime.Now.Year;
			ls_output = "";
			
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			
			li_ret = 0;
			int li_row = 0;
			
			string ls_date2 = "";

			try
			{			
			foreach (DataRow dr in dt.Rows)
			{
				li_row ++;
				
				if (li_row < 2)
					continue;

				if (dr[0].ToString().Trim() =="")
					continue;
				
				// Rows need both column 0 and the date column 1 to be filled. A date shorter than
				// 8 characters is skipped below.
				if (dr[1].ToString().Trim() =="")
					continue;
				
			
			
				// Example: yyyy.MM.dd HH:mm becomes yyyyMMdd HH:mm (the space stays), giving
				// yyyyMMdd as the date.
				ls_output = dr[1].ToString().Trim();
				ls_output = ls_output.Replace("-","").Trim();
				ls_output = ls_output.Replace("/","").Trim();
				ls_output = ls_output.Replace(".","").Trim();
				
				ls_date=ls_output;
				if (ls_output.Length < 8) continue;
				ls_date = ls_output.Substring(0,8);
				
				ial_date.Add(ls_date);
					
				ial_sort.Add(dr[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
				
				// Column mapping for this layout: 5 memo, 8 bankBy, 2 output, 3 income, 4 balance.
				ls_bankinfo = dr[5].ToString();
				ial_memo.Add(ls_bankinfo);
				ial_bankBy.Add(dr[8].ToString());
				
				li_ret = 0;
	
				try
				{
					ls_day = dr[2].ToString().Replace(",","");
					ls_day = ls_day.Replace(" ","");
					ls_day = ls_day.Replace("원","");
					li_ret = Convert.ToInt64(ls_day);
				}
				catch (Exception ce)
				{
					string error = ce.Message;
					li_ret = 0;
				}
				
				ial_output.Add(li_ret);
					

				li_ret = 0;
				try
				{
					ls_day = dr[3].ToString().Replace(",","");
					ls_day = ls_day.Replace(" ","");
					ls_day = ls_day.Replace("원","");
					li_ret = Convert.ToInt64(ls_day);
				}
				catch (Exception ce)
				{
					string error = ce.Message;
					li_ret = 0;
				}	
				
				ial_income.Add(li_ret);
					
				li_ret = 0;
				try
				{
					ls_day = dr[4].ToString().Replace(",","");
					ls_day = ls_day.Replace(" ","");
					ls_day = ls_day.Replace("원","");
					
					if (ls_day.Trim() == "")
						ls_day = "0";
					
					li_ret = Convert.ToInt64(ls_day);
				}
				catch (Exception ce)
				{
					string error = ce.Message;
					li_ret = 0;
				}
				
				ial_remain.Add(li_ret);
			}
			}
			catch (Exception ce)
			{
				// tmpFile.htm is deleted on every exit after the copy step, this one and the
				// success path included.
				System.IO.File.Delete(ls_tempFile);
				ib_sendFile = true;
				
				oleDbConnection1.Close();
				return false;
			}
			
			System.IO.File.Delete(ls_tempFile);
			
			return true;
		}
	}
}
