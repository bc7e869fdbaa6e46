// Stand-in part of System.Data.OleDb: the Jet/ACE Excel and HTML Import sources
// (Extended Properties "Excel 8.0|Excel 12.0[ Xml]|HTML Import;HDR=YES|NO;IMEX=...").
// The workbook's sheets (xls or xlsx, told apart by content, read with NPOI) or the page's <table>s are loaded
// into in-memory SQLite tables named as Jet names them ("Sheet1$", "Table1"...), all columns text:
// HDR=YES takes the first row as the column names, HDR=NO (or a blank/repeated name) gives F1..Fn.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
	static class ExcelSource
	{
		// Windows reads text without a byte order mark in the ANSI code page, 949 on the Korean Windows the program
		// is made for; here the system's code page first, 949 for text that is not valid in it.
		internal static string ReadText(string file)
		{
			Encoding strict = (Encoding)Encoding.Default.Clone();
			strict.DecoderFallback = DecoderFallback.ExceptionFallback;
			try { return File.ReadAllText(file, strict); }
			catch (DecoderFallbackException) { return File.ReadAllText(file, Encoding.GetEncoding(949)); }
		}

		internal static void Load(SqliteConnection con, string file, string extendedProperties)
		{
			bool hdr = !Regex.IsMatch(extendedProperties, @"HDR\s*=\s*NO", RegexOptions.IgnoreCase);
			var tables = new List<KeyValuePair<string, List<string[]>>>();
			if (extendedProperties.StartsWith("HTML", StringComparison.OrdinalIgnoreCase))
				tables = ReadHtml(ReadText(file));
			else
			{
				IWorkbook wb;
				try { using (var fs = File.OpenRead(file)) wb = WorkbookFactory.Create(fs); }
				catch (Exception) { throw new Exception("External table is not in the expected format."); }
				var fmt = new DataFormatter();
				for (int s = 0; s < wb.NumberOfSheets; s++)
				{
					ISheet sheet = wb.GetSheetAt(s);
					var rows = new List<string[]>();
					var cells = Enumerable.Range(sheet.FirstRowNum, Math.Max(0, sheet.LastRowNum - sheet.FirstRowNum + 1)).Select(sheet.GetRow).ToList();
					int first = cells.Where(r => r != null && r.FirstCellNum >= 0).Select(r => (int)r.FirstCellNum).DefaultIfEmpty(0).Min();
					foreach (IRow r in cells)
						rows.Add(r == null ? new string[0] : Enumerable.Range(first, Math.Max(0, r.LastCellNum - first)).Select(c => fmt.FormatCellValue(r.GetCell(c))).ToArray());
					tables.Add(new KeyValuePair<string, List<string[]>>(sheet.SheetName + "$", rows));
				}
			}
			foreach (var t in tables)
			{
				int n = t.Value.Select(r => r.Length).DefaultIfEmpty(0).Max();
				var names = new List<string>();
				for (int c = 0; c < Math.Max(n, 1); c++)
				{
					string name = hdr && t.Value.Count > 0 && c < t.Value[0].Length ? t.Value[0][c].Trim() : "";
					names.Add(name == "" || names.Contains(name, StringComparer.OrdinalIgnoreCase) ? "F" + (c + 1) : name);
				}
				using (var cmd = new SqliteCommand("create table [" + t.Key.Replace("]", "]]") + "] (" + string.Join(", ", names.Select(c => "[" + c.Replace("]", "]]") + "] text")) + ")", con))
					cmd.ExecuteNonQuery();
				using (var tr = con.BeginTransaction())
				using (var cmd = new SqliteCommand("insert into [" + t.Key.Replace("]", "]]") + "] values (" + string.Join(", ", names.Select(c => "?")) + ")", con))
				{
					foreach (string[] row in t.Value.Skip(hdr ? 1 : 0))
					{
						cmd.Parameters.Clear();
						for (int c = 0; c < names.Count; c++)
							cmd.Parameters.Add(new SqliteParameter { Value = c < row.Length && row[c] != "" ? (object)row[c] : DBNull.Value });
						cmd.ExecuteNonQuery();
					}
					tr.Commit();
				}
			}
		}

		// The page's <table>s in document order, named by their <caption> or Table1, Table2...; a row's cells are
		// the text of its <td>/<th> elements.
		internal static List<KeyValuePair<string, List<string[]>>> ReadHtml(string html)
		{
			var tables = new List<KeyValuePair<string, List<string[]>>>();
			foreach (Match t in Regex.Matches(html, @"<table\b.*?(</table\s*>|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				Match caption = Regex.Match(t.Value, @"<caption\b[^>]*>(.*?)</caption", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				var rows = Regex.Split(t.Value, @"<tr\b[^>]*>", RegexOptions.IgnoreCase).Skip(1)
					.Select(tr => Regex.Split(tr, @"<t[dh]\b[^>]*>", RegexOptions.IgnoreCase).Skip(1).Select(Text).ToArray()).ToList();
				tables.Add(new KeyValuePair<string, List<string[]>>(caption.Success ? Text(caption.Groups[1].Value) : "Table" + (tables.Count + 1), rows));
			}
			return tables;
		}

		static string Text(string fragment)
		{
			fragment = Regex.Replace(fragment, @"</t[dhr]\s*>.*", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(fragment, "<[^>]*>", "")), @"\s+", " ").Trim();
		}
	}
}
