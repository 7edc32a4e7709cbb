/*
 * Builds the lookup settings for project IDs: a TableValue that names Common_TableID plus the
 * code, description and type columns taken from RA_TableName.UpdateManager.ProjectTrx.ProjectID.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using SolvoRio.RA_GetValue;
using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.CALVIVIO.BaseClass;
using SolvoRio.RA_Struct;

namespace SolvoRio.RA_GetValue.UpdateManager
{
    class ProjectTrx
    {
        public static TableValue ProjectID()
        {
            TableValue _Detail = new TableValue
            {
                SQL_Table = "Common_TableID",
                Lookup_Table = RA_TableName.UpdateManager.ProjectTrx.ProjectID.Lookup_Table,
                Code_ID = RA_TableName.UpdateManager.ProjectTrx.ProjectID.Col_Code,
                Description = RA_TableName.UpdateManager.ProjectTrx.ProjectID.Col_Desc,
                Type_Code = RA_TableName.UpdateManager.ProjectTrx.ProjectID.Type_Code,
                Use_LookTable = true,
            };
            // Use_LookTable is set true just above, so Lookup_Table keeps its configured value. If
            // it were false, SQL_Table, Common_TableID, would be used instead.
            _Detail.Lookup_Table = (_Detail.Use_LookTable) ? _Detail.Lookup_Table : _Detail.SQL_Table;
            return _Detail;
        }
    }
}
