using System;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using SolvoRio.AltaDorClass;
using SolvoRio.AltaDorClass.ParaValue;
using SolvoRio.AltaDorClass.VesselShip;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.RA_FieldName;
using SolvoRio.RA_FieldName.Vessel;
using SolvoRio.RA_LoadTable;
using SolvoRio.RA_TableLookup.Live_Share;
using Xunit;
using EMS_Info = SolvoRio.RA_FieldName.ParaValue.EMS;

namespace SolvoRio.Tests
{
    [Collection("StandIn")]
    public class RecordTests
    {
        readonly StandInFixture fx;

        public RecordTests(StandInFixture fixture)
        {
            fx = fixture;
        }

        [Fact]
        public void VslID_SavesAVessel_AndFetchesItByCode()
        {
            DBLayer_Value db = fx.Load("uVesselID");
            Vsl_ID adapter = new Vsl_ID();
            Vsl_Info vsl = new Vsl_Info().InitValue();
            vsl.Vessel_ID = "V100";
            vsl.Vessel_Name = "MV RIO";
            vsl.IMO_No = "9123456";
            vsl.Vsl_Type = "CONT";
            vsl.Last_Update = new DateTime(2026, 12, 1, 10, 15, 0);
            Assert.True(adapter.SaveRecord_DBAdapter(adapter.Get_TableKey(vsl), ref db, vsl));

            Appl_TableKey key = new Appl_TableKey().Init_Value();
            // Vessels are fetched by CodeID matching Vessel_ID, which the table stores in its CODE
            // column.
            key.CodeID = "V100";
            Vsl_Info back = adapter.Fetch_Record(key, fx.Load("uVesselID").DBDataset);
            Assert.Equal("MV RIO", back.Vessel_Name);
            Assert.Equal("9123456", back.IMO_No);
            Assert.Equal("CONT", back.Vsl_Type);
            Assert.Equal(vsl.Last_Update, back.Last_Update);

            // Read, renamed to a new code and saved: the row moves to V101 and keeps its type.
            back.Vessel_ID = "V101";
            // The key still names V100, so the save finds that row and rewrites its code to V101.
            Assert.True(adapter.SaveRecord_DBAdapter(key, ref db, back));
            Assert.Equal("CONT", fx.Execute("Select Vsl_Type from uVesselID where CODE = @p0", "V101"));
            Assert.Equal(0, fx.Execute("Select Count(CODE) from uVesselID where CODE = @p0", "V100"));
        }

        [Fact]
        public void OceanDoc_IsSaved_LoadedOnce_AndBoundToASearchLookUpEdit()
        {
            DBLayer_Value db = fx.Load("Live_OceanDoc");
            Live_Documents.OceanDoc_Registed adapter = new Live_Documents.OceanDoc_Registed();
            Live_OceanDoc.Field_Name doc = new Live_OceanDoc.Field_Name().Init_Value();
            doc.SCN_No = "SCN-9";
            doc.Ocean_DocNo = "BL-001";
            doc.Journey_No = "J-76";
            doc.Pack_No = 12;
            // Four decimal places, checked further down to survive the round trip.
            doc.GrsWT_Value = 1234.5678m;
            doc.uC_RegDate = new DateTime(2026, 12, 3);
            Assert.True(adapter.SaveRecord_DBAdapter(adapter.Get_TableKey(doc), ref db, doc));
            // Saved again where the DataSet no longer holds the row: it is updated, not doubled.
            db.DBDataset.Tables["Live_OceanDoc"].Clear();
            doc.Journey_No = "J-77";
            // The key is built from doc again, and SCN_No and Ocean_DocNo are unchanged, so it
            // still names the saved row.
            Assert.True(adapter.SaveRecord_DBAdapter(adapter.Get_TableKey(doc), ref db, doc));
            Assert.Equal(1, fx.Execute("Select Count(Ocean_DocNo) from Live_OceanDoc where SCN_No = @p0", "SCN-9"));
            // A new document number: the row is found by the old one.
            Appl_TableKey old = adapter.Get_TableKey(doc);
            doc.Ocean_DocNo = "BL-002";
            Assert.True(adapter.SaveRecord_DBAdapter(old, ref db, doc));
            // The stored number is trimmed before comparing, so padding in the column does not
            // fail the assertion.
            Assert.Equal("BL-002", fx.Execute("Select Ocean_DocNo from Live_OceanDoc where SCN_No = @p0", "SCN-9").ToString().Trim());

            DBLayer_Value live = fx.Load();
            Assert.True(Live_Service.Live_OceanDoc(ref live));
            DataTable docs = live.DBDataset.Tables["Live_OceanDoc"];
            // The row is picked from the loaded table with the SeekKey filter and must be the only
            // match.
            Live_OceanDoc.Field_Name back = adapter.Update_FieldName(docs.Select(adapter.Get_TableKey(doc).SeekKey).Single());
            Assert.Equal("J-77", back.Journey_No);
            Assert.Equal(12m, back.Pack_No);
            Assert.Equal(1234.5678m, back.GrsWT_Value);
            Assert.Equal(doc.uC_RegDate, back.uC_RegDate);
            Assert.True(Live_Service.Live_OceanDoc(ref live));
            // The second load keeps the same DataTable instead of replacing it.
            Assert.Same(docs, live.DBDataset.Tables["Live_OceanDoc"]);

            SearchLookUpEdit edit = new SearchLookUpEdit();
            Documents.Live_OceanDoc(edit, ref live);
            // The editor is bound to the very table Live_Service loaded.
            Assert.Same(docs, edit.Properties.DataSource);
            Assert.Equal("SCN_No", edit.Properties.ValueMember);
            Assert.Equal(new[] { "Ocean_DocNo", "SCN_No", "Journey_No" }, edit.Properties.View.Columns.Select(c => c.FieldName));
        }

        [Fact]
        public void EMS_SavesTheParameterRecord_ThenEditsIt_AndRetrievesIt()
        {
            DBLayer_Value db = fx.Load();
            EMS adapter = new EMS();
            // With no parameter row yet, the load still succeeds and reports zero records.
            Assert.True(adapter.Load_TableRecord(ref db));
            Assert.Equal(0, db.NoOfRec);

            EMS_Info para = new EMS_Info().InitValue();
            para.UManager_Execute = "UpdMgr.exe";
            para.UManager_Location = "/opt/updmgr";
            para.Auto_SCNNo = true;
            para.SCNNo_Counter = 41;
            Assert.True(adapter.SaveRecord_DBAdapter(ref db, para));
            para.SCNNo_Counter = 42;
            Assert.True(adapter.SaveRecord_DBAdapter(ref db, para));
            // Two saves with different counters leave one parameter row.
            Assert.Equal(1, fx.Execute("Select Count(UP_Exe) from EMS_Parameter"));

            // Reads from a fresh load, so the values come from the server and not from db.
            EMS_Info back = adapter.Retrieve_FirstRecord(fx.Load());
            Assert.Equal("UpdMgr.exe", back.UManager_Execute);
            Assert.Equal("/opt/updmgr", back.UManager_Location);
            Assert.True(back.Auto_SCNNo);
            Assert.Equal(42m, back.SCNNo_Counter);

            // A new System_ID: the record is found by the old one and not added again.
            para.System_ID = "SYS1";
            Assert.True(adapter.SaveRecord_DBAdapter(ref db, para));
            // The only row's System_ID now reads SYS1.
            Assert.Equal("SYS1", fx.Execute("Select System_ID from EMS_Parameter").ToString().Trim());
        }
    }
}
