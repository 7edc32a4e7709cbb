/*
 * Sets up a SearchLookUpEdit for project IDs. It takes the lookup settings from RA_GetValue and
 * sets the DBLayer's SQL_Table to the lookup table before loading, then lets ConfigColumn build
 * the two-column view.
 */
using System;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Struct;
using SolvoRio.RA_GridControl.Grid_Schema;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using SolvoRio.RA_LoadTable.UpdateManager;

namespace SolvoRio.RA_TableLookup.UpdateManager
{
    public class ProjectTrx
    {
        #region - Project ID -
        public static void ProjectID(DevExpress.XtraEditors.SearchLookUpEdit mInputText, ref DBLayer_Value _DBLayer)
        {

            TableValue _Info = RA_GetValue.UpdateManager.ProjectTrx.ProjectID();
            _DBLayer.SQL_Table = _Info.Lookup_Table;

            ProjectTrx_LoadTable.ProjectID(ref _DBLayer, _Info);

            ConfigColumn.TwoColumn(_Info, mInputText, ref _DBLayer);
        }

        #endregion
    }
}
