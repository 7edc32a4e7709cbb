/*
 * Holds the table names for sailing schedules, journey sections and SCN records. ShipSchd and
 * JourneySCN use constants, while JourneyTrx uses static strings that can be reassigned.
 */
namespace SolvoRio.RA_TableName.Journey
{
    public class ShipSchd
    {
        public const string Sail_Schd = "Schd_Sail";
        public const string Call_Port = "Schd_Port";
    }

    public class JourneyTrx
    {
        public static string Header_Info = "Journey_Header";
        public static string Biz_Partner = "Journey_Partner";

        public static string Remark = "Journey_Remark";
        public static string Arrival_Info = "Journey_Arrival";
        public static string Last_Call = "Journey_LastCall";
        public static string Extra_Info = "Journey_Others";

        public static string Multi_PortOpr = "Journey_PortOpr";

    }

    public class JourneySCN
    {
        /// <summary>
        /// Read by CE_Class.SCN_ArrvDepart; the constant's name differs from the table it names,
        /// SCN_Movement.
        /// </summary>
        public const string SCN_ArrvDpart = "SCN_Movement";
        public const string SCN_Journey = "SCN_Journey"; 
    }
}
