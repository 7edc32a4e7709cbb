using System;
using System.Data;
using SolvoRio.AltaDorClass.Journey;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.RA_FieldName.Journey;
using SolvoRio.RA_LoadTable;
using Xunit;
using ScnAdapter = SolvoRio.AltaDorClass.Journey.SCN_Movement;
using ScnInfo = SolvoRio.RA_FieldName.Journey.SCN_Movement;

namespace SolvoRio.Tests
{
    [Collection("StandIn")]
    public class JourneyTests
    {
        readonly StandInFixture fx;

        public JourneyTests(StandInFixture fixture)
        {
            fx = fixture;
        }

        [Fact]
        public void SailSchd_SavesANewSchedule_ThenEditsThatRow()
        {
            DBLayer_Value db = fx.Load("Schd_Sail");
            Sail_Schd adapter = new Sail_Schd();
            Sail_Schdule sail = new Sail_Schdule().InitValue();
            sail.Rec_GUID = "SAIL-1";
            sail.Arrv_VslID = "V01";
            sail.Voyage_No = "001E";
            sail.ETA_Date = new DateTime(2026, 12, 1, 8, 30, 0);
            sail.Country = "MY";
            sail.Calling_Port = "MYPKG";
            sail.Remark = "first";
            // The key is taken once and reused for every save, so the second and third saves reach
            // the row the first one created even though Voyage_No and Remark change.
            Appl_TableKey key = adapter.Get_TableKey(sail);
            Assert.True(adapter.SaveRecord_DBAdapter(key, ref db, sail));

            sail.Voyage_No = "002W";
            Assert.True(adapter.SaveRecord_DBAdapter(key, ref db, sail));
            // Saved again where the DataSet no longer holds the row: it is updated, not doubled.
            db.DBDataset.Tables["Schd_Sail"].Clear();
            sail.Remark = "edited";
            Assert.True(adapter.SaveRecord_DBAdapter(key, ref db, sail));
            // The parameter is lowercase while the saved GUID is SAIL-1, so the count of 1 also
            // relies on the store comparing this key without regard to case.
            Assert.Equal(1, fx.Execute("Select Count(SAIL_GUID) from Schd_Sail where SAIL_GUID = @p0", "sail-1"));

            // Read from a fresh load rather than from db, so the values checked are the ones the
            // server holds after all three saves.
            Sail_Schdule back = adapter.Fetch_Record(key, fx.Load("Schd_Sail").DBDataset);
            Assert.Equal("SAIL-1", back.Rec_GUID);
            Assert.Equal("002W", back.Voyage_No);
            Assert.Equal("edited", back.Remark);
            Assert.Equal(sail.ETA_Date, back.ETA_Date);
            Assert.Equal("MYPKG", back.Calling_Port);

            Appl_TableKey missing = new Appl_TableKey().Init_Value();
            missing.Rec_GUID = "NO-SUCH";
            // A key that matches no row gives a record equal to a fresh InitValue default, not
            // null.
            Assert.Equal(new Sail_Schdule().InitValue(), adapter.Fetch_Record(missing, db.DBDataset));
        }

