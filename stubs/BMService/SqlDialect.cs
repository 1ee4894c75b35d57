// Stand-in for BMService (the sales server): the real server runs the statements it gets through
// ExecuteDS on SQL Server. This turns the SQL Server (T-SQL) forms the program sends into SQLite's:
// SELECT TOP n / TOP (n) -> LIMIT n at the end of that SELECT, dbo.<name> -> <name>, [name] -> "name",
// N'text' -> 'text', ISNULL( -> IFNULL(, LEN( -> LENGTH(, CONVERT(type, expr[, style]) -> CAST(expr AS ..),
// WITH (NOLOCK) dropped, @@IDENTITY -> last_insert_rowid(), '+' next to a text literal -> '||'.
// ROW_NUMBER() OVER (...), CASE, joins and sub-selects are the same in both. GETDATE(), YEAR(),
// MONTH(), DAY() and GETBLOBKEY() are SQLite functions registered in Database.cs.
using System;
using System.Collections.Generic;
using System.Text;

namespace BMService
{
    public static class SqlDialect
    {
        private enum K { Ws, Comment, Str, QIdent, Ident, Num, Punct }

        private class Tok
        {
            public K Kind;
            public string Text;

            public Tok(K kind, string text)
            {
                Kind = kind;
                Text = text;
            }

            public bool Is(string s)
            {
                return (Kind == K.Ident || Kind == K.Punct) && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
            }
        }

        public static string ToSqlite(string sql)
        {
            List<Tok> t = Tokenize(sql);

            // dbo.X -> X
            for (int i = 0; i < t.Count; i++)
            {
                bool dbo = (t[i].Kind == K.Ident || t[i].Kind == K.QIdent) && string.Equals(t[i].Text, "dbo", StringComparison.OrdinalIgnoreCase);
                if (dbo && i + 1 < t.Count && t[i + 1].Is("."))
                {
                    t.RemoveAt(i + 1);
                    t.RemoveAt(i);
                    i--;
                }
            }

            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (k.Kind == K.Ident)
                {
                    int next = NextSignificant(t, i + 1);
                    bool call = next >= 0 && t[next].Is("(");
                    // LEN( becomes LENGTH( with no other change, yet SQL Server's LEN leaves
                    // trailing blanks out and SQLite's LENGTH counts them: for 'ab  ' SQL Server
                    // gives 2 and this gives 4.
                    if (call && k.Is("ISNULL")) k.Text = "IFNULL";
                    else if (call && k.Is("LEN")) k.Text = "LENGTH";
                    else if (call && k.Is("CONVERT")) RewriteConvert(t, i, next);
                    else if (k.Is("WITH") && call)
                    {
                        int inner = NextSignificant(t, next + 1);
                        int close = inner >= 0 ? NextSignificant(t, inner + 1) : -1;
                        // Only the bare hint WITH (NOLOCK) is removed; a hint list such as WITH
                        // (NOLOCK, INDEX(...)), which SQL Server accepts, is passed on as written.
                        if (inner >= 0 && t[inner].Is("NOLOCK") && close >= 0 && t[close].Is(")"))
                        {
                            t.RemoveRange(i, close - i + 1);
                            i--;
                        }
                    }
                }
                else if (k.Kind == K.Punct && k.Text == "@@" && i + 1 < t.Count && t[i + 1].Is("IDENTITY"))
                {
                    t.RemoveAt(i + 1);
                    k.Kind = K.Ident;
                    k.Text = "last_insert_rowid()";
                }
                else if (k.Kind == K.Punct && k.Text == "+")
                {
                    // Only a '+' with a text literal on one side becomes '||'. Between two text
                    // columns it stays '+', which SQLite adds as numbers where SQL Server joins
                    // the texts; and '5' + 1, which SQL Server adds to 6, becomes '5' || 1, the
                    // text '51'.
                    int prev = PrevSignificant(t, i - 1);
                    int next = NextSignificant(t, i + 1);
                    if ((prev >= 0 && t[prev].Kind == K.Str) || (next >= 0 && t[next].Kind == K.Str))
                        k.Text = "||";
                }
            }

