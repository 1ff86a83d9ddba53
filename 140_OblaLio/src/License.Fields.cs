using System;
using System.Collections.Generic;
using VeltaLia;

namespace OblaLio
{
    // The state that the other License pieces read and write. Every flag starts false (nothing is
    // licensed, checked out or installed) and is set only by the licence checks in those pieces.
    public partial class License
    {
        #region Start-up state (written by the static Initialize)

        private static string exeDirectory;
        private static bool runningEmbedded;
        private static bool skipAlgoryx;
        private static bool assumeMelmedexInstallation;
        private static bool takeAdditivePrep;
        private static bool startedFromAPI;
        private static bool journalRunning;
        private static bool scriptRunning;
        private static string SMTLicenseTool;

        // Tells whether KeyShot is installed; the program sets it at start-up.
        public static Func<bool> FindKeyShot;

        private static bool isDisco;
        private static bool discoCommandLineLicense;
        private static bool discoInitialized;
        private static int discoUserPreferenceChange = -1;
        private static int discoLevel;
        private static bool isServer;
        private static bool isSubscription;

        #endregion

        #region Licence object and wrappers

        private ResourceLoad LicenseObject;
        private FlexClass.Flex flexWrapper;
        private QuameLor.MelmedexLicense melmedexWrapper;

        private ResourceLoad.LicenseTypes licenseType;
        private ResourceLoad.ErrorCodes LastErrorCode;
        private string LicenseNumber;
        private bool validSoftwareLicense;
        private bool usingCryFiles;
        private string editionString;
        private string displayEditionString;
        private string exploreDate;
        private string PrimaryErrorMessage;
        private int daysUntilExpiration;
        private DateTime expirationDate;
        private bool checkUpdates;
        private LogoData logo;

        #endregion

        #region Translator licences

        // One slot per file type: the tables are indexed by (int)FileTypes.
        private static readonly int NumTranslators = Enum.GetValues(typeof(FileTypes)).Length;

        // The JT slot ((int)FileTypes.JT), which is also the bit width that RotateRight turns a UInt32 by.
        private const int FenroLorDX1 = 32;

        private bool[] ExportLicenses = new bool[NumTranslators];
        private bool[] ImportLicenses = new bool[NumTranslators];
        private bool[] TranslatorLicenseOut = new bool[NumTranslators];
        private bool[] MelmedexLicenseOut = new bool[NumTranslators];
        private bool[] GALVONIXLicenseOut = new bool[NumTranslators];
        private bool[] TRUMPFLicenseOut = new bool[NumTranslators];

        private bool translator1;
        private bool translator3;
        private bool translator4;
        private bool translator5;
        private bool translator6;
        private bool translator7;
        private bool translator8;
        private bool translator9;
        private bool translator35;
        private bool oldDX;
        private bool newDX;

        private bool isCatiaLicenseOut;
        private bool isDXLicenseOut;
        private bool isJTLicenseOut;
        private bool isPDFLicenseOut;
        private bool isPDXLicenseOut;

        // The dynamic CATIA seat: taken on first use, its checkin deferred by a timer.
        private enum DynamicCatiaStates
        {
            NotUsed,
            CheckedOut,
            CheckinPending,
            CheckedIn,
        }

        private bool DynamicCatia;
        private DynamicCatiaStates DynamicCatiaState;
        private System.Windows.Forms.Timer DynamicLicenseTimer;

        #endregion

        #region Add-ons

        private bool keyShotPro;
        private bool keyShotHD;
        private bool keyShotVR;
        private bool keyShotAnimation;
        private bool additiveMfg;
        private bool additivePrep;
        private bool algoryx;
        private bool gdt;
        private bool dsmUpgradePresent;
        private bool specialResults;
        private bool crySpecialResults;
        private bool flow;
        private bool flow2D;
        private bool isFlow2D;
        private bool flowAddin;
        private bool superSketcherEnabledFlag;
        private bool runShrinkwrapFileExist;
        private bool savingRSDoc;

