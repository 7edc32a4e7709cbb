// Saves a sailing schedule with two call ports through Sail_Schd and Sail_CallPort, reads them
// back with Fetch_Record and prints them. Usage: mono Example.exe "CONNECTION STRING"
using System;
using System.Data.SqlClient;
using SolvoRio.AltaDorClass.Journey;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_FieldName.Journey;

namespace SolvoRio.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // args[0] is the connection string; run with no argument, this line throws
            // IndexOutOfRangeException.
            DBLayer_Value db = new DBLayer_Value { DBConnect = new DBLayer_Connection(args[0]) };
            foreach (string layout in new[] { CALVIVIO.SyncTable.ShipSchd.Sail_Schd, CALVIVIO.SyncTable.ShipSchd.Call_Port })
            {
                // Each layout is the body of a CREATE TABLE with the table name first, so the text
                // before its first space is the table name.
                string table = layout.Substring(0, layout.IndexOf(' '));
                // GetTableRecords gives false when its query throws a SqlException, and that is
                // taken here to mean the table does not exist yet.
                if (!db.DBConnect.GetTableRecords(table, "Select * from " + table, ref db.DBDataset))
                {
                    // A SqlCommand needs an open connection, while the adapter inside
                    // GetTableRecords opens one itself, so it is opened and closed by hand here.
                    db.DBConnect.MSSQLConnection.Open();
                    new SqlCommand("CREATE TABLE " + layout, db.DBConnect.MSSQLConnection).ExecuteNonQuery();
                    db.DBConnect.MSSQLConnection.Close();
                    // Loaded again so that the dataset holds the new, empty table under its name.
                    db.DBConnect.GetTableRecords(table, "Select * from " + table, ref db.DBDataset);
                }
            }

            Sail_Schd schedule = new Sail_Schd();
            Sail_Schdule sail = new Sail_Schdule().InitValue();
            // The "N" format gives 32 hex digits with no hyphens.
            sail.Rec_GUID = Guid.NewGuid().ToString("N");
            sail.Shipment_Mode = "O";
            sail.Arrv_VslID = "V0001";
            sail.Arrv_VslName = "MV SOLVO STAR";
            sail.Voyage_No = "026E";
            sail.ETA_Date = DateTime.Today.AddDays(3);
            sail.ETD_Date = DateTime.Today.AddDays(4);
            sail.Country = "MY";
            sail.Calling_Port = "MYPKG";
            schedule.SaveRecord_DBAdapter(schedule.Get_TableKey(sail), ref db, sail);

            Sail_CallPort callPort = new Sail_CallPort();
            string[] ports = { "SGSIN", "THLCH" };
            Sail_Schdule[] saved = new Sail_Schdule[ports.Length];
            for (int i = 0; i < ports.Length; i++)
            {
                saved[i] = new Sail_Schdule().InitValue();
                // Each call port points back to the sailing through Sail_GUID.
                saved[i].Sail_GUID = sail.Rec_GUID;
                saved[i].Rec_GUID = Guid.NewGuid().ToString("N");
                // i = 0 gives "01" and i = 1 gives "02".
                saved[i].LineNo = (i + 1).ToString("00");
                // The country is the first two letters of the port code, so "SGSIN" gives "SG".
                saved[i].Country = ports[i].Substring(0, 2);
                saved[i].Calling_Port = ports[i];
                // i = 0 gives today plus 6 days, and i = 1 gives today plus 8 days.
                saved[i].ETA_Date = DateTime.Today.AddDays(6 + 2 * i);
                callPort.SaveRecord_DBAdapter(callPort.Get_TableKey(saved[i]), ref db, saved[i]);
            }

            // Both tables are reloaded so that the reads below work on the rows as the server now
            // holds them.
            db.DBConnect.GetTableRecords("Schd_Sail", "Select * from Schd_Sail", ref db.DBDataset);
            db.DBConnect.GetTableRecords("Schd_Port", "Select * from Schd_Port", ref db.DBDataset);
            Sail_Schdule back = schedule.Fetch_Record(schedule.Get_TableKey(sail), db.DBDataset);
            Console.WriteLine("Sailing {0}: {1} {2} voyage {3}, ETA {4:yyyy-MM-dd}, ETD {5:yyyy-MM-dd}, port {6}",
                back.Rec_GUID, back.Arrv_VslID, back.Arrv_VslName, back.Voyage_No, back.ETA_Date, back.ETD_Date, back.Calling_Port);
            foreach (Sail_Schdule port in saved)
            {
                // Each call port is fetched by the key built from the value saved for it.
                Sail_Schdule p = callPort.Fetch_Record(callPort.Get_TableKey(port), db.DBDataset);
                Console.WriteLine("  call port {0}: {1} ({2}), ETA {3:yyyy-MM-dd}", p.LineNo, p.Calling_Port, p.Country, p.ETA_Date);
            }
        }
    }
}
