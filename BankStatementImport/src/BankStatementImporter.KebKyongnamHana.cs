/*
 * Reads bank statement exports (Excel workbooks or HTML tables) through an OLE DB connection and
 * appends each transaction to the class's parallel lists: date, sort key, memo, counterpart,
 * withdrawal, deposit and balance. Each reader sets the connection string on the shared
 * oleDbConnection1 and opens it, in some readers retrying with the ACE provider. It then takes a
 * table name from the schema, fills a DataSet with a select on that table, closes the connection
 * and walks the rows by position, skipping header, totals and short-date rows. Amount text is
 * cleaned and passed to Convert.ToInt64, and any value that fails to parse is stored as 0. On
 * failure a reader returns false with ib_sendFile set, which is cleared only when an ACE open
 * fails with a message mentioning "12.0" and the driver installer is launched.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BankStatementImport {
	public partial class BankStatementImporter {
		/// <summary>
		/// Reads an HTML-table export through Jet's HTML Import with HDR=YES, so the first table
		/// line becomes column names and the row counter starts at the line below it. Column 0
		/// holds the date, 2 the withdrawal, 3 the deposit, 4 the balance and 5 the memo.
		/// </summary>
		private bool getFromKEB_Year(string as_file) {
			string ls_sql = "";
			string ls_tableName = "";
			string ls_itemAmount = "";
			long li_if = 0;
			string ls_itemMemo = "";
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + as_file + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
			try {
				oleDbConnection1.Open();
			} catch (Exception e) {
				// An open failure sets ib_sendFile and returns false without trying another
				// provider.
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			DataTable tableInfoTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			try {
				// The second table listed by the schema (index 1) is read; a file with fewer than
				// two tables lands in the catch and returns false.
				ls_tableName = tableInfoTable.Rows[1]["Table_Name"].ToString();
			} catch (Exception ex) {
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			// Brackets let table names that contain spaces or symbols through.
			ls_sql = " select * from [" + ls_tableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			DataSet dataSet1 = new DataSet();
			DataTable dataTable1;
			using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
				try {
					oleDbDataAdapter1.Fill(dataSet1);
				} catch (Exception ee) {
					// A failed Fill shows the driver's message to the user before returning false.
					MessageBox.Show(ee.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
				}
			}
			dataTable1 = dataSet1.Tables[0];
			string ls_checkNext = "";
			oleDbCommand1.Dispose();
			// The connection is closed once the DataSet is filled, so the row loop works only on
			// the in-memory table, and the Close calls in later catch blocks act on an already
			// closed connection.
			oleDbConnection1.Close();
			int i = 0;
			string dt = "";
			try {
				foreach (DataRow row in dataTable1.Rows) {
					i++;
					// Rows 1 to 5 of the data are skipped, as is any row whose first cell reads
					// the totals label 합계.
					if (i >= 6 && row[0].ToString().Trim() != "합계") {
						ls_checkNext = row[0].ToString().Trim();
						ls_checkNext = ls_checkNext.Replace("-", "").Trim();
						ls_checkNext = ls_checkNext.Replace("/", "").Trim();
						ls_checkNext = ls_checkNext.Replace(".", "").Trim();
						// After stripping '-', '/' and '.', a cell like 'YYYY-MM-DD hh:mm' becomes
						// 'YYYYMMDD hh:mm', whose first space is at index 8, so the first 8
						// characters are kept; a short 'YY.MM.DD' becomes 'YYMMDD' with no space
						// and is widened to '20YYMMDD'.
						if (ls_checkNext.IndexOf(" ") > 7) {
							dt = ls_checkNext.Substring(0, 8);
						} else {
							// A row with fewer than six characters left after stripping is skipped.
							if (ls_checkNext.Length < 6) continue;
							dt = "20" + ls_checkNext.Substring(0, 6);
						}
						// Each accepted row adds one entry to every one of the seven lists, so an
						// index in ial_date lines up with the same index in the other lists.
						ial_date.Add(dt);
						// The sort key keeps the full timestamp: 'YYYY-MM-DD hh:mm:ss' becomes
						// 'YYYYMMDDhhmmss', so entries on the same day still order by time.
						ial_sort.Add(row[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_itemMemo = row[5].ToString();
						ial_memo.Add(ls_itemMemo);
						// No counterpart column is read for this layout, so a single space fills
						// its slot.
						ial_bankBy.Add(" ");
						li_if = 0;
						try {
							// Commas, spaces and the won sign are removed first, so '1,234,000원'
							// parses as 1234000; an empty cell fails Convert.ToInt64 and is stored
							// as 0.
							ls_itemAmount = row[2].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							// Convert.ToInt64 cannot take decimals, so an amount like "1234.50"
							// is recorded as 0.
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception e) {
							li_if = 0;
						}
						ial_output.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[3].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception ee) {
							li_if = 0;
						}
						ial_income.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[4].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							// For the balance an empty cell is turned into '0' explicitly; the
							// result matches the catch path, which also yields 0.
							if (ls_itemAmount.Trim() == "") {
								ls_itemAmount = "0";
							}
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception eee) {
							li_if = 0;
						}
						ial_remain.Add(li_if);
					}
				}
			} catch (Exception e) {
				// A failure outside the per-amount guards returns false, but entries already
				// appended for earlier rows stay in the lists.
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Reads an Excel workbook with HDR=NO, trying the Jet provider first and the ACE provider
		/// second, from the first sheet. Column 0 is the date, 2 the memo, 3 the withdrawal, 4 the
		/// deposit and 5 the balance; column 1 is not read.
		/// </summary>
		private bool getFromKEB_Standard(string as_file) {
			string ls_xlFile = as_file;
			string ls_sql = "";
			string ls_tableName = "";
			string ls_itemAmount = "";
			long li_if = 0;
			string ls_itemMemo = "";
			string ls_newFILE = ls_xlFile + "tmp";
			string ls_checkNext = "";
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_xlFile + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
			try {
				oleDbConnection1.Open();
			} catch (Exception e) {
				// The ACE retry uses HDR=NO like the Jet attempt, so the i >= 2 skip below lands on
				// the same row under either provider.
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_xlFile + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
				try {
					oleDbConnection1.Open();
				} catch (Exception ee1) {
					// When the ACE open fails and its message mentions '12.0', ib_sendFile is
					// cleared, AccessDatabaseEngine.exe in the application folder is started (a
					// failure to start it is ignored) and a warning asks the user to finish the
					// driver update and import again.
					if (ee1.Message.IndexOf("12.0") > -1) {
						ib_sendFile = false;
						oleDbConnection1.Close();
						string ls_updateMSDE = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try {
							Process.Start(ls_updateMSDE);
						} catch (Exception eeee1) {
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} else {
						// Any other open failure leaves ib_sendFile set and returns false.
						ib_sendFile = true;
					}
					return false;
				}
			}
			DataTable tableInfoTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			try {
				// Sheets are listed by the schema, and the first one (index 0) is read.
				ls_tableName = tableInfoTable.Rows[0]["Table_Name"].ToString();
			} catch (Exception e) {
				System.IO.File.Delete(ls_newFILE);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			// F1 to F6 are the names the driver gives columns when HDR=NO. Both the Jet and the
			// ACE paths open the sheet with HDR=NO, so these names exist on either path.
			ls_sql = " select F1,F2,F3,F4,F5,F6 from [" + ls_tableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			DataSet dataSet1 = new DataSet();
			using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
				try {
					oleDbDataAdapter1.Fill(dataSet1);
				} catch (Exception e) {
					MessageBox.Show(e.Message);
					System.IO.File.Delete(ls_newFILE);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dataTable1 = dataSet1.Tables[0];
			ls_checkNext = "";
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			int i = 0;
			string dt = "";
			try {
				foreach (DataRow row in dataTable1.Rows) {
					i++;
					// The first line is skipped as the header, together with blank and totals
					// rows.
					if (i >= 2 && row[0].ToString().Trim() != "합계" && row[0].ToString().Trim() != "") {
						ls_checkNext = row[0].ToString().Trim();
						ls_checkNext = ls_checkNext.Replace("-", "").Trim();
						ls_checkNext = ls_checkNext.Replace("/", "").Trim();
						ls_checkNext = ls_checkNext.Replace(".", "").Trim();
						// A date with a time, or a four-digit-year date alone, keeps its first 8 digits.
						if (ls_checkNext.IndexOf(" ") > 7 || ls_checkNext.Length == 8) {
							dt = ls_checkNext.Substring(0, 8);
						} else {
							// A six-digit 'YYMMDD' is widened with the prefix '20'; anything
							// shorter is skipped before any list is touched, which keeps the lists
							// aligned.
							if (ls_checkNext.Length < 6) continue;
							dt = "20" + ls_checkNext.Substring(0, 6);
						}
						ial_date.Add(dt);
						ial_sort.Add(row[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_itemMemo = row[2].ToString();
						ial_memo.Add(ls_itemMemo);
						ial_bankBy.Add(" ");
						li_if = 0;
						try {
							// Column 3 is read as the withdrawal and column 4 as the deposit; a
							// value with decimals or letters fails conversion and is stored as 0.
							ls_itemAmount = row[3].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception e) {
							li_if = 0;
						}
						ial_output.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[4].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception ee) {
							li_if = 0;
						}
						ial_income.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[5].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							if (ls_itemAmount.Trim() == "") {
								ls_itemAmount = "0";
							}
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception eee) {
							li_if = 0;
						}
						ial_remain.Add(li_if);
					}
				}
			} catch (Exception e) {
				System.IO.File.Delete(ls_newFILE);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Hands the field is_fileName to getFromKN_Person and returns true; the result of that
		/// call is not used.
		/// </summary>
		private bool getFromKN() {
			string ls_xlFile = is_fileName;
			getFromKN_Person(ls_xlFile);
			return true;
		}
		/// <summary>
		/// Opens the file in its associated program with a hidden window, asks the user to confirm
		/// while it is still open, then reads the first sheet with HDR=NO. Providers are tried in
		/// order: Jet, ACE with Excel 8.0, then ACE with Excel 12.0. Column 1 is the date, 4 the
		/// withdrawal, 5 the deposit, 6 the balance and 7 the memo.
		/// </summary>
		private bool getFromKN_Person(string as_file) {
			string ls_xlFile = as_file;
			string ls_sql = "";
			string ls_tableName = "";
			string ls_itemAmount = "";
			long li_if = 0;
			string ls_itemMemo = "";
			// ls_newFILE (the path plus '.xls') is deleted on every return that follows the
			// provider attempts, on success and on failure.
			string ls_newFILE = as_file + ".xls";
			
			Process kn = new Process();
			kn.StartInfo.FileName = ls_xlFile;
			kn.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			try { kn.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행
			
			// The message box blocks until the user clicks OK, so the connection below is
			// attempted only after that confirmation.
			MessageBox.Show("경남은행 엑셀 가져오기를 시작합니다.\r\n\r\n가져오려는 엑셀을 화면에 열어둔채로 [확인] 을 클릭해주십시오.");
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ls_xlFile + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
			try {
				oleDbConnection1.Open();
			} catch (Exception e1) {
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_xlFile + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
				try {
					oleDbConnection1.Open();
				} catch (Exception ee2) {
					oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_xlFile + "\";Extended Properties=\"Excel 12.0;HDR=NO;IMEX=1\"";
					try {
						oleDbConnection1.Open();
					} catch (Exception ee1) {
						// The driver check looks at the message from the first ACE attempt (ee2),
						// not from the last one.
						if(ee2.Message.IndexOf("12.0") > -1) {
							ib_sendFile = false;
							oleDbConnection1.Close();
							string ls_updateMSDE = Application.StartupPath + "\\AccessDatabaseEngine.exe";
							try {
								Process.Start(ls_updateMSDE);
							} catch (Exception eeee1) {
							}
							MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						} else {
							ib_sendFile = true;
						}
						System.IO.File.Delete(ls_newFILE);
						return false;
					}
				}
			}
			DataTable tableInfoTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			try {
				ls_tableName = tableInfoTable.Rows[0]["Table_Name"].ToString();
			} catch (Exception e) {
				ib_sendFile = true;
				oleDbConnection1.Close();
				System.IO.File.Delete(ls_newFILE);
				return false;
			}
			ls_sql = " select * from [" + ls_tableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			DataSet dataSet1 = new DataSet();
			
			using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
				try {
					oleDbDataAdapter1.Fill(dataSet1);
				} catch (Exception e) {
					MessageBox.Show(e.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					System.IO.File.Delete(ls_newFILE);
					return false;
				}
			}
			DataTable dataTable1 = dataSet1.Tables[0];
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			int i = 0;
			try {
				foreach (DataRow row in dataTable1.Rows) {
					i++;
					// Skips the first line as the header, and any row whose first or second cell
					// contains the totals label.
					if (i >= 2 && row[0].ToString().IndexOf("합계") <= -1 && row[1].ToString().IndexOf("합계") <= -1) {
						// The date is read from the second column after removing '.' and '-'.
						// A row with fewer than eight characters left is skipped.
						if (row[1].ToString().Replace(".", "").Replace("-", "").Length < 8) continue;
						// Only '.' and '-' are removed here, so 'YYYY.MM.DD hh:mm' gives 'YYYYMMDD
						// hh:mm' and its first 8 characters 'YYYYMMDD' are kept.
						ial_date.Add(row[1].ToString().Replace(".", "").Replace("-", "").Substring(0, 8));
						ial_sort.Add(row[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_itemMemo = row[7].ToString();
						ial_memo.Add(ls_itemMemo);
						ial_bankBy.Add(" ");
						li_if = 0;
						try {
							ls_itemAmount = row[5].ToString().Replace(",", "");
							// Amounts go through extractOnlyNumber rather than the space and
							// won-sign removal used elsewhere; if its result cannot be parsed by
							// Convert.ToInt64, the value becomes 0.
							ls_itemAmount = extractOnlyNumber(ls_itemAmount);
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception e) {
							li_if = 0;
						}
						// The deposit (column 5) is added before the withdrawal (column 4); the
						// order of Add calls across lists does not matter as long as each list
						// gets one entry per row.
						ial_income.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[4].ToString().Replace(",", "");
							ls_itemAmount = extractOnlyNumber(ls_itemAmount);
							if (ls_itemAmount.Trim() == "") {
								ls_itemAmount = "0";
							}
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception ee) {
							li_if = 0;
						}
						ial_output.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[6].ToString().Replace(",", "");
							ls_itemAmount = extractOnlyNumber(ls_itemAmount);
							if (ls_itemAmount.Trim() == "") {
								ls_itemAmount = "0";
							}
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception eee) {
							li_if = 0;
						}
						ial_remain.Add(li_if);
					}
				}
			} catch (Exception e) {
				System.IO.File.Delete(ls_newFILE);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			System.IO.File.Delete(ls_newFILE);
			return true;
		}
		/// <summary>
		/// Reads an HTML-table export with HDR=NO, taking the second table from the schema. The
		/// first two lines are skipped; column 0 is the date, 2 the withdrawal, 3 the deposit, 4
		/// the balance and 5 the memo.
		/// </summary>
		private bool getFromKN_Company(string as_file) {
			string ls_xlFile = as_file;
			string ls_sql = "";
			string ls_tableName = "";
			string ls_itemAmount = "";
			long li_if = 0;
			string ls_itemMemo = "";
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_xlFile + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";
			try {
				oleDbConnection1.Open();
			} catch (Exception e) {
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			DataTable tableInfoTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			try {
				ls_tableName = tableInfoTable.Rows[1]["Table_Name"].ToString();
			} catch (Exception e) {
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			ls_sql = " select * from [" + ls_tableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			DataSet dataSet1 = new DataSet();
			using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
				try {
					oleDbDataAdapter1.Fill(dataSet1);
				} catch (Exception ee) {
					MessageBox.Show(ee.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dataTable1 = dataSet1.Tables[0];
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			int i = 0;
			try {
				foreach (DataRow row in dataTable1.Rows) {
					i++;
					if (i >= 3 && row[0].ToString().IndexOf("합계") <= -1) {
						// 'YYYY.MM.DD' becomes 'YYYYMMDD'; a cell with fewer than eight characters
						// after that is skipped before anything is added.
						if (row[0].ToString().Replace(".", "").Length < 8) continue;
						ial_date.Add(row[0].ToString().Replace(".", "").Substring(0, 8));
						ial_sort.Add(row[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_itemMemo = row[5].ToString();
						ial_memo.Add(ls_itemMemo);
						ial_bankBy.Add(" ");
						li_if = 0;
						try {
							ls_itemAmount = row[3].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception e) {
							li_if = 0;
						}
						ial_income.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[2].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							if (ls_itemAmount.Trim() == "") {
								ls_itemAmount = "0";
							}
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception e) {
							li_if = 0;
						}
						ial_output.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[4].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							if (ls_itemAmount.Trim() == "") {
								ls_itemAmount = "0";
							}
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception eee) {
							li_if = 0;
						}
						ial_remain.Add(li_if);
					}
				}
			} catch (Exception e) {
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Hands is_fileName to getFromHana_Company and returns true; the result of that call is
		/// not used.
		/// </summary>
		private bool getFromHana() {
			string ls_xlFile = is_fileName;
			getFromHana_Company(ls_xlFile);
			return true;
		}
		/// <summary>
		/// Calls SaveAsExcelFile on the source, then reads as_file + '.xls' rather than the source
		/// itself, and deletes that file after the row loop on success or failure. Providers are
		/// tried in order: Jet with Excel 8.0, ACE with Excel 8.0, then ACE with Excel 12.0 Xml.
		/// The second row decides between two column layouts.
		/// </summary>
		private bool getFromHana_TopExcel(string as_file) {
			string ls_sql = "";
			string ls_tableName = "";
			string ls_itemAmount = "";
			long li_if = 0;
			string ls_itemMemo = "";
			string ls_newFILE = "tmpFile.htm";
			string ls_checkNext = "";


			SaveAsExcelFile(as_file);
			ls_newFILE = as_file + ".xls";
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_newFILE + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
			try {
				oleDbConnection1.Open();
			} catch (Exception e) {
				// Unlike the Jet attempt, both ACE attempts use HDR=YES, so under them the first
				// sheet line becomes column names and the row counter i starts at the sheet's
				// second line.
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_newFILE + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try {
					oleDbConnection1.Open();
				} catch (Exception ee1) {
					oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_newFILE + "\";Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\"";
					try {
						oleDbConnection1.Open();
					} catch (Exception ee2) {
						if (ee1.Message.IndexOf("12.0") > -1) {
							ib_sendFile = false;
							oleDbConnection1.Close();
							string ls_updateMSDE = Application.StartupPath + "\\AccessDatabaseEngine.exe";
							try {
								Process.Start(ls_updateMSDE);
							} catch (Exception eeee1) {
							}
							MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						} else {
							ib_sendFile = true;
						}
						// This second box repeats the error from the first ACE attempt; the tags
						// hana-e-01 to hana-e-4 tell the user which step failed.
						MessageBox.Show(ee1.Message, "hana-e-01");
						return false;
					}
				} 
			}
			DataTable tableInfoTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			try {
				ls_tableName = tableInfoTable.Rows[0]["Table_Name"].ToString();
			} catch (Exception e) {
				MessageBox.Show(e.Message, "hana-e-2");
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			ls_sql = " select * from [" + ls_tableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			DataSet dataSet1 = new DataSet();
			using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
				try {
					oleDbDataAdapter1.Fill(dataSet1);
				} catch (Exception ee) {
					MessageBox.Show(ee.Message, "hana-e-3");
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dataTable1 = dataSet1.Tables[0];
			ls_checkNext = "";
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			int i = 0;
			string dt = "";
			// lb_contentPart starts true and turns false only when the second row's second cell is
			// the transaction date-time heading 거래일시; that choice then holds for every later row.
			bool lb_contentPart = true;
			try {
				foreach (DataRow row in dataTable1.Rows) {
					i++;

					// With the heading (layout A), rows after the second are read with the date in
					// column 1, memo 2, deposit 4, withdrawal 5, balance 6 and counterpart 7.
					// Without it (layout B), rows from the eighth on are read with the date in
					// column 0, memo 1, deposit 3, withdrawal 4, balance 5 and counterpart 6.
					if (i == 2 && row[1].ToString().Trim() == "거래일시") {
						lb_contentPart = false;

					} else if (!lb_contentPart) {
						if (i > 2) {
							// Rows with an empty first cell are skipped in both layouts.
							if (row[0].ToString().Trim() != "") {
								// '/' and '-' are removed, so 'YYYY/MM/DD hh:mm' keeps 'YYYYMMDD'
								// as its first 8 characters.
								if (row[1].ToString().Replace("/", "").Replace("-", "").Length < 8) continue;
								ial_date.Add(row[1].ToString().Replace("/", "").Replace("-", "").Substring(0, 8));
								ial_sort.Add(row[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
								ls_itemMemo = row[2].ToString();
								ial_memo.Add(ls_itemMemo);
								ial_bankBy.Add(row[7].ToString());
								li_if = 0;
								try {
									ls_itemAmount = row[4].ToString().Replace(",", "");
									ls_itemAmount = ls_itemAmount.Replace(" ", "");
									ls_itemAmount = ls_itemAmount.Replace("원", "");
									li_if = Convert.ToInt64(ls_itemAmount);
								} catch (Exception e) {
									li_if = 0;
								}
								ial_income.Add(li_if);
								li_if = 0;
								try {
									ls_itemAmount = row[5].ToString().Replace(",", "");
									ls_itemAmount = ls_itemAmount.Replace(" ", "");
									ls_itemAmount = ls_itemAmount.Replace("원", "");
									li_if = Convert.ToInt64(ls_itemAmount);
								} catch (Exception ee) {
									li_if = 0;
								}
								ial_output.Add(li_if);
								li_if = 0;
								try {
									ls_itemAmount = row[6].ToString().Replace(",", "");
									ls_itemAmount = ls_itemAmount.Replace(" ", "");
									ls_itemAmount = ls_itemAmount.Replace("원", "");
									if (ls_itemAmount.Trim() == "") {
										ls_itemAmount = "0";
									}
									li_if = Convert.ToInt64(ls_itemAmount);
								} catch (Exception eee) {
									li_if = 0;
								}
								ial_remain.Add(li_if);
							}
						}
					} else {
						if (i >= 8) {
							if (row[0].ToString().Trim() != "") {
								// Spaces are removed before the other separators, so 'YYYY-MM-DD
								// hh:mm' becomes 'YYYYMMDDhh:mm' and its first 8 characters give
								// the date; shorter cells add nothing to any list.
								ls_checkNext = row[0].ToString().Trim().Replace(" ", "");
								ls_checkNext = ls_checkNext.Replace("-", "").Trim();
								ls_checkNext = ls_checkNext.Replace("/", "").Trim();
								ls_checkNext = ls_checkNext.Replace(".", "").Trim();
								if (ls_checkNext.Length >= 8) {
									ls_checkNext = ls_checkNext.Substring(0, 8);
									dt = ls_checkNext;
									ial_date.Add(dt);
									ial_sort.Add(row[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
									ls_itemMemo = row[1].ToString().Trim();
									ial_memo.Add(ls_itemMemo);
									ial_bankBy.Add(row[6].ToString());
									li_if = 0;
									try {
										ls_itemAmount = row[4].ToString().Replace(",", "");
										ls_itemAmount = ls_itemAmount.Replace(" ", "");
										ls_itemAmount = ls_itemAmount.Replace("원", "");
										li_if = Convert.ToInt64(ls_itemAmount);
									} catch (Exception e) {
										li_if = 0;
									}
									ial_output.Add(li_if);
									li_if = 0;
									try {
										ls_itemAmount = row[3].ToString().Replace(",", "");
										ls_itemAmount = ls_itemAmount.Replace(" ", "");
										ls_itemAmount = ls_itemAmount.Replace("원", "");
										li_if = Convert.ToInt64(ls_itemAmount);
									} catch (Exception ee) {
										li_if = 0;
									}
									ial_income.Add(li_if);
									li_if = 0;
									try {
										ls_itemAmount = row[5].ToString().Replace(",", "");
										ls_itemAmount = ls_itemAmount.Replace(" ", "");
										ls_itemAmount = ls_itemAmount.Replace("원", "");
										if (ls_itemAmount.Trim() == "") {
											ls_itemAmount = "0";
										}
										li_if = Convert.ToInt64(ls_itemAmount);
									} catch (Exception eee) {
										li_if = 0;
									}
									ial_remain.Add(li_if);
								}
							}
						}
					}
				}
			} catch (Exception e) {
				// A failure during the loop shows its message, deletes the converted file and
				// returns false; rows already appended stay in the lists.
				MessageBox.Show(e.Message, "hana-e-4");
				ib_sendFile = true;
				oleDbConnection1.Close();
				System.IO.File.Delete(ls_newFILE);
				return false;
			}
			System.IO.File.Delete(ls_newFILE);
			return true;
		}
		/// <summary>
		/// Reads the first sheet of an Excel workbook with HDR=YES, trying Jet and then ACE. Column
		/// 6 is the date, 7 the memo, 10 the deposit, 11 the withdrawal and 12 the balance; no
		/// counterpart column is read.
		/// </summary>
		private bool getFromHana_Bignet(string as_file) {
			string ls_xlFile = as_file;
			string ls_sql = "";
			string ls_tableName = "";
			string ls_itemAmount = "";
			long li_if = 0;
			string ls_itemMemo = "";
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_xlFile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			try {
				oleDbConnection1.Open();
			} catch (Exception e) {
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_xlFile + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try {
					oleDbConnection1.Open();
				} catch (Exception ee1) {
					if (ee1.Message.IndexOf("12.0") > -1) {
						ib_sendFile = false;
						oleDbConnection1.Close();
						string ls_updateMSDE = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try {
							Process.Start(ls_updateMSDE);
						} catch (Exception eeee1) {
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} else {
						ib_sendFile = true;
					}
					return false;
				}
			}
			DataTable tableInfoTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
			try {
				ls_tableName = tableInfoTable.Rows[0]["Table_Name"].ToString();
			} catch (Exception e) {
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			ls_sql = " select * from [" + ls_tableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			DataSet dataSet1 = new DataSet();
			using (OleDbDataAdapter oleDbDataAdapter1 = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
				try {
					oleDbDataAdapter1.Fill(dataSet1);
				} catch (Exception ee) {
					MessageBox.Show(ee.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dataTable1 = dataSet1.Tables[0];
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			int i = 0;
			try {
				foreach (DataRow row in dataTable1.Rows) {
					i++;
					// This is always true, so every data row is imported. A totals row or blank
					// row with a date cell shorter than 8 characters is skipped.
					if (i >= 1) {
						if (row[6].ToString().Replace("/", "").Replace("-", "").Length < 8) continue;
						// '/' and '-' are removed, so 'YYYY-MM-DD hh:mm:ss' gives 'YYYYMMDD' as
						// its first eight characters.
						ial_date.Add(row[6].ToString().Replace("/", "").Replace("-", "").Substring(0, 8));
						ial_sort.Add(row[6].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_itemMemo = row[7].ToString();
						ial_memo.Add(ls_itemMemo);
						ial_bankBy.Add(" ");
						li_if = 0;
						try {
							ls_itemAmount = row[10].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception e) {
							li_if = 0;
						}
						ial_income.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[11].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception e) {
							li_if = 0;
						}
						ial_output.Add(li_if);
						li_if = 0;
						try {
							ls_itemAmount = row[12].ToString().Replace(",", "");
							ls_itemAmount = ls_itemAmount.Replace(" ", "");
							ls_itemAmount = ls_itemAmount.Replace("원", "");
							// An empty balance cell is set to '0' so it converts directly to 0
							// instead of going through the catch.
							if (ls_itemAmount.Trim() == "") {
								ls_itemAmount = "0";
							}
							li_if = Convert.ToInt64(ls_itemAmount);
						} catch (Exception ee) {
							li_if = 0;
						}
						ial_remain.Add(li_if);
					}
				}
			} catch (Exception e) {
				// Returns false with ib_sendFile set on any row failure; the connection was
				// already closed before the loop.
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			return true;
		}
	}
}
