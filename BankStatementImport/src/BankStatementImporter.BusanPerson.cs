/*
 * Converts a statement file into the importer's shared row lists. The file is first saved as
 * Excel, the resulting .xls is opened through OLE DB, and its first table is read whole into a
 * DataTable. Each kept row appends one entry to each of the date, sort key, memo, bank name,
 * withdrawal, deposit and balance lists, so those lists stay aligned by index. Every failure
 * returns false and sets ib_sendFile. Failures after the connection opens also delete the
 * converted .xls.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Windows.Forms;

namespace BankStatementImport
{
	public partial class BankStatementImporter
	{
		bool getFromPusan_Person(string as_file)
		{
			string path = as_file;
			string sql;
			string ls_temp;
			string ls_tableName;
			long li_temp;
			string ls_memo;
			string ls_temp2;
			int li_cnt;
			string ls_file = "tmpFile.htm2";

			//엑셀파일이면 엑셀파일로 변환 해준다.
			SaveAsExcelFile(as_file);
			// The reader opens the converted copy, not the original file, and deletes that copy on
			// the normal and most failure paths.
			ls_file = as_file + ".xls";

			//엑셀파일로 읽기
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
			
			// The Jet provider is tried first. The ACE provider is used only if Jet cannot open
			// the file.
			try
			{
				oleDbConnection1.Open();
			}
			catch (Exception)
			{
				// The fallback opens the converted .xls with the ACE provider.
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

				try
				{
					oleDbConnection1.Open();
				}
				catch (Exception err2)
				{
					// An ACE error whose message mentions 12.0 is treated as a missing driver.
					// That path sets ib_sendFile to false, while any other open error sets it to
					// true.
					if (err2.Message.IndexOf("12.0") > -1)
					{
						ib_sendFile = false;
						oleDbConnection1.Close();

						// If the installer cannot be launched, the error is ignored and the
						// message box is still shown.
						string dirFile = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try
						{
							System.Diagnostics.Process.Start(dirFile);
						}
						catch(Exception)
						{
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					
					}
					else
					{
						ib_sendFile = true;
					}

					return false;
				}
			}

			DataTable list = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

			//테이블 이름 얻기
			try
			{
				// Only the first table in the schema list is read. A workbook with no tables
				// throws here and is treated as a failure.
				ls_tableName = list.Rows[0]["Table_Name"].ToString();
			}
			catch(Exception)
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				File.Delete(ls_file);
				return false;
			}

			sql = " select * from [" + ls_tableName + "] ";

			oleDbCommand1 = new OleDbCommand(sql, oleDbConnection1);
			DataSet ds = new DataSet();
			using (OleDbDataAdapter da = new OleDbDataAdapter(sql, oleDbConnection1))
			{
				try
				{
					da.Fill(ds);
				}
				catch (Exception err)
				{
					System.Windows.Forms.MessageBox.Show(err.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					File.Delete(ls_file);
					return false;
				}
			}

			// If Fill failed, the method has already returned, so the DataSet has a table here.
			DataTable tab = ds.Tables[0];

			ls_memo = "";

			int li_year = System.DateTime.Now.Year;

			// The data is already in the DataSet, so the connection can be closed before the rows
			// are parsed.
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			//부산은행_개인[펌뱅킹서비스] 문서에서 변환
			li_cnt = 0;
			ls_memo = "";
			try
			{
				foreach (DataRow one in tab.Rows)
				{
					li_cnt++;

					// 합계 rows and rows with no date (blank rows after the data) add nothing.
					if (one[0].ToString().Trim().IndexOf("합계") > -1 || one[1].ToString().Trim() == "")
					{
					}
					else
					{
						ls_temp = one[1].ToString().Trim();   //일자
						ls_temp = ls_temp.Replace("-", "").Trim();
						ls_temp = ls_temp.Replace("/", "").Trim();
						ls_temp = ls_temp.Replace(".", "").Trim();

						ls_temp2 = ls_temp;   //일자
						// Example: 2023-05-01 10:22 becomes 20230501 10:22, where the space sits
						// at index 8, so the first eight digits give 20230501.
						if (ls_temp.IndexOf(" ") > 7)
						{
							ls_temp2 = ls_temp.Substring(0, 8);
						}
						else if (ls_temp.StartsWith("2"))
						{
							ls_temp2 = ls_temp.Substring(0, 8);

						}
						else
						{
							// A date without a leading 2 is taken as a two-digit year, and 20 is
							// prefixed to its first six digits.
							ls_temp2 = "20" + ls_temp.Substring(0, 6);
						}

						ial_date.Add(ls_temp2);  //거래일자
						// The sort key keeps the time part, with all separators removed, so rows
						// on the same day can still be ordered.
						ial_sort.Add(one[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));  //정렬용 문자열

						ls_memo = one[3].ToString();   //적요
						ial_memo.Add(ls_memo);

						ial_bankBy.Add(one[2].ToString());   //은행명

						li_temp = 0;
						try
						{
							ls_temp = one[5].ToString().Replace(",", "");
							ls_temp = ls_temp.Replace(" ", "");
							ls_temp = ls_temp.Replace("원", "");

							// Example: 1,250,000원 becomes 1250000. Any text that does not parse is
							// stored as 0 instead of stopping the import.
							li_temp = Convert.ToInt64(ls_temp);
						}
						catch (Exception err)
						{
							ls_temp = err.Message;
							li_temp = 0;
						}

						// Column 5 fills the withdrawal list and column 4 the deposit list, which
						// is the reverse of their column order.
						ial_output.Add(li_temp);

						li_temp = 0;
						try
						{
							ls_temp = one[4].ToString().Replace(",", "");
							ls_temp = ls_temp.Replace(" ", "");
							ls_temp = ls_temp.Replace("원", "");

							li_temp = Convert.ToInt64(ls_temp);
						}
						catch (Exception err)
						{
							ls_temp = err.Message;
							li_temp = 0;
						}

						ial_income.Add(li_temp);

						li_temp = 0;
						try
						{
							ls_temp = one[6].ToString().Replace(",", "");
							ls_temp = ls_temp.Replace(" ", "");
							ls_temp = ls_temp.Replace("원", "");

							// A blank balance is set to 0 explicitly, which gives the same result
							// the catch would give.
							if (ls_temp.Trim() == "")
							{
								ls_temp = "0";
							}

							li_temp = Convert.ToInt64(ls_temp);
						}
						catch (Exception err)
						{
							ls_temp = err.Message;
							li_temp = 0;
						}


						ial_remain.Add(li_temp);

					}
				}

			}
			catch (Exception)
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				File.Delete(ls_file);
				return false;
			}

			// The converted copy is removed only after every row has been read.
			File.Delete(ls_file);
			return true;
		}

		static string is_version = "1.0#";
	}
}
