/*
 * Maps sailing schedule records between Sail_Schdule objects, DataRows of the Schd_Sail table and
 * parameterised SQL Server commands keyed by SAIL_GUID. Set_TableKey turns a key's Rec_GUID into a
 * quoted filter that serves both DataTable.Select and a count query. Fetch_Record and
 * SaveRecord_DBAdapter rebuild the key through Set_TableKey before they touch the DataSet.
 * SaveRecord_DBAdapter picks insert or edit from Check_RecordExist, writes the fields through
 * Save_TableRow, then hands the DataSet to Update_DBAdapter. Set_MSSQLString and
 * SetSQLParameter_DBAdapter supply the statement text and column bindings, and UPDATE and DELETE
 * match on the row's original SAIL_GUID.
 */
#define DB_SERVER
#undef DB_ACCESS

using System;
using System.Data;
using System.Windows.Forms;

using SolvoRio.CALVIVIO.BaseClass;
using SolvoRio.Library_Resources;
using SolvoRio.Library.DBLayer;

using SolvoRio.RA_FieldName.Journey;
using SolvoRio.RA_Define;

namespace SolvoRio.AltaDorClass.Journey
{

    public class Sail_Schd : Record_Adapter
    {
        /// <summary>
        /// Copies every field onto the row and trims the text fields. A null text field makes Trim
        /// throw, which SaveRecord_DBAdapter's catch turns into a message and a false result.
        /// Country is stored as given, untrimmed.
        /// </summary>
        private void Save_TableRow(DataRow dr, Sail_Schdule _Info)
        {
            dr["Shipment_Mode"] = _Info.Shipment_Mode.Trim();
            dr["Arrv_VslID"] = _Info.Arrv_VslID.Trim();         // Vessel Code
            dr["Arrv_VslName"] = _Info.Arrv_VslName.Trim();       // Vessel Name
            dr["Arrv_VslType"] = _Info.Arrv_VslType.Trim();      // Vessel Type

            dr["Uni_RefNo"] = _Info.Uni_RefNo.Trim();        // Unique Reference Number
            dr["Open_Date"] = _Info.Open_Date;
            dr["Voyage_No"] = _Info.Voyage_No.Trim();

            dr["ETA_Date"] = _Info.ETA_Date;                // ETA Datetime
            dr["ETD_Date"] = _Info.ETD_Date;                // ETD Datetime
            dr["Country"] = _Info.Country;
            dr["Org_Vessel"] = _Info.Org_Vessel.Trim();             // Original Vessel Name
            dr["JourneySCN"] = _Info.JourneySCN.Trim();         // Journey Schedule Number
            // Stamped with the local clock at save time, so the Updated_Date held in _Info is
            // never written.
            dr["UPDATED_DATE"] = System.DateTime.Now;                  // Updated datetime

            dr["SAIL_GUID"] = _Info.Rec_GUID.Trim();
            dr["Calling_Port"] = _Info.Calling_Port.Trim();
            dr["Remark"] = _Info.Remark.Trim();
        }

        /// <summary>
        /// Builds a Sail_Schdule from a row, starting from the InitValue defaults. Those defaults
        /// are returned unchanged when dr is null, as happens when Fetch_Record finds no match.
        /// </summary>
        public Sail_Schdule Update_FieldName(DataRow dr)
        {
            Sail_Schdule _Info = new Sail_Schdule();
            _Info = _Info.InitValue();

            if(dr == null) return _Info;

            _Info.Shipment_Mode = dr["Shipment_Mode"].ToString().Trim();
            _Info.Arrv_VslID = dr["Arrv_VslID"].ToString().Trim();
            _Info.Arrv_VslName = dr["Arrv_VslName"].ToString().Trim();
            _Info.Arrv_VslType = dr["Arrv_VslType"].ToString().Trim();
            _Info.Uni_RefNo = dr["Uni_RefNo"].ToString().Trim();
            // FormatValue gets Default.DateValue as its fallback here, while the ETA, ETD and
            // update dates below get the current time.
            _Info.Open_Date = RA_DBColumn<DateTime>.FormatValue(dr["Open_Date"], Default.DateValue);

            _Info.Country = dr["Country"].ToString().Trim();
            _Info.ETA_Date = RA_DBColumn<DateTime>.FormatValue(dr["ETA_Date"], System.DateTime.Now);
            _Info.ETD_Date = RA_DBColumn<DateTime>.FormatValue(dr["ETD_Date"], System.DateTime.Now);
            _Info.JourneySCN = dr["JourneySCN"].ToString().Trim();
            _Info.Org_Vessel = dr["Org_Vessel"].ToString().Trim();
            _Info.Voyage_No = dr["Voyage_No"].ToString().Trim();
            _Info.Updated_Date = RA_DBColumn<DateTime>.FormatValue(dr["Updated_Date"], System.DateTime.Now);
            _Info.Rec_GUID = dr["SAIL_GUID"].ToString().Trim();
            _Info.Calling_Port = dr["Calling_Port"].ToString().Trim();
            _Info.Remark = dr["Remark"].ToString().Trim();

            return _Info;
        }

