/*
 * Imports spreadsheet rows into the accounting ledger. Each row becomes an AccountDataTable entry
 * plus a BankNoteTable entry, and the two are linked to each other, always under the linked bank
 * account chosen in comboBoxBankNick. There are three routes. A generic sheet has its columns
 * mapped by the user through the combo boxes (buttonReadExcel_Click, then
 * buttonSaveNormalExcel_Click, which runs CheckValidSelection before SaveNormalExcelInDB). A
 * fixed-layout sheet is read by GetFromW4CType1. A bank statement is parsed by
 * BankStatementImporter into the ial_ lists and saved by SaveBankExcelInDB. LoadBaseSetting runs
 * on every activation and refills both the code lists that turn cell text into codes and the
 * hidden combo boxes holding each linked account's fallback values. On load, checkYtgbVersion
 * compares a local version line with one read from a server and replaces the statement import
 * module when they differ.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Data;

using System.Data.OleDb;
using System.IO;
using System.Threading;
using System.Collections;

namespace nordelor
{
	/// <summary>
	/// State passes between handlers through fields and controls rather than parameters.
	/// openFileDialog1.FileName carries the generic sheet's path from buttonReadExcel_Click into
	/// CheckValidSelection and SaveNormalExcelInDB. The selected index of comboBoxBankNick picks
	/// the row read from the four hidden bank combo boxes by every save route.
	/// </summary>
	public class FormUploadExcel : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container; Dispose releases it when the form is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.ComboBox comboBoxYear;
		private System.Windows.Forms.Label labelYear;
		private System.Windows.Forms.Button buttonSaveOtherCompanyExcel;
		private System.Windows.Forms.ComboBox comboBoxOtherCompany;
		private System.Windows.Forms.Button buttonSaveNormalExcel;
		private System.Windows.Forms.Button buttonReadExcel;
		private System.Windows.Forms.Label labelExcelCount1;
		private System.Windows.Forms.ComboBox comboBoxCode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxOutput;
		private System.Windows.Forms.ComboBox comboBoxIncome;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxMemo;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxDate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panelNormalExcel;
		private System.Windows.Forms.Panel panelOtherCompanyExcel;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Panel panelSaveNormalExcelStep2;
		private System.Windows.Forms.ComboBox comboBoxClient;
		private System.Windows.Forms.ComboBox comboBoxBCode;
		private System.Windows.Forms.ComboBox comboBoxMoneyFrom;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxOpCode;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Codes of accounts whose acc_io is "i" for the selected year. arrayAiCodeText holds their
		/// names with spaces removed, and index i of the two lists always describes the same
		/// account because LoadBaseSetting adds to both in one step.
		/// </summary>
		private ArrayList arrayAiCode = new ArrayList();
		private ArrayList arrayAiCodeText = new ArrayList();
		/// <summary>
		/// Codes and space-stripped names of every other account row of the selected year, kept
		/// index-aligned the same way as the income lists.
		/// </summary>
		private ArrayList arrayAoCode = new ArrayList();
		private ArrayList arrayAoCodeText = new ArrayList();

		/// <summary>
		/// Business codes and space-stripped names from the BusinessName table, in b_code order,
		/// matched by substring when a sheet supplies a business name.
		/// </summary>
		private ArrayList arrayBCode = new ArrayList();
		private ArrayList arrayBCodeText = new ArrayList();
		/// <summary>
		/// Fund-source codes and space-stripped titles from the MoneyFromTable, matched by
		/// substring in the generic and fixed-layout routes.
		/// </summary>
		private ArrayList arrayMCode = new ArrayList();
		private ArrayList arrayMCodeText = new ArrayList();
	
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button buttonOtherCompanyExcel2;
		private System.Windows.Forms.Button buttonNormalExcel2;
		private System.Windows.Forms.Button buttonBankExcel2;
		private System.Windows.Forms.Panel panelBankExcel;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox comboBoxBank;
		private System.Windows.Forms.Button buttonSaveBankExcel;
		private System.Windows.Forms.ComboBox comboBoxBankNick;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox comboBoxBankAccount;
		private System.Windows.Forms.ComboBox comboBoxBankNickBank;
		/// <summary>
		/// Bank name taken from comboBoxBank and handed to the statement importer so it can apply
		/// that bank's sheet layout.
		/// </summary>
		private string is_bankName			= "";
		/// <summary>
		/// These lists are replaced by the importer's own lists in buttonSaveBankExcel_Click, and
		/// position li_row in each of them describes the same statement row.
		/// </summary>
		private ArrayList ial_date			= new ArrayList();
		private ArrayList ial_memo			= new ArrayList();
		private ArrayList ial_income		= new ArrayList();
		private ArrayList ial_output		= new ArrayList();
		private ArrayList ial_remain		= new ArrayList();
		private ArrayList ial_bankBy		= new ArrayList();
		private ComboBox comboBoxBankMoneyFrom;
		private ComboBox comboBoxBankBCode;
		private Label label16;
		private Label label14;
		/// <summary>
		/// Row count reported by the importer as element 0 of its result. SaveBankExcelInDB loops
		/// up to this value, so it must not exceed the length of the ial_ lists.
		/// </summary>
		private int li_bankExcelCount		= 0;

		public FormUploadExcel()
		{
			//
			// Windows 폼 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Index 0 is the "choose a bank" placeholder, which buttonSaveBankExcel_Click refuses,
			// so the user has to pick a bank or select a linked account that implies one.
			comboBoxBank.SelectedIndex				= 0;
			// The year list starts at its first listed year with index 0, so the current year
			// minus that base gives its index. If the current year is beyond the listed range,
			// setting SelectedIndex throws.
			comboBoxYear.SelectedIndex				= DateTime.Now.Year - 2024;

		}

		/// <summary>
		/// Every panel and save button first requires a real linked account (index 1 or more),
		/// because all save routes read the account number, business code and fund source of that
		/// account from the hidden combo boxes at the same index.
		/// </summary>
		private void buttonNormalExcel_Click(object sender, System.EventArgs e)
		{
			if(comboBoxBankNick.SelectedIndex < 1)
			{
				MessageBox.Show("연동 계좌를 우선 선택해주십시오.");
				return;
			}

			panelBankExcel.Visible					= false;
			// Hidden panels are undocked so that only the panel being shown takes part in docking.
			panelBankExcel.Dock						= DockStyle.None;

			panelOtherCompanyExcel.Visible			= false;
			panelOtherCompanyExcel.Dock				= DockStyle.None;

			panelNormalExcel.Visible				= true;
			// Docking is laid out by z-order, so bringing the panel to the front before setting
			// Fill makes it take the space left below the top-docked panelTop.
			panelNormalExcel.BringToFront();
			panelNormalExcel.Dock					= DockStyle.Fill;

		}

		/// <summary>
		/// Shows the fixed-layout panel, using the same linked-account check and docking order as
		/// buttonNormalExcel_Click.
		/// </summary>
		private void buttonOtherCompanyExcel_Click(object sender, System.EventArgs e)
		{
			if(comboBoxBankNick.SelectedIndex < 1)
			{
				MessageBox.Show("연동 계좌를 우선 선택해주십시오.");
				return;
			}
			panelNormalExcel.Visible				= false;
			panelNormalExcel.Dock					= DockStyle.None;

			panelBankExcel.Visible					= false;
			panelBankExcel.Dock						= DockStyle.None;

			panelOtherCompanyExcel.Visible			= true;
			panelOtherCompanyExcel.BringToFront();
			panelOtherCompanyExcel.Dock				= DockStyle.Fill;

		}		

		/// <summary>
		/// Opens the generic sheet and fills the nine mapping combo boxes with the titles from its
		/// first row, then shows how many data rows follow. Nothing is saved here; the user maps
		/// columns and then presses the save button.
		/// </summary>
		private void buttonReadExcel_Click(object sender, System.EventArgs e)
		{
			if(comboBoxBankNick.SelectedIndex < 1)
			{
				MessageBox.Show("연동 계좌를 우선 선택해주십시오.");
				return;
			}

			if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			string					ls_FileName					= openFileDialog1.FileName;
			int						li_excelCount				= 0;

			// A cancelled or empty choice leaves the combo boxes and the count label unchanged.
			if(ls_FileName.Trim()	== "")
			{
				return;
			}

			// The first attempt uses the Jet provider with HDR=NO, so the title row comes back as
			// ordinary data. IMEX=1 asks the driver to read mixed-type columns as text.
			OleDbConnection oleDbCon					= new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ls_FileName + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"");

			try
			{

				oleDbCon.Open();
			
			}
			catch(Exception ex)
			{
				//Excel XML  파일로 인식
				oleDbCon.ConnectionString				= "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_FileName + "\";Extended Properties=\"Excel 12.0;HDR=NO;\""; 
				
				// The fallbacks retry with the ACE provider, first with Excel 12.0 properties and
				// then with Excel 8.0. Only when all three attempts fail does the handler show the
				// last error and return.
				try
				{
					oleDbCon.Open();
				}
				catch(Exception exr)
				{
					oleDbCon.ConnectionString				= "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_FileName + "\";Extended Properties=\"Excel 8.0;HDR=NO;\"";
					
					try
					{
						oleDbCon.Open();
					}
					catch(Exception ex2)
					{
						oleDbCon.Close();
						MessageBox.Show(ex2.Message);
						return;
					}

				}
			}




			// The sheet used is the first table the provider lists in the schema; any other sheets
			// in the workbook are ignored.
			DataTable dt								= oleDbCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"} );	
			string				ls_sheetName			= dt.Rows[0]["Table_Name"].ToString();

			OleDbCommand		loleCom					= new OleDbCommand("" + " select " + "		* "
																													+ " from [" + ls_sheetName + "] ", oleDbCon);
			OleDbDataReader		lole_dr						= loleCom.ExecuteReader();

			try
			{
				// Every mapping combo starts with a no-data placeholder at index 0, so item k
				// above it stands for sheet column k-1. The save code depends on this offset when
				// it subtracts 1 from SelectedIndex.
				comboBoxDate.Items.Clear();
				comboBoxMemo.Items.Clear();
				comboBoxIncome.Items.Clear();
				comboBoxOutput.Items.Clear();
				comboBoxCode.Items.Clear();

				comboBoxOpCode.Items.Clear();
				comboBoxClient.Items.Clear();
				comboBoxBCode.Items.Clear();
				comboBoxMoneyFrom.Items.Clear();

				comboBoxDate.Items.Add("[자료없음]");
				comboBoxMemo.Items.Add("[자료없음]");
				comboBoxIncome.Items.Add("[자료없음]");
				comboBoxOutput.Items.Add("[자료없음]");
				comboBoxCode.Items.Add("[자료없음]");

				comboBoxOpCode.Items.Add("[자료없음]");
				comboBoxClient.Items.Add("[자료없음]");
				comboBoxBCode.Items.Add("[자료없음]");
				comboBoxMoneyFrom.Items.Add("[자료없음]");

				// The mapping panel is shown and the instructions appear before the titles are
				// read, so the user sees the panel even if reading the first row fails.
				panelSaveNormalExcelStep2.Visible		= true;
				MessageBox.Show("날짜, 금액 등을 엑셀 컬럼과 매칭 후 저장해주십시오.\r\n\r\n* 로 표시된 컬럼은 필수 선택란입니다.");
						
			
				// Only the first row is used because of the break at the end of the loop body. It
				// supplies the column titles for columns 0 to 29. A sheet with fewer than 30
				// columns makes the indexer throw; the catch below swallows that, and the titles
				// already added stay in the lists.
				while(lole_dr.Read())
				{
			  
					for(int li_i = 0; li_i < 30; li_i++)
					{
						comboBoxDate.Items.Add(lole_dr[li_i].ToString());
						comboBoxMemo.Items.Add(lole_dr[li_i].ToString());
						comboBoxIncome.Items.Add(lole_dr[li_i].ToString());
						comboBoxOutput.Items.Add(lole_dr[li_i].ToString());
						comboBoxCode.Items.Add(lole_dr[li_i].ToString());

						comboBoxOpCode.Items.Add(lole_dr[li_i].ToString());
						comboBoxClient.Items.Add(lole_dr[li_i].ToString());
						comboBoxBCode.Items.Add(lole_dr[li_i].ToString());
						comboBoxMoneyFrom.Items.Add(lole_dr[li_i].ToString());
					}

					break;
				}

			}
			catch(Exception ex)
			{
				string ls_noData					= ex.Message;
			}

			lole_dr.Close();
			loleCom.Dispose();

			//////////////////////////////////////////
			// count of rows in excel file
			//////////////////////////////////////////
			loleCom									= new OleDbCommand("" + " select " + "		count(*) "
																																		+ " from [" + ls_sheetName + "] ", oleDbCon);
			// With HDR=NO, count(*) includes the title row, so one is subtracted. For example, a
			// sheet of 11 filled rows reports 10 records.
			li_excelCount							= (Convert.ToInt32(loleCom.ExecuteScalar().ToString() ) ) - 1;
			loleCom.Dispose();
			oleDbCon.Close();
			labelExcelCount1.Text					= "확인된 엑셀의 자료수는 " + li_excelCount + " 건 입니다.";

			// Every mapping is reset to the placeholder, so CheckValidSelection forces a fresh
			// choice of date, income and output after each load.
			comboBoxDate.SelectedIndex					= 0;
			comboBoxMemo.SelectedIndex					= 0;
			comboBoxIncome.SelectedIndex				= 0;
			comboBoxOutput.SelectedIndex				= 0;
			comboBoxCode.SelectedIndex					= 0;

			comboBoxOpCode.SelectedIndex				= 0;
			comboBoxClient.SelectedIndex				= 0;
			comboBoxBCode.SelectedIndex					= 0;
			comboBoxMoneyFrom.SelectedIndex				= 0;
		}

		/// <summary>
		/// LoadBaseSetting clears comboBoxBankNick and selects its placeholder, so the user's
		/// linked account is saved first and restored afterwards. The restore is skipped if the
		/// refreshed list is now too short, and it fires SelectedIndexChanged again to resync the
		/// hidden combo boxes.
		/// </summary>
		private void FormUploadExcel_Activated(object sender, System.EventArgs e)
		{
			int				li_selectedNick		= comboBoxBankNick.SelectedIndex;
			LoadBaseSetting();
			if(li_selectedNick > 0 && li_selectedNick < comboBoxBankNick.Items.Count)
			{
				comboBoxBankNick.SelectedIndex	= li_selectedNick;
			}
		}

		/// <summary>
		/// Reloads the reference data for the year selected in comboBoxYear: business codes, fund
		/// sources, income and other account codes, and the linked bank accounts with their
		/// fallback codes. It opens one connection, runs four queries in sequence, and closes each
		/// reader before the next query starts.
		/// </summary>
		private void LoadBaseSetting()
		{
			// The inverse of the mapping in the constructor: index 0 gives the first listed year,
			// index 3 the third year after it, and so on.
			int							li_Year						= comboBoxYear.SelectedIndex + 2024;

			OleDbConnection				loleCon						= new OleDbConnection(FormBase.dbCs);
			loleCon.Open();

			////////////////////////////////////////////////////////
			//  사업명
			////////////////////////////////////////////////////////
			
			string						ls_sql						= "";

			ls_sql							+= " select ";
			ls_sql							+= "      b_code, b_name ";
			ls_sql							+= " from ";
			ls_sql							+= "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BusinessName] ";
			ls_sql							+= " order by ";
			ls_sql							+= "      b_code asc ";
	
			OleDbCommand				oleCom						= new OleDbCommand(ls_sql, loleCon);
			OleDbDataReader				loleDr						= oleCom.ExecuteReader();

			// The lists are cleared before refilling because this method runs on every activation;
			// without the clear, entries would pile up.
			arrayBCode.Clear();
			arrayBCodeText.Clear();
			try
			{
				// GetString throws on a null column. That ends the read loop, and the list keeps
				// only the rows read before it.
				while(loleDr.Read() )
				{		
					arrayBCode.Add(loleDr.GetString(0));
					// Spaces are removed from stored names so the later IndexOf matches are not
					// affected by spacing in the stored text.
					arrayBCodeText.Add(loleDr.GetString(1).Replace(" ", ""));
				}
			}
			catch(Exception e)
			{
				string				ls_noData					= e.Message;
			}

			loleDr.Close();
			oleCom.Dispose();		

			////////////////////////////////////////////////////////
			//  자금원천
			////////////////////////////////////////////////////////
			
			ls_sql							= "";

			ls_sql							+= " select ";
			ls_sql							+= "      moneyfrom_code, moneyfrom_title ";
			ls_sql							+= " from ";
			ls_sql							+= "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "MoneyFromTable] ";
			ls_sql							+= " order by ";
			ls_sql							+= "      moneyfrom_code asc ";
	
			oleCom							= new OleDbCommand(ls_sql, loleCon);
			loleDr							= oleCom.ExecuteReader();

			arrayMCode.Clear();
			arrayMCodeText.Clear();
			try
			{
				while(loleDr.Read() )
				{		
					arrayMCode.Add(loleDr.GetString(0));
					arrayMCodeText.Add(loleDr.GetString(1).Replace(" ", ""));
				}
			}
			catch(Exception e)
			{
				string				ls_noData					= e.Message;
			}

			loleDr.Close();
			oleCom.Dispose();		

			////////////////////////////////////////////////////////
			//  계정
			////////////////////////////////////////////////////////
			
			ls_sql							= "";

			ls_sql							+= " select ";
			ls_sql							+= "      dcode, dcodetext, acc_io ";
			ls_sql							+= " from ";
			ls_sql							+= "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AAccTable] ";
			ls_sql							+= " where ";
			// Only kind-'1' accounts of the selected year are loaded, and dcode '0' is excluded;
			// '0' is the value the save routes write when no account matches.
			ls_sql							+= "      acc_kind = '1' and acc_year = '" + li_Year + "' and dcode <> '0'";
			ls_sql							+= " order by ";
			ls_sql							+= "      dcode asc ";
	
			oleCom							= new OleDbCommand(ls_sql, loleCon);
			loleDr							= oleCom.ExecuteReader();

			arrayAiCode.Clear();
			arrayAiCodeText.Clear();

			arrayAoCode.Clear();
			arrayAoCodeText.Clear();

			try
			{
				while(loleDr.Read() )
				{		
					// Rows whose acc_io is exactly "i" go to the income lists; any other value,
					// including a different case, goes to the output lists.
					if(loleDr.GetString(2) == "i")
					{
						arrayAiCode.Add(loleDr.GetString(0));
						arrayAiCodeText.Add(loleDr.GetString(1).Replace(" ", ""));
					}
					else
					{
						arrayAoCode.Add(loleDr.GetString(0));
						arrayAoCodeText.Add(loleDr.GetString(1).Replace(" ", ""));
					}
				}
			}
			catch(Exception e)
			{
				string				ls_noData					= e.Message;
			}

			loleDr.Close();
			oleCom.Dispose();		


			////////////////////////////////////////////////////////
			//		회사
			////////////////////////////////////////////////////////

			comboBoxBankNick.Items.Clear();
			// The five bank combo boxes are filled in lockstep, each starting with one placeholder
			// entry, so index k in comboBoxBankNick addresses the same BankTable row in all five.
			comboBoxBankAccount.Items.Clear();
			comboBoxBankNickBank.Items.Clear();

			comboBoxBankBCode.Items.Clear();
			comboBoxBankMoneyFrom.Items.Clear();

			comboBoxBankNick.Items.Add("선택해주십시오.");
			comboBoxBankAccount.Items.Add("");
			comboBoxBankNickBank.Items.Add("");

			comboBoxBankBCode.Items.Add("");
			comboBoxBankMoneyFrom.Items.Add("");

			// Selecting index 0 fires comboBoxBankNick_SelectedIndexChanged, which sets index 0 on
			// the other four combo boxes. Their placeholder entries must therefore already exist
			// here, or setting SelectedIndex would go out of range.
			comboBoxBankNick.SelectedIndex				= 0;


			ls_sql							= "";

			ls_sql							+= " select ";
			ls_sql							+= "      bank_account_title, bank_name, bank_account_number, b_code, money_from ";
			ls_sql							+= " from ";
			ls_sql							+= "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankTable] ";
			ls_sql							+= " order by ";
			ls_sql							+= "      db_no asc ";
	
			oleCom							= new OleDbCommand(ls_sql, loleCon);
			loleDr							= oleCom.ExecuteReader();

			try
			{
				// Rows arrive in db_no order, which fixes the order of the linked-account list and
				// so the indexes saved and restored in FormUploadExcel_Activated.
				while(loleDr.Read() )
				{
					comboBoxBankNick.Items.Add(loleDr.GetString(0));
					comboBoxBankAccount.Items.Add(loleDr.GetString(2));
					comboBoxBankNickBank.Items.Add(loleDr.GetString(1));
					comboBoxBankBCode.Items.Add(loleDr.GetString(3));
					comboBoxBankMoneyFrom.Items.Add(loleDr.GetString(4));
				}
			}
			catch(Exception)
			{
			}

			loleDr.Close();
			oleCom.Dispose();		

			loleCon.Close();				

		}


		/// <summary>
		/// CheckValidSelection must run and return true before SaveNormalExcelInDB. It both checks
		/// the mappings and writes the .xls copy next to the chosen file, which SaveNormalExcelInDB
		/// then reads and finally deletes.
		/// </summary>
		private void buttonSaveNormalExcel_Click(object sender, System.EventArgs e)
		{
			if(comboBoxBankNick.SelectedIndex < 1)
			{
				MessageBox.Show("연동 계좌를 우선 선택해주십시오.");
				return;
			}

			if(CheckValidSelection())
			{
				SaveNormalExcelInDB();
			}
		
		}

		//엑셀의 형식으로 다른이름으로 저장하기
		public void SaveAsExcelFile(string TextFile)
		{
			// Uses Excel automation to open TextFile as tab-delimited text starting at row 1 with
			// double-quote qualifiers. It saves the result in the legacy workbook format under the
			// same path plus ".xls" (for example, a.xlsx becomes a.xlsx.xls), then closes the
			// workbook without saving again and quits Excel.
			object missing																	= System.Reflection.Missing.Value;
			Microsoft.Office.Interop.Excel.Application excel								= new Microsoft.Office.Interop.Excel.Application();
			excel.Workbooks.OpenText(TextFile, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows,
				1, Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited, Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierDoubleQuote,
				false, true, false, false, false, false, missing, missing, missing, missing, missing, missing, missing);
			Microsoft.Office.Interop.Excel._Workbook xlWB									= (Microsoft.Office.Interop.Excel._Workbook)excel.ActiveWorkbook;
			xlWB.SaveAs(TextFile + ".xls", Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal,
				missing, missing, missing, missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
				missing, missing, missing, missing, missing);
			xlWB.Close(false, missing, missing);
			excel.Quit();
		}		

		/// <summary>
		/// Keeps only the characters a number needs. It first drops spaces, commas and colons, then
		/// keeps minus signs, dots and digits. For example, "-1,500.70 won" becomes "-1500.70".
		/// Since dots and minus signs survive, a date cell keeps its separators, and the callers
		/// count them toward the eight-character limit.
		/// </summary>
		private string GetOnlyNumbersFromText(string as_data)
		{
			string			ls_rtndata						= "";

			as_data											= as_data.Replace(" ", "");
			as_data											= as_data.Replace(",", "");
			as_data											= as_data.Replace(":", "");

			for(int li_i = 0; li_i < as_data.Length; li_i++)
			{
				if(as_data[li_i] == '-' || as_data[li_i] == '.' || (as_data[li_i] >= '0' && as_data[li_i] <= '9') )
				{
					ls_rtndata								+= as_data[li_i].ToString();
				}
			}

			return ls_rtndata;
		}

		/// <summary>
		/// Converts cell text to whole currency units. Empty digit text gives 0. Otherwise the text
		/// is parsed as an invariant-culture decimal and rounded by Convert.ToInt64, so "-1,500.70"
		/// gives -1501. Text such as "1-2" survives the filter but fails decimal.Parse, and that
		/// exception reaches the caller.
		/// </summary>
		private long GetMoneyFromText(string as_data)
		{
			string			ls_num							= GetOnlyNumbersFromText(as_data);

			if(ls_num == "")
			{
				return 0;
			}

			return Convert.ToInt64(decimal.Parse(ls_num, System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Returns false after showing a message when the date, income or output mapping is still
		/// the placeholder. It then builds the .xls copy and scans every data row, returning false
		/// at the first row whose date digits are not exactly eight characters.
		/// </summary>
		private bool CheckValidSelection()
		{
			if(comboBoxDate.SelectedIndex < 1)
			{
				MessageBox.Show("날짜를 선택해주십시오.");
				return false;
			}

			if(comboBoxIncome.SelectedIndex < 1)
			{
				MessageBox.Show("수입금액을 선택해주십시오.");
				return false;
			}

			if(comboBoxOutput.SelectedIndex < 1)
			{
				MessageBox.Show("지출금액을 선택해주십시오.");
				return false;
			}



			// This is the path chosen in buttonReadExcel_Click; the dialog keeps the file name
			// after it closes.
			string					ls_path						= openFileDialog1.FileName;
			string					ls_FileNameEx				= "";

			//////////////////////////////////////////
			// xlx 파일로 만들어 주기    
			//////////////////////////////////////////
		
			ls_FileNameEx											= ls_path + ".xls";
			// This writes the path plus ".xls" to disk. SaveNormalExcelInDB reads that same file,
			// so this step must come before it.
			SaveAsExcelFile(ls_path);
			
			//////////////////////////////////////////
		

			OleDbConnection oleDbCon								= new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_FileNameEx + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"");
			// With HDR=YES the title row is not returned as data, and column ordinals match the
			// combo indexes minus one that are used below.
			oleDbCon.Open();

			string					ls_curDir						= System.Windows.Forms.Application.StartupPath;

			
			string					ls_date							= "";
			string					ls_testAccIo					= "";

			// Each mapping becomes a column ordinal: combo index 3 selects column 2, and the
			// placeholder gives -1.
			int						li_date							= comboBoxDate.SelectedIndex - 1;
			int						li_memo							= comboBoxMemo.SelectedIndex - 1;
			int						li_income						= comboBoxIncome.SelectedIndex - 1;
			int						li_output						= comboBoxOutput.SelectedIndex - 1;
			int						li_client						= comboBoxClient.SelectedIndex - 1;

			int						li_dcode						= comboBoxCode.SelectedIndex - 1;
			int						li_op_dcode						= comboBoxOpCode.SelectedIndex - 1;
			int						li_bCode						= comboBoxBCode.SelectedIndex - 1;
			int						li_moneyCode					= comboBoxMoneyFrom.SelectedIndex - 1;

			DataTable				dt								= oleDbCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"} );
			string					ls_sheetName					= dt.Rows[0]["Table_Name"].ToString();

			OleDbCommand			loleCom							= new OleDbCommand("" + " select " + "		* "
																														+ " from [" + ls_sheetName + "] ", oleDbCon);
			OleDbDataReader			lole_dr							= loleCom.ExecuteReader();
			string					ls_datePrefix					= "";

			int						li_row							= 1;
			while(lole_dr.Read() )
			{				
				li_row++;

				System.Console.WriteLine("lole_dr[li_date].ToString().Trim():" + lole_dr[li_date].ToString().Trim());
				System.Console.WriteLine("li_date:" + li_date);
				ls_date				= GetOnlyNumbersFromText(lole_dr[li_date].ToString().Trim()) ;

				// Longer digit runs are cut to their first eight characters. A shorter result
				// fails the length check below, unless the four-character prefix rule applies.
				if(ls_date.Length > 8)
				{
					ls_date							= ls_date.Substring(0, 8);
				}

				// A four-character value is completed only when ls_datePrefix already holds four
				// characters; otherwise it fails the eight-character check.
				if(ls_date.Length == 4 && ls_datePrefix.Length == 4)
				{
					ls_date							= ls_datePrefix + ls_date;
				}

				// One bad row rejects the whole file. The reader, command and connection are
				// closed before returning false, so nothing is written to the ledger.
				if(ls_date.Length != 8)
				{
					MessageBox.Show(li_row + " 번째 줄에서 날짜가 유효하지 않습니다.");
					lole_dr.Close();
					loleCom.Dispose();
					oleDbCon.Close();
					return false;
				}

				if(li_income > -1)
				{
					ls_testAccIo					= GetOnlyNumbersFromText(lole_dr[li_income].ToString().Trim());
					
					if(ls_testAccIo == "")
					{
						ls_testAccIo				= "0";
					}
					try
					{
						Convert.ToDouble(ls_testAccIo);
					}
					catch(Exception e)
					{
					}
				}

				if(li_output > -1)
				{
					ls_testAccIo					= GetOnlyNumbersFromText(lole_dr[li_output].ToString().Trim());
					
					if(ls_testAccIo == "")
					{
						ls_testAccIo				= "0";
					}
					try
					{
						Convert.ToDouble(ls_testAccIo);
					}
					catch(Exception e)
					{
					}
				}
			}
			lole_dr.Close();
			loleCom.Dispose();

			oleDbCon.Close();

			// Reaching here means every data row had an eight-character date.
			return true;
		}

		/// <summary>
		/// Writes each data row of the mapped generic sheet into the ledger. For every row it
		/// creates an AccountDataTable entry and a BankNoteTable entry for the linked account, and
		/// links the first to the second through bankdata_db_no. Codes are found by substring match
		/// against the lists from LoadBaseSetting, with the linked account's fallback codes used
		/// when no match is found.
		/// </summary>
		private void SaveNormalExcelInDB()
		{
			int						li_date							= comboBoxDate.SelectedIndex - 1;
			int						li_memo							= comboBoxMemo.SelectedIndex - 1;
			int						li_income						= comboBoxIncome.SelectedIndex - 1;
			int						li_output						= comboBoxOutput.SelectedIndex - 1;
			int						li_client						= comboBoxClient.SelectedIndex - 1;

			int						li_dcode						= comboBoxCode.SelectedIndex - 1;
			int						li_op_dcode						= comboBoxOpCode.SelectedIndex - 1;
			int						li_bCode						= comboBoxBCode.SelectedIndex - 1;
			int						li_moneyCode					= comboBoxMoneyFrom.SelectedIndex - 1;


			string					ls_path						= openFileDialog1.FileName;
			string					ls_FileNameEx				= "";

			//////////////////////////////////////////
			// xlx 파일로 만들어 주기    
			//////////////////////////////////////////
		
			ls_FileNameEx											= ls_path + ".xls";

			//////////////////////////////////////////
		
		
			OleDbConnection						loleCon					= new OleDbConnection(FormBase.dbCs);
			loleCon.Open();

			// The same HDR=YES settings as in CheckValidSelection, so column ordinals match the
			// mapping.
			OleDbConnection oleDbCon								= new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_FileNameEx + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"");
			oleDbCon.Open();

			DataTable				dtt								= oleDbCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"} );
			string					ls_sheetNameT					= dtt.Rows[0]["Table_Name"].ToString();

			OleDbCommand			loleComT						= new OleDbCommand("" + " select " + "		* "
																														+ " from [" + ls_sheetNameT + "] ", oleDbCon);
			OleDbDataReader			lole_drT						= loleComT.ExecuteReader();

			int						li_excelCount					= 0;
			// The first pass only counts rows to size the progress window. The command is then
			// executed again at the next read to get a fresh reader for the actual save.
			while(lole_drT.Read() )
			{
				li_excelCount++;
			}
			lole_drT.Close();

			OleDbDataReader			lole_dr							= loleComT.ExecuteReader();


			string					ls_date							= "";
			string					ls_memo							= "";
			string					ls_client						= "";
			long					lol_AcMoney						= 0;

			string					ls_accIo						= "";
			string					ls_dcode						= "";
			string					ls_dcodetext					= "";
			string					ls_opAccIo						= "";
			string					ls_opDcode						= "";

			string					ls_bCode						= "";
			string					ls_bmoneyCode					= "";

			int						li_io							= -1;

			FormLoading									fLoad				= new FormLoading();
			fLoad.SetTotalStep(li_excelCount);
			fLoad.TopMost								= true;
			fLoad.Show();

			OleDbCommand		loleCom2;
			OleDbDataReader		lole_dr2;
		

			// These are the business code and fund source of the linked account, picked from the
			// hidden combo boxes by comboBoxBankNick_SelectedIndexChanged. They are used whenever
			// a row has no matching code.
			string					bb_code				= comboBoxBankBCode.SelectedItem.ToString();//고정코드
			string					ms_code				= comboBoxBankMoneyFrom.SelectedItem.ToString();//고정코드


			while(lole_dr.Read() )
			{
				fLoad.stepNext();

				// The same digit-and-truncate rule as in CheckValidSelection, which has already
				// rejected sheets with a date not of eight characters.
				ls_date							= GetOnlyNumbersFromText(lole_dr[li_date].ToString().Trim()) ;
				if(ls_date.Length > 8)
				{
					ls_date						= ls_date.Substring(0, 8);
				}

				lol_AcMoney						= 0;

				// The output column is tried first. A successful parse sets the direction to "o"
				// even when the amount is 0, and a parse that throws leaves both the amount and
				// the direction from the previous row.
				if(li_output > -1)
				{
					ls_opAccIo					= GetOnlyNumbersFromText(lole_dr[li_output].ToString().Trim());

					if(ls_opAccIo == "")
					{
						ls_opAccIo				= "0";
					}

					try
					{
						lol_AcMoney				= Convert.ToInt64(decimal.Parse(ls_opAccIo, System.Globalization.CultureInfo.InvariantCulture));
						ls_accIo				= "o";
					}
					catch(Exception e)
					{
					}
				}

				// Income is used only when the output amount came out as 0. For example, output ""
				// and income "12,000" give 0 and "o" first, then 12000 and "i". With both cells
				// empty the row is stored as income with amount 0.
				if(li_income > -1 && lol_AcMoney == 0)
				{
					ls_opAccIo					= GetOnlyNumbersFromText(lole_dr[li_income].ToString().Trim());
					
					if(ls_opAccIo == "")
					{
						ls_opAccIo				= "0";
					}

					try
					{
						lol_AcMoney				= Convert.ToInt64(decimal.Parse(ls_opAccIo, System.Globalization.CultureInfo.InvariantCulture));
						ls_accIo				= "i";
					}
					catch(Exception e)
					{
					}
				}

				try
				{
					// An unmapped client (index -1) makes the indexer throw, and the catch stores
					// an empty string.
					ls_client							= lole_dr[li_client].ToString().Trim();
				}
				catch(Exception e)
				{
					ls_client							= "";
				}


				try
				{
					ls_memo							= lole_dr[li_memo].ToString().Trim();
				}
				catch(Exception e)
				{
					ls_memo							= "";
				}

				ls_dcode						= "0";


				try
				{
					// Only mapped columns from index 1 up are looked up. The placeholder and
					// column 0 both leave ls_dcode as "0".
					if(li_dcode > 0)
					{
						ls_dcodetext				= lole_dr[li_dcode].ToString().Trim();
						System.Console.WriteLine("ls_dcodetext:" + ls_dcodetext);
						if(ls_accIo == "i")
						{
							// Takes the first income account, in dcode order, whose stored name
							// contains the cell text with spaces removed. A cell "AB" matches a
							// stored name "XABY". An empty cell matches the first account, because
							// IndexOf of an empty string returns 0.
							for(int i = 0; i < arrayAiCode.Count; i++)
							{
								if(arrayAiCodeText[i].ToString().IndexOf(ls_dcodetext.Replace(" ", "")) > -1)
								{
									ls_dcode				= arrayAiCode[i].ToString();
									break;
								}
							}

						}
						else
						{
							for(int i = 0; i < arrayAoCode.Count; i++)
							{
								if(arrayAoCodeText[i].ToString().IndexOf(ls_dcodetext.Replace(" ", "")) > -1)
								{
									ls_dcode				= arrayAoCode[i].ToString();
									break;
								}
							}

						}

					}
				}
				catch(Exception e)
				{
					ls_dcode					= "0";
				}

				ls_opDcode					= "0";

				// A counter-account is set only for outflow rows and is searched among income
				// accounts. Here the cell text is compared without removing spaces.
				if(ls_accIo == "o")
				{
					if(li_op_dcode > 0)
					{
						ls_dcodetext			= lole_dr[li_op_dcode].ToString().Trim();
						for(int i = 0; i < arrayAiCode.Count; i++)
						{
							if(arrayAiCodeText[i].ToString().IndexOf(ls_dcodetext) > -1)
							{
								ls_opDcode	= arrayAiCode[i].ToString();
								break;
							}
						}
					}
				}



				ls_bCode						= "";

				// The business name is found by substring match against the BusinessName titles;
				// with no mapping or no match, the linked account's code is used.
				if(li_bCode > 0)
				{
					ls_dcodetext				= lole_dr[li_bCode].ToString().Trim();
					for(int i = 0; i < arrayBCodeText.Count; i++)
					{
						if(arrayBCodeText[i].ToString().IndexOf(ls_dcodetext) > -1)
						{
							ls_bCode				= arrayBCode[i].ToString();
							break;
						}
					}				
				}


				if(ls_bCode == "")
				{
					ls_bCode = bb_code;//고정코드
				}
		



				ls_bmoneyCode					= "";

				// The fund source is resolved the same way, with the linked account's fund source
				// as the fallback.
				if(li_moneyCode > 0)
				{
					ls_dcodetext				= lole_dr[li_moneyCode].ToString().Trim();
					for(int i = 0; i < arrayMCodeText.Count; i++)
					{
						if(arrayMCodeText[i].ToString().IndexOf(ls_dcodetext) > -1)
						{
							ls_bmoneyCode			= arrayMCode[i].ToString();
							break;
						}
					}				
				}

				if(ls_bmoneyCode == "")
				{
					ls_bmoneyCode = ms_code;//고정코드
				}



				int			li_note_order,	li_reCount;

				li_note_order						= 0;

				// note_order numbers entries within one notedate: the existing maximum plus one. A
				// date with no entries gives a null maximum, GetInt32 throws, the catch sets 0,
				// and the row gets 1. If the maximum is 4, the row gets 5.
				loleCom2							= new OleDbCommand("" + ""
																						+ " select "
																						+ "      max(note_order) "
																						+ " from "
																						+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						+ " where "
																						+ "      notedate = ? "
																						, loleCon);
				loleCom2.Parameters.AddWithValue("notedate", ls_date);
				lole_dr2							= loleCom2.ExecuteReader();
		

				try
				{
					while(lole_dr2.Read() )
					{
						li_note_order									= lole_dr2.GetInt32(0);
					}
				}
				catch(Exception e)
				{
					li_note_order										= 0;
				}

				lole_dr2.Close();
				loleCom2.Dispose();

				li_note_order					+= 1;


				li_reCount						= 0;

				// group_index is the maximum over the whole table plus one, so each imported row
				// opens its own group. If the maximum is 120, the next row gets 121.
				loleCom2							= new OleDbCommand("" + ""
																						+ " select "
																						+ "      max(group_index)"
																						+ " from "
																						+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						, loleCon);
				lole_dr2							= loleCom2.ExecuteReader();
		

				try
				{
					while(lole_dr2.Read() )
					{
						li_reCount										= lole_dr2.GetInt32(0);
					}
				}
				catch(Exception e)
				{
					li_reCount										= 0;
				}

				lole_dr2.Close();
				loleCom2.Dispose();
				li_reCount										+= 1;



				// op_acc_io is always stored as "i". bankdata_db_no starts at -1 and is replaced
				// by the update at the end of this iteration, once the bank note row exists.
				loleCom2																			= new OleDbCommand("" + ""
																																	+ " insert into "
																																	+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																																	+ "      (notedate, notememo,acc_io, dcode, op_acc_io, op_dcode, money, client, b_code, moneyfrom_code, bankdata_db_no, group_index, note_order) "
																																	+ " values "
																																	+ "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) "
																																	, loleCon);
				loleCom2.Parameters.AddWithValue("notedate", ls_date);
				loleCom2.Parameters.AddWithValue("notememo", ls_memo);
				loleCom2.Parameters.AddWithValue("acc_io", ls_accIo);
				loleCom2.Parameters.AddWithValue("dcode", ls_dcode);
				loleCom2.Parameters.AddWithValue("op_acc_io", "i");
				loleCom2.Parameters.AddWithValue("op_dcode", ls_opDcode);
				loleCom2.Parameters.AddWithValue("money", lol_AcMoney);
				loleCom2.Parameters.AddWithValue("client", ls_client);
				loleCom2.Parameters.AddWithValue("b_code", ls_bCode);
				loleCom2.Parameters.AddWithValue("moneyfrom_code", ls_bmoneyCode);
				loleCom2.Parameters.AddWithValue("bankdata_db_no", li_io);
				loleCom2.Parameters.AddWithValue("group_index", li_reCount);
				loleCom2.Parameters.AddWithValue("note_order", li_note_order);
				
				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();
				
				//----------------------------------------





				li_note_order									= 0;
				int				li_bankNewIo					= 0;

				// The highest db_no is taken as the key of the row just inserted. If it cannot be
				// read, li_bankNewIo stays 0.
				loleCom2							= new OleDbCommand("" + ""
																						+ " select max(db_no) "
																						+ " from nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						, loleCon);

				try
				{
					li_bankNewIo										= int.Parse(loleCom2.ExecuteScalar().ToString() );
				}
				catch(Exception e)
				{
					li_note_order										= 0;
				}
				loleCom2.Dispose();

				// The bank note records the same date, memo, direction and amount. It carries 0 as
				// remaining balance, the ledger key in noteno, and the linked account number in
				// noteid.
				loleCom2																			= new OleDbCommand("" + ""
																																	+ " insert into "
																																	+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] "
																																	+ "      (bankdate, bankmemo, datatype, bankmoney, bankremain, noteno, noteid) "
																																	+ " values "
																																	+ "      (?, ?, ?, ?, ?, ?, ?) "
																																	, loleCon);
				loleCom2.Parameters.AddWithValue("bankdate", ls_date);
				loleCom2.Parameters.AddWithValue("bankmemo", ls_memo);
				loleCom2.Parameters.AddWithValue("datatype", ls_accIo);
				loleCom2.Parameters.AddWithValue("bankmoney", lol_AcMoney);
				loleCom2.Parameters.AddWithValue("bankremain", 0);
				loleCom2.Parameters.AddWithValue("noteno", li_bankNewIo);
				loleCom2.Parameters.AddWithValue("noteid", comboBoxBankAccount.SelectedItem.ToString());
				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();
				
				//----------------------------------------
				int				li_new_bank_db_no		= 0;

				// As above, the highest db_no in BankNoteTable is taken as the note just inserted;
				// 0 is used if it cannot be read.
				loleCom2							= new OleDbCommand("" + ""
																						+ " select max(db_no) "
																						+ " from nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] "
																						, loleCon);

				try
				{
					li_new_bank_db_no									= int.Parse(loleCom2.ExecuteScalar().ToString() );
				}
				catch(Exception e)
				{
					;
				}
				loleCom2.Dispose();


				// This closes the cross-reference: the ledger row gets the bank note key, after
				// the note already received the ledger key in noteno. Both integers are written
				// into the SQL text directly.
				loleCom2							= new OleDbCommand(
					""
					+ " update nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
					+ " set bankdata_db_no = " + li_new_bank_db_no
					+ " where db_no = " + li_bankNewIo
					, loleCon);

				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();

				
			}
			// The temporary .xls copy is removed only after both connections are closed, since the
			// spreadsheet connection holds the file open.
			fLoad.Close();

			loleCon.Close();
			oleDbCon.Close();

			File.Delete(ls_FileNameEx);
			

			FormSaveNotice				fSave							= new FormSaveNotice("저장되었습니다."	, false	, false, 278);
			fSave.Show();

		}
		/// <summary>
		/// Saves the statement rows that buttonSaveBankExcel_Click placed in the ial_ lists. It
		/// follows the same ledger, bank-note and link sequence as SaveNormalExcelInDB, but uses
		/// the linked account's fixed codes and the statement's remaining balance.
		/// </summary>
		private void SaveBankExcelInDB()
		{
			// All rows are checked before anything is written. If any output, income or balance
			// magnitude exceeds int.MaxValue (2,147,483,647), for example 3,000,000,000, the row
			// is reported by its 1-based number and nothing is saved.
			for(int li_row = 0; li_row < li_bankExcelCount; li_row++)
			{
				if(Math.Abs(GetMoneyFromText(ial_output[li_row].ToString())) > int.MaxValue || Math.Abs(GetMoneyFromText(ial_income[li_row].ToString())) > int.MaxValue
					|| Math.Abs(GetMoneyFromText(ial_remain[li_row].ToString())) > int.MaxValue)
				{
					MessageBox.Show((li_row + 1) + " 번째 자료의 금액이 너무 커서 저장할 수 없습니다.");
					return;
				}
			}

			string					ls_FileNameEx					= openFileDialog1.FileName + ".xls";
			OleDbConnection						loleCon					= new OleDbConnection(FormBase.dbCs);
			loleCon.Open();
			
			
			string					ls_date							= "";
			string					ls_memo							= "";
			string					ls_client						= "";
			long					lol_AcMoney						= 0;

			string					ls_accIo						= "";
			string					ls_dcode						= "";
			string					ls_opDcode						= "";

			string					ls_bCode						= "";
			string					ls_bmoneyCode					= "";

			int						li_io							= -1;
			long					li_income						= 0;
			long					li_output						= 0;
			long					li_remain						= 0;

			string					bb_code				= comboBoxBankBCode.SelectedItem.ToString();//고정코드
			string					ms_code				= comboBoxBankMoneyFrom.SelectedItem.ToString();//고정코드

			FormLoading									fLoad				= new FormLoading();
			fLoad.SetTotalStep(li_bankExcelCount);
			fLoad.TopMost								= true;
			fLoad.Show();
			
			OleDbCommand		loleCom2;
			OleDbDataReader		lole_dr2;

			for(int li_row = 0; li_row < li_bankExcelCount; li_row++)
			{
				fLoad.stepNext();

				// Dates use the same digit-and-truncate rule as the generic route, with no length
				// check in this route.
				ls_date							= GetOnlyNumbersFromText(ial_date[li_row].ToString()) ;
				if(ls_date.Length > 8)
				{
					ls_date						= ls_date.Substring(0, 8);
				}

				li_output						= GetMoneyFromText(ial_output[li_row].ToString());
				li_income						= GetMoneyFromText(ial_income[li_row].ToString());
				li_remain						= GetMoneyFromText(ial_remain[li_row].ToString());

				lol_AcMoney						= 0;

				// A nonzero output makes the row an outflow; otherwise a nonzero income makes it
				// an inflow. When both are 0 the amount is 0 and ls_accIo keeps the previous row's
				// value, or stays empty on the first row.
				if(li_output != 0)
				{
					lol_AcMoney					= li_output;
					ls_accIo					= "o";
				}

				if(li_income != 0 && lol_AcMoney == 0)
				{
					lol_AcMoney					= li_income;
					ls_accIo					= "i";
				}

				// The statement's memo column fills both the client and the memo fields.
				ls_client						= ial_memo[li_row].ToString();
				ls_memo							= ial_memo[li_row].ToString();
				ls_dcode						= "0";
				ls_opDcode						= "0";

				// Statement rows carry no business or fund-source column, so every row gets the
				// linked account's codes.
				ls_bCode						= bb_code;//고정코드

				ls_bmoneyCode					= ms_code;//고정코드

				
				int			li_note_order,	li_reCount;

				li_note_order						= 0;

				// note_order and group_index are derived exactly as in SaveNormalExcelInDB: the
				// maximum plus one, with a null maximum counting as 0.
				loleCom2							= new OleDbCommand("" + ""
																						+ " select "
																						+ "      max(note_order) "
																						+ " from "
																						+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						+ " where "
																						+ "      notedate = ? "
																						, loleCon);
				loleCom2.Parameters.AddWithValue("notedate", ls_date);
				lole_dr2							= loleCom2.ExecuteReader();

				try
				{
					while(lole_dr2.Read() )
					{
						li_note_order									= lole_dr2.GetInt32(0);
					}
				}
				catch(Exception e)
				{
					li_note_order										= 0;
				}

				lole_dr2.Close();
				loleCom2.Dispose();

				li_note_order					+= 1;


				li_reCount						= 0;
				loleCom2							= new OleDbCommand("" + ""
																						+ " select "
																						+ "      max(group_index)"
																						+ " from "
																						+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						, loleCon);
				lole_dr2							= loleCom2.ExecuteReader();
		

				try
				{
					while(lole_dr2.Read() )
					{
						li_reCount										= lole_dr2.GetInt32(0);
					}
				}
				catch(Exception e)
				{
					li_reCount										= 0;
				}

				lole_dr2.Close();
				loleCom2.Dispose();
				li_reCount										+= 1;


				// The insert, key lookup, bank-note insert and link update follow the same order
				// as in SaveNormalExcelInDB.
				loleCom2																			= new OleDbCommand("" + ""
																																	+ " insert into "
																																	+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																																	+ "      (notedate, notememo,acc_io, dcode, op_acc_io, op_dcode, money, client, b_code, moneyfrom_code, bankdata_db_no, group_index, note_order) "
																																	+ " values "
																																	+ "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) "
																																	, loleCon);
				
				loleCom2.Parameters.AddWithValue("notedate", ls_date);
				loleCom2.Parameters.AddWithValue("notememo", ls_memo);
				loleCom2.Parameters.AddWithValue("acc_io", ls_accIo);
				loleCom2.Parameters.AddWithValue("dcode", ls_dcode);
				loleCom2.Parameters.AddWithValue("op_acc_io", "i");
				loleCom2.Parameters.AddWithValue("op_dcode", ls_opDcode);
				loleCom2.Parameters.AddWithValue("money", lol_AcMoney);
				loleCom2.Parameters.AddWithValue("client", ls_client);
				loleCom2.Parameters.AddWithValue("b_code", ls_bCode);
				loleCom2.Parameters.AddWithValue("moneyfrom_code", ls_bmoneyCode);
				loleCom2.Parameters.AddWithValue("bankdata_db_no", li_io);
				loleCom2.Parameters.AddWithValue("group_index", li_reCount);
				loleCom2.Parameters.AddWithValue("note_order", li_note_order);
				
				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();
				
				//----------------------------------------





				li_note_order									= 0;
				int				li_bankNewIo					= 0;

				loleCom2							= new OleDbCommand("" + ""
																						+ " select max(db_no) "
																						+ " from nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						, loleCon);

				try
				{
					li_bankNewIo										= int.Parse(loleCom2.ExecuteScalar().ToString() );
				}
				catch(Exception e)
				{
					li_note_order										= 0;
				}
				loleCom2.Dispose();

				
				loleCom2																			= new OleDbCommand("" + ""
																																	+ " insert into "
																																	+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] "
																																	+ "      (bankdate, bankmemo, datatype, bankmoney, bankremain, noteno, noteid) "
																																	+ " values "
																																	+ "      (?, ?, ?, ?, ?, ?, ?) "
																																	, loleCon);
				loleCom2.Parameters.AddWithValue("bankdate", ls_date);
				loleCom2.Parameters.AddWithValue("bankmemo", ls_memo);
				loleCom2.Parameters.AddWithValue("datatype", ls_accIo);
				loleCom2.Parameters.AddWithValue("bankmoney", lol_AcMoney);
				// Unlike the other routes, the statement's balance after each transaction is
				// stored as bankremain.
				loleCom2.Parameters.AddWithValue("bankremain", li_remain);
				loleCom2.Parameters.AddWithValue("noteno", li_bankNewIo);
				loleCom2.Parameters.AddWithValue("noteid", comboBoxBankAccount.SelectedItem.ToString());
				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();
				
				//----------------------------------------
				int				li_new_bank_db_no		= 0;

				loleCom2							= new OleDbCommand("" + ""
																						+ " select max(db_no) "
																						+ " from nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] "
																						, loleCon);

				try
				{
					li_new_bank_db_no									= int.Parse(loleCom2.ExecuteScalar().ToString() );
				}
				catch(Exception e)
				{
					;
				}
				loleCom2.Dispose();


				loleCom2							= new OleDbCommand(
					""
					+ " update nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
					+ " set bankdata_db_no = " + li_new_bank_db_no
					+ " where db_no = " + li_bankNewIo
					, loleCon);

				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();

				
			}
			fLoad.Close();

			loleCon.Close();
			

			FormSaveNotice				fSave							= new FormSaveNotice("저장되었습니다."	, false	, false, 278);
			fSave.Show();
		}

		/// <summary>
		/// Requires an entry other than the placeholder. Only the fixed-layout entry leads to
		/// GetFromW4CType1; any other choice shows the message to choose the source again.
		/// </summary>
		private void buttonSaveOtherCompanyExcel_Click(object sender, System.EventArgs e)
		{
			if(comboBoxOtherCompany.SelectedIndex < 1)
			{
				MessageBox.Show("연동 계좌를 우선 선택해주십시오.");
				return;
			}
			// The check compares the exact item text, so it must stay identical to the text added
			// to comboBoxOtherCompany in InitializeComponent.
			if(comboBoxOtherCompany.SelectedItem.ToString() == "W4C 결의서/전표(간편)입력")
			{
				GetFromW4CType1();
				return;
			}
			MessageBox.Show("엑셀을 다운로드 받았던 업체(기관)를 선택해주십시오.");
			return;

		}

		/// <summary>
		/// Imports a fixed-layout sheet whose column positions are hard-coded instead of mapped by
		/// the user. It reads the chosen file directly, with no .xls copy, and writes each row
		/// through the same ledger, bank-note and link sequence. The account number can come from
		/// the sheet, which lets rows go to accounts other than the linked one.
		/// </summary>
		private void GetFromW4CType1()
		{
			if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			
			string					ls_FileName					= openFileDialog1.FileName;
			if(ls_FileName.Trim()	== "")
			{
				return;
			}


			// These are zero-based column ordinals in the data rows under the title row. Changing
			// the sheet layout means changing these numbers.
			int li_date			= 1;
			int li_memo			= 7;
			int li_acddMoney	= 5;
			int li_accMoney		= 6;
			int li_client		= 9;
			int li_dcode		= 3;
			int li_byIdentifier	= 10;
			int li_moneyFrom	= 11;
			int li_accno		= 8;
			int li_accio		= 2;

			OleDbConnection				loleCon						= new OleDbConnection(FormBase.dbCs);
			loleCon.Open();

			// HDR=YES, so the first row is treated as titles and the ordinals above count from the
			// first data row's columns.
			OleDbConnection oleDbCon								= new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_FileName + "\";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"");
			oleDbCon.Open();
			
			DataTable				dtt								= oleDbCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"} );
			string					ls_sheetNameT					= dtt.Rows[0]["Table_Name"].ToString();

			OleDbCommand			loleComT						= new OleDbCommand("" + " select " + "		* "
																														+ " from [" + ls_sheetNameT + "] ", oleDbCon);
			OleDbDataReader			lole_drT						= loleComT.ExecuteReader();

			int						li_excelCount					= 0;
			while(lole_drT.Read() )
			{
				li_excelCount++;
			}
			lole_drT.Close();

			OleDbDataReader			lole_dr							= loleComT.ExecuteReader();


			string					ls_date							= "";
			string					ls_memo							= "";
			string					ls_client						= "";
			long					lol_AcMoney						= 0;

			string					ls_accIo						= "";
			string					ls_dcode						= "";
			string					ls_dcodetext					= "";
			string					ls_opAccIo						= "";
			string					ls_opDcode						= "";

			string					ls_bCode						= "";
			string					ls_bmoneyCode					= "";
			string					ls_bankid						= "";

			int						li_io							= -1;

			FormLoading									fLoad				= new FormLoading();
			fLoad.SetTotalStep(li_excelCount);
			fLoad.TopMost								= true;
			fLoad.Show();

			OleDbCommand		loleCom2;
			OleDbDataReader		lole_dr2;
		


			string					bb_code				= comboBoxBankBCode.SelectedItem.ToString();//고정코드
			string					ms_code				= comboBoxBankMoneyFrom.SelectedItem.ToString();//고정코드

			while(lole_dr.Read() )
			{
				fLoad.stepNext();

				ls_date							= GetOnlyNumbersFromText(lole_dr[li_date].ToString().Trim()) ;
				if(ls_date.Length > 8)
				{
					ls_date						= ls_date.Substring(0, 8);
				}

				// Column 2 decides the direction: an exact match with the income label gives "i",
				// and any other text, including an empty cell, gives "o".
				if(lole_dr[li_accio].ToString().Trim() == "수입결의서")
				{
					ls_accIo							= "i";
				}
				else
				{
					ls_accIo							= "o";
				}


				lol_AcMoney						= 0;

				// The amount comes from column 6; column 5 is read only when that gives 0. Unlike
				// the generic route, the direction is not taken from which column held the amount.
				if(li_accMoney > -1)
				{
					ls_opAccIo					= GetOnlyNumbersFromText(lole_dr[li_accMoney].ToString().Trim());

					if(ls_opAccIo == "")
					{
						ls_opAccIo				= "0";
					}

					try
					{
						lol_AcMoney				= Convert.ToInt64(decimal.Parse(ls_opAccIo, System.Globalization.CultureInfo.InvariantCulture));
					}
					catch(Exception e)
					{
					}
				}

				if(li_acddMoney > -1 && lol_AcMoney == 0)
				{
					ls_opAccIo					= GetOnlyNumbersFromText(lole_dr[li_acddMoney].ToString().Trim());
					
					if(ls_opAccIo == "")
					{
						ls_opAccIo				= "0";
					}

					try
					{
						lol_AcMoney				= Convert.ToInt64(decimal.Parse(ls_opAccIo, System.Globalization.CultureInfo.InvariantCulture));
					}
					catch(Exception e)
					{
					}
				}

				try
				{
					ls_client							= lole_dr[li_client].ToString().Trim();
				}
				catch(Exception e)
				{
					ls_client							= "";
				}


				try
				{
					ls_memo							= lole_dr[li_memo].ToString().Trim();
				}
				catch(Exception e)
				{
					ls_memo							= "";
				}

				ls_dcode						= "0";


				try
				{
					// The account code is taken as the raw trimmed text of column 3, without
					// looking it up in the account lists.
					if(li_dcode > 0)
					{
						ls_dcode						= lole_dr[li_dcode].ToString().Trim();
					}
				}
				catch(Exception e)
				{
					ls_dcode					= "0";
				}


				ls_opDcode					= "0";

				// For outflow rows the counter-account code is taken from brackets in column 10:
				// the text after the first '[' minus its last character, if that remainder is
				// longer than three characters. For example, "Cash [1102]" gives "1102", while
				// "[12]" leaves "0".
				if(ls_accIo == "o")
				{
					if(li_byIdentifier > 0)
					{
						ls_dcodetext			= lole_dr[li_byIdentifier].ToString().Trim();
						int				li_indexStart			= ls_dcodetext.IndexOf("[");

						if(li_indexStart > -1)
						{
							string		ls_parsing				= ls_dcodetext.Substring(li_indexStart + 1);
							
							if(ls_parsing.Length > 3)
							{
								ls_parsing						= ls_parsing.Substring(0, ls_parsing.Length - 1);
								ls_opDcode						= ls_parsing;
							}
						}


					}
				}



				// No business column is read here, so every row gets the linked account's business
				// code.
				ls_bCode						= "";

				if(ls_bCode == "")
				{
					ls_bCode = bb_code;//고정코드
				}


				ls_bmoneyCode					= "";

				// The fund source is matched by substring against the MoneyFromTable titles,
				// falling back to the linked account's fund source.
				if(li_moneyFrom > 0)
				{
					ls_dcodetext				= lole_dr[li_moneyFrom].ToString().Trim();
					for(int i = 0; i < arrayMCodeText.Count; i++)
					{
						if(arrayMCodeText[i].ToString().IndexOf(ls_dcodetext) > -1)
						{
							ls_bmoneyCode			= arrayMCode[i].ToString();
							break;
						}
					}				
				}

				if(ls_bmoneyCode == "")
				{
					ls_bmoneyCode = ms_code;//고정코드
				}



				ls_bankid						= "";
				// The account number uses the same bracket rule on column 8. Without a usable
				// bracketed value, the linked account's number is used, so that account's note
				// receives the row.
				if(li_accno > 0)
				{
					ls_dcodetext				= lole_dr[li_accno].ToString().Trim();
					int				li_indexStart			= ls_dcodetext.IndexOf("[");

					if(li_indexStart > -1)
					{
						string		ls_parsing				= ls_dcodetext.Substring(li_indexStart + 1);

						if(ls_parsing.Length > 3)
						{
							ls_parsing						= ls_parsing.Substring(0, ls_parsing.Length - 1);
							ls_bankid						= ls_parsing;
						}
					}
				}

				if(ls_bankid == "")
				{
					ls_bankid					= comboBoxBankAccount.SelectedItem.ToString();
				}

			

				int			li_note_order,	li_reCount;

				// note_order and group_index follow the same maximum-plus-one rule as the other
				// two routes.
				li_note_order						= 0;

				loleCom2							= new OleDbCommand("" + ""
																						+ " select "
																						+ "      max(note_order) "
																						+ " from "
																						+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						+ " where "
																						+ "      notedate = ? "
																						, loleCon);
				loleCom2.Parameters.AddWithValue("notedate", ls_date);
				lole_dr2							= loleCom2.ExecuteReader();
		

				try
				{
					while(lole_dr2.Read() )
					{
						li_note_order									= lole_dr2.GetInt32(0);
					}
				}
				catch(Exception e)
				{
					li_note_order										= 0;
				}

				lole_dr2.Close();
				loleCom2.Dispose();

				li_note_order					+= 1;


				li_reCount						= 0;
				loleCom2							= new OleDbCommand("" + ""
																						+ " select "
																						+ "      max(group_index)"
																						+ " from "
																						+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						, loleCon);
				lole_dr2							= loleCom2.ExecuteReader();
		

				try
				{
					while(lole_dr2.Read() )
					{
						li_reCount										= lole_dr2.GetInt32(0);
					}
				}
				catch(Exception e)
				{
					li_reCount										= 0;
				}

				lole_dr2.Close();
				loleCom2.Dispose();

				li_reCount										+= 1;


				loleCom2																			= new OleDbCommand("" + ""
																																	+ " insert into "
																																	+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																																	+ "      (notedate, notememo,acc_io, dcode, op_acc_io, op_dcode, money, client, b_code, moneyfrom_code, bankdata_db_no, group_index, note_order) "
																																	+ " values "
																																	+ "      (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) "
																																	, loleCon);
				loleCom2.Parameters.AddWithValue("notedate", ls_date);
				loleCom2.Parameters.AddWithValue("notememo", ls_memo);
				loleCom2.Parameters.AddWithValue("acc_io", ls_accIo);
				loleCom2.Parameters.AddWithValue("dcode", ls_dcode);
				loleCom2.Parameters.AddWithValue("op_acc_io", "i");
				loleCom2.Parameters.AddWithValue("op_dcode", ls_opDcode);
				loleCom2.Parameters.AddWithValue("money", lol_AcMoney);
				loleCom2.Parameters.AddWithValue("client", ls_client);
				loleCom2.Parameters.AddWithValue("b_code", ls_bCode);
				loleCom2.Parameters.AddWithValue("moneyfrom_code", ls_bmoneyCode);
				loleCom2.Parameters.AddWithValue("bankdata_db_no", li_io);
				loleCom2.Parameters.AddWithValue("group_index", li_reCount);
				loleCom2.Parameters.AddWithValue("note_order", li_note_order);
				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();
				

				//----------------------------------------
				li_note_order									= 0;
				int				li_bankNewIo					= 0;

				loleCom2							= new OleDbCommand("" + ""
																						+ " select max(db_no) "
																						+ " from nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
																						, loleCon);

				try
				{
					li_bankNewIo										= int.Parse(loleCom2.ExecuteScalar().ToString() );
				}
				catch(Exception e)
				{
					li_note_order										= 0;
				}
				loleCom2.Dispose();


				loleCom2																			= new OleDbCommand("" + ""
																																	+ " insert into "
																																	+ "      nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] "
																																	+ "      (bankdate, bankmemo, datatype, bankmoney, bankremain, noteno, noteid) "
																																	+ " values "
																																	+ "      (?, ?, ?, ?, ?, ?, ?) "
																																	, loleCon);
				loleCom2.Parameters.AddWithValue("bankdate", ls_date);

				// The bank note memo prefers the client name. Without one it uses at most the
				// first 10 characters of the memo, so a 14-character memo is cut to 10.
				if(ls_client.Length > 0)
				{
					loleCom2.Parameters.AddWithValue("bankmemo", ls_client);
				}
				else
				{
					if(ls_memo.Length > 10)
					{
						loleCom2.Parameters.AddWithValue("bankmemo", ls_memo.Substring(0, 10));
					}
					else
					{
						loleCom2.Parameters.AddWithValue("bankmemo", ls_memo);
					}
				}

				loleCom2.Parameters.AddWithValue("datatype", ls_accIo);
				loleCom2.Parameters.AddWithValue("bankmoney", lol_AcMoney);
				loleCom2.Parameters.AddWithValue("bankremain", 0);
				loleCom2.Parameters.AddWithValue("noteno", li_bankNewIo);
				// noteid is the account parsed from the row when present, which can differ from
				// the linked account chosen at the top of the form.
				loleCom2.Parameters.AddWithValue("noteid", ls_bankid);
				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();
				
				//----------------------------------------
				int				li_new_bank_db_no		= 0;

				loleCom2							= new OleDbCommand("" + ""
																						+ " select max(db_no) "
																						+ " from nordelor_users.dbo.[" + FormBase.userTablePrefix + "BankNoteTable] "
																						, loleCon);

				try
				{
					li_new_bank_db_no									= int.Parse(loleCom2.ExecuteScalar().ToString() );
				}
				catch(Exception e)
				{
					;
				}
				loleCom2.Dispose();


				loleCom2							= new OleDbCommand(
					""
					+ " update nordelor_users.dbo.[" + FormBase.userTablePrefix + "AccountDataTable] "
					+ " set bankdata_db_no = " + li_new_bank_db_no
					+ " where db_no = " + li_bankNewIo
					, loleCon);

				loleCom2.ExecuteNonQuery();
				loleCom2.Dispose();

			}
			fLoad.Close();

			loleCon.Close();
			oleDbCon.Close();

			FormSaveNotice				fSave							= new FormSaveNotice("저장되었습니다."	, false	, false, 278);
			fSave.Show();
		}

		/// <summary>
		/// The module version check runs once, when the form loads, before any statement can be
		/// imported.
		/// </summary>
		private void FormUploadExcel_Load(object sender, System.EventArgs e)
		{
			checkYtgbVersion();
		}

		/// <summary>
		/// Shows the bank statement panel, with the same linked-account check and docking order as
		/// the other panel buttons.
		/// </summary>
		private void buttonBankExcel2_Click(object sender, System.EventArgs e)
		{
			if(comboBoxBankNick.SelectedIndex < 1)
			{
				MessageBox.Show("연동 계좌를 우선 선택해주십시오.");
				return;
			}

			panelNormalExcel.Visible				= false;
			panelNormalExcel.Dock					= DockStyle.None;

			panelOtherCompanyExcel.Visible			= false;
			panelOtherCompanyExcel.Dock				= DockStyle.None;

			panelBankExcel.Visible					= true;
			panelBankExcel.BringToFront();
			panelBankExcel.Dock						= DockStyle.Fill;

		}

		/// <summary>
		/// Checks that a linked account and a bank are chosen, lets the importer parse the
		/// statement file, stores its lists in the ial_ fields, and saves them.
		/// </summary>
		private void buttonSaveBankExcel_Click(object sender, System.EventArgs e)
		{
			if(comboBoxBankNick.SelectedIndex < 1)
			{
				MessageBox.Show("연동 계좌를 우선 선택해주십시오.");
				return;
			}

			// Index 0 is the placeholder; choosing a linked account usually sets the bank through
			// comboBoxBankNick_SelectedIndexChanged.
			if(comboBoxBank.SelectedIndex == 0)
			{
				MessageBox.Show("[은행 선택] 을 클릭하여 해당 은행을 우선 지정해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				comboBoxBank.Focus();
				return;
			}
			is_bankName							= comboBoxBank.SelectedItem.ToString();

			if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			string					ls_FileName					= openFileDialog1.FileName;

			BankStatementImport.BankStatementImporter	lytgb	= new BankStatementImport.BankStatementImporter();
			// The importer reads the file according to the named bank's layout.
			ArrayList				ala_return					= lytgb.getDataByExcel(is_bankName, ls_FileName);


			// A true result from checkSendFile stops the import with the message that the file
			// format changed, before the result list is used.
			if(lytgb.checkSendFile())
			{
				MessageBox.Show("해당 엑셀 파일의 업로드가 원활하지 않습니다.\r\n\r\n파일 규격에 변화가 있습니다. 고객센터 (" + FormBase.brandTel + ") 로 문의주시면 빠르게 지원해드리겠습니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if(ala_return == null)	return;
			// The result list is laid out as element 0 = row count, then date, memo, income,
			// output, balance and a sixth list, at positions 1 to 6.
			li_bankExcelCount		= Convert.ToInt32(ala_return[0].ToString() );

			ial_date.Clear();
			ial_memo.Clear();
			ial_income.Clear();
			ial_output.Clear();
			ial_remain.Clear();
			ial_bankBy.Clear();

			// The fields now refer to the importer's lists, which SaveBankExcelInDB reads by row
			// index.
			ial_date				= (ArrayList)ala_return[1];
			ial_memo				= (ArrayList)ala_return[2];
			ial_income				= (ArrayList)ala_return[3];
			ial_output				= (ArrayList)ala_return[4];
			ial_remain				= (ArrayList)ala_return[5];
			ial_bankBy				= (ArrayList)ala_return[6];

			// A zero count shows a message and saves nothing.
			if(li_bankExcelCount	== 0)
			{
				MessageBox.Show("엑셀 파일에 자료가 없거나 분석이 원활하지 않습니다.\r\n\r\n고객센터로 문의주십시오.");
				return;
			}
				
			SaveBankExcelInDB();




		}

		/// <summary>
		/// Reads the last line of the local version file and fetches a version text from the update
		/// server. When the two differ up to and including the first '#', it downloads a new
		/// version file and module and replaces the local module. Every failure is reported by
		/// message box or ignored, except a missing local file.
		/// </summary>
		private void checkYtgbVersion()
		{
			string				ls_dataChk		= "";
			// The local version file must exist in the start-up folder; FileMode.Open throws
			// otherwise, and the Load handler does not catch it.
			FileStream			fs				= new FileStream(Application.StartupPath + "\\ytgbv.dtb", FileMode.Open, FileAccess.Read);
			StreamReader		sr				= new StreamReader(fs, Encoding.Default);
			sr.BaseStream.Seek(0, SeekOrigin.Begin);

			// Only the last line of the file is kept for the comparison.
			while(sr.Peek() > -1)
			{
				ls_dataChk							= sr.ReadLine();
			}

			sr.Close(); 
			fs.Close();
			
			string				ls_uriString	= "http://updates.example/ytgb/ytgbv.htm";
			string				ls_dataNewChk	= "internetOrServerCheck";
			char[]				delimiter		= {'?', '=', '&'};
			int					li_retryCount	= 0;

			// The loop condition allows a single attempt. If it fails, ls_dataNewChk keeps its
			// initial text, which contains no '#', so the method returns without updating.
			while(li_retryCount < 1)
			{
				li_retryCount++;

				try
				{
					WebRequest webRequest				= WebRequest.Create(ls_uriString);
					webRequest.Method					= "POST";
					webRequest.ContentType				= "application/x-www-form-urlencoded";

					StringBuilder postData				= new StringBuilder();
					webRequest.ContentLength			= 0;
					Stream stream						= webRequest.GetResponse().GetResponseStream();
					Encoding encode						= Encoding.Default;
					StreamReader streamReader			= new StreamReader(stream, encode);
					Char[] read							= new Char[256];
					int count							= streamReader.Read( read, 0, 256 );

					// Each read overwrites ls_dataNewChk, so only the last chunk of up to 256
					// characters is kept. For example, from a 300-character response only the
					// final 44 characters remain.
					while (count > 0)
					{
						ls_dataNewChk					= new String(read, 0, count);
						count							= streamReader.Read(read, 0, 256);
					}

					li_retryCount						= 99;
					
				}
				catch(Exception e)
				{
					if(li_retryCount == 3)
					{
						ls_dataNewChk					= "internetOrServerCheck";
					}
				}
			}

			// A response with no '#' ends the check without any download.
			int				li_cardIndex				= ls_dataNewChk.IndexOf("#");

			if(li_cardIndex < 0)
			{
				return;
			}

			// The text is cut after the first '#', so "v12#extra" becomes "v12#". It is then
			// compared exactly with the local last line.
			ls_dataNewChk						= ls_dataNewChk.Substring(0, li_cardIndex + 1);

			if(ls_dataChk != ls_dataNewChk)
			{
				WebClient			wc				= new WebClient();

				try
				{
					// The version file overwrites the local one directly, while the module is
					// saved under a second name so the loaded module is not overwritten while in
					// use.
					wc.DownloadFile("https://updates.example/ytgb/ytgbv.dtb"	,Application.StartupPath + "\\ytgbv.dtb");
					wc.DownloadFile("https://updates.example/ytgb/ytgb.dll"	,Application.StartupPath + "\\ytgb2.dll");

				}
				catch(Exception e)
				{
					MessageBox.Show("은행 거래 가져오기 모듈 교체에 문제가 있습니다.\r\n\r\n고객 센터로 문의주십시오.\r\n\r\n고객 센터 : " + FormBase.brandTel, FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				MessageBox.Show("규격이 바뀐 은행이 있어서 은행 거래 가져오기 모듈이 최신 버젼으로 업데이트 됩니다.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// After the notice, the pause gives a short delay before the module file is
				// swapped.
				System.Threading.Thread.Sleep(1000);

				try
				{
					// Deleting the current module fails if it is locked, for example while loaded.
					// In that case the user is asked to restart the program, and the downloaded
					// copy stays under its second name.
					File.Delete(Application.StartupPath + "\\ytgb.dll");
					File.Copy(Application.StartupPath + "\\ytgb2.dll", Application.StartupPath + "\\ytgb.dll", true);
					File.Delete(Application.StartupPath + "\\ytgb2.dll");
				}
				catch(Exception e)
				{
					MessageBox.Show("은행 거래 가져오기 모듈의 교체를 위해 " + FormBase.brandTitle + " 종료 후 다시 실행해주십시오.", FormBase.brandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

			}
		}

		/// <summary>
		/// Keeps the four hidden bank combo boxes on the same index as the linked account, which
		/// works because LoadBaseSetting fills all five in lockstep. It then selects the account's
		/// bank in comboBoxBank by exact name.
		/// </summary>
		private void comboBoxBankNick_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int				li_index		= comboBoxBankNick.SelectedIndex;

			comboBoxBankAccount.SelectedIndex	= li_index;
			comboBoxBankNickBank.SelectedIndex	= li_index;

			comboBoxBankBCode.SelectedIndex		= li_index;
			comboBoxBankMoneyFrom.SelectedIndex	= li_index;

			string			ls_bank			= comboBoxBankNickBank.SelectedItem.ToString();
			
			// When the bank name appears in comboBoxBank, that entry is selected. When it is
			// missing, for example on the placeholder row whose bank entry is empty, comboBoxBank
			// keeps its current selection.
			for(int i = 0; i < comboBoxBank.Items.Count; i++)
			{
				if(comboBoxBank.Items[i].ToString() == ls_bank)
				{
					comboBoxBank.SelectedIndex	= i;
					return;
				}
			}


		}

		#region Windows 폼 디자이너에서 생성한 코드
		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a call from Dispose (disposing true) releases the designer components; the base
			// class then releases the form itself.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout and wires the events. Of the three content panels, panelBankExcel,
		/// panelNormalExcel and panelOtherCompanyExcel start hidden, as does the mapping panel
		/// inside panelNormalExcel. The four bank combo boxes other than comboBoxBankNick are
		/// hidden and hold per-account values only. The year list holds consecutive years followed
		/// by one empty entry, and the bank list and fixed-layout list each begin with a
		/// placeholder at index 0.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.labelTime = new System.Windows.Forms.Label();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.labelYear = new System.Windows.Forms.Label();
			this.buttonSaveOtherCompanyExcel = new System.Windows.Forms.Button();
			this.comboBoxOtherCompany = new System.Windows.Forms.ComboBox();
			this.buttonSaveNormalExcel = new System.Windows.Forms.Button();
			this.buttonReadExcel = new System.Windows.Forms.Button();
			this.labelExcelCount1 = new System.Windows.Forms.Label();
			this.comboBoxCode = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxOutput = new System.Windows.Forms.ComboBox();
			this.comboBoxIncome = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxMemo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxDate = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panelNormalExcel = new System.Windows.Forms.Panel();
			this.panelSaveNormalExcelStep2 = new System.Windows.Forms.Panel();
			this.comboBoxClient = new System.Windows.Forms.ComboBox();
			this.comboBoxBCode = new System.Windows.Forms.ComboBox();
			this.comboBoxMoneyFrom = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxOpCode = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.panelOtherCompanyExcel = new System.Windows.Forms.Panel();
			this.label16 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.panelTop = new System.Windows.Forms.Panel();
			this.comboBoxBankMoneyFrom = new System.Windows.Forms.ComboBox();
			this.comboBoxBankBCode = new System.Windows.Forms.ComboBox();
			this.comboBoxBankNickBank = new System.Windows.Forms.ComboBox();
			this.comboBoxBankAccount = new System.Windows.Forms.ComboBox();
			this.comboBoxBankNick = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.buttonBankExcel2 = new System.Windows.Forms.Button();
			this.buttonOtherCompanyExcel2 = new System.Windows.Forms.Button();
			this.buttonNormalExcel2 = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panelBankExcel = new System.Windows.Forms.Panel();
			this.label12 = new System.Windows.Forms.Label();
			this.comboBoxBank = new System.Windows.Forms.ComboBox();
			this.buttonSaveBankExcel = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.panelNormalExcel.SuspendLayout();
			this.panelSaveNormalExcelStep2.SuspendLayout();
			this.panelOtherCompanyExcel.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.panelBankExcel.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Location = new System.Drawing.Point(0, 83);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(1565, 9);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 2;
			// 
			// labelTime
			// 
			this.labelTime.BackColor = System.Drawing.Color.Transparent;
			this.labelTime.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelTime.Location = new System.Drawing.Point(1502, 0);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(63, 83);
			this.labelTime.TabIndex = 3;
			this.labelTime.Text = "예상 소요 시간 :";
			this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelTime.Visible = false;
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.Cursor = System.Windows.Forms.Cursors.Hand;
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.Font = new System.Drawing.Font("돋움체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.comboBoxYear.Items.AddRange(new object[] {
															  "2024 년",
															  "2025 년",
															  "2026 년",
															  "2027 년",
															  "2028 년",
															  "2029 년",
															  "2030 년",
															  "2031 년",
															  "2032 년",
															  "2033 년",
															  "2034 년",
															  "2035 년",
															  "2036 년",
															  "2037 년",
															  "2038 년",
															  "2039 년",
															  "2040 년",
															  "2041 년",
															  "2042 년",
															  "2043 년",
															  "2044 년",
															  "2045 년",
															  "2046 년",
															  "2047 년",
															  "2048 년",
															  "2049 년",
															  "2050 년",
															  ""});
			this.comboBoxYear.Location = new System.Drawing.Point(397, 30);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(76, 20);
			this.comboBoxYear.TabIndex = 14;
			// 
			// labelYear
			// 
			this.labelYear.BackColor = System.Drawing.SystemColors.Control;
			this.labelYear.Location = new System.Drawing.Point(326, 35);
			this.labelYear.Name = "labelYear";
			this.labelYear.Size = new System.Drawing.Size(68, 15);
			this.labelYear.TabIndex = 52;
			this.labelYear.Text = "회계 년도 :";
			// 
			// buttonSaveOtherCompanyExcel
			// 
			this.buttonSaveOtherCompanyExcel.BackColor = System.Drawing.Color.CornflowerBlue;
			this.buttonSaveOtherCompanyExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonSaveOtherCompanyExcel.ForeColor = System.Drawing.Color.White;
			this.buttonSaveOtherCompanyExcel.Location = new System.Drawing.Point(392, 118);
			this.buttonSaveOtherCompanyExcel.Name = "buttonSaveOtherCompanyExcel";
			this.buttonSaveOtherCompanyExcel.Size = new System.Drawing.Size(176, 26);
			this.buttonSaveOtherCompanyExcel.TabIndex = 7;
			this.buttonSaveOtherCompanyExcel.Text = "엑셀 업로드";
			this.buttonSaveOtherCompanyExcel.UseVisualStyleBackColor = false;
			this.buttonSaveOtherCompanyExcel.Click += new System.EventHandler(this.buttonSaveOtherCompanyExcel_Click);
			// 
			// comboBoxOtherCompany
			// 
			this.comboBoxOtherCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOtherCompany.FormattingEnabled = true;
			this.comboBoxOtherCompany.Items.AddRange(new object[] {
																	  "엑셀을 받은 업체를 선택해주십시오",
																	  "W4C 결의서/전표(간편)입력"});
			this.comboBoxOtherCompany.Location = new System.Drawing.Point(58, 124);
			this.comboBoxOtherCompany.MaxDropDownItems = 20;
			this.comboBoxOtherCompany.Name = "comboBoxOtherCompany";
			this.comboBoxOtherCompany.Size = new System.Drawing.Size(262, 20);
			this.comboBoxOtherCompany.TabIndex = 6;
			// 
			// buttonSaveNormalExcel
			// 
			this.buttonSaveNormalExcel.BackColor = System.Drawing.Color.CornflowerBlue;
			this.buttonSaveNormalExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonSaveNormalExcel.ForeColor = System.Drawing.Color.White;
			this.buttonSaveNormalExcel.Location = new System.Drawing.Point(1, 290);
			this.buttonSaveNormalExcel.Name = "buttonSaveNormalExcel";
			this.buttonSaveNormalExcel.Size = new System.Drawing.Size(329, 66);
			this.buttonSaveNormalExcel.TabIndex = 0;
			this.buttonSaveNormalExcel.Text = "회계 장부에 저장";
			this.buttonSaveNormalExcel.UseVisualStyleBackColor = false;
			this.buttonSaveNormalExcel.Click += new System.EventHandler(this.buttonSaveNormalExcel_Click);
			// 
			// buttonReadExcel
			// 
			this.buttonReadExcel.BackColor = System.Drawing.Color.CornflowerBlue;
			this.buttonReadExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonReadExcel.ForeColor = System.Drawing.Color.White;
			this.buttonReadExcel.Location = new System.Drawing.Point(111, 34);
			this.buttonReadExcel.Name = "buttonReadExcel";
			this.buttonReadExcel.Size = new System.Drawing.Size(329, 26);
			this.buttonReadExcel.TabIndex = 1;
			this.buttonReadExcel.Text = "엑셀 파일 불러오기";
			this.buttonReadExcel.UseVisualStyleBackColor = false;
			this.buttonReadExcel.Click += new System.EventHandler(this.buttonReadExcel_Click);
			// 
			// labelExcelCount1
			// 
			this.labelExcelCount1.Location = new System.Drawing.Point(210, 130);
			this.labelExcelCount1.Name = "labelExcelCount1";
			this.labelExcelCount1.Size = new System.Drawing.Size(259, 15);
			this.labelExcelCount1.TabIndex = 40;
			// 
			// comboBoxCode
			// 
			this.comboBoxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCode.Location = new System.Drawing.Point(96, 123);
			this.comboBoxCode.Name = "comboBoxCode";
			this.comboBoxCode.Size = new System.Drawing.Size(206, 20);
			this.comboBoxCode.TabIndex = 23;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(3, 125);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(83, 18);
			this.label7.TabIndex = 22;
			this.label7.Text = "계정";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxOutput
			// 
			this.comboBoxOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOutput.Location = new System.Drawing.Point(96, 95);
			this.comboBoxOutput.Name = "comboBoxOutput";
			this.comboBoxOutput.Size = new System.Drawing.Size(206, 20);
			this.comboBoxOutput.TabIndex = 20;
			// 
			// comboBoxIncome
			// 
			this.comboBoxIncome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIncome.Location = new System.Drawing.Point(96, 67);
			this.comboBoxIncome.Name = "comboBoxIncome";
			this.comboBoxIncome.Size = new System.Drawing.Size(206, 20);
			this.comboBoxIncome.TabIndex = 19;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(3, 97);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(83, 18);
			this.label9.TabIndex = 11;
			this.label9.Text = "지출금액 *";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(3, 69);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(83, 18);
			this.label8.TabIndex = 10;
			this.label8.Text = "수입금액 *";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxMemo
			// 
			this.comboBoxMemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMemo.Location = new System.Drawing.Point(96, 39);
			this.comboBoxMemo.Name = "comboBoxMemo";
			this.comboBoxMemo.Size = new System.Drawing.Size(206, 20);
			this.comboBoxMemo.TabIndex = 8;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(3, 41);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(83, 18);
			this.label6.TabIndex = 7;
			this.label6.Text = "적요";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxDate
			// 
			this.comboBoxDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDate.Location = new System.Drawing.Point(96, 11);
			this.comboBoxDate.Name = "comboBoxDate";
			this.comboBoxDate.Size = new System.Drawing.Size(206, 20);
			this.comboBoxDate.TabIndex = 6;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 13);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(83, 18);
			this.label5.TabIndex = 5;
			this.label5.Text = "날짜 *";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelNormalExcel
			// 
			this.panelNormalExcel.Controls.Add(this.panelSaveNormalExcelStep2);
			this.panelNormalExcel.Controls.Add(this.buttonReadExcel);
			this.panelNormalExcel.Controls.Add(this.labelExcelCount1);
			this.panelNormalExcel.Controls.Add(this.label17);
			this.panelNormalExcel.Location = new System.Drawing.Point(734, 140);
			this.panelNormalExcel.Name = "panelNormalExcel";
			this.panelNormalExcel.Size = new System.Drawing.Size(878, 542);
			this.panelNormalExcel.TabIndex = 20;
			this.panelNormalExcel.Visible = false;
			// 
			// panelSaveNormalExcelStep2
			// 
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxClient);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label5);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxBCode);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label7);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxMoneyFrom);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxOutput);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label4);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxCode);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label3);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxIncome);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label2);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label9);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxOpCode);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label8);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label1);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxMemo);
			this.panelSaveNormalExcelStep2.Controls.Add(this.label6);
			this.panelSaveNormalExcelStep2.Controls.Add(this.buttonSaveNormalExcel);
			this.panelSaveNormalExcelStep2.Controls.Add(this.comboBoxDate);
			this.panelSaveNormalExcelStep2.Location = new System.Drawing.Point(110, 159);
			this.panelSaveNormalExcelStep2.Name = "panelSaveNormalExcelStep2";
			this.panelSaveNormalExcelStep2.Size = new System.Drawing.Size(342, 385);
			this.panelSaveNormalExcelStep2.TabIndex = 43;
			this.panelSaveNormalExcelStep2.Visible = false;
			// 
			// comboBoxClient
			// 
			this.comboBoxClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxClient.Location = new System.Drawing.Point(96, 179);
			this.comboBoxClient.Name = "comboBoxClient";
			this.comboBoxClient.Size = new System.Drawing.Size(206, 20);
			this.comboBoxClient.TabIndex = 51;
			// 
			// comboBoxBCode
			// 
			this.comboBoxBCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBCode.Location = new System.Drawing.Point(96, 207);
			this.comboBoxBCode.Name = "comboBoxBCode";
			this.comboBoxBCode.Size = new System.Drawing.Size(206, 20);
			this.comboBoxBCode.TabIndex = 50;
			// 
			// comboBoxMoneyFrom
			// 
			this.comboBoxMoneyFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMoneyFrom.Location = new System.Drawing.Point(96, 235);
			this.comboBoxMoneyFrom.Name = "comboBoxMoneyFrom";
			this.comboBoxMoneyFrom.Size = new System.Drawing.Size(206, 20);
			this.comboBoxMoneyFrom.TabIndex = 49;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(3, 237);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(83, 18);
			this.label4.TabIndex = 48;
			this.label4.Text = "자금원천";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 181);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(83, 18);
			this.label3.TabIndex = 47;
			this.label3.Text = "거래처";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 209);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 18);
			this.label2.TabIndex = 46;
			this.label2.Text = "사업명";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxOpCode
			// 
			this.comboBoxOpCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOpCode.Location = new System.Drawing.Point(96, 151);
			this.comboBoxOpCode.Name = "comboBoxOpCode";
			this.comboBoxOpCode.Size = new System.Drawing.Size(206, 20);
			this.comboBoxOpCode.TabIndex = 45;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 153);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 18);
			this.label1.TabIndex = 44;
			this.label1.Text = "상대계정";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(112, 68);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(479, 23);
			this.label17.TabIndex = 6;
			this.label17.Text = "* 범용 엑셀은 1 번줄은 제목만 2 번줄부터 자료만 존재하는 양식이어야 합니다. ";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelOtherCompanyExcel
			// 
			this.panelOtherCompanyExcel.Controls.Add(this.label16);
			this.panelOtherCompanyExcel.Controls.Add(this.label11);
			this.panelOtherCompanyExcel.Controls.Add(this.label10);
			this.panelOtherCompanyExcel.Controls.Add(this.label18);
			this.panelOtherCompanyExcel.Controls.Add(this.comboBoxOtherCompany);
			this.panelOtherCompanyExcel.Controls.Add(this.buttonSaveOtherCompanyExcel);
			this.panelOtherCompanyExcel.Location = new System.Drawing.Point(53, 189);
			this.panelOtherCompanyExcel.Name = "panelOtherCompanyExcel";
			this.panelOtherCompanyExcel.Size = new System.Drawing.Size(659, 254);
			this.panelOtherCompanyExcel.TabIndex = 21;
			this.panelOtherCompanyExcel.Visible = false;
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.SystemColors.Control;
			this.label16.Location = new System.Drawing.Point(55, 197);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(537, 20);
			this.label16.TabIndex = 55;
			this.label16.Text = "* 엑셀에 계좌 번호가 있을 경우 해당 계좌로 없을 경우 상단의 [연동 계좌] 로 기본 설정됩니다.";
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.SystemColors.Control;
			this.label11.Location = new System.Drawing.Point(56, 79);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(537, 20);
			this.label11.TabIndex = 54;
			this.label11.Text = "최초 한번만 제공해주시면 되며 업데이트 후부터는 이 페이지에서 직접 업로드하실 수 있습니다.";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.SystemColors.Control;
			this.label10.Location = new System.Drawing.Point(56, 55);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(537, 20);
			this.label10.TabIndex = 53;
			this.label10.Text = "업체(기관) 엑셀 파일을 고객 센터로 제공해주시면 빠른 시간내로 지원해드리고 있습니다.";
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(55, 166);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(479, 23);
			this.label18.TabIndex = 7;
			this.label18.Text = "* 업체(기관) 엑셀 파일은 편집이나 재저장없이 원본 그대로 불러와주십시오.";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.label14);
			this.panelTop.Controls.Add(this.comboBoxBankMoneyFrom);
			this.panelTop.Controls.Add(this.comboBoxBankBCode);
			this.panelTop.Controls.Add(this.comboBoxBankNickBank);
			this.panelTop.Controls.Add(this.comboBoxYear);
			this.panelTop.Controls.Add(this.comboBoxBankAccount);
			this.panelTop.Controls.Add(this.comboBoxBankNick);
			this.panelTop.Controls.Add(this.labelYear);
			this.panelTop.Controls.Add(this.label13);
			this.panelTop.Controls.Add(this.buttonBankExcel2);
			this.panelTop.Controls.Add(this.buttonOtherCompanyExcel2);
			this.panelTop.Controls.Add(this.buttonNormalExcel2);
			this.panelTop.Controls.Add(this.label15);
			this.panelTop.Controls.Add(this.labelTime);
			this.panelTop.Controls.Add(this.progressBar1);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(1565, 92);
			this.panelTop.TabIndex = 46;
			// 
			// comboBoxBankMoneyFrom
			// 
			this.comboBoxBankMoneyFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBankMoneyFrom.Location = new System.Drawing.Point(1449, 33);
			this.comboBoxBankMoneyFrom.Name = "comboBoxBankMoneyFrom";
			this.comboBoxBankMoneyFrom.Size = new System.Drawing.Size(206, 20);
			this.comboBoxBankMoneyFrom.TabIndex = 57;
			this.comboBoxBankMoneyFrom.Visible = false;
			// 
			// comboBoxBankBCode
			// 
			this.comboBoxBankBCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBankBCode.Location = new System.Drawing.Point(1213, 25);
			this.comboBoxBankBCode.Name = "comboBoxBankBCode";
			this.comboBoxBankBCode.Size = new System.Drawing.Size(206, 20);
			this.comboBoxBankBCode.TabIndex = 56;
			this.comboBoxBankBCode.Visible = false;
			// 
			// comboBoxBankNickBank
			// 
			this.comboBoxBankNickBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBankNickBank.Location = new System.Drawing.Point(1506, 59);
			this.comboBoxBankNickBank.Name = "comboBoxBankNickBank";
			this.comboBoxBankNickBank.Size = new System.Drawing.Size(206, 20);
			this.comboBoxBankNickBank.TabIndex = 55;
			this.comboBoxBankNickBank.Visible = false;
			// 
			// comboBoxBankAccount
			// 
			this.comboBoxBankAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBankAccount.Location = new System.Drawing.Point(1294, 59);
			this.comboBoxBankAccount.Name = "comboBoxBankAccount";
			this.comboBoxBankAccount.Size = new System.Drawing.Size(206, 20);
			this.comboBoxBankAccount.TabIndex = 54;
			this.comboBoxBankAccount.Visible = false;
			// 
			// comboBoxBankNick
			// 
			this.comboBoxBankNick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBankNick.Location = new System.Drawing.Point(87, 31);
			this.comboBoxBankNick.Name = "comboBoxBankNick";
			this.comboBoxBankNick.Size = new System.Drawing.Size(206, 20);
			this.comboBoxBankNick.TabIndex = 52;
			this.comboBoxBankNick.SelectedIndexChanged += new System.EventHandler(this.comboBoxBankNick_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Location = new System.Drawing.Point(3, 29);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(89, 23);
			this.label13.TabIndex = 53;
			this.label13.Text = "연동 계좌";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonBankExcel2
			// 
			this.buttonBankExcel2.Location = new System.Drawing.Point(994, 26);
			this.buttonBankExcel2.Name = "buttonBankExcel2";
			this.buttonBankExcel2.Size = new System.Drawing.Size(131, 31);
			this.buttonBankExcel2.TabIndex = 10;
			this.buttonBankExcel2.Text = "은행 엑셀";
			this.buttonBankExcel2.UseVisualStyleBackColor = true;
			this.buttonBankExcel2.Click += new System.EventHandler(this.buttonBankExcel2_Click);
			// 
			// buttonOtherCompanyExcel2
			// 
			this.buttonOtherCompanyExcel2.Location = new System.Drawing.Point(857, 25);
			this.buttonOtherCompanyExcel2.Name = "buttonOtherCompanyExcel2";
			this.buttonOtherCompanyExcel2.Size = new System.Drawing.Size(131, 31);
			this.buttonOtherCompanyExcel2.TabIndex = 9;
			this.buttonOtherCompanyExcel2.Text = "업체(기관) 엑셀";
			this.buttonOtherCompanyExcel2.UseVisualStyleBackColor = true;
			this.buttonOtherCompanyExcel2.Click += new System.EventHandler(this.buttonOtherCompanyExcel_Click);
			// 
			// buttonNormalExcel2
			// 
			this.buttonNormalExcel2.Location = new System.Drawing.Point(720, 25);
			this.buttonNormalExcel2.Name = "buttonNormalExcel2";
			this.buttonNormalExcel2.Size = new System.Drawing.Size(131, 31);
			this.buttonNormalExcel2.TabIndex = 8;
			this.buttonNormalExcel2.Text = "범용 엑셀";
			this.buttonNormalExcel2.UseVisualStyleBackColor = true;
			this.buttonNormalExcel2.Click += new System.EventHandler(this.buttonNormalExcel_Click);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(636, 29);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(89, 23);
			this.label15.TabIndex = 4;
			this.label15.Text = "엑셀 유형";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "엑셀 파일|*.xls;*.xlsx";
			// 
			// panelBankExcel
			// 
			this.panelBankExcel.Controls.Add(this.label12);
			this.panelBankExcel.Controls.Add(this.comboBoxBank);
			this.panelBankExcel.Controls.Add(this.buttonSaveBankExcel);
			this.panelBankExcel.Location = new System.Drawing.Point(27, 466);
			this.panelBankExcel.Name = "panelBankExcel";
			this.panelBankExcel.Size = new System.Drawing.Size(659, 254);
			this.panelBankExcel.TabIndex = 55;
			this.panelBankExcel.Visible = false;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.SystemColors.Control;
			this.label12.Location = new System.Drawing.Point(56, 79);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(537, 20);
			this.label12.TabIndex = 54;
			this.label12.Text = "* 은행 엑셀 파일은 편집이나 재저장없이 원본 그대로 불러와주십시오.";
			// 
			// comboBoxBank
			// 
			this.comboBoxBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBank.FormattingEnabled = true;
			this.comboBoxBank.Items.AddRange(new object[] {
															  "[은행 선택]",
															  "경남은행",
															  "광주은행",
															  "국민은행",
															  "기업은행",
															  "농협",
															  "대구은행",
															  "부산은행",
															  "산업은행",
															  "신한은행",
															  "신협",
															  "수협",
															  "새마을금고",
															  "씨티은행",
															  "외환은행",
															  "우리은행",
															  "우체국",
															  "전북은행",
															  "제일은행",
															  "제주은행",
															  "하나은행",
															  "동양 CMA"});
			this.comboBoxBank.Location = new System.Drawing.Point(58, 135);
			this.comboBoxBank.MaxDropDownItems = 20;
			this.comboBoxBank.Name = "comboBoxBank";
			this.comboBoxBank.Size = new System.Drawing.Size(262, 20);
			this.comboBoxBank.TabIndex = 6;
			// 
			// buttonSaveBankExcel
			// 
			this.buttonSaveBankExcel.BackColor = System.Drawing.Color.CornflowerBlue;
			this.buttonSaveBankExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonSaveBankExcel.ForeColor = System.Drawing.Color.White;
			this.buttonSaveBankExcel.Location = new System.Drawing.Point(392, 129);
			this.buttonSaveBankExcel.Name = "buttonSaveBankExcel";
			this.buttonSaveBankExcel.Size = new System.Drawing.Size(176, 26);
			this.buttonSaveBankExcel.TabIndex = 7;
			this.buttonSaveBankExcel.Text = "엑셀 업로드";
			this.buttonSaveBankExcel.UseVisualStyleBackColor = false;
			this.buttonSaveBankExcel.Click += new System.EventHandler(this.buttonSaveBankExcel_Click);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.SystemColors.Control;
			this.label14.Location = new System.Drawing.Point(479, 34);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(116, 17);
			this.label14.TabIndex = 58;
			this.label14.Text = "(계정 연도 기준)";
			// 
			// FormUploadExcel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1565, 757);
			this.Controls.Add(this.panelBankExcel);
			this.Controls.Add(this.panelNormalExcel);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelOtherCompanyExcel);
			this.Name = "FormUploadExcel";
			this.Text = "엑셀 업로드";
			this.Activated += new System.EventHandler(this.FormUploadExcel_Activated);
			this.Load += new System.EventHandler(this.FormUploadExcel_Load);
			this.panelNormalExcel.ResumeLayout(false);
			this.panelSaveNormalExcelStep2.ResumeLayout(false);
			this.panelOtherCompanyExcel.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panelBankExcel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
