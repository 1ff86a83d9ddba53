using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.Data;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using System.Configuration;
using System.Xml.Xsl;
using System.Xml.XPath;
using OblaLio.Win32;
using System.Linq;

using Trumpf.Licensing;

using LicenseModeManager = Trumpf.Licensing.LicenseModeManager;
using System.Collections.Generic;


namespace OblaLio
{
    // Manages checkout and destruction of license objects
    public partial class License
    {
        #region MetalCam Delegates

        /// <summary>
        /// Loads the native dongle library and binds its exports to delegates. It returns false
        /// only when the library cannot be loaded. The delegates must be bound before any MetalCam
        /// delegate is called.
        /// </summary>
        private bool InitializeMetalCamDelegates()
        {
            #region MetalCam Delegates Init

            // Load the DLL
            MetalCamDLL = UnsafeNativeMethods.LoadLibrary("fikus00.dll");

            // The delegate fields are left unassigned when the load fails, so callers must check
            // the return value before using them.
            if (MetalCamDLL == System.IntPtr.Zero)
            {
                return false;
            }

            // Find the correct address to the native function
            IntPtr pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "AXBRTF2");

            // Each export is looked up under its plain name first and then with a leading
            // underscore, so either export naming style of the library resolves.
            if (pAddressOfFunctionToCall == IntPtr.Zero)
            {
                pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "_AXBRTF2");
            }

            // Cast the function to a delegate
            MetalCamLicenseInit = (MetalCamLicenseInitPtr)Marshal.GetDelegateForFunctionPointer(
                                                            pAddressOfFunctionToCall,
                                                            typeof(MetalCamLicenseInitPtr));

