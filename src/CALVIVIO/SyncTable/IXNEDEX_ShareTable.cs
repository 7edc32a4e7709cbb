/*
 * Holds SQL Server table layouts as public static strings. Most are a table name followed by a
 * bracketed column list, the body of a CREATE TABLE without its keywords. Live_OceanDoc and
 * CountryLocation start directly at the opening bracket, so whoever uses them has to put a table
 * name in front. RA_License takes its table name from RA_LicensInfo.License_Profile. There are no
 * methods: every value is set when its class is first used, and the outer classes only group the
 * strings by area.
 */
#region 系統套用類別
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using System.Data.SqlClient;

using SolvoRio.Library.DBLayer;
using SolvoRio.Library_Resources;

using SolvoRio.IXNEDEX_Common;
using SolvoRio.RA_FieldName;
using SolvoRio.RA_Define;
#endregion

namespace SolvoRio.CALVIVIO.SyncTable
{
    #region 系統參數
    /// <summary>
    /// Table layouts for connection settings, code IDs, the company profile, the licence
    /// profile and the system parameters, each written as a table name followed by its column
    /// list.
    /// </summary>
    public class SystemControl
    {
        /// <summary>
        /// 系統參數
        /// </summary>
        public class SQL_Struct
        {
            /// <summary>
            /// 資料庫連線参數SQL指令
            /// </summary>
            public static String Link_SQLPath =
                "Link_DBPath " +
                "( [SysID][nchar](10) NULL, [DB_Type] [nchar] (1) NULL, " +
                " [Trx_SQLServer] [nchar] (50) NULL, [Trx_UserID] [nchar] (20) NULL, [Trx_Password] [nchar] (20) NULL, " +
                " [Trx_WorkDB] [nchar] (100) NULL, [Trx_TableDB] [nchar] (100) NULL, [History_SQLServer] [nchar] (50) NULL, " +
                " [History_UserID] [nchar] (20) NULL, [History_Password] [nchar] (20) NULL, [History_WorkDB] [nchar] (100) NULL, " +
                " [History_TableDB] [nchar] (100) NULL, [Backup_SQLServer] [nchar] (50) NULL, [Backup_UserID] [nchar] (20) NULL, " +
                " [Backup_Password] [nchar] (20) NULL, [Backup_WorkDB] [nchar] (100) NULL, [Backup_TableDB] [nchar] (100) NULL " +
                ") ";

            /// <summary>
            /// Home-Site表格資料庫資訊
            /// </summary>
            public static String CE_TableID =
                "IXNEDEXTableID " +
                "( [TYPE][nchar](3) NULL, [CODE] [nchar] (10) NULL, " +
                "[DESCRIPTION] [nvarchar] (100) NULL, [Code_Type] [nchar] (3) NULL " +
                ")";

            /// <summary>
            /// 公司參數檔資訊
            /// </summary>
            public static String RA_Profile =
                "RA_Profile " +
                "( [Company_Name][nchar](60) NULL, [ROC_No] [nchar] (10) NULL, [CompanyID] [nchar] (35) NULL, " +
                " [Address1] [nchar] (35) NULL, [Address2] [nchar] (35) NULL, [Address3] [nchar] (35) NULL, " +
                " [Post_Code] [nchar] (10) NULL, [Tel_No] [nchar] (14) NULL, [Fax_No] [nchar] (14) NULL, " +
                " [Contact_Name] [nchar] (35) NULL, [Contact_Level] [nchar] (20) NULL, [Contact_TelNo] [nchar] (14) NULL, " +
                " [ORG_TYPE] [nchar] (1) NULL, [BRANCH] [nchar] (10) NULL, [Agent_Code] [nchar] (7) NULL, [OnlineID] [nchar] (17) NULL, " +
                " [Acct_No] [nchar] (15) NULL, [User_ID] [nchar] (15) NULL, [Password] [nchar] (80) NULL, " +
                " [DLL_Control] [nchar] (100) NULL, [UManger_Date] [datetime] NULL " +
                " ) ";

            /// <summary>
            /// 授權資訊
            /// </summary>
            public static String RA_License =
                RA_LicensInfo.License_Profile + " " +
                "( [Agent_Name][nchar](60) NULL, [ROC_No] [nchar] (10) NULL, [CompanyID] [nchar] (35) NULL, " +
                " [Address1] [nchar] (35) NULL, [Address2] [nchar] (35) NULL, [Address3] [nchar] (35) NULL, " +
                " [Post_Code] [nchar] (10) NULL, [Tel_No] [nchar] (14) NULL, [Fax_No] [nchar] (14) NULL, " +
                " [Contact_Name] [nchar] (35) NULL, [Contact_Level] [nchar] (20) NULL, [Contact_TelNo] [nchar] (14) NULL, " +
                " [ORG_TYPE] [nchar] (1) NULL, [BRANCH] [nchar] (10) NULL, [Agent_Code] [nchar] (7) NULL, " +
                " [OnlineID] [nchar] (17) NULL, [Hash_ID] [nchar] (80) NULL, [SMK_State] [nchar] (5) NULL, " +
                " [KeyCode] [nchar] (80) NULL, [Acct_No] [nchar] (15) NULL, [User_ID] [nchar] (15) NULL, " +
                " [Password] [nchar] (80) NULL, [Company_Name] [nchar] (60) NULL, [uCustomsID] [nchar] (17) NULL, " +
                " [UManger_Date] [datetime] NULL ) ";

