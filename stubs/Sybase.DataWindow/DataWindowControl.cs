// Stand-in for the grid control (DataWindowControl) the nordelor program uses: a WinForms
// control that keeps rows in a buffer, shows them under a header, lets the user edit cells, tick
// check boxes, pick from drop-downs and press row buttons, and offers the members the program
// calls. Its views come from the plain-text library named in LibraryList (see Library.cs).
// Cells hold null, text or a number; a number column turns text into a number and is read back
// as text on GetItemString, a text column reads as a number on GetItemDouble.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Sybase.DataWindow
{
    public class DataWindowControl : Control
    {
        class Row { public object[] V; public bool Sel; }

        DwDef def;
        readonly List<Row> rows = new List<Row>();
        readonly Dictionary<string, DataWindowChild> children = new Dictionary<string, DataWindowChild>(StringComparer.OrdinalIgnoreCase);
        string library = "", dwObject = "", sortSpec = "";
        int curRow, topRow = 1, hOffset, redrawOff;
        string curCol = "";
        readonly TextBox box = new TextBox();
        readonly ComboBox combo = new ComboBox();
        readonly VScrollBar vbar = new VScrollBar();
        readonly HScrollBar hbar = new HScrollBar();
        DwColumn editCol;
        int editRow;
        bool inAccept, settingEditor;
        Action accepting;                      // stores the value ItemChanged is raised for

        public DataWindowControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = Color.White;
            box.Visible = false;
            box.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            box.TextChanged += (s, e) =>
            {
                if (!settingEditor && editCol != null && EditChanged != null)
                    EditChanged(this, new EditChangedEventArgs { ColumnName = editCol.Name });
            };
            box.KeyDown += BoxKeyDown;
            box.Leave += (s, e) => AcceptText();
            combo.Visible = false;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.SelectedIndexChanged += (s, e) => { if (!settingEditor) AcceptText(); };
            vbar.Dock = DockStyle.Right; vbar.Visible = false;
            hbar.Dock = DockStyle.Bottom; hbar.Visible = false;
            vbar.ValueChanged += (s, e) => { topRow = vbar.Value + 1; PlaceEditor(); Invalidate(); };
            hbar.ValueChanged += (s, e) => { hOffset = hbar.Value; PlaceEditor(); Invalidate(); };
            Controls.Add(box); Controls.Add(combo); Controls.Add(vbar); Controls.Add(hbar);
            CurrentEdit = new EditControl(box);
        }

        // ---- events ---------------------------------------------------------------------
        public event ItemChangedEventHandler ItemChanged;
        public event ItemFocusChangedEventHandler ItemFocusChanged;
        public event EditChangedEventHandler EditChanged;
        public event RowFocusChangingEventHandler RowFocusChanging;
        public event RowFocusChangedEventHandler RowFocusChanged;
        public event ButtonClickedEventHandler ButtonClicked;

        // ---- properties -----------------------------------------------------------------
        public string LibraryList { get { return library; } set { library = value ?? ""; Load(); } }
        public string DataWindowObject { get { return dwObject; } set { dwObject = value ?? ""; Load(); } }
        public Icon Icon { get; set; }
        /// <summary>
        /// ScrollBars and BorderStyle are only stored. The stub draws no border from them, and it
        /// shows its own scroll bars whenever rows or columns overflow, unlike the real control,
        /// which applies these settings.
        /// </summary>
        public DataWindowScrollBars ScrollBars { get; set; }
        public DataWindowBorderStyle BorderStyle { get; set; }
        public EditControl CurrentEdit { get; private set; }
        public int RowCount { get { return rows.Count; } }
        public int CurrentRow { get { return curRow; } }

        /// <summary>The row (0 outside the rows) and object under the mouse pointer now.</summary>
        public ObjectAtPointer ObjectUnderMouse
        {
            get
            {
                Point pt = PointToClient(Control.MousePosition);
                int row; Gob g = HitTest(pt, out row);
                return new ObjectAtPointer(row, g == null ? "" : g.Name);
            }
        }

        void Load()
        {
            HideEditor();
            def = DwDef.Load(library, dwObject);
            rows.Clear();
            children.Clear();
            curRow = 0; curCol = ""; topRow = 1; hOffset = 0; sortSpec = "";
            Changed();
        }

        DwDef Def { get { if (def == null) throw new InvalidOperationException("DataWindow '" + Name + "' has no DataWindow object"); return def; } }

        // ---- rows -----------------------------------------------------------------------
        public int InsertRow() { return InsertRow(0); }
        public int InsertRow(int row)
        {
            var r = new Row { V = new object[Def.Columns.Count] };
            foreach (DwColumn c in def.Columns)
                if (c.Init != null) r.V[c.Index] = c.IsNumber ? (object)Cell.Number(c.Init) : c.Init;
            if (row <= 0 || row > rows.Count) { rows.Add(r); row = rows.Count; }
            else
            {
                rows.Insert(row - 1, r);
                if (curRow >= row) curRow++;
                if (editRow >= row) HideEditor();
            }
            Changed();
            return row;
        }

        public int DeleteRow(int row)
        {
            if (row == 0) row = curRow;
            if (row < 1 || row > rows.Count) return -1;
            if (editRow >= row) HideEditor();
            rows.RemoveAt(row - 1);
            if (curRow > row || curRow > rows.Count) curRow--;
            Changed();
            return 1;
        }

        public int Reset()
        {
            HideEditor();
            rows.Clear();
            curRow = 0; topRow = 1;
            Changed();
            return 1;
        }

        /// <summary>
        /// copyBuffer and targetBuffer are ignored: rows always come from and go to the visible
        /// rows, whereas the real control copies between the Primary, Filter and Delete buffers
        /// named in those arguments.
        /// </summary>
        public int RowsCopy(int startRow, int endRow, DataBuffer copyBuffer, DataWindowControl target, int beforeRow, DataBuffer targetBuffer)
        {
            return Transfer(startRow, endRow, target, beforeRow, false);
        }

        /// <summary>
        /// moveBuffer and targetBuffer are ignored here too, so a move into the Delete buffer just
        /// inserts the rows into the target's visible rows, unlike the real control, which moves
        /// them into the named buffer.
        /// </summary>
        public int RowsMove(int startRow, int endRow, DataBuffer moveBuffer, DataWindowControl target, int beforeRow, DataBuffer targetBuffer)
        {
            return Transfer(startRow, endRow, target, beforeRow, true);
        }

        // Rows travel by column name, so two views that share column names exchange rows.
        int Transfer(int start, int end, DataWindowControl target, int before, bool move)
        {
            CheckRow(start); CheckRow(end);
            target.AcceptText(); AcceptText();
            var list = new List<Row>();
            for (int i = start; i <= end; i++)
            {
                var r = new Row { V = new object[target.Def.Columns.Count] };
                foreach (DwColumn c in target.def.Columns)
                {
                    DwColumn s;
                    if (def.ColumnByName.TryGetValue(c.Name, out s)) r.V[c.Index] = Convert(c, rows[i - 1].V[s.Index]);
                }
                list.Add(r);
            }
            int at = before - 1;
            if (move)
            {
                HideEditor();
                rows.RemoveRange(start - 1, end - start + 1);
                if (target == this && at > start - 1) at -= Math.Min(list.Count, at - (start - 1));
                if (curRow > rows.Count) curRow = rows.Count;
                Changed();
            }
            at = Math.Max(0, Math.Min(at, target.rows.Count));
            target.rows.InsertRange(at, list);
            if (target.curRow > at) target.curRow += list.Count;
            target.Changed();
            return 1;
        }

        void CheckRow(int row)
        {
            if (row < 1 || row > rows.Count)
                throw new ArgumentOutOfRangeException("row", Name + " (" + dwObject + "): no row " + row + " of " + rows.Count);
        }

        DwColumn Column(string name)
        {
            DwColumn c;
            if (!Def.ColumnByName.TryGetValue(name ?? "", out c))
                throw new ArgumentException(Name + " (" + dwObject + "): no column '" + name + "'");
            return c;
        }

        static object Convert(DwColumn c, object v)
        {
            if (v == null) return null;
            if (c.IsNumber) return Cell.Number(v);
            return Cell.Text(v);
        }

        // ---- items ----------------------------------------------------------------------
        public string GetItemString(int row, string column)
        {
            CheckRow(row);
            return Cell.Text(rows[row - 1].V[Column(column).Index]);
        }
        public double GetItemDouble(int row, string column)
        {
            CheckRow(row);
            return Cell.Number(rows[row - 1].V[Column(column).Index]) ?? 0;
        }
        public bool IsItemNull(int row, string column)
        {
            CheckRow(row);
            return rows[row - 1].V[Column(column).Index] == null;
        }
        public int SetItemString(int row, string column, string value) { return SetItem(row, column, value); }
        public int SetItemDouble(int row, string column, double value) { return SetItem(row, column, value); }

        int SetItem(int row, string column, object value)
        {
            CheckRow(row);
            DwColumn c = Column(column);
            rows[row - 1].V[c.Index] = Convert(c, value);
            if (editCol == c && editRow == row) ShowEditor();
            Changed();
            return 1;
        }

        /// <summary>Value of a column or computed field for expressions.</summary>
        internal object ValueByName(string name, int row)
        {
            DwColumn c;
            if (Def.ColumnByName.TryGetValue(name, out c))
                return row >= 1 && row <= rows.Count ? rows[row - 1].V[c.Index] : null;
            Gob g;
            if (def.ByName.TryGetValue(name, out g) && g.Expr != null) return Expr.Parse(g.Expr)(this, row);
            throw new ArgumentException(Name + " (" + dwObject + "): no column or computed field '" + name + "'");
        }

        /// <summary>
        /// This stub only searches forward. With startRow above endRow it returns 0 at once, while
        /// the real control then searches backward from startRow to endRow.
        /// </summary>
        public int FindRow(string expression, int startRow, int endRow)
        {
            Eval e = Expr.Parse(expression);
            int last = Math.Min(endRow, rows.Count);
            for (int r = Math.Max(1, startRow); r <= last; r++)
                if (Expr.True(e(this, r))) return r;
            return 0;
        }

        public int SetSort(string format) { sortSpec = format ?? ""; return 1; }

        public int Sort()
        {
            AcceptText();
            var keys = new List<KeyValuePair<Eval, bool>>();
            foreach (string part in SplitTop(sortSpec))
            {
                string k = part.Trim();
                if (k == "") continue;
                bool desc = false;
                Match m = Regex.Match(k, @"^(.*\S)\s+([aAdD])$");
                if (m.Success) { k = m.Groups[1].Value; desc = m.Groups[2].Value.ToLowerInvariant() == "d"; }
                keys.Add(new KeyValuePair<Eval, bool>(Expr.Parse(k), desc));
            }
            if (keys.Count == 0) return 1;
            var vals = new Dictionary<Row, object[]>();
            for (int i = 0; i < rows.Count; i++)
            {
                var v = new object[keys.Count];
                for (int k = 0; k < keys.Count; k++) v[k] = keys[k].Key(this, i + 1);
                vals[rows[i]] = v;
            }
            var order = new List<Row>(rows);
            var index = new Dictionary<Row, int>();
            for (int i = 0; i < order.Count; i++) index[order[i]] = i;
            order.Sort((a, b) =>
            {
                for (int k = 0; k < keys.Count; k++)
                {
                    int c = Expr.Cmp(vals[a][k], vals[b][k]);
                    if (c != 0) return keys[k].Value ? -c : c;
                }
                return index[a].CompareTo(index[b]);
            });
            HideEditor();
            rows.Clear(); rows.AddRange(order);
            Changed();
            return 1;
        }

        static List<string> SplitTop(string s)
        {
            var list = new List<string>();
            int depth = 0, st = 0; char q = '\0';
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (q != '\0') { if (c == q) q = '\0'; continue; }
                if (c == '\'' || c == '"') q = c;
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == ',' && depth == 0) { list.Add(s.Substring(st, i - st)); st = i + 1; }
            }
            list.Add(s.Substring(st));
            return list;
        }

        public DataWindowChild GetChild(string column)
        {
            DwColumn c = Column(column);
            if (!c.Dddw) throw new ArgumentException(Name + " (" + dwObject + "): column '" + column + "' has no drop-down");
            DataWindowChild ch;
            if (!children.TryGetValue(c.Name, out ch))
            {
                ch = new DataWindowChild();
                ch.Changed = Changed;
                children[c.Name] = ch;
            }
            return ch;
        }

        // ---- focus, selection, scrolling ------------------------------------------------
        public int SetRow(int row)
        {
            if (row < 1 || row > rows.Count) return -1;
            if (row != curRow)
            {
                AcceptText();
                HideEditor();
                int old = curRow;
                if (RowFocusChanging != null) RowFocusChanging(this, new RowFocusChangingEventArgs { CurrentRowNumber = old, NewRowNumber = row });
                curRow = row;
                if (RowFocusChanged != null) RowFocusChanged(this, new RowFocusChangedEventArgs { RowNumber = row });
                Changed();
            }
            return 1;
        }

        public int ScrollToRow(int row)
        {
            if (rows.Count == 0) return -1;
            row = Math.Max(1, Math.Min(row, rows.Count));
            SetRow(row);
            int vis = VisibleRows();
            if (row < topRow) topRow = row;
            else if (row >= topRow + vis) topRow = Math.Max(1, row - vis + 1);
            Changed();
            return 1;
        }

        public int SelectRow(int row, bool select)
        {
            if (row == 0) foreach (Row r in rows) r.Sel = select;
            else if (row > rows.Count || row < 0) return -1;
            else rows[row - 1].Sel = select;
            Changed();
            return 1;
        }

        public int SetColumn(string column)
        {
            DwColumn c = Column(column);
            if (c.Name.Equals(curCol, StringComparison.OrdinalIgnoreCase)) return 1;
            AcceptText();
            curCol = c.Name;
            if (curRow > 0 && c.Editable && c.CheckOn == null && ContainsFocus) ShowEditor(curRow, c);
            else HideEditor();
            if (ItemFocusChanged != null) ItemFocusChanged(this, new ItemFocusChangedEventArgs { RowNumber = curRow, ColumnName = c.Name });
            return 1;
        }

        public string GetColumnName() { return curCol; }

        public void SetRedrawOff() { redrawOff++; }
        public void SetRedrawOn() { redrawOff = 0; Changed(); }

        // ---- editing ----------------------------------------------------------------------
        /// <summary>Puts the text in the edit box into its cell, after ItemChanged has accepted it.</summary>
        public int AcceptText()
        {
            // called from an ItemChanged handler: the value being changed goes into its cell now, so the handler reads it
            if (inAccept) { accepting(); return 1; }
            if (editCol == null || editRow < 1 || editRow > rows.Count) return 1;
            string data = EditorValue();
            object old = rows[editRow - 1].V[editCol.Index];
            if (data == null || data == (Cell.Text(old) ?? "")) return 1;
            return Change(editRow, editCol, data) ? 1 : -1;
        }

        // Raises ItemChanged for a new value typed, ticked or picked; stores it unless rejected.
        bool Change(int row, DwColumn c, string data)
        {
            var e = new ItemChangedEventArgs { RowNumber = row, ColumnName = c.Name, Data = data };
            accepting = () => { if (row <= rows.Count) rows[row - 1].V[c.Index] = c.IsNumber ? (object)Cell.Number(data) : data; };
            inAccept = true;
            try { if (ItemChanged != null) ItemChanged(this, e); }
            finally { inAccept = false; }
            if (e.Action != ItemChangedAction.Accept || row > rows.Count) return false;
            accepting();
            Changed();
            return true;
        }

        string EditorValue()
        {
            if (editCol.Dddw || editCol.List != null)
            {
                var item = combo.SelectedItem as ListItem;
                return item == null ? null : item.Value;
            }
            return box.Text;
        }

        class ListItem
        {
            public string Value, Display;
            public override string ToString() { return Display; }
        }

        void ShowEditor(int row, DwColumn c) { editRow = row; editCol = c; ShowEditor(); }

        void ShowEditor()
        {
            settingEditor = true;
            try
            {
                object v = rows[editRow - 1].V[editCol.Index];
                if (editCol.Dddw || editCol.List != null)
                {
                    box.Visible = false;
                    combo.Items.Clear();
                    if (editCol.Dddw)
                    {
                        foreach (object[] r in GetChild(editCol.Name).Rows)
                            combo.Items.Add(new ListItem { Value = Cell.Text(r[0]), Display = Cell.Text(r[1]) ?? "" });
                    }
                    else foreach (string s in editCol.List) combo.Items.Add(new ListItem { Value = s, Display = s });
                    combo.SelectedIndex = -1;
                    for (int i = 0; i < combo.Items.Count; i++)
                        if (((ListItem)combo.Items[i]).Value == Cell.Text(v)) combo.SelectedIndex = i;
                    combo.Visible = true;
                }
                else
                {
                    combo.Visible = false;
                    string t = Cell.Text(v) ?? "";
                    if (!box.Visible || box.Text != t) { box.Text = t; box.SelectionStart = t.Length; }
                    box.Visible = true;
                }
                PlaceEditor();
            }
            finally { settingEditor = false; }
        }

        void HideEditor()
        {
            editCol = null; editRow = 0;
            box.Visible = false; combo.Visible = false;
        }

        void PlaceEditor()
        {
            if (editCol == null) return;
            Rectangle r = CellRect(editRow, def.ByName[editCol.Name]);
            Control ed = combo.Visible ? (Control)combo : box;
            if (r.Width <= 0 || r.Bottom <= BodyTop || r.Top >= BodyBottom) { ed.Visible = false; return; }
            ed.Bounds = r;
            ed.Visible = true;
            if (ContainsFocus || Focused) ed.Focus();
        }

        void BoxKeyDown(object sender, KeyEventArgs e)
        {
            if (editCol == null) return;
            if (e.KeyCode == Keys.Escape) { ShowEditor(); e.Handled = true; }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab) { AcceptText(); e.Handled = true; e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                int to = editRow + (e.KeyCode == Keys.Down ? 1 : -1);
                DwColumn c = editCol;
                if (AcceptText() == 1 && to >= 1 && to <= rows.Count) { ScrollToRow(to); ShowEditor(to, c); }
                e.Handled = true;
            }
        }

        // ---- Describe / Modify ---------------------------------------------------------
        /// <summary>Reads "object.property" or "Evaluate('expression', row)".</summary>
        public string Describe(string request)
        {
            Match m = Regex.Match(request ?? "", @"^\s*evaluate\s*\(\s*['""](.*)['""]\s*,\s*(\d+)\s*\)\s*$", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                object v = Expr.Parse(m.Groups[1].Value)(this, int.Parse(m.Groups[2].Value));
                return Cell.Text(v) ?? "";
            }
            // Only one object.property request is read. The real Describe takes several requests
            // separated by spaces and answers with one line for each, while here such a string
            // gives "!".
            m = Regex.Match(request ?? "", @"^\s*(\w+)\.(\w+)\s*$");
            Gob g;
            if (!m.Success || def == null || !def.ByName.TryGetValue(m.Groups[1].Value, out g)) return "!";
            return g.Get(m.Groups[2].Value) ?? "?";
        }

        /// <summary>Sets properties: "object.property = 'value'" (several may follow one another).</summary>
        public string Modify(string modString)
        {
            string error = "";
            foreach (Match m in Regex.Matches(modString ?? "", @"(\w+)\.(\w+)\s*=\s*(?:'((?:[^'~]|~.)*)'|""((?:[^""~]|~.)*)""|(\S+))"))
            {
                Gob g;
                if (def == null || !def.ByName.TryGetValue(m.Groups[1].Value, out g)) { error = "Unknown object " + m.Groups[1].Value; continue; }
                string v = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Success ? m.Groups[4].Value : m.Groups[5].Value;
                v = Regex.Replace(v, "~(.)", x =>
                {
                    char c = x.Groups[1].Value[0];
                    // Both ~r and ~n become a line feed, so ~r~n gives two line feeds, whereas the
                    // real control reads ~r as a carriage return. Numeric escapes such as ~013 are
                    // not decoded here; they just lose the tilde.
                    return c == 'r' || c == 'n' ? "\n" : c == 't' ? "\t" : x.Groups[1].Value;
                });
                string prop = m.Groups[2].Value.ToLowerInvariant();
                g.P[prop] = v;
                if (prop == "filename") g.Pic = LoadPicture(v);
            }
            Changed();
            return error;
        }

        static Image LoadPicture(string file)
        {
            string path = file;
            if (!System.IO.File.Exists(path)) path = path.Replace('\\', '/');
            if (!System.IO.File.Exists(path)) return null;
            try { return Image.FromFile(path); } catch (Exception) { return null; }
        }

        // ---- layout and painting -------------------------------------------------------
        int LineH { get { return Font.Height; } }
        int RowH { get { return LineH + 8; } }
        bool HasBand(string band) { return def != null && def.Bands.Exists(g => g.Band == band); }
        int StripH { get { return HasBand("header") ? RowH : 0; } }
        int HeaderH
        {
            get
            {
                int lines = 1;
                if (def != null)
                    foreach (Gob s in def.Slots)
                        if (s.Visible) lines = Math.Max(lines, (s.Head.Get("text") ?? "").Split('\n').Length);
                return lines * LineH + 8;
            }
        }
        int BodyTop { get { return StripH + HeaderH; } }
        int BodyBottom { get { return ClientSize.Height - (hbar.Visible ? hbar.Height : 0) - (HasBand("footer") ? RowH : 0); } }
        int VisibleRows() { return Math.Max(1, (BodyBottom - BodyTop) / RowH); }
        int TotalWidth() { int w = 0; if (def != null) foreach (Gob s in def.Slots) if (s.Visible) w += s.Width; return w; }

        int SlotX(Gob slot)
        {
            int x = -hOffset;
            foreach (Gob s in def.Slots)
            {
                if (s == slot) return x;
                if (s.Visible) x += s.Width;
            }
            return x;
        }

        Rectangle CellRect(int row, Gob slot)
        {
            if (!slot.Visible) return Rectangle.Empty;
            return new Rectangle(SlotX(slot), BodyTop + (row - topRow) * RowH, slot.Width, RowH);
        }

        Gob HitTest(Point pt, out int row)
        {
            row = 0;
            if (def == null) return null;
            Gob slot = null;
            foreach (Gob s in def.Slots)
            {
                if (!s.Visible) continue;
                int x = SlotX(s);
                if (pt.X >= x && pt.X < x + s.Width) { slot = s; break; }
            }
            if (pt.Y < StripH)
            {
                int x = 0;
                foreach (Gob b in def.Bands)
                {
                    if (b.Band != "header") continue;
                    if (pt.X >= x && pt.X < x + b.Width) return b;
                    x += b.Width;
                }
                return null;
            }
            if (pt.Y < BodyTop) return slot == null ? null : slot.Head;
            if (pt.Y >= BodyBottom)
            {
                foreach (Gob b in def.Bands)
                    if (b.Band == "footer" && b.Under == slot && slot != null) return b;
                return null;
            }
            int r = topRow + (pt.Y - BodyTop) / RowH;
            if (r > rows.Count) return null;
            row = r;
            return slot;
        }

        void Changed()
        {
            if (redrawOff > 0) return;
            UpdateScroll();
            PlaceEditor();
            Invalidate();
        }

        void UpdateScroll()
        {
            int vis = VisibleRows();
            if (topRow > Math.Max(1, rows.Count - vis + 1)) topRow = Math.Max(1, rows.Count - vis + 1);
            bool v = rows.Count > vis;
            vbar.Visible = v;
            if (v) { vbar.Minimum = 0; vbar.Maximum = rows.Count - 1; vbar.LargeChange = vis; vbar.SmallChange = 1; vbar.Value = topRow - 1; }
            int avail = ClientSize.Width - (v ? vbar.Width : 0);
            bool h = TotalWidth() > avail;
            hbar.Visible = h;
            if (h) { hbar.Minimum = 0; hbar.Maximum = TotalWidth(); hbar.LargeChange = Math.Max(1, avail); hbar.SmallChange = 20; hOffset = Math.Min(hOffset, TotalWidth()); hbar.Value = hOffset; }
            else hOffset = 0;
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Changed(); }

        string DisplayText(Gob s, int row)
        {
            if (s.Kind == "button" && s.Expr != null) return Cell.Text(Expr.Parse(s.Expr)(this, row)) ?? "";
            if (s.Kind == "button" || s.Kind == "text") return s.Get("text");
            object v;
            DwColumn c = s.Col;
            if (c == null) v = s.Expr == null ? null : Expr.Parse(s.Expr)(this, row);
            else
            {
                v = rows[row - 1].V[c.Index];
                if (c.Dddw && v != null) { DataWindowChild ch; if (children.TryGetValue(c.Name, out ch)) return ch.DisplayOf(v) ?? Cell.Text(v); }
            }
            string fmt = c == null ? "#,##0.##" : c.Format;
            if (fmt != null && v is double) return ((double)v).ToString(fmt, CultureInfo.InvariantCulture);
            return Cell.Text(v) ?? "";
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics gr = pe.Graphics;
            gr.Clear(BackColor);
            if (def == null) return;
            var line = SystemPens.ControlDark;
            var fmt = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
            var head = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
            int x0 = 0;
            foreach (Gob b in def.Bands)
                if (b.Band == "header") { gr.DrawString(b.Get("text") ?? "", Font, Brushes.Navy, new Rectangle(x0 + 2, 0, b.Width, StripH), fmt); x0 += b.Width; }
            foreach (Gob s in def.Slots)
            {
                if (!s.Visible) continue;
                var hr = new Rectangle(SlotX(s), StripH, s.Width, HeaderH);
                gr.FillRectangle(SystemBrushes.Control, hr);
                gr.DrawRectangle(line, hr.X, hr.Y, hr.Width - 1, hr.Height - 1);
                if (s.Head.Kind == "picture") DrawPicture(gr, s.Head, hr);
                else gr.DrawString(s.Head.Get("text") ?? "", Font, SystemBrushes.ControlText, hr, head);
            }
            int last = Math.Min(rows.Count, topRow + VisibleRows());
            for (int r = topRow; r <= last; r++)
            {
                Row row = rows[r - 1];
                foreach (Gob s in def.Slots)
                {
                    if (!s.Visible) continue;
                    Rectangle cr = CellRect(r, s);
                    if (cr.Top >= BodyBottom) break;
                    if (row.Sel) gr.FillRectangle(SystemBrushes.Highlight, cr);
                    gr.DrawRectangle(SystemPens.ControlLight, cr.X, cr.Y, cr.Width - 1, cr.Height - 1);
                    var text = row.Sel ? SystemBrushes.HighlightText : SystemBrushes.WindowText;
                    if (s.Kind == "button") ControlPaint.DrawButton(gr, Rectangle.Inflate(cr, -2, -2), ButtonState.Normal);
                    if (s.Kind == "picture") { DrawPicture(gr, s, cr); continue; }
                    if (s.Col != null && s.Col.CheckOn != null)
                    {
                        var box2 = new Rectangle(cr.X + (cr.Width - 13) / 2, cr.Y + (cr.Height - 13) / 2, 13, 13);
                        ControlPaint.DrawCheckBox(gr, box2, Cell.Text(row.V[s.Col.Index]) == s.Col.CheckOn ? ButtonState.Checked : ButtonState.Normal);
                        continue;
                    }
                    var tf = new StringFormat(fmt);
                    if (s.Kind == "button") tf.Alignment = StringAlignment.Center;
                    else if ((s.Col != null && s.Col.IsNumber) || s.Kind == "compute") tf.Alignment = StringAlignment.Far;
                    gr.DrawString(DisplayText(s, r), Font, s.Kind == "button" ? SystemBrushes.ControlText : text, Rectangle.Inflate(cr, -2, 0), tf);
                }
            }
            if (HasBand("footer"))
            {
                int y = BodyBottom;
                gr.FillRectangle(SystemBrushes.Control, 0, y, ClientSize.Width, RowH);
                foreach (Gob b in def.Bands)
                {
                    if (b.Band != "footer" || b.Under == null || !b.Under.Visible) continue;
                    var rr = new Rectangle(SlotX(b.Under), y, b.Under.Width, RowH);
                    string t = b.Kind == "text" ? b.Get("text") : DisplayText(b, rows.Count);
                    gr.DrawString(t ?? "", Font, SystemBrushes.ControlText, Rectangle.Inflate(rr, -2, 0), new StringFormat(fmt) { Alignment = StringAlignment.Far });
                }
            }
        }

        static void DrawPicture(Graphics gr, Gob g, Rectangle r)
        {
            if (g.Pic != null) gr.DrawImage(g.Pic, r.X + (r.Width - Math.Min(r.Width, g.Pic.Width)) / 2, r.Y + (r.Height - Math.Min(r.Height, g.Pic.Height)) / 2, Math.Min(r.Width, g.Pic.Width), Math.Min(r.Height, g.Pic.Height));
            else gr.DrawRectangle(SystemPens.ControlDark, r.X + r.Width / 2 - 5, r.Y + r.Height / 2 - 5, 10, 10);
        }

        // ---- mouse -------------------------------------------------------------------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            int row; Gob g = HitTest(e.Location, out row);
            if (row > 0 && e.Button == MouseButtons.Left)
            {
                if (AcceptText() == 1)
                {
                    SetRow(row);
                    if (curRow == row && g != null && g.Col != null) ClickCell(row, g.Col);
                }
            }
            base.OnMouseDown(e);
        }

        void ClickCell(int row, DwColumn c)
        {
            bool moved = !c.Name.Equals(curCol, StringComparison.OrdinalIgnoreCase);
            curCol = c.Name;
            if (c.Editable && c.CheckOn == null) ShowEditor(row, c); else HideEditor();
            if (moved && ItemFocusChanged != null) ItemFocusChanged(this, new ItemFocusChangedEventArgs { RowNumber = row, ColumnName = c.Name });
            if (c.CheckOn != null && row <= rows.Count)
            {
                string now = Cell.Text(rows[row - 1].V[c.Index]);
                Change(row, c, now == c.CheckOn ? c.CheckOff : c.CheckOn);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Point pt = PointToClient(Control.MousePosition);
            int row; Gob g = HitTest(pt, out row);
            if (g != null && g.Kind == "button" && row > 0 && ButtonClicked != null) ButtonClicked(this, new ButtonClickedEventArgs());
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!vbar.Visible) return;
            int v = Math.Max(0, Math.Min(vbar.Maximum - vbar.LargeChange + 1, vbar.Value - Math.Sign(e.Delta) * 3));
            vbar.Value = v;
        }
    }
}
