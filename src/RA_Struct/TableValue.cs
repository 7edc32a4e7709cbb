namespace SolvoRio.RA_Struct
{
    /// <summary>
    /// Where a lookup reads its codes: the source table, the dataset table that holds them, the
    /// code and description columns and the Type that picks the rows.
    /// </summary>
    public struct TableValue
    {
        public string SQL_Table;
        public string Lookup_Table;
        public string Code_ID;
        public string Description;
        public string Type_Code;
        public bool Use_LookTable;
    }
}
