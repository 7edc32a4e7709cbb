/*
 * Loads every row of the live ocean document table into the caller's dataset, under the table's
 * own name.
 */
using System;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Define;

namespace SolvoRio.RA_LoadTable
{
    class Live_Service
    {
        #region - Live Documents-
        public static Boolean Live_OceanDoc(ref DBLayer_Value _DBLayer)
        {
            #region - Variable -
            Boolean mStatus = false;
            string _Table = SolvoRio.RA_TableName.uCustomsDoc.Live_Documents.OceanDoc;
            #endregion
            
            #region - Table -  
            // Once the table is in the dataset, later calls return true without querying, so the
            // rows stay as first loaded.
            if (_DBLayer.DBDataset.Tables.Contains(_Table))
                return true;

            string _SQLString = "SELECT * FROM " + _Table;
            mStatus = _DBLayer.DBConnect.GetTableRecords(_Table, _SQLString, ref _DBLayer.DBDataset);
            #endregion 

            return mStatus;
        }
        #endregion
    }
}
