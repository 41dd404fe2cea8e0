// Stand-in for Microsoft SQL Server used for tests and runs in this repository; not part of the product.
// Turns the T-SQL forms this project uses into SQLite statements. Works on tokens, so text inside
// string literals is never touched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    public static class Translator
    {
        const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        const string UtcNow = "strftime('%Y-%m-%d %H:%M:%f','now')";
        const string NewId = "lower(hex(randomblob(4))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(6)))";
        static readonly string[] StatementStarts = { "SELECT", "INSERT", "UPDATE", "DELETE" };
        static readonly string[] TextTypes = { "CHAR", "VARCHAR", "NCHAR", "NVARCHAR", "TEXT", "NTEXT", "SYSNAME" };
        static readonly string[] TableHints = { "NOLOCK", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "READUNCOMMITTED" };

        /// <summary>Translates a T-SQL batch (or a script with GO lines) into SQLite statements.</summary>
        public static List<string> Translate(string tsql)
        {
            var result = new List<string>();
            foreach (var statement in Split(Tokenize(tsql)))
            {
                string sql = TranslateStatement(statement);
                if (sql != null) result.Add(sql);
            }
            return result;
        }

        /// <summary>The first word of a statement, upper case.</summary>
        public static string Verb(string sql) => new string(sql.TrimStart().TakeWhile(char.IsLetter).ToArray()).ToUpperInvariant();

        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';

        /// <summary>Whitespace, words, quoted strings/identifiers and single characters; comments become a space.</summary>
        static List<string> Tokenize(string s)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < s.Length)
            {
                int start = i;
                char c = s[i];
                char next = i + 1 < s.Length ? s[i + 1] : '\0';
                if (c == '-' && next == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    tokens.Add(" ");
                    continue;
                }
                if (c == '/' && next == '*')
                {
                    int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? s.Length : end + 2;
                    tokens.Add(" ");
                    continue;
                }
                if (char.IsWhiteSpace(c)) while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                else if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    for (i++; i < s.Length; i++)
                    {
                        if (s[i] != close) continue;
                        if (i + 1 < s.Length && s[i + 1] == close) { i++; continue; } // doubled quote
                        i++;
                        break;
                    }
                }
                else if (IsWordChar(c)) while (i < s.Length && IsWordChar(s[i])) i++;
                else i++;
                tokens.Add(s.Substring(start, i - start));
            }
            return tokens;
        }

        static bool Blank(string t) => t.Length == 0 || char.IsWhiteSpace(t[0]);
        static bool Is(List<string> t, int i, string word) => i >= 0 && i < t.Count && t[i].Equals(word, StringComparison.OrdinalIgnoreCase);
        static bool IsAny(List<string> t, int i, string[] words) => words.Any(w => Is(t, i, w));

        static int NextSig(List<string> t, int i)
        {
            for (i++; i < t.Count; i++) if (!Blank(t[i])) return i;
            return -1;
        }

        static int PrevSig(List<string> t, int i)
        {
            for (i--; i >= 0; i--) if (!Blank(t[i])) return i;
            return -1;
        }

        /// <summary>Splits at ';', at GO lines, and where T-SQL starts a new statement without a ';'
        /// (e.g. "INSERT ... VALUES (...) SELECT SCOPE_IDENTITY()").</summary>
        static List<List<string>> Split(List<string> tokens)
        {
            var statements = new List<List<string>>();
            var current = new List<string>();
            int depth = 0;
            string firstWord = null;
            bool sawValues = false;
            for (int i = 0; i < tokens.Count; i++)
            {
                string t = tokens[i];
                bool lineStart = i == 0 || tokens[i - 1].Contains('\n');
                bool lineEnd = i + 1 == tokens.Count || tokens[i + 1].Contains('\n');
                bool newStatement = t == ";" || (Is(tokens, i, "GO") && lineStart && lineEnd);
                bool isStart = depth == 0 && IsAny(tokens, i, StatementStarts) && firstWord != null
                    && ((firstWord == "INSERT" && sawValues) || firstWord == "UPDATE" || firstWord == "DELETE" || firstWord == "SET");
                if (newStatement || isStart)
                {
                    statements.Add(current);
                    current = new List<string>();
                    depth = 0; firstWord = null; sawValues = false;
                    if (newStatement) continue;
                }
                if (t == "(") depth++;
                if (t == ")") depth--;
                if (Is(tokens, i, "VALUES")) sawValues = true;
                if (firstWord == null && !Blank(t)) firstWord = t.ToUpperInvariant();
                current.Add(t);
            }
            statements.Add(current);
            return statements;
        }

        static string TranslateStatement(List<string> t)
        {
            int first = NextSig(t, -1);
            if (first < 0) return null;
            // Session statements the client sends or scripts use (SET NOCOUNT ON, SET TEXTSIZE, USE, PRINT).
            if (Is(t, first, "SET") || Is(t, first, "USE") || Is(t, first, "PRINT")) return null;

            for (int i = 0; i < t.Count; i++)
            {
                string w = t[i];
                string u = w.ToUpperInvariant();
                int n = NextSig(t, i);
                if (u == "N" && i + 1 < t.Count && t[i + 1].StartsWith("'")) { t[i] = ""; continue; }
                if (w.StartsWith("[") && w.EndsWith("]") && w.Length > 1)
                {
                    t[i] = w = "\"" + w.Substring(1, w.Length - 2).Replace("]]", "]").Replace("\"", "\"\"") + "\"";
                    u = w.ToUpperInvariant();
                }
                if ((u == "DBO" || u == "\"DBO\"") && Is(t, n, ".")) { t[i] = t[n] = ""; continue; }
                bool call = Is(t, n, "(");
                bool emptyCall = call && Is(t, NextSig(t, n), ")");
                if (emptyCall && (u == "GETDATE" || u == "GETUTCDATE" || u == "NEWID"))
                {
                    // In SQL Server GETDATE and GETUTCDATE return datetime values and NEWID
                    // returns a uniqueidentifier; this stub puts SQLite expressions in their place
                    // that give text. In the else-if chain that follows, @@SPID is always 51 and
                    // every @@ name not listed becomes NULL, unlike SQL Server, which returns the
                    // real session id and values.
                    t[i] = u == "GETDATE" ? Now : u == "GETUTCDATE" ? UtcNow : NewId;
                    t[n] = t[NextSig(t, n)] = "";
                }
                else if (call && u == "SCOPE_IDENTITY") t[i] = "last_insert_rowid";
                else if (call && u == "ISNULL") t[i] = "IFNULL";
                else if (call && u == "LEN") t[i] = "LENGTH";
                else if (u == "@@IDENTITY") t[i] = "last_insert_rowid()";
                else if (u == "@@ROWCOUNT") t[i] = "changes()";
                else if (u == "@@VERSION") t[i] = "'Microsoft SQL Server stand-in (SQLite ' || sqlite_version() || ')'";
                else if (u == "@@SPID") t[i] = "51";
                else if (u.StartsWith("@@")) t[i] = "NULL";
                else if (u.StartsWith("@")) t[i] = w.ToLowerInvariant(); // parameter names are case-insensitive in T-SQL
                else if (u == "TRAN" && (Is(t, PrevSig(t, i), "BEGIN") || Is(t, PrevSig(t, i), "COMMIT") || Is(t, PrevSig(t, i), "ROLLBACK"))) t[i] = "TRANSACTION";
                else if (u == "CLUSTERED" || u == "NONCLUSTERED") t[i] = "";
                else if (w == "(" && IsAny(t, n, TableHints) && Is(t, NextSig(t, n), ")"))
                {
                    // table hints: "WITH (NOLOCK)" or "(NOLOCK)"
                    int p = PrevSig(t, i);
                    // Locking hints are removed and have no effect in this stub, while SQL Server
                    // applies them (NOLOCK, for example, reads without taking shared locks).
                    if (Is(t, p, "WITH")) t[p] = "";
                    t[i] = t[n] = t[NextSig(t, n)] = "";
                }
                else if (w == "(" && Is(t, n, "MAX") && Is(t, NextSig(t, n), ")"))
                    t[i] = t[n] = t[NextSig(t, n)] = ""; // nvarchar(max) -> nvarchar
            }
            MoveTopToLimit(t);
            if (Is(t, first, "CREATE") && Is(t, NextSig(t, first), "TABLE"))
            {
                CreateTableIdentity(t);
                TextCollation(t);
            }
            return string.Concat(t).Trim();
        }

        /// <summary>SELECT TOP n / TOP (n) / TOP @p ... becomes ... LIMIT n, at the end of the same (sub)query.</summary>
        static void MoveTopToLimit(List<string> t)
        {
            var pending = new Dictionary<int, string>();
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")")
                {
                    if (pending.Remove(depth, out string inner)) t[i] = " LIMIT " + inner + ")";
                    depth--;
                }
                else if (Is(t, i, "TOP"))
                {
                    int p = PrevSig(t, i);
                    if (!(Is(t, p, "SELECT") || Is(t, p, "DISTINCT") || Is(t, p, "ALL"))) continue;
                    int a = NextSig(t, i);
                    if (a < 0) continue;
                    var limit = new StringBuilder();
                    int level = 0;
                    do
                    {
                        if (t[a] == "(") level++;
                        if (t[a] == ")") level--;
                        limit.Append(t[a]);
                        t[a] = "";
                        a++;
                    } while (level > 0 && a < t.Count);
                    t[i] = "";
                    pending[depth] = limit.ToString();
                }
            }
            if (pending.TryGetValue(0, out string outer)) t.Add(" LIMIT " + outer);
        }

        /// <summary>The token ranges (end exclusive) of the columns and constraints of a CREATE TABLE, and
        /// the index of its closing parenthesis (-1 when there is none).</summary>
        static List<(int start, int end)> TableElements(List<string> t, out int close)
        {
            var elements = new List<(int start, int end)>();
            close = -1;
            int open = t.IndexOf("(");
            if (open < 0) return elements;
            int depth = 0, start = open + 1;
            for (int i = open; i < t.Count && close < 0; i++)
            {
                if (t[i] == "(") depth++;
                else if (t[i] == ")" && --depth == 0) { elements.Add((start, i)); close = i; }
                else if (t[i] == "," && depth == 1) { elements.Add((start, i)); start = i + 1; }
            }
            return elements;
        }

        /// <summary>Text columns compare as in SQL Server's default collation: without case and trailing
        /// blanks (the collation Session registers on each connection). Runs after CreateTableIdentity,
        /// as it writes into the tokens that close a column's size.</summary>
        static void TextCollation(List<string> t)
        {
            foreach (var (s, e) in TableElements(t, out _))
            {
                int type = NextSig(t, NextSig(t, s - 1));
                if (type < 0 || type >= e || !IsAny(t, type, TextTypes)) continue;
                int end = type;
                if (Is(t, NextSig(t, type), "(")) end = t.IndexOf(")", type);
                t[end] += " COLLATE " + Session.TextCollation;
            }
        }

        /// <summary>"ID int IDENTITY(1,1) NOT NULL [PRIMARY KEY]" becomes "ID INTEGER PRIMARY KEY AUTOINCREMENT";
        /// a separate PRIMARY KEY constraint is then dropped, and so is anything after the column list (ON [PRIMARY]).</summary>
        static void CreateTableIdentity(List<string> t)
        {
            var elements = TableElements(t, out int close);
            if (close < 0) return;
            int identity = elements.FindIndex(e => Enumerable.Range(e.start, e.end - e.start).Any(i => Is(t, i, "IDENTITY")));
            if (identity < 0) return;
            for (int k = 0; k < elements.Count; k++)
            {
                var (s, e) = elements[k];
                int head = NextSig(t, s - 1);
                bool isKeyConstraint = k != identity && (Is(t, head, "PRIMARY") || (Is(t, head, "CONSTRAINT")
                    && Enumerable.Range(s, e - s).Any(i => Is(t, i, "PRIMARY"))));
                if (k == identity)
                {
                    string name = t[head];
                    for (int i = s; i < e; i++) t[i] = "";
                    // The seed and increment inside IDENTITY(seed, step) are discarded. SQLite
                    // AUTOINCREMENT counts up by one from the largest id used, so a seed or step
                    // other than 1 is not kept as SQL Server would keep it.
                    t[s] = " " + name + " INTEGER PRIMARY KEY AUTOINCREMENT";
                }
                else if (isKeyConstraint)
                {
                    for (int i = s; i < e; i++) t[i] = "";
                    t[s - 1] = t[s - 1] == "," ? "" : t[s - 1]; // the comma before it
                }
            }
            for (int i = close + 1; i < t.Count; i++) t[i] = "";
        }
    }
}
