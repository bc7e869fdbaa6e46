/*
 * Reads bank statement exports through OLE DB and appends every accepted transaction row to seven
 * parallel lists held by the class: ial_date, ial_sort, ial_memo, ial_bankBy, ial_output,
 * ial_income and ial_remain. Each reader sets the connection string of the shared
 * oleDbConnection1, picks one table from the provider's schema, fills a DataSet, closes the
 * connection and then walks the rows in memory. The Excel readers try the Jet provider first and
 * fall back to ACE. getFromNH_QuickBank opens its file as HTML through Jet only. Where a reader
 * handles several layouts, it tells them apart by header text in fixed cells of fixed rows.
 * getFromKB chooses between the two KB readers by finding a charset marker in the file text, and
 * on failure the readers set ib_sendFile, may show a message box and return false, leaving already
 * appended entries in the lists.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace BankStatementImport
{
	public partial class BankStatementImporter
	{
		/// <summary>
		/// Imports one NH company workbook at as_file and returns true when its rows were read.
		/// Four layouts are handled: two are detected by header text in data row 6, one by header
		/// text in data row 7, and a default covers files where none matches. With HDR=YES the
		/// first sheet row becomes the column names, so data row n is sheet row n+1.
		/// </summary>
		private bool getFromNH_Company(string as_file)
		{
			
			string  s_file = as_file;
			string  s_sql = "" , ls_tableName = "";
			string  ls_date , ls_amount = "";
			long    li_amt;
			int     i_date;
			string  ls_memo;
			// IMEX=1 makes the provider read mixed-type columns as text, so every cell below is
			// taken through ToString and parsed by hand.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			
			try  {
				oleDbConnection1.Open();
				
			}catch (Exception e)  {
				// Reached only when Jet cannot open the file. The same extended properties are
				// retried with the ACE 12.0 provider.
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"" ;
				try  {
					oleDbConnection1.Open();
				}catch (Exception e1)  {
					// When the ACE error text contains 12.0, ib_sendFile becomes false,
					// AccessDatabaseEngine.exe in the startup folder is launched and a warning
					// asks the user to load the file again afterwards. Any other error sets
					// ib_sendFile to true. Both paths return false.
					if (e1.Message.IndexOf("12.0") > -1) {
						this.ib_sendFile = false;
						oleDbConnection1.Close();
						
						string launchPath = Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try  {
							// A failure to launch the installer is ignored, and the warning below
							// is still shown.
							System.Diagnostics.Process.Start(launchPath);
						}catch (Exception e2)  {
							;
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오."	, "엑셀 업데이트" , MessageBoxButtons.OK ,MessageBoxIcon.Warning) ;
					} else {
						this.ib_sendFile = true;
					}
					return false;
				}
			}
			DataTable oleDbSchemaTable1 = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[]{null, null, null, "TABLE"});
			
			try {
				// An empty schema falls back to the fixed name $Sheet0. With one to three entries,
				// the first entry is used.
				if (oleDbSchemaTable1.Rows.Count == 0) {
					ls_tableName	= "$Sheet0";
				}else if (oleDbSchemaTable1.Rows.Count > 3) {
					// When the schema lists more than three tables, the entry at index 3 is used.
					ls_tableName	= oleDbSchemaTable1.Rows[3]["Table_Name"].ToString();
				}else{
					ls_tableName	= oleDbSchemaTable1.Rows[0]["Table_Name"].ToString();
				}
			} catch (Exception e)  {
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				System.Windows.Forms.MessageBox.Show(e.Message, "nh-2");
				return false;
			}
			s_sql = " select * from [" + ls_tableName + "] ";
			
			this.oleDbCommand1 = new OleDbCommand(s_sql, this.oleDbConnection1);
			DataSet dataSet2 = new DataSet();
			try  {
				using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(s_sql,this.oleDbConnection1)) {
					oleDbDataAdapter1.Fill(dataSet2);
				}
			}catch (Exception e)  {
				System.Windows.Forms.MessageBox.Show(e.Message, "nh-3");
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			// If Fill failed above, a message was shown and the method returned false, so
			// Tables[0] is read only after a successful fill.
			DataTable dataTable1 				= dataSet2.Tables[0];
			int li_year 						= System.DateTime.Now.Year;
			string ls_date2 					= "";
			
			
			this.oleDbCommand1.Dispose();
			// The connection is closed before the loop, and all parsing below works on the filled
			// DataTable in memory.
			this.oleDbConnection1.Close();
			
			// i_date counts data rows from 1. It drives layout detection and sets the first row
			// each layout accepts.
			i_date = 0;
			ls_date = "";
			
			// The three flags are set once and never cleared, so the layout found at rows 6 and 7
			// governs every later row. The format 3 and format 2 flags are tested before the row-7
			// flag, so they win when more than one is set.
			bool isProperTable		= false;
			bool isProperTable2		= false;
			bool isProperTable3		= false;
			
			try {
				foreach (DataRow dataRow1 in dataTable1.Rows)  {
					i_date++;
					// In formats 2 and 3, row 6 is a header row, and continue keeps it from also
					// being read as data.
					if (i_date == 6)	{
						if (dataRow1[1].ToString().Trim() == "거래일시")	{
							isProperTable2 		= true;
							continue;
						}else if (dataRow1[3].ToString().Trim() == "거래일자")	{
							isProperTable3 		= true;
							continue;
						}
					}
					
					// A matching row 7 selects the layout read by the last branch, which starts at
					// row 8. The header row itself adds nothing to the lists.
					if (i_date == 7 && dataRow1[1].ToString().Trim() == "순번") {
						isProperTable 			= true;
					}else if (isProperTable3) {
						// nh 기업 3번째 엑셀 양식
						if (i_date >= 7 && dataRow1[3].ToString().Trim() != "") {
							// nh 기업 3번째 엑셀 양식 한칸밀림 고려
							ls_date2 			= dataRow1[3].ToString().Replace(".","").Replace(" ","");
							
							// A cell that held only dots and spaces is skipped here before any
							// list is touched, so the seven lists stay the same length.
							if(ls_date2=="")	continue;
							ls_date2 			= ls_date2.Replace("-","").Trim();
							ls_date2 			= ls_date2.Replace("/","").Trim();
							ls_date2 			= ls_date2.Replace(".","").Trim();
							ls_date2 			= ls_date2.Replace(" ","").Trim();
							
							
							// The first eight characters after removing separators become the
							// date, while the sort key keeps the time digits too. For example, a
							// cell with the digits 1234 56 78 90:12 gives the date 12345678 and
							// the sort key 1234567890 12 with its spaces removed, i.e.
							// 123456789012. A row whose cell is shorter than eight characters is
							// skipped.
							if (ls_date2.Length < 8) continue;
							ls_date 			= ls_date2.Substring(0,8);
							this.ial_date.Add(ls_date);
							this.ial_sort.Add(dataRow1[3].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
							
							ls_memo 				= dataRow1[8].ToString();
							this.ial_memo.Add(ls_memo);
							
							// This layout has no bankBy column, so a single space is stored to
							// keep the lists aligned.
							this.ial_bankBy.Add(" ");
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[4].ToString().Replace(",","");
								
								// An empty cell becomes "0" so that it parses as 0 rather than
								// going through the fallback below.
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								// Any parse failure falls into the catch. There the last character
								// is dropped and conversion is tried once more, so "1500x" becomes
								// 1500. If that also fails, the amount is 0.
								li_amt 				= Convert.ToInt64(GetNumbersFromText(ls_amount));
							} catch (Exception e) {
								try {
									ls_amount 		= ls_amount.Substring(0,ls_amount.Length - 1);
									li_amt 				= Convert.ToInt64(ls_amount);
								} catch (Exception e1) {
									li_amt 				= 0;
								}
							}
							this.ial_output.Add(li_amt);
							
							// The same parse and fallback now fill ial_income from column 5, and
							// after that ial_remain from column 6.
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[5].ToString().Replace(",","");
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(GetNumbersFromText(ls_amount));
							} catch (Exception e) {
								try {
									ls_amount 		= ls_amount.Substring(0,ls_amount.Length - 1);
									li_amt 				= Convert.ToInt64(ls_amount);
								} catch (Exception e1) {
									li_amt 				= 0;
								}
							}
							this.ial_income.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[6].ToString().Replace(",","");
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(GetNumbersFromText(ls_amount));
							} catch (Exception e) {
								try {
									ls_amount 		= ls_amount.Substring(0,ls_amount.Length - 1);
									li_amt 				= Convert.ToInt64(ls_amount);
								} catch (Exception e1) {
									li_amt 				= 0;
								}
							}
							this.ial_remain.Add(li_amt);
						}
					}else if(isProperTable2){
						// nh 기업 두번째 엑셀 양식
						if (i_date >= 7 && dataRow1[7].ToString().Trim() != "") {
							// Format 2 starts at row 7 and reads only rows whose column 7 is
							// non-empty. The date is in column 1, the memo in column 6 and the
							// amounts in columns 2 to 4.
							ls_date2 	= dataRow1[1].ToString().Replace(".","").Replace(" ","");
							
							if(ls_date2=="")	continue;
							ls_date2 	= ls_date2.Replace("-","").Trim();
							ls_date2 	= ls_date2.Replace("/","").Trim();
							ls_date2 	= ls_date2.Replace(".","").Trim();
							ls_date2 	= ls_date2.Replace(" ","").Trim();
							
							if (ls_date2.Length < 8) continue;
							ls_date 			= ls_date2.Substring(0,8);
							this.ial_date.Add(ls_date);
							this.ial_sort.Add(dataRow1[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
							
							ls_memo 				= dataRow1[6].ToString();
							this.ial_memo.Add(ls_memo);
							
							this.ial_bankBy.Add(" ");
							
							li_amt 				= 0;
							try {
								// Commas, spaces and the currency sign 원 are removed before
								// parsing, so "1,500 원" becomes "1500" and parses to 1500. A value
								// with a decimal part, such as "1500.5", does not parse as Int64
								// and is stored as 0.
								ls_amount 		= dataRow1[2].ToString().Replace(",","");
								ls_amount			= ls_amount.Replace(" ","");
								ls_amount			= ls_amount.Replace("원","");
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_output.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[3].ToString().Replace(",","");
								ls_amount			= ls_amount.Replace(" ","");
								ls_amount			= ls_amount.Replace("원","");
								
								// This column has no empty-to-"0" step. An empty cell makes
								// Convert.ToInt64 throw, and the catch stores 0, so the result
								// matches the other columns.
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_income.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[4].ToString().Replace(",","");
								ls_amount			= ls_amount.Replace(" ","");
								ls_amount			= ls_amount.Replace("원","");
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_remain.Add(li_amt);
						}
					}else if(!isProperTable){
						// nh 기업 기본 엑셀 양식
						if (i_date >= 10) {
							// The default layout reads rows from 10 on, with the same columns as
							// format 2 but without the non-empty column 7 test. Rows 1 to 9 of a
							// file with no flag set also land in this branch and are passed over
							// by the row test.
							ls_date2 	= dataRow1[1].ToString().Replace(".","").Replace(" ","");
							
							if(ls_date2=="")	continue;
							ls_date2 	= ls_date2.Replace("-","").Trim();
							ls_date2 	= ls_date2.Replace("/","").Trim();
							ls_date2 	= ls_date2.Replace(".","").Trim();
							ls_date2 	= ls_date2.Replace(" ","").Trim();
							
							if (ls_date2.Length < 8) continue;
							ls_date 			= ls_date2.Substring(0,8);
							this.ial_date.Add(ls_date);
							this.ial_sort.Add(dataRow1[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
							
							ls_memo 				= dataRow1[6].ToString();
							this.ial_memo.Add(ls_memo);
							
							this.ial_bankBy.Add(" ");
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[2].ToString().Replace(",","");
								ls_amount			= ls_amount.Replace(" ","");
								ls_amount			= ls_amount.Replace("원","");
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_output.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[3].ToString().Replace(",","");
								ls_amount			= ls_amount.Replace(" ","");
								ls_amount			= ls_amount.Replace("원","");
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_income.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[4].ToString().Replace(",","");
								ls_amount			= ls_amount.Replace(" ","");
								ls_amount			= ls_amount.Replace("원","");
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_remain.Add(li_amt);
						}
					}else {
						// nh 기업 원본 엑셀 양식
						if (i_date >= 8 && dataRow1[2].ToString().Length >= 8) {
							// The original layout reads rows from 8 whose column 2 has at least
							// eight raw characters. The memo comes from column 7, bankBy from
							// column 6, and the date and sort key from column 2. The memo is
							// appended before the date here, unlike in the other branches.
							ls_memo 				= dataRow1[7].ToString();
							this.ial_memo.Add(ls_memo);
							
							// The length test above counts separators, so a ten-character cell
							// such as 1111.22.33 passes and yields 11112233. A cell that drops
							// below eight characters after stripping makes Substring throw into
							// the outer catch, which ends the import with nh-4.
							ls_date 			= dataRow1[2].ToString().Replace(".","").Replace("-","").Replace("/","").Replace(" ","").Substring(0,8);
							this.ial_date.Add(ls_date);
							this.ial_sort.Add(dataRow1[2].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
							ls_memo 				= dataRow1[6].ToString();
							this.ial_bankBy.Add(ls_memo);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[3].ToString().Replace(",","");
								// GetNumbersFromText runs before the empty check here, so the
								// fallback below drops the last character of its result rather
								// than of the raw cell.
								ls_amount			= GetNumbersFromText(ls_amount);
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								try {
									ls_amount 		= ls_amount.Substring(0,ls_amount.Length - 1);
									if (ls_amount.Trim() == "") {
										ls_amount		= "0";
									}
									
									li_amt 				= Convert.ToInt64(ls_amount);
								} catch (Exception e1) {
									string error = e.Message;
									li_amt				= 0;
								}
							}
							this.ial_output.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[4].ToString().Replace(",","");
								ls_amount			= GetNumbersFromText(ls_amount);
								// This column has no empty check. An empty result fails
								// Convert.ToInt64, then Substring(0, -1) throws too, and the inner
								// catch stores 0.
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								try {
									ls_amount 		= ls_amount.Substring(0,ls_amount.Length - 1);
									li_amt 				= Convert.ToInt64(ls_amount);
								} catch (Exception e1) {
									string error = e.Message;
									li_amt				= 0;
								}
							}
							this.ial_income.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= dataRow1[5].ToString().Replace(",","");
								ls_amount			= GetNumbersFromText(ls_amount);
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								try {
									ls_amount 		= ls_amount.Substring(0,ls_amount.Length - 1);
									
									if (ls_amount.Trim() == "") {
										ls_amount		= "0";
									}
									
									li_amt 				= Convert.ToInt64(ls_amount);
								} catch (Exception e1) {
									string error = e.Message;
									li_amt				= 0;
								}
							}
							this.ial_remain.Add(li_amt);
						}
					}
				}
			}catch (Exception e) {
				// The message shows the row counter so that the failing data row can be found.
				// Entries appended before the failure remain in the lists.
				System.Windows.Forms.MessageBox.Show(e.Message + "\r\n"+ i_date, "nh-4");
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Imports an NH QuickBank export, which Jet reads with the HTML Import property, and uses
		/// the first table it lists. Rows are read from the first data row with no layout
		/// detection. Date and time come from column 1, the memo from column 6 and the amounts from
		/// columns 2, 3 and 4, with a single space stored as bankBy. Failures set ib_sendFile to
		/// true and return false, and only a failed fill shows a message.
		/// </summary>
		private bool getFromNH_QuickBank(string as_file)
		{
			
			string  s_file = as_file;
			string  s_sql = "" , ls_tableName = "";
			string  ls_date , ls_amount;
			long    li_amt;
			int     i_date;
			string  ls_memo;
			// There is no ACE fallback here. If Jet cannot open the file, the method returns false
			// at once without a message.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + s_file + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
			
			
			try  {
				oleDbConnection1.Open();
				
			}catch (Exception e)  {
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			DataTable oleDbSchemaTable1 = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[]{null, null, null, "TABLE"});
			
			try  {
				ls_tableName	= oleDbSchemaTable1.Rows[0]["Table_Name"].ToString();
			}catch (Exception e)  {
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			s_sql = " select * from [" + ls_tableName + "] ";
			
			this.oleDbCommand1 = new OleDbCommand(s_sql, this.oleDbConnection1);
			DataSet dataSet2 = new DataSet();
			try  {
				using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(s_sql, this.oleDbConnection1)) {
					oleDbDataAdapter1.Fill(dataSet2);
				}
			}catch (Exception e)  {
				MessageBox.Show(e.Message );
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			DataTable dataTable1 				= dataSet2.Tables[0];
			int li_year 						= System.DateTime.Now.Year;
			
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			
			i_date 			= 0;
			ls_date 		= "";
			try {
				foreach (DataRow dataRow1 in dataTable1.Rows)  {
					i_date++;
					// An empty first column ends the whole loop rather than skipping the row, so
					// rows after the first blank one are never read.
					if (dataRow1[0].ToString() == "") {
						break;
					}
					
					string ls_date2 	= dataRow1[1].ToString().Replace(".","").Replace(" ","");
					ls_date2 	= ls_date2.Replace("-","").Trim();
					ls_date2 	= ls_date2.Replace("/","").Trim();
					ls_date2 	= ls_date2.Replace(".","").Trim();
					ls_date2 	= ls_date2.Replace(" ","").Trim();
					// The date needs at least eight characters once separators are removed. A
					// row with a shorter value is skipped.
					if (ls_date2.Length < 8) continue;
					ls_date 			= ls_date2.Substring(0,8);
					this.ial_date.Add(ls_date);
					this.ial_sort.Add(dataRow1[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
					ls_memo 				= dataRow1[6].ToString();
					this.ial_memo.Add(ls_memo);
					this.ial_bankBy.Add(" ");
					li_amt 				= 0;
					try {
						ls_amount 		= dataRow1[2].ToString().Replace(",","");
						ls_amount			= ls_amount.Replace(" ","");
						ls_amount			= ls_amount.Replace("원","");
						
						if (ls_amount.Trim() == "") {
							ls_amount		= "0";
						}
						
						li_amt 				= Convert.ToInt64(ls_amount);
					} catch (Exception e) {
						string error = e.Message;
						li_amt				= 0;
					}
					this.ial_output.Add(li_amt);
					li_amt 				= 0;
					try {
						ls_amount 		= dataRow1[3].ToString().Replace(",","");
						ls_amount			= ls_amount.Replace(" ","");
						ls_amount			= ls_amount.Replace("원","");
						
						// This column has no empty-to-"0" step. An empty cell fails to parse, and
						// the catch stores 0.
						li_amt 				= Convert.ToInt64(ls_amount);
					} catch (Exception e) {
						string error = e.Message;
						li_amt				= 0;
					}
					this.ial_income.Add(li_amt);
					
					li_amt 				= 0;
					try {
						ls_amount 		= dataRow1[4].ToString().Replace(",","");
						ls_amount			= ls_amount.Replace(" ","");
						ls_amount			= ls_amount.Replace("원","");
						
						if (ls_amount.Trim() == "") {
							ls_amount		= "0";
						}
						
						li_amt 				= Convert.ToInt64(ls_amount);
					} catch (Exception e) {
						string error = e.Message;
						li_amt				= 0;
					}
					this.ial_remain.Add(li_amt);
				}
			}catch (Exception e) {
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Imports an NH personal statement. The file is first opened in its associated program,
		/// minimized, then the method waits two seconds and shows a blocking message box before
		/// reading through OLE DB. Two layouts are handled: one detected by header text in column 7
		/// of data row 7, and a default whose first data row is 7, or 10 when data row 5 carries a
		/// header in column 0. Most failures delete the side files built from as_file, set
		/// ib_sendFile to true and return false.
		/// </summary>
		private bool getFromNH_Person(string as_file)
		{
			string  s_file = as_file;
			string  s_sql = "" , ls_tableName = "";
			string  ls_date , ls_amount;
			long    li_amt;
			int     i_date;
			
			// Both side paths are derived from the input path and deleted on failure. File.Delete
			// does not throw when the file is absent.
			string ls_file = as_file + "d2";
			string ls_file2 = as_file + "d3";
			
			string  ls_memo;
			i_date 	= 0;
			
			System.Diagnostics.Process myproc = new System.Diagnostics.Process();
			myproc.StartInfo.FileName = s_file;
			myproc.StartInfo.CreateNoWindow = true;
			myproc.StartInfo.UseShellExecute = true;
			myproc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
			try { myproc.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행
			// Thread.Sleep blocks the calling thread for 2000 ms. The message box below then holds
			// the import until the user dismisses it.
			System.Threading.Thread.Sleep(2000);
			
			MessageBox.Show("엑셀 가져오기를 시작합니다.");
			// Up to three opens are tried in turn: Jet with Excel 8.0, ACE with Excel 8.0, then
			// ACE with Excel 12.0. The first one that opens is kept.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			
			try  {
				oleDbConnection1.Open();
				
			}catch (Exception e)  {
				try  {
					oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"" ;
					
					oleDbConnection1.Open();
				}catch (Exception e1)  {
					try  {
						oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 12.0;HDR=YES;IMEX=1\"" ;
						
						oleDbConnection1.Open();
					}catch (Exception e2)  {
						
						MessageBox.Show("윈도우의 구성 요소중 필요한 파일이 있습니다.\r\n\r\n[확인] 을 클릭하시면 마이크로소프트의 해당 페이지로 이동합니다.\r\n\r\n해당 페이지에서 [다운로드] 를 클릭하여 설치 완료 후 은행 엑셀 가져오기를 다시 진행을 해주시겠습니까\r\n\r\n궁금하신 점 또는 설치 지원이 필요하시다면 고객 센터로 전화주시면 즉시 지원해드리겠습니다."	, "알림" ,
						                MessageBoxButtons.OK ,MessageBoxIcon.Warning) ;
						
						// When all three opens fail, a browser is started on a download page after
						// the warning. Only the d2 side file is deleted on this path.
						System.Diagnostics.Process p = new System.Diagnostics.Process();
						p.StartInfo.FileName = "iexplore" ;
						p.StartInfo.Arguments = "http://www.microsoft.com/ko-kr/download/details.aspx?id=23734" ;
						p.StartInfo.CreateNoWindow = true;
						try { p.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 브라우저가 없는 곳(Mono)에서는 열지 않고 진행
						
						this.ib_sendFile = true;
						System.IO.File.Delete(ls_file) ;
						oleDbConnection1.Close();
						// Process.Close releases the Process object but does not end the program
						// it started.
						myproc.Close();
						return false;
					}
				}
			}
			DataTable oleDbSchemaTable1 = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[]{null, null, null, "TABLE"});
			
			try  {
				ls_tableName	= oleDbSchemaTable1.Rows[0]["Table_Name"].ToString();
			}catch (Exception e)  {
				System.IO.File.Delete(ls_file) ;
				System.IO.File.Delete(ls_file2) ;
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			s_sql = " select * from [" + ls_tableName + "] ";
			
			this.oleDbCommand1 = new OleDbCommand(s_sql, this.oleDbConnection1);
			OleDbDataReader oleDbDataReader1 = this.oleDbCommand1.ExecuteReader();
			while(oleDbDataReader1.Read()){
			}
			oleDbDataReader1.Close();
			this.oleDbCommand1.Dispose();
			DataSet dataSet1 = new DataSet();
			try  {
				using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(s_sql, this.oleDbConnection1)) {
					oleDbDataAdapter1.AcceptChangesDuringFill = true;
					oleDbDataAdapter1.Fill(dataSet1);
				}
			}catch (Exception e)  {
				System.IO.File.Delete(ls_file) ;
				System.IO.File.Delete(ls_file2) ;
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			DataTable dataTable1 				= dataSet1.Tables[0];
			int li_year 						= System.DateTime.Now.Year;
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			
			i_date = 0;
			ls_date = "";
			
			bool isProperTable = false;
			// This is the first data row for the default layout. Data row 5 is checked before any
			// row at or past 7 is reached, so the value is settled before it is used.
			int ii_row 		= 7;
			try {
				foreach (DataRow dataRow1 in dataTable1.Rows)  {
					i_date++;
					// Data row 7 decides the layout, and the row itself is not read because the
					// detected branch starts at row 8.
					if (i_date == 7 && dataRow1[7].ToString().Trim() == "거래기록사항") {
						isProperTable=true;
					}
					if (i_date == 5 && dataRow1[0].ToString().Trim() == "계좌번호") {
						ii_row 			= 10;
					}
					if (isProperTable) {
						if (i_date >= 8 && dataRow1[5].ToString().Trim() != "") {
							// The date is taken from column 2 after dots, dashes, slashes and
							// spaces are removed. A row with fewer than eight characters left is
							// skipped.
							if (dataRow1[2].ToString().Replace(".","").Replace("-","").Replace("/","").Replace(" ","").Length < 8) continue;
							ls_date 			= dataRow1[2].ToString().Replace(".","").Replace("-","").Replace("/","").Replace(" ","").Substring(0,8);
							
							this.ial_date.Add(ls_date);
							this.ial_sort.Add(dataRow1[2].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
							// A non-empty column 9 is preferred as the memo and is trimmed.
							// Otherwise column 7 is used untrimmed.
							if (dataRow1[9].ToString().Trim() != "") {
								ls_memo 				= dataRow1[9].ToString().Trim();
							}else{
								ls_memo 				= dataRow1[7].ToString();
							}
							
							this.ial_memo.Add(ls_memo);
							this.ial_bankBy.Add(dataRow1[6].ToString());
							
							li_amt 				= 0;
							try {
								// After commas are removed, each amount passes through
								// GetNumbersFromText. Any parse failure stores 0 with no retry.
								ls_amount 		= GetNumbersFromText(dataRow1[3].ToString().Replace(",",""));
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_output.Add(li_amt);
							li_amt 				= 0;
							try {
								ls_amount 		= GetNumbersFromText(dataRow1[4].ToString().Replace(",",""));
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_income.Add(li_amt);
							
							li_amt 				= 0;
							try {
								ls_amount 		= GetNumbersFromText(dataRow1[5].ToString().Replace(",",""));
								
								if (ls_amount.Trim() == "") {
									ls_amount		= "0";
								}
								
								li_amt 				= Convert.ToInt64(ls_amount);
							} catch (Exception e) {
								string error = e.Message;
								li_amt				= 0;
							}
							this.ial_remain.Add(li_amt);
						}
					}else if (i_date >= ii_row && dataRow1[5].ToString().Trim() != "") {
						// In the default layout, a row needs a non-empty column 5. The date is in
						// column 1, the memo in column 9 or else column 6, bankBy in column 5, and
						// the amounts in columns 2, 3 and 4.
						if (dataRow1[1].ToString().Replace(".","").Replace("-","").Replace("/","").Replace(" ","").Length < 8) continue;
						ls_date 			= dataRow1[1].ToString().Replace(".","").Replace("-","").Replace("/","").Replace(" ","").Substring(0,8);
						
						this.ial_date.Add(ls_date);
						this.ial_sort.Add(dataRow1[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
						
						if (dataRow1[9].ToString().Trim() != "") {
							ls_memo 				= dataRow1[9].ToString().Trim();
						}else{
							ls_memo 				= dataRow1[6].ToString();
						}
						
						this.ial_memo.Add(ls_memo);
						this.ial_bankBy.Add(dataRow1[5].ToString());
						
						li_amt 				= 0;
						try {
							ls_amount 		= GetNumbersFromText(dataRow1[2].ToString().Replace(",",""));
							
							if (ls_amount.Trim() == "") {
								ls_amount		= "0";
							}
							
							li_amt 				= Convert.ToInt64(ls_amount);
						} catch (Exception e) {
							string error = e.Message;
							li_amt				= 0;
						}
						this.ial_output.Add(li_amt);
						li_amt 				= 0;
						try {
							ls_amount 		= GetNumbersFromText(dataRow1[3].ToString().Replace(",",""));
							
							if (ls_amount.Trim() == "") {
								ls_amount		= "0";
							}
							
							li_amt 				= Convert.ToInt64(ls_amount);
						} catch (Exception e) {
							string error = e.Message;
							li_amt				= 0;
						}
						this.ial_income.Add(li_amt);
						
						li_amt 				= 0;
						try {
							ls_amount 		= GetNumbersFromText(dataRow1[4].ToString().Replace(",",""));
							
							if (ls_amount.Trim() == "") {
								ls_amount		= "0";
							}
							
							li_amt 				= Convert.ToInt64(ls_amount);
						} catch (Exception e) {
							string error = e.Message;
							li_amt				= 0;
						}
						this.ial_remain.Add(li_amt);
					}
				}
			}catch (Exception e) {
				System.IO.File.Delete(ls_file) ;
				System.IO.File.Delete(ls_file2) ;
				// The title of the message box is the last date extracted before the failure.
				MessageBox.Show(e.Message, ls_date);
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				
				return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// Picks the KB reader by scanning the file at is_fileName line by line. A line containing
		/// charset=UTF-8 sends it to getFromKB_Person. A line with charset=euc-kr, or reaching the
		/// end with neither marker, sends it to getFromKB_Company. Any error while reading shows a
		/// warning and returns false without changing ib_sendFile.
		/// </summary>
		private bool getFromKB()
		{
			string  s_file = this.is_fileName;
			
			string	ls_file_inner;
			bool	isHtml;
			ls_file_inner = "";
			isHtml		  = false;
			
			try  {
				System.IO.FileStream fileStream3  	= new System.IO.FileStream(s_file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
				// Both markers are plain ASCII, so they are found whatever code page
				// Encoding.Default uses. IndexOf is case-sensitive, so a lower-case charset=utf-8
				// does not match and the company reader is chosen.
				System.IO.StreamReader streamReader = new System.IO.StreamReader(fileStream3, System.Text.Encoding.Default);
				
				streamReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				while (streamReader.Peek() > -1) {
					ls_file_inner = streamReader.ReadLine();
					
					if (ls_file_inner.IndexOf("charset=UTF-8") > -1) {
						isHtml = true;
						streamReader.Close();
						fileStream3.Close() ;
						break;
					}else if (ls_file_inner.IndexOf("charset=euc-kr") > -1) {
						streamReader.Close();
						fileStream3.Close() ;
						break;
					}
				}
				streamReader.Close();
				fileStream3.Close() ;
			}catch (Exception e)  {
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오."	, "알림" , MessageBoxButtons.OK ,MessageBoxIcon.Warning) ;
				return false;
			}
			
			// The value returned by the chosen reader is passed on to the caller.
			if (isHtml) {
				return getFromKB_Person(s_file);
			}else{
				return getFromKB_Company(s_file);
			}
		}
		
		/// <summary>
		/// Imports a KB company workbook. With HDR=NO, i_date counts sheet rows directly, and data
		/// is read from row 8 wherever column 0 is non-empty. The path s_file plus .xls is deleted
		/// both on failure and after a successful read.
		/// </summary>
		private bool getFromKB_Company(string as_file)
		{
			
			string  s_file = as_file;
			string  s_sql = "" , ls_tableName = "";
			string  ls_date , ls_amount;
			string  ls_file;
			string  ls_memo;
			long    li_amt;
			int     i_date;
			
			ls_file	= s_file + ".xls";
			// Up to three opens are tried: Jet with Excel 8.0, ACE with Excel 8.0, and ACE with
			// Excel 12.0 Xml when the ACE error text matches the check below.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
			
			try  {
				oleDbConnection1.Open();
				
			}catch (Exception e)  {
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"" ;
				try  {
					oleDbConnection1.Open();
				}catch (Exception e1)  {
					// An error message containing this text selects the Excel 12.0 Xml property
					// for newer workbooks. If that open succeeds, the delete and return false
					// below are skipped and the import continues.
					if (e1.Message.IndexOf("외부 테이블 형식") > -1) {
						oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + s_file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=NO;\"" ;
						try  {
							oleDbConnection1.Open();
						}catch (Exception e2)  {
							ib_sendFile = true ;
						}
					}else if (e1.Message.IndexOf("12.0") > -1) {
						this.ib_sendFile = false;
						oleDbConnection1.Close();
						
						string launchPath = Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try  {
							System.Diagnostics.Process.Start(launchPath);
						}catch (Exception e2)  {
							MessageBox.Show(e1.Message, "e22");
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오."	, "엑셀 업데이트" , MessageBoxButtons.OK ,MessageBoxIcon.Warning) ;
					} else {
						this.ib_sendFile = true;
					}
					
					// Every branch that leaves the connection closed ends here, including the
					// installer branch. The message shows e, the first Jet error, not the later
					// ACE error.
					if (oleDbConnection1.State != ConnectionState.Open) {
						System.IO.File.Delete(ls_file) ;
						MessageBox.Show(e.Message, "KB-1");
						
						return false;
					}
				}
			}
			DataTable oleDbSchemaTable1 = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object[]{null, null, null, "TABLE"});
			
			try  {
				ls_tableName	= oleDbSchemaTable1.Rows[0]["Table_Name"].ToString();
			}catch (Exception e)  {
				System.IO.File.Delete(ls_file) ;
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				MessageBox.Show(e.Message, "KB-2");
				return false;
			}
			s_sql = " select * from [" + ls_tableName + "] ";
			
			this.oleDbCommand1 = new OleDbCommand(s_sql, this.oleDbConnection1);
			DataSet dataSet1 = new DataSet();
			try  {
				using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(s_sql, this.oleDbConnection1)) {
					oleDbDataAdapter1.Fill(dataSet1);
				}
			}catch (Exception e)  {
				MessageBox.Show(e.Message );
				System.IO.File.Delete(ls_file) ;
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			DataTable dataTable1 				= dataSet1.Tables[0];
			int li_year 						= System.DateTime.Now.Year;
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			
			i_date 			= 0;
			ls_date 		= "";
			try {
				foreach (DataRow dataRow1 in dataTable1.Rows)  {
					i_date++;
					if (i_date >= 8 && dataRow1[0].ToString().Trim() != "") {
						// Only spaces, dashes and dots are removed before the length check, while
						// the sort key below also removes slashes and colons.
						if (dataRow1[1].ToString().Trim().Replace(" ","").Replace("-","").Replace(".","").Length < 8) continue;
						ls_date 			= dataRow1[1].ToString().Trim().Replace(" ","").Replace("-","").Replace(".","").Substring(0,8);
						this.ial_date.Add(ls_date);
						this.ial_sort.Add(dataRow1[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
						
						ls_memo 				= dataRow1[2].ToString();
						// A blank column 2 falls back to column 3, which is the same cell read
						// below as the ial_output amount.
						if (ls_memo.Replace(" ","") == "") {
							ls_memo				= dataRow1[3].ToString();
						}
						
						this.ial_memo.Add(ls_memo);
						
						// bankBy is taken from column 7, and the amounts from columns 3, 4 and 5.
						ls_memo					= dataRow1[7].ToString();
						this.ial_bankBy.Add(ls_memo);
						
						li_amt 					= 0;
						try {
							ls_amount 		= dataRow1[3].ToString().Replace(",","");
							ls_amount			= ls_amount.Replace(" ","");
							ls_amount			= ls_amount.Replace("원","");
							li_amt 				= Convert.ToInt64(ls_amount);
						} catch (Exception e) {
							string error 		= e.Message;
							li_amt				= 0;
						}
						this.ial_output.Add(li_amt);
						
						li_amt 				= 0;
						try {
							ls_amount 		= dataRow1[4].ToString().Replace(",","");
							ls_amount			= ls_amount.Replace(" ","");
							ls_amount			= ls_amount.Replace("원","");
							li_amt 				= Convert.ToInt64(ls_amount);
						} catch (Exception e) {
							string error 		= e.Message;
							li_amt				= 0;
						}
						this.ial_income.Add(li_amt);
						
						li_amt 				= 0;
						
						try {
							ls_amount 		= dataRow1[5].ToString().Replace(",","");
							ls_amount			= ls_amount.Replace(" ","");
							ls_amount			= ls_amount.Replace("원","");
							
							// Only the balance gets the empty-to-"0" step. Empty withdrawal or
							// deposit cells throw in Convert.ToInt64 and are stored as 0 by their
							// catch.
							if (ls_amount.Trim() == "") {
								ls_amount		= "0";
							}
							
							li_amt 				= Convert.ToInt64(ls_amount);
						} catch (Exception e) {
							string error 		= e.Message;
							li_amt				= 0;
						}
						this.ial_remain.Add(li_amt);
					}
				}
			}catch (Exception e) {
				MessageBox.Show(e.Message, "KB-3");
				System.IO.File.Delete(ls_file) ;
				this.ib_sendFile = true;
				oleDbConnection1.Close();
				
				
				return false;
			}
			// The derived .xls path is removed on success too. The input file itself is left in
			// place.
			System.IO.File.Delete(ls_file) ;
			
			return true;
		}
	}
}
