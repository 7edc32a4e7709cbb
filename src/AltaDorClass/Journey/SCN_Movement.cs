/*
 * Keeps rows of the SCN_Movement table, keyed by SCNNo, in step between a record value, a DataRow
 * of an in-memory DataSet, and SQL Server. Set_TableKey builds the quoted SCNNo filter that
 * Fetch_Record and SaveRecord_DBAdapter both use to find the row in the DataSet. Saving copies the
 * record into a new or existing row through Save_TableRow, then pushes the DataSet through the
 * inherited Update_DBAdapter, whose commands come from Set_MSSQLString and
 * SetSQLParameter_DBAdapter. Update_FieldName copies the other way, from a row back into a record.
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
    public class SCN_Movement : Record_Adapter
    {
        /// <summary>
        /// Every string field is trimmed, so each must be non-null; the two dates are stored as
        /// given. Writing into a row already in the table marks it Modified.
        /// </summary>
        private void Save_TableRow(DataRow dr, RA_FieldName.Journey.SCN_Movement _Info)
        {
            dr["SCNNo"] = _Info.SCNNo.Trim();
            dr["SCN_Status"] = _Info.SCN_Status.Trim();
            dr["Movement"] = _Info.Movement.Trim(); 
            dr["ATA_Date"] = _Info.ATA_Date;
            dr["ATA_Time"] = _Info.ATA_Time.Trim();
            dr["ATD_Date"] = _Info.ATD_Date;
            dr["ATD_Time"] = _Info.ATD_Time.Trim();
        }

        /// <summary>
        /// A null row, which Fetch_Record passes when nothing matches, returns the InitValue
        /// defaults untouched. Text cells go through ToString, so a DBNull cell becomes an empty
        /// string.
        /// </summary>
        public RA_FieldName.Journey.SCN_Movement Update_FieldName(DataRow dr)
        {
            RA_FieldName.Journey.SCN_Movement res_Info = new RA_FieldName.Journey.SCN_Movement();
            res_Info = res_Info.InitValue();
            if (dr == null)
            {
                return res_Info;
            }

            res_Info.SCNNo = dr["SCNNo"].ToString().Trim();
            res_Info.SCN_Status = dr["SCN_Status"].ToString().Trim();
            res_Info.Movement = dr["Movement"].ToString().Trim();
            res_Info.ATA_Date = RA_DBColumn<DateTime>.FormatValue(dr["ATA_Date"], RA_Define.Default.DateValue);
            res_Info.ATA_Time = dr["ATA_Time"].ToString().Trim();
            res_Info.ATD_Date = RA_DBColumn<DateTime>.FormatValue(dr["ATD_Date"], RA_Define.Default.DateValue);
            res_Info.ATD_Time = dr["ATD_Time"].ToString().Trim();
            
            return res_Info;
        }
        public override void Set_MSSQLString(string DBTableName)
        {
            // The WHERE binds @Org_SCNNo, the row's original SCNNo, so an UPDATE whose SET changes
            // SCNNo still matches the stored row, and DELETE finds it by the same value.
            string wrd_KeyPhrase = @" ( SCNNo = @Org_SCNNo )";
            SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName +
                                                @" (SCNNo, SCN_Status, Movement,  ATA_Date, ATA_Time, ATD_Date, ATD_Time ) " +
                                                @"VALUES  (@SCNNo, @SCN_Status, @Movement,  @ATA_Date, @ATA_Time, @ATD_Date, @ATD_Time )";

            SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName +
                                                @" SET SCNNo = @SCNNo, SCN_Status = @SCN_Status, Movement = @Movement,  ATA_Date = @ATA_Date, ATA_Time = @ATA_Time, " +
                                                @" ATD_Date = @ATD_Date, ATD_Time = @ATD_Time " +
                                                @" WHERE " + wrd_KeyPhrase;
            SQLCmd_String.Delete_SQLString = "DELETE FROM " + DBTableName + @" WHERE " + wrd_KeyPhrase;
        }

        /// <summary>
        /// The last constructor argument binds each parameter to a DataRow column, so the adapter
        /// fills values from each changed row. Clearing first keeps repeated calls on one command
        /// from adding duplicates.
        /// </summary>
        public override void SetSQLParameter_DBAdapter(ref SqlCommand cmd, DBLayer_Connection DBConnect)
        {
            cmd.Parameters.Clear();
            cmd.Connection = DBConnect.MSSQLConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add(new SqlParameter("@SCNNo", SqlDbType.NChar, 35, "SCNNo"));
            cmd.Parameters.Add(new SqlParameter("@SCN_Status", SqlDbType.NVarChar, 10, "SCN_Status"));
            cmd.Parameters.Add(new SqlParameter("@Movement", SqlDbType.NVarChar, 10, "Movement"));

            cmd.Parameters.Add(new SqlParameter("@ATA_Date", SqlDbType.DateTime, 8, "ATA_Date"));
            cmd.Parameters.Add(new SqlParameter("@ATA_Time", SqlDbType.NVarChar, 5, "ATA_Time"));
            cmd.Parameters.Add(new SqlParameter("@ATD_Date", SqlDbType.DateTime, 8, "ATD_Date"));
            cmd.Parameters.Add(new SqlParameter("@ATD_Time", SqlDbType.NVarChar, 5, "ATD_Time"));

            // Reads the original SCNNo of the row, so the WHERE clause still finds it after SCNNo
            // itself is changed.
            cmd.Parameters.Add(new SqlParameter("@Org_SCNNo", SqlDbType.NChar, 35, "SCNNo") { SourceVersion = DataRowVersion.Original });
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, e.g. A'1 becomes
        /// A''1; null stays null.
        /// </summary>
        private static string SQL_Quote(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The filter serves both as a DataTable.Select expression and as the WHERE of the count
        /// query; for SCN_No A'1 it is SCNNo ='A''1'.
        /// </summary>
        public override Appl_TableKey Set_TableKey(Appl_TableKey _Key)
        {
            _Key = _Key.Set_KeyValue(_Key);
            _Key.TableName = "SCN_Movement";
            _Key.SeekKey = @" SCNNo ='" + SQL_Quote(_Key.SCN_No) + "'";
            _Key.SeekSQL = "Select Count(SCNNo) from " + _Key.TableName + " where " + _Key.SeekKey;

            return _Key;
        }

        public Appl_TableKey Get_TableKey(RA_FieldName.Journey.SCN_Movement _Info)
        {
            Appl_TableKey _Key = new Appl_TableKey();
            _Key = _Key.Init_Value();

            // Trimmed to match the trimmed SCNNo that Save_TableRow stores.
            _Key.SCN_No = _Info.SCNNo.Trim();
            _Key = Set_TableKey(_Key);

            return _Key;
        }

        public RA_FieldName.Journey.SCN_Movement Fetch_Record(Appl_TableKey _Key, DataSet DBDataset)
        {
            _Key = Set_TableKey(_Key);
            // Only the first match is used; with none, Update_FieldName gets null and returns
            // defaults.
            DataRow[] dr = DBDataset.Tables[_Key.TableName].Select(_Key.SeekKey);
            DataRow _Movement = (dr.Length > 0) ? dr[0] : null;
            RA_FieldName.Journey.SCN_Movement _Info = Update_FieldName(_Movement);

            return _Info;
        }
        public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, RA_FieldName.Journey.SCN_Movement _Info)
        {
            bool Res = false;

            _Key = Set_TableKey(_Key);
            _DBLayer.SQL_Table = _Key.TableName;
            // This runs before the try, so an exception from Check_RecordExist reaches the caller
            // instead of the message box.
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
                        _Record["SCNNo"] = _Key.SCN_No;
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(_Record);
                        // AcceptChanges turns the added row Unchanged with the key as its original
                        // value, and Save_TableRow then makes it Modified. Filling the fields
                        // before AcceptChanges would leave an Unchanged row that the adapter does
                        // not send.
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
                // A failure while building the row or saving it is shown to the user and becomes
                // false.
                MessageBox.Show(String.Format("{0}\n{1}", ex.Source, ex.Message), "Sailing Schd.");
                Res = false;
            }
            return Res;
        }
    }
}
