/*
 * Holds the names of shared reference and customs tables as constants, plus the lookup settings
 * for terminal yards. Several values equal the table names inside the CALVIVIO layout strings,
 * such as VESSEL_Details and STATION.
 */
namespace SolvoRio.RA_TableName.TableCenter
{
    public class ShareTable
    {
        public const string TC_ControlID = "TC_ControlID";

        public const string ShippingAgent = "ShippingAgent";
        
        public const string Vessel_Profile = "VESSEL_Details";
        public const string Vessel_Agent = "Vessel_Agents";

        public const string VesselID = "VesselID";
        public const string uVesselID = "uVesselID";

        public const string SCN_Journey = "SCN_Journey";

        public const string CustomsStation = "STATION";

        public const string UOM_Unit = "UOMUnit";

        public const string ISOCode_TableID = "ISOCode_TableID";
        
        public const string IXNEDEX_TableForm = "IXNEDEX_TableForm";

        public const string Port_TableID = "Port_TableID";

    }

    public class uCustoms
    {
        public const string uCustomsTableID = "uCustomsTableID";
        public const string StorageLocation = "StorageLocation";
        public const string Decl_Category = "Decl_Category";
        public const string uCustomGeneralID = "uCustomGeneralID";
    }

    public class PortShip
    {
        public class Terminal_Yard
        {
            public static string TypeCode = "PTY";
            /// <summary>
            /// TypeCode_Size is 3, the length of "PTY".
            /// </summary>
            public static int TypeCode_Size = 3;
            public static string TypeCode_Name = "TypeCode";
            /// <summary>
            /// Lookup_Table names the dataset table and is spelled TermailYard, while SQL_Table
            /// reuses ShareTable.Port_TableID.
            /// </summary>
            public static string Lookup_Table = "TermailYard";
            public static string SQL_Table = ShareTable.Port_TableID;
            
            
            public static string Column_CodeID = "Code";
            public static string Column_Desc = "Description";
            public static int CodeID_Size = 6;
            
        }
    }
}