            /// <summary>
            /// The system parameters: the one record that ParaValue.EMS keeps.
            /// </summary>
            public static String EMS_Parameter =
                "EMS_Parameter " +
                "( [System_ID][char](10) NULL, [UP_Exe] [char] (30) NULL, [UP_Path] [char] (100) NULL, " +
                " [Auto_SCNNo] [bit] NULL, [SCNNo_Counter] [decimal] (18, 0) NULL ) ";
        }
    }
    #endregion

    #region 管理中心
    /// <summary>
    /// Groups the layout of the table that OceanDoc_Registed reads and writes; its Set_TableKey
    /// uses the name Live_OceanDoc.
    /// </summary>
    public class LiveServices
    {
        /// <summary>
        /// 管理中心
        /// </summary>
        public class SQL_Struct
        {
            /// <summary>
            /// Column names and widths here match the parameters in
            /// OceanDoc_Registed.SetSQLParameter_DBAdapter. Pack_No is decimal(10,0) and holds
            /// whole numbers only, while GrsWT_Value and Vol_Value keep four decimal places. Every
            /// column is nullable and no key is declared, so the layout itself does not stop two
            /// rows sharing SCN_No and Ocean_DocNo. Choosing between insert and update is left to
            /// SaveRecord_DBAdapter's existence check.
            /// </summary>
            public static String Live_OceanDoc =
                " ( [SCN_No][nchar](35) NULL, [Journey_No] [nchar] (35) NULL, " +
                " [Ocean_DocNo] [nchar] (35) NULL, [Journey_Mode] [nchar] (1) NULL, [uC_MFTNo] [nchar] (35) NULL, " +
                " [uC_RegDate] [datetime] NULL, [uC_RegTime] [nchar] (5) NULL, [uC_UniqueNo] [nchar] (70) NULL, " +
                " [SMK_RegDate] [datetime] NULL, [SMK_RegTime] [nchar] (5) NULL, [SMK_MFTNo] [nchar] (35) NULL, " +
                " [Pack_No] [decimal] (10, 0) NULL, [Pack_Type] [nchar] (2) NULL, [GrsWT_Value] [decimal](18, 4) NULL, " +
                "[GrsWT_Unit] [nchar] (3) NULL, [Vol_Value] [decimal](18, 4) NULL, [Vol_Type] [nchar] (3) NULL, " +
                " [Last_Update] [datetime] NULL, [JourneyMode_Desc] [nchar] (20) NULL )";
        }
    }

    /// <summary>
    /// Holds the vessel call table layouts. SCN_Journey is the only one here that declares SCN_No
    /// NOT NULL; SCN_Movement leaves its SCNNo nullable.
    /// </summary>
    public class JourneySCN
    {
        /// <summary>
        /// 管理中心
        /// </summary>

        public static String SCN_Movement =
            "SCN_Movement " +
            "( [SCNNo][nchar](35) NULL, [SCN_Status][nchar](10) NULL, [ATA_Date] [datetime] NULL, " +
            " [ATD_Date] [datetime] NULL, [ATA_Time] [nchar] (5) NULL, " +
            " [ATD_Time] [nchar] (5) NULL, [Movement] [nchar] (10) NULL " +
            " )";

        /// <summary>
        /// 管理中心
        /// </summary>
        public static String SCN_Journey =
            "SCN_Journey " +
            "( [VSL_ID][nchar](10) NULL, [VSL_NAME] [char](35) NULL, [SCN_No] [char](35) NOT NULL, " +
            " [PSA_VoyNo] [char](35) NULL, [PSA_Agent] [char](10) NULL, [ETA_DATE] [datetime] NULL, " +
            " [ETA_TIME] [nvarchar] (6) NULL, [ETD_Date] [datetime] NULL, [ETD_Time] [nchar] (5) NULL, " +
            " [Port_Opr] [char](10) NULL, [At_Port] [nchar] (5) NULL, [Call_Sign] [nchar] (17) NULL, " +
            " [SCN_GUID] [nchar] (35) NULL, [SCN_Issuer] [nchar] (3) NULL, [Last_Update] [datetime] NULL, " +
            " [JourneyNo_Import] [nchar] (35) NULL, [JourneyNo_Export] [nchar] (35) NULL, [SCN_Status] [nchar] (1) NULL, " +
            " [ATA_Date] [datetime] NULL, [ATA_Time] [nchar] (5) NULL, [ATD_Date] [datetime] NULL, " +
            " [ATD_Time] [nchar] (5) NULL, [Journey_Status] [nchar] (10) NULL, [Entry_Station] [nchar] (3) NULL, " +
            " [Exit_Station] [nchar] (3) NULL, [Multi_Call] [bit] NULL )";
    }

