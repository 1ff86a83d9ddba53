using System;
using System.Diagnostics;
using VeltaLia;

namespace OblaLio
{
    // The licence members that the program's start-up, title bar and windows call. Each answers from
    // the licence state held here; where a check rests on licence data that is not in the repository
    // it refuses.
    public partial class License
    {
        // Where the product's own resource files are searched first.
        // The product configuration (a resource file search path) is not in the repository: none is set.
        public static string ResourceFileSearchPath { get; private set; }

        /// <summary>
        /// The FLEX licence file (or server) the licence was taken from.
        /// </summary>
        public string LicenseFile
        {
            get { return flexLicensePath; }
        }

        public bool IsFord
        {
            get { return flexWrapper.IsFord(); }
        }

        public bool IsFenveren
        {
            get { return flexWrapper.IsFenveren(); }
        }

        public bool SavingRSDoc
        {
            get { return savingRSDoc; }
            set { savingRSDoc = value; }
        }

        // The GardaTra level shown in the title: 3, 2 or the base level 1.
        public int GardaTraLevel
        {
            get { return IsGardaTraLevel3 ? 3 : IsGardaTraLevel2 ? 2 : 1; }
        }

        // Why the last GardaTra (TorbeFen) licence check failed.
        public string GardaTraLicenseError
        {
            get { return PrimaryErrorMessage; }
        }

        /// <summary>
        /// The TorbeFen licence from the registration the RS registration tool stored.
        /// The licence data that validates a registration is not in the repository: no registration
        /// is valid.
        /// </summary>
        public bool SetTorbeFenState(int level, bool test)
        {
            isTorbeFen = false;
            validSoftwareLicense = false;
            licenseType = ResourceLoad.LicenseTypes.Unlicensed;
            PrimaryErrorMessage = Properties.Resources.LicNotFound;
            return false;
        }

        /// <summary>
        /// The Wellaria licence of the given kind (the licence itself or one of its translators).
        /// The code names no library for the Wellaria licence: there is none.
        /// </summary>
        public bool CheckWellariaLicense(string option)
        {
            Trace.WriteLine("No Wellaria licence library: " + option);
            PrimaryErrorMessage = Properties.Resources.LicNotFound;
            return false;
        }

        /// <summary>
        /// Records the Wellaria licence and its translators as CheckWellariaLicense found them.
        /// </summary>
        public void SetWellariaState(bool valid, bool dx1, bool dx2, bool jt, bool catia)
        {
            isWellaria = validSoftwareLicense = valid;
            translator1 = newDX = dx1;
            translator8 = dx2;
            translator6 = jt;
            translator4 = catia;
            InitializeImportExport();
        }

        /// <summary>
        /// Records the Flow licence and its translators as the Flow licence check found them.
        /// </summary>
        public void SetFlowState(bool valid, bool dx1, bool dx2, bool jt, bool catia, bool pdf, bool connect, bool has2D)
        {
            flow = validSoftwareLicense = valid;
            translator1 = newDX = dx1;
            translator8 = dx2;
            translator6 = jt;
            translator4 = catia;
            translator5 = pdf;
            this.connect = connect;
            flow2D = has2D;
            InitializeImportExport();
        }

        public void UnsetSpecialResults()
        {
            specialResults = crySpecialResults = false;
        }

        /// <summary>
        /// The Vallalia licence: the product level the SuperPro key holds, with the feature flags
        /// given on the command line.
        /// </summary>
        public bool CheckVallaliaLicense(string vallaliaLicenseFlags)
        {
            if (!string.IsNullOrEmpty(vallaliaLicenseFlags))
            {
                ParseVallaliaLicenseFlags(vallaliaLicenseFlags);
            }
            vallaliaLevelFromLicense = ReadProductLevelFromSuperPro();
            isVallalia = validSoftwareLicense = vallaliaLevelFromLicense > 0;
            if (!validSoftwareLicense)
            {
                licenseType = ResourceLoad.LicenseTypes.Unlicensed;
                PrimaryErrorMessage = Properties.Resources.LicNotFound;
            }
            InitializeImportExport();
            return validSoftwareLicense;
        }

        public void ShutDownFlex()
        {
            flexWrapper.DeInit();
        }

        /// <summary>
        /// After a Windows upgrade the serial number licence is reset, so that it is activated again.
        /// </summary>
        public static void RunReset81()
        {
            Instance.ResetSerialNumber();
            DeleteRegistryValue(@"Software\OblaLio\SerialSet", "Set");
        }

        // Melmedex primary licences offered to the user, by name.
        public int GetFeatureID(string licenseName)
        {
            MelmedexLicenseID licenseID = MelmedexPrimaryLicenseIDs.Find(id => id.LicenseName == licenseName);
            return licenseID == null ? -1 : licenseID.LicenseID;
        }

        public string GetFeatureName(int licenseID)
        {
            MelmedexLicenseID id = MelmedexPrimaryLicenseIDs.Find(l => l.LicenseID == licenseID);
            return id == null ? string.Empty : id.LicenseName;
        }

        // Melmedex licence name -> the Discovery licence preference it gives.
        // The licence data (which licence gives which preference) is not in the repository: the table is empty.
        private static readonly System.Collections.Generic.Dictionary<string, MelmedexLicensePreference> LicenseCapabilities =
            new System.Collections.Generic.Dictionary<string, MelmedexLicensePreference>();

        public int GetCapabilityEnum(string licenseName)
        {
            MelmedexLicensePreference preference;
            if (licenseName == null || !LicenseCapabilities.TryGetValue(licenseName, out preference))
            {
                preference = MelmedexLicensePreference.None;
            }
            return (int)preference;
        }
    }
}