        public override void Set_MSSQLString(string DBTableName)
        {
            string _SeekKey = " ( SAIL_GUID = @Org_SAILGUID )";

            SQLCmd_String.Insert_SQLString =
               "INSERT INTO " + DBTableName +
               " (Shipment_Mode, Voyage_No, Arrv_VslID, Arrv_VslName, Open_Date, " +
                    " ETA_Date, Country, Org_Vessel, JourneySCN, Remark, Uni_RefNo, " +
                    " UPDATED_DATE, SAIL_GUID, Calling_Port, Arrv_VslType, ETD_Date "  +
                    " ) " +
               " VALUES " +
               " (@Shipment_Mode, @Voyage_No, @Arrv_VslID, @Arrv_VslName, @Open_Date, " +
                    " @ETA_Date, @Country, @Org_Vessel, @JourneySCN, @Remark, @Uni_RefNo, " +
                    " @UPDATED_DATE, @SAIL_GUID, @Calling_Port, @Arrv_VslType, @ETD_Date )";

            // SAIL_GUID is itself in the SET list, so a changed key is written while the WHERE
            // clause still finds the row by its original value.
            SQLCmd_String.Update_SQLString =
               "UPDATE " + DBTableName + " SET Shipment_Mode = @Shipment_Mode, Voyage_No = @Voyage_No, Arrv_VslID = @Arrv_VslID, " +
                    " Country = @Country, Org_Vessel = @Org_Vessel, JourneySCN = @JourneySCN, " +
                    " Arrv_VslType=@Arrv_VslType, Uni_RefNo=@Uni_RefNo, Open_Date=@Open_Date, " +
                    " Arrv_VslName = @Arrv_VslName, UPDATED_DATE = @UPDATED_DATE, Remark=@Remark, " +
                    " SAIL_GUID=@SAIL_GUID, Calling_Port=@Calling_Port, " +
                    " ETA_Date = @ETA_Date, ETD_Date = @ETD_Date " +
               " WHERE " + _SeekKey;

            SQLCmd_String.Delete_SQLString =
               "DELETE FROM " + DBTableName + " WHERE " + _SeekKey;
        }

        /// <summary>
        /// Clears earlier parameters first, so none from a previous call stay on the command. Each
        /// parameter names its source column, so its value is read from the row being sent. The
        /// sizes give each column's width, e.g. one character for Shipment_Mode and Arrv_VslType
        /// and two for Country.
        /// </summary>
        public override void SetSQLParameter_DBAdapter(ref System.Data.SqlClient.SqlCommand cmd, DBLayer_Connection DBConnect)
        {
            cmd.Parameters.Clear();
            cmd.Connection = DBConnect.MSSQLConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SAIL_GUID", SqlDbType.NChar, 35, "SAIL_GUID"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Shipment_Mode", SqlDbType.NVarChar, 1, "Shipment_Mode"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Arrv_VslID", SqlDbType.NVarChar, 10, "Arrv_VslID"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Arrv_VslName", SqlDbType.NVarChar, 35, "Arrv_VslName"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Arrv_VslType", SqlDbType.NVarChar, 1, "Arrv_VslType"));

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uni_RefNo", SqlDbType.NVarChar, 10, "Uni_RefNo"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Open_Date", SqlDbType.DateTime, 8, "Open_Date"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Voyage_No", SqlDbType.NVarChar, 20, "Voyage_No"));

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETA_Date", SqlDbType.DateTime, 8, "ETA_Date"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ETD_Date", SqlDbType.DateTime, 8, "ETD_Date"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Country", SqlDbType.NVarChar, 2, "Country"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Org_Vessel", SqlDbType.NVarChar, 35, "Org_Vessel"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@JourneySCN", SqlDbType.NVarChar, 35, "JourneySCN"));

            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UPDATED_DATE", SqlDbType.DateTime, 8, "UPDATED_DATE"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Calling_Port", SqlDbType.Char, 5, "Calling_Port"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Remark", SqlDbType.NText, 350, "Remark"));

            // Binds to the original SAIL_GUID of the row and supplies the key for the WHERE clause.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Org_SAILGUID", SqlDbType.NChar, 35, "SAIL_GUID") { SourceVersion = DataRowVersion.Original });
        }

