/*
 * Reads bank statement spreadsheets in several layouts and appends each accepted transaction row
 * to shared parallel lists: ial_date, ial_sort, ial_memo, ial_bankBy, ial_output, ial_income and
 * ial_remain, with one entry per list per row. Each reader opens its source through
 * oleDbConnection1, trying the Jet provider first and then ACE. It reads the first table the
 * provider lists into a DataTable and closes the connection before walking rows from a fixed
 * start. Dates become eight digits and amounts become whole numbers. Some readers work on a
 * converted temporary copy, either an HTML extract or an .xls saved beside the source, and delete
 * it afterwards. A false return means the import stopped, and most failure paths also set
 * ib_sendFile. checkOrder inspects the filled lists and reverses them when the sort keys are not
 * ascending.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BankStatementImport {
	public partial class BankStatementImporter {
		/// <summary>
		/// Reads a layout whose data starts at the third data row. Column 0 holds the date, 1 the
		/// withdrawal, 2 the deposit, 3 the balance and 4 the memo. It returns false, with the
		/// connection closed, when opening, schema lookup, fill or the row loop fails.
		/// </summary>
		private bool getFromJB_Person(string as_file) {
			try { Process.Start(as_file); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행
			// 16.8.5 OLE 형식이어도 열 수 있도록 하기
			System.Diagnostics.Process clipBoardHandle = new System.Diagnostics.Process();
			clipBoardHandle.StartInfo.FileName = as_file;
			clipBoardHandle.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			try { clipBoardHandle.Start(); } catch (System.ComponentModel.Win32Exception) { }	// 파일을 열 프로그램이 없는 곳(Mono)에서는 열지 않고 진행
			// The message box blocks until the user clicks OK, so reading starts only after the
			// user has the file open on screen.
			MessageBox.Show("전북 엑셀 가져오기를 시작합니다.\r\n\r\n가져오려는 엑셀을 화면에 열어둔채로 [확인] 을 클릭해주십시오.");
			string ls_fileName = as_file;
			string ls_dataDB = "";
			string ls_firstTableName = "";
			string tmp = "";
			long li_vol = 0;
			string ls_memo = "";
			// HDR=YES turns the first sheet row into column names, so the row counters below count
			// data rows only. IMEX=1 makes the driver read mixed-type columns as text.
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\"" + ls_fileName + "\";"
				+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			// Jet driver를 통해서 테이블명을 추출해옵니다.
			System.Data.DataTable dt;
			try {
				this.oleDbConnection1.Open();
			}
			catch (Exception ex) {
				// jet driver 문제 발생시 ACE driver로 변경
				this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
					+"Data Source=\"" + ls_fileName + "\";"
					+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try {
					this.oleDbConnection1.Open();
				} catch(Exception ex2) {
					// A message containing 12.0 is taken to mean the ACE provider could not be
					// loaded. In that case AccessDatabaseEngine.exe is launched from the
					// application folder, with launch errors ignored, the user is told to retry
					// after the update, and ib_sendFile becomes false. Any other error sets
					// ib_sendFile to true. Both paths return false.
					if (ex2.Message.IndexOf("12.0")>-1) {
						ib_sendFile = false;
						this.oleDbConnection1.Close();
						//@06.23 최신엑셀버젼으로 변경합니다.
						string ls_fileURL = Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try {
							System.Diagnostics.Process.Start(ls_fileURL);
						}
						catch (Exception exc) {
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n" +
										 "업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else {
						ib_sendFile = true;
					}
					return false;
				}
			}
			/* 20150612 최신 엑셀은 오래된 드라이버가 먹히지 않는 이슈 수정하기!!!! 2015.06.12 */
			dt = this.oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[] { null, null, null, "TABLE" });
			/* 20150612 필요 없는 부분인 첫번째 테이블 이름 가져오기로 변경하기!!!! 2015.06.12 */
			try {
				// Only the first table the provider lists is read. When it lists none, Rows[0]
				// throws and the method returns false with ib_sendFile set to true.
				ls_firstTableName = dt.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex) {
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}

			// The table name goes in brackets so that names containing $ or spaces, such as
			// Sheet1$, still form a valid Jet query.
			ls_dataDB = " select * from " + "[" + ls_firstTableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_dataDB, oleDbConnection1);
			DataSet ds = new DataSet();
			using (System.Data.OleDb.OleDbDataAdapter da
			     = new System.Data.OleDb.OleDbDataAdapter(ls_dataDB, oleDbConnection1)) {
				try {
					// A failed Fill is shown to the user and the import stops, so ds.Tables[0]
					// below is only read after a successful fill.
					da.Fill(ds);
				}
				catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dt2 = ds.Tables[0];

			oleDbCommand1.Dispose();
			// The connection is closed here, and all row work below uses the in-memory DataTable.
			this.oleDbConnection1.Close();
			int li_rows = 0;
			string ls_date2 = "";

			try {
				foreach (System.Data.DataRow dr in dt2.Rows) {
					li_rows++;
					// li_rows is 1-based, so the first two data rows are skipped and reading
					// starts at the third.
					if (li_rows >= 3) {
						ls_date2 = dr[0].ToString().Trim();
						ls_date2 = ls_date2.Replace("-", "").Trim();
						ls_date2 = ls_date2.Replace("/", "").Trim();
						ls_date2 = ls_date2.Replace(".", "").Trim();
						// Needs at least eight characters after the separators are removed. A row
						// with a shorter cell is skipped.
						if (ls_date2.Length < 8) continue;
						// For example, "2016-05-03 14:30" becomes "20160503 14:30" after separator
						// removal, and its first eight characters give "20160503".
						ls_date2 = ls_date2.Substring(0,8);
						ial_date.Add(ls_date2);
						// ial_sort keeps the whole timestamp as a digit string with colons and
						// spaces also removed, so "2016-05-03 14:30:00" gives "20160503143000" and
						// checkOrder can order rows within a single day.
						ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_memo = dr[4].ToString();

						ial_memo.Add(ls_memo);
						// This layout has no counterparty column, so a single space keeps
						// ial_bankBy the same length as the other lists.
						ial_bankBy.Add(" ");

						li_vol = 0;
						try {
							// Each amount cell is parsed in its own try block, so one bad cell
							// zeroes only that value and the row is still kept.
							tmp = dr[1].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							// Amounts lose commas, spaces and "원". Anything still not a whole number,
							// such as an empty cell or a decimal, is stored as 0.
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						// ial_output, ial_income and ial_remain each receive exactly one value per
						// accepted row, which keeps them index-aligned with ial_date.
						ial_output.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[2].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_income.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[3].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							// An empty balance is mapped to "0" before conversion. The result is
							// the same 0 that the catch would give.
							if (tmp.Trim()=="") tmp = "0";
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_remain.Add(li_vol);
					}
				}
			}
			catch (Exception ex) {
				// A failure not caught per cell, such as a row with fewer than five columns, ends
				// the import with false. Rows added before that point stay in the lists.
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Follows the same open, fallback, schema and fill steps as getFromJB_Person, but does not
		/// open the file on screen. Data starts at the eighth data row, with the date in column 1,
		/// withdrawal in 3, deposit in 4, balance in 5 and memo in 6.
		/// </summary>
		private bool getFromJB_Company(string as_file) {
			string ls_fileName = as_file;
			string ls_dataDB = "";
			string ls_firstTableName = "";
			string tmp = "";
			long li_vol = 0;
			string ls_memo = "";
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\"" + ls_fileName + "\";"
				+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			// Jet driver를 통해서 테이블명을 추출해옵니다.
			System.Data.DataTable dt;
			try {
				this.oleDbConnection1.Open();
			}
			catch (Exception ex) {
				// jet driver 문제 발생시 ACE driver로 변경
				this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
					+"Data Source=\"" + ls_fileName + "\";"
					+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try {
					this.oleDbConnection1.Open();
				} catch(Exception ex2) {
					if (ex2.Message.IndexOf("12.0")>-1) {
						ib_sendFile = false;
						this.oleDbConnection1.Close();
						string ls_fileURL = Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try {
							System.Diagnostics.Process.Start(ls_fileURL);
						}
						catch (Exception exc) {
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n" +
										 "업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else {
						ib_sendFile = true;
					}
					return false;
				}
			}
			dt = this.oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[] { null, null, null, "TABLE" });
			try {
				ls_firstTableName = dt.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex) {
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}

			ls_dataDB = " select * from " + "[" + ls_firstTableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_dataDB, oleDbConnection1);
			DataSet ds = new DataSet();
			using (System.Data.OleDb.OleDbDataAdapter da
			     = new System.Data.OleDb.OleDbDataAdapter(ls_dataDB, oleDbConnection1)) {
				try {
					da.Fill(ds);
				}
				catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dt2 = ds.Tables[0];
			string ls_tmpDate = "";

			oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			int li_rows = 0;
			string ls_date2 = "";

			try {
				foreach (System.Data.DataRow dr in dt2.Rows) {
					li_rows++;
					if (li_rows >= 8) {
						ls_tmpDate = dr[1].ToString().Trim();
						ls_tmpDate = ls_tmpDate.Replace("-", "").Trim();
						ls_tmpDate = ls_tmpDate.Replace("/", "").Trim();
						ls_tmpDate = ls_tmpDate.Replace(".", "").Trim();
						// After separator removal the text goes through GetNumbersFromText. Only a
						// result of exactly eight characters is accepted, and any other length
						// skips the row.
						ls_tmpDate = GetNumbersFromText(ls_tmpDate);
						if (ls_tmpDate.Length == 8) {
							ls_date2 = ls_tmpDate.Substring(0,8);
							ial_date.Add(ls_date2);
							ial_sort.Add(dr[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
							ls_memo = dr[6].ToString();

							ial_memo.Add(ls_memo);
							ial_bankBy.Add(" ");

							li_vol = 0;
							try {
								tmp = dr[3].ToString().Replace(",", "");
								tmp = tmp.Replace(" ", "");
								tmp = tmp.Replace("원", "");
								li_vol = System.Convert.ToInt64(tmp);
							}
							catch (Exception e) {
								tmp = e.Message;
								li_vol = 0;
							}
							ial_output.Add(li_vol);

							li_vol = 0;
							try {
								tmp = dr[4].ToString().Replace(",", "");
								tmp = tmp.Replace(" ", "");
								tmp = tmp.Replace("원", "");
								li_vol = System.Convert.ToInt64(tmp);
							}
							catch (Exception e) {
								tmp = e.Message;
								li_vol = 0;
							}
							ial_income.Add(li_vol);

							li_vol = 0;
							try {
								tmp = dr[5].ToString().Replace(",", "");
								tmp = tmp.Replace(" ", "");
								tmp = tmp.Replace("원", "");
								if (tmp.Trim()=="") tmp = "0";
								li_vol = System.Convert.ToInt64(tmp);
							}
							catch (Exception e) {
								tmp = e.Message;
								li_vol = 0;
							}
							ial_remain.Add(li_vol);
						}
					}
				}
			}
			catch (Exception ex) {
				// This loop failure path closes the connection but leaves ib_sendFile unchanged.
				this.oleDbConnection1.Close();
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// 16.5.3 전북은행 다른 문서와 합쳤을 경우를 대비하여 데이터 정렬하기
		/// </summary>
		private void checkOrder() {
			// bCheck becomes true at the first key smaller than the one before it. For example,
			// keys 20160503 then 20160501 set it at index 1.
			bool bCheck = false;
			string ls_before = "";
			try{
				for (int i=0; i<ial_sort.Count; i++) {
					if (i==0) ls_before = ial_sort[i].ToString();
					else {
						if (Convert.ToDouble(ial_sort[i].ToString())<Convert.ToDouble(ls_before)) {
							bCheck = true;
							break;
						}
						ls_before = ial_sort[i].ToString();
					}
				}
			}
			catch (Exception e) {
				bCheck = false;
				ls_before = "";
				for (int i=0; i<ial_date.Count; i++) {
					if (i==0) ls_before = ial_date[i].ToString();
					else {
						if (Convert.ToDouble(ial_date[i].ToString())<Convert.ToDouble(ls_before)) {
							bCheck = true;
							break;
						}
						ls_before = ial_date[i].ToString();
					}
				}
			}
			// One descent anywhere is enough to reverse the lists. All six are reversed together
			// so that index i still points at the same transaction in each, while ial_sort keeps
			// its read order.
			if (bCheck) {
				ial_date.Reverse();
				ial_memo.Reverse();
				ial_output.Reverse();
				ial_income.Reverse();
				ial_remain.Reverse();
				ial_bankBy.Reverse();
			}
		}
		
		/// <summary>
		/// Reads the file named by is_fileName. Data starts at the twelfth data row and a non-blank
		/// date is required in column 0. Memo comes from column 1, deposit from 3, withdrawal from
		/// 4, balance from 5 and ial_bankBy from 7.
		/// </summary>
		private bool getFromSuHyup() {
			string ls_fileName = is_fileName;
			string ls_dataDB = "";
			string ls_firstTableName = "";
			string tmp = "";
			long li_vol = 0;
			string ls_memo = "";
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\"" + ls_fileName + "\";"
				+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			// Jet driver를 통해서 테이블명을 추출해옵니다.
			System.Data.DataTable dt;
			try {
				this.oleDbConnection1.Open();
			}
			catch (Exception ex) {
				// jet driver 문제 발생시 ACE driver로 변경
				this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
					+"Data Source=\"" + ls_fileName + "\";"
					+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try {
					this.oleDbConnection1.Open();
				} catch(Exception ex2) {
					if (ex2.Message.IndexOf("12.0")>-1) {
						ib_sendFile = false;
						this.oleDbConnection1.Close();
						//@06.23 최신엑셀버젼으로 변경합니다.
						string ls_fileURL = Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try {
							System.Diagnostics.Process.Start(ls_fileURL);
						}
						catch (Exception exc) {
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n" +
										 "업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else {
						ib_sendFile = true;
					}
					return false;
				}
			}
			/* 20150612 최신 엑셀은 오래된 드라이버가 먹히지 않는 이슈 수정하기!!!! 2015.06.12 */
			dt = this.oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[] { null, null, null, "TABLE" });
			/* 20150612 필요 없는 부분인 첫번째 테이블 이름 가져오기로 변경하기!!!! 2015.06.12 */
			try {
				ls_firstTableName = dt.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex) {
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}

			ls_dataDB = " select * from " + "[" + ls_firstTableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_dataDB, oleDbConnection1);
			DataSet ds = new DataSet();
			using (System.Data.OleDb.OleDbDataAdapter da
			     = new System.Data.OleDb.OleDbDataAdapter(ls_dataDB, oleDbConnection1)) {
				try {
					da.Fill(ds);
				}
				catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dt2 = ds.Tables[0];

			oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			int li_rows = 0;
			string ls_date2 = "";

			try {
				foreach (System.Data.DataRow dr in dt2.Rows) {
					li_rows++;
					if (li_rows >= 12 && dr[0].ToString().Trim()!="") {
						string ls_tmpCheck = dr[0].ToString().Trim();
						ls_tmpCheck = ls_tmpCheck.Replace("-", "").Trim();
						ls_tmpCheck = ls_tmpCheck.Replace("/", "").Trim();
						ls_tmpCheck = ls_tmpCheck.Replace(".", "").Trim();
						if (ls_tmpCheck.Length < 8) continue;
						ls_date2 = ls_tmpCheck.Substring(0,8);
                        ial_date.Add(ls_date2);
						ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_memo = dr[1].ToString();

						ial_memo.Add(ls_memo);
						// The first two characters of column 7 are dropped. A cell shorter than
						// two characters makes Substring throw, which the outer catch turns into a
						// false return.
						ial_bankBy.Add((dr[7].ToString()).Substring(2));

						li_vol = 0;
						try {
							// In this layout the order is reversed from the others: column 4 is
							// the withdrawal and column 3 the deposit.
							tmp = dr[4].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_output.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[3].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_income.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[5].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							if (tmp.Trim()=="") tmp = "0";
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_remain.Add(li_vol);
					}
				}
			}
			catch (Exception ex) {
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Passes is_fileName to getFromPusan_Company and returns true whatever that call returns.
		/// </summary>
		private bool getFromPusan() {
			string ls_fileName = is_fileName;

			getFromPusan_Company(ls_fileName);
			return true;
		}
		
		/// <summary>
		/// Reads a statement saved as HTML. One table is copied into tmpFile.htm in the current
		/// directory and read through Jet's HTML Import. Rows run from the first data row, with the
		/// date in column 0, memo in 2, withdrawal in 3, deposit in 4 and balance in 5.
		/// </summary>
		private bool getFromPusan_OldPage(string as_file) {
			string ls_fileName = as_file;
			string ls_dataDB = "";
			string ls_firstTableName = "";
			string tmp = "";
			long li_vol = 0;
			string ls_memo = "";

			// 파일 DB 변환
			string fixFileHtm = "tmpFile.htm";
			string fixFileName = "tmpFile.htm2";
			try {
				// Files left from an earlier run are removed first. File.Delete does nothing when
				// the file does not exist.
				System.IO.File.Delete(fixFileHtm);
				System.IO.File.Delete(fixFileName);
				FileStream fs = new FileStream(ls_fileName, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream fs2 = new FileStream(fixFileHtm, FileMode.OpenOrCreate, FileAccess.Write);
				StreamReader reader = new StreamReader(fs, statementEncoding(ls_fileName));
				// The HTML copy is written as Unicode and read with the system default code page
				// (949 when it is not valid in it), so Korean text survives the HTML Import driver.
				StreamWriter writer = new StreamWriter(fs2, System.Text.Encoding.Unicode);
				reader.BaseStream.Seek(0, SeekOrigin.Begin);
				writer.BaseStream.Seek(0, SeekOrigin.Begin);
				// @15.00.29 부터 <html> <head> <body> 정보가 사라짐
				string line = "";
				int cntTable = 0;
				bool isSave = false;
				// Copying begins at the line holding the fourth <table tag and stops at the first
				// closing table tag after that. Only that table reaches the driver, and a file
				// with three or fewer tables gives an empty copy.
				while (reader.Peek() > -1)
				{
					line = reader.ReadLine();
					if (line.IndexOf("<table")>-1) {
						cntTable++;
					}
					if (cntTable>3) {
						isSave = true;
					}
					if (isSave) {
						writer.WriteLine(line);
					}
					if (line.IndexOf("</table")>-1) {
						if (isSave) {
							writer.WriteLine(line);
							break;
						}
					}
				}
				reader.Close();
				writer.Close();
				fs.Close();
				fs2.Close();
			} catch (Exception e) {
				System.IO.File.Delete(fixFileHtm);
				System.IO.File.Delete(fixFileName);
				System.Windows.Forms.MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n"+
                                                     "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation
				                                    );
      return false;
			}
			// HDR=YES makes the first copied row the header, so li_rows counts from the first row
			// beneath it.
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\"" + fixFileHtm + "\";"
				+"Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

			// Jet driver를 통해서 테이블명을 추출해옵니다.
			try {
				this.oleDbConnection1.Open();
			}
			catch (Exception ex) {
				System.IO.File.Delete(fixFileHtm);
				System.IO.File.Delete(fixFileName);
				ib_sendFile = true;
				this.oleDbConnection1.Close();
        return false;
			}
			/* 20150612 최신 엑셀은 오래된 드라이버가 먹히지 않는 이슈 수정하기!!!! 2015.06.12 */
			System.Data.DataTable dt = this.oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[] { null, null, null, "TABLE" });
			/* 20150612 필요 없는 부분인 첫번째 테이블 이름 가져오기로 변경하기!!!! 2015.06.12 */
			try {
				ls_firstTableName = dt.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex) {
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}

			ls_dataDB = " select * from " + "[" + ls_firstTableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_dataDB, oleDbConnection1);
			DataSet ds = new DataSet();
			using (System.Data.OleDb.OleDbDataAdapter da
			     = new System.Data.OleDb.OleDbDataAdapter(ls_dataDB, oleDbConnection1)) {
				try {
					da.Fill(ds);
				}
				catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					return false;
				}
			}
			DataTable dt2 = ds.Tables[0];

			oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			int li_rows = 0;
			string ls_date2 = "";

			string ls_realDate = "";
			try {
				foreach (System.Data.DataRow dr in dt2.Rows) {
					li_rows++;
					// li_rows >= 1 holds for every row, so only the blank-date test filters rows
					// here.
					if (li_rows >= 1 && dr[0].ToString().Trim()!="") {
						ls_date2 = dr[0].ToString().Trim();
						ls_date2 = ls_date2.Replace("-", "").Trim();
						ls_date2 = ls_date2.Replace("/", "").Trim();
						ls_date2 = ls_date2.Replace(".", "").Trim();
						ls_realDate = ls_date2;
						// A space after index 7 means eight date digits followed by a time. For
						// example, "2016/05/03 09:15" becomes "20160503 09:15" and yields
						// "20160503".
						if (ls_date2.IndexOf(" ")>7) {
							ls_realDate = ls_date2.Substring(0,8);
						} else if (ls_date2.StartsWith("2")) {
              if (ls_date2.Length < 8) continue;
              ls_realDate = ls_date2.Substring(0,8);
            } else {
							// Dates that neither have a time after eight digits nor start with "2"
							// are treated as two-digit years, e.g. "16.05.03" gives "160503" and
							// then "20160503". A row with fewer than six characters is skipped.
							if (ls_date2.Length < 6) continue;
							ls_realDate = "20" + ls_date2.Substring(0,6);
						}
						ial_date.Add(ls_realDate);
						ial_sort.Add((dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", "")));
						ls_memo = dr[2].ToString();

						ial_memo.Add(ls_memo);
						ial_bankBy.Add(" ");

						li_vol = 0;
						try {
							tmp = dr[3].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_output.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[4].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_income.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[5].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							if (tmp.Trim()=="") tmp = "0";
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_remain.Add(li_vol);
					}
				}
      } catch (Exception ex) {
				System.IO.File.Delete(fixFileHtm);
				System.IO.File.Delete(fixFileName);
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}
			// Both temporary files are removed on success as well as on the failure paths after
			// the copy.
			System.IO.File.Delete(fixFileHtm);
			System.IO.File.Delete(fixFileName);
			return true;
		}

		/// <summary>
		/// Saves the input through SaveAsExcelFile and then reads as_file + ".xls" with HDR=NO, so
		/// the counter cnt counts every sheet row from the top. The .xls copy is deleted on every
		/// return after the save.
		/// </summary>
		private bool getFromPusan_Company(string as_file) {
			string ls_dataDB = "";
			string ls_firstTableName = "";
			string tmp = "";
			long li_vol = 0;
			string ls_memo = "";

			SaveAsExcelFile(as_file);
			string newExcelFile = as_file + ".xls";
			int cnt = 0;
			
			string fixFileName = "tmpFile.htm2";
			
			// If Excel's compatibility checker dialog is showing, its first NetUIHWND child is
			// brought to the foreground and Enter is sent, so the dialog accepts its default
			// button without the user.
			IntPtr exceptionWindow = FindWindow("NUIDialog", "Microsoft Office Excel - Compatibility Checker");
			if(exceptionWindow != IntPtr.Zero) {
				IntPtr buttonHandle = FindWindowEx(exceptionWindow, IntPtr.Zero, "NetUIHWND", "");
				if(buttonHandle != IntPtr.Zero) {
					SetForegroundWindow(buttonHandle);
					System.Windows.Forms.SendKeys.SendWait("{ENTER}");
				}
			}
			// 파일 DB 변환

			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\"" + newExcelFile + "\";"
				+"Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";

			// Jet driver를 통해서 테이블명을 추출해옵니다.
			try {
				this.oleDbConnection1.Open();
			}
			catch (Exception ex) {
				// jet driver 문제 발생시 ACE driver로 변경
				this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
					+"Data Source=\"" + newExcelFile + "\";"
					+"Extended Properties=\"Excel 12.0 Xml;HDR=NO;IMEX=1\"";
				try {
					this.oleDbConnection1.Open();
				} catch(Exception ex2) {
					System.IO.File.Delete(newExcelFile);
					if (ex2.Message.IndexOf("12.0")>-1) {
						ib_sendFile = false;
						this.oleDbConnection1.Close();
						//@06.23 최신엑셀버젼으로 변경합니다.
						string ls_fileURL = Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try {
							System.Diagnostics.Process.Start(ls_fileURL);
						}
						catch (Exception exc) {
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n" +
										 "업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else {
						ib_sendFile = true;
					}
					System.IO.File.Delete(newExcelFile);
					return false;
				}
			}

			bool isNewPage = true;
			/* 20150612 최신 엑셀은 오래된 드라이버가 먹히지 않는 이슈 수정하기!!!! 2015.06.12 */
			System.Data.DataTable dt = this.oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[] { null, null, null, "TABLE" });
			/* 20150612 필요 없는 부분인 첫번째 테이블 이름 가져오기로 변경하기!!!! 2015.06.12 */
			try {
				if (isNewPage) {
					ls_firstTableName = dt.Rows[0]["Table_Name"].ToString();
				} else {
					ls_firstTableName = dt.Rows[0]["Table_Name"].ToString();
				}
			}
			catch (Exception ex) {
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				System.IO.File.Delete(newExcelFile);
				return false;
			}

			ls_dataDB = " select * from " + "[" + ls_firstTableName + "] ";
			oleDbCommand1 = new OleDbCommand(ls_dataDB, oleDbConnection1);
			DataSet ds = new DataSet();
			using (System.Data.OleDb.OleDbDataAdapter da
			     = new System.Data.OleDb.OleDbDataAdapter(ls_dataDB, oleDbConnection1)) {
				try {
					da.Fill(ds);
				}
				catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					System.IO.File.Delete(newExcelFile);
					return false;
				}
			}
			// With HDR=NO the DataTable holds every sheet row, headers included, so the row
			// numbers below are sheet rows.
			DataTable dt2 = ds.Tables[0];
			string ls_date2 = "";

			oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			cnt = 0;

			// arStart shifts every column index and iStart is the first sheet row read. With
			// isNewPage true, they begin at 0 and 7.
			int arStart = 0;
			int iStart = 7;
			if (!isNewPage) {
				arStart = 1;
				iStart = 2;
			}
			string ls_realDate = "";
			try {
				foreach (System.Data.DataRow dr in dt2.Rows) {
					cnt++;
					// When sheet row 7 has 번호 in column 1, every column shifts right by one and
					// reading starts at row 8, so the date moves from column 1 to column 2.
					// Otherwise row 7 itself is read as data when column 0 is not blank.
					if (isNewPage && cnt==7 && dr[1].ToString().Trim().Equals("번호")) {
						arStart = 1;
						iStart = 8;
					} else if (cnt >= iStart && dr[arStart].ToString().Trim()!="") {
						//"순서", "거래일시", "적요", "보낸분/받는분", "출금액", "입금액", "잔액", "내용", "거래점"
						ls_date2 = dr[1+arStart].ToString().Trim();
						ls_date2 = ls_date2.Replace("-", "").Trim();
						ls_date2 = ls_date2.Replace("/", "").Trim();
						ls_date2 = ls_date2.Replace(".", "").Trim();
						ls_realDate = ls_date2;
						if (ls_date2.IndexOf(" ")>7) {
							ls_realDate = ls_date2.Substring(0,8);
						} else if (ls_date2.StartsWith("2")) {
              if (ls_date2.Length < 8) continue;
              ls_realDate = ls_date2.Substring(0,8);
            } else {
							if (ls_date2.Length < 6) continue;
							ls_realDate = "20" + ls_date2.Substring(0,6);
						}
						ial_date.Add(ls_realDate);
						// Here ial_sort gets the eight-digit date rather than the full timestamp,
						// so checkOrder compares whole days only.
						ial_sort.Add(ls_realDate);
						ls_memo = dr[3+arStart].ToString();

						ial_memo.Add(ls_memo);
						ial_bankBy.Add(dr[2+arStart].ToString());

						li_vol = 0;
						try {
							// Column 5+arStart feeds ial_output, and column 4+arStart, read next,
							// feeds ial_income.
							tmp = dr[5+arStart].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_output.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[4+arStart].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_income.Add(li_vol);

						li_vol = 0;
						try {
							tmp = dr[6+arStart].ToString().Replace(",", "");
							tmp = tmp.Replace(" ", "");
							tmp = tmp.Replace("원", "");
							if (tmp.Trim()=="") tmp = "0";
							li_vol = System.Convert.ToInt64(tmp);
						}
						catch (Exception e) {
							tmp = e.Message;
							li_vol = 0;
						}
						ial_remain.Add(li_vol);
					}
				}
			}
			catch (Exception ex) {
				System.IO.File.Delete(newExcelFile);
				System.IO.File.Delete(fixFileName);
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				return false;
			}
			// The converted .xls copy is removed once its rows are in the lists.
			System.IO.File.Delete(newExcelFile);
			System.IO.File.Delete(fixFileName);
			return true;
		}
	}
}
