namespace SolvoRio.RA_FieldName.ShareTrx
{
    public struct UpdateStatus
    {
        public string ProjectID;
        public string SystemID;
        public string ExtraDesc;
        public string Notes;
        public System.DateTime UpdateDate;

        public string Trx_GUID;
        public string By_UserID;
        public string By_UserName;

        #region - Init Value -
        /// <summary>
        /// Returns a fresh value and leaves this one unchanged. UpdateDate takes
        /// RA_Define.Default.DateValue, as the other structures do.
        /// </summary>
        public UpdateStatus InitValue()
        {
            return new UpdateStatus()
            {
                ProjectID = "", SystemID = "", ExtraDesc = "", Notes = "", UpdateDate = SolvoRio.RA_Define.Default.DateValue,
                Trx_GUID = "", By_UserID = "", By_UserName = "",
            };
        }
        #endregion
    }

}