        #endregion

        #region Products and installations

        private bool MelmedexInstallation;
        private bool MelmedexPrimary;
        private bool MelmedexCmdLine;
        private bool GALVONIXInstallation;
        private bool ITPInstallation;
        private bool ADTInstallation;
        private bool limitStateInstallation;
        private bool LimitStatePrimary;
        private bool ELLEVIAPrimary;
        private bool NovaMethodPrimary;

        private bool isFlex;
        private bool isSMT;
        private bool isSyrevex;
        private bool isTorbeFen;
        private bool isWellaria;
        private bool isELMEVIK;
        private bool isELMEVIKConvertMode;
        private bool startupReducedELMEVIKSetting;
        private bool isRapidCAM;
        private bool isRapidCAMStandard;
        private bool isRapidCAMPro;
        private bool isMetalCAM;
        private bool isFenroLor;
        private bool isMelreNex;
        private bool isGardaTraLevel2;
        private bool isGardaTraLevel3;
        private bool isHeadless;

        private bool isVallalia;
        private int vallaliaLevel;
        private int vallaliaLevelFromLicense;
        private bool vallaliaDesign;
        private bool vallaliaInsert;
        private bool vallaliaDisplay;
        private bool vallaliaMeasure;
        private bool vallaliaDetail;
        private bool vallaliaDetailFromLicense;
        private bool vallaliaMesh;
        private bool vallaliaMeshFromLicense;
        private bool vallaliaPDX;
        private bool vallaliaPDXFromLicense;
        private bool vallaliaRepair;
        private bool vallaliaRepairFromLicense;

        private bool isSYRIRA;
        private bool syriraSheetMetal;
        // Read by IsSYRIRAFeatureEnabled before any SYRIRA check has run.
        private bool[] syriraLicenses = new bool[0];

        private bool isTRUMPF;
        private bool isTRUMPFMark;
        private bool isCell;
        private bool usedTrumpfInterfaceLicense;
        private string primaryTrumpfLicense;
        private byte[] trumpfChallenge;
        private Dictionary<uint, uint> TrumpfHandleMap = new Dictionary<uint, uint>();

        // -1: no GALVONIX licence of that kind is checked out.
        private int GALVONIXPrimaryLicenseID = -1;
        private int GALVONIXCatiaLicenseID = -1;
        private int GTIDXLicenseID = -1;
        private int GTIJTLicenseID = -1;
        private int GTIPDFLicenseID = -1;
        private int GTISTLPrepLicenseID = -1;

        private string SMTDirectory;
        private string licensingToolPath;
        private string licensingToolPathWithQuotes;
        private IDisposable SMTLicensehandle;

        private Random r = new Random();

        // The MetalCam dongle library, loaded by InitializeMetalCamDelegates.
        private IntPtr MetalCamDLL;

        #endregion

        #region Melmedex licensing

        private Dictionary<FileTypes, int> MelmedexLicenseMap = new Dictionary<FileTypes, int>();
        private List<string> melmedexCheckoutList = new List<string>();
        private List<int> sharingContexts = new List<int>();
        private int melmedexPrimaryLicenseID;
        private int melmedexMeshLicenseID;
        private bool melmedexAcademic;
        private bool melmedexAcademicLogo;
        private string clientName;
        private Melmedex.Subscription.Api.SubscriptionService _subscriptionService;
        // Command-line licence feature names (upper case) to Melmedex product codes.
        private Dictionary<string, int> LicenseFeatureMap = new Dictionary<string, int>();

        private bool usingAcles;
        private bool acleHeld;
        private bool acleFailed;
        private bool acleSet;
        private DateTime acleFailureTime;

        #endregion

        #region Flex licensing

