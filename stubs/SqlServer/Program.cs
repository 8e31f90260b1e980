// Stand-in for SQL Server, for this project's tests and runs: a TDS listener handing every statement
// to SQLite. It speaks just enough TDS 7.4 for Microsoft.Data.SqlClient and SMO's ServerConnection
// (PRELOGIN without encryption, LOGIN7, SQL batches, RPC calls of sp_executesql) and answers each
// request with what SQLite returns for it: result sets, rows-affected counts or an error.
namespace Evmeria.Orpheus.Stubs.SqlServer
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using Microsoft.Data.Sqlite;

    /// <summary>
    /// Starts the stand-in: arguments port, SQLite database file, then any number of .sql files to run at start.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Opens the database, runs the start scripts, listens on the loopback, prints a ready line and
        /// serves each connection on its own task until stopped.
        /// </summary>
        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SqlServerStandIn <port> <sqlite database file> [<script.sql> ...]");
                return 2;
            }

            SqliteConnection database = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString());
            database.Open();
            for (int i = 2; i < args.Length; i++)
            {
                using (SqliteCommand command = database.CreateCommand())
                {
                    command.CommandText = File.ReadAllText(args[i]);
                    command.ExecuteNonQuery();
                }
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine(string.Format("SQL Server stand-in ready on 127.0.0.1:{0}, database {1}", port, Path.GetFullPath(args[1])));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Task.Run(() => new TdsSession(client, database).Run());
            }
        }
    }
}
