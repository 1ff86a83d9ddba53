/*
 * Decides whether the application runs licensed, and under which product and feature set, by going
 * through one of several licensing back ends. Each Init method sets the shared state that the rest
 * of the class reads: validSoftwareLicense or IsValidLicense, licenseType, LicenseNumber,
 * daysUntilExpiration and translator and feature flags. Most success paths end by calling
 * InitializeImportExport. The MELMEDEX path runs in a fixed order: it picks a license mode, builds
 * an ordered checkout list with client name and discovery level, checks out, then takes optional
 * add-on features. The TRUMPF methods share one random challenge and a TrumpfHandleMap that links
 * each product code to its allocated handle, which is how a take is paired with its release.
 */
using Melmedex.Subscription.Api;
using VeltaLia;
using static VeltaLia.ResourceLoad;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using _pidex;
using LicenseModeManager = Trumpf.Licensing.LicenseModeManager;

namespace OblaLio
{
    public partial class License
    {
        /// <summary>
        /// Runs the whole MELMEDEX flow and returns true only when validSoftwareLicense ends up
        /// true. The branch is chosen in priority order: subscription, then server, then runApollo
        /// with CanRunSpecialResults, then a plain checkout. On success it also tries optional
        /// add-on features. On failure it sets licenseType to Unlicensed and PrimaryErrorMessage to
        /// the not-found resource.
        /// </summary>
        private bool InitMelmedexPrimaryLicense(bool runApollo, bool useLicMode, bool useSubscription, bool useServer,
                                             string licenseFeatureFromCommandLine)
        {
            MelmedexInstallation = true;
            melmedexWrapper.Init(isDisco);
            // Discovery always forces runApollo. It turns on the license-mode lookup only when
            // neither server nor subscription was asked for, so an explicit choice from the caller
            // still wins.
            if (isDisco)
            {
                runApollo = true;
                if (!useServer && !useSubscription)
                {
                    useLicMode = true;
                }
            }

            // Must come before ProcessMelmedexLicensePreferences. AssignLicenseMode may set the
            // isSubscription field, and that method reads the field to choose the client name and
            // the checkout features.
            AssignLicenseMode(ref useLicMode, ref useSubscription, ref useServer);
            ProcessMelmedexLicensePreferences(runApollo, licenseFeatureFromCommandLine);

            if (useSubscription)
            {
                Trace.WriteLine("Using subscription for client " + clientName);

                // In read-only mode no subscription dialog and no checkout happen. The license,
                // MelmedexPrimary and specialResults are all simply false.
                if (IsReadOnlyCmdLine(licenseFeatureFromCommandLine))
                {
                    validSoftwareLicense = MelmedexPrimary = specialResults = false;
                }
                else
                {
                    // When activation is needed, the subscription dialog is shown for clientName
                    // and IsLicensed gives a first answer, which sets specialResults under
                    // runApollo. Either way, the checkout after this block overwrites
                    // validSoftwareLicense and MelmedexPrimary.
                    if (NeedToActivateSubscription(clientName))
                    {
                        _subscriptionService.Show(clientName);
                        validSoftwareLicense = MelmedexPrimary = _subscriptionService.IsLicensed(clientName);

                        if (runApollo)
                        {
                            specialResults = validSoftwareLicense;
                        }

                        if (!validSoftwareLicense)
                        {
                            Trace.WriteLine("No subscriptions available.");
                        }
                        else
                        {
                            Trace.WriteLine("Subscription available");
                        }
                    }
                    else
                    {
                        Trace.WriteLine("...already activated");

                        // When the subscription is already active, specialResults follows
                        // runApollo alone and not the later checkout result.
                        specialResults = runApollo;
                    }

                    // The wrapper is switched to subscription mode before MelmedexCheckout. That
                    // checkout's result is the final answer for validSoftwareLicense in both the
                    // activation branch and the already-activated branch.
                    melmedexWrapper.SetLicenseMode("subscription");
                    validSoftwareLicense = MelmedexPrimary = MelmedexCheckout();
                }

                // A failed subscription or server checkout leaves discovery marked as initialized
                // at level 0, in place of the level chosen during preference processing.
                if (!validSoftwareLicense)
                {
                    discoLevel = 0;
                    discoInitialized = true;
                }

                // The subscription and server paths clear MelmedexLicenseMap. The runApollo path
                // and the plain checkout path leave it as it is.
                MelmedexLicenseMap.Clear();
            }
            else if (useServer)
            {
                Trace.WriteLine("Using server, client name is " + clientName);

                validSoftwareLicense = MelmedexPrimary = MelmedexCheckout();
                if (!validSoftwareLicense)
                {
                    discoLevel = 0;
                    discoInitialized = true;
                }

                if (runApollo)
                {
                    specialResults = validSoftwareLicense;
                }

                MelmedexLicenseMap.Clear();
            }
            else if (runApollo && CanRunSpecialResults())
            {
                // This branch ignores the checkout list. It checks and checks out only the
                // Cap2Lic(16167) feature. If CheckLicense fails, validSoftwareLicense,
                // MelmedexPrimary and specialResults keep whatever values they had before this
                // call.
                Trace.WriteLine("RunApollo is true");
                if (melmedexWrapper.CheckLicense(MelmedexLicenseIDs.Cap2Lic(16167), false))
                {
                    // usingAcles is cleared here. When the license is valid, it is set again from
                    // the wrapper further down.
                    usingAcles = false;
                    validSoftwareLicense = specialResults =
                        MelmedexPrimary = melmedexWrapper.CheckOutSingle(MelmedexLicenseIDs.Cap2Lic(16167), 1, true, true);
                    Trace.WriteLine("Got Discovery: " + specialResults);
                }
                else
                {
                    Trace.WriteLine("No Discovery");
                }
            }
            else
            {
                validSoftwareLicense = MelmedexPrimary = MelmedexCheckout();
                Trace.WriteLine("RunApollo is false");
            }

            // This only logs the parent process path and whether it looks like the smoothing
            // launcher. Any exception, for example from a missing parent process, is caught and
            // logged so that license setup goes on.
            if (skipAlgoryx)
            {
                try
                {
                    var parent = ProcessHelper.GetParentProcess().MainModule.FileName;
                    Trace.WriteLine("Parent: " + parent);
                    if (parent.ToLower().Contains("smoothinglauncher.exe"))
                    {
                        Trace.WriteLine("Found SmoothingLauncher");
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Error getting parent: " + ex.Message);
                }
            }

            // Reads the isSubscription field, which AssignLicenseMode may have set, not the
            // useSubscription parameter. Subscription licensing also drops Pdf3DGeometry from
            // MelmedexLicenseMap.
            if (isSubscription)
            {
                LicenseNumber = "MELMEDEX-Subscription";
                MelmedexLicenseMap.Remove(FileTypes.Pdf3DGeometry);
            }
            else
            {
                LicenseNumber = "MELMEDEX-" + MelmedexCustomerNumber;
            }

            // Optional features are tried only after the primary license has succeeded. Each one
            // is first checked with CheckLicense and checked out only if that check passes, so a
            // missing feature leaves its flag unchanged instead of failing the method.
            if (validSoftwareLicense)
            {
                licenseType = LicenseTypes.Government;

                if (isDisco)
                {
                    DetermineDiscoveryLicenseKey();
                }

                additiveMfg = true;

                if (!runningEmbedded && !skipAlgoryx)
                {
                    // The Algoryx feature is tried only outside embedded mode and when skipAlgoryx
                    // is off. It also needs the user setting to include "ALG" or a journal to be
                    // running.
                    if (UserSettings.Default.MelmedexLicenseInclusions.Contains("ALG") || journalRunning)
                    {
                        Trace.WriteLine("Trying Algoryx license");
                        if (melmedexWrapper.CheckLicense(MelmedexLicenseIDs.Cap2Lic(16342), false))
                        {
                            algoryx = melmedexWrapper.CheckOutSingle(MelmedexLicenseIDs.Cap2Lic(16342), 1, false, false);
                        }
                    }
                }

                Trace.WriteLine("Algoryx license is " + algoryx);

                if (takeAdditivePrep || UserSettings.Default.MelmedexLicenseInclusions.Contains("AdditivePrep"))
                {
                    Trace.WriteLine("Trying AdditivePrep license");
                    if (melmedexWrapper.CheckLicense(MelmedexLicenseIDs.Cap2Lic(16274),
                                                  false)) // Need to do this since it's a product, not an additive feature # 3010561
                    {
                        additivePrep = melmedexWrapper.CheckOutSingle(MelmedexLicenseIDs.Cap2Lic(16274), 1, false, false);
                    }
                }

                Trace.WriteLine("Additive Prep license is " + additivePrep);

                translator6 = true;
                translator4 = true;

                // The Pro feature is preferred. The HD feature is checked only when the Pro check
                // fails, so at most one of the two is checked out.
                if (IsKeyShotInstalled)
                {
                    if (melmedexWrapper.CheckLicense(MelmedexLicenseIDs.Cap2Lic(16195), false))
                    {
                        keyShotPro = melmedexWrapper.CheckOutSingle(MelmedexLicenseIDs.Cap2Lic(16195), 1, false, false);
                    }
                    else if (melmedexWrapper.CheckLicense(MelmedexLicenseIDs.Cap2Lic(16194), false))
                    {
                        keyShotHD = melmedexWrapper.CheckOutSingle(MelmedexLicenseIDs.Cap2Lic(16194), 1, false, false);
                    }
                }

                // The academic, logo and ACLE flags come from the wrapper only after a successful
                // checkout. The unlicensed path never queries them.
                melmedexAcademic = melmedexWrapper.IsAcademic();
                melmedexAcademicLogo = melmedexWrapper.HasAcademicLogo();

                CheckMelmedexTranslators();

                // A valid MELMEDEX license always reports 1000 days until expiration.
                daysUntilExpiration = 1000;
                usingAcles = melmedexWrapper.UsingACLE();
                Trace.WriteLine("PELRAVEX: Academic is " + melmedexAcademic + ", logo is " + melmedexAcademicLogo + ", Student is " +
                                MelmedexStudent + ", Teaching is " + MelmedexTeaching + ", Limited is " + MelmedexFunctionalityLimited +
                                ", Discovery is " + specialResults);

                return true;
            }

            licenseType = LicenseTypes.Unlicensed;
            PrimaryErrorMessage = Properties.Resources.LicNotFound;
            return false;
        }

        /// <summary>
        /// For Discovery the command-line argument is ignored, and read-only means both stored
        /// preferences are None. Otherwise the argument must equal "readonly" ignoring case, and a
        /// null or empty argument is never read-only.
        /// </summary>
        private bool IsReadOnlyCmdLine(string licenseFeatureFromCommandLine)
        {
            bool readOnlyCmd = false;
            if (isDisco)
            {
                readOnlyCmd = melmedexLicPref1 == MelmedexLicensePreference.None && melmedexLicPref2 == MelmedexLicensePreference.None;
            }
            else
            {
                readOnlyCmd =
                  !string.IsNullOrEmpty(licenseFeatureFromCommandLine) && licenseFeatureFromCommandLine.ToLower().Equals("readonly");
            }

            return readOnlyCmd;
        }

        /// <summary>
        /// Consults the license-mode manager only when license mode is on and the caller has forced
        /// neither subscription nor server. 'f' selects server and 's' selects subscription. Both
        /// the ref parameters and the isSubscription/isServer fields are updated, and any other
        /// mode character leaves all of them unchanged.
        /// </summary>
        private void AssignLicenseMode(ref bool useLicMode, ref bool useSubscription, ref bool useServer)
        {
            if (useLicMode)
            {
                if (!useSubscription && !useServer)
                {
                    // See if we should use subscription or not
                    LicenseModeManager.ILicenseMode licenseModeManager = new LicenseModeManager.LicenseModeManager();
                    char actualLicenseMode = licenseModeManager.GetLicenseMode();
                    if (actualLicenseMode == 'f')
                    {
                        useSubscription = isSubscription = false;
                        useServer = isServer = true;
                        Trace.WriteLine("License mode: Floating");
                    }
                    else if (actualLicenseMode == 's')
                    {
                        useSubscription = isSubscription = true;
                        useServer = isServer = false;
                        Trace.WriteLine("License mode: Subscription");
                    }
                }
                else
                {
                    Trace.WriteLine("License mode: Bypassed");
                }
            }
            else
            {
                Trace.WriteLine("License mode: Disabled");
            }
        }

        /// <summary>
        /// The preferences are static, so they are shared by every License instance. They only take
        /// effect if set before ProcessMelmedexLicensePreferences runs.
        /// </summary>
        public static void SetDiscoveryLicensePreferences(MelmedexLicensePreference pref1, MelmedexLicensePreference pref2)
        {
            melmedexLicPref1 = pref1;
            melmedexLicPref2 = pref2;
        }

        /// <summary>
        /// Builds melmedexCheckoutList in priority order, earlier entries tried first, and sets
        /// clientName and discoLevel for the chosen product. The list is cleared first so that a
        /// repeated call does not pile up entries. Example: Discovery, not subscription, with
        /// preferences Discovery and CFDPrepPost gives disco_level2, disco_level1, cfd_preppost,
        /// with DiscoClientName and level 2.
        /// </summary>
        private void ProcessMelmedexLicensePreferences(bool runApollo, string licenseFeatureFromCommandLine)
        {
            melmedexCheckoutList.Clear();
            LoadLicenseFeatureMap();

            if (isDisco)
            {
                Trace.WriteLine("Product: Discovery");

                if (isSubscription)
                {
                    melmedexCheckoutList.Add("FEAT_DISCO_LEVEL2");
                    melmedexCheckoutList.Add("FEAT_DISCO_LEVEL1");
                    clientName = LiveClientName;
                    discoLevel = 2;
                }
                else
                {
                    // These are the defaults for Discovery without a subscription. A first
                    // preference of None leaves them in place and adds nothing to the list.
                    clientName = OblaLioClientName;
                    discoLevel = 1;

                    Trace.WriteLine($"License preference 1: {melmedexLicPref1}");

                    switch (melmedexLicPref1)
                    {
                        case MelmedexLicensePreference.Discovery:
                            melmedexCheckoutList.Add("disco_level2");
                            melmedexCheckoutList.Add("disco_level1");
                            clientName = DiscoClientName;
                            discoLevel = 2;
                            break;
                        // DiscoveryModeler adds only the level-1 feature and keeps the default
                        // client name and level 1.
                        case MelmedexLicensePreference.DiscoveryModeler: melmedexCheckoutList.Add("disco_level1"); break;
                    }

                    Trace.WriteLine($"License preference 2: {melmedexLicPref2}");

                    switch (melmedexLicPref2)
                    {
                        case MelmedexLicensePreference.CFDPrepPost: melmedexCheckoutList.Add("cfd_preppost"); break;
                        case MelmedexLicensePreference.Electronics: melmedexCheckoutList.Add("elec_solve_level3"); break;
                        case MelmedexLicensePreference.MechanicalEnterprisePrepPost: melmedexCheckoutList.Add("preppost"); break;
                        case MelmedexLicensePreference.MechanicalEnterprise: melmedexCheckoutList.Add("melmedex"); break;
                        case MelmedexLicensePreference.EMA3D: melmedexCheckoutList.Add("ema_gui"); break;
                        // If the elec_solve_level1 check passes, disco_level1 is queued in its
                        // place. Otherwise elec_solve_level1 itself is queued.
                        case MelmedexLicensePreference.Electronics1:
                            if (melmedexWrapper.CheckLicense("elec_solve_level1", true))
                            {
                                melmedexCheckoutList.Add("disco_level1");
                            }
                            else
                            {
                                melmedexCheckoutList.Add("elec_solve_level1");
                            }

                            break;
                    }
                }
            }
            else
            {
                if (runApollo)
                {
                    Trace.WriteLine("Product: Discovery Live");
                    melmedexCheckoutList.Add("disco_level2");
                    clientName = isSubscription ? LiveClientName : DiscoClientName;
                    discoLevel = 2;
                }
                else
                {
                    Trace.WriteLine("Product: OblaLio");
                    clientName = OblaLioClientName;

                    if (isSubscription)
                    {
                        melmedexCheckoutList.Add("FEAT_DISCO_LEVEL1");
                    }
                    else
                    {
                        // The command-line feature is uppercased for the map lookup but added to
                        // the list lowercased. If the map has the feature with value -1, nothing
                        // is added and the settings-based features below are skipped too, which
                        // leaves the list empty.
                        bool featFoundFromCommand = false;
                        int featFromCommand = -1;
                        if (!string.IsNullOrEmpty(licenseFeatureFromCommandLine))
                        {
                            featFoundFromCommand =
                              LicenseFeatureMap.TryGetValue(licenseFeatureFromCommandLine.ToUpper(), out featFromCommand);
                        }

                        if (featFoundFromCommand)
                        {
                            Trace.WriteLine("OblaLio command line override applied: " + licenseFeatureFromCommandLine + " = " +
                                            featFromCommand);
                            if (featFromCommand != -1)
                            {
                                melmedexCheckoutList.Add(licenseFeatureFromCommandLine.ToLower());
                            }
                        }
                        else
                        {
                            // The environment variable only swaps the order, which decides which
                            // feature is tried first. If it is absent or "0", disco_level1 comes
                            // first; any other value puts a_oblalio_dirmod first.
                            if (UserSettings.Default.CheckOblaLioLicense)
                            {
                                var flip = Environment.GetEnvironmentVariable("ANS_MODELER_FLIP_LICENSE");
                                // This is uncommon, but we want MELMEDEX chaps to be able to flip the expected behavior.  This makes
                                // sure that the environment variable either not present or flipped off.
                                if (string.IsNullOrEmpty(flip) || flip.Equals("0"))
                                {
                                    melmedexCheckoutList.Add("disco_level1");
                                    melmedexCheckoutList.Add("a_oblalio_dirmod");
                                }
                                else
                                {
                                    melmedexCheckoutList.Add("a_oblalio_dirmod");
                                    melmedexCheckoutList.Add("disco_level1");
                                }
                            }

                            // Within DSC, it appears that the user may define their own favorite license. #2746933
                            int primaryLicenseID = UserSettings.Default.PrimaryLicenseID;
                            // A stored ID of -1 means no user-chosen license. Any other ID is
                            // converted with Cap2Lic and added last, so it has the lowest
                            // priority.
                            if (primaryLicenseID != -1)
                            {
                                melmedexCheckoutList.Add(MelmedexLicenseIDs.Cap2Lic(primaryLicenseID));
                            }
                        }
                    }
                }
            }

            Trace.WriteLine("Checkout list:");
            foreach (string license in melmedexCheckoutList)
            {
                Trace.WriteLine(license);
            }
        }

        /// <summary>
        /// Returns false without calling the wrapper when the list is empty. In subscription mode
        /// it tries up to the first three entries one at a time with the last flag false, then
        /// retries the first entry with it true. Example with two entries: entry 0, then entry 1,
        /// then entry 0 again. A single entry gets one call with both flags true.
        /// </summary>
        private bool MelmedexCheckout()
        {
            bool lic = false;
            if (isSubscription)
            {
                int licenses = melmedexCheckoutList.Count;
                if (licenses > 0)
                {
                    if (licenses == 1)
                    {
                        lic = melmedexWrapper.CheckOutSingle(melmedexCheckoutList[0], 1, true, true);
                    }
                    else
                    {
                        lic = melmedexWrapper.CheckOutSingle(melmedexCheckoutList[0], 1, true, false);

                        if (!lic && licenses > 1)
                            lic = melmedexWrapper.CheckOutSingle(melmedexCheckoutList[1], 1, true, false);

                        if (!lic && licenses > 2)
                            lic = melmedexWrapper.CheckOutSingle(melmedexCheckoutList[2], 1, true, false);

                        if (!lic)
                            lic = melmedexWrapper.CheckOutSingle(melmedexCheckoutList[0], 1, true, true);
                    }
                }
            }
            else
            {
                if (melmedexCheckoutList.Count > 0)
                {
                    // Outside subscription mode, the sharing-context hooks wrap the checkout. A
                    // single entry uses CheckOutSingle, and several entries go to CheckOutBulk,
                    // which counts as success when it returns a non-empty string.
                    PreCheckoutSharingContexts();
                    if (melmedexCheckoutList.Count == 1)
                    {
                        lic = melmedexWrapper.CheckOutSingle(melmedexCheckoutList[0], 1, true, true);
                    }
                    else
                    {
                        lic = !(string.IsNullOrEmpty(melmedexWrapper.CheckOutBulk(melmedexCheckoutList, true, true)));
                    }

                    PostCheckoutSharingContexts();
                }
            }

            return lic;
        }

        /// <summary>
        /// Returns true when either TESTBENCH_RUN or ARM_RUN is set to a non-empty value.
        /// </summary>
        public static bool RunningUnderTestbench()
        {
            if (!(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TESTBENCH_RUN")) &&
                  string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ARM_RUN"))))
            {
                Trace.WriteLine("Suite!");
                return true;
            }

            return false;
        }

        /// <summary>
        /// The delegates must load before any other GALVONIX call, and a load failure returns false
        /// without setting an error message. A primary license ID of -1 means failure, and the
        /// error text comes from the last error code as an ANSI string. An STL prep ID of -1 only
        /// turns additiveMfg off and does not fail the license.
        /// </summary>
        private bool InitGALVONIXLicense()
        {
            GALVONIXInstallation = true;
            LicenseNumber = "GALVONIX";

            if (!InitializeGALVONIXDelegates())
            {
                return false;
            }

            GALVONIXLicenseInit();

            GALVONIXPrimaryLicenseID = GALVONIXCheckPrimaryLicense();
            if (GALVONIXPrimaryLicenseID == -1)
            {
                IntPtr ptrStr = GALVONIXGetErrorString(GALVONIXGetLastErrorCode());
                PrimaryErrorMessage = Marshal.PtrToStringAnsi(ptrStr);
                return false;
            }

            GTISTLPrepLicenseID = GALVONIXCheckOutSTLPrep();
            additiveMfg = (GTISTLPrepLicenseID != -1);

            validSoftwareLicense = true;
            daysUntilExpiration = 1000;
            licenseType = LicenseTypes.Government;
            InitializeImportExport();
            return true;
        }

        /// <summary>
        /// CheckSMTLicense alone decides validity. On success every translator flag, newDX and
        /// additiveMfg are turned on together.
        /// </summary>
        private bool InitSMTLicensing()
        {
            validSoftwareLicense = CheckSMTLicense();
            if (!validSoftwareLicense)
            {
                Trace.WriteLine("SMT license failed");
                return false;
            }

            daysUntilExpiration = 1000;
            licenseType = LicenseTypes.Government;
            LicenseNumber = "SMT";
            translator1 = translator4 = translator8 = newDX = additiveMfg = translator6 = true;
            InitializeImportExport();
            return true;
        }

        /// <summary>
        /// Runs a key handshake: k1 is a random value from 0 to 98, handed over through ADTSetKey.
        /// Each later answer counts as valid only if it equals k1 times ADT_KEY. The base
        /// ADTGetADTSC answer gates everything. The add-in answer is only logged, each
        /// data-exchange answer enables its own translator flags, and translator6 is set without
        /// any check.
        /// </summary>
        private bool InitADTLicense()
        {
            if (!InitializeADTDelegates())
            {
                return false;
            }

            int k1 = r.Next(99);
            ADTSetKey(k1);
            int k2 = ADTGetADTSC(ADT_KEY);
            if (isLicenseOK(k1, k2))
            {
                int temp = ADTGetADTAddInLicense(ADT_KEY);
                if (isLicenseOK(k1, temp))
                {
                    Trace.WriteLine("Addon components OK");
                }

                temp = ADTGetDataExchange1(ADT_KEY);
                if (isLicenseOK(k1, temp))
                {
                    translator1 = newDX = true;
                }

                temp = ADTGetDataExchange2(ADT_KEY);
                if (isLicenseOK(k1, temp))
                {
                    translator8 = true;
                }

                temp = ADTGetCatiav5DataExchange(ADT_KEY);
                if (isLicenseOK(k1, temp))
                {
                    translator4 = true;
                }

                temp = ADTGet3dPdfDataExchange(ADT_KEY);
                if (isLicenseOK(k1, temp))
                {
                    translator5 = true;
                }

                translator6 = true;

                temp = ADTGetStlPrep(ADT_KEY);
                if (isLicenseOK(k1, temp))
                {
                    additiveMfg = true;
                }

                validSoftwareLicense = true;
                daysUntilExpiration = 1000;
                licenseType = LicenseTypes.Government;
                InitializeImportExport();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Example: with randKey 7 the answer must be exactly 7 times ADT_KEY.
        /// </summary>
        private bool isLicenseOK(int randKey, int key)
        {
            return randKey * ADT_KEY == key;
        }

        /// <summary>
        /// Passes a random key of 4, 5 or 6 to the dongle read, since Next excludes its upper
        /// bound. A positive reading is reduced by 8 when the key is 4, or by the key itself
        /// otherwise, and must then equal 74167. Example: key 5 and reading 74172 give 74167. The
        /// server verification must also pass. Exceptions are logged and end in the unlicensed
        /// state.
        /// </summary>
        private bool InitFenroLorLicense()
        {
            Random r = new Random();

            LicenseNumber = "FenroLor";

            if (!InitializeFenroLorDelegates())
            {
                return false;
            }

            // The license file path is resolved under ExeDirectory.
            string dir = Path.Combine(ExeDirectory, "jalvorio\\psw\\Fikusw.psw");

            try
            {
                int param = 22;
                FenroLorLicenseInit(dir, "1H0", "JalvorioClaim 2014", (char)param);

                int key = r.Next(4, 7);
                int checkCalcu = FenroLorReadDongle(key);

                if (checkCalcu > 0)
                {
                    if (key == 4)
                    {
                        checkCalcu -= 8;
                    }
                    else
                    {
                        checkCalcu -= key;
                    }

                    if (checkCalcu == 74167 && VerifyFenrolorLicense())
                    {
                        validSoftwareLicense = true;
                        isFenroLor = true;
                        daysUntilExpiration = 1000;
                        licenseType = LicenseTypes.Government;
                        InitializeImportExport();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("MC EX: " + e.Message);
            }

            licenseType = LicenseTypes.Unlicensed;
            PrimaryErrorMessage = Properties.Resources.LicNotFound;
            return false;
        }

        /// <summary>
        /// The second attempt runs only when the first returns false.
        /// </summary>
        public bool VerifyFenrolorLicense()
        {
            // Sometimes it takes the server another try to work right.
            return VerifyFenrolorLicenseInner() || VerifyFenrolorLicenseInner();
        }

        /// <summary>
        /// Rotates the verify result right by one bit, then XORs it with a key built from local
        /// time plus the character codes of 'B', 'a' and 'r', which sum to 277. Example: 5 March at
        /// 14h gives 30000000 + 500000 + 14000 + 277 = 30514277. The XOR result must equal mcParam,
        /// and FenroLorProtver(1) must not return -1.
        /// </summary>
        public bool VerifyFenrolorLicenseInner()
        {
            UInt32 mcParam = 2015;
            UInt32 res = (UInt32)FenroLorVerify(mcParam);
            UInt32 cre = RotateRight(res, 1);

            DateTime now = DateTime.Now;
            UInt32 key = (UInt32)((now.Month * 10000000) + (now.Day * 100000) + (now.Hour * 1000) +
                                  System.Convert.ToUInt32('B') + System.Convert.ToUInt32('a') +
                                  System.Convert.ToUInt32('r'));

            UInt32 ctext = cre ^ key;
            Trace.WriteLine("mcParam is " + mcParam + ", res is " + res + ", key is " + key + ", ctext is " + cre + ", final is " +
                            ctext);
            int ver = FenroLorProtver(1);
            return (ctext == mcParam) && (ver != -1);
        }

        /// <summary>
        /// Shifts value right by count and ORs in the bits shifted left by FenroLorDX1 minus count.
        /// </summary>
        private UInt32 RotateRight(UInt32 value, int count)
        {
            return (value >> count) | (value << (FenroLorDX1 - count));
        }

        /// <summary>
        /// With isTRUMPFInstallation false, no feature is allocated and the method still reports a
        /// valid license. Otherwise a fresh 512-byte random challenge is stored in trumpfChallenge,
        /// and only "boost" or "cell" is accepted as primaryTrumpfLicense. Any exception is logged,
        /// shown in a message box and returns false.
        /// </summary>
        private bool InitTRUMPFLicensing(bool isTRUMPFInstallation)
        {
            try
            {
                Trace.WriteLine("InitTRUMPF");

                isTRUMPF = true;
                LicenseNumber = "TRUMPF";

                Trumpf.Licensing.Base.TcLicenseItem boostItem = new Trumpf.Licensing.Base.TcLicenseItem(trumpfFirm, 15008);
                Trumpf.Licensing.Base.TcLicenseItem boostDemoItem = new Trumpf.Licensing.Base.TcLicenseItem(trumpfFirm, 15000);
                Trumpf.Licensing.Base.TcLicenseItem cellItem = new Trumpf.Licensing.Base.TcLicenseItem(trumpfFirm, 51001);
                Trumpf.Licensing.Base.TcLicenseItem cellDemoItem = new Trumpf.Licensing.Base.TcLicenseItem(trumpfFirm, 51000);

                if (isTRUMPFInstallation)
                {
                    trumpfChallenge = new byte[512];
                    using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    {
                        rng.GetBytes(trumpfChallenge);
                    }

                    if (primaryTrumpfLicense == "boost")
                    {
                        // Only seems to need to return false if the ready condition fails, this ! handles it.
                        if (!TakeTRUMPFFeature(boostItem, boostDemoItem, trumpfChallenge))
                        {
                            Trace.WriteLine("...Boost failed");
                            return false;
                        }
                    }
                    else if (primaryTrumpfLicense == "cell")
                    {
                        if (!TakeTRUMPFFeature(cellItem, cellDemoItem, trumpfChallenge))
                        {
                            Trace.WriteLine("...Cell failed");
                            return false;
                        }

                        // isCell is set only after the cell feature has been taken and verified.
                        isCell = true;
                    }
                    else
                    {
                        Trace.WriteLine("Unsupported Trumpf license type: " + primaryTrumpfLicense);
                        return false;
                    }
                }

                validSoftwareLicense = true;
                daysUntilExpiration = 1000;
                licenseType = LicenseTypes.Government;
                InitializeImportExport();
                Trace.WriteLine("InitTrumpf true for license " + primaryTrumpfLicense);
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("InitTRUMPFLicensing exception: " + ex.Message);
                MessageBox.Show("Error initializing TRUMPF licensing: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Whether a feature is allocated depends on the IsTRUMPFMarkInstallation property, not on
        /// the isTRUMPFInstallation parameter. Headless runs outside ELMEVIK convert mode request
        /// markDemo2Item in place of markItem. isTRUMPF is cleared at the start, and isTRUMPFMark
        /// is set only once everything has succeeded.
        /// </summary>
        private bool InitTRUMPFMarkLicensing(bool isTRUMPFInstallation, bool headless)
        {
            try
            {
                Trace.WriteLine("InitTRUMPFMark");

                isTRUMPF = false;
                LicenseNumber = "TRUMPFMark";

                Trumpf.Licensing.Base.TcLicenseItem markItem = new Trumpf.Licensing.Base.TcLicenseItem(trumpfFirm, 3000001);
                Trumpf.Licensing.Base.TcLicenseItem markDemoItem = new Trumpf.Licensing.Base.TcLicenseItem(trumpfFirm, 3000000);
                Trumpf.Licensing.Base.TcLicenseItem markDemo2Item = new Trumpf.Licensing.Base.TcLicenseItem(trumpfFirm, 3001001);

                if (IsTRUMPFMarkInstallation)
                {
                    trumpfChallenge = new byte[512];
                    using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    {
                        rng.GetBytes(trumpfChallenge);
                    }

                    if (!TakeTRUMPFFeature(headless && !isELMEVIKConvertMode ? markDemo2Item : markItem, markDemoItem, trumpfChallenge))
                    {
                        Trace.WriteLine("...Mark failed");
                        return false;
                    }
                }

                validSoftwareLicense = true;
                daysUntilExpiration = 1000;
                licenseType = LicenseTypes.Government;
                translator1 = translator4 = translator5 = translator8 = true;
                InitializeImportExport();
                isTRUMPFMark = true;
                Trace.WriteLine("InitTrumpfMark true");
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("InitTRUMPFMarkLicensing exception: " + ex.Message);
                MessageBox.Show("Error initializing TRUMPF Mark licensing: " + ex.Message);
                return false;
            }
        }

        // This is not how you're supposed to do the call, but it works for us
        private bool CheckTRUMPFFeature(Trumpf.Licensing.TcLicensing t, Trumpf.Licensing.Base.TcLicenseItem feature, byte[] challenge)
        {
            // A null result from CheckLicense gives false. Otherwise the expected response is
            // computed locally from the same challenge and feature, and it must verify against the
            // response the licensing service returned. Any exception also gives false.
            Trace.WriteLine("Checking TRUMPF feature " + feature);
            try
            {
                Trumpf.Licensing.Base.Results.TcLicensingCheckResult checkResult =
                    Trumpf.Licensing.TcLicensing.CheckLicense(challenge, feature, null, false, string.Empty);

                if (checkResult == null)
                {
                    Trace.WriteLine("No check result");
                    return false;
                }

                // The returned response has to be verified against the expected signed response.
                byte[] response =
                    Trumpf.Licensing.Base.ChallengeResponse.TcResponseProvider.GetLicenseCheckResponse(challenge, feature, true);

                bool retVal = VerifyTRUMPFResponse(response, checkResult.Response);
                Trace.WriteLine("Check result was " + retVal);
                return retVal;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CheckTRUMPFFeature exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Allocates the feature, with demoFeature passed as the second item, and records the
        /// returned handle under the product code, replacing any earlier handle.
        /// ReleaseTRUMPFFeature can then find it. The handle is stored before the response is
        /// verified, so it stays in the map even when verification fails. This method catches no
        /// exceptions; the callers' try blocks handle them.
        /// </summary>
        private bool TakeTRUMPFFeature(Trumpf.Licensing.Base.TcLicenseItem feature, Trumpf.Licensing.Base.TcLicenseItem demoFeature, byte[] challenge)
        {
            Trace.WriteLine("Taking TRUMPF feature " + feature);
            Trumpf.Licensing.Base.Results.TcLicensingAllocateResult allocateResult =
                Trumpf.Licensing.TcLicensing.AllocateLicense(challenge, feature, demoFeature, true, string.Empty);

            if (allocateResult == null)
            {
                Trace.WriteLine("No take result");
                return false;
            }

            uint receivedHandle = allocateResult.HandleId;
            uint existingHandle;
            if (TrumpfHandleMap.TryGetValue(feature.ProductCode, out existingHandle))
            {
                TrumpfHandleMap.Remove(feature.ProductCode);
            }

            TrumpfHandleMap[feature.ProductCode] = receivedHandle;

            byte[] response =
                Trumpf.Licensing.Base.ChallengeResponse.TcResponseProvider.GetLicenseCheckResponse(challenge, feature, true);

            bool retVal = VerifyTRUMPFResponse(response, allocateResult.Response);

            Trace.WriteLine("Take result was " + retVal + ", product " + feature.ProductCode + ", handle " + receivedHandle);
            return retVal;
        }

        /// <summary>
        /// Returns true whether or not a handle was found. Only an exception gives false. A
        /// released product code is removed from the map, so a second release only logs that no
        /// entry exists.
        /// </summary>
        private bool ReleaseTRUMPFFeature(Trumpf.Licensing.Base.TcLicenseItem feature)
        {
            Trace.WriteLine("Releasing TRUMPF feature " + feature);
            try
            {
                uint handleId;
                if (TrumpfHandleMap.TryGetValue(feature.ProductCode, out handleId))
                {
                    Trumpf.Licensing.Base.Results.TcLicensingReleaseResult releaseResult =
                        Trumpf.Licensing.TcLicensing.ReleaseLicense(handleId);

                    Trace.WriteLine("Release is " + releaseResult + ", product " + feature.ProductCode + ", handle " + handleId);
                    TrumpfHandleMap.Remove(feature.ProductCode);
                }
                else
                {
                    Trace.WriteLine("Couldn't find entry for product code " + feature.ProductCode);
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("ReleaseTRUMPFFeature exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses the RSA parameters in rp with SHA-256. The locally computed response is verified as
        /// the signed data, and the response returned by the licensing call is treated as the
        /// signature over it.
        /// </summary>
        private bool VerifyTRUMPFResponse(byte[] signedResponse, byte[] response)
        {
            RSACryptoServiceProvider rsaObj = new RSACryptoServiceProvider();
            rsaObj.ImportParameters(rp);

            return rsaObj.VerifyData(signedResponse, SHA256.Create(), response);
        }

        /// <summary>
        /// Loads the DLL_NAME_PIDEX assembly at run time and creates TYPE_NAME_PIDEX from it. A
        /// non-empty SYRIRA_SILENT variable selects the silent feature query. An empty feature
        /// array returns false. Any exception, including a failed load, is logged and falls through
        /// to the success path. The remaining days are the whole part of TimeRemaining's total
        /// days.
        /// </summary>
        private bool InitSYRIRALicensing()
        {
            Trace.WriteLine("InitSYRIRA");

            isSYRIRA = true;
            LicenseNumber = "SYRIRA";

            // Load up licensing dynamically.
            try
            {
                _PIDEXLicenseUtils pidexUtils =
                    (_PIDEXLicenseUtils)Activator.CreateInstance(Assembly.LoadFrom(DLL_NAME_PIDEX).GetModule(DLL_NAME_PIDEX).GetType(TYPE_NAME_PIDEX));

                Trace.WriteLine(pidexUtils.DllDescription());

                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SYRIRA_SILENT")))
                {
                    syriraLicenses = pidexUtils.EnabledFeaturesSilent();
                }
                else
                {
                    syriraLicenses = pidexUtils.EnabledFeatures();
                }

                if (syriraLicenses.Length == 0)
                {
                    Trace.WriteLine("No SYRIRA licenses.");
                    return false;
                }

                for (int i = 0; i < syriraLicenses.Length; i++)
                {
                    string state = (syriraLicenses[i] ? "ON" : "off");
                    Trace.WriteLine("SYRIRA feature" + i + " is " + state);
                }

                daysUntilExpiration = (int)pidexUtils.TimeRemaining().TotalDays;
                Trace.WriteLine("Days until expiration: " + daysUntilExpiration);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SYRIRA error: " + ex.Message);
                // Do not fail here necessarily
            }

            validSoftwareLicense = true;
            licenseType = LicenseTypes.Government;
            InitializeImportExport();
            return true;
        }

        /// <summary>
        /// Viewer mode counts as a valid software license while its type stays Unlicensed, with a
        /// fixed 1000 days.
        /// </summary>
        private bool InitViewerLicense()
        {
            licenseType = LicenseTypes.Unlicensed;
            validSoftwareLicense = true;
            InitializeImportExport();
            daysUntilExpiration = 1000;
            return true;
        }

        /// <summary>
        /// Sets the IsValidLicense property, not the validSoftwareLicense field that the other
        /// paths set.
        /// </summary>
        private bool InitELMEVIKLicense()
        {
            isELMEVIK = true;
            licenseType = LicenseTypes.Government;
            IsValidLicense = true;
            daysUntilExpiration = 1000;
            InitializeImportExport();
            return true;
        }

        /// <summary>
        /// Unlike the other success paths, this one leaves daysUntilExpiration unchanged.
        /// </summary>
        private bool InitLimitStateLicense()
        {
            licenseType = LicenseTypes.Government;
            IsValidLicense = true;
            InitializeImportExport();
            return true;
        }
    }
}
