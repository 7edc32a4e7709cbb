/*
 * Holds SQL Server table layouts as static strings. Each string is a table name followed by a
 * parenthesized column list with bracketed types, which is the tail of a CREATE TABLE statement
 * without those keywords. The layouts are grouped by area: shared reference tables under
 * TableCenter.TableStruct, customs tables under uCustoms.TableCenter, common lookup and control
 * tables in Share_TC, and job container tables under JobManager.SQL_Struct. The table names inside
 * the text match the constants in RA_TableName, so a layout can be paired with the name used to
 * load it. Nothing here runs the SQL, and the fields are public static, so any code can reassign
 * them.
 */
using System;
using SolvoRio.RA_Define;

namespace SolvoRio.CALVIVIO.SyncTable
{
    /// <summary>
    /// Outer container for the shared reference-table layouts; it has no members apart from the
    /// nested TableStruct.
    /// </summary>
    public class TableCenter
    {
        #region - Table Center -
        /// <summary>
        /// A field's name does not always match the table it creates: ShippingAgent matches, but
        /// VslProfile builds VESSEL_Details, C_Station builds STATION and UOM_Unit builds UOMUnit.
        /// </summary>
        public class TableStruct
        {
            /// <summary>
            /// CODE and ROC_NO are the only NOT NULL columns. nchar columns such as Address4 are
            /// fixed width, so SQL Server pads stored values with spaces up to that width.
            /// </summary>
            public static string ShippingAgent = "ShippingAgent ( [BRANCHID][nchar](10) NULL, [CODE] [nchar] (10) NOT NULL,  [ROC_NO] [nvarchar] (17) NOT NULL,  [NAME] [nvarchar] (35) NULL,  [ADDRESS1] [nvarchar] (35) NULL,  [ADDRESS2] [nvarchar] (35) NULL,  [ADDRESS3] [nvarchar] (35) NULL,  [Address4] [nchar] (35) NULL,  [Post_Code] [nchar] (8) NULL,  [AGENT_CODE] [char](10) NULL,  [CATEGORY] [nvarchar] (2) NULL,  [ROC_TYPE] [nvarchar] (6) NULL,  [TEL_NO] [nvarchar] (14) NULL,  [FAX_NO] [nvarchar] (14) NULL,  [PIC_Name] [nchar] (35) NULL,  [PIC_Level] [nchar] (20) NULL,  [PIC_TelNo] [nchar] (14) NULL,  [PIC_NRIC] [nchar] (14) NULL,  [EDI_No] [nchar] (35) NULL,  [eMail_Addr] [nchar] (100) NULL,  [PKNet_OnlineID] [nchar] (10) NULL,  [GST_No] [nchar] (12) NULL,  [PIC_eMail] [nchar] (50) NULL,  [Trade_Name] [nchar] (15) NULL,  [uCustomsID] [nchar] (17) NULL,  [uCustoms_OrgType] [nchar] (10) NULL,  [State] [nchar] (35) NULL,  [City] [nchar] (35) NULL )";

            /// <summary>
            /// Matches ShareTable.Vessel_Profile. Each measurement is a decimal(18, 0) value with a
            /// separate three-character unit column, such as GRT_Value beside GRT_Unit, so the
            /// values hold no fractional part.
            /// </summary>
            public static string VslProfile = "VESSEL_Details ( [Vessel_ID][nchar](10) NULL, [Vessel_Name] [nchar] (35) NULL,     [IMO_No] [nchar] (17) NULL, [Nationality] [nvarchar] (2) NULL, [Ship_Type] [nchar] (2) NULL,     [Ship_Class] [nvarchar] (3) NULL, [Ship_Flag] [nchar] (2) NULL, [Reg_Port] [nchar] (5) NULL,     [Built_Year] [int] NULL, [COF_COS] [nchar] (10) NULL, [Ship_Owner] [nchar] (10) NULL,     [Is_CTShip] [bit] NULL, [GRT_Value] [decimal](18, 0) NULL, [GRT_Unit] [nchar] (3) NULL,     [NRT_Value] [decimal](18, 0) NULL, [NRT_Unit] [nchar] (3) NULL, [LOA_Length] [decimal](18, 0) NULL,     [LOA_Unit] [nchar] (3) NULL, [DWT_Value] [decimal](18, 0) NULL, [DWT_Unit] [nchar] (3) NULL,     [Draft_Value] [decimal](18, 0) NULL, [Draft_Unit] [nchar] (3) NULL,     [Capacity_Value] [decimal](18, 0) NULL, [Capacity_Unit] [nchar] (3) NULL, [Beam_Value] [decimal](18, 0) NULL,     [Beam_Unit] [nchar] (3) NULL, [Displacement_Value] [decimal](18, 0) NULL,     [Displacement_Unit] [nchar] (3) NULL, [Submit] [char](10) NULL, [Vessel_COF] [nchar] (10) NULL,     [Vessel_COS] [nchar] (10) NULL, [LAST_UPDATE] [datetime] NULL, [Call_Sign] [nchar] (15) NULL,     [Cargo_Type] [nchar] (1) NULL, [Vessel_Gear] [nchar] (1) NULL,     [Hull_Type] [nchar] (1) NULL, [Vsl_Project] [nchar] (1) NULL,     [SMK_VslType] [nchar] (2) NULL )";