            // The same plain-then-underscore lookup is repeated for each remaining export.
            pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "AXBRTF6");

            if (pAddressOfFunctionToCall == IntPtr.Zero)
            {
                pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "_AXBRTF6");
            }

            MetalCamReadDongle = (MetalCamReadDonglePtr)Marshal.GetDelegateForFunctionPointer(
                                                        pAddressOfFunctionToCall,
                                                        typeof(MetalCamReadDonglePtr));

            pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "AXBRTF5");

            if (pAddressOfFunctionToCall == IntPtr.Zero)
            {
                pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "_AXBRTF5");
            }

            MetalCamIsModule = (MetalCamIsModulePtr)Marshal.GetDelegateForFunctionPointer(
                                                      pAddressOfFunctionToCall,
                                                      typeof(MetalCamIsModulePtr));

            pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "prbtrue");

            if (pAddressOfFunctionToCall == IntPtr.Zero)
            {
                pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "_prbtrue");
            }

            MetalCamVerify = (MetalCamVerifyPtr)Marshal.GetDelegateForFunctionPointer(
                                                pAddressOfFunctionToCall,
                                                typeof(MetalCamVerifyPtr));

            pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "AXBRTF4");

            if (pAddressOfFunctionToCall == IntPtr.Zero)
            {
                pAddressOfFunctionToCall = UnsafeNativeMethods.GetProcAddress(MetalCamDLL, "_AXBRTF4");
            }

            MetalCamProtver = (MetalCamProtverPtr)Marshal.GetDelegateForFunctionPointer(
                                                    pAddressOfFunctionToCall,
                                                    typeof(MetalCamProtverPtr));

            #endregion MetalCam Delegates Init

            // Reaching this point means the library was loaded. Each delegate was built from
            // whichever of its two export names was found.
            return true;
        }

        /// <summary>
        /// Releases the library loaded by InitializeMetalCamDelegates. It does nothing if that load
        /// never succeeded.
        /// </summary>
        private bool UnInitializeMetalCamDelegates()
        {
            #region MetalCam Delegates Destroy

            if (MetalCamDLL != System.IntPtr.Zero)
            {
                UnsafeNativeMethods.FreeLibrary(MetalCamDLL);
            }

            #endregion MetalCam Delegates Destroy

            return true;
        }

        #endregion MetalCam Delegates

        #region SuperPro

        /// <summary>
        /// Levels are tested from highest to lowest, so a key that carries several level features
        /// reports the highest one: 3, then 2, then 1. It returns 0 when none is present.
        /// </summary>
        private int ReadProductLevelFromSuperPro()
        {
            if (Check_SentinelKey2(507, 0) == 1)
            {
                // premium
                return (3);
            }
            else if (Check_SentinelKey2(502, 0) == 1)
            {
                // standard
                return (2);
            }
            else if (Check_SentinelKey2(501, 0) == 1)
            {
                //essential
                return (1);
            }
            else 
            {
                return (0);
            }
        }

        /// <summary>
        /// True only when the key check returns exactly 1. Any other result counts as the feature
        /// being absent.
        /// </summary>
        private bool ReadFeatureFromSuperPro(VallaliaFeatures featureKey)
        {
            return (Check_SentinelKey2((int)featureKey, 0) == 1);
        }

        #endregion SuperPro

        #region CimcoApi

        /// <summary>
        /// ORs all the license-type flags into one mask. An empty array yields 0. For example,
        /// flags 1 and 4 give 5.
        /// </summary>
        private uint Merge(CimcoAPI.LicenseType[] programId)
        {
            return programId.Cast<uint>().Aggregate((uint)0, (uint acc, uint item) => acc | item);
        }

        /// <summary>
        /// The activation id is read as hexadecimal without a prefix, so "1A" gives 26. An empty
        /// string maps to 0. Text that does not parse maps to UInt32.MaxValue, so it never collides
        /// with a parsed value below the maximum.
        /// </summary>
        private UInt32 ParseActivationId(string activationId)
        {
            UInt32 actId;
            // Only string.Empty is mapped to 0 here. A null id falls through to TryParse, which
            // fails, so it yields UInt32.MaxValue.
            if (activationId == string.Empty)
            {
                actId = 0;
            }
            else if (!UInt32.TryParse(activationId, NumberStyles.HexNumber, null, out actId))
            {
                actId = UInt32.MaxValue;
            }
            return actId;
        }

        /// <summary>
        /// The license check is fed the state last stored in the registry. Any exception is logged
        /// and reported as LicenseResult.None instead of propagating.
        /// </summary>
        private CimcoAPI.LicenseResult InitRapidCAMLicense(string licensePath, CimcoAPI.LicenseType[] programType, string serverIp, string activationIdRaw)
        {
            try
            {
                UInt32 resultSize = 0;

                var result = CimcoAPI.licenseCheck(GetStringFromRegistry(@"Software\OblaLio\RapidCAM", "LastState"));
                // The state is written into the shared result buffer, which is then trimmed to the
                // size the call reported, so stale characters beyond it are dropped.
                CimcoAPI.licenseGetState(CimcoAPI.resultString, out resultSize);
                CimcoAPI.resultString.Length = (int)resultSize;

                Trace.WriteLine(result);
                return result;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error in InitRapidCAM: " + e.Message);
                return CimcoAPI.LicenseResult.None;
            }
        }

        #endregion CimcoApi

        #region SMT

        /// <summary>
        /// Locates the licensing tool, loads it and calls its licence method through reflection. On
        /// success the returned handle is kept in SMTLicensehandle so the licence can later be
        /// polled by IsSMTLicenseAlive.
        /// </summary>
        private bool CheckSMTLicense()
        {
            // isSMT is set before any step can fail, so it stays true even when no licence is
            // acquired.
            isSMT = true;
            licensingToolPath = GetLicensingToolPath(SMTDirectory);
            // The quoted path is used only for log messages.
            licensingToolPathWithQuotes = "\"" + licensingToolPath + "\"";

            Assembly licensingToolAssembly = LoadLicensingToolAssembly();
            if (licensingToolAssembly == null)
            {
                return false;
            }

            MethodInfo tryGetOblaLioLicenceMethod = GetTryGetOblaLioLicenceMethod(licensingToolAssembly);
            if (tryGetOblaLioLicenceMethod == null)
            {
                return false;
            }

            if (!InvokeTryGetOblaLioLicenceMethod(tryGetOblaLioLicenceMethod, out SMTLicensehandle))
            {
                Trace.WriteLine("OblaLioIsLicensed returned false");
                return false;
            }

            Trace.WriteLine("SMT Licence acquired.");
            return true;
        }

        /// <summary>
        /// An explicitly configured tool path takes precedence. Otherwise the executable name is
        /// combined with the given directory.
        /// </summary>
        private static string GetLicensingToolPath(string directory)
        {
            if (!string.IsNullOrEmpty(SMTLicenseTool))
            {
                return SMTLicenseTool;
            }
            return Path.Combine(directory, SMTLicenseToolExecutable);
        }

        /// <summary>
        /// Returns null instead of throwing when the assembly cannot be loaded. The exception type
        /// and message are logged.
        /// </summary>
        private Assembly LoadLicensingToolAssembly()
        {
            Trace.WriteLine("Loading " + licensingToolPathWithQuotes);
            try
            {
                return Assembly.LoadFrom(licensingToolPath);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to load " + licensingToolPathWithQuotes + " assembly - " + ex.GetType().FullName + " was thrown:");
                Trace.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Scans the public methods of every type for the licence signature. Exactly one match is
        /// required. Zero or several matches are treated as not found.
        /// </summary>
        private MethodInfo GetTryGetOblaLioLicenceMethod(Assembly licensingToolAssembly)
        {
            MethodInfo[] methods =
                licensingToolAssembly.GetTypes()
                    .SelectMany(t => t.GetMethods())
                    .Where(isOblaLioLicenceMethod)
                    .ToArray();

            if (methods.Length != 1)
            {
                Trace.WriteLine("Unable to find licensing method in assembly");
                return null;
            }

            return methods[0];
        }

        /// <summary>
        /// The matching signature is "bool M(out IDisposable)". The parameter type check has to use
        /// the by-ref form of IDisposable, because out parameters are reported as by-ref types.
        /// </summary>
        private bool isOblaLioLicenceMethod(MethodInfo method)
        {
            ParameterInfo[] parms = method.GetParameters();
            if (method.ReturnType != typeof(bool))
            {
                return false;
            }
            if (parms.Length != 1)
            {
                return false;
            }
            if (!parms[0].IsOut)
            {
                return false;
            }
            if (parms[0].ParameterType != typeof(IDisposable).MakeByRefType())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The method is invoked with a null target, so only a static method can succeed. The out
        /// value is written back into the argument array by reflection, which is why it is read
        /// from inoutParameters[0] afterwards.
        /// </summary>
        private bool InvokeTryGetOblaLioLicenceMethod(MethodInfo tryGetOblaLioLicenceMethod, out IDisposable handle)
        {
            var _this = (object)null; //static method
            object[] paraemters = new object[1] { null };
            var inoutParameters = paraemters;
            object output = tryGetOblaLioLicenceMethod.Invoke(_this, inoutParameters);
            // A licence result is accepted only when the call returns a bool and also hands back a
            // non-null IDisposable. Every other outcome is logged and reported as false with a
            // null handle.
            if (output is bool)
            {
                bool licensed = (bool)output;
                IDisposable disp = inoutParameters[0] as IDisposable;
                if (disp != null)
                {
                    handle = disp;
                    return licensed;
                }
            }

            Trace.WriteLine("Unexpected output from OblaLioIsLicensed in " + licensingToolPathWithQuotes);
            handle = null;
            return false;
        }

        /// <summary>
        /// Reads the single bool property of the held licence handle. Single throws if the handle
        /// type has zero or several bool properties. This assumes CheckSMTLicense has set
        /// SMTLicensehandle.
        /// </summary>
        public bool IsSMTLicenseAlive()
        {
            var hasAliveProperties = SMTLicensehandle.GetType().GetProperties().Where(p => p.PropertyType == typeof(bool));
            var aliveProperty = hasAliveProperties.Single();
            var resultBoxed = aliveProperty.GetValue(SMTLicensehandle);
            if (!(bool)resultBoxed)
            {
                Trace.WriteLine("OblaLio SMT licence lost");
                return false;
            }
            return true;
        }

        #endregion SMT

        #region Discovery

        public int DiscoAccessLevel()
        {
            return discoLevel;
        }

        public bool IsDisco
        {
            get
            {
                return isDisco;
            }
        }

        public int DiscoveryLicenseUserPreferenceChange
        {
            get
            {
                return discoUserPreferenceChange;
            }
            set
            {
                discoUserPreferenceChange = value;
            }
        }

        public bool DiscoveryCommandLineLicense
        {
            get
            {
                return discoCommandLineLicense;
            }
        }

        public bool DiscoveryInitialized
        {
            get
            {
                return discoInitialized;
            }
        }

        /// <summary>
        /// Refines discoLevel from the primary license id. The refinement runs only when a level
        /// above 0 was set already. An unknown or null id leaves the level unchanged.
        /// discoInitialized is set in every case.
        /// </summary>
        private void DetermineDiscoveryLicenseKey()
        {
            // We pulled the license ids.  Let's find what Disco level we have
            Trace.WriteLine("Discovery startup: Initial Disco level: " + discoLevel);
            if (discoLevel > 0)
            {
                string primaryId = melmedexWrapper.GetPrimaryLicenseStr();
                Trace.WriteLine("Discovery startup: License ID pulled:  " + primaryId);

                if (primaryId != null)
                {
                    // Ids are grouped into levels 1, 2 and 3. The comparison is case-sensitive, so
                    // each spelling in use is listed separately.
                    switch (primaryId)
                    {
                        case "disc_ess":
                        case "disco_level1":
                        case "FEAT_DISCO_LEVEL1":
                        case "cfd_preppost":
                        case "elec_solve_level3":
                        case "FEAT_ELEC_SOLVE_LEVEL3":
                        case "preppost":
                        case "melmedex":  // bug in license object
                        case "ema_gui":  // bug in license object
                            discoLevel = 1;
                            break;

                        case "disc_sta":
                        case "disco_level2":
                        case "FEAT_DISCO_LEVEL2":
                            discoLevel = 2;
                            break;

                        case "disc_ult":
                        case "disco_level3":
                        case "FEAT_DISCO_LEVEL3":
                            discoLevel = 3;
                            break;
                    }
                }

                Trace.WriteLine("Discovery startup: Final Disco level: " + discoLevel);
            }

            discoInitialized = true;
        }

        /*-----------------------------------------------------------------------------
            This sets up the context BEFORE checking out

            if not a subscription
            and no sharing context is present
            and not running from Workbench (ie standalone)
            and we have a cfd_preppost license 
            ->  add a sharing context for PrepPost

        -----------------------------------------------------------------------------*/
        private void PreCheckoutSharingContexts()
        {
            // Only add PrepPost sharing context if this is not a subscription.  
            if (!isSubscription && !melmedexWrapper.IsSharingContextPresent() && !StartedFromWorkbench && melmedexCheckoutList.Contains("cfd_preppost"))
            {
                // 4003 is the only product code for which AddSharingContext builds a feature list.
                AddSharingContext(4003);
            }
        }

        /*-----------------------------------------------------------------------------
            This should eliminate the superfluous contexts

            if we have a primary license, remove every sharing context
            that does not correspond to it

            if exactly one sharing context is left, activate it
        -----------------------------------------------------------------------------*/
        private void PostCheckoutSharingContexts()
        {
            // Without a primary license id, no context is removed. Activation then depends only on
            // how many contexts were already present.
            string primaryId = melmedexWrapper.GetPrimaryLicenseStr();
            if (!string.IsNullOrEmpty(primaryId))
            {
                // Remove any SharingContexts that don't correspond to the actual license that has been checked out.
                for (int i = sharingContexts.Count - 1; i >= 0; --i)
                {
                    // The loop runs from the end, so RemoveAt does not shift entries that are
                    // still to be visited.
                    int sharingContext = sharingContexts[i];
                    // A context is kept only when its product code maps to exactly the primary id
                    // string.
                    if (!primaryId.Equals(MelmedexLicenseIDs.Cap2Lic(sharingContext)))
                    {
                        melmedexWrapper.RemoveSharingContext(sharingContext);
                        sharingContexts.RemoveAt(i);
                    }
                }
            }

            // Only activate a sharing context if exactly one is left (more can remain with premium licenses),
            // since ambiguity in Melmedex.Subscription.Api causes Context activation errors or
            // activation of the wrong context.
            if (sharingContexts.Count == 1)
            {
                // Activation copies the context's environment variables into this process.
                ActivateSharingContext(sharingContexts[0]);
            }
        }

        /// <summary>
        /// Sets every name/value pair of the context as a process environment variable. It returns
        /// false when the context yields no pairs.
        /// </summary>
        public bool ActivateSharingContext(int productCode)
        {
            Trace.WriteLine("Activating sharing context: " + productCode);

            Dictionary<string, string> contextEnvVars = GetSharingContextEnvVars(productCode);
            if (contextEnvVars.Count > 0)
            {
                foreach (KeyValuePair<string, string> kv in contextEnvVars)
                {
                    Environment.SetEnvironmentVariable(kv.Key, kv.Value);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Clears a variable only while it still holds the value this context set. Variables
        /// changed since activation are left alone and logged as skipped.
        /// </summary>
        public bool DeactivateSharingContext(int productCode)
        {
            Trace.WriteLine("Deactivating sharing context: " + productCode);

            Dictionary<string, string> contextEnvVars = GetSharingContextEnvVars(productCode);
            if (contextEnvVars.Count > 0)
            {
                foreach (KeyValuePair<string, string> kv in contextEnvVars)
                {
                    if (string.Equals(Environment.GetEnvironmentVariable(kv.Key), kv.Value))
                    {
                        Environment.SetEnvironmentVariable(kv.Key, null);
                        Trace.WriteLine("Env var " + kv.Key + " removed");
                    }
                    else
                    {
                        Trace.WriteLine("Env var " + kv.Key + " skipped");
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /*-----------------------------------------------------------------------------
            This adds a sharing context.  Currently, only PrepPost is handled
        -----------------------------------------------------------------------------*/
        public bool AddSharingContext(int productCode)
        {
            // Currently, only supporting sharing contexts for PrepPost
            List<KeyValuePair<string, int>> features = new List<KeyValuePair<string, int>>();
            if (productCode == 4003)
            {
                // Each feature is requested with a count of 2.
                features.Add(new KeyValuePair<string, int>("cfd_base", 2));
                features.Add(new KeyValuePair<string, int>("cfd_preppost_pro", 2));
                features.Add(new KeyValuePair<string, int>("cfd_preppost", 2));
            }

            bool success = false;
            if (features.Count > 0)
            {
                if (melmedexWrapper.CreateSharingContext(productCode, features))
                {
                    sharingContexts.Add(productCode);
                    success = true;
                }
            }

            return (success);
        }

        /// <summary>
        /// Only contexts recorded by this object are removed. Deactivation runs first, so the
        /// environment variables are cleared even if the wrapper then fails to remove the context.
        /// In that case the context stays in the list.
        /// </summary>
        public bool RemoveSharingContext(int productCode)
        {
            bool success = false;
            if (sharingContexts.Contains(productCode))
            {
                DeactivateSharingContext(productCode);
                if (melmedexWrapper.RemoveSharingContext(productCode))
                {
                    sharingContexts.Remove(productCode);
                    success = true;
                }
            }
            return (success);
        }

        public bool IsSharingContext(int productCode)
        {
            return sharingContexts.Contains(productCode);
        }

        /// <summary>
        /// Splits each "name=value" string at the first '='. For example, "A=B=C" gives name "A"
        /// and value "B=C". Entries with no '=' or with an empty name are skipped. A repeated name
        /// makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> GetSharingContextEnvVars(int productCode)
        {
            Dictionary<string, string> envVars = new Dictionary<string, string>();
            foreach (string nameValuePair in melmedexWrapper.RetrieveSharingContextEnvVars(productCode))
            {
                int delim = nameValuePair.IndexOf('=');
                // delim is at most Length - 1 here, so Substring(delim + 1) returns an empty value
                // for "A=" instead of throwing.
                if (delim > 0 && delim < nameValuePair.Length)
                {
                    string name = nameValuePair.Substring(0, delim);
                    string value = nameValuePair.Substring(delim + 1);
                    envVars.Add(name, value);
                }
            }
            return (envVars);
        }
        #endregion Discovery

        #region Per Client Licensing

        /// <summary>
        ///     Called with reflection at startup
        /// </summary>
        /// <param name="exeDirectory">Location of the OblaLio exe</param>
        /// <param name="isEmbedded">True if a OblaLio.Api dll is using the API</param>
        /// <param name="skipAlgoryxParam">True if the Algoryx Layer tag should be skipped</param>
        /// <remarks>This static function replaces the constructor, so it can initialize the static fields</remarks>
        public static void Initialize(string exeDirectory, bool isEmbedded, bool skipAlgoryxParam = false, bool checkAdditivePrep = false, bool runAsMelmedex = false, bool runAsDisco = false, int licPref1 = 1, int licPref2 = 0, bool discoCommandLine = false)
        {
            // Everything here writes static state, so the values apply to every License instance,
            // including those created before this call.
            License.exeDirectory = exeDirectory;
            runningEmbedded = isEmbedded;
            skipAlgoryx = skipAlgoryxParam;
            assumeMelmedexInstallation = runAsMelmedex;
            isDisco = runAsDisco;
            discoCommandLineLicense = discoCommandLine;
            discoInitialized = false;
            discoUserPreferenceChange = -1;
            // Discovery starts at level 2. DetermineDiscoveryLicenseKey may later refine this
            // level from the primary license id.
            discoLevel = runAsDisco ? 2 : 0;
            isServer = true;
            isSubscription = false;
            // The integer preferences are cast to the enum unchecked. An out-of-range number
            // passes through as an undefined enum value.
            SetDiscoveryLicensePreferences((MelmedexLicensePreference)licPref1, (MelmedexLicensePreference)licPref2);

            takeAdditivePrep = checkAdditivePrep;
        }

        #endregion Per Client Licensing

        #region MELMEDEX Methods

        /// <summary>
        /// Falls back to the directory of the running executable when Initialize was not called.
        /// The fallback is cached in the static field.
        /// </summary>
        private static string ExeDirectory
        {
            get
            {
                if (exeDirectory == null)
                {
                    Trace.WriteLine("License.Initialize not called. Using default location");
                    exeDirectory = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                }
                return exeDirectory;
            }
        }

        /// <summary>
        /// Sets the Melmedex Primary License IDs even when it's not known in the constructor of the license object
        /// Example usage: Primary license ID is available via the OLE Server later after construction
        ///                either from REST API calls to determine active MELMEDEX license
        /// </summary>
        /// <param name="Primary">int for primary melmedex license</param>
        /// <param name="Meshing">int for meshing license, acceptable to be  0</param>
        public void SetMelmedexLicenseIDs(int Primary, int Meshing)
        {
            Trace.WriteLine("Setting primary ID to " + Primary);
            // The chained assignment updates the instance field and the persisted user setting
            // with the same value.
            UserSettings.Default.PrimaryLicenseID = melmedexPrimaryLicenseID = Primary;
            UserSettings.Default.MeshingLicenseID = melmedexMeshLicenseID = Meshing;
        }
        #endregion MELMEDEX Methods

        #region BETA
        // Return path to user settings directory
        public static string GetAppDataFolder()
        {
            // The result is %APPDATA% combined with the executable name without its extension.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath)
            );
        }

        // return path to Melmedex user settings directory; ie, %APPDATA%\MELMEDEX\v211
        public static string GetMelmedexAppDataFolder()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "MELMEDEX",
                "v" + BuildVersion.Instance.MelmedexShortVersionString
                );
        }
        #endregion BETA

        #region FLEX METHODS


        /// <summary> FLEX Primary Error Code

        /// </summary>

        public ErrorTypes PrimaryFlexErrorCode
        {
            get
            {
                return FlexError;
            }
        }


        /// <summary> FLEX Borrow Error Code

        /// </summary>

        public BorrowErrors FlexBorrowErrorCode
        {
            get
            {
                return BorrowError;
            }
        }


        /// <summary> FLEX Borrow Error message

        /// </summary>

        public string FlexBorrowError
        {
            get
            {
                // Only three borrow errors have a message. Every other value, including no error,
                // gives an empty string.
                switch (BorrowError)
                {
                    case BorrowErrors.MinimumBorrowTime:
                        return Properties.Resources.MinimumBorrowTime;
                    case BorrowErrors.NotBorrowed:
                        return "License not borrowed";
                    case BorrowErrors.UnreachableServer:
                        return string.Format(Properties.Resources.BorrowUnreachableServer, flexLicensePath);
                    default:
                        return string.Empty;
                }
            }
        }


        /// <summary> FLEX Latest Error Code

        /// </summary>

        public ErrorTypes LatestFlexErrorCode
        {
            get
            {
                // This queries the wrapper on each read, unlike PrimaryFlexErrorCode, which
                // returns a stored value.
                return flexWrapper.GetLastError();
            }
        }


        /// <summary> Tells the license manager that it should return the borrowed license

        ///  on application close

        /// </summary>

        public bool ReturnPending
        {
            get
            {
                return returnPending;
            }
            set
            {
                returnPending = value;
            }
        }


        /// <summary> Tells the license manager that the borrowed license has been returned

        ///  on application close

        /// </summary>

        public bool BorrowedLicensesReturned
        {
            get
            {
                return borrowedLicensesReturned;
            }
            set
            {
                borrowedLicensesReturned = value;
            }
        }


        /// <summary> Expiration date of the borrowed licenses

        /// </summary>

        public DateTime ReturnedLicensesExpiration
        {
            get
            {
                return returnedLicenseExpiration;
            }
        }


        #endregion FLEX METHODS

        #region Accessors

        #region Trial License Status


        #region Translator Access


        /// <summary> True if any CAD translators are available

        /// </summary>

        public bool Translator1
        {
            get { return translator1; }
        }


        /// <summary> True if Geometry Translators Pack is available

        /// </summary>

        public bool Translator3
        {
            get { return translator3; }
        }


        /// <summary> True if the CATIAv5 Geometry Translators Pack is available

        /// </summary>

        public bool Translator4
        {
            get { return translator4; }
        }

        public bool Translator5
        {
            get { return translator5; }
        }

        public bool Translator6
        {
            get { return translator6; }
        }

        public bool Translator7
        {
            get { return translator7; }
        }

        public bool Translator8
        {
            get { return translator8; }
        }

        public bool Translator9
        {
            get { return translator9; }
        }


        public bool CATIAv5Import
        {
            get { return translator4; }
        }

        public bool CATIAv5Export
        {
            get { return translator4; }
        }

        public bool CATIAv5ImportExport
        {
            get { return translator4; }
        }

        public bool TraceParts
        {
            get { return true; }
        }


        /// <summary> Present License and Traffic if Server is Connectable

        /// </summary>

        public string ConnectServer
        {
            get
            {
                return connectServer;
            }
        }

        public bool Connect
        {
            get
            {
                return connect;
            }
        }

        public bool Cloud
        {
            get
            {
                return cloudActive;
            }
        }

        public bool DataExchange
        {
            get
            {
                return translator1;
            }
        }

        public bool JTOpen
        {
            get { return Translator6; }
        }

        /// <summary>
        ///     Returns true if sheet metal features are available
        /// </summary>
        public bool SheetMetal
        {
            get
            {
                // Sheet metal is off for every listed product variant. SYRIRA is the exception: it
                // gets sheet metal only when syriraSheetMetal is set.
                return !IsViewOnly && !IsOblaVel && !IsGALVONIX && !IsSyreVex && !IsELLEVIA && !IsTorbeFen && !IsWellaria && !IsELMEVIK && !IsRapidCAM && (!IsSYRIRA || syriraSheetMetal);
            }
        }

        public bool eCad
        {
            get
            {
                return Translator8;
            }
        }

        /// <summary> Returns True if this is a Pro license

        /// </summary>

        public bool MelmeDex
        {
            get
            {
                return IsPro;
            }
        }


        #region Data Exchanger


        public bool OldDX
        {
            get { return oldDX; }
        }

        public bool NewDX
        {
            get { return newDX; }
        }


        public bool PDX
        {
            get { return Translator8; }
        }

        #endregion Data Exchanger


        public bool PDF
        {
            get { return translator5; }
        }

        #endregion Translator Access

        /// <summary> True if KeyShot Pro is available

        /// </summary>

        public bool KeyShotPro
        {
            get
            {
                return keyShotPro;
            }
        }


        /// <summary> True if KeyShot HD is available

        /// </summary>

        public bool KeyShotHD
        {
            get
            {
                return keyShotHD;
            }
        }


        /// <summary> True if KeyShot VR is available

        /// </summary>

        public bool KeyShotVR
        {
            get
            {
                return keyShotVR;
            }
        }


        /// <summary> True if KeyShot Animation is available

        /// </summary>

        public bool KeyShotAnimation
        {
            get
            {
                return keyShotAnimation;
            }
        }

        /// <summary> Directory of the KeyShot license

        /// </summary>

        public string KeyshotLicensePath
        {
            get
            {
                return ExeDirectory;
            }
        }

        /// <summary> True if KeyShot Integration is included in this version of OblaLio

        /// </summary>

        public bool IsKeyShotIncluded
        {
            get
            {
                return !IsHome && !IsViewer && !IsTorbeFen && !IsWellaria && !IsELMEVIK && !IsELLEVIA && !IsVallalia && !IsTRUMPF;
            }
        }


        /// <summary> True if KeyShot is installed on the user's computer

        /// </summary>

        public bool IsKeyShotInstalled
        {
            get
            {
                // The null check lets this return false when no KeyShot finder delegate was
                // assigned, instead of throwing.
                return FindKeyShot != null && FindKeyShot();
            }
        }


        /// <summary> True if a FLUENT license is available

        /// </summary>

        public bool IsFluentPresent
        {
            get
            {
                // All three features must be available. The check is non-hard and returns false
                // outside an Melmedex installation.
                return
                    CheckMelmedexLicense("cfd_base", false)
                    && CheckMelmedexLicense("cfd_solve_level1", false)
                    && CheckMelmedexLicense("cfd_solve_level2", false);
            }
        }


        /// <summary> True if a Meshing license is available

        /// </summary>

        public bool IsMeshingLicensePresent
        {
            get
            {
                string primaryId = melmedexWrapper.GetPrimaryLicenseStr();
                // A primary id of "a_oblalio_dirmod" counts as having meshing without a separate
                // check.
                if (!string.IsNullOrEmpty(primaryId) && primaryId.Equals("a_oblalio_dirmod"))
                {
                    return true;
                }

                return CheckMelmedexLicense(MelmedexLicenseIDs.Cap2Lic(UserSettings.Default.MeshingLicenseID), false);
            }
        }


        /// <summary> Takes out a Meshing license

        /// </summary>

        public bool TakeMeshingLicense()
        {
            string primaryId = melmedexWrapper.GetPrimaryLicenseStr();
            // When the primary license maps from code 16146, no separate meshing license is
            // checked out, and the call reports success.
            if (!string.IsNullOrEmpty(primaryId) && primaryId.Equals(MelmedexLicenseIDs.Cap2Lic(16146)))
            {
                return true;
            }

            return CheckoutMelmedexLicense(MelmedexLicenseIDs.Cap2Lic(UserSettings.Default.MeshingLicenseID), 1);
        }


        /// <summary> Releases a Meshing license

        /// </summary>

        public bool ReleaseMeshingLicense()
        {
            string primaryId = melmedexWrapper.GetPrimaryLicenseStr();
            // This mirrors TakeMeshingLicense: nothing is released when the primary covers
            // meshing, so take and release stay paired.
            if (!string.IsNullOrEmpty(primaryId) && primaryId.Equals(MelmedexLicenseIDs.Cap2Lic(16146)))
            {
                return true;
            }

            return ReleaseMelmedexLicense(MelmedexLicenseIDs.Cap2Lic(UserSettings.Default.MeshingLicenseID));
        }


        /// <summary> Checks to see if a license is available

        /// </summary>

        public bool CheckMelmedexLicense(string licenseKey, bool hard)
        {
            if (!IsMelmedexInstallation)
                return false;

            return melmedexWrapper.CheckLicense(licenseKey, hard);
        }


        /// <summary> Checks to see if a license list is available

        /// </summary>

        public List<bool> CheckMelmedexLicenseList(List<string> licenseList)
        {
            // Outside an Melmedex installation this returns an empty list, not one false per key.
            // Callers cannot index the result by the position of the input.
            if (!IsMelmedexInstallation)
                return new List<bool>();

            return melmedexWrapper.CheckLicenseList(licenseList);
        }


        /// <summary> Checkout license

        /// </summary>

        public bool CheckoutMelmedexLicense(string licenseKey, int count = 1)
        {
            if (!IsMelmedexInstallation)
                return false;

            return melmedexWrapper.CheckOutSingle(licenseKey, count, false, true);
        }


        /// <summary> Checkout license list

        /// </summary>

        public string CheckoutMelmedexLicenseList(List<string> licenseKeys)
        {
            if (!IsMelmedexInstallation)
                return string.Empty;

            return melmedexWrapper.CheckOutBulk(licenseKeys, false, false);
        }


        /// <summary> Returns a license

        /// </summary>

        public bool ReleaseMelmedexLicense(string licenseKey)
        {
            if (!IsMelmedexInstallation)
                return false;

            return melmedexWrapper.CheckInLicense(licenseKey);
        }


        #region DSM Upgrade Access


        public bool DsmUpgradePresent
        {
            get
            {
                return dsmUpgradePresent;
            }
        }


        public bool IsSubscription
        {
            get
            {
                return isSubscription;
            }
        }


        #endregion DSM Upgrade Access

        public bool AdditiveMfg
        {
            get { return additiveMfg; }
        }

        public bool GDT
        {
            get
            {
                return gdt;
            }
        }


        #endregion Trial License Status

        #region Catia Exchange
        public bool CatiaExchange
        {
            get
            {
                return translator35;
            }
        }
        #endregion Catia Exchange

        #region KeyShot

        /// <summary> Indicates whether KeyShot DX has been consumed by a KeyShot3D Maya plugin

        /// </summary>

        public bool IsDXLicenseConsumed
        {
            get
            {
                // Without Flex, and unless the product is TRUMPF, "consumed" reports whether the
                // translator is available. Only the Flex or TRUMPF path reads the checked-out
                // flag.
                if (!isFlex && !IsTRUMPF)
                    return DataExchange;
                return isDXLicenseOut;
            }
        }


        /// <summary> Indicates whether KeyShot PDX has been consumed by a KeyShot3D Maya plugin

        /// </summary>

        public bool IsPDXLicenseConsumed
        {
            get
            {
                if (!isFlex && !IsTRUMPF)
                    return PDX;
                return isPDXLicenseOut;
            }
        }


        /// <summary> Indicates whether KeyShot CATIAv5 has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsCatiaLicenseConsumed
        {
            get
            {
                if (!isFlex && !IsTRUMPF)
                    return CATIAv5ImportExport;
                return isCatiaLicenseOut;
            }
        }


        /// <summary> Indicates whether KeyShot JT has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsJTLicenseConsumed
        {
            get
            {
                if (!isFlex && !IsTRUMPF)
                    return JTOpen;
                return isJTLicenseOut;
            }
        }

        /// <summary> Indicates whether KeyShot PDF has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsPDFLicenseConsumed
        {
            get
            {
                if (!isFlex && !IsTRUMPF)
                    return PDF;
                return isPDFLicenseOut;
            }
        }


        /// <summary> Indicates whether KeyShot AdditiveMfg has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsAdditiveMfgLicenseConsumed
        {
            get
            {
                // These add-ons use only the Flex test. Without Flex they report availability, and
                // with Flex they ask the license manager by feature name.
                if (!isFlex)
                    return AdditiveMfg;
                return IsLicenseConsumed("AdditiveMfg");
            }
        }


        /// <summary> Indicates whether KeyShot Pro has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsKeyShotProLicenseConsumed
        {
            get
            {
                if (!isFlex)
                    return KeyShotPro;
                return IsLicenseConsumed("KeyshotPro");
            }
        }


        /// <summary> Indicates whether KeyShot HD has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsKeyShotHDLicenseConsumed
        {
            get
            {
                if (!isFlex)
                    return KeyShotHD;
                return IsLicenseConsumed("KeyshotHD");
            }
        }


        /// <summary> Indicates whether KeyShot Animation has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsKeyShotAnimationLicenseConsumed
        {
            get
            {
                if (!isFlex)
                    return KeyShotAnimation;
                return IsLicenseConsumed("KeyshotAnimation");
            }
        }


        /// <summary> Indicates whether KeyShot VR has been consumed by a KeyShot3d Maya plugin

        /// </summary>

        public bool IsKeyShotVRLicenseConsumed
        {
            get
            {
                if (!isFlex)
                    return KeyShotVR;
                return IsLicenseConsumed("KeyshotVR");
            }
        }


        /// <summary> Indicates whether Algoryx has been consumed by a Maya plugin

        /// </summary>

        public bool IsAlgoryxLicenseConsumed
        {
            get
            {
                if (!isFlex)
                    return Algoryx;
                return IsLicenseConsumed("ALG");
            }
        }

        #endregion KeyShot

        #region RapidSelect Methods

        /// <summary> RapidSelect Activation Code

        /// </summary>

        public string RSActivationCode
        {
            get
            {
                return rSActivationCode;
            }
            set
            {
                rSActivationCode = value;
            }
        }


        /// <summary> RapidSelect User ID

        /// </summary>

        public string RSUserID
        {
            get
            {
                return rSUserID;
            }
            set
            {
                rSUserID = value;
            }
        }


        /// <summary> RapidSelect License ID

        /// </summary>

        public string RSLicenseID
        {
            get
            {
                return rsLicenseID;
            }
            set
            {
                rsLicenseID = value;
            }
        }


        /// <summary> RapidSelect First Name

        /// </summary>

        public string RsUserFirstName
        {
            get
            {
                return rsUserFirstName;
            }
            set
            {
                rsUserFirstName = value;
            }
        }


        /// <summary> RapidSelect Last Name

        /// </summary>

        public string RsUserFamilyName
        {
            get
            {
                return rsUserFamilyName;
            }
            set
            {
                rsUserFamilyName = value;
            }
        }


        /// <summary> RapidSelect Company

        /// </summary>

        public string RsUserCompany
        {
            get
            {
                return rsUserCompany;
            }
            set
            {
                rsUserCompany = value;
            }
        }


        /// <summary> RapidSelect Job Role

        /// </summary>

        public string RsUserJobRole
        {
            get
            {
                return rsUserJobRole;
            }
            set
            {
                rsUserJobRole = value;
            }
        }

        #endregion RapidSelect Methods


        #region Script Running

        public static bool JournalRunning
        {
            get
            {
                return journalRunning;
            }
            set
            {
                journalRunning = value;
            }
        }


        public static bool ScriptRunning
        {
            get
            {
                return scriptRunning;
            }
            set
            {
                scriptRunning = value;
            }
        }

        #endregion Script Running

        #region Explore Version


        /// <summary>

        /// Number of days before license expiration

        /// </summary>

        public int DaysUntilExpiration
        {
            get
            {
                return daysUntilExpiration;
            }
        }


        /// <summary>

        /// Expiration Date for License

        /// </summary>

        public DateTime ExpirationDate
        {
            get
            {
                return expirationDate;
            }
        }


        /// <summary>

        /// User Notification

        /// </summary>

        public bool ExploreVersion
        {
            get
            {
                return LicenseObject.ExploreVersion;
            }
        }


        #endregion Explore Version

        #region Server Individual Feature Uses Access

        /// <summary> List all clients using the primary license

        /// </summary>

        /// <remarks>

        /// point 2 use of the name and client computer used and USERname to list the users of the specific license and the approximate time used

        /// </remarks>

        public List<FlexUser> GetUsersForPrimaryLicense()
        {
            // This queries users of failedFeatureName, the feature recorded as failed, and not
            // primaryFlexFeature.
            return GetUsersForLicense(failedFeatureName);
        }


        /// <summary> List the primary MELMEDEX license IDs

        /// </summary>

        public List<global::OblaLio.MelmedexLicenseID> GetPrimaryMelmedexLicenses()
        {
            return MelmedexPrimaryLicenseIDs;
        }


        #endregion Server Individual Feature Uses Access

        #region Client Single Feature Uses Access


        /// <summary> License is borrowed boolean

        /// </summary>

        public bool IsLicenseBorrowed
        {
            // Outside Flex this is always false. The borrow list is rebuilt on first access and
            // again whenever the borrow has expired.
            get
            {
                if (!isFlex)
                {
                    return false;
                }

                if (!borrowListIntialized || borrowExpirationPassed())
                {
                    // An expired borrow is returned first, and both flags are then set. Because
                    // returnPending is set, the result is false even if the refreshed list still
                    // holds entries.
                    if (borrowExpirationPassed())
                    {
                        ReturnAllBorrowedFeatures();
                        borrowedLicensesReturned = returnPending = true;
                    }
                    UpdateBorrowList();
                    borrowListIntialized = true;
                }
                // True only when something is borrowed and no return is pending.
                return BorrowList.Count > 0 && !returnPending;
            }
        }

        /// <summary>
        /// Only the first borrowed entry is examined, and its end time is stored as
        /// returnedLicenseExpiration as a side effect. An empty list never counts as expired.
        /// </summary>
        private bool borrowExpirationPassed()
        {
            if (BorrowList.Count == 0)
            {
                return false;
            }

            FlexClass.FlexBorrowInfo borrowed = BorrowList[0];
            returnedLicenseExpiration = borrowed.m_End;
            // An end time equal to now already counts as expired.
            if (borrowed.m_End <= DateTime.Now)
            {
                return true;
            }
            return false;

        }

        public List<string> BorrowedLicenseFeatures
        {
            get
            {
                return BorrowedLicenseList;
            }
        }

        #endregion Client Single Feature Uses Access

        #region general license user access

        /// <summary> List all clients using a specific license

        /// </summary>

        /// <remarks>

        /// point 2 use of the name and client computer used and USERname to list the users of the specific license and the approximate time used

        /// </remarks>

        public List<FlexUser> GetUsersForLicense()
        {
            return GetUsersForLicense(primaryFlexFeature);
        }


        /// <summary> List all clients using a specific license

        /// </summary>

        /// <remarks>

        /// point 2 use of the name and client computer used and USERname to list the users of the specific license and the approximate time used

        /// </remarks>

        public List<FlexUser> GetUsersForLicense(string featureName)
        {
            // Returns null, not an empty list, when the wrapper throws. Callers must handle both.
            try
            {
                List<FlexClass.FlexUserInfo> licenseUsers = flexWrapper.GetLicenseUsers(featureName);
                return ConvertUserList(licenseUsers);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error getting Flex user list for feature " + featureName + ": " + e.Message);
                return null;
            }
        }


        /// <summary> List First License's maxusers

        /// </summary>

        public int GetMaxUsersForLicense()
        {
            return flexWrapper.GetMaximumUsers(primaryFlexFeature);
        }


        /// <summary> List License's maxusers for any license

        /// </summary>

        public int GetMaxUsersForLicense(string featureName)
        {
            return flexWrapper.GetMaximumUsers(featureName);
        }


        /// <summary> Convert List from FlexUserInfo structure to FlexUser structure

        /// </summary>

        public List<FlexUser> ConvertUserList(List<FlexClass.FlexUserInfo> FlexUserList)
        {
            // Only the user name and client host are kept from each entry. Their order matches the
            // input.
            List<FlexUser> UserList = new List<FlexUser>();

            foreach (FlexClass.FlexUserInfo FlexUserObj in FlexUserList)
            {
                FlexUser NewFlexUserObj = new FlexUser(FlexUserObj.m_UserName, FlexUserObj.m_Client);
                UserList.Add(NewFlexUserObj);
            }
            return UserList;
        }

        #endregion general license user access

        /// <summary> Open Key Exploration Date

        /// </summary>

        public void ExploreKey(string ExpDate)
        {
            exploreDate = ExpDate;
        }

        public bool IsFlex
        {
            get
            {
                return isFlex;
            }
        }


        /// <summary>
        /// True only for non-Flex licensing that uses the cry files or is LTX.
        /// </summary>
        public bool IsCry
        {
            get
            {
                if (!IsFlex)
                {
                    if (usingCryFiles || IsLTX)
                    {
                        return true;
                    }
                }
                return false;
            }

        }

        #endregion Accessors
    }
}
