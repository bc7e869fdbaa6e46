// Stand-in for Excel's COM interop (Microsoft.Office.Interop.Excel): no Excel here. The members the bank importer
// calls do the real work with NPOI: open a workbook (xls/xlsx) or a delimited text / saved web page (OpenText),
// read its cells, save it as .xls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
	public enum XlTextParsingType { xlDelimited = 1, xlFixedWidth = 2 }
	public enum XlTextQualifier { xlTextQualifierDoubleQuote = 1, xlTextQualifierNone = -4142, xlTextQualifierSingleQuote = 2 }
	public enum XlFileFormat { xlExcel9795 = 43, xlWorkbookNormal = -4143, xlOpenXMLWorkbook = 51 }
	public enum XlSaveAsAccessMode { xlExclusive = 3, xlNoChange = 1, xlShared = 2 }

	public class Application
	{
		public Application() { Workbooks = new Workbooks(this); }
		public Workbooks Workbooks { get; private set; }
		public Workbook ActiveWorkbook { get; internal set; }
		/// <summary>
		/// Quit does nothing in this stub; in Excel it shuts down the application.
		/// </summary>
		public void Quit() { }
	}

	public class ApplicationClass : Application { }

	public class Workbooks
	{
		readonly Application app;
		internal Workbooks(Application application) { app = application; }

		// A workbook, or a comma-separated text file (.csv) as Excel opens it.
		public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null, object WriteResPassword = null,
			object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null, object Notify = null, object Converter = null,
			object AddToMru = null, object Local = null, object CorruptLoad = null)
		{
			// Only Filename is read here: ReadOnly, Password, Delimiter and the other arguments
			// are ignored, where Excel applies them.
			try
			{
				using (var fs = File.OpenRead(Filename)) return app.ActiveWorkbook = new Workbook(WorkbookFactory.Create(fs));
			}
			catch (Exception)
			{
				OpenText(Filename, XlPlatform.xlWindows, 1, XlTextParsingType.xlDelimited, XlTextQualifier.xlTextQualifierDoubleQuote,
					false, false, false, true, false, false, null, null, null, null, null, null, null);
				return app.ActiveWorkbook;
			}
		}

		// Delimited text (Origin xlWindows: the system's code page) or, when the file is a saved web page, its tables' rows;
		// a workbook file opens as the workbook, as Excel does.
		public void OpenText(string Filename, object Origin, object StartRow, object DataType, XlTextQualifier TextQualifier,
			object ConsecutiveDelimiter, object Tab, object Semicolon, object Comma, object Space, object Other, object OtherChar,
			object FieldInfo, object TextVisualLayout, object DecimalSeparator, object ThousandsSeparator, object TrailingMinusNumbers, object Local)
		{
			try { using (var fs = File.OpenRead(Filename)) { app.ActiveWorkbook = new Workbook(WorkbookFactory.Create(fs)); return; } }
			catch (Exception) { }
			string text = System.Data.OleDb.ExcelSource.ReadText(Filename);
			// Only the Tab, Semicolon, Comma and Space flags pick delimiters; Other, OtherChar,
			// ConsecutiveDelimiter, FieldInfo and the separator arguments are ignored, unlike
			// Excel's OpenText, which honours them.
			var delims = new List<char>();
			if (true.Equals(Tab)) delims.Add('\t');
			if (true.Equals(Semicolon)) delims.Add(';');
			if (true.Equals(Comma)) delims.Add(',');
			if (true.Equals(Space)) delims.Add(' ');
			IEnumerable<string[]> rows = text.IndexOf("<table", StringComparison.OrdinalIgnoreCase) >= 0
				? System.Data.OleDb.ExcelSource.ReadHtml(text).SelectMany(t => t.Value)
				: text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Skip(Convert.ToInt32(StartRow) - 1)
					.Select(l => l.Split(delims.ToArray()).Select(c => TextQualifier == XlTextQualifier.xlTextQualifierDoubleQuote && c.Length > 1 && c[0] == '"' && c[c.Length - 1] == '"' ? c.Substring(1, c.Length - 2).Replace("\"\"", "\"") : c).ToArray());
			var wb = new HSSFWorkbook();
			ISheet sheet = wb.CreateSheet(Path.GetFileNameWithoutExtension(Filename).Substring(0, Math.Min(31, Path.GetFileNameWithoutExtension(Filename).Length)));
			int i = 0;
			foreach (string[] row in rows)
			{
				IRow r = sheet.CreateRow(i++);
				for (int c = 0; c < row.Length; c++)
					if (row[c] != "") r.CreateCell(c).SetCellValue(row[c]);
			}
			app.ActiveWorkbook = new Workbook(wb);
		}
	}

	public class Workbook : _Workbook
	{
		internal Workbook(IWorkbook book) : base(book) { }
	}

	public class _Workbook
	{
		internal readonly IWorkbook Book;
		internal _Workbook(IWorkbook book) { Book = book; }

		public Sheets Sheets { get { return new Sheets(this); } }

		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
			object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
			object TextVisualLayout, object Local)
		{
			// Only FileFormat is read: password, access mode, backup and the other arguments are
			// ignored, unlike Excel. Any format other than .xlsx writes the workbook in the format
			// it was loaded in.
			IWorkbook book = Book;
			if (XlFileFormat.xlOpenXMLWorkbook.Equals(FileFormat) && Book is HSSFWorkbook)
			{
				// .xlsx: the same cells in an Office Open XML workbook
				book = new NPOI.XSSF.UserModel.XSSFWorkbook();
				for (int i = 0; i < Book.NumberOfSheets; i++)
				{
					ISheet from = Book.GetSheetAt(i), to = book.CreateSheet(from.SheetName);
					foreach (IRow r in from)
						foreach (ICell c in r)
						{
							ICell n = (to.GetRow(r.RowNum) ?? to.CreateRow(r.RowNum)).CreateCell(c.ColumnIndex);
							if (c.CellType == CellType.Numeric) n.SetCellValue(c.NumericCellValue); else n.SetCellValue(c.ToString());
						}
				}
			}
			using (var fs = File.Create(Filename.ToString())) book.Write(fs);
		}

		/// <summary>
		/// Close does nothing in this stub; in Excel it closes the workbook and saves it when
		/// SaveChanges is true.
		/// </summary>
		public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { }
	}

	public class Sheets
	{
		readonly _Workbook book;
		internal Sheets(_Workbook workbook) { book = workbook; }
		/// <summary>
		/// Only a numeric index works here, since a sheet name fails in Convert.ToInt32; Excel's
		/// Sheets also accepts a sheet's name.
		/// </summary>
		public object this[object index] { get { return new _Worksheet(book.Book.GetSheetAt(Convert.ToInt32(index) - 1)); } }
	}

	public class _Worksheet
	{
		internal readonly ISheet Sheet;
		internal _Worksheet(ISheet sheet) { Sheet = sheet; }

		/// <summary>
		/// UsedRange here always starts at A1 and runs to the last row and widest row NPOI holds;
		/// Excel's UsedRange starts at the first used cell.
		/// </summary>
		public Range UsedRange { get { return new Range(this, Sheet.LastRowNum + 1, Sheet.Cast<IRow>().Select(r => (int)r.LastCellNum).DefaultIfEmpty(0).Max()); } }
		public Range Cells { get { return new Range(this, 0, 0); } }
	}

	// A block of cells from A1: its size (Rows.Count, Columns.Count), one cell by [row, column] (1-based), its Value2.
	public class Range
	{
		readonly _Worksheet sheet;
		readonly int rows, columns;
		ICell cell;
		internal Range(_Worksheet worksheet, int rowCount, int columnCount) { sheet = worksheet; rows = rowCount; columns = columnCount; }

		public Range Rows { get { return new Range(sheet, rows, 0); } }
		public Range Columns { get { return new Range(sheet, columns, 0); } }
		public int Count { get { return rows; } }

		public object this[object row, object column]
		{
			get
			{
				IRow r = sheet.Sheet.GetRow(Convert.ToInt32(row) - 1);
				return new Range(sheet, 1, 1) { cell = r == null ? null : r.GetCell(Convert.ToInt32(column) - 1) };
			}
		}

		public object Value2
		{
			get
			{
				if (cell == null || cell.CellType == CellType.Blank) return null;
				if (cell.CellType == CellType.Numeric) return cell.NumericCellValue;
				return new DataFormatter().FormatCellValue(cell);
			}
		}
	}
}
