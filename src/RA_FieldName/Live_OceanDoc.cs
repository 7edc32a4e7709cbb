/*
 * Holds one ocean document as plain public fields: its keys and journey, two groups of
 * registration numbers, dates and times, and its package count, gross weight and volume with their
 * units. Init_Value is how one is started, because new Field_Name() leaves every string null and
 * every date at DateTime.MinValue.
 */
using System;
using SolvoRio.RA_Define;

namespace SolvoRio.RA_FieldName
{
    public class Live_OceanDoc
    {
        /// <summary>
        /// One registered ocean document, keyed by SCN_No and Ocean_DocNo.
        /// </summary>
        public struct Field_Name
        {
            public string SCN_No;
            public string Journey_No;
            public string Ocean_DocNo;
            public string Journey_Mode;
            public string JourneyMode_Desc;

            public string uC_MFTNo;
            /// <summary>
            /// An unset date is Default.DateValue rather than DateTime.MinValue, which a SQL Server
            /// datetime column cannot hold.
            /// </summary>
            public DateTime uC_RegDate;
            public string uC_RegTime;
            public string uC_UniqueNo;

            public DateTime SMK_RegDate;
            public string SMK_RegTime;
            public string SMK_MFTNo;

            public decimal Pack_No;
            public string Pack_Type;
            public decimal GrsWT_Value;
            public string GrsWT_Unit;
            public decimal Vol_Value;
            public string Vol_Type;
            public DateTime Last_Update;

            /// <summary>
            /// Reads nothing from the value it is called on, so calling it on new Field_Name() is
            /// enough.
            /// </summary>
            public Field_Name Init_Value()
            {
                return new Field_Name()
                {
                    SCN_No = "",        Journey_No = "",        Ocean_DocNo = "",       Journey_Mode = "",      JourneyMode_Desc = "",
                    uC_MFTNo = "",      uC_RegDate = Default.DateValue,     uC_RegTime = "",            uC_UniqueNo = "",
                    SMK_RegDate = Default.DateValue,    SMK_RegTime = "",   SMK_MFTNo = "",
                    Pack_No = 0,        Pack_Type = "",         GrsWT_Value = 0,        GrsWT_Unit = "",
                    Vol_Value = 0,      Vol_Type = "",          Last_Update = Default.DateValue,
                };
            }
        }
    }
}