            /// <summary>
            /// Here CODE is required and Last_Update is nchar(10) text, while uVesselID below lets
            /// CODE be NULL and stores Last_Update as datetime.
            /// </summary>
            public static string VesselID = "VesselID ( [CODE][nchar](10) NOT NULL,  [DESCRIPTION] [nchar] (35) NULL,  [IMO_No] [nchar] (25) NULL,  [Call_Sign] [nchar] (10) NULL,  [Extra_Details] [char](1) NULL,  [Last_Update] [nchar] (10) NULL )";
            public static string uVesselID = "uVesselID ( [CODE][nchar](10) NULL,  [DESCRIPTION] [nchar] (35) NULL,  [IMO_No] [nchar] (17) NULL,  [Call_Sign] [nchar] (15) NULL,  [Vsl_Type] [nchar] (4) NULL,  [Last_Update] [datetime] NULL,  [Vsl_Status] [nchar] (10) NULL,  [PSA_ROCNO] [nchar] (17) NULL,  [PSA_NAME] [nchar] (35) NULL,  [Submit_Date] [datetime] NULL,  [Been_Use] [bit] NULL )";

            /// <summary>
            /// SCN_No is the only NOT NULL column. Arrival and departure are each split into a
            /// datetime date column and a short text time column, such as ETA_DATE with ETA_TIME.
            /// </summary>
            public static string SCN_Journey = "SCN_Journey ( [VSL_ID][nchar](10) NULL, [VSL_NAME] [char](35) NULL, [SCN_No] [char](35) NOT NULL, [PSA_VoyNo] [char](35) NULL, [PSA_Agent] [char](10) NULL, [ETA_DATE] [datetime] NULL, [ETA_TIME] [nvarchar] (6) NULL, [ETD_Date] [datetime] NULL, [ETD_Time] [nchar] (5) NULL, [Port_Opr] [char](10) NULL,  [At_Port] [nchar] (5) NULL, [Call_Sign] [nchar] (17) NULL, [SCN_GUID] [nchar] (35) NULL, [SCN_Issuer] [nchar] (3) NULL, [Last_Update] [datetime] NULL, [JourneyNo_Import] [nchar] (35) NULL, [JourneyNo_Export] [nchar] (35) NULL, [SCN_Status] [nchar] (1) NULL, [ATA_Date] [datetime] NULL, [ATA_Time] [nchar] (5) NULL, [ATD_Date] [datetime] NULL, [ATD_Time] [nchar] (5) NULL, [Journey_Status] [nchar] (10) NULL, [Entry_Station] [nchar] (3) NULL, [Exit_Station] [nchar] (3) NULL, [Multi_Call] [bit] NULL )";

            /// <summary>
            /// Layout for the table named STATION, which is the value of ShareTable.CustomsStation.
            /// </summary>
            public static string C_Station = "STATION ( [CODE][nchar](3) NULL, [DESCRIPTION] [nchar] (50) NULL, [PRINT_CODE] [nchar] (3) NULL, [ANY_K1] [bit] NULL, [ANY_K2] [bit] NULL, [ANY_K3] [bit] NULL, [ANY_K8] [bit] NULL, [ANY_K9] [bit] NULL, [EDI_NO] [nvarchar] (20) NULL, [ADDRESS1] [nvarchar] (35) NULL,     [ADDRESS2] [nvarchar] (35) NULL, [ADDRESS3] [nvarchar] (35) NULL, [TEL_NO] [nvarchar] (14) NULL,     [FAX_NO] [nvarchar] (14) NULL, [PortOpr] [nvarchar] (10) NULL, [ISOPort] [nchar] (5) NULL )";

            public static string Vessel_Agents = "Vessel_Agents ( [IMO_No][nchar](17) NULL, [Vsl_ID] [nchar] (25) NULL, [Type] [nchar] (2) NULL, [Vsl_RecGUID] [nchar] (35) NULL, [ROC_NO] [nchar] (17) NULL, [Name] [nchar] (70) NULL, [Address1] [nchar] (70) NULL, [Address2] [nchar] (70) NULL, [Address3] [nchar] (70) NULL, [City] [nchar] (35) NULL, [Country] [nchar] (2) NULL,     [State_Area] [nchar] (35) NULL, [Post_Code] [nchar] (9) NULL, [eMail] [nchar] (50) NULL,     [PhoneNo] [nchar] (50) NULL )";

