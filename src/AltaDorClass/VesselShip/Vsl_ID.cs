/*
 * Moves vessel master records between Vsl_Info objects, DataSet rows and parameterised SQL Server
 * statements. Set_TableKey builds the quoted CODE filter that Fetch_Record and
 * SaveRecord_DBAdapter use against the DataSet, and Get_TableKey derives that key from a Vsl_Info.
 * Saving fills a row through Save_TableRow and passes the DataSet to Update_DBAdapter. Its UPDATE
 * and DELETE statements match on @Org_CODE, the row's original CODE.
 */
#define DB_SERVER
#undef DB_ACCESS

using SolvoRio.CALVIVIO.BaseClass;
using System.Data.SqlClient;

using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;
using SolvoRio.RA_FieldName.Vessel;
using SolvoRio.RA_Define;
using System.Data;
using System;
using System.Windows.Forms;

namespace SolvoRio.AltaDorClass.VesselShip
{
    /// <summary>
    /// Adapter for vessel master records in uVesselID, keyed by CODE, which holds the vessel ID.
    /// </summary>
    public class Vsl_ID : Record_Adapter
    {
        /// <summary>
        /// Text fields are trimmed, so a null one makes Trim throw and SaveRecord_DBAdapter reports
        /// failure. Last_Update is copied from _Info rather than stamped here, so the caller sets
        /// the timestamp.
        /// </summary>
        private void Save_TableRow(DataRow dr, Vsl_Info _Info)
        {
            dr["CODE"] = _Info.Vessel_ID.Trim();
            dr["DESCRIPTION"] = _Info.Vessel_Name.Trim();
            dr["IMO_No"] = _Info.IMO_No.Trim();
            dr["Call_Sign"] = _Info.Call_Sign.Trim();
            dr["Vsl_Type"] = _Info.Vsl_Type.Trim();     // Vessel Class
            dr["Vsl_Status"] = _Info.Vsl_Status.Trim();     // Vessel Status

            dr["PSA_ROCNo"] = _Info.PSA_ROCNo.Trim();
            dr["PSA_Name"] = _Info.PSA_Name.Trim();
            dr["Last_Update"] = _Info.Last_Update;
        }

        /// <summary>
        /// Maps CODE and DESCRIPTION back to Vessel_ID and Vessel_Name. A null row returns the
        /// InitValue defaults unchanged.
        /// </summary>
        public Vsl_Info Update_FieldName(DataRow dr)
        {
            Vsl_Info _Info = new Vsl_Info();
            _Info = _Info.InitValue();

            if(dr == null) { return _Info; }

            _Info.Vessel_ID = dr["CODE"].ToString().Trim();
            _Info.Vessel_Name = dr["DESCRIPTION"].ToString().Trim();
            _Info.IMO_No = dr["IMO_No"].ToString().Trim();
            _Info.Call_Sign = dr["Call_Sign"].ToString().Trim();
            _Info.Vsl_Type = dr["Vsl_Type"].ToString().Trim();      // Vessel Class
            _Info.Vsl_Status = dr["Vsl_Status"].ToString().Trim();      // Vessel Status
            _Info.PSA_ROCNo = dr["PSA_ROCNo"].ToString().Trim();
            _Info.PSA_Name = dr["PSA_Name"].ToString().Trim(); 
            // Default.DateValue is FormatValue's fallback for Last_Update.
            _Info.Last_Update = RA_DBColumn<DateTime>.FormatValue(dr["Last_Update"], Default.DateValue);

            return _Info;
        }

        public override void Set_MSSQLString(string DBTableName)
        {
            string _SeekKey = " ( CODE = @Org_CODE )";

            SQLCmd_String.Insert_SQLString =
               "INSERT INTO " + DBTableName +
               " (CODE, DESCRIPTION, IMO_No, Last_Update,  " +
               "    Call_Sign, Vsl_Type, Vsl_Status, PSA_ROCNo, PSA_Name " +
               " ) " +
               " VALUES " +
               " (@CODE, @DESCRIPTION, @IMO_No, @Last_Update, " +
               " @Call_Sign, @Vsl_Type, @Vsl_Status, @PSA_ROCNo, @PSA_Name )";

            // CODE is set as well, so a vessel ID can be changed while the WHERE still finds the
            // row by its original CODE.
            SQLCmd_String.Update_SQLString =
               "UPDATE " + DBTableName + " SET CODE = @CODE, DESCRIPTION = @DESCRIPTION, IMO_No = @IMO_No, " +
               " Last_Update = @Last_Update, Call_Sign = @Call_Sign, " +
               " Vsl_Type = @Vsl_Type, Vsl_Status = @Vsl_Status, " +
               " PSA_ROCNo = @PSA_ROCNo, PSA_Name = @PSA_Name " +
               " WHERE " + _SeekKey;

            SQLCmd_String.Delete_SQLString =
               "DELETE FROM " + DBTableName + " WHERE " + _SeekKey;
        }

