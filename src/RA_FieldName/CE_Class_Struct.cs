/*
 * Defines value structures for system parameters, business partners, vessel identities and VGM
 * response acknowledgements. A plain new struct leaves strings null, booleans false, numbers zero
 * and dates at DateTime's default. Each structure therefore has an init method that returns a
 * fresh copy with text fields set to empty strings and dates set to RA_Define.Default.DateValue.
 * These are instance methods that ignore the instance they are called on, so the result must be
 * assigned back, for example p = p.InitValue().
 */
using System;
using SolvoRio.RA_Define;

namespace SolvoRio.RA_FieldName
{
    public class ParaValue
    {
        /// <summary>
        /// Each feature flag is paired with a decimal counter: Auto_SCNNo with SCNNo_Counter,
        /// With_JobNo with JobNo_Counter, With_OrderNo with OrderNo_Counter and WithAuto_BookingNo
        /// with BookingNo_Counter.
        /// </summary>
        public struct EMS
        {
            public string System_ID;
            public string UManager_Execute;
            public string UManager_Location;

            public bool Auto_SCNNo;
            public decimal SCNNo_Counter;

            public bool With_JobNo;
            public decimal JobNo_Counter;

            public bool With_OrderNo;
            public decimal OrderNo_Counter;

            public bool WithAuto_BookingNo;
            public decimal BookingNo_Counter;

            public string Table_SQL;

            /// <summary>
            /// Returns a new EMS with every flag false, every counter 0 and every string empty; the
            /// current value is neither read nor changed.
            /// </summary>
            public ParaValue.EMS InitValue()
            {
                ParaValue.EMS p = new ParaValue.EMS();

                p.System_ID = "";
                p.UManager_Execute = "";
                p.UManager_Location = "";

                p.Auto_SCNNo = false;
                p.SCNNo_Counter = 0;

                p.With_JobNo = false;
                p.JobNo_Counter = 0;

                p.With_OrderNo = false;
                p.OrderNo_Counter = 0;

                p.WithAuto_BookingNo = false;
                p.BookingNo_Counter = 0;

                p.Table_SQL = ""; 

                return p;
            }
        }
    }

    public struct BizPartner
    {
        public string BranchID;
        public string CodeID;
        public string Name;
        public string Name2;
        public string Org_Type;
        public string ROC_No;
        public string GST_No;
        public Boolean uC_Register;
        public Int32 TP_Type;
        public string Address1;
        public string Address2;
        public string Address3;
        public string Address4;
        public string State;
        public string City;
        public string Post_Code;
        public string TelNo;        //Contact No 
        public string FaxNo;        //Fax No
        public string Agent_Code;   //Agent Code
        public string MailBox_No;
        public string eMail_Addr;
        public string Online_ID;
        //--- uCustoms ---//
        public string uCustomsID;
        public string uC_OrgType;       //uCustoms- ROC_TYPE
        public string Country;
        public string Contact_Name;
        public string Contact_NRIC;
        public string Contact_Level;
        public string Contact_TelNo;
        
        public Boolean Rec_Exist;

        #region - Init Value -
        /// <summary>
        /// Sets every field: strings become empty and uC_Register and Rec_Exist become false.
        /// TP_Type becomes 1 rather than 0, so the result differs from default(BizPartner) in
        /// TP_Type as well as in its strings.
        /// </summary>
        public BizPartner Init_Value()
        {
            BizPartner _Detl = new BizPartner();

            _Detl.BranchID = "";
            _Detl.CodeID = "";
            _Detl.Name = "";
            _Detl.Name2 = "";
            _Detl.Org_Type = ""; 
            _Detl.GST_No = "";
            _Detl.uC_Register = false;
                       
            _Detl.ROC_No = "";
            _Detl.TP_Type = 1;
            _Detl.Address1 = "";
            _Detl.Address2 = "";
            _Detl.Address3 = "";
            _Detl.Address4 = "";
            _Detl.State = "";
            _Detl.City = "";
            _Detl.TelNo = "";
            _Detl.FaxNo = "";
            _Detl.Post_Code = "";
            _Detl.Country = "";
            _Detl.Agent_Code = "";
            _Detl.MailBox_No = "";
            _Detl.eMail_Addr = "";
            _Detl.uCustomsID = "";
            _Detl.Contact_Name = "";
            _Detl.Contact_NRIC = "";
            _Detl.Contact_Level = "";
            _Detl.Contact_TelNo = "";
            _Detl.Rec_Exist = false;
            
            _Detl.Online_ID = "";
            _Detl.uC_OrgType = "";
            _Detl.uCustomsID = "";
            return _Detl;
        }
        #endregion
    }

    public class ShipVessel
    {
        public struct VesselID
        {
            public string CodeID;
            public string Name;
            public string IMO_No;
            public string Call_Sign;

            public string Ship_Type;
            public string Owner_ROCNo;
            public string Owner_Name;
            public DateTime Last_Update;
            //uCustoms
            public bool DeactiveUse;
            public DateTime DeactiveDate;

            /// <summary>
            /// Both DateTime fields take Default.DateValue and DeactiveUse starts false; all other
            /// fields start as empty strings.
            /// </summary>
            public VesselID InitValue()
            {
                return new VesselID() {CodeID = "",         Name = "",      IMO_No = "",        Call_Sign = "", Ship_Type = "",         Owner_ROCNo = "",
                                       Owner_Name = "",     Last_Update = Default.DateValue,    DeactiveUse = false,    DeactiveDate = Default.DateValue};
            }
        }
    }

    //APERAK_VGM Response to eVGM Notice
    public class Resp_ACK
    {
        public struct APERAK_VGM
        {
            public string VGM_SendCode;
            public string Booking_No;
            public string SCN_No;
            public string CT_No;
            public string Status;
            public string CT_SizType;
            /// <summary>
            /// The reading date and its time of day are kept apart, with ReadWT_Date as a DateTime
            /// and ReadWT_Time as text.
            /// </summary>
            public DateTime ReadWT_Date;
            public string ReadWT_Time;
            public decimal VGM_WT;
            public DateTime Open_Date;
            public string Msg_Type;
            public string Rec_GUID;
            public bool Rec_Exist;
            public string Remark;

            /// <summary>
            /// Msg_Type starts as "9", the only text field not left empty; VGM_WT starts at 0 and
            /// both dates take Default.DateValue.
            /// </summary>
            public APERAK_VGM InitValue()
            {
                return new APERAK_VGM() {Booking_No = "",   SCN_No = "",    CT_No = "",     Status = "",
                                         CT_SizType = "",   ReadWT_Time = "",   ReadWT_Date = Default.DateValue, VGM_WT = 0, 
                                         Open_Date = Default.DateValue, VGM_SendCode = "", Msg_Type = "9", Rec_GUID = "",
                                         Rec_Exist = false, Remark = ""
                                         ,
                };
            }
        }
    }
}
