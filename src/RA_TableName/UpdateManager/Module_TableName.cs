/*
 * Holds table names and lookup settings for update-manager projects, business partner categories,
 * CE classes and job files, spread over several namespaces. Values are either constants or static
 * strings that can be reassigned. Some entries share one table and differ only in category.
 */
namespace SolvoRio.RA_TableName.UpdateManager
{
    public class ProjectTrx
    {
        public class SystemID
        {
            public const string SQL_Table = "System";
            public const string SystemID_DLL = "SystemDll";
        }

        public class ProjectID
        {
            public const string SQL_Table = "Common_TableID";

            public static string Lookup_Table = "UM_ProjectID";
            public static string Type_Code = "UM_PI";
            /// <summary>
            /// Type_Size is 5, the length of "UM_PI".
            /// </summary>
            public static int Type_Size = 5;
            public static string Col_Code = "CodeID";
            public static string Col_Desc = "Description";
        }
    }
}

namespace SolvoRio.RA_TableName.BizPartner
{
    /// <summary>
    /// Haulage_Company and Transport_Company use the same DBTableName and Lookup_TableName and
    /// differ only in Category, H against HT.
    /// </summary>
    public class Haulage_Company
    {
        public static string DBTableName = "TransportCompany";
        public static string Lookup_TableName = "HaulageCompany";
        public static string Category = "H";
    }

    public class Transport_Company
    {
        public static string DBTableName = "TransportCompany";
        public static string Lookup_TableName = "HaulageCompany";
        public static string Category = "HT";
    }

    /// <summary>
    /// Uses Biz_Partner for both SQL_Table and Lookup_Table, with category PO.
    /// </summary>
    public class Port_Operator
    {
        public static string SQL_Table = "Biz_Partner";
        public static string Lookup_Table = "Biz_Partner";
        public static string Category = "PO";
    }

    /// <summary>
    /// Shares the Biz_Partner table, with category DP and the lookup name Depot.
    /// </summary>
    public class Container_Depot
    {
        public static string DBTableName = "Biz_Partner";
        public static string Category = "DP";
        public static string Lookup_TableName = "Depot";
    }
}

namespace SolvoRio.RA_TableName.CE_Class
{
    public class Table_Code
    {
        /// <summary>
        /// Same value as SystemControl.Link_DBPath.
        /// </summary>
        public const string Link_DBPath = "Link_DBPath";
        public const string CountryLocation = "CountryLocation";
    }

    public class TradingPartner
    {
        public const string Oversea_Company = "OverseaTrader";
        public const string Local_Company = "LocalTrader";
    }
}

namespace SolvoRio.RA_TableName.JobManager
{
    /// <summary>
    /// Internal class whose two names equal the table names in the JobManager.SQL_Struct layouts.
    /// </summary>
    class JobFile
    {
        public const string Job_ExportCT = "Job_ExportCT";
        public const string Job_SummaryCT = "Job_SummaryCT";
    }
}
