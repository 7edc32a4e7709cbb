/*
 * Holds the value structures for a sailing schedule line, an SCN arrival and departure record, and
 * a ship call. Each has an InitValue method that returns a fresh value with empty strings and
 * dates set to RA_Define.Default.DateValue, without changing the value it is called on. Times of
 * day are kept as text fields next to DateTime dates, as in ATA_Date with ATA_Time.
 */
namespace SolvoRio.RA_FieldName.Journey
{
    public struct Sail_Schdule
    {
        // Journey Key
        public string Shipment_Mode;        //L, W, D, O
        public string Arrv_VslID;
        public string Arrv_VslName;
        public string Arrv_VslType;
        public System.DateTime Open_Date;

        public string Org_Vessel;
        public string Voyage_No;
        /// <summary>
        /// Both dates are declared on one line, and InitValue sets each of them to
        /// Default.DateValue.
        /// </summary>
        public System.DateTime ETA_Date, ETD_Date;
        public string Country;
        public string Uni_RefNo;
        public string JourneySCN;          
        public System.DateTime Updated_Date;

        //This Table
        public string Rec_GUID;
        public string Calling_Port;         //uCustoms
        public string Remark;
        public string Sail_GUID;
        public string LineNo;               // PSA Design 00, 01, 02

        #region - Init Value -

        /// <summary>
        /// LineNo is the only field that starts as non-empty text, "00"; all four dates take
        /// Default.DateValue.
        /// </summary>
        public Sail_Schdule InitValue()
        {
            return new Sail_Schdule()
            {
                Arrv_VslID = "",            Arrv_VslName = "",          Arrv_VslType = "",       LineNo = "00",
                Shipment_Mode = "",          Voyage_No = "",

                Open_Date = SolvoRio.RA_Define.Default.DateValue,
                ETA_Date = SolvoRio.RA_Define.Default.DateValue,
                ETD_Date = SolvoRio.RA_Define.Default.DateValue,
                Country = "",            Org_Vessel = "",
                JourneySCN = "",            
                Uni_RefNo = "",
                Updated_Date = SolvoRio.RA_Define.Default.DateValue, 
                Rec_GUID = "",          Sail_GUID = "", 

                Calling_Port = "",          //Single Call Port
                Remark = "",
            };
        }
        #endregion
    }

    public struct SCN_Movement
    {
        /// <summary>
        /// Holds one SCN's status, movement and actual arrival and departure. SCNNo is the column
        /// CE_Class.SCN_ArrvDepart filters on when it loads existing rows.
        /// </summary>
        public string SCNNo;

        public string SCN_Status;
        public string Movement;
        public System.DateTime ATA_Date;
        public System.DateTime ATD_Date;
        public string ATA_Time;
        public string ATD_Time;
         
        public SCN_Movement InitValue()
        {
            return new SCN_Movement()
            {
                SCNNo = "",                 
                SCN_Status = "",
                Movement = "",
                ATA_Date = SolvoRio.RA_Define.Default.DateValue,
                ATD_Date = SolvoRio.RA_Define.Default.DateValue,
                ATA_Time = "",              
                ATD_Time = ""   
            };
        }
    }

    public struct ShipCall
    {
        public string AT_Port;
        public string SCN;
        public string SCN_Vessel;

        /// <summary>
        /// The mother and feeder legs each carry their own voyage number and vessel ID.
        /// </summary>
        public string Mother_VoyNo;
        public string Mother_VesseID;

        public string Feeder_VoyNo;
        public string Feeder_VesseID;

        public System.DateTime ETA_Date;
        public string ETA_Time;

        public System.DateTime ETD_Date;
        public string ETD_Time;

        public System.DateTime Close_Date;
        public string Close_Time;

        public System.DateTime L_Update;
        public string By_User;
        
        /// <summary>
        /// Every string starts empty, and all four dates, including L_Update, take
        /// Default.DateValue.
        /// </summary>
        public ShipCall InitValue()
        {
            return new ShipCall()
            {
                AT_Port = "",               SCN = "",                   SCN_Vessel = "",
                Mother_VoyNo = "",          Mother_VesseID = "",        Feeder_VoyNo = "",      Feeder_VesseID = "",       
                ETA_Date = SolvoRio.RA_Define.Default.DateValue,  ETA_Time = "",
                ETD_Date = SolvoRio.RA_Define.Default.DateValue,   ETD_Time = "",
                Close_Date = SolvoRio.RA_Define.Default.DateValue, Close_Time = "",
                L_Update = SolvoRio.RA_Define.Default.DateValue,   By_User = ""
            };
        }
    }
}
