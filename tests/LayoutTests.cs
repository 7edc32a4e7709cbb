using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using SolvoRio.CALVIVIO.SyncTable;
using SolvoRio.Library.DBLayer;
using SqlServerStandIn;
using Xunit;

namespace SolvoRio.Tests
{
    public class LayoutTests
    {
        [Fact]
        public void EveryLayout_CreatesItsTable()
        {
            using (TdsServer server = new TdsServer(0, ":memory:"))
            {
                server.Start();
                // The connection string uses the port the server reports after Start.
                DBLayer_Value db = new DBLayer_Value { DBConnect = new DBLayer_Connection("Server=127.0.0.1," + server.Port + ";User ID=sa;Password=sa;Encrypt=false") };
                FieldInfo[] layouts = typeof(ShipSchd).Assembly.GetTypes()
                    .Where(t => t.Namespace == "SolvoRio.CALVIVIO.SyncTable")
                    .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                    .Where(f => f.FieldType == typeof(string)).ToArray();

                db.DBConnect.MSSQLConnection.Open();
                foreach (FieldInfo field in layouts)
                {
                    string layout = (string)field.GetValue(null);
                    // A layout that is a column list alone takes its field's name as the table name.
                    if (layout.TrimStart().StartsWith("(")) layout = field.Name + layout;
                    // The table name is the text before the first space in the layout.
                    string table = layout.Substring(0, layout.IndexOf(' '));
                    new System.Data.SqlClient.SqlCommand("CREATE TABLE " + layout, db.DBConnect.MSSQLConnection).ExecuteNonQuery();

                    Assert.True(db.DBConnect.GetTableRecords(table, "Select Top 0 * from " + table, ref db.DBDataset), field.Name);
                    // Each bracketed name followed by a bracketed type counts as one column, so
                    // the layout text and the loaded schema must agree on that count.
                    Assert.Equal(Regex.Matches(layout, @"\[\w+\]\s*\[\w+\]").Count, db.DBDataset.Tables[table].Columns.Count);
                    // Dropped before the next layout, so each CREATE starts from an empty
                    // database.
                    new System.Data.SqlClient.SqlCommand("DROP TABLE " + table, db.DBConnect.MSSQLConnection).ExecuteNonQuery();
                }
            }
        }
    }
}
