/*
 * Writes the rows of the dw_userPaid DataWindow to a file as an HTML table with Office-specific
 * CSS, so a spreadsheet application can open it as a worksheet. A DrawItem handler also paints the
 * form's tab headers. SaveAsExcel streams its output in a fixed order: namespaces and style
 * classes, column widths, a title row and a header row, then one table row per DataWindow row,
 * then a totals row filled from computed fields evaluated at the last row, then a hidden width
 * row. The title, header, data, totals and hidden rows each cover the same 29 grid columns, so a
 * layout change must be applied to all of them and to the col elements together.
 */
using Sybase.DataWindow;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace nordelor {
    public partial class FormPersonInChargeMode : Form {
        /// <summary>
        /// Builds the whole worksheet in one pass over a writer that is opened here and closed at
        /// the end. as_title appears twice: in the HTML title and in the merged title cell.
        /// Everything else comes from dw_userPaid, which must already hold its rows, because
        /// RowCount, item values and computed fields are read from it directly. The order of the
        /// writes is the order of rows on the sheet, so a section cannot be moved without moving
        /// its rows.
        /// </summary>
        private void SaveAsExcel(string as_file, string as_title, string as_date, string as_name) {
            // FileMode.Create replaces an existing file at as_file or creates a new one, so an
            // earlier export to the same path is overwritten; a bad path or a locked file throws
            // here before anything is written.
            FileStream fileStream = new FileStream(as_file, FileMode.Create);
            // The UTF-8 writer matches the charset declared in the meta tag below, which the
            // Korean captions and font names in the markup depend on.
            StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.UTF8);
            // The o and x namespace declarations, together with the ProgId meta tag, mark this
            // HTML as an Office spreadsheet document, so the mso-* properties and the conditional
            // block further down are honoured.
            streamWriter.WriteLine("<html xmlns:o='urn:schemas-microsoft-com:office:office'");
            streamWriter.WriteLine("xmlns:x='urn:schemas-microsoft-com:office:excel'");
            streamWriter.WriteLine("xmlns='http://www.w3.org/TR/REC-html40'>");
            streamWriter.WriteLine("<head>");
            streamWriter.WriteLine("<meta http-equiv=Content-Type content='text/html; charset=utf-8'>");
            streamWriter.WriteLine("<meta name=ProgId content=Excel.Sheet>");
            streamWriter.WriteLine("<meta name=Generator content='Microsoft Excel 11'>");
            streamWriter.WriteLine("<title>" + as_title + "</title>");
            // The style sheet sits inside an HTML comment so ordinary HTML readers skip it while
            // the spreadsheet parser still reads it; the table rule fixes '.' as the displayed
            // decimal separator and ',' as the thousands separator.
            streamWriter.WriteLine(" <style>");
            streamWriter.WriteLine(" <!--table");
            streamWriter.WriteLine(" \t{mso-displayed-decimal-separator:'\\.';mso-displayed-thousand-separator:'\\,';} ");
            streamWriter.WriteLine(" \t@page ");
            streamWriter.WriteLine(" \t\t{margin:1.0in .34in .64in .33in;mso-header-margin:.5in;mso-footer-margin:.5in;} ");
            streamWriter.WriteLine(" \trt ");
            // rt elements are hidden with display:none, so the empty ruby annotations appended to
            // many cells below add no visible text.
            streamWriter.WriteLine(" \t\t{color:windowtext;font-size:8.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-char-type:none;display:none;} ");
            streamWriter.WriteLine(" \ttr ");
            streamWriter.WriteLine(" \t\t{mso-height-source:auto;mso-ruby-visibility:none;} ");
            streamWriter.WriteLine(" \tcol ");
            streamWriter.WriteLine(" \t\t{mso-width-source:auto;mso-ruby-visibility:none;} ");
            streamWriter.WriteLine(" \tbr ");
            // mso-data-placement:same-cell keeps a line break inside a cell in that cell instead
            // of starting a new row.
            streamWriter.WriteLine(" \t\t{mso-data-placement:same-cell;} ");
            streamWriter.WriteLine(" \truby ");
            streamWriter.WriteLine(" \t\t{ruby-align:left;} ");
            streamWriter.WriteLine(" \t.style17 ");
            // style17 is a named comma style with a thousands-separated integer format; xl70 names
            // it as its parent and repeats the same number format.
            streamWriter.WriteLine(" \t\t{mso-number-format:'_-* \\#\\,\\#\\#0_-\\;\\\\-* \\#\\,\\#\\#0_-\\;_-* \\0022-\\0022_-\\;_-\\@_-';mso-style-name:'Comma \\[0\\]';mso-style-id:6;} ");
            streamWriter.WriteLine(" \t.style0 ");
            // style0 is the Normal base style; td and most xl classes name it as mso-style-parent
            // and override only borders, alignment, backgrounds and number formats.
            streamWriter.WriteLine(" \t\t{mso-number-format:General;text-align:general;vertical-align:middle;white-space:nowrap;mso-rotate:0;mso-background-source:auto;mso-pattern:auto;color:windowtext;font-size:10.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;border:none;mso-protection:locked visible;mso-style-name:Normal;mso-style-id:0;} ");
            streamWriter.WriteLine(" \t.font6 ");
            streamWriter.WriteLine(" \t\t{color:windowtext;font-size:8.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:'맑은 고딕', monospace;mso-font-charset:129;} ");
            streamWriter.WriteLine(" \ttd ");
            // The td rule gives every cell the Normal font, General number format, middle vertical
            // alignment and no wrapping, so a cell without a class still looks like style0.
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;padding-top:1px;padding-right:1px;padding-left:1px;mso-ignore:padding;color:windowtext;font-size:10.0pt;font-weight:400;font-style:normal;text-decoration:none;font-family:돋움, monospace;mso-font-charset:129;mso-number-format:General;text-align:general;vertical-align:middle;border:none;mso-background-source:auto;mso-pattern:auto;mso-protection:locked visible;white-space:nowrap;mso-rotate:0;} ");
            streamWriter.WriteLine(" \t.xl65 ");
            // xl65 and xl66 give the title row its double bottom border; xl65 also centres the
            // merged title text.
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;text-align:center;border-top:none;border-right:none;border-bottom:2.0pt double windowtext;border-left:none;} ");
            streamWriter.WriteLine(" \t.xl66 ");
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;border-top:none;border-right:none;border-bottom:2.0pt double windowtext;border-left:none;} ");
            streamWriter.WriteLine(" \t.xl67 ");
            // xl67 is the grey, centred, fully bordered cell used for every column caption in the
            // header row.
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;text-align:center;border:.5pt solid windowtext;background:#BFBFBF;mso-pattern:black none;} ");
            streamWriter.WriteLine(" \t.xl68 ");
            // xl68 is a plain bordered cell used for the name and memo columns; xl69 adds centring
            // and is used for the sn column.
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;border:.5pt solid windowtext;} ");
            streamWriter.WriteLine(" \t.xl69 ");
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;text-align:center;border:.5pt solid windowtext;} ");
            streamWriter.WriteLine(" \t.xl6922 ");
            // xl6922 shows values as month and day with Korean unit suffixes; it is used for the
            // data1 to data12 cells, the first cell of each month pair.
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;mso-number-format:'mm\\0022월\\0022\\\\ dd\\0022일\\0022';text-align:center;border-top:none;border-right:.5pt solid windowtext;border-bottom:.5pt solid windowtext;border-left:none;} ");
            streamWriter.WriteLine(" \t.xl70 ");
            // xl70 is the bordered comma-number cell used for the payment column and the second
            // cell of each month pair, so a value written as 15000 displays as 15,000.
            streamWriter.WriteLine(" \t\t{mso-style-parent:style17;mso-number-format:'_-* \\#\\,\\#\\#0_-\\;\\\\-* \\#\\,\\#\\#0_-\\;_-* \\0022-\\0022_-\\;_-\\@_-';border:.5pt solid windowtext;} ");
            streamWriter.WriteLine(" \t.xl71 ");
            // xl71, xl72 and xl73 are the totals-row counterparts of the caption, plain and
            // comma-number cells, all on a lighter grey background.
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;text-align:center;border:.5pt solid windowtext;background:#D8D8D8;mso-pattern:black none;} ");
            streamWriter.WriteLine(" \t.xl72 ");
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;border:.5pt solid windowtext;background:#D8D8D8;mso-pattern:black none;} ");
            streamWriter.WriteLine(" \t.xl73 ");
            streamWriter.WriteLine(" \t\t{mso-style-parent:style0;mso-number-format:'_-* \\#\\,\\#\\#0_-\\;\\\\-* \\#\\,\\#\\#0_-\\;_-* \\0022-\\0022_-\\;_-\\@_-';border:.5pt solid windowtext;background:#D8D8D8;mso-pattern:black none;} ");
            streamWriter.WriteLine(" \t.xl82 ");
            // xl82 forces the text format '@', so the start-month value stays exactly as the
            // DataWindow returns it instead of being reinterpreted as a number or date.
            streamWriter.WriteLine(" \t\t\t{mso-style-parent:style0;mso-number-format:'\\@';text-align:center;border-top:.5pt solid windowtext;border-right:.5pt solid windowtext;border-bottom:.5pt solid windowtext;border-left:none;background:#BFBFBF;mso-pattern:black none;}");
            streamWriter.WriteLine(" -->");
            streamWriter.WriteLine(" </style> ");
            streamWriter.WriteLine("  </head>");
            // The fixed table width is the sum of the col widths below: 149 + 78 + 94 + 25 × 90 +
            // 717 = 3288 pixels, and 112 + 58 + 70 + 25 × 68 + 538 = 2478 pt, so adding or
            // resizing a column means updating both totals.
            streamWriter.WriteLine(" <table border=0 cellpadding=0 cellspacing=0 width=3288 style='border-collapse: collapse;table-layout:fixed;width:2478pt'> ");
            streamWriter.WriteLine("  <col width=149 style='mso-width-source:userset;mso-width-alt:5952;width:112pt'> ");
            streamWriter.WriteLine("  <col width=78 style='mso-width-source:userset;mso-width-alt:3104;width:58pt'> ");
            streamWriter.WriteLine("  <col width=94 style='mso-width-source:userset;mso-width-alt:3744;width:70pt'> ");
            // span=25 covers the payment column and the 24 month columns (a date and an amount
            // column per month); with the three leading columns and the wide memo column, the grid
            // has 29 columns.
            streamWriter.WriteLine("  <col width=90 span=25 style='mso-width-source:userset;mso-width-alt:3616;width:68pt'> ");
            streamWriter.WriteLine("  <col width=717 style='mso-width-source:userset;mso-width-alt:28672;width:538pt'> ");
            // The first row holds only empty cells with explicit widths and a 10.8pt height,
            // leaving a thin strip above the title.
            streamWriter.WriteLine("  <tr height=14 style='mso-height-source:userset;height:10.8pt'> ");
            streamWriter.WriteLine("   <td height=14 width=149 style='height:10.8pt;width:112pt'></td> ");
            streamWriter.WriteLine("   <td width=78 style='width:58pt'></td> ");
            streamWriter.WriteLine("   <td width=94 style='width:70pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=717 style='width:538pt'></td> ");
            streamWriter.WriteLine("  </tr> ");
            // Title row: the title cell spans the first four columns and the 25 xl66 cells after
            // it fill the rest of the 29 columns, so the double bottom border runs across the full
            // width.
            streamWriter.WriteLine(" <tr height=48 style='mso-height-source:userset;height:36.0pt'> ");
            streamWriter.WriteLine("   <td colspan=4 height=48 class=xl65 style='height:36.0pt'>" + as_title + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            // Filler cells carry an ideographic space U+3000 instead of being empty; the same
            // filler appears in the totals row and after each memo.
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine(" <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl66>\u3000</td> ");
            streamWriter.WriteLine("  </tr> ");
            // A 9.6pt spacer row; colspan=29 with mso-ignore:colspan lets the single empty cell
            // span the grid for layout without becoming a merged cell.
            streamWriter.WriteLine("  <tr height=13 style='mso-height-source:userset;height:9.6pt'> ");
            streamWriter.WriteLine("   <td height=13 colspan=29 style='height:9.6pt;mso-ignore:colspan'></td> ");
            streamWriter.WriteLine(" </tr> ");
            // Header captions: facility name, ID, start month and payment take one column each,
            // each month caption spans two columns, and the memo caption takes the last, giving 4
            // + 12 × 2 + 1 = 29.
            streamWriter.WriteLine("  <tr height=34 style='mso-height-source:userset;height:25.2pt'> ");
            streamWriter.WriteLine("    <td height=34 class=xl67 style='height:25.2pt'>시설명<ruby><font class=''ont6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td class=xl67 style='border-left:none'>아이디<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td class=xl67 style='border-left:none'>시작월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td class=xl67 style='border-left:none'>수납금<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            // colspan=2 places each month caption over the date column and the amount column that
            // the data loop writes for that month.
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>1 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>2 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>3 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>4 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>5 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>6 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>7 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>8 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>9 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>10 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>11 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td colspan=2 class=xl67 style='border-left:none'>12 월<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td class=xl67 style='border-left:none'>납부 메모<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine(" </tr> ");
            // text is rebuilt from scratch for each DataWindow row and written as a single line,
            // so no cells carry over from one row to the next.
            string text = "";
            // DataWindow rows are numbered from 1, so the loop runs i = 1 to RowCount inclusive;
            // with RowCount 0 no data rows are written and the header is followed directly by the
            // totals row.
            for (int i = 1; i < dw_userPaid.RowCount + 1; i++) {
                text = "";
                text += "    <tr height=38 style='mso-height-source:userset;height:28.2pt'> ";
                // Cell order must match the header: username, sn, start date, service pay, then 12
                // month pairs, then the memo. A null string item becomes an empty string under C#
                // concatenation, leaving the cell blank.
                text = text + "   <td height=38 class=xl68 style='height:28.2pt;border-top:none'>" + dw_userPaid.GetItemString(i, "username") + "<ruby><font  class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl69 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "sn") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                // The start-month value goes into an xl82 text cell and, unlike its neighbours,
                // carries no ruby annotation.
                text = text + "   <td class=xl82 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "m_servicestartdate") + "</td> ";
                // The mso-spacerun span keeps the run of non-breaking spaces as literal padding
                // before the amount; the ?? makes the null case of m_servicepay explicit and has
                // the same result as concatenating null.
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + (dw_userPaid.GetItemString(i, "m_servicepay") ?? "") + "  </td> ";
                // Each month writes two cells: dataN in the date-formatted xl6922 cell, then
                // p_monthN in the comma-formatted xl70 cell, matching the two columns under that
                // month's caption.
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data1") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                // GetItemDouble returns a double that ToString formats with the current culture,
                // so 30000 is written as 30000 and the xl70 format then displays it as 30,000.
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month1").ToString() + "  </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data2") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month2").ToString() + "  </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data3") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month3").ToString() + " </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data4") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month4").ToString() + " </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data5") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month5").ToString() + " </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data6") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month6").ToString() + " </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data7") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month7").ToString() + " </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data8") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month8").ToString() + "  </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data9") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month9").ToString() + "  </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data10") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month10").ToString() + " </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data11") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month11").ToString() + " </td> ";
                text = text + "   <td class=xl6922 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "data12") + "<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ";
                text = text + "   <td class=xl70 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.GetItemDouble(i, "p_month12").ToString() + " </td> ";
                // The memo cell always ends with an ideographic space, so it is never empty even
                // when p_month_memo is null.
                text = text + "   <td class=xl68 style='border-top:none;border-left:none'>" + dw_userPaid.GetItemString(i, "p_month_memo") + "\u3000</td> ";
                text += "  </tr> ";
                // Each DataWindow row becomes exactly one tr, written in a single WriteLine.
                streamWriter.WriteLine(text);
            }
            // Totals row: the caption cell, two blank cells and a padded blank payment cell cover
            // the first four columns. Each month then adds a blank date cell and an amount cell,
            // and a final blank cell sits under the memo column, again 4 + 24 + 1 = 29.
            streamWriter.WriteLine("            <tr height=29 style='mso-height-source:userset;height:21.6pt'> ");
            streamWriter.WriteLine("   <td height=29 class=xl71 style='height:21.6pt;border-top:none'>합계<ruby><font class='font6'><rt class=font6></rt></font></ruby></td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            // The payment column of the totals row holds only padding; only the 12 month amount
            // cells get values.
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0 </span> </td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            // Describe runs the DataWindow expression Evaluate('compute_1', RowCount) and returns,
            // as a string, the value of computed field compute_1 at the last row; compute_N fills
            // the amount cell of month N. With zero rows the row argument is 0.
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_1', " + dw_userPaid.RowCount.ToString() + ")") + " </td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_2', " + dw_userPaid.RowCount.ToString() + ")") + " </td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_3', " + dw_userPaid.RowCount.ToString() + ")") + " </td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_4', " + dw_userPaid.RowCount.ToString() + ")") + "</td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_5', " + dw_userPaid.RowCount.ToString() + ")") + "</td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_6', " + dw_userPaid.RowCount.ToString() + ")") + " </td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_7', " + dw_userPaid.RowCount.ToString() + ")") + "</td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_8', " + dw_userPaid.RowCount.ToString() + ")") + " </td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_9', " + dw_userPaid.RowCount.ToString() + ")") + "</td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_10', " + dw_userPaid.RowCount.ToString() + ")") + "</td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_11', " + dw_userPaid.RowCount.ToString() + ")") + " </td> ");
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("   <td class=xl73 style='border-top:none;border-left:none'><span style='mso-spacerun:yes'>\u00A0\u00A0\u00A0\u00A0 </span>" + dw_userPaid.Describe("Evaluate('compute_12', " + dw_userPaid.RowCount.ToString() + ")") + " </td> ");
            // Last cell of the totals row, under the memo column.
            streamWriter.WriteLine("   <td class=xl72 style='border-top:none;border-left:none'>\u3000</td> ");
            streamWriter.WriteLine("  </tr> ");
            // This conditional block is read only by the spreadsheet parser. Its zero-height
            // hidden row has one cell per column (29 cells) and restates each column width so the
            // grid stays aligned.
            streamWriter.WriteLine("  <![if supportMisalignedColumns]> ");
            streamWriter.WriteLine("  <tr height=0 style='display:none'> ");
            streamWriter.WriteLine("   <td width=149 style='width:112pt'></td> ");
            streamWriter.WriteLine("   <td width=78 style='width:58pt'></td> ");
            streamWriter.WriteLine("   <td width=94 style='width:70pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=90 style='width:68pt'></td> ");
            streamWriter.WriteLine("   <td width=717 style='width:538pt'></td> ");
            streamWriter.WriteLine("  </tr> ");
            streamWriter.WriteLine("  <![endif]> ");
            streamWriter.WriteLine(" </table> ");
            // Closing the writer flushes its buffered text to the file; the file stream is closed
            // after it.
            streamWriter.Close();
            fileStream.Close();
        }
        /// <summary>
        /// Paints one tab header per call. The tab at SelectedIndex is filled with its page's
        /// BackColor and labelled in white; every other tab is filled with Color.Transparent and
        /// labelled in black. The label is drawn in e.Bounds shifted down a few pixels.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e) {
            TabPage tabPage = this.tabControl1.TabPages[e.Index];
            if (e.Index == this.tabControl1.SelectedIndex) {
                e.Graphics.FillRectangle(new SolidBrush(tabPage.BackColor), e.Bounds);
            } else {
                e.Graphics.FillRectangle(new SolidBrush(Color.Transparent), e.Bounds);
            }
            Rectangle bounds2 = e.Bounds;
            // e.State is compared to Selected by exact equality. A state holding only the Selected
            // flag gives an offset of 2 pixels; any other value, including Selected combined with
            // another flag, gives 3.
            int num = (e.State != DrawItemState.Selected) ? 3 : 2;
            bounds2.Offset(0, num);
            // The text colour follows SelectedIndex rather than e.State, so the colour and the
            // vertical offset are chosen from two separate tests of selection.
            if (e.Index == this.tabControl1.SelectedIndex) {
                TextRenderer.DrawText(e.Graphics, tabPage.Text, e.Font, bounds2, Color.White);
            } else {
                TextRenderer.DrawText(e.Graphics, tabPage.Text, e.Font, bounds2, Color.Black);
            }
        }
        /// <summary>
        /// Handles the media player's error event with an empty body, so errors that reach it cause
        /// no action in this form.
        /// </summary>
        private void axWindowsMediaPlayer1_ErrorEvent(object sender, EventArgs e) {
        }
        /// <summary>
        /// Click handler with an empty body; clicking this button does nothing in this form.
        /// </summary>
        private void buttonGuideToUserScreenTop_Click(object sender, EventArgs e) {
        }
    }
}
