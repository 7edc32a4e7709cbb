namespace SolvoRio.IXNEDEX_Common
{
    public class RA_LicensInfo
    {
        /// <summary>
        /// The table that holds the licence profile.
        /// </summary>
        public const string License_Profile = "RA_License";
    }
}
