// Stand-in for Microsoft SQL Server used for tests and runs in this repository; not part of the product.
// One client connection: answers its TDS messages and runs its statements on its own SQLite connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
    public class Session
    {
        /// <summary>The collation of text columns: without case and trailing blanks, as SQL Server compares.</summary>
        public const string TextCollation = "SQLSERVER";
        const string ServerName = "SqlServerStandIn";
        const int SelectCommand = 0xC1;
        readonly TcpClient client;
        readonly SqliteConnection db;
        readonly NetworkStream net;
        int packetSize = 4096;
        long transactionId;

        public Session(TcpClient client, string connectionString)
        {
            this.client = client;
            net = client.GetStream();
            db = new SqliteConnection(connectionString);
        }

        public void Run()
        {
            try
            {
                Open(db);
                Execute(db, "PRAGMA busy_timeout=30000");
                while (true)
                {
                    byte[] message = Tds.ReadMessage(net, out byte type, out byte status);
                    if (message == null) break;
                    // A reset only rolls back an open transaction. Everything else on the SQLite
                    // connection stays as it was, such as temporary tables. SQL Server resets the
                    // whole session state when it gets a reset.
                    if ((status & Tds.StatusResetConnection) != 0) RollbackOpenTransaction();
                    var w = new TdsWriter();
                    try { Answer(type, new TdsReader(message), w); }
                    catch (Exception e) when (!(e is System.IO.IOException))
                    {
                        w = new TdsWriter(); // a request the stand-in could not read: answer with an error, keep the session
                        w.Error(50000, "SQL Server stand-in: " + e.Message, ServerName);
                        w.Done(Tds.TokenDone, Tds.DoneError, 0, 0);
                    }
                    int size = type == Tds.Login7 ? 4096 : packetSize; // the login reply goes out before the new size applies
                    Tds.WriteMessage(net, Tds.Reply, w.ToArray(), size);
                }
            }
            catch (Exception e) when (e is System.IO.IOException || e is SocketException) { }
            catch (Exception e) { Console.Error.WriteLine("session ended: " + e); }
            finally
            {
                db.Dispose();
                client.Close();
            }
        }

        void Answer(byte type, TdsReader r, TdsWriter w)
        {
            switch (type)
            {
                case Tds.PreLogin: PreLoginReply(w); break;
                case Tds.Login7: Login(r, w); break;
                case Tds.SqlBatch:
                    r.SkipAllHeaders();
                    RunBatch(r.Unicode(r.Remaining / 2), new Dictionary<string, object>(), w, Tds.TokenDone);
                    break;
                case Tds.Rpc: Rpc(r, w); break;
                case Tds.TransactionManager: TransactionRequest(r, w); break;
                case Tds.Attention: w.Done(Tds.TokenDone, Tds.DoneAttention, 0, 0); break;
                default:
                    w.Error(50000, $"message type {type} is not supported by the SQL Server stand-in", ServerName);
                    w.Done(Tds.TokenDone, Tds.DoneError, 0, 0);
                    break;
            }
        }

        void PreLoginReply(TdsWriter w)
        {
            // Options: VERSION (6 bytes), ENCRYPTION (1), INSTOPT (1), THREADID (0), MARS (1), terminator.
            // Offsets count from the start of the payload: 5 options * 5 bytes + 1 terminator = 26.
            var options = new (byte token, byte[] data)[]
            {
                (0x00, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                (0x01, new byte[] { 0x02 }),   // ENCRYPT_NOT_SUP
                (0x02, new byte[] { 0x00 }),
                (0x03, new byte[0]),
                (0x04, new byte[] { 0x00 }),
            };
            int offset = options.Length * 5 + 1;
            foreach (var (token, data) in options)
            {
                w.Byte(token);
                w.Byte(offset >> 8); w.Byte(offset);
                w.Byte(data.Length >> 8); w.Byte(data.Length);
                offset += data.Length;
            }
            w.Byte(0xFF);
            foreach (var (_, data) in options) w.Bytes(data);
        }

        void Login(TdsReader r, TdsWriter w)
        {
            // Only the packet size and the database name are read. The user name and password are
            // never checked, and the database name is never looked up, so every login succeeds.
            // SQL Server rejects unknown logins and databases.
            r.Pos = 8;
            int requested = r.Int();
            packetSize = requested >= 512 && requested <= 32767 ? requested : 4096;
            r.Pos = 68;
            int dbOffset = r.UShort(), dbLength = r.UShort();
            r.Pos = dbOffset;
            string database = dbLength > 0 ? r.Unicode(dbLength) : "master";

            w.EnvChange(1, database, "master");
            w.EnvChange(2, "us_english", "");
            w.EnvChange(7, Tds.Collation, new byte[0]);
            w.LoginAck("Microsoft SQL Server");
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Done(Tds.TokenDone, 0, 0, 0);
        }

        /// <summary>sp_executesql: statement, parameter declarations, then the named parameters.</summary>
        void Rpc(TdsReader r, TdsWriter w)
        {
            r.SkipAllHeaders();
            while (r.Remaining > 0)
            {
                ushort nameLength = r.UShort();
                string proc = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "proc id") : r.Unicode(nameLength);
                r.UShort(); // option flags
                var values = new List<object>();
                var parameters = new Dictionary<string, object>();
                while (r.Remaining > 0 && r.PeekByte() != 0xFF && r.PeekByte() != 0xFE && r.PeekByte() != 0x80)
                {
                    string name = r.BVarChar();
                    r.Byte(); // status flags (output parameters are not supported)
                    object value = r.TypedValue();
                    values.Add(value);
                    // The second value, the parameter declarations, is never parsed. Passed
                    // parameters are bound by name only, without the type and count checks SQL
                    // Server makes against the declarations.
                    if (values.Count > 2) parameters[name.ToLowerInvariant()] = value;
                }
                if (r.Remaining > 0) r.Byte(); // batch separator

                bool ok;
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && values.Count > 0 && values[0] is string sql)
                    ok = RunBatch(sql, parameters, w, Tds.TokenDoneInProc);
                else
                {
                    w.Error(2812, $"Could not find stored procedure '{proc}'. (SQL Server stand-in runs sp_executesql only.)", ServerName);
                    ok = false;
                }
                w.ReturnStatus(ok ? 0 : 1);
                w.Done(Tds.TokenDoneProc, (ok ? 0 : Tds.DoneError) | (r.Remaining > 0 ? Tds.DoneMore : 0), 0, 0);
            }
        }

        /// <summary>Runs the statements of a batch, writing each result set or count; stops at the first error.</summary>
        bool RunBatch(string tsql, Dictionary<string, object> parameters, TdsWriter w, byte doneToken)
        {
            bool inProc = doneToken == Tds.TokenDoneInProc;
            long mark = w.Mark;
            try
            {
                var statements = Translator.Translate(tsql);
                for (int i = 0; i < statements.Count; i++)
                {
                    mark = w.Mark;
                    bool last = i == statements.Count - 1;
                    RunStatement(statements[i], parameters, w, doneToken, last && !inProc ? 0 : Tds.DoneMore);
                }
                if (statements.Count == 0) w.Done(doneToken, inProc ? Tds.DoneMore : 0, 0, 0);
                return true;
            }
            catch (Exception e)
            {
                w.Truncate(mark); // drop a partly written result set
                string message = e is SqliteException ? e.Message : e.GetType().Name + ": " + e.Message;
                w.Error(ErrorNumber(message), message, ServerName);
                w.Done(doneToken, Tds.DoneError | (inProc ? Tds.DoneMore : 0), 0, 0);
                return false;
            }
        }

        void RunStatement(string sql, Dictionary<string, object> parameters, TdsWriter w, byte doneToken, int more)
        {
            if (Translator.Verb(sql) == "INSERT") RefuseIdentityValue(sql);
            using var command = db.CreateCommand();
            command.CommandText = sql;
            foreach (var p in parameters) command.Parameters.AddWithValue(p.Key, ToSqlite(p.Value));
            using var reader = command.ExecuteReader();
            if (reader.FieldCount == 0)
            {
                string verb = Translator.Verb(sql);
                bool counted = verb == "INSERT" || verb == "UPDATE" || verb == "DELETE" || verb == "REPLACE";
                w.Done(doneToken, more | (counted ? Tds.DoneCount : 0), 0, counted ? reader.RecordsAffected : 0);
                return;
            }
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            var declared = DeclaredTypes(sql);
            var columns = new List<Column>();
            for (int i = 0; i < reader.FieldCount; i++)
                columns.Add(Describe(reader.GetName(i), i < declared.Length ? declared[i] : null, rows.Select(row => row[i])));
            w.ColMetadata(columns);
            foreach (var row in rows) w.Row(columns, row);
            w.Done(doneToken, more | Tds.DoneCount, SelectCommand, rows.Count);
        }

        /// <summary>An INSERT that names a table's identity column fails, as in SQL Server (IDENTITY_INSERT is off).</summary>
        void RefuseIdentityValue(string sql)
        {
            var insert = Regex.Match(sql, @"^\s*INSERT\s+(?:INTO\s+)?""?(\w+)""?\s*\(([^)]*)\)", RegexOptions.IgnoreCase);
            if (!insert.Success) return;
            using var command = db.CreateCommand();
            command.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = $name COLLATE NOCASE";
            command.Parameters.AddWithValue("$name", insert.Groups[1].Value);
            var identity = Regex.Match(command.ExecuteScalar() as string ?? "", @"""?(\w+)""?\s+INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            if (identity.Success && insert.Groups[2].Value.Split(',').Any(c => c.Trim().Trim('"').Equals(identity.Groups[1].Value, StringComparison.OrdinalIgnoreCase)))
                throw new SqliteException($"Cannot insert explicit value for identity column in table '{insert.Groups[1].Value}' when IDENTITY_INSERT is set to OFF.", 1);
        }

        /// <summary>The declared types (with their precision) of a statement's result columns, from SQLite itself.</summary>
        string[] DeclaredTypes(string sql)
        {
            if (raw.sqlite3_prepare_v2(db.Handle, sql, out sqlite3_stmt stmt) != raw.SQLITE_OK) return new string[0];
            using (stmt)
            {
                var types = new string[raw.sqlite3_column_count(stmt)];
                for (int i = 0; i < types.Length; i++) types[i] = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                return types;
            }
        }

        /// <summary>Maps a column's declared SQL Server type, or else the kind of its values, to a TDS type.</summary>
        static Column Describe(string name, string declared, IEnumerable<object> values)
        {
            var c = new Column { Name = name };
            string type = declared == null ? "" : declared.Split('(')[0].Trim().ToLowerInvariant();
            switch (type)
            {
                case "tinyint": c.Type = ColType.TinyInt; return c;
                case "smallint": c.Type = ColType.SmallInt; return c;
                case "int": case "integer": c.Type = values.Any(v => v is long l && (l > int.MaxValue || l < int.MinValue)) ? ColType.BigInt : ColType.Int; return c;
                case "bigint": c.Type = ColType.BigInt; return c;
                case "bit": c.Type = ColType.Bit; return c;
                // smallmoney is reported as 8-byte money, where SQL Server sends a smallmoney
                // column as a 4-byte value.
                case "money": case "smallmoney": c.Type = ColType.Money; return c;
                // real is sent as an 8-byte float, where SQL Server sends a real column as a
                // 4-byte value.
                case "float": case "real": case "double": c.Type = ColType.Float; return c;
                // date, datetime2 and smalldatetime all reach the client as datetime, with its
                // 1/300-second steps. SQL Server sends each of these with its own TDS type.
                case "datetime": case "datetime2": case "smalldatetime": case "date": c.Type = ColType.DateTime; return c;
                case "uniqueidentifier": c.Type = ColType.Guid; return c;
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "xml": case "sysname":
                    c.Type = ColType.NVarChar; return c;
                case "binary": case "varbinary": case "image": case "rowversion": case "timestamp":
                    c.Type = ColType.VarBinary; return c;
                case "decimal": case "numeric":
                    var m = Regex.Match(declared, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                    c.Type = ColType.Decimal;
                    c.Scale = m.Success ? byte.Parse(m.Groups[1].Value) : (byte)0;
                    return c;
            }
            // An expression: SCOPE_IDENTITY() is decimal(38,0) in SQL Server; otherwise go by the values.
            if (declared == null && name.Equals("last_insert_rowid()", StringComparison.OrdinalIgnoreCase))
            {
                c.Name = "";
                c.Type = ColType.Decimal;
                return c;
            }
            var present = values.Where(v => v != null && !(v is DBNull)).ToList();
            if (present.Any(v => v is string)) c.Type = ColType.NVarChar;
            else if (present.Any(v => v is byte[])) c.Type = ColType.VarBinary;
            else if (present.Any(v => v is double)) c.Type = ColType.Float;
            else if (present.Count > 0) c.Type = present.Any(v => (long)v > int.MaxValue || (long)v < int.MinValue) ? ColType.BigInt : ColType.Int;
            else c.Type = ColType.NVarChar;
            return c;
        }

        /// <summary>How a parameter value is stored: datetimes as ISO text, money/decimal as REAL, bit as 0/1.</summary>
        static object ToSqlite(object value)
        {
            switch (value)
            {
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                // decimal and money parameters are stored as double, so digits beyond what a
                // double holds are lost. SQL Server keeps these values exactly.
                case decimal m: return (double)m;
                case bool b: return b ? 1L : 0L;
                case float f: return (double)f;
                case Guid g: return g.ToString();
                case byte or short or int: return Convert.ToInt64(value);
                default: return value ?? DBNull.Value;
            }
        }

        static int ErrorNumber(string message)
        {
            if (message.Contains("no such table")) return 208;          // Invalid object name
            if (message.Contains("no such column")) return 207;         // Invalid column name
            if (message.Contains("UNIQUE constraint failed")) return 2627;
            if (message.Contains("NOT NULL constraint failed")) return 515;
            if (message.Contains("syntax error")) return 102;
            if (message.StartsWith("Cannot insert explicit value for identity column")) return 544;
            return 50000;
        }

        /// <summary>TRANSACTION_MANAGER_REQUEST: begin (5), commit (7), rollback (8), save (9).</summary>
        void TransactionRequest(TdsReader r, TdsWriter w)
        {
            r.SkipAllHeaders();
            int request = r.UShort();
            try
            {
                if (request == 5)
                {
                    Execute(db, "BEGIN IMMEDIATE");
                    transactionId++;
                    w.EnvChange(8, BitConverter.GetBytes(transactionId), new byte[0]);
                }
                else if (request == 7 || request == 8)
                {
                    if (raw.sqlite3_get_autocommit(db.Handle) == 0)
                        Execute(db, request == 7 ? "COMMIT" : "ROLLBACK");
                    w.EnvChange(request == 7 ? 9 : 10, new byte[0], BitConverter.GetBytes(transactionId));
                }
                // A save request (9), or any other request number, changes nothing and is still
                // answered as done. SQL Server sets a savepoint for a save request.
                w.Done(Tds.TokenDone, 0, 0, 0);
            }
            catch (SqliteException e)
            {
                w.Error(ErrorNumber(e.Message), e.Message, ServerName);
                w.Done(Tds.TokenDone, Tds.DoneError, 0, 0);
            }
        }

        void RollbackOpenTransaction()
        {
            if (raw.sqlite3_get_autocommit(db.Handle) == 0) Execute(db, "ROLLBACK");
        }

        /// <summary>Opens the connection with the text collation registered.</summary>
        public static void Open(SqliteConnection c)
        {
            c.Open();
            // The comparison is ordinal once case and trailing blanks are ignored, so the sort
            // order follows UTF-16 code units. It does not follow the linguistic rules of SQL
            // Server's Latin1_General_CI_AS collation.
            c.CreateCollation(TextCollation, (x, y) => string.Compare(x.TrimEnd(' '), y.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        }

        public static void Execute(SqliteConnection c, string sql)
        {
            using var command = c.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        public static object Scalar(SqliteConnection c, string sql)
        {
            using var command = c.CreateCommand();
            command.CommandText = sql;
            return command.ExecuteScalar();
        }
    }
}
