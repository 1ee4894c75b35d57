// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): turns the SQL CE dialect
// that NorteBex sends into SQLite's, and maps the parameter markers to the command's parameters.
using System;
using System.Collections.Generic;
using System.Text;

namespace System.Data.SqlServerCe
{
    internal enum TokenKind { Space, Comment, Word, Quoted, Text, Number, Positional, Named, Variable, Symbol }

    internal sealed class SqlToken
    {
        public TokenKind Kind;
        public string Value;

        public SqlToken(TokenKind kind, string value)
        {
            Kind = kind;
            Value = value;
        }

        public bool Is(string word)
        {
            return Kind == TokenKind.Word && string.Equals(Value, word, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// One statement ready for SQLite: the text, and for each marker @pN (N = index in the list)
    /// the caller's parameter it takes its value from.
    /// </summary>
    internal sealed class SqlCeStatement
    {
        public string Text;
        public List<SqlCeParameter> Bindings = new List<SqlCeParameter>();
    }

    internal static class SqlCeDialect
    {
        static readonly string[] TextTypes = { "nvarchar", "nchar", "ntext", "varchar", "char", "text" };

        public static SqlCeStatement Translate(string sql, SqlCeParameterCollection parameters)
        {
            List<SqlToken> t = Tokenize(sql ?? "");
            SqlCeStatement result = new SqlCeStatement();

            if (IsCreateTable(t))
                TranslateCreateTable(t);

            int positional = 0;
            // LIMIT clauses still to be written, by the bracket depth of the SELECT that had TOP.
            Dictionary<int, string> limits = new Dictionary<int, string>();
            int depth = 0;
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < t.Count; i++)
            {
                SqlToken tok = t[i];
                switch (tok.Kind)
                {
                    case TokenKind.Positional:
                        if (positional >= parameters.Count)
                            throw new SqlCeException("No value was given for parameter marker " + (positional + 1) + " ('?').");
                        sb.Append(Bind(result, parameters.At(positional)));
                        positional++;
                        continue;
                    case TokenKind.Named:
                        {
                            int index = parameters.IndexOf(tok.Value);
                            if (index < 0)
                                throw new SqlCeException("No value was given for parameter " + tok.Value + ".");
                            sb.Append(Bind(result, parameters.At(index)));
                            continue;
                        }
                    case TokenKind.Variable:
                        // @@IDENTITY: the last identity value made on this connection.
                        if (string.Equals(tok.Value, "@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                        {
                            // last_insert_rowid() follows inserts into any ordinary SQLite table,
                            // since each has a rowid. SQL Server Compact's @@IDENTITY reports only
                            // values made for IDENTITY columns.
                            sb.Append("last_insert_rowid()");
                            continue;
                        }
                        break;
                    case TokenKind.Symbol:
                        if (tok.Value == "(")
                            depth++;
                        else if (tok.Value == ")")
                        {
                            string limit;
                            if (limits.TryGetValue(depth, out limit))
                            {
                                sb.Append(" LIMIT " + limit + " ");
                                limits.Remove(depth);
                            }
                            depth--;
                        }
                        break;
                    case TokenKind.Word:
                        // N'text' is a plain string in SQLite.
                        if (tok.Is("N") && i + 1 < t.Count && t[i + 1].Kind == TokenKind.Text)
                            continue;
                        // ISNULL(a, b) is IFNULL(a, b).
                        if (tok.Is("ISNULL") && NextSignificant(t, i) >= 0 && t[NextSignificant(t, i)].Value == "(")
                        {
                            sb.Append("IFNULL");
                            continue;
                        }
                        // DELETE table WHERE ... (no FROM)
                        if (tok.Is("DELETE") && NextSignificant(t, -1) == i)
                        {
                            int n = NextSignificant(t, i);
                            if (n >= 0 && (t[n].Kind == TokenKind.Word || t[n].Kind == TokenKind.Quoted) && !t[n].Is("FROM"))
                            {
                                sb.Append(tok.Value).Append(" FROM");
                                continue;
                            }
                        }
                        // SELECT [DISTINCT|ALL] TOP n / TOP (n): dropped here, LIMIT n at the end of that SELECT.
                        if (tok.Is("SELECT"))
                        {
                            int n = NextSignificant(t, i);
                            if (n >= 0 && (t[n].Is("DISTINCT") || t[n].Is("ALL")))
                                n = NextSignificant(t, n);
                            if (n >= 0 && t[n].Is("TOP"))
                            {
                                int v = NextSignificant(t, n);
                                int last = v;
                                string count = null;
                                if (v >= 0 && t[v].Kind == TokenKind.Number)
                                    count = t[v].Value;
                                else if (v >= 0 && t[v].Value == "(")
                                {
                                    int num = NextSignificant(t, v);
                                    int close = num >= 0 ? NextSignificant(t, num) : -1;
                                    if (num >= 0 && t[num].Kind == TokenKind.Number && close >= 0 && t[close].Value == ")")
                                    {
                                        count = t[num].Value;
                                        last = close;
                                    }
                                }
                                if (count != null)
                                {
                                    limits[depth] = count;
                                    // Write SELECT [DISTINCT], skip TOP and its count.
                                    for (int k = i; k < n; k++)
                                        sb.Append(t[k].Value);
                                    i = last;
                                    continue;
                                }
                            }
                        }
                        break;
                }
                sb.Append(tok.Value);
            }
            string rest;
            if (limits.TryGetValue(0, out rest))
                sb.Append(" LIMIT " + rest);

            result.Text = sb.ToString();
            return result;
        }

        static string Bind(SqlCeStatement statement, SqlCeParameter parameter)
        {
            statement.Bindings.Add(parameter);
            return "@p" + (statement.Bindings.Count - 1);
        }

        static int NextSignificant(List<SqlToken> t, int i)
        {
            for (int k = i + 1; k < t.Count; k++)
                if (t[k].Kind != TokenKind.Space && t[k].Kind != TokenKind.Comment)
                    return k;
            return -1;
        }

        static bool IsCreateTable(List<SqlToken> t)
        {
            int a = NextSignificant(t, -1);
            int b = a >= 0 ? NextSignificant(t, a) : -1;
            return a >= 0 && b >= 0 && t[a].Is("CREATE") && t[b].Is("TABLE");
        }

        /// <summary>
        /// Column definitions of CREATE TABLE: "int IDENTITY(1, 1) PRIMARY KEY" becomes SQLite's
        /// auto-numbering "INTEGER PRIMARY KEY AUTOINCREMENT"; text columns compare without regard
        /// to case (COLLATE NOCASE), as SQL CE's default collation does.
        /// </summary>
        static void TranslateCreateTable(List<SqlToken> t)
        {
            int open = -1;
            for (int k = 0; k < t.Count; k++)
                if (t[k].Value == "(") { open = k; break; }
            if (open < 0)
                return;

            int start = open + 1;
            int depth = 0;
            for (int k = start; k < t.Count; k++)
            {
                string v = t[k].Kind == TokenKind.Symbol ? t[k].Value : null;
                if (v == "(") depth++;
                else if (v == ")" && depth > 0) depth--;
                else if ((v == "," && depth == 0) || (v == ")" && depth == 0))
                {
                    TranslateColumn(t, start, k);
                    start = k + 1;
                    if (v == ")")
                        break;
                }
            }
        }

        // Tokens [from, to) are one column definition: name, type, constraints.
        static void TranslateColumn(List<SqlToken> t, int from, int to)
        {
            int name = -1, type = -1;
            for (int k = from; k < to; k++)
            {
                if (t[k].Kind == TokenKind.Space || t[k].Kind == TokenKind.Comment) continue;
                if (name < 0) { name = k; continue; }
                type = k;
                break;
            }
            if (type < 0 || t[type].Kind != TokenKind.Word || t[name].Is("PRIMARY") || t[name].Is("CONSTRAINT") || t[name].Is("UNIQUE"))
                return;

            // End of the type: the word and a following (n) or (n, m).
            int typeEnd = type;
            int n = NextSignificant(t, type);
            if (n >= 0 && n < to && t[n].Value == "(")
            {
                for (int k = n; k < to; k++)
                    if (t[k].Value == ")") { typeEnd = k; break; }
            }

            int identity = -1;
            bool collate = false;
            for (int k = typeEnd + 1; k < to; k++)
            {
                if (t[k].Is("IDENTITY")) identity = k;
                if (t[k].Is("COLLATE")) collate = true;
            }

            if (identity >= 0)
            {
                // IDENTITY(seed, increment): SQLite numbers from 1 by 1.
                List<string> args = new List<string>();
                int close = identity;
                int p = NextSignificant(t, identity);
                if (p >= 0 && p < to && t[p].Value == "(")
                {
                    for (int k = p + 1; k < to; k++)
                    {
                        if (t[k].Value == ")") { close = k; break; }
                        if (t[k].Kind == TokenKind.Number) args.Add(t[k].Value);
                    }
                }
                // SQL Server Compact accepts any seed and increment, such as IDENTITY(100, 5)
                // giving 100, 105, 110. This stub throws for anything but a bare IDENTITY or
                // IDENTITY(1, 1).
                if (!(args.Count == 0 || (args.Count == 2 && args[0] == "1" && args[1] == "1")))
                    throw new SqlCeException("IDENTITY(" + string.Join(", ", args.ToArray()) + ") is not supported here, only IDENTITY(1, 1).");
                for (int k = identity; k <= close; k++)
                    t[k].Value = "";
                for (int k = typeEnd + 1; k < to; k++)
                {
                    if (t[k].Is("PRIMARY"))
                    {
                        int key = NextSignificant(t, k);
                        t[k].Value = "";
                        if (key >= 0 && key < to && t[key].Is("KEY"))
                            t[key].Value = "";
                    }
                }
                for (int k = type + 1; k <= typeEnd; k++)
                    t[k].Value = "";
                // Any IDENTITY column becomes the table's primary key here, even one declared
                // without PRIMARY KEY, which SQL Server Compact allows as a plain auto-numbered
                // column. Its declared width is also lost, so an int IDENTITY column stores
                // SQLite's 64-bit integers.
                t[type].Value = "INTEGER PRIMARY KEY AUTOINCREMENT";
                return;
            }

            // SQLite's NOCASE folds only ASCII letters, so 'É' and 'é' compare as different here.
            // SQL Server Compact's default case-insensitive collation treats them as equal.
            if (!collate && Array.IndexOf(TextTypes, t[type].Value.ToLowerInvariant()) >= 0)
                t[typeEnd].Value = t[typeEnd].Value + " COLLATE NOCASE";
        }

        public static List<SqlToken> Tokenize(string s)
        {
            List<SqlToken> list = new List<SqlToken>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    list.Add(new SqlToken(TokenKind.Space, s.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    list.Add(new SqlToken(TokenKind.Comment, s.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? s.Length : end + 2;
                    list.Add(new SqlToken(TokenKind.Comment, s.Substring(start, i - start)));
                }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == close)
                        {
                            if (i + 1 < s.Length && s[i + 1] == close) { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    list.Add(new SqlToken(c == '\'' ? TokenKind.Text : TokenKind.Quoted, s.Substring(start, i - start)));
                }
                else if (c == '?')
                {
                    i++;
                    list.Add(new SqlToken(TokenKind.Positional, "?"));
                }
                else if (c == '@')
                {
                    bool variable = i + 1 < s.Length && s[i + 1] == '@';
                    i += variable ? 2 : 1;
                    while (i < s.Length && IsWordChar(s[i])) i++;
                    list.Add(new SqlToken(variable ? TokenKind.Variable : TokenKind.Named, s.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E'))
                    {
                        int e = i + 1;
                        if (e < s.Length && (s[e] == '+' || s[e] == '-')) e++;
                        if (e < s.Length && char.IsDigit(s[e]))
                        {
                            i = e;
                            while (i < s.Length && char.IsDigit(s[i])) i++;
                        }
                    }
                    list.Add(new SqlToken(TokenKind.Number, s.Substring(start, i - start)));
                }
                else if (IsWordChar(c))
                {
                    while (i < s.Length && IsWordChar(s[i])) i++;
                    list.Add(new SqlToken(TokenKind.Word, s.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    list.Add(new SqlToken(TokenKind.Symbol, c.ToString()));
                }
            }
            return list;
        }

        static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';
        }
    }
}
