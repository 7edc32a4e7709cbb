using System;
using System.Data;
using System.Data.SqlClient;

using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;

namespace SolvoRio.CALVIVIO.BaseClass
{
    /// <summary>
    /// Base of the record adapters: each names its table and key in Set_TableKey, and gives its
    /// INSERT, UPDATE and DELETE text and parameters, which Update_DBAdapter sends.
    /// </summary>
    public abstract class Record_Adapter
    {
        public struct SQL_Command
        {
            public string Insert_SQLString;
            public string Update_SQLString;
            public string Delete_SQLString;
        }

        public SQL_Command SQLCmd_String;

        public abstract void Set_MSSQLString(string DBTableName);
        public abstract void SetSQLParameter_DBAdapter(ref SqlCommand cmd, DBLayer_Connection DBConnect);
        public abstract Appl_TableKey Set_TableKey(Appl_TableKey _Key);

        /// <summary>
        /// True when the count that _Key.SeekSQL asks of the server is above 0.
        /// </summary>
        public bool Check_RecordExist(Appl_TableKey _Key, ref DBLayer_Value _DBLayer)
        {
            SqlConnection _Conn = _DBLayer.DBConnect.MSSQLConnection;
            bool _Open = _Conn.State != ConnectionState.Open;
            if (_Open) _Conn.Open();
            try
            {
                SqlCommand cmd = new SqlCommand(_Key.SeekSQL, _Conn);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            finally
            {
                if (_Open) _Conn.Close();
            }
        }

        /// <summary>
        /// Sends the changes of the DataSet's SQL_Table table to the server. An error is not
        /// caught here: it reaches the caller.
        /// </summary>
        public bool Update_DBAdapter(DBLayer_Value _DBLayer)
        {
            Set_MSSQLString(_DBLayer.SQL_Table);
            using (SqlDataAdapter da = new SqlDataAdapter())
            {
                da.InsertCommand = DB_Command(SQLCmd_String.Insert_SQLString, _DBLayer.DBConnect);
                da.UpdateCommand = DB_Command(SQLCmd_String.Update_SQLString, _DBLayer.DBConnect);
                da.DeleteCommand = DB_Command(SQLCmd_String.Delete_SQLString, _DBLayer.DBConnect);
                da.Update(_DBLayer.DBDataset, _DBLayer.SQL_Table);
            }
            return true;
        }

        private SqlCommand DB_Command(string SQL, DBLayer_Connection DBConnect)
        {
            SqlCommand cmd = new SqlCommand(SQL);
            SetSQLParameter_DBAdapter(ref cmd, DBConnect);
            return cmd;
        }
    }
}