        /// <summary>
        /// Fixes the table to Schd_Sail and turns Rec_GUID into a literal filter, doubling single
        /// quotes and treating null as empty; e.g. Rec_GUID A'B gives SAIL_GUID ='A''B'. The same
        /// SeekKey serves as a DataTable.Select filter and as the WHERE of the count query in
        /// SeekSQL.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey _Key)
        {
            _Key = _Key.Set_KeyValue(_Key);
            _Key.TableName = "Schd_Sail";
            _Key.SeekKey = " SAIL_GUID ='" + (_Key.Rec_GUID ?? "").Replace("'", "''") + "'";
            _Key.SeekSQL = "Select Count(SAIL_GUID) from " + _Key.TableName + " where " + _Key.SeekKey;

            return _Key;
        }

        public Appl_TableKey Get_TableKey(Sail_Schdule _Info)
        {
            Appl_TableKey _Key = new Appl_TableKey();
            _Key = _Key.Init_Value();

            // Trimmed so the key matches the trimmed SAIL_GUID that Save_TableRow stores.
            _Key.Rec_GUID = _Info.Rec_GUID.Trim();
            _Key = Set_TableKey(_Key);
            return _Key;
        }

        /// <summary>
        /// Returns the first row matching the key, or the InitValue defaults when none matches. The
        /// DataSet must already contain a table named Schd_Sail, since a missing table name gives
        /// null and Select then throws.
        /// </summary>
        public Sail_Schdule Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
        {
            _Key = Set_TableKey(_Key);
            DataRow[] dr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);

            DataRow _dr = ((dr.Length <= 0) ? null : dr[0]);

            Sail_Schdule _Info = Update_FieldName(_dr);
            return _Info;
        }

        /// <summary>
        /// Returns true only when Update_DBAdapter reports success. Any exception raised while
        /// filling rows or updating is shown in a message box and yields false.
        /// </summary>
        public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Sail_Schdule _Info)
        {
            bool OK = false;
            _Key = Set_TableKey(_Key);
            _DBLayer.SQL_Table = _Key.TableName;

            // Check_RecordExist gets the rebuilt key and the DBLayer, with SQL_Table already set,
            // and its answer chooses between NEW and EDIT.
            string _Opt = ((Check_RecordExist(_Key, ref _DBLayer) == true) ? "EDIT" : "NEW");

            try
            {
                if ( _Opt == "NEW" )
                {
                    // The new row is filled before Rows.Add, so it enters the table in the Added
                    // state.
                    DataRow row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                    Save_TableRow(row, _Info);
                    _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(row);
                }
                else     //"EDIT"
                {
                    // The record may exist yet not be loaded in the DataSet. In that case the else
                    // branch adds a row with the stored key as its original value, to be updated.
                    DataRow[] dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                    if (dr.Length > 0)
                    {
                        DataRow row = dr[0];
                        Save_TableRow(row, _Info);
                    }
                    else
                    {
                        DataRow row = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        // Only the key is set before AcceptChanges, so the row's original
                        // SAIL_GUID equals the stored key.
                        row["SAIL_GUID"] = _Key.Rec_GUID;
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(row);
                        // AcceptChanges marks the row Unchanged, and the following Save_TableRow
                        // makes it Modified. It is then treated as a change to an existing row,
                        // with @Org_SAILGUID reading the stored key.
                        row.AcceptChanges();
                        Save_TableRow(row, _Info);
                    }
                }
            
                // OK mirrors the result of Update_DBAdapter.
                if ( Update_DBAdapter(_DBLayer) == false ) OK = false;
                else OK = true;
            }
            catch (Exception Err)
            {
                MessageBox.Show($"{Err.Source}\n{Err.Message}", "Sailing Schd.");
                OK = false;
            }
            return OK;
        }
    }
}