            RewriteTop(t);

            StringBuilder sb = new StringBuilder();
            foreach (Tok k in t)
            {
                switch (k.Kind)
                {
                    case K.Str:
                        sb.Append('\'').Append(k.Text.Replace("'", "''")).Append('\'');
                        break;
                    case K.QIdent:
                        sb.Append('"').Append(k.Text.Replace("\"", "\"\"")).Append('"');
                        break;
                    default:
                        sb.Append(k.Text);
                        break;
                }
            }
            return sb.ToString();
        }

        // SELECT [DISTINCT|ALL] TOP n | TOP (n) ...  ->  SELECT [DISTINCT|ALL] ... LIMIT n, the LIMIT going
        // at the end of the SELECT that had the TOP (before the ')' that closes its sub-select).
        private static void RewriteTop(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("SELECT")) continue;
                int j = NextSignificant(t, i + 1);
                if (j >= 0 && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) j = NextSignificant(t, j + 1);
                if (j < 0 || !t[j].Is("TOP")) continue;

                int n = NextSignificant(t, j + 1);
                if (n < 0) continue;
                string count;
                int last;
                if (t[n].Is("("))
                {
                    int close = n;
                    int depth = 0;
                    StringBuilder inner = new StringBuilder();
                    for (; close < t.Count; close++)
                    {
                        if (t[close].Is("(")) depth++;
                        else if (t[close].Is(")")) { depth--; if (depth == 0) break; }
                        if (close > n) inner.Append(t[close].Kind == K.Str ? "'" + t[close].Text + "'" : t[close].Text);
                    }
                    if (close >= t.Count) continue;
                    count = "(" + inner.ToString().Trim() + ")";
                    last = close;
                }
                else if (t[n].Kind == K.Num)
                {
                    count = t[n].Text;
                    last = n;
                }
                else continue;

                int after = NextSignificant(t, last + 1);
                // TOP n PERCENT is left as written, so SQLite gets the TOP, for which it has no
                // syntax, where SQL Server returns that share of the rows.
                if (after >= 0 && t[after].Is("PERCENT")) continue;

                // Drop "TOP n" (and the blank after it).
                int removeEnd = last + 1 < t.Count && t[last + 1].Kind == K.Ws ? last + 1 : last;
                t.RemoveRange(j, removeEnd - j + 1);

