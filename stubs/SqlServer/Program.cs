// Stand-in for Microsoft SQL Server used for tests and runs in this repository; not part of the product.
// Usage: SqlServer <port> <database-file> [schema.sql]
// Listens on 127.0.0.1:<port>, speaks enough TDS 7.4 for System.Data.SqlClient, and keeps the data
// in a SQLite file. The schema file (T-SQL, statements separated by GO lines) runs when the database is new.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: SqlServer <port> <database-file> [schema.sql]");
                return 2;
            }
            string connectionString = new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(args[1]) }.ToString();
            using (var db = new SqliteConnection(connectionString))
            {
                Session.Open(db);
                Session.Execute(db, "PRAGMA journal_mode=WAL");
                bool isNew = Convert.ToInt64(Session.Scalar(db, "SELECT count(*) FROM sqlite_master WHERE type='table'")) == 0;
                if (args.Length > 2 && isNew)
                {
                    foreach (string statement in Translator.Translate(File.ReadAllText(args[2])))
                    {
                        try { Session.Execute(db, statement); }
                        catch (SqliteException e)
                        {
                            Console.Error.WriteLine($"schema statement failed: {e.Message}\n{statement}");
                            return 1;
                        }
                    }
                }
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"listening on 127.0.0.1:{port}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, connectionString).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
