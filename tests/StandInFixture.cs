using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.CALVIVIO.SyncTable;
using SolvoRio.Library.DBLayer;
using SqlServerStandIn;
using Xunit;

namespace SolvoRio.Tests
{
    /// <summary>
    /// The SQL Server stand-in, started in the test process on a free port, with the tables of
    /// the jobs created from their layouts.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        readonly TdsServer server;
        public readonly string ConnectionString;

        public StandInFixture()
        {
            server = new TdsServer(0, ":memory:");
            server.Start();
            ConnectionString = "Server=127.0.0.1," + server.Port + ";User ID=sa;Password=sa;Encrypt=false";
            foreach (string layout in new[] { ShipSchd.Sail_Schd, ShipSchd.Call_Port })
                Execute("CREATE TABLE " + layout);
        }

        /// <summary>A DBLayer_Value on the stand-in with the whole of each table loaded.</summary>
        public DBLayer_Value Load(params string[] tables)
        {
            DBLayer_Value db = new DBLayer_Value { DBConnect = new DBLayer_Connection(ConnectionString) };
            foreach (string table in tables)
                Assert.True(db.DBConnect.GetTableRecords(table, "Select * from " + table, ref db.DBDataset));
            return db;
        }

        public object Execute(string sql)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                return new SqlCommand(sql, conn).ExecuteScalar();
            }
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}
