/*
 * Loads the SCN movement table into the dataset of the DBLayer_Value passed by reference. For a
 * new entry it loads only the empty schema; otherwise it loads the rows of one SCN.
 */
using System;
using SolvoRio.Library_Resources;
using SolvoRio.RA_Define;
using SolvoRio.Library.DBLayer;

namespace SolvoRio.RA_LoadTable
{
    public class CE_Class
    {
        #region - SCN Arrv. / Depart -
        public static Boolean SCN_ArrvDepart(ref DBLayer_Value _DBLayer, Appl_TableKey _Key)
        {
            Boolean mStatus = false;
            RA_Define.Return_Value.SQL_String _SQL = new RA_Define.Return_Value.SQL_String();

            string TableName = SolvoRio.RA_TableName.Journey.JourneySCN.SCN_ArrvDpart;

            if (_Key.EntryMode.ToUpper() == "NEW")
            {
                _SQL.Table_Name = TableName;
                // TOP 0 returns no rows but still yields the column layout, which gives a blank
                // table to add a record to.
                _SQL.SQL_String = string.Format(" Select Top 0 * from {0} ", _SQL.Table_Name);
                mStatus = _DBLayer.DBConnect.GetTableRecords(_SQL.Table_Name, _SQL.SQL_String, ref _DBLayer.DBDataset);

                _DBLayer.NoOfRec = 0;
    
            }
            else
            {
                _SQL.Table_Name = TableName;
                // A null SCN_No becomes an empty string, and each quote is doubled, so O'NEIL is
                // sent as O''NEIL inside the literal.
                _SQL.SQL_String = "SELECT * FROM " + _SQL.Table_Name + " Where SCNNo = '" + (_Key.SCN_No ?? "").Replace("'", "''") + "'";
                mStatus = _DBLayer.DBConnect.GetTableRecords(_SQL.Table_Name, _SQL.SQL_String, ref _DBLayer.DBDataset);

                _DBLayer.NoOfRec = 1;
            }

            return mStatus;
        }
        #endregion
    }
}
