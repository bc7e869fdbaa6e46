/*
 * Reads a bank statement file exported by one of many Korean banks and turns it into parallel
 * lists of transactions. getDataByExcel stores the path in is_fileName, picks a reader method by
 * the prefix of the bank name, lets checkOrder run over the gathered rows, and then packs a row
 * count and the lists into one ArrayList. Most readers open the file through the Jet OLE DB
 * provider, fall back to the ACE 12.0 provider, take the first table the driver reports and append
 * one entry per accepted row to every list. Failure paths set ib_sendFile, which callers read
 * through checkSendFile.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;

namespace BankStatementImport
{
	public partial class BankStatementImporter
	{

		/// <summary>
		/// Win32 lookup of a top-level window by class name and title; returns IntPtr.Zero when no
		/// window matches.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		/// <summary>
		/// Searches the children of hWnd1, starting after hWnd2, for a window matching class lpsz1
		/// and title lpsz2.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr FindWindowEx(IntPtr hWnd1, IntPtr hWnd2, string lpsz1, string lpsz2);

		[DllImport("user32.dll")]
		public static extern int FindWindowEx(int parent, int start, string class_name);

		/// <summary>
		/// Brings the window to the front; the returned bool reports whether Windows allowed it.
		/// </summary>
		[DllImport("USER32.DLL")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		#region Private                                       
		/// <summary>
		/// Path of the statement being imported. getDataByExcel sets it, and the reader methods
		/// take the path from here rather than from a parameter, so it must be assigned before any
		/// of them runs.
		/// </summary>
		private string is_fileName = "";
		private OleDbConnection oleDbConnection1;
		private OleDbCommand oleDbCommand1;
		/// <summary>
		/// Set by the reader failure paths: true after most read failures, and false after the
		/// driver installer has been launched. Callers read it through checkSendFile.
		/// </summary>
		private bool ib_sendFile;
		/// <summary>
		/// The seven lists below are parallel: each accepted statement row appends exactly one
		/// entry to every one of them, so index i in each list describes the same transaction.
		/// </summary>
		ArrayList ial_date;
		ArrayList ial_memo;
		ArrayList ial_income;
		ArrayList ial_output;
		ArrayList ial_remain;
		ArrayList ial_bankBy;
		/// <summary>
		/// Sort key per row: the date text with separators removed but the time part kept, for
		/// example "20120504130500". getDataByExcel does not include it in its result.
		/// </summary>
		ArrayList ial_sort;
		#endregion

		/// <summary>
		/// A new instance starts with empty lists and ib_sendFile false.
		/// </summary>
		public BankStatementImporter()
		{
			ial_date = new ArrayList();
			ial_memo = new ArrayList();
			ial_income = new ArrayList();
			ial_output = new ArrayList();
			ial_remain = new ArrayList();
			ial_bankBy = new ArrayList();
			ial_sort = new ArrayList();
			ib_sendFile = false;

			oleDbConnection1 = new OleDbConnection();
			oleDbCommand1 = new OleDbCommand();
		}

		public bool checkSendFile ()
		{ return ib_sendFile; }
        public static string getVersion()
        {
            return is_version;
        }


		/// <summary>
		/// Returns an ArrayList laid out as [rowCount, dates, memos, incomes, outputs, remains,
		/// bankBy], or null for an unknown bank name. The readers' return values are ignored, so a
		/// failed read still yields this list with whatever rows were gathered before the failure.
		/// </summary>
		public ArrayList getDataByExcel ( string as_bankName , string as_fileName )
		{
			is_fileName = as_fileName;

			// Matching is by prefix, so a name with extra text after the bank name still matches,
			// and the first branch whose prefix fits wins.
			if ( as_bankName.StartsWith("우리은행") )
			{
				getFromWoori();	
			}
			else if ( as_bankName.StartsWith("광주은행") )
			{
				getFromKJ();		
			}
			else if ( as_bankName.StartsWith("농협") )
			{
				getFromNH();		
			}
			else if ( as_bankName.StartsWith("국민") )
			{
				getFromKB();		
			}
			else if ( as_bankName.StartsWith("씨티은행") )
			{
				getFromCiti();		
			}
			else if ( as_bankName.StartsWith("신한은행") )
			{
				getFromSH();		
			}
            else if (as_bankName.StartsWith("외환은행"))
			{
				getFromKEB();		
			}
			else if ( as_bankName.StartsWith("경남은행") )
			{
				getFromKN();		
			}
			else if ( as_bankName.StartsWith("하나은행") )
			{
				getFromHana();		
			}
			else if ( as_bankName.StartsWith("기업은행") )
			{
				getFromIBK();		
			}
			else if ( as_bankName.StartsWith("대구은행") )
			{
				getFromDGB();		
			}
			else if ( as_bankName.StartsWith("제일은행") )
			{
				getFromSCFirst();
			}
			else if ( as_bankName.StartsWith("우체국") )
			{
				getFromEPost();		
			}
			else if ( as_bankName.StartsWith("신협") )
			{
				getFromCU();		
			}
			else if ( as_bankName.StartsWith("새마을금고") )
			{
				getFromKFCC();
			}
			else if ( as_bankName.StartsWith("전북은행") )
			{
				getFromJB();		
			}
			else if ( as_bankName.StartsWith("수협") )
			{
				getFromSuHyup();		
			}
			else if ( as_bankName.StartsWith("부산") )
			{
				getFromPusan();		
			}
			else if ( as_bankName.StartsWith("제주은행") )
			{
				getFromJeju();		
			}
			else 
			{
				// Unknown names end here with a message and null, and no list is touched, so
				// callers must check for null before unpacking.
				MessageBox.Show("고객센터 1500-0000 로 문의주십시오.", "알림");
				return null;
			}

			// Runs on the lists after reading and before they are packed, so anything it changes
			// shows up in the result.
			checkOrder();

			ArrayList lal = new ArrayList();
			int rowCount = ial_date.Count;
			// Element 0 is the count as a boxed int; elements 1 to 6 are the live field lists
			// themselves rather than copies.
			lal.Add(rowCount);
			lal.Add(ial_date);
			lal.Add(ial_memo);
			lal.Add(ial_income);
			lal.Add(ial_output);
			lal.Add(ial_remain);
			lal.Add(ial_bankBy);
			return lal;
		}

		public ArrayList getDataByOnline ( string as_bankName , string as_type , string as_from , string as_to )
		{
			ial_date.Add("20120504");
			ial_date.Add("20120504");
			ial_date.Add("20120503");
			ial_date.Add("20120502");
			ial_date.Add("20120501");
			ial_date.Add("20120501");

			// Same packing as getDataByExcel but without the bankBy list, so this result has six
			// elements instead of seven.
			ArrayList lal = new ArrayList();
			int rowCount = ial_date.Count;
			lal.Add(rowCount);
			lal.Add(ial_date);
			lal.Add(ial_memo);
			lal.Add(ial_income);
			lal.Add(ial_output);
			lal.Add(ial_remain);
			return lal;
		}

		/// <summary>
		/// 거래내역 파일의 텍스트 인코딩: 시스템 ANSI 코드 페이지, 그 코드 페이지로 읽을 수 없는 파일은
		/// 은행이 내려주는 한글 윈도우의 949.
		/// </summary>
		private static Encoding statementEncoding(string as_file)
		{
			// Encoding.Default is read-only, so it has to be cloned before its DecoderFallback can
			// be changed.
			Encoding lenc_strict = (Encoding)Encoding.Default.Clone();
			// With the exception fallback, any byte sequence that is invalid in the code page
			// throws instead of being turned into replacement characters.
			lenc_strict.DecoderFallback = DecoderFallback.ExceptionFallback;
			// The whole file is decoded once here only as a test; the caller then reads it again
			// with the encoding this returns.
			try { lenc_strict.GetString(File.ReadAllBytes(as_file)); return Encoding.Default; }
			catch (DecoderFallbackException) { return Encoding.GetEncoding(949); }
		}

		/// <summary>
		/// Woori exports come in two layouts. The file is scanned as plain text in the system ANSI
		/// code page (949 when it is not valid in it). If the header text "찾으신금액" appears, it is
		/// the person (HTML) layout; otherwise the company spreadsheet is read.
		/// </summary>
		private bool getFromWoori()
		{
			string ls_file = is_fileName;
			bool gubun = false;

			try
			{
				// This pass only decides the layout; the chosen reader opens the file again.
				FileStream lfs_open = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
				StreamReader lsr_receive = new StreamReader(lfs_open, statementEncoding(ls_file));
				lsr_receive.BaseStream.Seek(0, SeekOrigin.Begin);

				// The scan stops at the first line containing the marker. If no line has it, the
				// whole file is read and gubun stays false.
				while(lsr_receive.Peek() > -1)
				{
					string ls_temp = lsr_receive.ReadLine();
				
					if(ls_temp.IndexOf("찾으신금액") > -1)
					{
						gubun = true;
						break;
					}
				}
				lsr_receive.Close();
				lfs_open.Close();
			}
			catch(Exception )
			{
				// Any failure while scanning, not only a lock held by another program, shows this
				// message and returns false before either reader runs.
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림");
				return false;
			}

			// The readers' results are dropped here, so this method returns true even when the
			// chosen reader fails.
			if(gubun)
				getFromWoori_Person(ls_file);
			else
				getFromWoori_Company(ls_file);

			return true;
		}



		/// <summary>
		/// Reads the first sheet of an Excel file through OLE DB, where columns 1 to 6 hold date,
		/// bankBy, memo, output, income and remain. Each failure path closes the connection, sets
		/// ib_sendFile and returns false.
		/// </summary>
		private bool getFromWoori_Company(string as_file)
		{
			string ls_file = as_file;
			string sqlstring = "";
			string ls_table = "";
			long li_temp = 0;
			string ls_temp = "";

			// A relative path, resolved against the current working directory; it is deleted on
			// most exit paths.
			string filepath = "tmpFile.htm";

			// HDR=YES makes the driver take the first sheet row as column names, so that row never
			// appears in Rows. IMEX=1 reads mixed-type columns as text.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
				"Data Source=\"" + ls_file + "\";" +
                "Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try 
			{
				oleDbConnection1.Open();
			}
			catch ( Exception lee_message )
			{
				// Second attempt with the ACE 12.0 provider. The first error is still shown to the
				// user before this attempt is made.
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +
					"Data Source=\"" + ls_file + "\";" +
					"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				MessageBox.Show(lee_message.Message,"엑셀 드라이버 설치에 문제가 있습니다.(3)");
				try 
				{
					oleDbConnection1.Open();
				}
				catch ( Exception lee_message2 )
				{
					// When the second error mentions 12.0, the installer is started, ib_sendFile
					// is cleared, and the user is told to import again after the update finishes.
					if ( lee_message2.Message.IndexOf("12.0") > -1 )
					{
						ib_sendFile = false;
						oleDbConnection1.Close();
						// The installer is expected next to the executable. If starting it fails,
						// the temp file is deleted and the message below is still shown.
						string ps = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try
						{
							Process.Start(ps);
						}
						catch( Exception lee_message3 )
						{
							File.Delete(filepath);
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.",
							"엑셀 업데이트" , MessageBoxButtons.OK , MessageBoxIcon.Warning );
					}
					else
					{
						// 엑셀 드라이버 설치가 안되었을때 경고문
						MessageBox.Show(lee_message.Message , "엑셀 드라이버 설치에 문제가 있습니다.(4)" );
						File.Delete(filepath);
						ib_sendFile = true;
					}
					return false;
				}
			} // 첫 시도가 실패하였을 때

			// Only the first table the driver reports is read. An empty schema makes Rows[0]
			// throw, which is handled below.
			DataTable dataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"});

			try
			{
				ls_table = dataTable.Rows[0]["Table_Name"].ToString();
			}
			catch ( Exception lee_message )
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				File.Delete(filepath);
				return false;
			}

			// The table name comes from the driver and is bracketed, because Excel sheet names end
			// in $ and may contain spaces.
			sqlstring = " select * from [" + ls_table + "] ";

			OleDbCommand cmd = new OleDbCommand(sqlstring, oleDbConnection1);
			oleDbCommand1 = cmd;
			DataSet ds = new DataSet ();
			// The connection is already open, so the adapter leaves it open after Fill; it is
			// closed further down.
			using (OleDbDataAdapter dr = new OleDbDataAdapter(sqlstring, oleDbConnection1))
			{
				try
				{
					dr.Fill(ds);
				}
				catch ( Exception lee_message )
				{
					MessageBox.Show(lee_message.Message);
					ib_sendFile = true;
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					File.Delete(filepath);
					return false;
				}
			}

			DataTable lds_table = ds.Tables[0];

			DateTime today = System.DateTime.Now;			
			int year = today.Year;			

			// The connection is closed once the rows are in the DataSet, and the loop below works
			// only on the in-memory table.
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();


			// 읽어들인 엑셀 데이타 테이블의 내용을 차례차례 리스트에 저장
			int li_count = 0;
			try { 
				foreach ( DataRow dr in lds_table.Rows )
				{
					li_count++;
					// li_count counts data rows after the header, so the first three rows are
					// skipped, as is any row whose column 0 is blank.
					if(li_count >= 4 && dr[0].ToString().Trim() != "")
					{
						// Separators, brackets and spaces are stripped and the first 8 characters
						// are kept. For example, "yyyy-MM-dd (HH:mm)" becomes yyyyMMdd. A row whose
						// value is shorter than 8 characters is skipped.
						if (dr[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace("(","").Replace(")","").Replace(" ","").Length < 8) continue;
						ial_date.Add(dr[1].ToString().Replace("-","").Replace(".","").Replace("/","").Replace("(","").Replace(")","").Replace(" ","").Substring(0,8));
                        // Unlike the date, the sort key keeps everything after the date, and
                        // colons are not removed here, so "2012-05-04 (13:05)" gives
                        // "2012050413:05".
                        ial_sort.Add(dr[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace("(", "").Replace(")", "").Replace(" ", ""));
						ls_temp = dr[3].ToString();
						ial_memo.Add(ls_temp);
						// Column 3 goes to the memo list and column 2 to the bankBy list.
						ial_bankBy.Add(dr[2].ToString());

						li_temp = 0;
						try 
						{
							// Commas, spaces and "원" are removed before converting, so
							// "1,234,500원" becomes 1234500. Blank text or non-numeric text
							// yields 0 instead of failing the row.
							li_temp = System.Convert.ToInt64( dr[4].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception )
						{ li_temp = 0; }
						// Column 4 feeds the output list and column 5 the income list. Each amount
						// falls back to 0, so every list still gets an entry and the lists stay
						// aligned.
						ial_output.Add (li_temp);

						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[5].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception )
						{ li_temp = 0; }
						ial_income.Add (li_temp);

						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[6].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception )
						{ li_temp = 0; }
						ial_remain.Add(li_temp);
					}
				} //DataTable 이 엑셀의 한 행씩 읽어 들이기 끝
			}
			catch ( Exception )
			{ 
				// Any error in the loop, such as a sheet with fewer than seven columns, ends the
				// import with false, and rows already appended stay in the lists.
				File.Delete(filepath);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			File.Delete(filepath);
			return true;
		}



		/// <summary>
		/// Variant of getFromWoori_Company for a layout whose data starts on the second row and
		/// whose header rows may repeat. No bankBy column is read, so each row gets a single space
		/// there.
		/// </summary>
		private bool getFromWoori_CompanyQuick(string as_file)
		{
			string ls_file = as_file;
			string sqlstring = "";
			string ls_table = "";
			long li_temp = 0;
			string ls_temp = "";

			string filepath = "tmpFile.htm";

			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
				"Data Source=\"" + ls_file + "\";" +
				"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try 
			{
				oleDbConnection1.Open();
			}
			catch ( Exception )
			{
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +
					"Data Source=\"" + ls_file + "\";" +
					"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
				try 
				{
					oleDbConnection1.Open();
				}
				catch ( Exception lee_message2 )
				{
					if ( lee_message2.Message.IndexOf("12.0") > -1 )
					{
						ib_sendFile = false;
						oleDbConnection1.Close();

						string ps = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try
						{
							Process.Start(ps);
						}
						catch( Exception )
						{
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.",
							"엑셀 업데이트" , MessageBoxButtons.OK , MessageBoxIcon.Warning );
					}
					else
					{
						// 엑셀 드라이버 설치가 안되었을때 경고문
						ib_sendFile = true;
					}
					return false;
				}
			} // 첫 시도가 실패하였을 때

			DataTable dataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"});

			try
			{
				ls_table = dataTable.Rows[0]["Table_Name"].ToString();
			}
			catch ( Exception )
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}

			sqlstring = " select * from [" + ls_table + "] ";

			OleDbCommand cmd = new OleDbCommand(sqlstring, oleDbConnection1);
			oleDbCommand1 = cmd;
			DataSet ds = new DataSet ();
			using (OleDbDataAdapter dr = new OleDbDataAdapter(sqlstring, oleDbConnection1))
			{
				try
				{
					dr.Fill(ds);
				}
				catch ( Exception lee_message )
				{
					MessageBox.Show(lee_message.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
				}
			}

			DataTable lds_table = ds.Tables[0];

			DateTime today = System.DateTime.Now;			
			int year = today.Year;			

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();


			// 읽어들인 엑셀 데이타 테이블의 내용을 차례차례 리스트에 저장
			int li_count = 0;
			try { 
				foreach ( DataRow dr in lds_table.Rows )
				{
					li_count++;
					// Skips the first data row, rows with a blank column 0 or 1, and any row whose
					// column 1 is the header label 거래일시, so repeated header lines are not read as
					// transactions.
					if(li_count >= 2 && dr[0].ToString().Trim() != "" && dr[1].ToString().Trim() != "" && dr[1].ToString().Trim() != "거래일시")
					{
						// Only dashes, dots and slashes are removed here, so "2012.05.04 13:05:00"
						// becomes "20120504 13:05:00" and its first 8 characters are "20120504".
						if (dr[1].ToString().Replace("-","").Replace(".","").Replace("/","").Length < 8) continue;
						ial_date.Add(dr[1].ToString().Replace("-","").Replace(".","").Replace("/","").Substring(0,8));
                        // The sort key also drops colons and spaces, giving "20120504130500" for
                        // the same example.
                        ial_sort.Add(dr[1].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_temp = dr[3].ToString();
						ial_memo.Add(ls_temp);
						// A single space keeps the bankBy list the same length as the others.
						ial_bankBy.Add(" ");

						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[4].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception lee_message  )
						{ li_temp = 0; }
						ial_output.Add (li_temp);

						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[5].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception lee_message  )
						{ li_temp = 0; }
						ial_income.Add (li_temp);

						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[6].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception lee_message  )
						{ li_temp = 0; }
						ial_remain.Add(li_temp);
					}
				} //DataTable 이 엑셀의 한 행씩 읽어 들이기 끝
			}
			catch ( Exception ee )
			{
				File.Delete(filepath);
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}
			return true;
		}


		/// <summary>
		/// Reads the HTML layout. The part of the file from the table marker onward is copied to
		/// tmpFile.htm, and that copy is read with the Jet HTML Import filter. Columns 0 to 5 hold
		/// date, bankBy, memo, output, income and remain.
		/// </summary>
		private bool getFromWoori_Person(string as_file)
		{
			string ls_file = as_file;
			string sqlstring = "";
			string ls_table = "";
			long li_temp = 0;
			string ls_temp = "";
			string filepath = "tmpFile.htm";
			string ls_line = "";
			bool isReadable = false;
			isReadable = false;

			// 엑셀파일을 읽어 <table border=1> 이 시작되는 부분부터 다른 파일에 복사해 저장한다.
			try 
			{
				// Any leftover temp file is removed first, because OpenOrCreate does not truncate,
				// and older content past the end of the new text would otherwise remain.
				File.Delete(filepath);

				FileStream lfs_open = new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream lfs_write = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Write);
				StreamReader lsr_receive = new StreamReader(lfs_open, statementEncoding(ls_file));
				// The text decoded from the source is written out as UTF-16 with a byte order mark
				// for the HTML filter to read.
				StreamWriter lsw_receive = new StreamWriter(lfs_write, Encoding.Unicode);
				lsr_receive.BaseStream.Seek(0, SeekOrigin.Begin);
				lsw_receive.BaseStream.Seek(0, SeekOrigin.Begin);

				while(lsr_receive.Peek() > -1)
				{
					ls_line = lsr_receive.ReadLine();
				
					// Once the marker line is seen, isReadable stays true, so that line and every
					// line after it are copied and everything before it is dropped.
					if(ls_line.IndexOf("<table border=1>") > -1)
					{
						isReadable = true;
					}
					if(isReadable == true)
					{
						lsw_receive.WriteLine(ls_line);
					}
				}
				lsr_receive.Close();
				lsw_receive.Close();
				lfs_open.Close();
				lfs_write.Close();
			}
			catch(Exception )
			{
				File.Delete(filepath);

				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림" ,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}


			// 읽어들인 엑셀파일을 읽는다.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
				"Data Source=\"" + filepath + "\";" +
				"Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";

			// Only the Jet provider is tried for the HTML copy, with no ACE fallback; a failure
			// sets ib_sendFile and returns false.
			try 
			{
				oleDbConnection1.Open();
			}
			catch (Exception )
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}

			DataTable dataTable = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"});

			// 읽어들인 파일에서 테이블 이름을 얻는다.
			try
			{
				ls_table = dataTable.Rows[0]["Table_Name"].ToString();
			}
			catch (Exception )
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				return false;
			}

			sqlstring = " select * from [" + ls_table + "] ";	

			OleDbCommand cmd = new OleDbCommand(sqlstring, oleDbConnection1);
			oleDbCommand1 = cmd;
			DataSet ds = new DataSet ();
			using (OleDbDataAdapter dr = new OleDbDataAdapter(sqlstring, oleDbConnection1))
			{
				try
				{
					dr.Fill(ds);
				}
				catch ( Exception lee_message )
				{
					MessageBox.Show(lee_message.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					return false;
				}
			}

			DataTable lds_table = ds.Tables[0];

			DateTime today = System.DateTime.Now;	// 올해                                                                                                                         
			int year = today.Year;			                 

			ls_line = "";
			

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();


			// 읽어들인 엑셀 데이타 테이블의 내용을 차례차례 리스트에 저장
			int li_count = 0;
			string ls_date = "";
			try { 
				foreach ( DataRow dr in lds_table.Rows )
				{
					li_count++;
					// No rows are skipped by count here. Apart from the header that HDR=YES
					// consumes, only rows with a blank column 0 are left out.
					if(dr[0].ToString().Trim() != "")
					{
						ls_date = dr[0].ToString().Replace("-","").Replace(".","").Replace("/","");
						// Unlike the other readers, a date shorter than 8 characters is kept as it
						// is rather than skipped, so "2012.5.4" becomes "201254".
						if(ls_date.Length > 8)
						{
							ls_date = ls_date.Substring(0, 8);
						}
						ial_date.Add(ls_date);
                        ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_temp = dr[2].ToString();
						ial_memo.Add(ls_temp);
						ial_bankBy.Add(dr[1].ToString());

						// li_temp is reset before each parse, so a failed conversion leaves 0; the
						// catch only reads the message.
						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[3].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception ee)
						{ 
							ee.Message.ToString();
						}
						ial_output.Add (li_temp);

						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[4].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception ee)
						{
							ee.Message.ToString();
						}
						ial_income.Add (li_temp);

						li_temp = 0;
						try 
						{
							li_temp = System.Convert.ToInt64( dr[5].ToString().Replace("," , "").Replace(" " , "" ).Replace("원", ""));
						}
						catch ( Exception ee )
						{ 
							ee.Message.ToString();
						}
						ial_remain.Add(li_temp);
					}
				} //DataTable 이 엑셀의 한 행씩 읽어 들이기 끝
			}
			catch ( Exception )
			{
				File.Delete(filepath);
				ib_sendFile = true;
				oleDbConnection1.Close();				
				return false;
			}

			// The temp copy is removed after a successful read, just as after a failed row loop.
			File.Delete(filepath);
			return true;
		}


		/* 우리은행 여기까지 */

		private bool getFromKJ() // 광주은행
		{
			// Reads the first sheet of is_fileName through Jet and then ACE, the same way
			// getFromWoori_Company does, taking rows from the sixth data row onward. Column 0 is
			// the date, 1 the memo, 4 output, 5 income and 6 remain.
			string as_file = is_fileName;
			string ls_file = as_file;
			string sqlstring = "";
			string ls_table = "";
			string ls_temp = "";
			string ls_out = "";
			long li_temp = 0;
			string ls_tempFile = as_file + ".xls";

			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
				"Data Source=\"" + ls_file + "\";" +
				"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

			try 
			{
				oleDbConnection1.Open ();
			}
			catch ( Exception )
			{
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" +
					"Data Source=\"" + ls_file + "\";" +
					"Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";

				try 
				{
					oleDbConnection1.Open ();
				}
				catch ( Exception lee_message2 )
				{
					if ( lee_message2.Message.IndexOf("12.0") > -1 )
					{
						ib_sendFile = false;
						oleDbConnection1.Close();
						string ps = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try
						{
							Process.Start(ps);
						}
						catch( Exception lee_message3 )
						{
						}
						MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.",
							"엑셀 업데이트" , MessageBoxButtons.OK , MessageBoxIcon.Warning );
					}
					else
					{
						// 엑셀 드라이버 설치가 안되었을때 경고문
						ib_sendFile = true;
					}
					return false;
				}
			} // 첫 시도가 실패하였을 때

			DataTable dataTable = oleDbConnection1.GetOleDbSchemaTable(
				OleDbSchemaGuid.Tables, new object[]{null, null, null,"TABLE"});

			// 읽어들인 파일에서 테이블 이름을 얻는다.
			try
			{
				ls_table = dataTable.Rows[0]["Table_Name"].ToString();
			}
			catch ( Exception lee_message )
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				File.Delete(ls_tempFile);
				return false;
			}			

			sqlstring = " select * from [" + ls_table + "] ";

			OleDbCommand cmd = new OleDbCommand(sqlstring, oleDbConnection1);
			oleDbCommand1 = cmd;
			DataSet ds = new DataSet ();
			using (OleDbDataAdapter dr = new OleDbDataAdapter(sqlstring, oleDbConnection1))
			{
				try
				{
					dr.Fill(ds);
				}
				catch ( Exception lee_message )
				{
					MessageBox.Show(lee_message.Message);
					ib_sendFile = true;
					oleDbConnection1.Close();
					File.Delete(ls_tempFile);
					return false;
				}
			}

			DataTable lds_table = ds.Tables[0];

			DateTime today = System.DateTime.Now;			
			int year = today.Year;			

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();


			// 읽어들인 엑셀 데이타 테이블의 내용을 차례차례 리스트에 저장
			int li_count = 0;
			string ls_date = "";
			int li_start = 0;
			int li_startAdd = 0;
			try { 
				// li_start is a 1-based count of data rows, so the first five rows after the
				// header are skipped. li_startAdd stays 0, so bankBy is always a single space
				// here.
				li_start = 6;
				li_startAdd = 0;

				foreach ( DataRow dr in lds_table.Rows )
				{
					li_count++;
					// A row counts only when it has a date in column 0 and a non-blank column 3.
					if(li_count >= li_start && dr[0].ToString().Trim() != "" 
						&& dr[3].ToString().Trim() != "" ) 
					{
						ls_date = dr[0].ToString().Replace("/","").Replace("-","").Replace(".","");
						// A date shorter than 8 characters after removing separators skips the
						// row, and a longer one is cut, so "2012/05/04 10:11" gives "20120504".
						if (ls_date.Length < 8) continue;
						ls_date = ls_date.Substring(0, 8);
						ial_date.Add(ls_date);
                        ial_sort.Add(dr[0].ToString().Replace("-", "").Replace(".", "").Replace("/", "").Replace(":", "").Replace(" ", ""));
						ls_temp = dr[1].ToString();
						ial_memo.Add(ls_temp);
						if (li_startAdd == 1)
							ial_bankBy.Add(dr[2].ToString());
						else
							ial_bankBy.Add(" ");

						li_temp = 0;
						try 
						{
							if(li_startAdd == 1)
								ls_out = dr[4].ToString().Replace("," , "");
							else
								ls_out = dr[4].ToString().Replace("," , "");

							ls_out = ls_out.Replace(" " , "" );
							ls_out = ls_out.Replace("원", "");
							li_temp = System.Convert.ToInt64(ls_out);
						}
						catch ( Exception lee_message )
						{
							lee_message.Message.ToString();
							li_temp = 0; }
						ial_output.Add (li_temp);

						li_temp = 0;
						try 
						{
							if(li_startAdd == 1)
								ls_out = dr[5].ToString().Replace("," , "");
							else
								ls_out = dr[5].ToString().Replace("," , "");

							ls_out = ls_out.Replace(" " , "" );
							ls_out = ls_out.Replace("원", "");
							li_temp = System.Convert.ToInt64(ls_out);
						}
						catch ( Exception lee_message )
						{ 
							lee_message.Message.ToString();
							li_temp = 0; }
						ial_income.Add (li_temp);

						li_temp = 0;
						try 
						{
							if(li_startAdd == 1)
								ls_out = dr[6].ToString().Replace("," , "");
							else
								ls_out = dr[6].ToString().Replace("," , "");

							ls_out = ls_out.Replace(" " , "" );
							ls_out = ls_out.Replace("원", "");
							// A blank balance is mapped to "0" before conversion, which is the
							// same value the catch would give.
							if(ls_out.Trim() == "") 
								ls_out = "0";

							li_temp = System.Convert.ToInt64(ls_out);
						}
						catch ( Exception lee_message )
						{
							lee_message.Message.ToString();
							li_temp = 0;
						}
						ial_remain.Add(li_temp);
					}
				} //DataTable 이 엑셀의 한 행씩 읽어 들이기 끝
			}
			catch ( Exception )
			{
				ib_sendFile = true;
				oleDbConnection1.Close();
				File.Delete(ls_tempFile);
				return false;
			}

			File.Delete(ls_tempFile);
			return true;
		}
		/// <summary>
		/// Passes is_fileName to getFromNH_Person and returns true whatever that call yields.
		/// </summary>
		private bool getFromNH() // 농협
		{
			string as_file = is_fileName;
			getFromNH_Person(as_file);
			return true;
		}

		/// <summary>
		/// Keeps only the digits and '-' characters, in their original order, so "-1,234원" gives
		/// "-1234". An input with none of them gives an empty string, and a null input throws on
		/// Length.
		/// </summary>
		private string GetNumbersFromText(string as_data)
		{
			string result = "";
			for (int i = 0 ; i < as_data.Length ; i ++)
			{
				if(as_data[i] == '-' || ( as_data[i] >= '0' && as_data[i] <= '9' ) )
					result += as_data[i].ToString();
			}

			return result;
		}
		
	}

}
