/*
 * Holds the table name for live ocean documents.
 */
namespace SolvoRio.RA_TableName.uCustomsDoc
{
    public class Live_Documents
    {
        public const string OceanDoc = "Live_OceanDoc";
    }
}