            /// <summary>
            /// Differs from uCustoms.TableCenter.uCustomsTableID under the same table name: this
            /// version has a CATEGORY column and an nvarchar(1) Extra_Code, while the other has no
            /// CATEGORY and an nchar(3) Extra_Code.
            /// </summary>
            public static string uCustomsTableID = "uCustomsTableID ( [TYPE][varchar](3) NULL,  [CODE] [varchar] (10) NULL, [DESCRIPTION] [varchar] (100) NULL, [CATEGORY] [varchar] (1) NULL,[Extra_Code] [nvarchar] (1) NULL, [Rec_GUID] [nchar] (35) NULL ) ";

            public static string UOM_Unit = "UOMUnit ( [CODE][nvarchar](3) NOT NULL,  [DESCRIPTION] [nvarchar] (35) NULL,  [TYPE] [nvarchar] (1) NULL,  [LAST_UPDATE] [datetime] NULL ) ";
        }
        #endregion    
    }

    /// <summary>
    /// The nested TableCenter here is a different class from the top-level TableCenter, so
    /// references need the full path to pick the right layout.
    /// </summary>
    public class uCustoms
    {
        #region - uCustomsDocs -
        public class TableCenter
        {
            public static string uCustomsTableID = "uCustomsTableID ( [TYPE][varchar](3) NULL,  [CODE] [varchar] (10) NULL,  [DESCRIPTION] [varchar] (100) NULL,  [Extra_Code] [nchar] (3) NULL,  [Rec_GUID] [nchar] (35) NULL )";

            public static string Decl_Category = "Decl_Category ( [CODE][nchar](3) NULL,  [DESCRIPTION] [nchar] (50) NULL,  [IMPORT] [nchar] (3) NULL,  [EXPORT] [nchar](3) NULL,  [TRANSIT] [nchar] (3) NULL )";

            public static string uCustomGeneralID = "uCustomGeneralID ( [TYPE][varchar](3) NULL,  [CODE] [varchar] (10) NULL,  [DESCRIPTION] [varchar] (100) NULL,  [CATEGORY] [varchar] (1) NULL )";

            public static string StorageLocation = "StorageLocation ( [CODEID][nchar](11) NULL,  [PortCode] [nchar] (5) NULL,  [Station] [nchar] (3) NULL,      [TrxMode] [nchar] (1) NULL,  [Description] [nchar] (50) NULL )";
        }
        #endregion
    }

    /// <summary>
    /// Unlike the other groups, these layouts sit directly on Share_TC without a nested class.
    /// </summary>
    public class Share_TC
    {
        #region - Share TableCenter -   
        /// <summary>
        /// Rows carry SetCode, TypeCode and CODE. PortShip.Terminal_Yard in RA_TableName points its
        /// SQL_Table at this table name.
        /// </summary>
        public static string Port_TableID = "Port_TableID ( [SetCode][nchar](10) NULL, [TypeCode] [nchar] (10) NULL, [CODE] [nchar] (10) NULL,  [DESCRIPTION] [nchar] (60) NULL, [Extra_Column] [nchar] (10) NULL, [PortCode] [nchar] (5) NULL )";
        public static string TC_ControlID = "TC_ControlID ( [Table_Name][nchar](10) NULL, [Appl_ID] [nchar] (10) NULL, [Last_Updated] [datetime] NULL, [Notes] [ntext] NULL, [Call_Date] [datetime] NULL, [SQL_Table] [nchar] (15) NULL )";
        #endregion
    }

    public class JobManager
    {
        #region - Job Manager -
        public class SQL_Struct
        {
            /// <summary>
            /// Stores up to three container size, type and quantity sets per row in numbered
            /// columns. The embedded tab characters are ordinary whitespace inside the SQL text,
            /// and BranchID is the only NOT NULL column.
            /// </summary>
            public static string Job_ExportCT = "Job_ExportCT ( [BranchID][nchar](10) NOT NULL,  [Job_No] [nchar] (10) NULL, [CE_JobNo] [nchar] (10) NULL,    [Booking_No] [nchar] (20) NULL, [CT_Size1] [nchar] (4) NULL, [CT_Type1] [nchar] (4) NULL,  \t[CT_Qty1] [decimal](10, 0) NULL, [CT_Size2] [nchar] (4) NULL, [CT_Type2] [nchar] (4) NULL,  \t[CT_Qty2] [decimal](10, 0) NULL, [CT_Size3] [nchar] (4) NULL, [CT_Type3] [nchar] (4) NULL,  \t[CT_Qty3] [decimal](10, 0) NULL, [Booking_GUID] [nchar] (35) NULL,[Job_GUID] [nchar] (35) NULL )";

            /// <summary>
            /// Holds a single CT_Type with its CT_QTY instead of the numbered slots of
            /// Job_ExportCT, and has the same Job_GUID and Booking_GUID columns.
            /// </summary>
            public static string Job_SummaryCT = "Job_SummaryCT ( [BranchID][nchar](10) NULL, [Job_No] [nchar] (10) NULL, [Booking_No] [nchar] (20) NULL,    [Job_GUID][nchar](35) NULL, [Booking_GUID][nchar](35) NULL, [CT_Type][nchar] (4) NULL,    [CT_QTY] [decimal](18, 0) NULL ) ";
        }
        #endregion
    }
}
