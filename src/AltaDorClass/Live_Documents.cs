//共用變數
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.SqlClient;

using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;
using SolvoRio.IXNEDEX_Common;
using SolvoRio.RA_Define;
using SolvoRio.RA_FieldName;

using SolvoRio.CALVIVIO.SyncTable;
using SolvoRio.CALVIVIO.BaseClass;

namespace SolvoRio.AltaDorClass
{
    #region 管理中心
    /// <summary>
    /// 管理中心
    /// </summary>
    public class Live_Documents
    {
        /// <summary>
        /// 貨物訖單
        /// </summary>
        public class OceanDoc_Registed : Record_Adapter
        {
            /// <summary>
            /// 產生Row資料
            /// </summary>
            /// <param name="dr"></param>
            /// <param name="_Info"></param>
            private void Save_TableRow(DataRow dr, Live_OceanDoc.Field_Name _Info)
            {
                // Every string field of _Info must be non-null, because each is trimmed before
                // storing; a null one throws, and SaveRecord_DBAdapter catches that and returns
                // false. Dates and decimals are stored as given. Writing to a row that is already
                // in its table marks it Modified, which the save path depends on.
                dr["SCN_No"] = _Info.SCN_No.Trim();
                dr["Journey_No"] = _Info.Journey_No.Trim();
                dr["Ocean_DocNo"] = _Info.Ocean_DocNo.Trim();
                dr["Journey_Mode"] = _Info.Journey_Mode.Trim();
                dr["uC_MFTNo"] = _Info.uC_MFTNo.Trim();
                dr["uC_RegDate"] = _Info.uC_RegDate;
                dr["uC_RegTime"] = _Info.uC_RegTime.Trim();
                dr["uC_UniqueNo"] = _Info.uC_UniqueNo.Trim();
                dr["SMK_RegDate"] = _Info.SMK_RegDate;
                dr["SMK_RegTime"] = _Info.SMK_RegTime.Trim();
                dr["SMK_MFTNo"] = _Info.SMK_MFTNo.Trim();
                dr["Pack_No"] = _Info.Pack_No;
                dr["Pack_Type"] = _Info.Pack_Type.Trim();
                dr["GrsWT_Value"] = _Info.GrsWT_Value;
                dr["GrsWT_Unit"] = _Info.GrsWT_Unit.Trim();
                dr["Vol_Value"] = _Info.Vol_Value;
                dr["Vol_Type"] = _Info.Vol_Type.Trim();
                dr["Last_Update"] = _Info.Last_Update;
                dr["JourneyMode_Desc"] = _Info.JourneyMode_Desc.Trim();
            }

            /// <summary>
            /// 更新欄位資料
            /// </summary>
            /// <param name="dr"></param>
            /// <returns></returns>
            public Live_OceanDoc.Field_Name Update_FieldName(DataRow dr)
            {
                // The result always starts from Init_Value's values. A null row therefore returns
                // those defaults untouched instead of throwing.
                Live_OceanDoc.Field_Name _Info = new Live_OceanDoc.Field_Name();
                _Info = _Info.Init_Value();
                if (dr == null)
                {
                    return _Info;
                }
                else
                {
                    // ToString on a DBNull column gives an empty string, so a NULL text column
                    // comes back as "" and never as null. Save_TableRow can trim these values
                    // again without failing.
                    _Info.SCN_No = dr["SCN_No"].ToString().Trim();
                    _Info.Journey_No = dr["Journey_No"].ToString().Trim();
                    _Info.Ocean_DocNo = dr["Ocean_DocNo"].ToString().Trim();
                    _Info.Journey_Mode = dr["Journey_Mode"].ToString().Trim();
                    _Info.uC_MFTNo = dr["uC_MFTNo"].ToString().Trim();
                    _Info.uC_RegDate = RA_DBColumn<DateTime>.FormatValue(dr["uC_RegDate"], Default.DateValue);
                    _Info.uC_RegTime = dr["uC_RegTime"].ToString().Trim();
                    _Info.uC_UniqueNo = dr["uC_UniqueNo"].ToString().Trim();
                    _Info.SMK_RegDate = RA_DBColumn<DateTime>.FormatValue(dr["SMK_RegDate"], Default.DateValue);
                    _Info.SMK_RegTime = dr["SMK_RegTime"].ToString().Trim();
                    _Info.SMK_MFTNo = dr["SMK_MFTNo"].ToString().Trim();
                    // Pack_No falls back to Decimal.Zero. The weight and volume fields fall back
                    // to 0.0000M, which is also zero but carries a scale of four places, like
                    // their decimal(18,4) columns.
                    _Info.Pack_No = RA_DBColumn<Decimal>.FormatValue(dr["Pack_No"], Decimal.Zero);
                    _Info.Pack_Type = dr["Pack_Type"].ToString().Trim();
                    _Info.GrsWT_Value = RA_DBColumn<Decimal>.FormatValue(dr["GrsWT_Value"], 0.0000M);
                    _Info.GrsWT_Unit = dr["GrsWT_Unit"].ToString().Trim();
                    _Info.Vol_Value = RA_DBColumn<Decimal>.FormatValue(dr["Vol_Value"], 0.0000M);
                    _Info.Vol_Type = dr["Vol_Type"].ToString().Trim();
                    _Info.Last_Update = RA_DBColumn<DateTime>.FormatValue(dr["Last_Update"], Default.DateValue);
                    _Info.JourneyMode_Desc = dr["JourneyMode_Desc"].ToString().Trim();

                    return _Info;
                }
            }

