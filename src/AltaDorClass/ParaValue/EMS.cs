/*
 * Reads and writes the EMS_Parameter settings row, keyed by System_ID. The row holds an executable
 * name and path, mapped to the UManager fields, plus the SCN numbering flag and counter.
 * Load_TableRecord fetches at most one row into the DataSet, Retrieve_FirstRecord converts it with
 * Update_FieldName, and SaveRecord_DBAdapter writes an info object back through Save_TableRow
 * before calling Update_DBAdapter. Set_TableKey supplies the table name and quoted filter these
 * use, and UPDATE and DELETE match the row's original System_ID.
 */
#define DB_SERVER
#undef DB_ACCESS

using System;
using System.Data;
using System.Windows.Forms;

using SolvoRio.Library.DBLayer;
using SolvoRio.CALVIVIO.BaseClass;

using SolvoRio.Library_Resources;

using EMS_Info = SolvoRio.RA_FieldName.ParaValue.EMS;

namespace SolvoRio.AltaDorClass.ParaValue
{
    public class EMS : Record_Adapter
    {
        public EMS_Info Update_FieldName(DataRow dr)
        {
            EMS_Info _Info = new EMS_Info();
            _Info = _Info.InitValue();

            // A null row yields the InitValue defaults, which Retrieve_FirstRecord returns when
            // the table is empty.
            if (dr == null) return _Info;

            _Info.System_ID = dr["System_ID"].ToString().Trim();
            _Info.UManager_Execute = dr["UP_Exe"].ToString().Trim();
            _Info.UManager_Location = dr["UP_Path"].ToString().Trim();

            // The fallbacks passed to FormatValue are false for the flag and 0 for the counter.
            _Info.Auto_SCNNo    = RA_DBColumn<bool>.FormatValue(dr["Auto_SCNNo"], false);
            _Info.SCNNo_Counter = RA_DBColumn<decimal>.FormatValue(dr["SCNNo_Counter"], 0m);

            return _Info;
        }

        private void Save_TableRow(DataRow dr, EMS_Info _Info)
        {
            dr["System_ID"] = _Info.System_ID.Trim();
            dr["UP_Exe"] = _Info.UManager_Execute.Trim();
            dr["UP_Path"] = _Info.UManager_Location.Trim();
            dr["Auto_SCNNo"] = _Info.Auto_SCNNo;
            dr["SCNNo_Counter"] = _Info.SCNNo_Counter; 
        }

        /// <summary>
        /// Chooses NEW or EDIT by whether the loaded table has any row at all, not by the key. The
        /// EMS_Parameter table must therefore already be in the DataSet, e.g. from
        /// Load_TableRecord. EDIT always overwrites the first row, whatever its System_ID.
        /// </summary>
        public bool SaveRecord_DBAdapter(ref DBLayer_Value _DBLayer, EMS_Info _Info)
        {
            bool OK = false;
            string _Opt = "";
            DataRow dr = null;

            Appl_TableKey _Key = Get_TableKey(_Info);
            _DBLayer.SQL_Table = _Key.TableName;

            if ( _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Count == 0)
            {
                _Opt = "NEW";
            }
            else
            {
                _Opt = "EDIT";
                dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows[0];
            }

            try
            {
                if (_Opt == "NEW")
                {
                    dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                    Save_TableRow(dr, _Info);

                    _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(dr);
                }
                else   // EDIT
                {
                    Save_TableRow(dr, _Info);
                }
            
                // The result is true only when Update_DBAdapter succeeds. Exceptions show a
                // message box and give false.
                if ( Update_DBAdapter(_DBLayer) == false ) OK = false;
                else OK = true;
            }
            catch (Exception Err)
            {
                MessageBox.Show($"{Err.Source}\n{Err.Message}", "Save Record");
                OK = false;
            }
            return OK;
        }

#region  //-----  for MSSQL --------------

