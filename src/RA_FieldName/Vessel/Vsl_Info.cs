/*
 * Holds one vessel's record as public fields. InitValue returns one with empty strings and
 * Last_Update at Default.DateValue, where new Vsl_Info() would leave nulls and DateTime.MinValue.
 */
using System;
using SolvoRio.RA_Define;

namespace SolvoRio.RA_FieldName.Vessel
{
    /// <summary>
    /// One vessel ID record, keyed by Vessel_ID.
    /// </summary>
    public struct Vsl_Info
    {
        public string Vessel_ID;
        public string Vessel_Name;
        public string IMO_No;
        public string Call_Sign;
        public string Vsl_Type;
        public string Vsl_Status;
        public string PSA_ROCNo;
        public string PSA_Name;
        public DateTime Last_Update;

        public Vsl_Info InitValue()
        {
            return new Vsl_Info() {Vessel_ID = "",     Vessel_Name = "",   IMO_No = "",    Call_Sign = "",
                                   Vsl_Type = "",      Vsl_Status = "",    PSA_ROCNo = "", PSA_Name = "",      Last_Update = Default.DateValue};
        }
    }
}
