// Stand-in for the grid library's expression language, as far as the nordelor program and
// its views use it: FindRow conditions ("userid = 'x'", "db_no = 12"), sort keys, and computed
// fields ("sum(p_month1 for all)"). Operators: or and not = <> != < > <= >= + - * /; literals
// 'text' "text" and numbers; names of columns and computed fields; functions sum/count/min/max/avg
// (x [for all]), if(c, a, b), isnull(x), string(x), trim(x), len(x), abs(x), number(x).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Sybase.DataWindow
{
    /// <summary>A parsed expression: evaluated against a grid and a 1-based row.</summary>
    internal delegate object Eval(DataWindowControl dw, int row);

    internal class Expr
    {
        static readonly Dictionary<string, Eval> cache = new Dictionary<string, Eval>();
        readonly List<string> tok = new List<string>();
        int p;

        public static Eval Parse(string text)
        {
            Eval e;
            lock (cache) if (cache.TryGetValue(text, out e)) return e;
            var x = new Expr(text);
            e = x.Or();
            if (x.p < x.tok.Count) throw new FormatException("expression: unexpected '" + x.tok[x.p] + "' in " + text);
            lock (cache) cache[text] = e;
            return e;
        }

        public static bool True(object v)
        {
            if (v is bool) return (bool)v;
            double? d = Cell.Number(v);
            return d.HasValue && d.Value != 0;
        }

        Expr(string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'' || c == '"')
                {
                    var sb = new StringBuilder("'");
                    i++;
                    while (i < s.Length && s[i] != c) { if (s[i] == '~' && i + 1 < s.Length) i++; sb.Append(s[i++]); }
                    i++;
                    tok.Add(sb.ToString());
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    tok.Add(s.Substring(st, i - st));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    int st = i;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#')) i++;
                    tok.Add(s.Substring(st, i - st).ToLowerInvariant());
                }
                else if ((c == '<' || c == '>' || c == '!') && i + 1 < s.Length && (s[i + 1] == '=' || (c == '<' && s[i + 1] == '>')))
                {
                    tok.Add(s.Substring(i, 2)); i += 2;
                }
                else { tok.Add(c.ToString()); i++; }
            }
        }

        string Peek { get { return p < tok.Count ? tok[p] : null; } }
        bool Take(string t) { if (Peek == t) { p++; return true; } return false; }
        void Need(string t) { if (!Take(t)) throw new FormatException("expression: '" + t + "' expected"); }

        Eval Or()
        {
            Eval a = And();
            while (Take("or")) { Eval l = a, r = And(); a = (d, w) => True(l(d, w)) || True(r(d, w)); }
            return a;
        }
        Eval And()
        {
            Eval a = Not();
            while (Take("and")) { Eval l = a, r = Not(); a = (d, w) => True(l(d, w)) && True(r(d, w)); }
            return a;
        }
        Eval Not()
        {
            if (Take("not")) { Eval x = Not(); return (d, w) => !True(x(d, w)); }
            return Compare();
        }
        Eval Compare()
        {
            Eval l = Add();
            string op = Peek;
            if (op == "=" || op == "<>" || op == "!=" || op == "<" || op == ">" || op == "<=" || op == ">=")
            {
                p++;
                Eval r = Add();
                return (d, w) =>
                {
                    object a = l(d, w), b = r(d, w);
                    if (a == null || b == null) return false;
                    int c = Cmp(a, b);
                    switch (op)
                    {
                        case "=": return c == 0;
                        case "<": return c < 0;
                        case ">": return c > 0;
                        case "<=": return c <= 0;
                        case ">=": return c >= 0;
                        default: return c != 0;
                    }
                };
            }
            return l;
        }

        /// <summary>Orders two values: numerically when both read as numbers, else as text; null first.</summary>
        public static int Cmp(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is double || b is double)
            {
                double? x = Cell.Number(a), y = Cell.Number(b);
                if (x.HasValue && y.HasValue) return x.Value.CompareTo(y.Value);
            }
            return string.CompareOrdinal(Cell.Text(a), Cell.Text(b));
        }

        Eval Add()
        {
            Eval a = Mul();
            while (Peek == "+" || Peek == "-")
            {
                string op = tok[p++];
                Eval l = a, r = Mul();
                a = (d, w) =>
                {
                    object x = l(d, w), y = r(d, w);
                    if (x == null || y == null) return null;
                    if (op == "+" && !(x is double) && !(y is double)) return Cell.Text(x) + Cell.Text(y);
                    double m = Cell.Number(x) ?? 0, n = Cell.Number(y) ?? 0;
                    return op == "+" ? m + n : m - n;
                };
            }
            return a;
        }
        Eval Mul()
        {
            Eval a = Unary();
            while (Peek == "*" || Peek == "/")
            {
                string op = tok[p++];
                Eval l = a, r = Unary();
                a = (d, w) =>
                {
                    double? x = Cell.Number(l(d, w)), y = Cell.Number(r(d, w));
                    if (!x.HasValue || !y.HasValue || (op == "/" && y.Value == 0)) return null;
                    return op == "*" ? x.Value * y.Value : x.Value / y.Value;
                };
            }
            return a;
        }
        Eval Unary()
        {
            if (Take("-")) { Eval x = Unary(); return (d, w) => { double? v = Cell.Number(x(d, w)); return v.HasValue ? (object)(-v.Value) : null; }; }
            return Primary();
        }

        Eval Primary()
        {
            string t = Peek;
            if (t == null) throw new FormatException("expression ends too soon");
            p++;
            if (t == "(") { Eval e = Or(); Need(")"); return e; }
            if (t[0] == '\'') { string s = t.Substring(1); return (d, w) => s; }
            if (char.IsDigit(t[0]) || t[0] == '.') { double v = double.Parse(t, CultureInfo.InvariantCulture); return (d, w) => v; }
            if (Take("("))
            {
                var args = new List<Eval>();
                bool all = false;
                if (!Take(")"))
                {
                    do
                    {
                        args.Add(Or());
                        // Aggregates in this stub always run over every row, whether or not "for
                        // all" is written. Only "for all" is accepted as a range, so "for group 1"
                        // or "for page" fails to parse. The real DataWindow expression language
                        // accepts those ranges and limits the aggregate to them.
                        if (Take("for")) { Take("all"); all = true; }
                    } while (Take(","));
                    Need(")");
                }
                return Function(t, args, all);
            }
            string name = t;
            return (d, w) => d.ValueByName(name, w);
        }

        static Eval Function(string f, List<Eval> a, bool all)
        {
            switch (f)
            {
                case "sum": case "count": case "min": case "max": case "avg":
                    return (d, w) =>
                    {
                        double s = 0; int n = 0; object best = null;
                        for (int r = 1; r <= d.RowCount; r++)
                        {
                            object v = a[0](d, r);
                            if (v == null) continue;
                            n++;
                            s += Cell.Number(v) ?? 0;
                            if (best == null || (f == "min" ? Cmp(v, best) < 0 : Cmp(v, best) > 0)) best = v;
                        }
                        if (f == "count") return (double)n;
                        if (f == "min" || f == "max") return best;
                        if (f == "avg") return n == 0 ? null : (object)(s / n);
                        return s;
                    };
                case "if":
                    return (d, w) => True(a[0](d, w)) ? a[1](d, w) : a[2](d, w);
                case "isnull":
                    return (d, w) => a[0](d, w) == null;
                case "string":
                    return (d, w) => Cell.Text(a[0](d, w));
                case "trim":
                    return (d, w) => { string s = Cell.Text(a[0](d, w)); return s == null ? null : s.Trim(); };
                case "len":
                    return (d, w) => { string s = Cell.Text(a[0](d, w)); return s == null ? null : (object)(double)s.Length; };
                case "abs":
                    return (d, w) => { double? v = Cell.Number(a[0](d, w)); return v.HasValue ? (object)Math.Abs(v.Value) : null; };
                case "number": case "long": case "integer": case "dec": case "real": case "double":
                    return (d, w) => { double? v = Cell.Number(a[0](d, w)); return v.HasValue ? (object)v.Value : null; };
                default:
                    // Any function name not handled above throws FormatException when the
                    // expression is parsed. The real DataWindow expression language has many more
                    // functions, such as left, mid, right and today.
                    throw new FormatException("expression: unknown function " + f);
            }
        }
    }
}
