namespace OblaLio
{
    // A primary Melmedex licence the user may choose: its product code and display name.
    public class MelmedexLicenseID
    {
        public int LicenseID;
        public string LicenseName;
    }
}
