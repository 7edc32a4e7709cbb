namespace SolvoRio.Library_Resources
{
    /// <summary>
    /// The key of one record: the key parts that a caller sets, and the table name, filter and
    /// queries that an adapter's Set_TableKey builds from them.
    /// </summary>
    public struct Appl_TableKey
    {
        public string TableName;
        public string SeekKey;
        public string SeekSQL;
        public string Select_Records;

        public string SCN_No;
        public string Link_GUID;
        public string Rec_GUID;
        public string Ocean_DocNo;
        public string CodeID;
        public string SystemID;
        public string Project_ID;
        public string EntryMode;

        public Appl_TableKey Init_Value()
        {
            return Set_KeyValue(new Appl_TableKey());
        }

        /// <summary>
        /// Returns a copy of _Key in which every null member is an empty string.
        /// </summary>
        public Appl_TableKey Set_KeyValue(Appl_TableKey _Key)
        {
            return new Appl_TableKey()
            {
                TableName = _Key.TableName ?? "",       SeekKey = _Key.SeekKey ?? "",
                SeekSQL = _Key.SeekSQL ?? "",           Select_Records = _Key.Select_Records ?? "",
                SCN_No = _Key.SCN_No ?? "",             Link_GUID = _Key.Link_GUID ?? "",
                Rec_GUID = _Key.Rec_GUID ?? "",         Ocean_DocNo = _Key.Ocean_DocNo ?? "",
                CodeID = _Key.CodeID ?? "",             SystemID = _Key.SystemID ?? "",
                Project_ID = _Key.Project_ID ?? "",     EntryMode = _Key.EntryMode ?? "",
            };
        }
    }
}
