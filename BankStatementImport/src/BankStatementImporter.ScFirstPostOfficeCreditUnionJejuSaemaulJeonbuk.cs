using System;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace BankStatementImport
{
	public partial class BankStatementImporter
	{
		#region 은행사 순서
		/// <summary>
		/// 1.SC제일은행
		/// </summary>
		/// <param name="as_file"></param>
		/// <returns></returns>
		private bool getFromSCFirst_Company(string as_file)//SC제일은행//////////////////////////////////
		{
			//파일을 엑셀파열로 저장을 한다.
			this.SaveAsExcelFile(as_file);

			//저장 파일에 확장명을 넣어준다.
			as_file = as_file + ".xls";

			string ls_file = as_file;
			string ls_sql,ls_tableName,ls_date,ls_income,ls_output,ls_remain;
			string ls_memo,ls_bankBy;

			long li_data;
			int li_row;
			ls_sql = "";
			ls_tableName = "";
			ls_date = "";
			ls_income = "";
			ls_output = "";
			ls_remain="";
			ls_memo = "";
			ls_bankBy = "";
			li_data = 0;
		
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\""+ls_file+"\";"
				+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			//2002~2003년 Office Excel 97 ~ Office Excel 2003
			try
			{
				// The Jet 4.0 provider is tried first; if it cannot open the file the ACE 12.0
				// provider is tried with the same properties.
				this.oleDbConnection1.Open();
			}
			catch (Exception ex)
			{
				//2007년
				//Office Excel 2007
				this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
					+"Data Source=\""+ls_file+"\";"
					+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try
				{
					this.oleDbConnection1.Open();
				}
				catch (Exception e)
				{
					// An error text mentioning "12.0" is treated as a missing ACE driver: the
					// bundled installer is started and ib_sendFile is set to false, unlike every
					// other failure path, which sets it to true.
					if (e.Message.IndexOf("12.0") > -1)
					{
						//엑셀 드라이버 버전 차이로 인한 오류입니다.
						//엑셀 드라이버를 설치하겠습니다.
						ib_sendFile = false;

						//oleDbConnection1.Open();를 하지 않았지만
						//마무리를 시켜줘야 다음번 파일 읽기에 오류가 발생하지 않습니다.
						this.oleDbConnection1.Close();

						//--------------------------------

						string ls_driver = System.Windows.Forms.Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try
						{
							// A failure to start the installer is ignored; the message below is
							// shown either way.
							System.Diagnostics.Process.Start(ls_driver);
						}
						catch (Exception driverEx)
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

			//데이터베이스에 있는 테이블 명을 알아온다.
			System.Data.DataTable myDataTable = null;
			// The first table in the schema list is taken as the sheet to read; a file with no
			// tables goes to the catch below.
			myDataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null, null, null, "TABLE"});

			//테이블명을 알아온다.
			try
			{
				ls_tableName = myDataTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex)
			{
				//테이블명을 불러오지 못하고 있음.

				ib_sendFile = true;

				this.oleDbConnection1.Close();
				System.IO.File.Delete(ls_file);

				return false;
			}

			ls_sql = " select * from [" + ls_tableName + "] ";

			//쿼리(Query)에 대한 데이터베이스 명령을 실행하는 System.Data.OleDb.OleDbCommand 개체입니다.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			//dataset 생성하여 dataadapter로 fill 시킴.
			DataSet ds = new DataSet();
			using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, this.oleDbConnection1)) 
			{ 
				try
				{
					da.Fill(ds); 
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message); 
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					System.IO.File.Delete(ls_file);
					return false;
				}
			}

			//DataSet(Data Set)의 첫 번째 테이블을 가져옵니다.
			System.Data.DataTable dt = ds.Tables[0];

			//현재 날짜 년
			int li_year;
			//현재 비교할 날짜
			string ls_dateTemp;
			//현재 날짜 년/월/일
			string ls_dateTemp_yyyyMMdd;
			
			ls_dateTemp = "";
			li_year = DateTime.Now.Year;
			ls_dateTemp_yyyyMMdd = "";

			//오브젝트 파일이 열여있지 않도록 한다.
			this.oleDbCommand1.Dispose();
			// The adapter has already copied every row into the DataSet, so the connection can be
			// closed before the rows are walked.
			this.oleDbConnection1.Close();
            
			li_row = 0;

			//각각의 데이터 테이블에서 가지고 있는 DataRow들 void
			try
			{
				foreach(DataRow dr in dt.Rows) 
				{
					li_row = li_row + 1;
					///////////////////////////////////////
					if (li_row < 8) continue;
					// Rows are counted from 1 across the whole sheet, so this skips the first
					// seven data rows below the header row that HDR=YES consumes; only rows from
					// the eighth onward can hold transactions.
					if (dr[0].ToString().Trim() == "") continue;
					// The deposit-total row has a date-column value but is not a transaction.
					if (dr[0].ToString().Trim() == "입금합계") continue;
					if (dr[3].ToString().Trim() == "") continue;

					////date, income, output, remain, memo
					
					if (dr[0].ToString().Replace("-","").Replace("/","").Replace(".","").Replace(" ","").Length < 8) continue;
					ial_date.Add(dr[0].ToString().Replace("-","").Replace("/","").Replace(".","").Replace(" ","").Substring(0,8));
					// The sort key keeps the time as well, e.g. "2014-04-09 13:22:10" becomes
					// "20140409132210", so transactions on the same day can still be ordered.
					ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));

					ls_memo = dr[5].ToString();
					ial_memo.Add(ls_memo);

					ial_bankBy.Add(" ");

					li_data = 0;
					try
					{
						ls_income = dr[2].ToString().Replace(",","");
						ls_income = GetNumbersFromText(ls_income);
						if (ls_income.Trim() == "")
						{
							ls_income = "0";
						}
						
						// An empty cell becomes 0 instead of failing. Text that is still not a
						// number is caught below and also stored as 0, so a bad cell never drops
						// the row.
						li_data = Convert.ToInt64(ls_income);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					ial_income.Add(li_data);

					li_data = 0;
					try
					{
						ls_output = dr[1].ToString().Replace(",","");
						ls_output = GetNumbersFromText(ls_output);
						if (ls_output.Trim() == "")
						{
							ls_output = "0";
						}
						
						li_data = Convert.ToInt64(ls_output);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					ial_output.Add(li_data);

					li_data = 0;
					try
					{
						ls_remain = dr[3].ToString().Replace(",","");
						ls_remain = GetNumbersFromText(ls_remain);
						if (ls_remain.Trim() == "")
						{
							ls_remain = "0";
						}
						
						li_data = Convert.ToInt64(ls_remain);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					ial_remain.Add(li_data);
				}
			}
			catch (Exception ex)
			{//알림장파일이 아닙니다.
				ib_sendFile = true;

				this.oleDbConnection1.Close();
				System.IO.File.Delete(ls_file);

				return false;
			}

			// The temporary ".xls" copy made by SaveAsExcelFile is removed once the rows have been
			// read.
			System.IO.File.Delete(ls_file);
			return true;
		}
        /// <summary>
        /// 2.전자우체국
        /// </summary>
        /// <returns></returns>
		private bool getFromEPost()
		{
			// 전자우체국 예금정보(우정사업본부)
			// 메모와 적요가 다른 알림장 순서에 비하여 바뀌어 있음.(혼동 주의!)
			// 5 메모(적요)

			string ls_file = is_fileName;

			//======================================
			//해당 알림장이 최근 3개월인지 이상인지 확인
			//======================================
			Boolean lb_isOver3Month;
			lb_isOver3Month = false;

			try
			{
				//엑셀 파일 읽기
				FileStream fs = new FileStream(ls_file,FileMode.OpenOrCreate,FileAccess.Read);
				StreamReader sr = new StreamReader(fs,statementEncoding(ls_file));

				sr.BaseStream.Seek(0,SeekOrigin.Begin);

				while ( sr.Peek() > -1) 
				{
					// Only exports that contain this heading text are routed to the HTML reader;
					// all others go to the Excel reader. The file is read in the system ANSI code
					// page, or in 949 when it is not valid in it.
					if (sr.ReadLine().IndexOf("지급가능금액") > -1)
					{
						lb_isOver3Month = true;
						sr.Close();
						fs.Close();
						break;
					}
				}

				sr.Close();
				fs.Close();
			}
			catch (Exception ex)
			{
				// Any failure opening or reading the file is reported as the file being open
				// elsewhere, and nothing is added to the lists.
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

			if (lb_isOver3Month == true)//현재 기준(2014/04/09) 최근 3월 알림장
			{
				getFromEPost_In3Month(ls_file);
			}
			else//현재 기준(2014/04/09) 3개월 이상 알림장
			{
				getFromEPost_Over3Month(ls_file);
			}

			// The result of the chosen reader is not passed on; this method returns true whenever
			// the file could be scanned.
			return true;
		}
		private bool getFromEPost_Over3Month(string as_file)//3개월 이상 //////////////////////////////////////
		{
			string ls_file = as_file;
			string ls_sql,ls_tableName,ls_date,ls_income,ls_output,ls_remain;
			string ls_memo,ls_bankBy;
			string ls_connectFileName;

		    //파일을 엑셀파열로 저장을 한다.
			this.SaveAsExcelFile(as_file);

			ls_connectFileName = "tmpFile.htm";

			//저장 파일에 확장명을 넣어준다.
			ls_connectFileName = as_file + ".xls";

			ls_sql = "";
			ls_tableName = "";
			ls_date = "";
			ls_income = "";
			ls_output = "";
			ls_remain = "";
			ls_memo = "";
			ls_bankBy = "";
		
			//복사한 파일을 인식시켜줘야 한다.
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
				+"Data Source=\""+ls_connectFileName+"\";"
				+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try
			{
				this.oleDbConnection1.Open();
			}
			catch (Exception ex)
			{
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);

				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}

			System.Data.DataTable myDataTable = null;
			myDataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null, null, null, "TABLE"});

			//테이블명을 알아온다.
			try
			{
				ls_tableName = myDataTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex)
			{
				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}

			ls_sql = " select * from [" + ls_tableName + "] ";
			//쿼리(Query)에 대한 데이터베이스 명령을 실행하는 System.Data.OleDb.OleDbCommand 개체입니다.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			//dataset 생성하여 dataadapter로 fill 시킴.
			DataSet ds = new DataSet();
			using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, this.oleDbConnection1)) 
			{ 
				try
				{
					da.Fill(ds); 
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message); 
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					return false;
				}
			}

			//DataSet(Data Set)의 첫 번째 테이블을 가져옵니다.
			System.Data.DataTable dt = ds.Tables[0];

			//현재 날짜 년
			int li_year;
			//현재 비교할 날짜
			string ls_dateTemp;
			//현재 날짜 년/월/일
			string ls_dateTemp_yyyyMMdd;
			
			ls_dateTemp = "";
			li_year = DateTime.Now.Year;
			ls_dateTemp_yyyyMMdd = "";

			//오브젝트 파일이 열여있지 않도록 한다.
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
			
			long li_data;
			int li_row;

			li_data = 0;
			li_row = 0;
			
			//각각의 데이터 테이블에서 가지고 있는 DataRow들 void
			string ls_tempMemo;

			ls_tempMemo = "";
			try
			{
				foreach(DataRow dr in dt.Rows) 
				{
					li_row = li_row + 1;
					///////////////////////////////////////
					if (li_row < 10) continue;
					// Rows without a balance in column 4 are skipped, so only transaction rows
					// reach the lists.
					if (dr[4].ToString().Trim() == "") continue;

					////date, income, output, remain, memo

					ls_dateTemp = dr[0].ToString().Trim();
					ls_dateTemp = ls_dateTemp.Replace("-","").Trim();
					ls_dateTemp = ls_dateTemp.Replace("/","").Trim();
					ls_dateTemp = ls_dateTemp.Replace(".","").Trim();

					ls_tempMemo = ls_dateTemp;

					// A space after position 7 or a leading "2" means a four-digit year, so the
					// first eight characters are the date. Otherwise a two-digit year is assumed
					// and "20" is prefixed, e.g. "140409" becomes "20140409". A row whose value is
					// too short for its branch is skipped.
					if (ls_dateTemp.IndexOf(" ") > 7)//연월일 시:분:초
					{
						ls_tempMemo = ls_dateTemp.Substring(0,8);
					}
					else if (ls_dateTemp.StartsWith("2"))//연월일 시:분:초
					{
						if (ls_dateTemp.Length < 8) continue;
						ls_tempMemo = ls_dateTemp.Substring(0,8);
					}
					else //연월일 시:분:초				/*yyyymmdd*/
					{
						if (ls_dateTemp.Length < 6) continue;
						ls_tempMemo = "20" + ls_dateTemp.Substring(0,6);
					}
					
					ial_date.Add(ls_tempMemo); 

					ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));

					//서로 바귀어있다.
					ls_memo = dr[5].ToString();
					ial_memo.Add(ls_memo);

					//서로 바귀어있다.
					ls_bankBy = dr[1].ToString();
					ial_bankBy.Add(ls_bankBy);

					li_data = 0;

					try
					{
						// Column 3 is stored in ial_output and column 2 in ial_income, the reverse
						// of the variable names used to read them.
						ls_income = dr[3].ToString().Replace(",","");
						ls_income = ls_income.Replace(" ","");
						ls_income = ls_income.Replace("원","");
						// Unlike the balance, an empty amount cell is not turned into "0" here; it
						// fails to convert and is stored as 0 by the catch.
						li_data = Convert.ToInt64(ls_income);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					
					ial_output.Add(li_data);

					li_data = 0;
					try
					{
						ls_output = dr[2].ToString().Replace(",","");
						ls_output = ls_output.Replace(" ","");
						ls_output = ls_output.Replace("원","");
						li_data = Convert.ToInt64(ls_output);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_income.Add(li_data);

					li_data = 0;
					try
					{
						ls_remain = dr[4].ToString().Replace(",","");
						ls_remain = ls_remain.Replace(" ","");
						ls_remain = ls_remain.Replace("원","");

						if (ls_remain.Trim() == "")
						{
							ls_remain = "0";
						}
						li_data = Convert.ToInt64(ls_remain);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_remain.Add(li_data);
				}
			}
			catch (Exception ex)
			{//알림장파일이 아닙니다.
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);
				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}
			
			return true;
		}
		private bool getFromEPost_In3Month(string as_file)//3개월 이면 //////////////////////////////////////
		{
			string ls_file = as_file;
			string ls_sql,ls_tableName,ls_date,ls_income,ls_output,ls_remain;
			string ls_memo,ls_bankBy;
			string ls_connectFileName;
			//임시: 복사한 파일
			ls_connectFileName = "tmpFile.htm";
			string ls_read;
			Boolean lb_reWrite;

			lb_reWrite = true;

            ls_sql = "";
            ls_tableName = "";
            ls_date = "";
            ls_income = "";
            ls_output = "";
            ls_remain = "";
            ls_memo = "";
            ls_bankBy = "";

			StreamReader sr;
			StreamWriter sw;

			try
			{
				// The temporary file is deleted first because FileMode.OpenOrCreate does not
				// truncate; a longer earlier copy would otherwise leave its tail after the new
				// content.
				System.IO.File.Delete(ls_connectFileName);

				//원본 엑셀 파일을 읽어들인다.
				FileStream fs = new FileStream(ls_file,FileMode.OpenOrCreate,FileAccess.Read);
				//임시 파일을 생성하며 연다.
				FileStream ft = new FileStream(ls_connectFileName,FileMode.OpenOrCreate,FileAccess.Write);

				sr = new StreamReader(fs,statementEncoding(ls_file));
				// The copy is written as UTF-16 so the HTML Import driver reads the Korean text
				// the same way regardless of the system code page. The name "tmpFile.htm" is
				// relative, so it is created in the current working directory.
				sw = new StreamWriter(ft,System.Text.Encoding.Unicode);

				sr.BaseStream.Seek(0,SeekOrigin.Begin);
				sw.BaseStream.Seek(0,SeekOrigin.Begin);

				while ( sr.Peek() > -1) 
				{
					ls_read = sr.ReadLine();
					// lb_reWrite is always true here, so every line of the source is copied
					// unchanged.
					if (lb_reWrite == true)//결과 파일에 쓴다.
					{
						sw.WriteLine(ls_read);
					}
				}

				sr.Close();
				sw.Close();
				fs.Close();
				ft.Close();
			}
			catch (Exception ex)
			{
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

		
			//복사한 파일을 인식시켜줘야 한다.
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\""+ls_connectFileName+"\";"
				+"Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

			try
			{
				this.oleDbConnection1.Open();
			}
			catch (Exception ex)
			{
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);

				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}

			System.Data.DataTable myDataTable = null;
			myDataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null, null, null, "TABLE"});

			//테이블명을 알아온다.
			try
			{
				ls_tableName = myDataTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex)
			{
				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}

			ls_sql = " select * from [" + ls_tableName + "] ";
			//쿼리(Query)에 대한 데이터베이스 명령을 실행하는 System.Data.OleDb.OleDbCommand 개체입니다.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			//dataset 생성하여 dataadapter로 fill 시킴.
			DataSet ds = new DataSet();
			using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, this.oleDbConnection1)) 
			{ 
				try
				{
					da.Fill(ds); 
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message); 
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					return false;
				}
			}

			//DataSet(Data Set)의 첫 번째 테이블을 가져옵니다.
			System.Data.DataTable dt = ds.Tables[0];

			//현재 날짜 년
			int li_year;
			//현재 비교할 날짜
			string ls_dateTemp;
			//현재 날짜 년/월/일
			string ls_dateTemp_yyyyMMdd;
			
			ls_dateTemp = "";
			li_year = DateTime.Now.Year;
			ls_dateTemp_yyyyMMdd = "";

			//오브젝트 파일이 열여있지 않도록 한다.
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
            
			//---------------------
			long li_data;
			int li_row;

			li_data = 0;
			li_row = 0;
			//---------------------


			//임시 날짜
			string ls_tempMemo;

			ls_tempMemo = "";
			
			//각각의 데이터 테이블에서 가지고 있는 DataRow들 void
			try
			{
				foreach(DataRow dr in dt.Rows) 
				{
					li_row = li_row + 1;
					///////////////////////////////////////
					if (li_row < 10) continue;
					// Rows where both amount columns read exactly "0" carry no transaction and are
					// skipped.
					if (dr[2].ToString().Trim() == "0" && dr[3].ToString().Trim() == "0") continue;

					////date, income, output, remain, memo

					ls_dateTemp = dr[0].ToString().Trim();
					ls_dateTemp = ls_dateTemp.Replace("-","").Trim();
					ls_dateTemp = ls_dateTemp.Replace("/","").Trim();
					ls_dateTemp = ls_dateTemp.Replace(".","").Trim();

					ls_tempMemo = ls_dateTemp;

					if (ls_dateTemp.IndexOf(" ") > 7)//연월일 시:분:초
					{
						ls_tempMemo = ls_dateTemp.Substring(0,8);
					}
					else if (ls_dateTemp.StartsWith("2"))//연월일 시:분:초
					{
						if (ls_dateTemp.Length < 8) continue;
						ls_tempMemo = ls_dateTemp.Substring(0,8);
					}
					else //연월일 시:분:초				/*yyyymmdd*/
					{
						if (ls_dateTemp.Length < 6) continue;
						ls_tempMemo = "20" + ls_dateTemp.Substring(0,6);
					}
					
					ial_date.Add(ls_tempMemo); 

					ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));

				    //서로 바귀어있다.
					ls_memo = dr[5].ToString();
					ial_memo.Add(ls_memo);

					// This export has no counterpart column, so a single space keeps ial_bankBy in
					// step with the other lists.
					ial_bankBy.Add(" ");
					li_data = 0;

					try
					{
						ls_income = dr[3].ToString().Replace(",","");
						ls_income = ls_income.Replace(" ","");
						ls_income = ls_income.Replace("원","");
						li_data = Convert.ToInt64(ls_income);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					
					// As in the older export, column 3 goes to ial_output and column 2 to
					// ial_income.
					ial_output.Add(li_data);

					li_data = 0;
					try
					{
						ls_output = dr[2].ToString().Replace(",","");
						ls_output = ls_output.Replace(" ","");
						ls_output = ls_output.Replace("원","");
						li_data = Convert.ToInt64(ls_output);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_income.Add(li_data);

					li_data = 0;
					try
					{
						ls_remain = dr[4].ToString().Replace(",","");
						ls_remain = ls_remain.Replace(" ","");
						ls_remain = ls_remain.Replace("원","");

						if (ls_remain.Trim() == "")
						{
							ls_remain = "0";
						}
						li_data = Convert.ToInt64(ls_remain);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_remain.Add(li_data);
				}
			}
			catch (Exception ex)
			{//알림장파일이 아닙니다.
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);
				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}

			return true;
		}
        /// <summary>
        /// 3.국민은행
        /// </summary>
        /// <returns></returns>
		private bool getFromCU()//국민은행
		{
			// 국민은행
			// 적요와 메모 순서가 바뀌어 있음.(혼동주의!)
			// 6 메모
			string ls_file = is_fileName;
			string ls_sql,ls_tableName,ls_date,ls_income,ls_output,ls_remain;
			string ls_memo,ls_bankBy;

			//파일을 엑셀파열로 저장을 한다.
			this.SaveAsExcelFile(ls_file);

			//복사한 파일을 인식시켜줘야 한다.
			//읽어드릴 파일명
			string ls_connectFileName = "tmpFile.htm";

			//저장 파일에 확장명을 넣어준다.
			ls_connectFileName = ls_file + ".xls";

			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
				+"Data Source=\""+ls_connectFileName+"\";"
				+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try
			{
				this.oleDbConnection1.Open();
			}
			catch (Exception ex)
			{
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);

				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}

			System.Data.DataTable myDataTable = null;
			myDataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null, null, null, "TABLE"});

			//테이블명을 알아온다.
			try
			{
				ls_tableName = myDataTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex)
			{
				ib_sendFile = true;
				this.oleDbConnection1.Close();

				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);

				return false;
			}

			ls_sql = " select * from [" + ls_tableName + "] ";
			//쿼리(Query)에 대한 데이터베이스 명령을 실행하는 System.Data.OleDb.OleDbCommand 개체입니다.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			//dataset 생성하여 dataadapter로 fill 시킴.
			DataSet ds = new DataSet();
			using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, this.oleDbConnection1)) 
			{ 
				try
				{
					da.Fill(ds); 
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message); 
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					System.IO.File.Delete(ls_connectFileName);
					return false;
				}
			}

			//DataSet(Data Set)의 첫 번째 테이블을 가져옵니다.
			System.Data.DataTable dt = ds.Tables[0];

			//현재 날짜 년
			int li_year;
			//현재 비교할 날짜
			string ls_dateTemp;
			//현재 날짜 년/월/일
			string ls_dateTemp_yyyyMMdd;
			
			ls_dateTemp = "";
			li_year = DateTime.Now.Year;
			ls_dateTemp_yyyyMMdd = "";

			//오브젝트 파일이 열여있지 않도록 한다.
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			//---------------------
			long li_data;
			int li_row;

			li_data = 0;
			li_row = 0;
			//---------------------

			//임시 날짜
			string ls_tempMemo;

			ls_tempMemo = "";
			//각각의 데이터 테이블에서 가지고 있는 DataRow들 void
			try
			{
				foreach(DataRow dr in dt.Rows) 
				{
					li_row = li_row + 1;
					///////////////////////////////////////
					/*7번째 부터*/
					if (li_row < 7) continue;
					ls_dateTemp = dr[0].ToString().Trim();
					if (ls_dateTemp == "") continue;
					ls_dateTemp = ls_dateTemp.Replace("-","").Trim();
					ls_dateTemp = ls_dateTemp.Replace("/","").Trim();
					ls_dateTemp = ls_dateTemp.Replace(".","").Trim();

					ls_tempMemo = ls_dateTemp;

					if (ls_dateTemp.IndexOf(" ") > 7)//연월일 시:분:초
					{
						ls_tempMemo = ls_dateTemp.Substring(0,8);
					}
					else if (ls_dateTemp.StartsWith("2"))//연월일 시:분:초
					{
						if (ls_dateTemp.Length < 8) continue;
						ls_tempMemo = ls_dateTemp.Substring(0,8);
					}
					else //연월일 시:분:초				/*yyyymmdd*/
					{
						if (ls_dateTemp.Length < 6) continue;
						ls_tempMemo = "20" + ls_dateTemp.Substring(0,6);
					}
					
					ial_date.Add(ls_tempMemo); 

					// The sort key is the date column with its time, so rows of one day keep their time order.
					ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));

					ls_memo = dr[6].ToString();
					ial_memo.Add(ls_memo);

					//적요/사용자명
					ial_bankBy.Add(dr[1].ToString());

					li_data = 0;

					try
					{
						ls_output = dr[2].ToString().Replace(",","");
						ls_output = ls_output.Replace(" ","");
						ls_output = ls_output.Replace("원","");
						// GetNumbersFromText is applied after removing commas, spaces and the won
						// sign, so only its result is converted.
						ls_output = GetNumbersFromText(ls_output);
						li_data = Convert.ToInt64(ls_output);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_output.Add(li_data);

					li_data = 0;
					try{
						ls_income = dr[3].ToString().Replace(",","");
						ls_income = ls_income.Replace(" ","");
						ls_income = ls_income.Replace("원","");
						ls_income = GetNumbersFromText(ls_income);
 						li_data = Convert.ToInt64(ls_income);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_income.Add(li_data);

					li_data = 0;
					try
					{
						ls_remain = dr[4].ToString().Replace(",","");
						ls_remain = ls_remain.Replace(" ","");
						ls_remain = ls_remain.Replace("원","");
						ls_remain = GetNumbersFromText(ls_remain);

						if (ls_remain.Trim() == "")
						{
							ls_remain = "0";
						}
						li_data = Convert.ToInt64(ls_remain);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_remain.Add(li_data);
				}
			}
			catch (Exception ex)
			{//알림장파일이 아닙니다.
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);

				ib_sendFile = true;
				this.oleDbConnection1.Close();
				System.IO.File.Delete(ls_connectFileName);

				return false;
			}

			//임시 파일을 지워준다.
			System.IO.File.Delete(ls_connectFileName);
			return true;
		}
        /// <summary>
        /// 4.제주은행
        /// </summary>
        /// <returns></returns>
		private bool getFromJeju()//제주은행
		{
			string ls_file = is_fileName;
			string ls_sql,ls_tableName,ls_date,ls_income,ls_output,ls_remain;
			string ls_memo,ls_bankBy;

			//==========================
			//메모
			//==========================
			ls_memo = "";

			ls_bankBy = " ";
			string ls_connectFileName = ls_file + ".xls";

			//원본 파일을 HTML 형식으로 읽는다.
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
				+"Data Source=\""+ls_file+"\";"
				+"Extended Properties=\"HTML Import;HDR=NO;IMEX=1;\"";

			try
			{
				this.oleDbConnection1.Open();
			}
			catch (Exception ex)
			{
				//엑셀 파일이 열려 있거나
				//엑셀이 열려 있거나
				//엑셀 파일이 읽을 수 없게 되어 있거나
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                
				ib_sendFile = true;
				this.oleDbConnection1.Close();

				return false;
			}

			System.Data.DataTable myDataTable = null;
			myDataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null, null, null, "TABLE"});

			//테이블명을 알아온다.
			try
			{
				// The second table in the schema list is used; a file exposing fewer than two
				// tables fails here and returns false.
				ls_tableName = myDataTable.Rows[1]["Table_Name"].ToString();
			}
			catch (Exception ex)
			{
				ib_sendFile = true;

				this.oleDbConnection1.Close();
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                
				return false;
			}

			ls_sql = " select *  from [" + ls_tableName + "] ";
			//쿼리(Query)에 대한 데이터베이스 명령을 실행하는 System.Data.OleDb.OleDbCommand 개체입니다.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			//dataset 생성하여 dataadapter로 fill 시킴.
			DataSet ds = new DataSet();
			using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, this.oleDbConnection1)) 
			{ 
				try{
					da.Fill(ds); 
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message); 
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					return false;
				}
			}

			//DataSet(Data Set)의 첫 번째 테이블을 가져옵니다.
			System.Data.DataTable dt = ds.Tables[0];

			//현재 날짜 년
			int li_year;
			//현재 비교할 날짜
			string ls_dateTemp;
			//현재 날짜 년/월/일
			string ls_dateTemp_yyyyMMdd;
			
			ls_dateTemp = "";
			li_year = DateTime.Now.Year;
			ls_dateTemp_yyyyMMdd = "";

			//오브젝트 파일이 열여있지 않도록 한다.
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();
            
			long li_data;

			li_data = 0;
			//각각의 데이터 테이블에서 가지고 있는 DataRow들 void
			try
			{
				foreach(DataRow dr in dt.Rows) 
				{
					// li_data is only used as a scratch amount in this method; it is reset to 0
					// before each amount.
					li_data = li_data + 1;
					///////////////////////////////////////
					if (dr[0].ToString().Replace(".","").Trim().Length < 8)  continue;

					////date, income, output, remain, memo
					
					ial_date.Add(dr[0].ToString().Replace(".","").Substring(0,8));
					ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
					

					ls_memo = dr[2].ToString();
					ial_memo.Add(ls_memo);

					// ls_bankBy is a single space for every row, since this export has no
					// counterpart column.
					ial_bankBy.Add(ls_bankBy);

					li_data = 0;

					try
					{
						ls_income = dr[4].ToString().Replace(",","").Replace(" ","");
						ls_income = ls_income.Substring(0,ls_income.Length);
						ls_income = ls_income.Replace(" ","");
						ls_income = ls_income.Replace("원","");

						li_data = Convert.ToInt64(ls_income);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					
					ial_income.Add(li_data);

					li_data = 0;
					try
					{
						ls_output = dr[3].ToString().Replace(",","").Replace(" ","");
						ls_output = ls_output.Substring(0,ls_output.Length);
						ls_output = ls_output.Replace(" ","");
						ls_output = ls_output.Replace("원","");
						if (ls_output.Trim() == "")
						{
							ls_output = "0";
						}

						// If the first pass gives "0", the cell is read again with commas, spaces
						// and the won sign removed; the result is the same text unless the cell
						// held other characters.
						if (ls_output == "0")
						{
							ls_output = dr[3].ToString().Replace(",","");
							ls_output = ls_output.Replace(" ","");
							ls_output = ls_output.Replace("원","");
							if (ls_output.Trim() == "")
							{
								ls_output = "0";
							}
						}

						li_data = Convert.ToInt64(ls_output);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_output.Add(li_data);

					li_data = 0;
					try
					{
						ls_remain = dr[5].ToString().Replace(",","").Replace(" ","");
						ls_remain = ls_remain.Substring(0,ls_remain.Length);

						if (ls_remain.Trim() == "")
						{
							ls_remain = "0";
						}
						// The balance keeps the won sign and any other text, so such a cell fails
						// to convert and is stored as 0.
						li_data = Convert.ToInt64(ls_remain);
					}
					catch (Exception ex)
					{
						string ssss = ex.Message;
						li_data = 0;
					}
					
					ial_remain.Add(li_data);
				}
			}
			catch (Exception ex)
			{//알림장파일이 아닙니다.
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				System.IO.File.Delete(ls_connectFileName);

				return false;
			}
			//임시 파일을 지워준다.
			System.IO.File.Delete(ls_connectFileName);


			return true;
		}
        /// <summary>
        /// 5.KFCC
        /// </summary>
        /// <returns></returns>
		private bool getFromKFCC()////////////////////////////////////////// KFCC은 내용이 특수해서 다 읽어 처리해야 한다.
		{
			string ls_file = is_fileName;
			string ls_sql,ls_tableName,ls_date,ls_income,ls_output,ls_remain;
			string ls_memo,ls_bankBy;

			string ls_connectFileName = ls_file + ".xls";
	
			//원본 파일을 엑셀로 읽는다.
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
				+"Data Source=\""+ls_file+"\";"
				+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try
			{
				this.oleDbConnection1.Open();
			}
			catch (Exception ex)
			{
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;"
					+"Data Source=\""+ls_file+"\";"
					+"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try
				{
					this.oleDbConnection1.Open();
				}
				catch (Exception e)
				{
					if (e.Message.IndexOf("12.0") > -1)
					{
						//엑셀 드라이버 버전 차이로 인한 오류입니다.
						//엑셀 드라이버를 설치하겠습니다.
						ib_sendFile = false;

						//oleDbConnection1.Open();를 하지 않았지만
						//마무리를 시켜줘야 다음번 파일 읽기에 오류가 발생하지 않습니다.
						this.oleDbConnection1.Close();

						//--------------------------------

						string ls_driver = System.Windows.Forms.Application.StartupPath + @"\AccessDatabaseEngine.exe";
						try
						{
							System.Diagnostics.Process.Start(ls_driver);
						}
						catch (Exception driverEx)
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

			System.Data.DataTable myDataTable = null;
			myDataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[]{null, null, null, "TABLE"});

			//테이블명을 알아온다.
			try
			{
				ls_tableName = myDataTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception ex)
			{
				ib_sendFile = true;

				this.oleDbConnection1.Close();
				System.IO.File.Delete(ls_connectFileName);

				return false;
			}

			ls_sql = " select *  from [" + ls_tableName + "] ";
			//쿼리(Query)에 대한 데이터베이스 명령을 실행하는 System.Data.OleDb.OleDbCommand 개체입니다.
			this.oleDbCommand1 = new OleDbCommand(ls_sql, this.oleDbConnection1);

			//dataset 생성하여 dataadapter로 fill 시킴.
			DataSet ds = new DataSet();
			using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, this.oleDbConnection1)) 
			{ 
				try
				{
					da.Fill(ds); 
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message); 
					ib_sendFile = true;
					this.oleDbConnection1.Close();
					System.IO.File.Delete(ls_connectFileName);
					return false;
				}
			}

			//DataSet(Data Set)의 첫 번째 테이블을 가져옵니다.
			System.Data.DataTable dt = ds.Tables[0];

			//현재 날짜 년
			int li_year;
			//현재 비교할 날짜
			string ls_dateTemp;
			//현재 날짜 년/월/일
			string ls_dateTemp_yyyyMMdd;
			
			ls_dateTemp = "";
			li_year = DateTime.Now.Year;
			ls_dateTemp_yyyyMMdd = "";

			//오브젝트 파일이 열여있지 않도록 한다.
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			//---------------------
			long li_data;

			li_data = 0;
			//---------------------

			//DataSet의 ColumnName이 동적으로 생성할 수 없음.
			//따라서, 지금 상태에서는
			//1번 테이블
			//						1: 첫 년도
			//						7: 현재잔액
			//						13:~
			//2번 이상 테이블
			//						2: 첫 년도
			//						9:~
			int li_count = 0;
			//현재잔액 형식의 알림장인지 나타내는 변수
			bool lb_read;
			lb_read = false;
			
			//각각의 데이터 테이블에서 가지고 있는 DataRow들 void
			try
			{
				foreach(DataRow dr in dt.Rows) 
				{
					///////////////////////////////////////
					li_count = li_count + 1;

					// The seventh row decides the layout: a "현재잔액" label there means the
					// current-balance format read in the first branch.
					if (li_count == 7)
					{
						if (dr[0].ToString()=="현재잔액")
						{//현재잔액
							lb_read=true;
						}
					}

					if (lb_read==true)
					{
						// In the current-balance format transactions start at row 13 and the date
						// sits in column 0.
						if (li_count < 13) continue;
						if (dr[0].ToString().Replace(".","").Trim().Length<8)  continue;
						////date, income, output, remain, memo
									
						//연월일 시:분:초
						ial_date.Add(dr[0].ToString().Replace(".","").Substring(0,8)); 
						//연월일 시:분:초
						ial_sort.Add(dr[0].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
						//메모(적요)
						ls_memo = dr[1].ToString();
						ial_memo.Add(ls_memo);

						//사용자공백 제거(적요)
						ial_bankBy.Add(dr[5].ToString().Trim());

						li_data = 0;

						try
						{
							ls_income = GetNumbersFromText(dr[3].ToString().Replace(",","").Replace(" ","").Replace("원",""));
							if (ls_income.Trim()=="")
							{
								ls_income ="0";
							}
							li_data = Convert.ToInt64(ls_income);
						}
						catch (Exception ex)
						{
							string ssss = ex.Message;
							li_data = 0;
						}

						ial_income.Add(li_data);

						li_data = 0;
						try
						{
							ls_output = GetNumbersFromText(dr[2].ToString().Replace(",","").Replace(" ","").Replace("원",""));
							if (ls_output.Trim()=="")
							{
								ls_output ="0";
							}
							li_data = Convert.ToInt64(ls_output);
						}
						catch (Exception ex)
						{
							string ssss = ex.Message;
							li_data = 0;
						}
					
						ial_output.Add(li_data);

						li_data = 0;
						try
						{
							ls_remain = GetNumbersFromText(dr[4].ToString().Replace(",","").Replace(" ","").Replace("원",""));
							if (ls_remain.Trim() == "")
							{
								ls_remain = "0";
							}
							li_data = Convert.ToInt64(ls_remain);
						}
						catch (Exception ex)
						{
							string ssss = ex.Message;
							li_data = 0;
						}
					
						ial_remain.Add(li_data);
					}
					else
					{//분류기법이 바뀜.
						// In the other layout transactions start at row 9, the date is in column 2
						// and must be exactly eight characters after removing dots, and the
						// amounts sit in columns 9, 12 and 15.
						if (li_count < 9) continue;
						if (dr[2].ToString().Replace(".","").Trim().Length!=8) continue;
						
						//연월일 시:분:초
						ial_date.Add(dr[2].ToString().Replace(".","").Substring(0,8));
						//연월일 시:분:초
						ial_sort.Add(dr[2].ToString().Replace("-","").Replace(".","").Replace("/","").Replace(":","").Replace(" ",""));
						//메모(적요)
						ls_memo = dr[6].ToString();
						ial_memo.Add(ls_memo);

						//사용자공백 제거(적요)
						ial_bankBy.Add(" ");

						li_data = 0;

						try
						{
							// extractOnlyNumber keeps digits only, so a minus sign or decimal
							// point is dropped, e.g. "-1234.5원" becomes "12345". An empty result
							// is not replaced by "0" here and is stored as 0 through the catch.
							ls_income = extractOnlyNumber(dr[12].ToString().Replace(",","").Replace(" ",""));
							ls_income = ls_income.Replace(" ","");
							li_data = Convert.ToInt64(ls_income);
						}
						catch (Exception ex)
						{
							string ssss = ex.Message;
							li_data = 0;
						}

						ial_income.Add(li_data);

						li_data = 0;
						try
						{
							ls_output = extractOnlyNumber(dr[9].ToString().Replace(",","").Replace(" ",""));
							ls_output = ls_output.Replace(" ","");
							if (ls_output.Trim() == "")
							{
								ls_output = "0";
							}
							li_data = Convert.ToInt64(ls_output);
						}
						catch (Exception ex)
						{
							string ssss = ex.Message;
							li_data = 0;
						}
					
						ial_output.Add(li_data);

						li_data = 0;
						try
						{
							ls_remain = extractOnlyNumber(dr[15].ToString().Replace(",","").Replace(" ",""));
							if (ls_remain.Trim() == "")
							{
								ls_remain = "0";
							}
							li_data = Convert.ToInt64(ls_remain);
						}
						catch (Exception ex)
						{
							string ssss = ex.Message;
							li_data = 0;
						}
					
						ial_remain.Add(li_data);
					}
				}
			}
			catch (Exception ex)
			{//알림장파일이 아닙니다.
				ib_sendFile = true;
				this.oleDbConnection1.Close();
				//임시 파일을 지워준다.
				System.IO.File.Delete(ls_connectFileName);

				return false;
			}
			System.IO.File.Delete(ls_connectFileName);
			return true;
		}
		/// <summary>
		/// 문자열에서 값만 가지고 온다.
		/// </summary>
		/// <param name="as_data"></param>
		/// <returns></returns>
		private string extractOnlyNumber(string as_data)
		{
			string ls_return;
			ls_return = "";
			for (int i=0;i<as_data.Length; i++)
			{
				if (as_data[i]>='0' &&  as_data[i]<='9')
				{
					ls_return = ls_return + as_data[i].ToString();
				}
			}
			return ls_return;
		}
        /// <summary>
		/// 6.조흥은행
        /// </summary>
        /// <returns></returns>
		private bool getFromJB()//조흥은행
		{
			string ls_file = is_fileName;
			//=========================================
			getFromJB_Company(ls_file);

			return true;
		}
		#endregion
	}
}
