/*
 * Checks adapter logic that needs no database, using DataTables built in memory. Set_TableKey is
 * checked for how it builds the SeekKey filter and the SeekSQL count query. Update_FieldName is
 * checked for how it turns a DataRow into a record, falling back to defaults for DBNull, for a
 * null row and for a value that does not convert.
 */
using System;
using System.Data;
using SolvoRio.AltaDorClass;
using SolvoRio.AltaDorClass.Journey;
using SolvoRio.AltaDorClass.ParaValue;
using SolvoRio.Library_Resources;
using SolvoRio.RA_Define;
using SolvoRio.RA_FieldName;
using Xunit;

namespace SolvoRio.Tests
{
    /// <summary>The logic that needs no server: keys and the reading of rows.</summary>
    public class KeyAndFieldTests
    {
        [Fact]
        public void SeekKey_DoublesQuotes_AndTakesANullKeyPartAsEmpty()
        {
            // Made with new rather than Init_Value, so Ocean_DocNo stays null and the expected
            // filter shows it as an empty literal.
            Appl_TableKey key = new Appl_TableKey();
            key.SCN_No = "O'Neil";
            key = new Live_Documents.OceanDoc_Registed().Set_TableKey(key);
            // The quote in O'Neil is doubled inside the single-quoted literal; each key part is an
            // equality test joined by and, with a space at both ends.
            Assert.Equal(" SCN_No = 'O''Neil' and Ocean_DocNo = '' ", key.SeekKey);
            Assert.Equal("Select Count(Ocean_DocNo) from Live_OceanDoc where " + key.SeekKey, key.SeekSQL);

            // The same filter serves DataTable.Select: it finds the row with the quote in its key.
            key = new Appl_TableKey().Init_Value();
            key.Link_GUID = "A'B";
            key.Rec_GUID = "R1";
            key = new Sail_CallPort().Set_TableKey(key);
            DataTable ports = new DataTable();
            // SAIL_GUID and Rec_GUID are the columns the Sail_CallPort filter names, so
            // DataTable.Select can evaluate it.
            ports.Columns.Add("SAIL_GUID");
            ports.Columns.Add("Rec_GUID");
            ports.Rows.Add("A'B", "R1");
            // Same Rec_GUID but a SAIL_GUID without the quote: only the A'B row may match.
            ports.Rows.Add("AB", "R1");
            DataRow[] found = ports.Select(key.SeekKey);
            Assert.Single(found);
            Assert.Equal("A'B", found[0]["SAIL_GUID"]);
        }

        [Fact]
        public void Update_FieldName_GivesTheDefaults_ForDBNullAndForANullRow()
        {
            Live_Documents.OceanDoc_Registed adapter = new Live_Documents.OceanDoc_Registed();
            DataTable docs = new DataTable();
            foreach (string col in new[] { "SCN_No", "Journey_No", "Ocean_DocNo", "Journey_Mode", "uC_MFTNo", "uC_RegTime",
                                           "uC_UniqueNo", "SMK_RegTime", "SMK_MFTNo", "Pack_Type", "GrsWT_Unit", "Vol_Type", "JourneyMode_Desc" })
                docs.Columns.Add(col);
            foreach (string col in new[] { "uC_RegDate", "SMK_RegDate", "Last_Update" }) docs.Columns.Add(col, typeof(DateTime));
            foreach (string col in new[] { "Pack_No", "GrsWT_Value", "Vol_Value" }) docs.Columns.Add(col, typeof(decimal));
            DataRow row = docs.NewRow();
            // The trailing spaces are trimmed on reading; every other column of the row is left
            // DBNull.
            row["SCN_No"] = "SCN1  ";

            Live_OceanDoc.Field_Name doc = adapter.Update_FieldName(row);
            Assert.Equal("SCN1", doc.SCN_No);
            Assert.Equal("", doc.Ocean_DocNo);
            // DBNull dates become Default.DateValue and DBNull decimals become 0.
            Assert.Equal(Default.DateValue, doc.uC_RegDate);
            Assert.Equal(Default.DateValue, doc.Last_Update);
            Assert.Equal(0m, doc.Pack_No);
            Assert.Equal(0m, doc.GrsWT_Value);
            Assert.Equal(new Live_OceanDoc.Field_Name().Init_Value(), adapter.Update_FieldName(null));

            // A value that does not convert falls back too.
            DataTable para = new DataTable();
            foreach (string col in new[] { "System_ID", "UP_Exe", "UP_Path", "Auto_SCNNo", "SCNNo_Counter" }) para.Columns.Add(col);
            // Auto_SCNNo is DBNull and SCNNo_Counter is text that is not a number, so they come
            // back false and 0, while UP_Exe is read into UManager_Execute.
            para.Rows.Add("S1", "up.exe", "/opt", DBNull.Value, "none");
            RA_FieldName.ParaValue.EMS ems = new EMS().Update_FieldName(para.Rows[0]);
            Assert.False(ems.Auto_SCNNo);
            Assert.Equal(0m, ems.SCNNo_Counter);
            Assert.Equal("up.exe", ems.UManager_Execute);
        }
    }
}
