/*
 * Keeps calling-port rows of the Schd_Port table in step between a Sail_Schdule record, a DataRow
 * of an in-memory DataSet, and SQL Server. Rows are identified by two values together: SAIL_GUID,
 * carried in the key as Link_GUID, and Rec_GUID. Set_TableKey turns them into one quoted filter
 * that Fetch_Record and SaveRecord_DBAdapter use to find the row in the DataSet. Saving copies the
 * record into a new or existing row through Save_TableRow, then pushes the DataSet through the
 * inherited Update_DBAdapter, using the commands from Set_MSSQLString and
 * SetSQLParameter_DBAdapter. Update_FieldName copies a row back into a record.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using SolvoRio.CALVIVIO.BaseClass;

using SolvoRio.RA_FieldName.Journey;

using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;

namespace SolvoRio.AltaDorClass.Journey
{
    public class Sail_CallPort : Record_Adapter
    {
        /// <summary>
        /// Every string field is trimmed, so each must be non-null. The record's Sail_GUID and
        /// LineNo go into the SAIL_GUID and Line_No columns.
        /// </summary>
        private void Save_TableRow(DataRow dr, Sail_Schdule _Info)
        {
            dr["Uni_RefNo"] = _Info.Uni_RefNo.Trim();
            dr["SAIL_GUID"] = _Info.Sail_GUID.Trim();
            dr["Line_No"] = _Info.LineNo.Trim();
            dr["Rec_GUID"] = _Info.Rec_GUID.Trim();

            dr["ETA_Date"] = _Info.ETA_Date;
            dr["ETD_Date"] = _Info.ETD_Date;
            dr["Country"] = _Info.Country.Trim();
            dr["Calling_Port"] = _Info.Calling_Port.Trim();
            dr["Remark"] = _Info.Remark.Trim();
        }

        /// <summary>
        /// A null row returns the InitValue defaults. Text cells pass through ToString, so DBNull
        /// becomes an empty string.
        /// </summary>
        public Sail_Schdule Update_FieldName(DataRow dr)
        {
            Sail_Schdule res_Info = new Sail_Schdule();
            res_Info = res_Info.InitValue();
            if (dr == null)
            {
                return res_Info;
            }

            res_Info.Uni_RefNo = dr["Uni_RefNo"].ToString().Trim();
            res_Info.LineNo = dr["Line_No"].ToString().Trim();
            res_Info.Sail_GUID = dr["SAIL_GUID"].ToString().Trim();
            res_Info.Rec_GUID = dr["Rec_GUID"].ToString().Trim();

            res_Info.ETA_Date = RA_DBColumn<DateTime>.FormatValue(dr["ETA_Date"], RA_Define.Default.DateValue);
            res_Info.ETD_Date = RA_DBColumn<DateTime>.FormatValue(dr["ETD_Date"], RA_Define.Default.DateValue);
            res_Info.Country = dr["Country"].ToString().Trim();
            res_Info.Calling_Port = dr["Calling_Port"].ToString().Trim();
            res_Info.Remark = dr["Remark"].ToString().Trim();
            
            return res_Info;
        }
        public override void Set_MSSQLString(string DBTableName)
        {
            // Both original key values must match, so one sailing can hold many port rows told
            // apart by Rec_GUID. The SET can change either key because the WHERE reads only the
            // original values.
            string wrd_KeyPhrase = @" ( SAIL_GUID = @Org_SAILGUID and Rec_GUID=@Org_RecGUID )";
            SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName +
                                                @" (SAIL_GUID, ETA_Date, ETD_Date, Country, Calling_Port, Remark, Rec_GUID, Line_No, Uni_RefNo ) " +
                                                @"VALUES  (@SAIL_GUID, @ETA_Date, @ETD_Date, @Country,  @Calling_Port, @Remark, @Rec_GUID, @Line_No, @Uni_RefNo )";

            SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName +
                                                @" SET SAIL_GUID = @SAIL_GUID, ETA_Date = @ETA_Date, ETD_Date = @ETD_Date,  Country = @Country, Calling_Port = @Calling_Port, Remark = @Remark, " +
                                                @" Rec_GUID = @Rec_GUID, Line_No=@Line_No, Uni_RefNo=@Uni_RefNo " +
                                                @" WHERE " + wrd_KeyPhrase;

            SQLCmd_String.Delete_SQLString = @"DELETE FROM " + DBTableName + @" WHERE " + wrd_KeyPhrase;
        }

        /// <summary>
        /// Each parameter is bound to a DataRow column by its last constructor argument, so the
        /// adapter reads values from each changed row. Clearing first lets the same command be
        /// prepared again without duplicate names.
        /// </summary>
        public override void SetSQLParameter_DBAdapter(ref SqlCommand cmd, DBLayer_Connection DBConnect)
        {
            cmd.Parameters.Clear();
            cmd.Connection = DBConnect.MSSQLConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add(new SqlParameter("@Line_No", SqlDbType.Char, 2, "Line_No"));
            cmd.Parameters.Add(new SqlParameter("@Uni_RefNo", SqlDbType.Char, 10, "Uni_RefNo"));
            cmd.Parameters.Add(new SqlParameter("@SAIL_GUID", SqlDbType.Char, 35, "SAIL_GUID"));
            cmd.Parameters.Add(new SqlParameter("@Rec_GUID", SqlDbType.Char, 35, "Rec_GUID"));

            cmd.Parameters.Add(new SqlParameter("@ETA_Date", SqlDbType.DateTime, 8, "ETA_Date"));
            cmd.Parameters.Add(new SqlParameter("@ETD_Date", SqlDbType.DateTime, 8, "ETD_Date"));
            cmd.Parameters.Add(new SqlParameter("@Country", SqlDbType.Char, 2, "Country"));
            cmd.Parameters.Add(new SqlParameter("@Calling_Port", SqlDbType.Char, 5, "Calling_Port"));
            // Remark is sent as NText with a size of 350, which differs from the Char types used
            // for the other text columns.
            cmd.Parameters.Add(new SqlParameter("@Remark", SqlDbType.NText, 350, "Remark"));

            // Both @Org_ parameters read the original values of the SAIL_GUID and Rec_GUID columns,
            // so the WHERE clause finds the row apart from the SET values.
            cmd.Parameters.Add(new SqlParameter("@Org_SAILGUID", SqlDbType.Char, 35, "SAIL_GUID") { SourceVersion = DataRowVersion.Original });
            cmd.Parameters.Add(new SqlParameter("@Org_RecGUID", SqlDbType.Char, 35, "Rec_GUID") { SourceVersion = DataRowVersion.Original });
        }

        /// <summary>
        /// Doubles single quotes so a GUID string can sit inside a quoted literal; null stays null.
        /// </summary>
        private static string SQL_Quote(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The same filter text serves as a DataTable.Select expression and as the WHERE of the
        /// count and select-all queries. For Link_GUID S1 and Rec_GUID R1 it reads SAIL_GUID ='S1'
        /// and Rec_GUID = 'R1'.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey _Key)
        {
            _Key = _Key.Set_KeyValue(_Key);
            _Key.TableName = "Schd_Port";
            _Key.SeekKey = @" SAIL_GUID ='" + SQL_Quote(_Key.Link_GUID) + "' and Rec_GUID = '" + SQL_Quote(_Key.Rec_GUID) + "'";
            _Key.SeekSQL = "Select Count(Rec_GUID) from " + _Key.TableName + " where " + _Key.SeekKey;
            _Key.Select_Records = "Select * from " + _Key.TableName + " where " + _Key.SeekKey;

            return _Key;
        }

        /// <summary>
        /// The record's Sail_GUID becomes the key's Link_GUID and its Rec_GUID is copied straight
        /// across, both trimmed to match what Save_TableRow stores.
        /// </summary>
        public Appl_TableKey Get_TableKey(Sail_Schdule _Info)
        {
            Appl_TableKey _Key = new Appl_TableKey();
            _Key = _Key.Init_Value();

            _Key.Rec_GUID = _Info.Rec_GUID.Trim();
            _Key.Link_GUID = _Info.Sail_GUID.Trim();
            _Key = this.Set_TableKey(_Key);

            return _Key;
        }

        public Sail_Schdule Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
        {
            _Key = this.Set_TableKey(_Key);
            DataRow[] dr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
            // Only the first match is used; with none, defaults are returned.
            DataRow _CallPort = (dr.Length > 0) ? dr[0] : null;
            Sail_Schdule _Info = this.Update_FieldName(_CallPort);

            return _Info;
        }
        public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Sail_Schdule _Info)
        {
            bool Res = false;

            _Key = Set_TableKey(_Key);
            _DBLayer.SQL_Table = _Key.TableName;
            // Check_RecordExist runs before the try, so an exception it throws goes to the caller,
            // not to the message box.
            string actFlag = (Check_RecordExist(_Key, ref _DBLayer)) ? "EDIT" : "NEW";
            try
            {
                if (actFlag == "NEW")
                {
                    DataRow _Record = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                    Save_TableRow(_Record, _Info);
                    _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(_Record);
                }
                else if (actFlag == "EDIT")
                {
                    // An edit first overwrites the row already loaded in the DataSet, if there is
                    // one.
                    DataRow[] dr = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);
                    if (dr.Length > 0)
                    {
                        DataRow _Record = dr[0];
                        Save_TableRow(_Record, _Info);
                    }
                    else
                    {
                        // Held in the database only: added with the stored key as its original
                        // values, so the adapter updates the row rather than inserting it.
                        DataRow _Record = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        _Record["SAIL_GUID"] = _Key.Link_GUID;
                        _Record["Rec_GUID"] = _Key.Rec_GUID;
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(_Record);
                        // Both key columns are set before AcceptChanges so they become the
                        // original values read by @Org_SAILGUID and @Org_RecGUID. Save_TableRow
                        // afterwards marks the row Modified; filling the fields first would leave
                        // it Unchanged, and the adapter would not send it.
                        _Record.AcceptChanges();
                        Save_TableRow(_Record, _Info);
                    }
                }
                #region "Update DB Table"
                // The result is whatever Update_DBAdapter reports for pushing the DataSet's
                // changes.
                if (Update_DBAdapter(_DBLayer) == false)
                {
                    Res = false;
                }
                else
                {
                    Res = true;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while building or saving the row is shown in a message box and
                // returned as false.
                MessageBox.Show(String.Format("{0}\n{1}", ex.Source, ex.Message), "Sailing Schd.");
                Res = false;
            }
            return Res;
        }
    }
}