    /// <summary>
    /// Sailing schedules, one row a sailing keyed by SAIL_GUID, and their call ports, keyed by
    /// SAIL_GUID and Rec_GUID.
    /// </summary>
    public class ShipSchd
    {
        /// <summary>
        /// The field is named Sail_Schd, but the table it describes is Schd_Sail, the first word of
        /// the string. Calling_Port is fixed-width char(5), while the other text columns here are
        /// nvarchar.
        /// </summary>
        public static String Sail_Schd =
            "Schd_Sail " +
            "( [SAIL_GUID][nchar](35) NULL, [Shipment_Mode] [nvarchar] (1) NULL, [Arrv_VslID] [nvarchar] (10) NULL, " +
            " [Arrv_VslName] [nvarchar] (35) NULL, [Arrv_VslType] [nvarchar] (1) NULL, [Uni_RefNo] [nvarchar] (10) NULL, " +
            " [Open_Date] [datetime] NULL, [Voyage_No] [nvarchar] (20) NULL, [ETA_Date] [datetime] NULL, " +
            " [ETD_Date] [datetime] NULL, [Country] [nvarchar] (2) NULL, [Org_Vessel] [nvarchar] (35) NULL, " +
            " [JourneySCN] [nvarchar] (35) NULL, [UPDATED_DATE] [datetime] NULL, [Calling_Port] [char](5) NULL, " +
            " [Remark] [ntext] NULL )";

        /// <summary>
        /// Field Call_Port describes table Schd_Port. Its rows join to Schd_Sail through SAIL_GUID.
        /// Line_No is char(2) text, so it sorts as text: "10" comes before "2 " because '1' sorts
        /// before '2'.
        /// </summary>
        public static String Call_Port =
            "Schd_Port " +
            "( [SAIL_GUID][char](35) NULL, [Rec_GUID] [char](35) NULL, [Line_No] [char](2) NULL, " +
            " [Uni_RefNo] [char](10) NULL, [ETA_Date] [datetime] NULL, [ETD_Date] [datetime] NULL, " +
            " [Country] [char](2) NULL, [Calling_Port] [char](5) NULL, [Remark] [ntext] NULL )";
    }
    #endregion

    #region 共用表格
    /// <summary>
    /// Code table layouts shared across modules. TYPE and CODE are NOT NULL in the code tables,
    /// unlike the nullable columns of IXNEDEXTableID.
    /// </summary>
    public class CE_TableCenter
    {
        /// <summary>
        /// 表格Table
        /// </summary>
        public static String ISOCode_TableID =
            "ISOCode_TableID " +
            "( [TYPE][nvarchar](3) NOT NULL, [CODE] [nvarchar] (10) NOT NULL, " +
            " [DESCRIPTION] [nvarchar] (50) NULL, [ValueType] [nchar] (1) NULL, " +
            " [ValueNo] [nchar] (10) NULL ) ";

        /// <summary>
        /// Same columns, types and NOT NULL rules as ISOCode_TableID; only the table name differs.
        /// </summary>
        public static String IXNEDEX_TableForm =
            "IXNEDEX_TableForm " +
            "( [TYPE][nvarchar](3) NOT NULL, " +
            " [CODE] [nvarchar] (10) NOT NULL, " +
            " [DESCRIPTION] [nvarchar] (50) NULL, [ValueType] [nchar] (1) NULL, " +
            " [ValueNo] [nchar] (10) NULL )";

        /// <summary>
        /// Codes of every Type in one table, such as the project IDs (Type "UM_PI").
        /// </summary>
        public static String Common_TableID =
            "Common_TableID " +
            "( [Type][nvarchar](5) NOT NULL, [CodeID] [nvarchar] (10) NOT NULL, " +
            " [Description] [nvarchar] (50) NULL )";

        /// <summary>
        /// CountryLocation has no table name of its own. Its Code column is nchar(50), wider than
        /// the 10-character codes of the other code tables. Rec_GUID has the same 35-character
        /// width as the other GUID columns.
        /// </summary>
        public class SQL_Struct
        {
            /// <summary>
            /// 國家港埠Table
            /// </summary>
            public static String CountryLocation =
                " ( [Type][nchar](3) NULL, [Code] [nchar] (50) NULL, " +
                "[DESCRIPTION] [nchar] (60) NULL, [Code_Type] [nchar] (10) NULL, [Rec_GUID] [nchar] (35) NULL ) ";
        }
    }
    #endregion
}
