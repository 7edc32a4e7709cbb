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
            foreach (string layout in new[] { ShipSchd.Sail_Schd, ShipSchd.Call_Port, JourneySCN.SCN_Movement,
                                              TableCenter.TableStruct.uVesselID, "Live_OceanDoc" + LiveServices.SQL_Struct.Live_OceanDoc,
                                              SystemControl.SQL_Struct.EMS_Parameter, CE_TableCenter.Common_TableID, CE_TableCenter.ISOCode_TableID })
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

        /// <summary>Runs sql with the values as @p0, @p1 and so on; returns the first value.</summary>
        public object Execute(string sql, params object[] values)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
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
