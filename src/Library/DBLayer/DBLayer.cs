using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.Library.DBLayer
{
    /// <summary>
    /// One SQL Server connection, made from its connection string. Every adapter command runs on
    /// MSSQLConnection.
    /// </summary>
    public class DBLayer_Connection
    {
        public SqlConnection MSSQLConnection;

        public DBLayer_Connection(string ConnectionString)
        {
            MSSQLConnection = new SqlConnection(ConnectionString);
        }

        /// <summary>
        /// Fills the rows of SQL into ds as the table TableName, in place of a table of that name.
        /// Where the query fails, ds keeps what it had and false comes back.
        /// </summary>
        public bool GetTableRecords(string TableName, string SQL, ref DataSet ds)
        {
            DataTable dt = new DataTable(TableName);
            try
            {
                using (SqlDataAdapter da = new SqlDataAdapter(SQL, MSSQLConnection))
                {
                    da.Fill(dt);
                }
            }
            catch (SqlException)
            {
                return false;
            }

            if (ds.Tables.Contains(TableName)) ds.Tables.Remove(TableName);
            ds.Tables.Add(dt);
            return true;
        }
    }

    /// <summary>
    /// What a load or save works on: the connection, the DataSet and the table in it.
    /// </summary>
    public class DBLayer_Value
    {
        public string SQL_Table = "";
        public DataSet DBDataset = new DataSet();
        public int NoOfRec;
        public DBLayer_Connection DBConnect;
    }
}