        /// <summary>
        /// Clears earlier parameters, then binds each one to its source column with its width, e.g.
        /// 10 characters for CODE and 4 for Vsl_Type.
        /// </summary>
        public override void SetSQLParameter_DBAdapter(ref SqlCommand cmd, DBLayer_Connection DBConnect)
        {
            cmd.Parameters.Clear();
            cmd.Connection = DBConnect.MSSQLConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE", SqlDbType.NChar, 10, "CODE"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DESCRIPTION", SqlDbType.NVarChar, 35, "DESCRIPTION"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IMO_No", SqlDbType.NVarChar, 17, "IMO_No"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Call_Sign", SqlDbType.NVarChar, 15, "Call_Sign"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vsl_Type", SqlDbType.NVarChar, 4, "Vsl_Type"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Update", SqlDbType.DateTime, 8, "Last_Update"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vsl_Status", SqlDbType.NVarChar, 10, "Vsl_Status"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PSA_ROCNo", SqlDbType.NVarChar, 17, "PSA_ROCNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PSA_Name", SqlDbType.NVarChar, 35, "PSA_Name"));

            // Reads the original CODE of the row and supplies the match value for UPDATE and
            // DELETE.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Org_CODE", SqlDbType.NChar, 10, "CODE") { SourceVersion = DataRowVersion.Original });
        }

        /// <summary>
        /// Quotes CodeID into the filter, doubling single quotes and treating null as empty; e.g.
        /// CodeID O'K gives CODE ='O''K'. The filter is used both with DataTable.Select and in the
        /// count query.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey _Key)
        {
            _Key = _Key.Set_KeyValue(_Key);
            _Key.TableName = "uVesselID";
            _Key.SeekKey = " CODE ='" + (_Key.CodeID ?? "").Replace("'", "''") + "'";
            _Key.SeekSQL = "Select Count(CODE) from " + _Key.TableName + " where " + _Key.SeekKey;

            return _Key;
        }

        public Appl_TableKey Get_TableKey(Vsl_Info _Info)
        {
            Appl_TableKey _Key = new Appl_TableKey();
            _Key = _Key.Init_Value();

            // Trimmed to match the trimmed CODE that Save_TableRow writes.
            _Key.CodeID = _Info.Vessel_ID.Trim();
            _Key = Set_TableKey(_Key);
            return _Key;
        }

        /// <summary>
        /// Returns the first row whose CODE matches, or the defaults when none does. The DataSet
        /// must hold a uVesselID table, since a missing one gives null and Select throws.
        /// </summary>
        public Vsl_Info Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
        {
            _Key = Set_TableKey(_Key);
            DataRow[] dr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

            DataRow _dr = ((dr.Length <= 0) ? null : dr[0]);

            Vsl_Info _Info = Update_FieldName(_dr);
            return _Info;
        }

        /// <summary>
        /// Rebuilds the key through Set_TableKey so the table name and filter are current. Returns
        /// true only when Update_DBAdapter succeeds; exceptions show a message box and give false.
        /// </summary>
        public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Vsl_Info _Info)
        {
            bool OK = false;
            _Key = Set_TableKey(_Key);
            _DBLayer.SQL_Table = _Key.TableName;

            // This existence check decides NEW versus EDIT. Where the DataSet does not hold the row,
            // EDIT adds it with the stored CODE as its original value, to be updated.
            string _Opt = ( ( Check_RecordExist(_Key, ref _DBLayer) == true) ? "EDIT" : "NEW");

            try
            {
                if (_Opt == "NEW" )
                {
                    // The new row is filled before Rows.Add, so it enters the table in the Added
                    // state.
                    DataRow row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                    Save_TableRow(row, _Info);
                    _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(row);
                }
                else     //"EDIT"
                {
                    DataRow[] dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];
                        Save_TableRow(row, _Info);
                    }
                    else
                    {
                        DataRow row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        // Only CODE is set before AcceptChanges, which marks the row Unchanged
                        // with the stored key as its original value. Save_TableRow then makes it
                        // Modified, so @Org_CODE carries that key.
                        row["CODE"] = _Key.CodeID;
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(row);
                        row.AcceptChanges();
                        Save_TableRow(row, _Info);
                    }
                }
                if (Update_DBAdapter(_DBLayer) == false)          OK = false;
                else OK = true;
            }
            catch (Exception Err)
            {
                MessageBox.Show($"{Err.Source}\n{Err.Message}", "Saved Record.");
                OK = false;
            }
            return OK;
        }
    }
}