            /// <summary>
            /// 訖單儲存
            /// </summary>
            /// <param name="_Key"></param>
            /// <param name="_DBLayer"></param>
            /// <param name="_Info"></param>
            /// <returns></returns>
            public bool SaveRecord_DBAdapter(Appl_TableKey _Key, ref DBLayer_Value _DBLayer, Live_OceanDoc.Field_Name _Info)
            {
                bool _rtn = false;

                // The key is run through Set_TableKey again so that TableName, SeekKey and SeekSQL
                // are filled even if the caller built the key by hand. SQL_Table then names the
                // DataSet table used for every lookup below.
                _Key = Set_TableKey(_Key);
                _DBLayer.SQL_Table = _Key.TableName;

                // EDIT when Check_RecordExist reports a record for this key, otherwise NEW.
                // Everything after this point follows from that one decision.
                String _SQLMode = Check_RecordExist(_Key, ref _DBLayer) ? "EDIT" : "NEW";

                try
                {
                    // 新增
                    if (_SQLMode == "NEW")
                    {
                        // A new row is filled before it is added and stays in the Added state, so
                        // the adapter's insert command writes it.
                        DataRow _nrow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                        Save_TableRow(_nrow, _Info);
                        _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(_nrow);
                    }
                    else
                    {
                        // SeekKey is used here as a DataTable.Select filter on the rows already
                        // loaded. The first match is changed in place and keeps its original key
                        // values for the @Org_ parameters.
                        DataRow[] _seekrow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Select(_Key.SeekKey);

                        if (_seekrow.Length > 0)
                        {
                            DataRow _urow = _seekrow[0];
                            Save_TableRow(_urow, _Info);
                        }
                        else
                        {
                            // The row exists in the database but was not loaded into the DataSet.
                            // It is added with the stored key as its original values, so the
                            // adapter runs UPDATE rather than INSERT for it.
                            DataRow _urow = _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].NewRow();
                            _urow["SCN_No"] = _Key.SCN_No;
                            _urow["Ocean_DocNo"] = _Key.Ocean_DocNo;
                            _DBLayer.DBDataset.Tables[_DBLayer.SQL_Table].Rows.Add(_urow);
                            // Order matters here. AcceptChanges turns the two key values into the
                            // row's original version and leaves it Unchanged, and only then does
                            // Save_TableRow make it Modified. If the fields were saved before
                            // AcceptChanges, the row would end Unchanged and nothing would be
                            // written.
                            _urow.AcceptChanges();
                            Save_TableRow(_urow, _Info);
                        }
                    }
                    // The result is whatever Update_DBAdapter reports; a false from it is returned
                    // without a message.
                    if (!Update_DBAdapter(_DBLayer))
                    {
                        _rtn = false;
                    }
                    else
                    {
                        _rtn = true;
                    }
                }
                catch (Exception err)
                {
                    // Any exception is shown in a message box with its source and message and
                    // reported as false instead of being rethrown. Examples are a table name
                    // absent from the DataSet or a null string field.
                    MessageBox.Show(String.Format("{0}\n{1}", err.Source, err.Message), "Live OceanDoc");
                    _rtn = false;
                }
                return _rtn;
            }

