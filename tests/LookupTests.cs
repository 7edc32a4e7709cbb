using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Define;
using SolvoRio.RA_LoadTable.ShareTrx;
using SolvoRio.RA_Struct;
using Xunit;

namespace SolvoRio.Tests
{
    [Collection("StandIn")]
    public class LookupTests
    {
        readonly StandInFixture fx;

        public LookupTests(StandInFixture fixture)
        {
            fx = fixture;
        }

        /// <summary>
        /// Returns the column's values sorted, so the assertions do not depend on row order; each
        /// value is cast to string.
        /// </summary>
        static string[] Column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r[name]).OrderBy(v => v).ToArray();
        }

        [Fact]
        public void ProjectID_BindsOnlyTheProjectIDs_WithTheirDisplayText()
        {
            string insert = "INSERT INTO Common_TableID (Type, CodeID, Description) VALUES (@p0, @p1, @p2)";
            // The trailing spaces in P01 are expected to be trimmed in the bound table.
            fx.Execute(insert, "UM_PI", "P01  ", "Customs");
            // Type in lower case: P02 is still bound, so the type filter ignores case, while UM_XX
            // is left out.
            fx.Execute(insert, "um_pi", "P02", "Freight");
            fx.Execute(insert, "UM_XX", "X01", "Not a project");

            DBLayer_Value db = fx.Load();
            SearchLookUpEdit edit = new SearchLookUpEdit();
            RA_TableLookup.UpdateManager.ProjectTrx.ProjectID(edit, ref db);

            DataTable ids = (DataTable)edit.Properties.DataSource;
            Assert.Equal("UM_ProjectID", ids.TableName);
            Assert.Equal(new[] { "P01", "P02" }, Column(ids, "CODEID"));
            // The display text joins code and description with a space, a hyphen and a space.
            Assert.Equal(new[] { "P01 - Customs", "P02 - Freight" }, Column(ids, Return_Value.CodeAndDescription));
            Assert.Equal("CODEID", edit.Properties.ValueMember);
            Assert.Equal(Return_Value.CodeAndDescription, edit.Properties.DisplayMember);
            // Only code and description are shown in the popup grid, in this order.
            Assert.Equal(new[] { "CODEID", "DESCRIPTION" }, edit.Properties.View.Columns.Select(c => c.FieldName));
        }

        [Fact]
        public void TwoColumn_LoadsTheCodesOfOneType_Once()
        {
            string insert = "INSERT INTO ISOCode_TableID (TYPE, CODE, DESCRIPTION) VALUES (@p0, @p1, @p2)";
            fx.Execute(insert, "CT", "22G1   ", "Dry 20");
            fx.Execute(insert, "CT", "45R1", "Reefer 40");
            fx.Execute(insert, "PK", "BX", "Box");

            DBLayer_Value db = fx.Load();
            // Lookup_Table names the DataSet table the CT codes are loaded into; the PK row must
            // stay out.
            TableValue info = new TableValue { SQL_Table = "ISOCode_TableID", Lookup_Table = "ISO_Container", Type_Code = "CT", Use_LookTable = true };
            Assert.True(TableForm.TwoColumn(ref db, info));
            DataTable codes = db.DBDataset.Tables["ISO_Container"];
            Assert.Equal(new[] { "22G1", "45R1" }, Column(codes, "CODE"));
            Assert.Equal(new[] { "22G1 - Dry 20", "45R1 - Reefer 40" }, Column(codes, Return_Value.CodeAndDescription));

            Assert.True(TableForm.TwoColumn(ref db, info));
            // The second call keeps the table from the first instead of replacing it.
            Assert.Same(codes, db.DBDataset.Tables["ISO_Container"]);
        }
    }
}
