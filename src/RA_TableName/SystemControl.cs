/*
 * Holds constant names of system control tables.
 */
namespace SolvoRio.RA_TableName
{
    public class SystemControl
    {
        public const string Link_DBPath = "Link_DBPath";
        public const string CE_TableID = "IXNEDEXTableID";
        public const string RA_Profile = "RA_Profile";
    }
}