            /// <summary>
            /// 設定SQL字串
            /// </summary>
            /// <param name="DBTableName"></param>
            public override void Set_MSSQLString(String DBTableName)
            {
                // Nineteen columns, each bound by name to the parameter of the same name that
                // SetSQLParameter_DBAdapter adds. DBTableName is put into the text as it is.
                SQLCmd_String.Insert_SQLString = "INSERT INTO " + DBTableName + " ( SCN_No, Journey_No, Ocean_DocNo, Journey_Mode, "
                + " uC_MFTNo, uC_RegDate, uC_RegTime, uC_UniqueNo, "
                + " SMK_RegDate, SMK_RegTime, Pack_No, Pack_Type, "
                + " GrsWT_Value, GrsWT_Unit, Vol_Value, Vol_Type, "
                + " Last_Update, SMK_MFTNo, JourneyMode_Desc ) VALUES " +
                " ( @SCN_No, @Journey_No, @Ocean_DocNo, @Journey_Mode, " +
                " @uC_MFTNo, @uC_RegDate, @uC_RegTime, @uC_UniqueNo, " +
                " @SMK_RegDate, @SMK_RegTime, @Pack_No, @Pack_Type, " +
                " @GrsWT_Value, @GrsWT_Unit, @Vol_Value, @Vol_Type, " +
                " @Last_Update, @SMK_MFTNo, @JourneyMode_Desc )";

                // All nineteen columns are set, key columns included, and the row is found by the
                // @Org_ values. A changed SCN_No or Ocean_DocNo therefore rewrites the key of the
                // stored row rather than missing it.
                SQLCmd_String.Update_SQLString = "UPDATE " + DBTableName + " SET SCN_No = @SCN_No, Journey_No = @Journey_No, Ocean_DocNo=@Ocean_DocNo, "
                    + " Journey_Mode = @Journey_Mode, uC_MFTNo=@uC_MFTNo, uC_RegDate=@uC_RegDate, uC_RegTime=@uC_RegTime, "
                    + " uC_UniqueNo = @uC_UniqueNo, SMK_RegDate=@SMK_RegDate, SMK_RegTime=@SMK_RegTime, "
                    + " Pack_No = @Pack_No, Pack_Type=@Pack_Type, GrsWT_Value=@GrsWT_Value, "
                    + " GrsWT_Unit = @GrsWT_Unit, Vol_Value=@Vol_Value, Vol_Type=@Vol_Type, "
                    + " Last_Update = @Last_Update, SMK_MFTNo=@SMK_MFTNo, JourneyMode_Desc=@JourneyMode_Desc "
                    + " WHERE  (SCN_No = @Org_SCNNo and Ocean_DocNo=@Org_OceanDocNo ) ";

                // Deletes use the same original-key condition as the update.
                SQLCmd_String.Delete_SQLString = String.Format("DELETE FROM {0} WHERE {1}", DBTableName, " (SCN_No = @Org_SCNNo and Ocean_DocNo=@Org_OceanDocNo ) ");
            }

