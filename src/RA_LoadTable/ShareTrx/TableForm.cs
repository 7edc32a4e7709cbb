/*
 * Fills the caller's dataset with a code lookup: a trimmed code, the description, the type and a
 * combined "code - description" column, filtered by TableValue.Type_Code. Each method skips the
 * query when the target dataset table already exists.
 */
using System;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_Define;
using SolvoRio.RA_Struct;

namespace SolvoRio.RA_LoadTable.ShareTrx
{
    class TableForm
    {
        #region - TwoColumn -
        public static Boolean TwoColumn(ref DBLayer_Value _DBLayer, TableValue _Info)
        {

            #region - Table Records -

            // The dataset table name follows Use_LookTable: Lookup_Table when true, otherwise
            // SQL_Table. The query itself always reads from SQL_Table.
            string TableName = _Info.Use_LookTable ? _Info.Lookup_Table : _Info.SQL_Table;

            if (_DBLayer.DBDataset.Tables.Contains(TableName))
                return true;

            // Rtrim strips the nchar padding, so a CODE of AB padded to ten characters with the
            // description Bank gives "AB - Bank" in the combined column.
            string _SQLString = "SELECT Rtrim(CODE) as CODE, DESCRIPTION, Type, Rtrim(CODE) +' - '+ DESCRIPTION as " + Return_Value.CodeAndDescription + " FROM " + _Info.SQL_Table + " Where Type = '" + (_Info.Type_Code ?? "").Replace("'", "''") + "'";
            Boolean mStatus = _DBLayer.DBConnect.GetTableRecords(TableName, _SQLString, ref _DBLayer.DBDataset);

            #endregion

            return mStatus;
        }

        public static Boolean TwoColumn_New(ref DBLayer_Value _DBLayer, TableValue _Info)
        {
            #region - Table Records -

            string TableName = _Info.Lookup_Table;

            if (_DBLayer.DBDataset.Tables.Contains(TableName))
                return true;

            // Code_ID and Description are column names placed into the SQL unquoted, and the code
            // column always comes back aliased as CODEID.
            string Column = string.Format(" Rtrim({0}) as CODEID, {1} as DESCRIPTION, Type, Rtrim({0}) +' - '+ {1} as {2} ", _Info.Code_ID, _Info.Description, Return_Value.CodeAndDescription);
            string _SQLString = "SELECT " + Column + " FROM " + _Info.SQL_Table + " Where Type = '" + (_Info.Type_Code ?? "").Replace("'", "''") + "'";
            Boolean mStatus = _DBLayer.DBConnect.GetTableRecords(TableName, _SQLString, ref _DBLayer.DBDataset);

            #endregion

            return mStatus;
        }
        #endregion
    }
}