        public override void Set_MSSQLString(string DBTableName)
        {
            SQLCmd_String.Insert_SQLString =
                "INSERT INTO " + DBTableName +
                " (System_ID, UP_Exe, UP_Path, " +
                " SCNNo_Counter, Auto_SCNNo )  " +
                " VALUES " +
                " (@System_ID, @UP_Exe, @UP_Path, " +
                " @SCNNo_Counter, @Auto_SCNNo ) ";

            // System_ID is in the SET list while the WHERE uses @Org_SystemID, so changing the ID
            // still updates the row loaded under the old one.
            SQLCmd_String.Update_SQLString =
                "UPDATE " + DBTableName +
                " SET UP_Exe=@UP_Exe, UP_Path=@UP_Path, System_ID=@System_ID, " +
                " SCNNo_Counter=@SCNNo_Counter, Auto_SCNNo=@Auto_SCNNo "+
                " WHERE (System_ID = @Org_SystemID)";

            SQLCmd_String.Delete_SQLString =
                "DELETE FROM " + DBTableName + 
                " WHERE (System_ID = @Org_SystemID)";
        }

        public override void SetSQLParameter_DBAdapter(
                            ref System.Data.SqlClient.SqlCommand cmd,
                            DBLayer_Connection _DBConnect)
        {
            cmd.Parameters.Clear();
            cmd.Connection = _DBConnect.MSSQLConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@System_ID", SqlDbType.Char, 10, "System_ID"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UP_Exe", SqlDbType.Char, 30, "UP_Exe"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UP_Path", SqlDbType.Char, 100, "UP_Path"));

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_SCNNo", SqlDbType.Bit, 1, "Auto_SCNNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SCNNo_Counter", SqlDbType.Decimal, 18, "SCNNo_Counter"));

            // Bound to the original version of System_ID, this parameter supplies the match value
            // for UPDATE and DELETE.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Org_SystemID", SqlDbType.Char, 10, "System_ID") { SourceVersion = DataRowVersion.Original });
        }

#endregion   //---- MSSQL

        /// <summary>
        /// Fixes the table to EMS_Parameter and quotes SystemID into the filter, doubling single
        /// quotes and treating null as empty; e.g. SystemID AB gives System_ID = 'AB'.
        /// Select_Records reuses the same filter for a full-row query.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey _Key)
        {
            _Key = _Key.Set_KeyValue(_Key);
            
            _Key.TableName = "EMS_Parameter";
            _Key.SeekKey = " System_ID = '" + (_Key.SystemID ?? "").Replace("'", "''") + "'";
            _Key.SeekSQL = "Select Count(System_ID) from " + _Key.TableName + " where " + _Key.SeekKey;
            _Key.Select_Records = "Select * from " + _Key.TableName + " where " + _Key.SeekKey;

            return _Key;
        }

        /// <summary>
        /// Loads at most one matching row (Top 1) under the EMS_Parameter table name. It sets
        /// NoOfRec to 1 or 0 from the rows that arrived and returns GetTableRecords' result. The
        /// key is built fresh here, not from an info object.
        /// </summary>
        public bool Load_TableRecord(ref DBLayer_Value _DBLayer)
        {
            bool OK = false;
         
            Appl_TableKey _Key = new Appl_TableKey();
            _Key=Set_TableKey(_Key);

            string ssql =
                     "Select Top 1 * from " + _Key.TableName +
                     " Where " + _Key.SeekKey;

            OK = _DBLayer.DBConnect.GetTableRecords(_Key.TableName, ssql, ref _DBLayer.DBDataset);
            _DBLayer.NoOfRec = _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Count > 0 ? 1 : 0;

            return OK;
        }

        public Appl_TableKey Get_TableKey(EMS_Info _Info)
        {
            Appl_TableKey _Key = new Appl_TableKey();
            _Key = _Key.Init_Value();

            // SystemID is set from System_ID; Set_TableKey builds its filter from it.
            _Key.SystemID = _Info.System_ID;
            _Key = Set_TableKey(_Key);

            return _Key;
        }

        /// <summary>
        /// Reloads from the database on each call and ignores Load_TableRecord's success flag. An
        /// empty table gives the InitValue defaults.
        /// </summary>
        public EMS_Info Retrieve_FirstRecord(DBLayer_Value _DBLayer)
        {
            Appl_TableKey _Key = new Appl_TableKey();
            _Key = Set_TableKey(_Key);

            Load_TableRecord(ref _DBLayer);
            DataRow dr = _DBLayer.DBDataset.Tables[_Key.TableName].Rows.Count > 0
                            ? _DBLayer.DBDataset.Tables[_Key.TableName].Rows[0]
                            : null;

            EMS_Info _EMS = Update_FieldName(dr);
            return _EMS;
        }
    }
}
