using System;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Struct;

namespace SolvoRio.RA_LoadTable.UpdateManager
{
    public class ProjectTrx_LoadTable
    {
        /// <summary>
        /// Loads the project IDs under _Info.Lookup_Table, through TableForm.TwoColumn_New.
        /// </summary>
        public static Boolean ProjectID(ref DBLayer_Value _DBLayer, TableValue _Info)
        {
            return ShareTrx.TableForm.TwoColumn_New(ref _DBLayer, _Info);
        }
    }
}
