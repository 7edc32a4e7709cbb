// Stands in for Microsoft SQL Server, which cannot be had on these machines.
// Usage: mono SqlServerStandIn.exe PORT [DATABASE_FILE | :memory:]
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string database = args.Length > 1 ? args[1] : ":memory:";
            TdsServer server = new TdsServer(port, database);
            server.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + server.Port + ", database " + database);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
