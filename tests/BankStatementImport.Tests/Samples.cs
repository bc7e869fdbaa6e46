// Makes the sample exports (tiny xls/xlsx/html/text files in each bank's layout), runs the importer while
// closing every message box it shows, and compares what it returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BankStatementImport;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

static class Samples
{
	public static readonly string Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples");

	static Samples() { Directory.CreateDirectory(Dir); }

	// rows: cells separated by '|'
	public static string Xls(string name, params string[] rows) { return Book(new HSSFWorkbook(), name, rows); }
	public static string Xlsx(string name, params string[] rows) { return Book(new XSSFWorkbook(), name, rows); }

	static string Book(IWorkbook wb, string name, string[] rows)
	{
		ISheet sheet = wb.CreateSheet("Sheet1");
		for (int i = 0; i < rows.Length; i++)
		{
			IRow r = sheet.CreateRow(i);
			string[] cells = rows[i].Split('|');
			for (int c = 0; c < cells.Length; c++)
				if (cells[c] != "") r.CreateCell(c).SetCellValue(cells[c]);
		}
		string path = Path.Combine(Dir, name);
		using (var fs = File.Create(path)) wb.Write(fs);
		return path;
	}

	// <table> rows from '|'-separated cells
	public static string Table(string tag, params string[] rows)
	{
		return tag + "\n" + string.Concat(rows.Select(r => "<tr>" + string.Concat(r.Split('|').Select(c => "<td>" + c + "</td>")) + "</tr>\n")) + "</table>\n";
	}

	// a page in another encoding than UTF-8 declares it (euc-kr is code page 949)
	public static string Text(string name, string text, Encoding encoding = null)
	{
		string path = Path.Combine(Dir, name);
		encoding = encoding ?? Encoding.Default;
		File.WriteAllText(path, encoding.CodePage == 949 ? text.Replace("charset=UTF-8", "charset=euc-kr") : text, encoding);
		return path;
	}

	// Runs the importer on a fresh instance; message boxes are closed (their texts collected in boxes).
	public static ArrayList Import(string bank, string file, List<string> boxes = null, BankStatementImporter importer = null)
	{
		importer = importer ?? new BankStatementImporter();
		boxes = boxes ?? new List<string>();
		bool done = false;
		var seen = new HashSet<Form>();
		var closer = new Thread(() =>
		{
			while (!Volatile.Read(ref done))
			{
				try
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
						if (f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && !seen.Contains(f))
						{
							f.BeginInvoke((Action)f.Close);
							seen.Add(f);
							lock (boxes) boxes.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
						}
				}
				catch (InvalidOperationException) { }
				Thread.Sleep(50);
			}
		});
		closer.IsBackground = true;
		closer.Start();
		try { return importer.getDataByExcel(bank, file); }
		finally { Volatile.Write(ref done, true); closer.Join(); }
	}

	// expected rows: "date|memo|income|output|remain|bankBy"
	public static void Check(ArrayList result, params string[] rows)
	{
		Assert.NotNull(result);
		Assert.Equal(rows.Length, (int)result[0]);
		for (int k = 0; k < 6; k++)
			Assert.Equal(rows.Select(r => r.Split('|')[k]).ToArray(), ((ArrayList)result[k + 1]).Cast<object>().Select(o => o.ToString()).ToArray());
	}
}