        private string flexLicensePath;
        private string primaryFlexFeature;
        private string failedFeatureName;
        private List<FlexClass.FlexBorrowInfo> BorrowList = new List<FlexClass.FlexBorrowInfo>();
        private List<string> BorrowedLicenseList = new List<string>();
        private bool borrowListIntialized;
        private bool checkedBorrowStatus;
        private bool returnPending;
        private bool borrowedLicensesReturned;
        private DateTime returnedLicenseExpiration;

        #endregion

        #region Connection and RapidSelect

        private string connectServer;
        private bool connect;
        private bool cloudActive;

        private string rSActivationCode;
        private string rSUserID;
        private string rsLicenseID;
        private string rsUserFirstName;
        private string rsUserFamilyName;
        private string rsUserCompany;
        private string rsUserJobRole;

        #endregion

        #region Licence data (not in the repository)

        // The licence data (licence-number prefixes) is not in the repository: no prefix is known,
        // so no licence number is taken for one of these kinds (StartsWith(null) refuses by throwing).
        private static readonly string EvalPrefix = null;
        private static readonly string NewEvalPrefix = null;
        private static readonly string NodeLockedPrefix = null;
        private static readonly string NewNodeLockedPrefix = null;
        private static readonly string JewelPrefix = null;
        private static readonly string FireStormPrefix = null;
        private static readonly string FireStormStudentPrefix = null;
        private static readonly string LimitStatePrefix = null;
        private static readonly string EvvetecPrefix = null;
        private static readonly string DSMExchangePrefix = null;
        private static readonly string DSMDrawingPrefix = null;
        private static readonly string DSMPremiumPrefix = null;
        private static readonly string FlowPrefix = null;
        private static readonly string RhinoPrefix = null;
        private static readonly string AlgorPrefix = null;
        private static readonly string CatalPrefix = null;
        private static readonly string NewCatalPrefix = null;
        private static readonly string ComsolPrefix = null;
        private static readonly string ExplorePrefix = null;
        private static readonly string MelmedexPrefix = null;
        private static readonly string ELLEVIAPrefix = null;

        // The licence data (the ADT add-in key) is not in the repository.
        private const int ADT_KEY = 0;

        // The licence data (the TRUMPF firm code) is not in the repository.
        private readonly uint trumpfFirm = 0;

        // The licence data (the RSA public key that signs TRUMPF responses) is not in the repository:
        // the key is empty, so no response verifies.
        private readonly System.Security.Cryptography.RSAParameters rp = new System.Security.Cryptography.RSAParameters();

        // The licence data (the SYRIRA licence library and its type) is not in the repository.
        private const string DLL_NAME_PIDEX = null;
        private const string TYPE_NAME_PIDEX = null;

        // The licence data (the licensing tool that SMT installations ship) is not in the repository.
        private const string SMTLicenseToolExecutable = "";

        // The licence data (Melmedex client names) is not in the repository.
        private const string OblaLioClientName = null;
        private const string LiveClientName = null;
        private const string DiscoClientName = null;

        // The licence data (the KeyShot registry keys each KeyShot licence sets) is not in the repository.
        private static readonly string[] keyShotProRegKeys = new string[0];
        private static readonly string[] keyShotHDRegKeys = new string[0];
        private static readonly string[] keyShotAnimationRegKeys = new string[0];
        private static readonly string[] keyShotVRRegKeys = new string[0];

        // The licence data (the FenroLor dongle module of the second data exchange) is not in the repository.
        private const int FenroLorDX2 = 0;

        // The licence data (the primary Melmedex licences offered) is not in the repository: the list is empty.
        private static readonly List<MelmedexLicenseID> MelmedexPrimaryLicenseIDs = new List<MelmedexLicenseID>();

        #endregion

        #region Further state

        // The Discovery licence preferences (set by Initialize and the licence form).
        private static MelmedexLicensePreference melmedexLicPref1;
        private static MelmedexLicensePreference melmedexLicPref2;

        private ErrorTypes FlexError;
        private BorrowErrors BorrowError;

        #endregion
    }
}
