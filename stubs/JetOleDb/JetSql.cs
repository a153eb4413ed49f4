// Stands in for the Jet OLE DB provider, which Mono lacks: rewrites the Access SQL this code
// sends into SQLite's dialect.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// TOP n (also in sub-queries) becomes LIMIT n, True/False -1/0, Now() local time, Left() substr(),
    /// Len() length(), + before a text literal ||, and the Jet form "UPDATE t [AS a], (SELECT ...) b SET
    /// a.x = ... WHERE ..." becomes SQLite's "UPDATE t [AS a] SET x = ... FROM (SELECT ...) b WHERE ...".
    /// Text literals and [names] are left as they are; "?" marks keep their values, in Jet's order.
    /// </summary>
    internal static class JetSql
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static readonly Regex MultiUpdate = new Regex(@"^\s*update\s+(\S+(?:\s+as\s+\w+)?)\s*,\s*(\(.*?\)\s*(?:as\s+)?\w+)\s+set\s+(.*?)\s+where\s+(.*)$", I);

        /// <summary>order[k] is the index of the Jet parameter that the k-th "?" of the result takes.</summary>
        public static string Translate(string sql, out List<int> order)
        {
            // Mask 'text' (\u0001n\u0001), [names] (\u0002n\u0002) and ? marks (\u0003n\u0003).
            List<string> masked = new List<string>();
            StringBuilder sb = new StringBuilder();
            int marks = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '[')
                {
                    char end = c == '[' ? ']' : '\'';
                    int j = i + 1;
                    for (; j < sql.Length - 1; j++)
                    {
                        if (sql[j] != end)
                            continue;
                        if (end == '\'' && sql[j + 1] == '\'')
                            j++;
                        else
                            break;
                    }
                    char tag = c == '[' ? '\u0002' : '\u0001';
                    sb.Append(tag).Append(masked.Count).Append(tag);
                    masked.Add(sql.Substring(i, j - i + 1));
                    i = j;
                }
                else if (c == '?')
                    sb.Append('\u0003').Append(marks++).Append('\u0003');
                else
                    sb.Append(c);
            }
            string s = sb.ToString();

            Match m = MultiUpdate.Match(s);
            if (m.Success)
                s = "update " + m.Groups[1].Value + " set " + Regex.Replace(m.Groups[3].Value, @"(^|,)\s*\w+\.", "$1")
                    + " from " + m.Groups[2].Value + " where " + m.Groups[4].Value;
            s = Regex.Replace(s, @"\btrue\b", "-1", I);
            s = Regex.Replace(s, @"\bfalse\b", "0", I);
            s = Regex.Replace(s, @"\bnow\s*\(\s*\)", "datetime('now','localtime')", I);
            s = Regex.Replace(s, @"\blen\s*\(", "length(", I);
            s = Regex.Replace(s, "\\+(?=\\s*\u0001)", "||");
            s = Left(s);
            s = Top(s);

            List<int> marksOrder = new List<int>();
            s = Regex.Replace(s, "\u0003(\\d+)\u0003", x => { marksOrder.Add(int.Parse(x.Groups[1].Value)); return "?"; });
            order = marksOrder;
            return Regex.Replace(s, "[\u0001\u0002](\\d+)[\u0001\u0002]", x => masked[int.Parse(x.Groups[1].Value)]);
        }

        /// <summary>Left(a, n) becomes substr(a,1, n); the innermost calls are rewritten first.</summary>
        static string Left(string s)
        {
            MatchCollection ms = Regex.Matches(s, @"\bleft\s*\(", I);
            for (int k = ms.Count - 1; k >= 0; k--)
            {
                int start = ms[k].Index + ms[k].Length, comma = ArgumentEnd(s, start, true);
                if (comma < s.Length && s[comma] == ',')
                    s = s.Insert(comma + 1, "1,");
                s = s.Substring(0, ms[k].Index) + "substr(" + s.Substring(start);
            }
            return s;
        }

        /// <summary>"select top n ..." becomes "select ... LIMIT n", the LIMIT going where that
        /// (sub-)query ends.</summary>
        static string Top(string s)
        {
            MatchCollection ms = Regex.Matches(s, @"\bselect\s+top\s+(\d+)\s+", I);
            for (int k = ms.Count - 1; k >= 0; k--)
            {
                Match m = ms[k];
                int end = ArgumentEnd(s, m.Index + m.Length, false);
                s = s.Insert(end, " LIMIT " + m.Groups[1].Value + " ");
                s = s.Substring(0, m.Index) + "select " + s.Substring(m.Index + m.Length);
            }
            return s;
        }

        /// <summary>The position of the ")" that closes the level at start (or of the first "," on
        /// that level when comma is set), or the end of the text.</summary>
        static int ArgumentEnd(string s, int start, bool comma)
        {
            int depth = 0;
            for (int j = start; j < s.Length; j++)
            {
                if (s[j] == '(')
                    depth++;
                else if (s[j] == ')' && depth-- == 0)
                    return j;
                else if (comma && s[j] == ',' && depth == 0)
                    return j;
            }
            return s.Length;
        }
    }
}