                // Find where this SELECT ends.
                int depth2 = 0;
                int end = t.Count;
                for (int p = j; p < t.Count; p++)
                {
                    if (t[p].Is("(")) depth2++;
                    else if (t[p].Is(")"))
                    {
                        if (depth2 == 0) { end = p; break; }
                        depth2--;
                    }
                    else if (depth2 == 0 && t[p].Is(";")) { end = p; break; }
                }
                // Keep trailing blanks after the LIMIT.
                int insertAt = end;
                while (insertAt > j && (t[insertAt - 1].Kind == K.Ws || t[insertAt - 1].Kind == K.Comment)) insertAt--;
                t.Insert(insertAt, new Tok(K.Ident, " LIMIT " + count));
            }
        }

        // CONVERT(type, expr[, style]) -> CAST(expr AS type'), with type' TEXT, INTEGER or REAL;
        // a date type keeps the expression as it is (dates are texts here).
        private static void RewriteConvert(List<Tok> t, int nameIndex, int openIndex)
        {
            List<List<Tok>> args = new List<List<Tok>>();
            List<Tok> cur = new List<Tok>();
            int depth = 0;
            int close = -1;
            for (int p = openIndex + 1; p < t.Count; p++)
            {
                if (t[p].Is("(")) depth++;
                else if (t[p].Is(")"))
                {
                    if (depth == 0) { close = p; break; }
                    depth--;
                }
                else if (depth == 0 && t[p].Is(","))
                {
                    args.Add(cur);
                    cur = new List<Tok>();
                    continue;
                }
                cur.Add(t[p]);
            }
            if (close < 0) return;
            args.Add(cur);
            if (args.Count < 2) return;

            // Only the type's first identifier is read, so the 10 of varchar(10) is lost: SQL
            // Server cuts the value to 10 characters, CAST(.. AS TEXT) does not. A style argument
            // is dropped too: SQL Server's CONVERT(varchar, date, 103) gives dd/mm/yyyy, here the
            // date text comes back as stored.
            string type = "";
            foreach (Tok k in args[0]) if (k.Kind == K.Ident) { type = k.Text.ToUpperInvariant(); break; }
            string target;
            if (type.Contains("CHAR") || type == "TEXT" || type == "NTEXT") target = "TEXT";
            else if (type.Contains("INT") || type == "BIT") target = "INTEGER";
            else if (type == "FLOAT" || type == "REAL" || type == "DECIMAL" || type == "NUMERIC" || type == "MONEY" || type == "SMALLMONEY") target = "REAL";
            else target = null;

            List<Tok> repl = new List<Tok>();
            if (target == null)
            {
                repl.Add(new Tok(K.Punct, "("));
                repl.AddRange(args[1]);
                repl.Add(new Tok(K.Punct, ")"));
            }
            else
            {
                repl.Add(new Tok(K.Ident, "CAST"));
                repl.Add(new Tok(K.Punct, "("));
                repl.AddRange(args[1]);
                repl.Add(new Tok(K.Ident, " AS " + target));
                repl.Add(new Tok(K.Punct, ")"));
            }
            t.RemoveRange(nameIndex, close - nameIndex + 1);
            t.InsertRange(nameIndex, repl);
        }

        private static int NextSignificant(List<Tok> t, int from)
        {
            for (int i = from; i < t.Count; i++)
                if (t[i].Kind != K.Ws && t[i].Kind != K.Comment) return i;
            return -1;
        }

        private static int PrevSignificant(List<Tok> t, int from)
        {
            for (int i = from; i >= 0; i--)
                if (t[i].Kind != K.Ws && t[i].Kind != K.Comment) return i;
            return -1;
        }

        private static bool IsIdentChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';
        }

        private static List<Tok> Tokenize(string s)
        {
            List<Tok> list = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new Tok(K.Ws, s.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    list.Add(new Tok(K.Comment, s.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? s.Length : e + 2;
                    list.Add(new Tok(K.Comment, s.Substring(start, i - start)));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    i++;
                    StringBuilder sb = new StringBuilder();
                    while (i < s.Length)
                    {
                        if (s[i] == '\'')
                        {
                            if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(K.Str, sb.ToString()));
                }
                else if (c == '[' || c == '"')
                {
                    char endc = c == '[' ? ']' : '"';
                    i++;
                    StringBuilder sb = new StringBuilder();
                    while (i < s.Length)
                    {
                        if (s[i] == endc)
                        {
                            if (i + 1 < s.Length && s[i + 1] == endc) { sb.Append(endc); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(s[i++]);
                    }
                    list.Add(new Tok(K.QIdent, sb.ToString()));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                    list.Add(new Tok(K.Num, s.Substring(start, i - start)));
                }
                else if (IsIdentChar(c) || c == '@')
                {
                    if (c == '@' && i + 1 < s.Length && s[i + 1] == '@')
                    {
                        list.Add(new Tok(K.Punct, "@@"));
                        i += 2;
                        continue;
                    }
                    i++;
                    while (i < s.Length && IsIdentChar(s[i])) i++;
                    list.Add(new Tok(K.Ident, s.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||")
                    {
                        list.Add(new Tok(K.Punct, two));
                        i += 2;
                    }
                    else
                    {
                        list.Add(new Tok(K.Punct, c.ToString()));
                        i++;
                    }
                }
            }
            return list;
        }
    }
}
