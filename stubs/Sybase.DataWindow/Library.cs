// Stand-in for the grid library's object library reader: reads the DataWindow objects of the
// program from the plain-text library file named in LibraryList (nordelor/nordelor.pbl,
// easynote.pbl). Format, one statement a line ('#' starts a comment):
//   dw NAME                                   starts an object
//   col NAME s|n WIDTH ["TITLE"] [options]    a column (s = text, n = number); WIDTH 0 = hidden
//   button NAME WIDTH "TEXT" ["TITLE"] [expr=E]  a button in each row (clicks raise ButtonClicked;
//                                             its label is E's value when given)
//   picture NAME WIDTH ["TITLE"] [file=F]     a picture in each row
//   compute NAME WIDTH "TITLE" "EXPR" [footer=COL]  a computed field, per row or under COL in the footer
//   text NAME header|footer|detail WIDTH "TEXT"     a text object
// Column options: edit (typed into), check=ON/OFF (check box), dddw (drop-down from GetChild),
// ddlb=A/B/C (fixed list), init=V (initial value), fmt=#,##0 (display format).
// Every slot in a row gets a header object named NAME_sort (or head=N / headpic=N for a picture),
// whose text and tag are the TITLE.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Sybase.DataWindow
{
    internal class DwColumn
    {
        public string Name;
        public int Index;
        public bool IsNumber, Editable, Dddw;
        public string CheckOn, CheckOff, Init, Format;
        public string[] List;
    }

    internal class Gob
    {
        public string Name, Kind, Band;        // Kind: column, button, picture, compute, text, header
        public DwColumn Col;
        public Gob Head;                       // header object over a row slot
        public Gob Under;                      // footer compute: the slot it sits under
        public string Expr;
        public System.Drawing.Image Pic;
        public readonly Dictionary<string, string> P = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public int Width { get { int w; return int.TryParse(Get("width"), out w) ? w : 0; } }
        public bool Visible { get { return Get("visible") != "0" && Width > 0; } }
        public string Get(string p) { string v; return P.TryGetValue(p, out v) ? v : null; }
    }

    internal class DwDef
    {
        public string Name;
        public readonly List<Gob> Slots = new List<Gob>();          // detail band, left to right
        public readonly List<Gob> Bands = new List<Gob>();          // header/footer texts and footer computes
        public readonly List<DwColumn> Columns = new List<DwColumn>();
        public readonly Dictionary<string, DwColumn> ColumnByName = new Dictionary<string, DwColumn>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Gob> ByName = new Dictionary<string, Gob>(StringComparer.OrdinalIgnoreCase);

        void Add(Gob g)
        {
            if (ByName.ContainsKey(g.Name)) throw new FormatException(Name + ": " + g.Name + " defined twice");
            ByName[g.Name] = g;
        }

        /// <summary>Reads object <paramref name="name"/> from the library file, or null when the file is absent.</summary>
        public static DwDef Load(string library, string name)
        {
            if (string.IsNullOrEmpty(library) || string.IsNullOrEmpty(name)) return null;
            string path = library;
            if (!File.Exists(path) && Path.DirectorySeparatorChar == '/') path = path.Replace('\\', '/');
            if (!File.Exists(path)) return null;
            DwDef def = null;
            int lineNo = 0;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                lineNo++;
                List<string> t = Tokens(line);
                if (t.Count == 0) continue;
                if (t[0] == "dw")
                {
                    if (def != null) break;
                    if (t.Count > 1 && t[1].Equals(name, StringComparison.OrdinalIgnoreCase)) def = new DwDef { Name = t[1] };
                    continue;
                }
                if (def == null) continue;
                try { def.Statement(t); }
                catch (Exception ex) { throw new FormatException(path + ":" + lineNo + ": " + ex.Message, ex); }
            }
            if (def == null) throw new ArgumentException("DataWindow object '" + name + "' is not in " + path);
            return def;
        }

        void Statement(List<string> t)
        {
            string kind = t[0];
            var g = new Gob { Name = t[1], Kind = kind, Band = "detail" };
            var opts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var pos = new List<string>();
            for (int i = 2; i < t.Count; i++)
            {
                int eq = t[i].IndexOf('=');
                if (eq > 0 && t[i][0] != '\u0001') opts[t[i].Substring(0, eq)] = Unquote(t[i].Substring(eq + 1));
                else if (t[i] == "edit" || t[i] == "dddw") opts[t[i]] = "";
                else pos.Add(Unquote(t[i]));
            }
            string title = null;
            switch (kind)
            {
                case "col":
                    g.Kind = "column";
                    var c = new DwColumn { Name = g.Name, Index = Columns.Count, IsNumber = pos[0] == "n" || pos[0] == "number" };
                    g.P["width"] = pos[1];
                    title = pos.Count > 2 ? pos[2] : "";
                    c.Editable = opts.ContainsKey("edit");
                    c.Dddw = opts.ContainsKey("dddw");
                    string v;
                    if (opts.TryGetValue("check", out v)) { string[] s = v.Split('/'); c.CheckOn = s[0]; c.CheckOff = s[1]; c.Editable = true; }
                    if (opts.TryGetValue("ddlb", out v)) { c.List = v.Split('/'); c.Editable = true; }
                    if (c.Dddw) c.Editable = true;
                    if (opts.TryGetValue("init", out v)) c.Init = v;
                    if (opts.TryGetValue("fmt", out v)) c.Format = v;
                    g.Col = c;
                    Columns.Add(c);
                    ColumnByName[c.Name] = c;
                    break;
                case "button":
                    g.P["width"] = pos[0]; g.P["text"] = pos[1]; title = pos.Count > 2 ? pos[2] : "";
                    if (opts.ContainsKey("expr")) g.Expr = opts["expr"];
                    break;
                case "picture":
                    g.P["width"] = pos[0]; title = pos.Count > 1 ? pos[1] : "";
                    if (opts.ContainsKey("file")) g.P["filename"] = opts["file"];
                    break;
                case "compute":
                    g.P["width"] = pos[0]; title = pos[1]; g.Expr = pos[2];
                    if (opts.ContainsKey("footer"))
                    {
                        g.Band = "footer";
                        g.Under = ByName[opts["footer"]];
                        Add(g); Bands.Add(g);
                        return;
                    }
                    break;
                case "text":
                    g.Band = pos[0]; g.P["width"] = pos[1]; g.P["text"] = pos[2];
                    if (g.Band != "detail") { Add(g); Bands.Add(g); return; }
                    title = pos.Count > 3 ? pos[3] : "";
                    break;
                default:
                    throw new FormatException("unknown statement " + kind);
            }
            Add(g);
            Slots.Add(g);
            string headName;
            var h = new Gob { Kind = "header", Band = "header" };
            if (opts.TryGetValue("headpic", out headName)) { h.Kind = "picture"; h.Name = headName; }
            else h.Name = opts.TryGetValue("head", out headName) ? headName : g.Name + "_sort";
            h.P["text"] = title; h.P["tag"] = opts.ContainsKey("tag") ? opts["tag"] : title;
            g.Head = h;
            Add(h);
        }

        static string Unquote(string s)
        {
            return s.Length > 0 && s[0] == '\u0001' ? s.Substring(1) : s;
        }

        /// <summary>Splits a line on blanks; "quoted" parts keep their blanks (marked with \u0001 in front).</summary>
        static List<string> Tokens(string line)
        {
            var list = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                char ch = line[i];
                if (char.IsWhiteSpace(ch)) { i++; continue; }
                if (ch == '#') break;
                var sb = new StringBuilder();
                bool quoted = ch == '"';
                while (i < line.Length && !char.IsWhiteSpace(line[i]))
                {
                    if (line[i] == '"')
                    {
                        int end = line.IndexOf('"', i + 1);
                        if (end < 0) throw new FormatException("unclosed quote: " + line);
                        sb.Append(line, i + 1, end - i - 1);
                        i = end + 1;
                    }
                    else sb.Append(line[i++]);
                }
                string tok = sb.ToString();
                list.Add(quoted ? "\u0001" + tok : tok);
            }
            return list;
        }
    }
}