            /// <summary>
            /// 設定SQL參數
            /// </summary>
            /// <param name="cmd"></param>
            /// <param name="DBConnect"></param>
            public override void SetSQLParameter_DBAdapter(ref System.Data.SqlClient.SqlCommand cmd, DBLayer_Connection DBConnect)
            {
                // Clearing first keeps repeated calls on one command from piling up duplicate
                // parameters. The fourth argument of each parameter is its source column, so
                // values are read from the DataRow when the adapter runs. The Char sizes match the
                // nchar widths in LiveServices.SQL_Struct.Live_OceanDoc.
                cmd.Parameters.Clear();
                cmd.Connection = DBConnect.MSSQLConnection;
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add(new SqlParameter("@SCN_No", SqlDbType.Char, 35, "SCN_No"));
                cmd.Parameters.Add(new SqlParameter("@Journey_No", SqlDbType.Char, 35, "Journey_No"));
                cmd.Parameters.Add(new SqlParameter("@Ocean_DocNo", SqlDbType.Char, 35, "Ocean_DocNo"));
                cmd.Parameters.Add(new SqlParameter("@Journey_Mode", SqlDbType.Char, 1, "Journey_Mode"));
                cmd.Parameters.Add(new SqlParameter("@uC_MFTNo", SqlDbType.Char, 35, "uC_MFTNo"));
                cmd.Parameters.Add(new SqlParameter("@uC_RegDate", SqlDbType.DateTime, 8, "uC_RegDate"));
                cmd.Parameters.Add(new SqlParameter("@uC_RegTime", SqlDbType.Char, 5, "uC_RegTime"));
                cmd.Parameters.Add(new SqlParameter("@uC_UniqueNo", SqlDbType.Char, 70, "uC_UniqueNo"));
                cmd.Parameters.Add(new SqlParameter("@SMK_RegDate", SqlDbType.DateTime, 8, "SMK_RegDate"));
                cmd.Parameters.Add(new SqlParameter("@SMK_RegTime", SqlDbType.Char, 5, "SMK_RegTime"));
                cmd.Parameters.Add(new SqlParameter("@SMK_MFTNo", SqlDbType.Char, 35, "SMK_MFTNo"));
                cmd.Parameters.Add(new SqlParameter("@Pack_No", SqlDbType.Decimal, 10, "Pack_No"));
                cmd.Parameters.Add(new SqlParameter("@Pack_Type", SqlDbType.Char, 2, "Pack_Type"));
                cmd.Parameters.Add(new SqlParameter("@GrsWT_Value", SqlDbType.Decimal, 18, "GrsWT_Value"));
                cmd.Parameters.Add(new SqlParameter("@GrsWT_Unit", SqlDbType.Char, 3, "GrsWT_Unit"));
                cmd.Parameters.Add(new SqlParameter("@Vol_Value", SqlDbType.Decimal, 18, "Vol_Value"));
                cmd.Parameters.Add(new SqlParameter("@Vol_Type", SqlDbType.Char, 3, "Vol_Type"));
                cmd.Parameters.Add(new SqlParameter("@JourneyMode_Desc", SqlDbType.Char, 20, "JourneyMode_Desc"));
                cmd.Parameters.Add(new SqlParameter("@Last_Update", SqlDbType.DateTime, 8, "Last_Update"));

                // These map to the same columns as @SCN_No and @Ocean_DocNo, but carry the row's
                // original values, not its current ones.
                cmd.Parameters.Add(new SqlParameter("@Org_SCNNo", SqlDbType.Char, 35, "SCN_No") { SourceVersion = DataRowVersion.Original });
                cmd.Parameters.Add(new SqlParameter("@Org_OceanDocNo", SqlDbType.Char, 35, "Ocean_DocNo") { SourceVersion = DataRowVersion.Original });
            }

            /// <summary>
            /// 設定KEY值
            /// </summary>
            /// <param name="MyKey"></param>
            /// <returns></returns>
            public override Appl_TableKey Set_TableKey(Appl_TableKey MyKey)
            {
                MyKey = MyKey.Set_KeyValue(MyKey);
                MyKey.TableName = "Live_OceanDoc";
                // Single quotes are doubled so that a key containing an apostrophe stays one
                // literal in both the DataTable filter and the SQL text. For example, O'NEIL
                // becomes 'O''NEIL'. A null key part becomes an empty string. No trimming happens
                // here; Get_TableKey trims before calling.
                MyKey.SeekKey = String.Format(" SCN_No = '{0}' and Ocean_DocNo = '{1}' ",
                    (MyKey.SCN_No ?? String.Empty).Replace("'", "''"),
                    (MyKey.Ocean_DocNo ?? String.Empty).Replace("'", "''"));
                // Counts the table rows matching the same condition as SeekKey.
                MyKey.SeekSQL = "Select Count(Ocean_DocNo) from " + MyKey.TableName + " where " + MyKey.SeekKey;

                return MyKey;
            }

            /// <summary>
            /// 取得Key
            /// </summary>
            /// <param name="_Info"></param>
            /// <returns></returns>
            public Appl_TableKey Get_TableKey(Live_OceanDoc.Field_Name _Info)
            {
                // Builds a key from the trimmed SCN_No and Ocean_DocNo, which together identify a
                // row in every seek and WHERE clause above. Passing it through Set_TableKey
                // returns it with table name and seek strings set. SaveRecord_DBAdapter recomputes
                // these, so either key form works there.
                Appl_TableKey MyKey = new Appl_TableKey();

                MyKey = MyKey.Init_Value();
                MyKey.SCN_No = _Info.SCN_No.Trim();
                MyKey.Ocean_DocNo = _Info.Ocean_DocNo.Trim();
                MyKey = Set_TableKey(MyKey);

                return MyKey;
            }
        }
        #endregion
    }
}
