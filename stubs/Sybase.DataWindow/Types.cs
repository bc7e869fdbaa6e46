// Stand-in for the grid control library's small types (event arguments, delegates, enums,
// drop-down children, pointer info) that the nordelor program uses. Written from its callers.
using System;
using System.Collections.Generic;

namespace Sybase.DataWindow
{
    /// <summary>
    /// Only the primary buffer is defined here, while the library's DataBuffer also has Delete and
    /// Filter, which hold rows that were deleted or filtered out.
    /// </summary>
    public enum DataBuffer { Primary }
    public enum DataWindowScrollBars { None, Horizontal, Vertical, Both, HorizontalAndVertical }
    public enum DataWindowBorderStyle { None, Fixed3D, FixedSingle }
    public enum ItemChangedAction { Accept, Reject, RejectAndAllowFocusChange }

    public class ItemChangedEventArgs : EventArgs
    {
        public int RowNumber { get; internal set; }
        public string ColumnName { get; internal set; }
        public string Data { get; internal set; }
        public ItemChangedAction Action { get; set; }
    }
    public class ItemFocusChangedEventArgs : EventArgs
    {
        public int RowNumber { get; internal set; }
        public string ColumnName { get; internal set; }
    }
    public class EditChangedEventArgs : EventArgs
    {
        public string ColumnName { get; internal set; }
    }
    public class RowFocusChangingEventArgs : EventArgs
    {
        public int CurrentRowNumber { get; internal set; }
        public int NewRowNumber { get; internal set; }
    }
    public class RowFocusChangedEventArgs : EventArgs
    {
        public int RowNumber { get; internal set; }
    }
    public class ButtonClickedEventArgs : EventArgs { }

    public delegate void ItemChangedEventHandler(object sender, ItemChangedEventArgs e);
    public delegate void ItemFocusChangedEventHandler(object sender, ItemFocusChangedEventArgs e);
    public delegate void EditChangedEventHandler(object sender, EditChangedEventArgs e);
    public delegate void RowFocusChangingEventHandler(object sender, RowFocusChangingEventArgs e);
    public delegate void RowFocusChangedEventHandler(object sender, RowFocusChangedEventArgs e);
    public delegate void ButtonClickedEventHandler(object sender, ButtonClickedEventArgs e);

    /// <summary>The object the pointer is over: a row (0 outside the rows) and the named object.</summary>
    public class ObjectAtPointer
    {
        internal ObjectAtPointer(int row, string name) { RowNumber = row; Gob = new GraphicObject(name ?? ""); }
        public int RowNumber { get; private set; }
        public GraphicObject Gob { get; private set; }
    }
    public class GraphicObject
    {
        internal GraphicObject(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>The edit box over the current cell.</summary>
    public class EditControl
    {
        readonly System.Windows.Forms.TextBox box;
        internal EditControl(System.Windows.Forms.TextBox box) { this.box = box; }
        public string Text { get { return box.Text; } }
        public void SelectText(short start, short length)
        {
            int s = Math.Max(0, Math.Min((int)start, box.TextLength));
            box.Select(s, Math.Max(0, Math.Min((int)length, box.TextLength - s)));
        }
    }

    /// <summary>Rows of a drop-down column: each row a value and its display text.</summary>
    public class DataWindowChild
    {
        internal readonly List<object[]> Rows = new List<object[]>();
        internal Action Changed;

        public int Reset() { Rows.Clear(); Notify(); return 1; }
        public int InsertRow(int row)
        {
            if (row <= 0 || row > Rows.Count) { Rows.Add(new object[2]); return Rows.Count; }
            Rows.Insert(row - 1, new object[2]);
            return row;
        }
        public int SetItemString(int row, string column, string value) { return Set(row, column, value); }
        public int SetItemDouble(int row, string column, double value) { return Set(row, column, value); }

        int Set(int row, string column, object value)
        {
            if (row < 1 || row > Rows.Count) throw new ArgumentOutOfRangeException("row", "DataWindowChild: no row " + row);
            string c = column.ToLowerInvariant();
            if (c != "value" && c != "display") throw new ArgumentException("DataWindowChild: no column " + column);
            Rows[row - 1][c == "value" ? 0 : 1] = value;
            Notify();
            return 1;
        }
        void Notify() { if (Changed != null) Changed(); }

        /// <summary>The display text for a value (compared as text), or null when it is not listed.</summary>
        internal string DisplayOf(object value)
        {
            string v = Cell.Text(value);
            foreach (object[] r in Rows)
                if (Cell.Text(r[0]) == v) return Cell.Text(r[1]);
            return null;
        }
    }

    /// <summary>Conversions between cell values (null, string or double) and text.</summary>
    internal static class Cell
    {
        internal static string Text(object v)
        {
            if (v == null) return null;
            if (v is double) return ((double)v).ToString("0.##########", System.Globalization.CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "1" : "0";
            return v.ToString();
        }
        internal static double? Number(object v)
        {
            if (v == null) return null;
            if (v is double) return (double)v;
            if (v is bool) return (bool)v ? 1 : 0;
            double d;
            string s = v.ToString().Replace(",", "").Trim();
            if (double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) return d;
            return null;
        }
    }
}