        [Fact]
        public void SailCallPort_SavesTwoPortsOfOneSailing_AndFetchesEachByItsKey()
        {
            DBLayer_Value db = fx.Load("Schd_Port");
            Sail_CallPort adapter = new Sail_CallPort();
            string[] ports = { "SGSIN", "MYPKG" };
            for (int i = 0; i < ports.Length; i++)
            {
                Sail_Schdule port = new Sail_Schdule().InitValue();
                port.Sail_GUID = "SAIL-2";
                port.Rec_GUID = "PORT-" + i;
                // LineNo becomes 00 and 01 and ETD_Date 2 and 3 December, so each port can be told
                // apart when fetched.
                port.LineNo = "0" + i;
                port.Calling_Port = ports[i];
                port.ETD_Date = new DateTime(2026, 12, 2 + i);
                Assert.True(adapter.SaveRecord_DBAdapter(adapter.Get_TableKey(port), ref db, port));
            }

            DBLayer_Value loaded = fx.Load("Schd_Port");
            for (int i = 0; i < ports.Length; i++)
            {
                Appl_TableKey key = new Appl_TableKey().Init_Value();
                // A port is addressed by two parts: Link_GUID carries the sailing and Rec_GUID the
                // port.
                key.Link_GUID = "SAIL-2";
                key.Rec_GUID = "PORT-" + i;
                Sail_Schdule back = adapter.Fetch_Record(key, loaded.DBDataset);
                Assert.Equal(ports[i], back.Calling_Port);
                Assert.Equal("0" + i, back.LineNo);
                Assert.Equal(new DateTime(2026, 12, 2 + i), back.ETD_Date);
            }

            // A port whose Rec_GUID changes is found by its old key and saved under the new one.
            Appl_TableKey old = new Appl_TableKey().Init_Value();
            old.Link_GUID = "SAIL-2";
            old.Rec_GUID = "PORT-1";
            // Fetched from db, the DataSet the saves went through, rather than from the fresh
            // load.
            Sail_Schdule renamed = adapter.Fetch_Record(old, db.DBDataset);
            renamed.Rec_GUID = "PORT-9";
            Assert.True(adapter.SaveRecord_DBAdapter(old, ref db, renamed));
            Assert.Equal("MYPKG", fx.Execute("Select Calling_Port from Schd_Port where Rec_GUID = @p0", "PORT-9"));
            // Together with the line above: PORT-9 now holds PORT-1's data and no PORT-1 row is
            // left.
            Assert.Equal(0, fx.Execute("Select Count(Rec_GUID) from Schd_Port where Rec_GUID = @p0", "PORT-1"));
        }
    

        [Fact]
        public void ScnMovement_IsSavedAndFetched_AndScnArrvDepartLoadsAnEmptyTableOrOneScn()
        {
            DBLayer_Value db = fx.Load("SCN_Movement");
            ScnAdapter adapter = new ScnAdapter();
            ScnInfo move = new ScnInfo();
            foreach (string scn in new[] { "SCN-1", "SCN-2" })
            {
                // After the loop move still holds SCN-2, which the renumbering step below relies
                // on.
                move = new ScnInfo().InitValue();
                move.SCNNo = scn;
                move.SCN_Status = "ARRIVED";
                move.Movement = scn == "SCN-1" ? "IN" : "OUT";
                move.ATA_Date = new DateTime(2026, 11, 30);
                move.ATA_Time = "09:30";
                Assert.True(adapter.SaveRecord_DBAdapter(adapter.Get_TableKey(move), ref db, move));
            }
            // SCN-2 renumbered as SCN-3: the row is found by its old SCNNo.
            Appl_TableKey old = adapter.Get_TableKey(move);
            move.SCNNo = "SCN-3";
            Assert.True(adapter.SaveRecord_DBAdapter(old, ref db, move));
            Assert.Equal("OUT", fx.Execute("Select Movement from SCN_Movement where SCNNo = @p0", "SCN-3"));
            Assert.Equal(0, fx.Execute("Select Count(SCNNo) from SCN_Movement where SCNNo = @p0", "SCN-2"));

            // Loaded without a table name, so SCN_ArrvDepart is what fills SCN_Movement in this
            // DataSet.
            DBLayer_Value loaded = fx.Load();
            Appl_TableKey key = new Appl_TableKey().Init_Value();
            // With EntryMode new the table comes back with no rows but with its columns and types,
            // ATA_Date typed as DateTime.
            key.EntryMode = "new";
            Assert.True(CE_Class.SCN_ArrvDepart(ref loaded, key));
            DataTable empty = loaded.DBDataset.Tables["SCN_Movement"];
            Assert.Equal(0, empty.Rows.Count);
            Assert.Equal(typeof(DateTime), empty.Columns["ATA_Date"].DataType);
            Assert.True(empty.Columns.Contains("SCNNo"));

            key.EntryMode = "EDIT";
            // For EDIT, SCN_No picks one SCN: of the two saved rows only SCN-1 is loaded.
            key.SCN_No = "SCN-1";
            Assert.True(CE_Class.SCN_ArrvDepart(ref loaded, key));
            Assert.Single(loaded.DBDataset.Tables["SCN_Movement"].Rows);
            // The same key, with SCN_No set, serves Fetch_Record on the loaded table.
            ScnInfo back = adapter.Fetch_Record(key, loaded.DBDataset);
            Assert.Equal("IN", back.Movement);
            Assert.Equal(new DateTime(2026, 11, 30), back.ATA_Date);
            Assert.Equal("09:30", back.ATA_Time);
        }
    }
}
