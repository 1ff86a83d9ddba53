using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Melmedex.Apip.Client;
using Unity;
using Unity.Injection;
using Microsoft.Win32;
using OblaLio.Core;
using OblaLio.IoC;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Win32;

namespace OblaLio
{
    static class Program
    {
        #region Flow Licensing

        /// <summary>
        /// Contains license definitions to check if a Flow license is
        /// valid.
        /// </summary>
        private class FlowLicenseIDs
        {
            // All of the available translators;
            public const string DX1 = "DX1";
            public const string DX2 = "DX2";
            public const string JT = "JT";
            public const string CONNECT = "SC_CONNECT";
            public const string CATIA = "CATIA_V5";
            public const string PDF = "THREE_D_PDF";
            public const string TEST_DX1 = "TEST_DX1";
            public const string TEST_DX2 = "TEST_DX2";
            public const string TEST_JT = "TEST_JT";
            public const string TEST_CONNECT = "TEST_SC_CONNECT";
            public const string TEST_CATIA = "TEST_CATIA_V5";
            public const string TEST_PDF = "TEST_THREE_D_PDF";
            public const string Internal = "XPERT_INTERNAL";
            public const string Premium2 = "XPERT_PREMIUM2";
            public const string Trial = "XPERT_TRIAL";
            public const string Base = "XPERT_BASE";
            public const string Base2D = "FPRO_BASE";
            public const string Internal2D = "FPRO_INTERNAL";
            public const string Trial2D = "FPRO_TRIAL";
        }

        #endregion

        private static int originalDefaultLicenseID;
        private static bool retryingLicense;
        private static bool saveLicenseDefault;

        private static bool melmedexLicenseFormCancelled;

        private static string logFile = string.Empty;

        /// <summary>
        /// The file used to for the current session
        /// </summary>
        public static string LogFile => logFile;

        private static string latestLogFile = string.Empty;

        /// <summary>
        /// The file used for the latest session prior to this one
        /// </summary>
        public static string LatestLogFile => latestLogFile;

        #region Private fields

        public static bool notifiedOtherOblaLio = false;

        public static bool isSelrozo = false;

        public static bool listenerSet = false;
        public static bool isOver = false;

        public static DateTime startTime;

        private static readonly StaticStreamResourceManager resourceManager = StaticStreamResourceManager.Instance;

        private const string BadEVA = "<BAD_EVA_LICENSE_ID>";

        #endregion

        #region Public Properties

        /// <summary>
        /// Determines whether the license is valid.
        /// </summary>
        /// <value><c>true</c> if the license is valid; otherwise, <c>false</c>.</value>
        public static bool LicenseIsValid
        {
            get
            {

                // No need to show the license screen when
                // one of these command line fields is set.
                bool registrationOnly = CommandLine.Instance.JournalExitWhenDone || CommandLine.Instance.GenerateGoldXML;

                originalDefaultLicenseID = UserSettings.Default.PrimaryLicenseID;

                if (License.Instance.IsFlowInstallation)
                {
                    // From 24 on, we can still launch into a read-only session when there are no licenses available.
                    for (int i = 0; i < 2; i++)
                    {
                        try
                        {
                            if (CheckFlowLicense())
                            {
                                return true;
                            }
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine("Outer Flow license error: " + e.Message);
                        }

                        try
                        {
                            LaunchFlowRegistration();
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine("Outer Flow registration error: " + e.Message);
                        }
                    }

                    bool tried = false;
                    if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ALLOW_FLOW_PRESET")))
                    {
                        tried = CheckLicense();
                        if (tried)
                        {
                            if (License.Instance.IsFlow)
                            {
                                // A preset licence that reports Flow enables every translator but
                                // leaves the 2D flag false.
                                License.Instance.SetFlowState(true, true, true, true, true, true, true, false);
                                return true;
                            }
                        }
                    }
                    if (!tried)
                    {
                        // When the preset path was not tried, the "Launched" marker is cleared so
                        // registration is offered again on the next start; the session still
                        // continues, in read-only mode, since this branch returns true.
                        License.DeleteRegistryValue("Software\\OblaLio\\FlowRegistration", "Launched");
                    }

                    return true;
                }

                if (License.Instance.IsRapidCAMInstallation)
                {
                    return CheckRapidCAMLicense();
                }

                // With an invalid licence the user is asked Yes/No; Yes reruns the registration
                // tool (retrying forces it even when a licence is stored), and No aborts start-up.
                if (License.ShouldRunTorbeFen((CommandLine.Instance.TestDSM > 0)))
                {
                    var retrying = false;
                    while (!CheckTorbefenLicense(retrying))
                    {
                        var msgText = String.Format(Resources.DsmRegistrationError, License.Instance.GardaTraLicenseError);
                        var result = UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, msgText, MessageBoxButtons.YesNo);
                        if (result == DialogResult.No)
                        {
                            return false;
                        }

                        retrying = true;
                    }
                    return true;
                }

                if (License.Instance.IsWellariaInstallation)
                {
                    var WellariaOption = CommandLine.Instance.WellariaLicenseOptions;
                    bool haveValidLicense = License.Instance.CheckWellariaLicense(WellariaOption);
                    Trace.WriteLine("Wellaria result is " + haveValidLicense);
                    if (haveValidLicense)
                    {
                        var haveDX1License = false;
                        var haveDX2License = false;
                        var haveJTLicense = false;
                        var haveCatiaLicense = false;
                        haveDX1License = License.Instance.CheckWellariaLicense("DX1");
                        haveDX2License = License.Instance.CheckWellariaLicense("DX2");
                        haveJTLicense = License.Instance.CheckWellariaLicense("JTOpen");
                        haveCatiaLicense = License.Instance.CheckWellariaLicense("Catia");
                        License.Instance.SetWellariaState(haveValidLicense, haveDX1License, haveDX2License, haveJTLicense, haveCatiaLicense);
                    }
                    else
                    {
                        //check for notification via command line
                        SignalReady();
                    }
                    return haveValidLicense;
                }

                // This loop only ends through break, return or continue-after-dialog; every
                // failure path either returns, breaks, or shows a form that changes the licence
                // before the next check.
                while (true)
                {
                    bool valid;

                    if (License.Instance.IsVallaliaInstallation)
                    {
                        Trace.WriteLine("Vallalia");
                        valid = License.Instance.CheckVallaliaLicense(CommandLine.Instance.VallaliaLicense);
                        Trace.WriteLine("Vallalia check returned " + valid);
                    }
                    else
                    {
                        valid = CheckLicense();
                    }

                    // If license is invalid and the commandline option is set for headless then exit with invalid license
                    if (valid == false && (CommandLine.Instance.Headless == true))
                    {
                        return false;
                    }

                    // A licence chosen in the dialog is only kept as the default when the user
                    // asked to save it; otherwise the default read at the top of this getter is
                    // restored.
                    if (!License.Instance.IsDisco && retryingLicense && !saveLicenseDefault)
                    {
                        // Disco deals with this case in its dialog function/controls.
                        UserSettings.Default.PrimaryLicenseID = originalDefaultLicenseID;
                    }
                    if (!valid && License.Instance.IsDisco && !License.Instance.IsSubscription
                        && !License.Instance.DiscoveryCommandLineLicense)
                    {
                        using (var clf = new ChangeMelmedexLicenseForm( true ))
                        {
                            if (clf.HasLicenseChoices)
                            {
                                clf.TopMost = true;
                                clf.ShowDialog();

                                // A featureID of -1 means no licence was picked in the form, which
                                // is treated the same as cancelling.
                                if (clf.wasCancelled || clf.featureID == -1)
                                {
                                    return false;
                                }
                                retryingLicense = true;
                                continue;
                            }
                        }
                    }
                    else if (License.Instance.IsDisco)
                    {
                        retryingLicense = false;
                    }

                    // Disco always leaves the loop here; its own dialog above handles retries.
                    if (valid || registrationOnly || License.Instance.IsDisco)
                    {
                        break;
                    }

                    if (License.Instance.IsTRUMPF || License.Instance.IsWellaria)
                    {
                        return false;
                    }
                    else if (License.Instance.IsGALVONIXInstallation)
                    {
                        using (var glff = new GALVONIXLicenseFailedForm())
                        {
                            glff.SetErrorText(License.Instance.ErrorMessage);
                            glff.ShowDialog();
                        }
                        break;
                    }
                    else if (!IncubatorOptions.NewLicenseButton)
                    {
                        UIMessageBox.Show(License.Instance.ErrorMessage,
                            MessageBoxIcon.Error);
                        break;
                    }
                    else if (License.Instance.IsMetalCamInstallation)
                        return false;
                    else
                    {
                        var checkFeature = CommandLine.Instance.LicenseFeature;
                        if (!string.IsNullOrEmpty(checkFeature) && checkFeature.Equals("readonly"))
                        {
                            return true;
                        }

                        bool isDiscovery = License.Instance.IsMelmedexInstallation && !License.Instance.IsSubscription &&
                                             string.IsNullOrEmpty(checkFeature);
                        if (isDiscovery)
                        {
                            using (var clf = new ChangeMelmedexLicenseForm(false))
                            {
                                if (clf.HasLicenseChoices)
                                {
                                    clf.TopMost = true;
                                    clf.ShowDialog();

                                    melmedexLicenseFormCancelled = clf.wasCancelled;
                                    retryingLicense = true;
                                    saveLicenseDefault = clf.saveNewDefaultLicense;
                                }
                                else
                                {
                                    melmedexLicenseFormCancelled = true;
                                }
                            }
                        }

                        if (!isDiscovery || melmedexLicenseFormCancelled)
                        {
                            using (var clf = new ChangeLicenseForm())
                            {
                                clf.SetPrompt(License.Instance.ErrorMessage);
                                clf.TopMost = true;

                                clf.ShowDialog();
                                if (clf.Exit)
                                {
                                    return false;
                                }

                                if (!clf.NewLicense)
                                {
                                    break;
                                }

                                // ResetLicense.exe is expected in the working directory, and
                                // start-up waits for it to finish before the loop checks the
                                // licence again.
                                ProcessStartInfo psi = new ProcessStartInfo("ResetLicense.exe");
                                Process.Start(psi).WaitForExit();
                            }
                        }
                    }
                }

                if (!ApplicationHelper.Instance.IsDisco &&
                    !CommandLine.Instance.RunApolloBuildAsOblaLio &&
                    License.Instance.IsSpecialResultsInstallation &&
                    License.Instance.SpecialResults)
                {
                    CommandLine.Instance.EnableSpecialResultsFull();
                }
                else
                {
                    License.Instance.UnsetSpecialResults();
                }

                if (!License.Instance.IsTorbeFen)
                {
                    License.Instance.RSActivationCode = "000000";
                    License.Instance.RSUserID = "000000";
                }
                // Disco with access level 0 aborts start-up unless the user has just chosen a
                // licence in the dialog during this check.
                if (License.Instance.IsDisco && License.Instance.DiscoAccessLevel() == 0 && !retryingLicense)
                {
                    // Stop startup if discovery wants to exit
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Checks the license.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid license; otherwise, <c>false</c>.</returns>
        private static bool CheckLicense()
        {
            // ExploreKey is always called with this fixed argument before the licence check.
            License.Instance.ExploreKey("88,88,8888");

            string licenseFile = CommandLine.Instance.LicenseFile;
            bool valid = License.Instance.CheckAllLicenses(licenseFile, CommandLine.Instance.ClearBorrow,
                CommandLine.Instance.VallaliaLicense, CommandLine.Instance.ForceOffLineAct, CommandLine.Instance.RunApollo,
                CommandLine.Instance.UseLicenseMode, CommandLine.Instance.UseSubscriptionLicensing,
                CommandLine.Instance.ServerLicensing, CommandLine.Instance.LicenseFeature,
                CommandLine.Instance.Headless, CommandLine.Instance.LicenseTool,
                CommandLine.Instance.ValdanoLicense, CommandLine.Instance.ELMEVIKConverterMode);

            Trace.WriteLine(valid ? "License check Passed" : "License check Failed");
            if (valid && License.Instance.IsFirestormStudent)
            {
                valid = CheckFirestormLicense();
            }
            return valid;
        }

        /// <summary>
        /// The first run stores the current time under Config\Path2, and later runs fail the
        /// licence once more than 365 days have passed since then. A stored value that cannot be
        /// turned back into a date falls through and is overwritten with the current time, which
        /// restarts the 365-day period.
        /// </summary>
        private static bool CheckFirestormLicense()
        {
            if (RegistryHelper.TryGetValue(@"Software\OblaLio\Config", "Path2", out long curInLong))
            {
                try
                {
                    // FromBinary reverses the DateTime.Now.ToBinary() value written below, so
                    // local time is compared with local time.
                    DateTime curIn = System.DateTime.FromBinary(curInLong);
                    DateTime finDat = curIn.AddDays(365.0);
                    DateTime now = System.DateTime.Now;

                    if (now.CompareTo(finDat) > 0)
                    {
                        Trace.WriteLine("JDI license has expired");
                        License.Instance.IsValidLicense = false;
                        License.Instance.ErrorMessage = Resources.LicenseExpired;
                        return false;
                    }
                    return true;
                }
                catch (Exception e) 
                {
                    Trace.WriteLine("Error getting date-time from registry value Software\\OblaLio\\Config: " + e.Message);
                }
            }
            string regKey = "Software\\OblaLio\\Config";
            string valueName = "Path2";
            RegistryHelper.SetValue(regKey, valueName, DateTime.Now.ToBinary());
            return true;
        }

        /// <summary>
        /// A RapidCAM installation runs on a RapidCAM licence only: the licence check runs as for any installation
        /// and must then have found a RapidCAM licence.
        /// </summary>
        private static bool CheckRapidCAMLicense()
        {
            bool valid = CheckLicense() && License.Instance.IsRapidCAM;
            Trace.WriteLine("RapidCAM license check returned " + valid);
            return valid;
        }

        #region Flow Licensing

        /// <summary>
        /// Set the translators that are available.
        /// </summary>
        /// <returns><c>true</c> if flow is licensed; otherwise, <c>false</c>.</returns>
        private static bool CheckFlowLicense()
        {
            bool dx1In = false;
            bool dx2In = false;
            bool jtIn = false;
            bool cnIn = false;
            bool catIn = false;
            bool pdfIn = false;
            bool internalIn = false;
            bool trialIn = false;
            bool baseIn = false;
            bool internal2dIn = false;
            bool trial2dIn = false;
            bool base2dIn = false;
            bool has2dIn = false;

            bool oblaLioIn = false;

            Flow.Register.OblaLioLicenser licenser = new Flow.Register.OblaLioLicenser();
            try
            {
                IEnumerable<string> installedLicenses = licenser.GetInstalledLicenses();

                foreach (string license in installedLicenses)
                {
                    Trace.WriteLine("Flow feature " + license);
                    if (license == FlowLicenseIDs.Internal)
                    {
                        internalIn = true;
                    }
                    else if (license == FlowLicenseIDs.Base)
                    {
                        baseIn = true;
                    }
                    else if (license == FlowLicenseIDs.Trial)
                    {
                        trialIn = true;
                    }
                    else if (license == FlowLicenseIDs.Internal2D)
                    {
                        internal2dIn = true;
                    }
                    else if (license == FlowLicenseIDs.Base2D)
                    {
                        base2dIn = true;
                    }
                    else if (license == FlowLicenseIDs.Trial2D)
                    {
                        trial2dIn = true;
                    }

                    // has2dIn stays true once any 2D edition licence has been seen, so the order
                    // of the licence list makes no difference.
                    if (base2dIn || internal2dIn || trial2dIn)
                    {
                        has2dIn = true;
                    }
                    if (license == FlowLicenseIDs.DX1 || license == FlowLicenseIDs.TEST_DX1)
                    {
                        dx1In = true;
                    }
                    else if (license == FlowLicenseIDs.DX2 || license == FlowLicenseIDs.TEST_DX2)
                    {
                        dx2In = true;
                    }
                    else if (license == FlowLicenseIDs.CATIA || license == FlowLicenseIDs.TEST_CATIA)
                    {
                        catIn = true;
                    }
                    else if (license == FlowLicenseIDs.JT || license == FlowLicenseIDs.TEST_JT)
                    {
                        jtIn = true;
                    }
                    else if (license == FlowLicenseIDs.PDF || license == FlowLicenseIDs.TEST_PDF)
                    {
                        pdfIn = true;
                    }
                    else if (license == FlowLicenseIDs.CONNECT || license == FlowLicenseIDs.TEST_CONNECT)
                    {
                        cnIn = true;
                    }
                }

                // Internal licences switch on the DX1, DX2 and CATIA translators without needing
                // those translator licences; JT, PDF and Connect still need their own.
                if (internalIn || internal2dIn)
                {
                    Trace.WriteLine("Internal: Setting translators true");
                    dx1In = dx2In = catIn = true;
                }
                if (internalIn || baseIn || trialIn || base2dIn || trial2dIn || internal2dIn)
                {
                    oblaLioIn = true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Flow license error: " + e.Message);
                // Any failure to read licences reports no Flow licence, but SetFlowState below
                // still runs with whatever translator flags were set before the error.
                oblaLioIn = false;
            }

            License.Instance.SetFlowState(
                oblaLioIn,
                dx1In,
                dx2In,
                jtIn,
                catIn,
                pdfIn,
                cnIn,
                has2dIn);

            return oblaLioIn;
        }

        private static void LaunchFlowRegistration()
        {
            try
            {
                if (!HaveRunFlowRegistration())
                {
                    License.SaveStringToRegistry("Software\\OblaLio\\FlowRegistration", "Launched", "1");
                    Flow.Licensing.Interfaces.ILicenser licenser = new Flow.Register.Licenser();
                    licenser.LaunchRegistration();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Flow registration error: " + e.Message);
            }
        }

        private static bool HaveRunFlowRegistration()
        {
            if (!string.IsNullOrEmpty(License.GetStringFromRegistry("Software\\OblaLio\\FlowRegistration", "Launched")))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region TorbeFen

        private static bool CheckTorbefenLicense(bool retrying = false)
        {
            bool haveValidLicense;
            try
            {
                var regKey = "Software\\OblaLio\\RS";

                var folder  = ApplicationHelper.Instance.ExeDirectory ?? string.Empty;

                var psi = new ProcessStartInfo
                {
                    FileName = Path.Combine(folder, "IxdaNo.exe")
                };
                // WebView2 inside the registration tool takes its user data folder from this
                // variable, and the child process inherits it, so it uses the application's
                // roaming AppData folder.
                Environment.SetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER", OblaLioAppDataDirectory());

                // The registration tool runs only when no licence is stored, or when the user is
                // retrying after a failure; it writes the RS values that are read back below.
                if (string.IsNullOrEmpty(License.GetStringFromRegistry(regKey, "License")) || retrying)
                {
                    var p = Process.Start(psi);
                    p.WaitForExit();
                    Trace.WriteLine("RSReg exit code is " + p.ExitCode);
                }

                License.Instance.RSActivationCode = License.GetStringFromRegistry(regKey, "RSActivationID");
                License.Instance.RSUserID = License.GetStringFromRegistry(regKey, "RSUserID");
                License.Instance.RSLicenseID = License.GetStringFromRegistry(regKey, "License");
                License.Instance.RsUserFirstName = License.GetStringFromRegistry(regKey, "RegisteredFirstName");
                License.Instance.RsUserFamilyName = License.GetStringFromRegistry(regKey, "RegisteredLastName");
                License.Instance.RsUserCompany = License.GetStringFromRegistry(regKey, "RegisteredCompany");
                License.Instance.RsUserJobRole = License.GetStringFromRegistry(regKey, "RegisteredJobTitle");
                haveValidLicense = License.Instance.SetTorbeFenState(0, (CommandLine.Instance.TestDSM > 1));
            }
            catch (Exception e)
            {
                MessageBox.Show(Resources.DsmRegistrationError);
                Trace.WriteLine("TorbeFen license error: " + e.Message);
                haveValidLicense = false;
            }

            return haveValidLicense;
        }

        private static class SrPrerequisiteChecker
        {
            [DllImport("kernel32.dll")]
            public static extern IntPtr LoadLibrary(string dllToLoad);

            [DllImport("kernel32.dll")]
            public static extern bool FreeLibrary(IntPtr hModule);

            /// <summary>
            /// The check passes when nvcuda.dll can be loaded; the library is freed again at once
            /// because only its presence matters here.
            /// </summary>
            public static bool DoCheck()
            {
                var libPtr = LoadLibrary("nvcuda.dll");
                if (libPtr == IntPtr.Zero)
                {
                    return false;
                }
                FreeLibrary(libPtr);
                return true;
            }
        }

        #endregion TorbeFen

        #region Main method

        /// <summary>
        /// The main entry point for the application
        /// </summary>
        [STAThread]
        private static void Main()
        {
            AddIns.ApiAssemblies.Register();
            try
            {
                bool launchSplashEarly = false;

                startTime = DateTime.Now;
                TraceStartup("Starting");
                IUnityContainer rootContainer = ContainerRepository.RootContainer;

                // This is the top-level form. For Discovery, the actual form to reparent
                // and so will be specified later (via CommandLine.ViewEmbedding).
                // The dummy MainForm constructor registers the window with the Application class.
                rootContainer.RegisterType<IHostContainer, MainFormHostContainer>(
                    new InjectionConstructor(EmbeddingType.DiscoveryAdditive, false));

                // From CoreExtension, sets up command-line and license information.
                Bootstrapper bootstrapper = new Bootstrapper();
                bootstrapper.Run(rootContainer);

                // Handle command line outputs
                if (CommandLine.Instance.CheckForUsage())
                {
                    return;
                }

                if (CommandLine.Instance.AEDT)
                {
                    try
                    {
                        Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("Error setting directory: " + e.Message);
                    }
                }

                // Default to exiting on completion for this executable.
                JournalSettings.JournalExitWhenDone = CommandLine.Instance.JournalExitWhenDone;

                //
                // Tell running OblaLio if requested. The new one is not started.
                //
                if (CommandLine.Instance.UseRunningOblaLio)
                {
                    notifiedOtherOblaLio = NotifyRunningOblaLio();
                    if (notifiedOtherOblaLio)
                    {
                        return;
                    }
                }

                // This must run before the level-1 assemblies load; the comment inside explains
                // that a later check can crash the CLR.
                if (CommandLine.Instance.DiscoveryCheckCuda && License.Instance.IsSpecialResultsInstallation)
                {
                    // This check must be done before loading the level-1 assemblies (also program,
                    // target library), because leaving that to later can lead to a CLR crash.
                    if (!SrPrerequisiteChecker.DoCheck())
                    {
                        UIMessageBox.Show(Properties.Resources.GraphicsDeviceError_IncompatibleDevice);
                        Trace.WriteLine("Discovery prerequisite check failed");
                        return;
                    }
                }

                if (!HaveCheckedForJitBug())
                {
                    // With arguments 0,1,2,3 and a struct built from (4,5), a correct call chain
                    // returns the struct's C field, which must equal 9; any other value means the
                    // struct argument was passed wrongly between Level1Call and Level2Call.
                    if (Level1Call(0, 1, 2, 3, new JitBugTestStruct(4, 5)) != 9)
                    {
                        MessageBox.Show(Resources.JitBug);
                    }
                    else if (IsBaseNet460())
                    {
                        MessageBox.Show(Resources.JitBug);
                    }
                    // The marker is written whether or not a message was shown, so the probe and
                    // any prompt run at most once per user.
                    License.SaveStringToRegistry("Software\\OblaLio\\JITCheck", "Displayed", "1");
                }

                MainForm.SetIncubatorOptions();

                BuildVersion.Instance.Initialize(InitializeFileVersion());

                TraceStartup("Before splash 1");

                // It's important that the license type is reset if we start with a specified
                // license file name since we may get an invalid result when we test the
                // license and then license software fallback situations would not be tested.
                // This also prevents showing the height lock small splash form.
                if (!string.IsNullOrEmpty(CommandLine.Instance.LicenseFile))
                {
                    License.SaveStringToRegistry("Software\\OblaLio\\LastLicense", "Type", string.Empty);
                }

                // Determine whether we are expected to show a cached splash form.
                if (ShouldShowCachedSplash())
                {
                    launchSplashEarly = true;
                    if (License.GetStringFromRegistry("Software\\OblaLio\\Splash", "Show") == bool.TrueString)
                    {
                        ShowSplash(false);
                    }
                }

                Thread.CurrentThread.Name = "MainGuiThread";
                ThreadHelper.IsMainThread = true;

                // Add our global unhandled exception handler
                AppDomain.CurrentDomain.UnhandledException += DomainUnhandledExceptionHandler;

                // Add the event handler for handling UI thread exceptions
                System.Windows.Forms.Application.ThreadException += Application_ThreadException;

                TraceStartup("ThreadException");

                Initialize();
                TraceStartup("Post initialize");

                // Need to do this so the datagridviewtextboxcells respect the font size
                try
                {
                    // This has to run before any window is created; if one already exists it
                    // throws, which is logged and otherwise ignored.
                    System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                }
                catch (System.InvalidOperationException e)
                {
                    Trace.WriteLine("SetCompatibleTextRenderingDefault exception, probably a previously created window: " + e.Message);
                }

                try
                {
                    SetupListeners();
                }
                catch (Exception)
                {
                    // If given an invalid path for settings file, these will be non-null and let the user know.
                    if (!CommandLine.Instance.Headless && Properties.SettingsAPIHelper.SettingErrorMessage != null)
                    {
                        MessageBox.Show(Properties.SettingsAPIHelper.SettingErrorMessage);
                    }

                    throw;
                }

                // If given an invalid path for settings file, these will be non-null and let the user know.
                if (!CommandLine.Instance.Headless && Properties.SettingsAPIHelper.SettingErrorMessage != null)
                {
                    MessageBox.Show(Properties.SettingsAPIHelper.SettingErrorMessage);
                }

                TraceStartup("Before license");

                // This is for when a user unzips the install bits to another directory
                // There are cases where we need to set this since there is no installer to
                // publish this info to the registry.
                License.Initialize(@ApplicationHelper.Instance.ExeDirectory,
                    false,
                    !CommandLine.Instance.TakeAlgoryx,
                    CommandLine.Instance.TakeAdditivePrep);

                if (CommandLine.Instance.ShowBetaOptions)
                {
                    UserSettings.Default.BetaOptions = true;
                }

                License.FindKeyShot = KeyShot.FindKeyShot;

                if (CommandLine.Instance.JournalExitWhenDone)
                {
                    License.JournalRunning = true;
                }

                // LicenseIsValid is a getter with side effects: it may show dialogs, start
                // external tools and write to the registry, so it is read only once here.
                if (LicenseIsValid)
                {
                    TraceStartup("After license");

                    if (!launchSplashEarly)
                    {
                        ShowSplash(true);
                    }
                    TraceStartup("After splash");
                    RunApplication();
                    Application.SaveConfigFile();
                }
                else
                {
                    // We are exiting because of license failure
                    Session.ExitCode = ReplayOutcome.LicenseError;
                }
                FlushLogs();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        public static Version InitializeFileVersion()
        {
            Version fileVersion = new Version();
            try
            {
                object[] iFileVersionName = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                // If the attribute is missing or unparsable, the exception is swallowed and 0.0 is
                // returned.
                AssemblyFileVersionAttribute cFileVersionName = (AssemblyFileVersionAttribute)iFileVersionName[0];
                fileVersion = new Version(cFileVersionName.Version);
            }
            catch (Exception)
            {}

            return fileVersion;
        }

        /// <summary>
        /// Loads the MKL library needed for view embedding. This library would be implicitly loaded when loading OpenGLctx.dll
        /// However, for security purposes OpenGLCtx.dll has been built with no dependency on libiomp5md.dll anymore
        /// Simply loading this library before loading OpenGLCtx.dll would make sure that it is available when loading OpenGLCtx
        /// This works, because calling LoadLibrary with a library that is already loaded in process space will not load the library again but return a
        /// reference to it to the calling code. Hence OpenGLCtx.dll can successfully load the library by name while the library is already loaded in the process.
        /// </summary>
        internal static void LoadMKLForViewEmbedding()
        {
            try
            {
                UnsafeNativeMethods.LoadLibrary(Path.Combine(ApplicationHelper.Instance.ExeDirectory, "libiomp5md.dll"));
            }
            catch (Exception e)
            {
                Trace.WriteLine("MKL Error: " + e.Message);
            }
        }

        /// <summary>
        /// Determine if the local .NET 4.6 installation is the base version (no servicing update)
        /// </summary>
        /// <returns>True if this is base .NET 4.6</returns>
        static private bool IsBaseNet460()
        {
            try
            {
                // This is a read-only query; it doesn't require admin permissions /per Microsoft (as of .NET 4.6 at least)
                var netVersion = License.GetStringFromRegistry(Registry.LocalMachine, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", "Version");
                // Any version that does not start with "4.6", or a missing value, counts as not
                // base 4.6.
                if (string.IsNullOrEmpty(netVersion) || netVersion.StartsWith("4.6") == false )
                {
                    // -4 or -3 would be too - the important distinction is that it shouldn't be "4.6"
                    return false;  
                }
                // The final dotted part of the version is compared with 1055; for example
                // "4.6.01055" gives 1055 and counts as base 4.6, and "4.6.01590" gives 1590 and
                // does not.
                var servicingRel = Convert.ToInt32(netVersion.Substring(netVersion.LastIndexOf('.') + 1) );
                Trace.WriteLine("Net version is " + netVersion + ", " + servicingRel);
                return servicingRel <= 1055;  // See https://msdn.microsoft.com/library/dn892919.aspx - "Track your Windows .NET 4.6" > .NET Framework 4.6
            }
            catch
            {
                // It's fine; just don't show the message.
                return false;
            }
        }

        /// <summary>
        /// Call chain used to test for JIT bug.
        /// </summary>
        /// <param name="regParam1"></param>
        /// <param name="regParam2"></param>
        /// <param name="regParam3"></param>
        /// <param name="regParam4"></param>
        /// <param name="stackParam1"></param>
        /// <returns></returns>
        static int Level1Call(
            // Use 4 node* to consume the EDX/ECX registers
            int regParam1, int regParam2, int regParam3, int regParam4,
            // The struct should then go on the stack rather than registers
            JitBugTestStruct stackParam1)
        {
            // Make sure we have a call (and avoid any possibility that this
            // call/branch gets optimized out).
            Console.Write("Let's ");
            Console.Write("Discourage ");
            Console.Write("Inlining ");
            Console.Write("Of ");
            Console.Write("Caller ");
            Console.Write("Into ");
            Console.WriteLine("Main.");
            return Level2Call(stackParam1, regParam1, regParam2, regParam3, regParam4);
        }

        /// <summary>
        /// This is the call that triggers the JIT bug. This method should be straight-forward: either normal or with very few instructions.
        /// </summary>
        /// <param name="regParam1"></param>
        /// <param name="regParam2"></param>
        /// <param name="regParam3"></param>
        /// <param name="regParam4"></param>
        /// <param name="stackParam1"></param>
        /// <returns></returns>
        static int Level2Call(JitBugTestStruct regParam1, int regParam2, int regParam3, int regParam4, int stackParam1)
        {
            Console.WriteLine("Printing Outputs: {0} {1} {2} {3} {4}", regParam1.C, regParam2, regParam3, regParam4, stackParam1);
            return regParam1.C;
        }

        /// <summary>
        /// Determines whether a cached splash form (hence loaded earlier in the code) should be shown.
        /// </summary>
        /// <returns>True/False</returns>
        private static bool ShouldShowCachedSplash()
        {
            // Disco Melmedex Wrench bug 340685 (and related)
            if (License.ShouldRunMelmedex( string.Empty ))
            {
                return true;
            }

            // We are asked not to display it for licensed editions other than disco (handled above) e.g. resellers
            if (License.IsOEMInstallation)
            {
                return false;
            }

            // Beta Release build
            if (IncubatorOptions.SpecialResultsTab)
            {
                return false;
            }

            // Apollo special case - we don't want the splash.
            if (CommandLine.Instance.RunApollo)
            {
                return false;
            }

            var lasttype = License.GetStringFromRegistry("Software\\OblaLio\\LastLicense", "Type");
            if (string.IsNullOrEmpty(lasttype) )
            {
                return false;
            }

            // This thing seems to oscillate a fair amount...
            if (lasttype == "Unlicensed")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether have checked for jit bug.
        /// </summary>
        /// <returns>Return true if we want to bypass the JIT bug test (and not show the prompt)</returns>
        private static bool HaveCheckedForJitBug()
        {
            // Bypass the test (and user prompt) either with /TRACEJOURNAL (during QA testing) or if we have already tested and alerted user
            // In /TRACEJOURNAL, we don't want the user prompt but we DO want to skip the JIT bug test to avoid an unexpected
            // (and unnecessary) CLR crash. Just leave it to QA technicians to test the registry or Knowledge Base by hand.
            if (Session.Current.IsJournalRunning || CommandLine.Instance.JournalExitWhenDone ||
                !string.IsNullOrEmpty(License.GetStringFromRegistry("Software\\OblaLio\\JITCheck", "Displayed")))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Notifies the running oblalio.
        /// </summary>
        /// <returns></returns>
        private static bool NotifyRunningOblaLio()
        {
            bool sent = false;

            string filename;
            // The open-file name wins over the journal file; if both are empty nothing is sent and
            // this returns false, so the new instance starts.
            if (!string.IsNullOrEmpty(filename = CommandLine.Instance.OpenFileName) ||
                !string.IsNullOrEmpty(filename = CommandLine.Instance.JournalFile))
            {
                Trace.WriteLine("Sending filename " + filename);
                Process[] oblaLioInstances = Process.GetProcessesByName("OblaLio");
                // The list includes this process, so more than one entry means another copy with
                // the same process name is running; if no other instance has a visible main
                // window, sent stays false and startup continues normally.
                if (oblaLioInstances.Length > 1)
                {
                    int currentprocessId = Process.GetCurrentProcess().Id;
                    foreach (Process instance in oblaLioInstances)
                    {
                        if (instance.Id == currentprocessId)
                        {
                            continue;
                        }

                        // Find visible window
                        IntPtr hwnd = instance.MainWindowHandle;
                        // Instances without a visible main window (still starting, or headless)
                        // are skipped; every visible one receives the file, so two open windows
                        // both get it.
                        if (UnsafeNativeMethods.IsWindowVisible(hwnd))
                        {
                            // Send string to other OblaLio instance
                            sent = true;
                            // The byte count below uses filename.Length, which equals the ANSI
                            // byte count only when each character maps to one byte; the copy
                            // carries no terminating null, so the receiver must honour cbData
                            // rather than scan for a terminator.
                            IntPtr stringPtr = Marshal.StringToHGlobalAnsi(filename);
                            UnsafeNativeMethods.COPYDATASTRUCT data = new UnsafeNativeMethods.COPYDATASTRUCT();
                            data.dwData = IntPtr.Zero;
                            data.cbData = filename.Length;
                            data.lpData = stringPtr;
                            UnsafeNativeMethods.SendMessage(hwnd, UnsafeNativeMethods.WM_COPYDATA, IntPtr.Zero, ref data);
                            // The buffer is freed right after SendMessage because SendMessage
                            // blocks until the receiving window has processed WM_COPYDATA, so the
                            // receiver must copy the data before returning.
                            Marshal.FreeHGlobal(stringPtr);
                        }
                    }
                }
            }

            return sent;
        }

        /// <summary>
        /// Initialize the application
        /// </summary>
        private static void Initialize()
        {
            ProcessDefaultUserSettings();
        }

        /// <summary>
        /// If the application looks valid show the splash screen.
        /// </summary>
        /// <param name="checkSettings">if set to <c>true</c> [check settings].</param>
        private static void ShowSplash(bool checkSettings)
        {
            // Only the late call checks the user's splash setting; the early cached path in Main
            // skips this check.
            if (checkSettings && (UserSettings.Default.ShowSplash == false))
            {
                return;
            }

            // From series-24 onwards, no SplashForm (only EmbeddedSplashShell) whether journaling or command-line specified.
            if (string.IsNullOrEmpty(CommandLine.Instance.JournalFile) && CommandLine.Instance.ShowSplash && !License.IsTRUMPFInstallation)
            {
                SplashForm.Start();
                License.SaveStringToRegistry("Software\\OblaLio\\Splash", "Show", bool.TrueString);
            }
        }

        /// <summary>
        /// Runs the application.
        /// </summary>
        private static void RunApplication()
        {
            MainForm form = Application.Instance.ApplicationForm;
            // && binds tighter than ||, so this returns when there is no form, or when the file
            // was handed to another running instance.
            if (form == null || CommandLine.Instance.UseRunningOblaLio && notifiedOtherOblaLio)
            {
                return;
            }

            // Generate a guid to send to both start and stop pings - we just need uniqueness
            Guid guid = Guid.NewGuid();
            // The same GUID ties the start and stop pings for one session together.
            PingDiscoveryServer(guid.ToString(), false);
            System.Windows.Forms.Application.Run(form);

            form.SaveDiscoveryEdition();
            form.DisableFadeAnimationsAfterClose();

            License.Instance.ShutDownFlex();
            PingDiscoveryServer(guid.ToString(), true);

            // Tear down the worker thread used by XamlAnimation
            // Only do it at the end - stay alive all through the main loop
            Animator.DisposeWorker();
        }

        private static void PingDiscoveryServer(string SessionGuid, bool closing) 
        {
            // Pings are sent only for PELRAVEXDiscovery licences, and only when ENABLE_DISCOVERY_PING
            // is set.
            if (!(License.Instance.PELRAVEXDiscovery))
            {
                return;
            }
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ENABLE_DISCOVERY_PING")))
            {
                return;
            }
            // Request start and end pings from analytics server
            string start = (closing ? "https://account.example/analytics/pingdiscovery?action=stop" : "https://account.example/analytics/pingdiscovery?action=start");
            start += "&sessionid=" + SessionGuid;
            try
            {
                WebRequest wrGETURL = WebRequest.Create(start);
                if (wrGETURL == null)
                {
                    return;
                }
                wrGETURL.Timeout = 5000;
                // Use ThreadPool so we don't block. This thread might wait a second at closing
                System.Threading.ThreadPool.QueueUserWorkItem(
                    delegate
                    {
                        try
                        {
                            using (WebResponse discoveryPingResponse = wrGETURL.GetResponse())
                            {
                            }
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine("Inner Discovery ping Error: " + e.Message + ", " + start);
                        }
                    });
                // Wait a second in case we're about to close, kill process, and skip our close ping
                if (closing)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                Trace.WriteLine("Discovery ping " + start);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Discovery ping Error: " + e.Message + ", " + start);
            }
        }

        /// <summary>
        /// Cleans the autosave files.
        /// </summary>
        /// <returns></returns>
        public static DialogResult CleanAutosaveFiles(bool force)
        {
            if (UserSettings.Default.Autosave)
            {
                string autosaveLocation = UserSettings.Default.AutosaveLocation;
                if (string.IsNullOrEmpty(autosaveLocation) || !Directory.Exists(autosaveLocation))
                {
                    return DialogResult.OK;
                }
                string signature = Autosave.Instance.Signature;
                DirectoryInfo autoSaveDirectory = new DirectoryInfo(autosaveLocation);
                // Files carrying this session's signature are always removed first, before the
                // check for other running instances.
                FileInfo[] oldSave = autoSaveDirectory.GetFiles("*_" + signature + ".*");
                CleanFiles(oldSave, false);

                // The bitwise | evaluates both sides; shared autosave files are only removed when
                // this is the only process with this name, or when forced.
                if ((Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length == 1) | force)
                {
                    FileInfo[] autoSaveFiles = autoSaveDirectory.GetFiles("*autosave_*.*");
                    FileInfo[] autoSaveSpeceClaimFiles = autoSaveDirectory.GetFiles("*autosave_*" + FileName.OblaLioFileExtension);

                    // If unforced and any autosave has the application's file extension, only
                    // files older than the purge interval are removed, which leaves recent ones
                    // for recovery; otherwise every autosave file is deleted.
                    if (autoSaveSpeceClaimFiles.GetLength(0) > 0 && !force)
                    {
                        CleanFiles(autoSaveFiles, true);
                    }
                    else
                    {
                        CleanFiles(autoSaveFiles, false);
                    }
                }
                if (force)
                {
                    Application.Instance.ApplicationForm.RemoveAutosaveFilesFromMRU();
                }
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Cleans the files.
        /// </summary>
        /// <param name="autoSaveFiles">The auto save files.</param>
        /// <param name="useDate">if set to <c>true</c> [use date].</param>
        private static void CleanFiles(IEnumerable<FileInfo> autoSaveFiles, bool useDate)
        {
            foreach (FileInfo autoSaveFile in autoSaveFiles)
            {
                try
                {
                    if (useDate)
                    {
                        DateTime fileDate = autoSaveFile.LastWriteTime;
                        // Files whose age in days is at or below AutosavePurgeInterval are kept;
                        // deletion errors are ignored file by file, so one locked file does not
                        // stop the rest.
                        if ((DateTime.Now - fileDate).TotalDays <= UserSettings.Default.AutosavePurgeInterval)
                        {
                            continue;
                        }
                    }
                    autoSaveFile.Delete();
                }
                catch (System.SystemException)
                {}
            }
        }

        /// <summary>
        /// Processes the default user settings.
        /// </summary>
        private static void ProcessDefaultUserSettings()
        {
            string file = CommandLine.Instance.DefaultUserSettingsFile;
            if (string.IsNullOrEmpty(file))
            {
                return;
            }
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
            // A default settings file is only copied when the user has no config file yet, so
            // existing user settings are never overwritten.
            if (config.HasFile)
            {
                return;
            }
            try
            {
                string configFile = config.FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(configFile));
                File.Copy(file, configFile);
            }
            catch (Exception error)
            {
                Trace.WriteLine(error.Message);
                Trace.WriteLine(error.StackTrace);
            }
        }

        /// <summary>
        /// Handles the ThreadException event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Threading.ThreadExceptionEventArgs"/> instance containing the event data.</param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {

            Trace.WriteLine(Debug.FormatExceptionDebugOutput(e.Exception, string.Empty));
            if (OblaLio.Journal.JournalHelper.IsJournalReportingPicky)
            {
                Debug.FormatExceptionDebugOutput(e.Exception);
            }
        }

        /// <summary>
        /// Spaces the claim app data directory.
        /// </summary>
        /// <returns></returns>
        public static string OblaLioAppDataDirectory()
        {
            var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!string.IsNullOrEmpty(appDataPath))
            {
                var exeName = ApplicationHelper.Instance.ExeNameWithoutExtension;
                return appDataPath + Path.DirectorySeparatorChar + exeName + Path.DirectorySeparatorChar;
            }
            return string.Empty;
        }

        /// <summary>
        /// Setups the listeners.
        /// </summary>
        public static void SetupListeners()
        {
            string directory;
            if (ApplicationHelper.Instance.IsDisco && !string.IsNullOrEmpty(ViewEmbedding.LogFileDirectory))
            {
                directory = ViewEmbedding.LogFileDirectory;
            }
            else
            {
                directory = OblaLioAppDataDirectory() + @"Log Files";
            }
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            string executableName = System.Windows.Forms.Application.ProductName;
            int processId = Process.GetCurrentProcess().Id;
            // Delete old log files
            TraceStartup("Before log purge");
            if (CommandLine.Instance.JournalExitWhenDone)
            {
                // Attach the journal file name to the log file name
                if (!string.IsNullOrEmpty(CommandLine.Instance.JournalFile))
                {
                    try
                    {
                        string journalName = new FileInfo(CommandLine.Instance.JournalFile).Name.Replace(".scjournal", "");
                        // A journal run names the log after the journal, for example process 4242
                        // with "a.scjournal" gives OblaLio_4242_a.log.
                        logFile = directory + Path.DirectorySeparatorChar + executableName + "_" + processId
                            + "_" + journalName + ".log";
                    }
                    catch
                    {
                        // Do nothing and just use the original file name;
                        logFile = directory + Path.DirectorySeparatorChar + executableName + "_" + processId + ".log";
                    }
                }
                else
                {
                    logFile = directory + Path.DirectorySeparatorChar + executableName + "_" + processId + ".log";
                }
            }
            else
            {
                // ToShortDateString depends on the culture, and only "/" is replaced, so in some
                // cultures the separator stays as it is (for example "."). The process id keeps
                // names unique within one day.
                logFile = directory + Path.DirectorySeparatorChar + executableName + "_"
                          + DateTime.Now.ToShortDateString().Replace("/", "_") + "_"
                          + processId + ".log";
            }
            TraceStartup("Immediately before log purge");
            // The purge runs before this session's log file is created, so latestLogFile points to
            // the previous session's log rather than this one.
            DeleteOldLogFiles(directory);
            TraceStartup("After log purge");
            // Create log file.
            StreamWriter logStream = new StreamWriter(new FileStream(logFile, FileMode.Append, FileAccess.Write,
                FileShare.ReadWrite));
            resourceManager.AddStream(logStream);

            // Create log file writer.
            OblaLioTextWriterTraceListener logListener = new OblaLioTextWriterTraceListener(logStream);

            // Add log file listener.
            Trace.Listeners.Add(logListener);
            TraceStartup("After trace log");


            TraceStartup("After ilCode");
            Debug.SetPrefixProvider(GetReplayingJournalStep);
            Debug.DumpStartupLogMessages();

            // Log and save whether the current session of the application is in debug or release mode in the log file.
            MainForm.SetupJournaling();

            string name = ApplicationHelper.Instance.IsDisco ? "Discovery OblaLio Framework" : "OblaLio";
            Trace.WriteLine(name + " debug: " + "No");

            // Also write out the build number
            string buildFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "buildnumber.txt");
            if (File.Exists(buildFile))
            {
                try
                {
                    // Use LINQ Take() to read first line only.
                    // This would be the build number.
                    foreach (string firstLine in System.IO.File.ReadLines(buildFile).Take(1))
                    { 
                        Trace.WriteLine(name + " build number: " + firstLine );
                    }
                }
                catch
                {
                    // don't worry about it, just don't flag build number
                }
            }
        }

        /// <summary>
        /// Debugs the log command line.
        /// </summary>
        internal static void DebugLogCommandLine()
        {
            try
            {
                string[] args = CommandLine.Instance.EffectiveCommandLineArgs;

                var sb = new StringBuilder();
                sb.Append("Command line arguments: ");
                bool isFirst = true;
                foreach (string arg in args)
                {
                    sb.AppendLine();
                    sb.Append("  ");
                    if (!isFirst)
                    {
                        sb.Append("   ");
                    }
                    sb.Append(arg);
                    isFirst = false;
                }
                Trace.WriteLine(sb.ToString());
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Gets the replaying journal step.
        /// </summary>
        /// <returns></returns>
        private static string GetReplayingJournalStep()
        {
            try
            {
                if (JournalManager.Instance.IsJournalRunning)
                {
                    return String.Format("S={0}", JournalManager.Instance.JournalReplayingStepNumber);
                }
            }
            catch (Exception)
            {}

            return string.Empty;
        }

        /// <summary>
        /// Creates the auto flush trace log thread.
        /// </summary>
        [Conditional("DEBUG")]
        private static void CreateAutoFlushTraceLogThread()
        {
            try
            {
                startTimeInSeconds = SwissClock.HasTimer ? (double?)SwissClock.SecondsTick : null;
                if (CommandLine.Instance.JournalTimeout != 0)
                {
                    timeoutInSeconds = CommandLine.Instance.JournalTimeout;
                }
                new Thread(AutoFlushTraceLogThread) { Priority = ThreadPriority.AboveNormal, IsBackground = true, Name = "Flush Trace Log Thread" }.Start();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Whether autoflush has been turned on because it is close to a timeout.
        /// </summary>
        private static bool autoFlushTurnedOn;

        /// <summary>
        /// The start time in seconds
        /// </summary>
        private static double? startTimeInSeconds;

        /// <summary>
        /// The timeout (in seconds) that should start auto-flush.
        /// </summary>
        private static double timeoutInSeconds = 720;

        /// <summary>
        /// Automatics the flush trace log thread.
        /// </summary>
        private static void AutoFlushTraceLogThread()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(995);
                    try
                    {
                        // So Trace.Flush is not called at the same time as the finalizer for LogFile.
                        if (Monitor.TryEnter(StaticStreamResourceManager.Padlock, 100))
                        {
                            try
                            {
                                // The thread ends once the log streams have been closed, so it
                                // never flushes a closed writer.
                                if (StaticStreamResourceManager.IsClosed)
                                {
                                    return;
                                }

                                Trace.Flush();

                                if (OblaLio.Journal.JournalHelper.IsJournalReportingPicky && startTimeInSeconds.HasValue)
                                {
                                    if (!autoFlushTurnedOn)
                                    {
                                        // With the default timeout of 720 s, AutoFlush is turned
                                        // on once 719 s have passed; on the next tick the else
                                        // branch turns it off again, so it only lasts a single
                                        // tick.
                                        if (!Trace.AutoFlush && SwissClock.SecondsTick - startTimeInSeconds.Value > timeoutInSeconds - 1)
                                        {
                                            Trace.AutoFlush = true;
                                            autoFlushTurnedOn = true;
                                        }
                                    }
                                    else
                                    {
                                        autoFlushTurnedOn = false;
                                        Trace.AutoFlush = false;
                                    }
                                }
                            }
                            finally
                            {
                                Monitor.Exit(StaticStreamResourceManager.Padlock);
                            }
                        }
                    }
                    catch (Exception)
                    { }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Deletes all but the last write for N days where N is defined in preferences.
        /// </summary>
        /// <param name="logDirectory">The log directory.</param>
        private static void DeleteOldLogFiles(string logDirectory)
        {
            try
            {
                TraceStartup("DOLF1");
                DirectoryInfo di = new DirectoryInfo(logDirectory);
                FileInfo[] logFileInfos = di.GetFiles("*.log");
                TraceStartup("DOLF2");
                // After sorting, the last entry is treated as the newest log, so this depends on
                // CompareFileInfo ordering by age with the oldest first.
                Array.Sort(logFileInfos, new CompareFileInfo());
                TraceStartup("DOLF3");
                int keep = UserSettings.Default.LogFilesToKeep;
                int count = logFileInfos.Length;
                if (count > 0)  // Keep a record of the log file used for the latest run.
                {
                    latestLogFile = logFileInfos[count - 1].FullName;
                }

                TraceStartup("Purging " + count + " log files");
                foreach (FileInfo fileInfo in logFileInfos)
                {
                    // Files are visited oldest first, and the loop stops once only `keep` files
                    // remain; of the ones visited, only those last written more than `keep` days
                    // ago are deleted. For example, with keep=5 and 8 logs, at most the 3 oldest
                    // can go.
                    if (count-- <= keep)
                    {
                        break;
                    }
                    try
                    {
                        TimeSpan timeLapse = DateTime.Now.Subtract(fileInfo.LastWriteTime);
                        if (timeLapse.Days > keep)
                        {
                            fileInfo.Delete();
                        }
                    }
                    catch (System.SystemException)
                    {}
                }
                // count has been decremented during the loop, so this figure is not the number of
                // files that remain.
                TraceStartup("Done Purging " + count + " log files");

                string licenseID = GetLicenseID(latestLogFile, false);
                TraceStartup("Starting license reset");

                if (IsSerialNumber(licenseID))
                {
                    if (IsBadEVA(licenseID))
                    {
                        MessageBox.Show(Resources.ReplaceEVALicense);
                        LicenseOptionsControl.RunLicenseResetTool(false);
                    }
                    else
                    {
                        Trace.WriteLine("Existing Serial: " + licenseID);
                        WritePresets(licenseID);
                    }
                }

                // Both reset markers are written unconditionally, so the log scan for licence IDs
                // only happens on the first start, unless the OS version has changed.
                IndicateSerialNumberReset();
                TraceStartup("Done with license reset 1");

                IndicateEVAReset();
                TraceStartup("Done with license reset");

                string prevOsVersion = GetLastOSVersion();

                Trace.WriteLine("LastOSVersion is " + prevOsVersion);
                Trace.WriteLine("Current OSVersion is " + Environment.OSVersion.ToString());

                // On Windows 8 and later, a changed OS version since the last start forces a fresh
                // scan of the previous log, even after the reset markers have been written.
                if (ApplicationHelper.IsWin8 && !string.IsNullOrEmpty(prevOsVersion) && prevOsVersion != Environment.OSVersion.ToString())
                {
                    Trace.WriteLine("About to check serial number from " + latestLogFile);
                    if (IsSerialNumber(GetLicenseID(latestLogFile, true)))
                    {
                        Trace.WriteLine("Running serial number reset after Windows upgrade");
                        License.RunReset81();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Get the license ID from a log file, if necessary.
        /// </summary>
        /// <param name="latestLogFile">Path for the file to read</param>
        /// <param name="alwaysCheck">Check even if we don't believe we need to.</param>
        private static string GetLicenseID(string latestLogFile, bool alwaysCheck)
        {
            if (!ShouldResetSerialNumber() && !ShouldResetEVALicense() && !alwaysCheck)
            {
                return string.Empty;
            }

            Trace.WriteLine("Reading " + latestLogFile);

            try
            {
                // Open the file using a stream reader.
                TextReader textReader = new StreamReader(new BufferedStream(
                           new FileStream(latestLogFile, FileMode.Open, FileAccess.Read)));

                string line;
                String licenseID = string.Empty;
                // licenseID is reset on each line, so only the first "License: " line counts; the
                // ID is the text after ": ".
                do
                {
                    line = textReader.ReadLine();
                    licenseID = string.Empty;
                }
                while (line != null && !line.StartsWith("License: "));

                if (line != null)
                {
                    int colonPosn = line.IndexOf(':');
                    licenseID = line.Substring(colonPosn + 2);
                }
                textReader.Close();
                return licenseID;
            }
            catch ( Exception e )
            {
                Trace.WriteLine("Error reading log file " + latestLogFile + ". Error " + e.Message);
                return string.Empty; 
            }
        }

        /// <summary>
        /// Get the version of Windows that was found at the previous startup.
        /// </summary>
        /// <returns>The latest value, or an empty/null if not found.</returns>
        private static string GetLastOSVersion()
        {
            return License.GetStringFromRegistry("Software\\OblaLio\\OSVersion", "OSVersion");
        }

        /// <summary>
        /// Determine whether a licenseID is an MELMEDEX license ID
        /// </summary>
        /// <param name="licenseID">The string to examine</param>
        /// <returns>True or false</returns>
        private static bool IsSerialNumber(string licenseID)
        {
            Trace.WriteLine("Examining ID " + licenseID);
            // Here a serial number means an ID longer than 25 characters that contains a '-'
            // somewhere after its first character.
            if (licenseID.Length > 25 && licenseID.IndexOf('-') > 0 )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determine whether a license ID is an EVA license ID we want to replace
        /// </summary>
        /// <param name="licenseID">The string to examine</param>
        /// <returns>True or false</returns>
        private static bool IsBadEVA(string licenseID)
        {
            return licenseID == BadEVA;
        }

        /// <summary>
        /// Determines whether should do serial number reset.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the serial number should be reset; otherwise, <c>false</c>.
        /// </returns>
        private static bool ShouldResetSerialNumber()
        {
            if (!string.IsNullOrEmpty(License.GetStringFromRegistry("Software\\OblaLio\\LicenseReset", "Reset")))
            {
                return false;
            }

            if (License.Instance.IsTRUMPF)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// If we are EVA, we may need to fix up a bad EVA license in the presets.ser
        /// </summary>
        /// <returns></returns>
         private static bool ShouldResetEVALicense()
        {
            if (!string.IsNullOrEmpty(License.GetStringFromRegistry("Software\\OblaLio\\EVALicenseReset", "Reset")))
            {
                return false;
            }

            if (License.Instance.IsTRUMPF)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates SerialNumberReset has been run.
        /// </summary>
        private static void IndicateSerialNumberReset()
        {
            License.SaveStringToRegistry("Software\\OblaLio\\LicenseReset", "Reset", "1");
        }

        /// <summary>
        /// Indicates EVAReset has been run.
        /// </summary>
        private static void IndicateEVAReset()
        {
            License.SaveStringToRegistry("Software\\OblaLio\\EVALicenseReset", "Reset", "1");
        }

        /// <summary>
        /// Writes the presets.
        /// </summary>
        /// <param name="licenseID">The license ID.</param>
        private static bool WritePresets(string licenseID)
        {
            try
            {
                StreamWriter sw = new StreamWriter(Path.Combine(OblaLioAppDataDirectory(), "presets.ser"));
                sw.WriteLine("1<" + licenseID + ">");
                sw.WriteLine("2<Upgraded OblaLio User>");
                sw.WriteLine("3<Unknown>");
                sw.WriteLine("4<noone@nowhere.com>");
                sw.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error writing presets with" + licenseID + ". Error " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Flushes the logs.
        /// </summary>
        public static void FlushLogs()
        { 
            // Flush Trace messages
            try
            {
                Trace.Flush();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Views the log.
        /// </summary>
        public static void ViewLog()
        {
            if (!string.IsNullOrEmpty(logFile))
            {
                FlushLogs();
                Process.Start("notepad", "\"" + logFile + "\"");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is closed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is closed; otherwise, <c>false</c>.
        /// </value>
        public static bool IsClosed
        {
            private get { return isClosed; }
            set
            {
                isClosed = value;

                JournalAdvTree.IsClosed = value;
            }
        }

        /// <summary>
        /// Domains the unhandled exception handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.UnhandledExceptionEventArgs"/> instance containing the event data.</param>
        static void DomainUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = (Exception)args.ExceptionObject;

            try
            {
                Error.DumpException(ex, "Unhandled exception.");
            }
            catch (Exception)
            {}

            try
            {
                Trace.WriteLine("Unhandled exception - exiting OblaLio at " + DateTime.Now);
            }
            catch (Exception)
            {}

            // object model shouldn't cause crashes... but this is just in case debugging it is better to have it write to the journal
            try
            {
                Session.WriteJournalTime(ShortCutJournalLines.FaultTime);
            }
            catch (Exception)
            {}

            try
            {
                // This matches the known RibbonStrip disposal during shutdown only for extra
                // logging; the exception is still rethrown below.
                if (IsClosed && ex is ObjectDisposedException &&
                    ex.Message.Contains("Object name: 'RibbonStrip'") &&
                    ex.StackTrace.Contains("System.Windows.Forms.Control.CreateHandle") &&
                    ex.StackTrace.Contains("System.Windows.Forms.Control.Invalidate") &&
                    ex.StackTrace.Contains("DevComponents.DotNetBar.ButtonItem") &&
                    ex.StackTrace.Contains("System.Threading.ThreadHelper.ThreadStart"))
                {
                    try
                    {
                        Trace.WriteLine("RibbonStripDisposedOnExit");
                        Program.FlushLogs();
                    }
                    catch (Exception)
                    {}

                    try
                    {
                        OblaLio.Journal.JournalManager.Instance.WriteJournalCommentLine("RibbonStripDisposedOnExit");
                    }
                    catch (Exception)
                    {}

                    try
                    {
                        Trace.WriteLine(String.Format("typeof(System.Windows.Forms.Control).Assembly.FullName = {0}", typeof(System.Windows.Forms.Control).Assembly.FullName));
                        Trace.WriteLine(String.Format("typeof(System.Windows.Forms.Control).Assembly.ImageRuntimeVersion = {0}", typeof(System.Windows.Forms.Control).Assembly.ImageRuntimeVersion));
                        Program.FlushLogs();
                    }
                    catch (Exception)
                    {}
                }
            }
            catch (Exception)
            {}
            Program.FlushLogs();

            Program.FlushLogs();
            Trace.Close();
            // Rethrowing with "throw ex" resets the stack trace; the full trace was already dumped
            // above.
            throw ex;
        }

        #region APIP

        /// <summary>
        /// Should the APIP dialog be shown.
        /// </summary>
        /// <returns></returns>
        public static bool ShouldShowApipDialog()
        {
            var apipConfig = new Configuration(new ApipConfigFilesProvider(BuildVersion.Instance.MelmedexShortVersionString));
            // The analytics prompt is shown only once: if any user choice file exists, whatever
            // its content, the prompt is skipped.
            if (File.Exists(Path.Combine(License.GetMelmedexAppDataFolder(), "ApipUserConfig.txt")))
            {
                Trace.WriteLine("File is " + Path.Combine(License.GetMelmedexAppDataFolder(), "ApipUserConfig.txt"));
                return false;
            }
            if (!apipConfig.IsAllowedByGlobalConfiguration)
            {
                return false; // No admin flag; these probably shouldn't overpower what's already in the ApipUserConfig.txt file.
            }

            if (!apipConfig.IsAllowedInRegion)
            {
                return false; // Nobody wants people gathering data on them in regions that could be be outlawed under GDPR.
            }

            return true;
        }

        /// <summary>
        /// Set APIP user configuration to ENABLE I.E. "State=1" -> "Yes, I want to provide analytics data"
        /// </summary>
        public static void SetAPIPUserSetting(Boolean enabled)
        {
            var apipConfig = new Configuration(new ApipConfigFilesProvider(BuildVersion.Instance.MelmedexShortVersionString));
            // Write the user's choice to disk
            apipConfig.SaveUserSetting(enabled);
        }

        /// <summary>
        /// Send user license information in an asynchronous call to Melmedex REST API
        /// </summary>
        public static void IssueAPIP()
        {
            try
            {
                // Check that the global, region and user settings all allow it
                var apipConfig = new Configuration(new ApipConfigFilesProvider(BuildVersion.Instance.MelmedexShortVersionString));
                // if correct, issue call
                Trace.WriteLine("Entering APIP, enabled flags are (Global, Region, User): " + apipConfig.IsAllowedByGlobalConfiguration + ", " +
                    apipConfig.IsAllowedInRegion + ", " + apipConfig.IsEnabledByUser);
                if (apipConfig.IsAllowedByGlobalConfiguration && apipConfig.IsAllowedInRegion && apipConfig.IsEnabledByUser)
                {
                    ThreadHelper.StartBackgroundThread(
                        new Task(() =>
                        {
                            try
                            {
                                // worker code:
                                // To support multiple applications, I have to pass application name, ID and version as an object
                                var oblaLioApp = new LorneVanpClientInfo();
                                var oblaLio_Client = new Melmedex.Apip.Client.Client(new Program.ApipConfigFilesProvider(
                                    BuildVersion.Instance.MelmedexShortVersionString)
                                    , oblaLioApp);

                                using (var stream = new MemoryStream())
                                {

                                    XmlWriterSettings xmlSettings = new XmlWriterSettings
                                    {
                                        Encoding = Encoding.UTF8, // default is UTF-8; set this if you need something else
                                        ConformanceLevel = ConformanceLevel.Fragment,
                                        CloseOutput = false // also don't close underlying stream when done
                                    };
                                    using (XmlWriter writer = XmlWriter.Create(stream, xmlSettings))
                                    {
                                        writer.WriteStartElement("root");  // can be named anything

                                        writer.WriteStartElement("license_id");
                                        if (CommandLine.Instance.WbLicenseName != null)
                                        {
                                            writer.WriteValue(CommandLine.Instance.WbLicenseName);
                                        }
                                        else
                                        {
                                            // With no licence name on the command line, the
                                            // product is taken from the licence file; the
                                            // license_dir element falls back to the same product
                                            // string, not to a directory.
                                            writer.WriteValue(GetProductFromLicenseFile(License.Instance.LicenseFile));
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteStartElement("license_dir");
                                        if (CommandLine.Instance.MelmedexLicenseDirectory != null)
                                        {
                                            writer.WriteValue(CommandLine.Instance.MelmedexLicenseDirectory);
                                        }
                                        else
                                        {
                                            writer.WriteValue(GetProductFromLicenseFile(License.Instance.LicenseFile));
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteEndElement();
                                        writer.Flush();

                                        String XmlizedString = null;
                                        // The XmlWriter was created with CloseOutput=false and
                                        // flushed above, so the stream is still open and holds the
                                        // full fragment when it is rewound and read here.
                                        stream.Position = 0;
                                        StreamReader reader = new StreamReader(stream);
                                        XmlizedString = reader.ReadToEnd();
                                        var agent = new Melmedex.Apip.Client.ApipEvent();

                                        agent.name = "ApplicationLicense";
                                        agent.value = XmlizedString;
                                        if (oblaLio_Client.LogEvent(agent).Success)
                                        {
                                            Trace.WriteLine("License info has been uploaded online Version =" + System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)
                                                .ProductVersion);
                                        }
                                        else
                                        {
                                            Trace.WriteLine("License info NOT uploaded online");
                                        }
                                    }
                                }
                            }
                            catch (Exception exLicInfo) { Trace.WriteLine("License info server connect Error (IssueAPIP): " + exLicInfo.Message + ", " + exLicInfo.StackTrace); }
                        }
                        ));
                }
                else
                {
                    Trace.WriteLine("APIP is disabled");
                }
            }
            catch (Exception ex) { Trace.WriteLine("APIP error: " + ex.Message); }

        }

        /// <summary>
        /// Returns a "session id"
        /// </summary>
        /// <returns></returns>
        public static string GetSessionId()
        {
            return Guid.NewGuid().ToString("D");
        }

        /// <summary>
        /// Returns a "user id" i.e. a unique long string per user
        /// </summary>
        /// <returns></returns>
        public static string GetUserId()
        {
            // The first non-empty drive serial number decides the ID, so it changes if the drive
            // order changes; with no serial numbers the ID is "Unknown".
            foreach (string hasSerialNumber in JournalManager.Instance.GetHardDriveSerialNumbers())
            {
                if (!string.IsNullOrEmpty(hasSerialNumber))
                {
                    // We have to pick just one; let's use the first one discovered.
                    byte[] hashBytesForUserId;
                    using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    {
                        try
                        {
                            hashBytesForUserId = md5.ComputeHash(Encoding.BigEndianUnicode.GetBytes(hasSerialNumber));
                            // Format "X" gives no leading zero, so a byte of 0x0A becomes "A"; the
                            // hash string can be shorter than 32 characters, and different hashes
                            // can produce the same string.
                            string hash = string.Join(String.Empty, hashBytesForUserId.Select(val => val.ToString("X")));
                            return hash;
                        }
                        catch (InvalidOperationException)
                        {
                            using (SHA256CryptoServiceProvider saSha = new SHA256CryptoServiceProvider())
                            {
                                hashBytesForUserId = saSha.ComputeHash(Encoding.BigEndianUnicode.GetBytes(hasSerialNumber));
                                string hash = string.Join(String.Empty, hashBytesForUserId.Select(val => val.ToString("X")));
                                return hash;
                            }
                        }
                    }
                }
            }
            return "Unknown";
        }

        /// <summary>
        /// The OblaLio framework needs to know this product (CUID) name.
        /// We get it from reading RSM PELRAVEX license products line.
        /// </summary>
        /// <returns></returns>
        private static string GetProductFromLicenseFile(string licFilePath)
        {
            string[] licLines;
            string product = "Unknown";
            string lineOfProducts = string.Empty;
            // Read file....
            if (!File.Exists(licFilePath))
            {
                return "Unknown";
            }
            try
            {
                licLines = File.ReadAllLines(licFilePath, Encoding.Unicode);
                // parse it
                for (int i = 0; i < licLines.Length; i++)
                {
                    if (licLines[i].StartsWith("SERVER"))
                    {
                        // The product list is read from the line two below the first SERVER line,
                        // starting at its sixth space-separated field; fewer than six fields gives
                        // "Unknown".
                        i += 2;
                        if (i >= licLines.Length)
                            return "Unknown";
                        var productLineSpaces = licLines[i].Split(' ');
                        if (productLineSpaces.Count() < 6)
                        {
                            return "Unknown";
                        }
                        for (int istr = 5; istr < productLineSpaces.Count();istr++)
                        {
                            lineOfProducts = String.Concat(lineOfProducts, productLineSpaces[istr], " ");
                        }
                        break;
                    }
                }

                if (lineOfProducts != string.Empty)
                {
                    // Among the known products found in the list, the one with the earliest
                    // position wins, whatever order LicensedProductsInFile uses.
                    var firstOfThem = int.MaxValue;
                    foreach (var licfeature in FlexMask.LicensedProductsInFile)
                    {
                        if (lineOfProducts.Contains(licfeature))
                        {
                            var position = lineOfProducts.IndexOf(licfeature);
                            if (position < firstOfThem)
                            {
                                firstOfThem = position;
                                product = licfeature;
                            }
                        }

                    }
                    return product;
                } else
                {
                    return "Unknown";
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("License read Error: " + ex.Message + ", " + ex.StackTrace);
                return "Unknown";
            }
        }
        #endregion

        /// <summary>
        /// Type class to handle the Apip
        /// </summary>
        public class LorneVanpClientInfo : IApipClientInfo
        {
            public string ApplicationName
            {
                get
                { return "OblaLioApplication"; }
            }
            public string ApplicationGuid
            {
                get
                { return "<APIP_APPLICATION_GUID>"; }
            }
            public string AnalyticsServerUrl
            {
                get { return "apip.example/data"; }
            }
            public string ApplicationVersion
            {
                get { return BuildVersion.Instance.MelmedexShortVersionString; }
            }
            public bool UseSsl
            {
                get { return false; }
            }
        }

        /// <summary>
        /// APIP configuration file provider.
        /// This should be determined by OS e.g. environment variables used
        /// </summary>
        class ApipConfigFilesProvider : IConfigurationFilesProvider
        {
            string productVersion;
            public ApipConfigFilesProvider(string version)
            {
                productVersion = version;
                Trace.WriteLine("APIP version is " + productVersion);
            }

            private string GetInstallDir()
            {
                return Environment.GetEnvironmentVariable("AWP_ROOT" + productVersion);
            }

            private string GetAppData()
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MELMEDEX",
                  "v" + productVersion);
            }

            public string GetGlobalConfigurationFilePath()
            {
                return Path.Combine(GetInstallDir(), "commonfiles", "globalsettings", "MELMEDEXProductImprovementProgram.txt");
            }

            public string GetRegionConfigurationFilePath()
            {
                return Path.Combine(GetInstallDir(), "commonfiles", "etc", "ApipRC.xml");
            }

            public string GetUserConfigurationFilePath()
            {
                return Path.Combine(GetAppData(), "ApipUserConfig.txt");
            }
        }

        /// <summary>
        /// Signal the parent process that we are ready to go.
        /// </summary>
        public static void SignalReady()
        {
            var eventName = CommandLine.Instance.EventWaitHandle;
            // Only an explicit event name marks a start through the API; otherwise the default
            // name is used, and if no such event exists the call does nothing.
            License.StartedFromAPI = !string.IsNullOrEmpty(eventName);
            if (string.IsNullOrEmpty(eventName))
            {
                eventName = "OblaLio Ready";
            }
            try
            {
                EventWaitHandle eventWaitHandle = EventWaitHandle.OpenExisting(eventName);
                eventWaitHandle.Set();
            }
            catch (WaitHandleCannotBeOpenedException)
            { }
            catch (UnauthorizedAccessException)
            { }
        }

        /// <summary>
        /// Write to the startup log file an important point and the time
        /// </summary>
        /// <param name="message">What is being communicated.</param>
        /// <param name="showTime">Whether to include the current time</param>
        public static void TraceStartup(string message, bool showTime = true)
        {
            try
            {
                // The environment variable is read only once per process; logging stays fixed
                // after the first call.
                if ( logging is null )
                {
                    if (string.IsNullOrEmpty(startuplogFile) && !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("OBLALIO_STARTUP_TRACE")))
                    {
                        startuplogFile = System.IO.Path.Combine(Program.OblaLioAppDataDirectory(), "Startup.log");
                        logging = true;
                    } else
                    {
                        logging = false;
                    }
                }

                if (logging == true)
                {
                    // The file is opened and closed around every line, so each startup step is on
                    // disk even if the process dies straight after it.
                    OpenLogFile();

                    if (showTime)
                    {
                        logStream.WriteLine(message + " at " + DateTime.Now.ToLongTimeString());
                    }
                    else
                    {
                        logStream.WriteLine(message );
                    }
                    
                    CloseLogFile();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error accessing log file: " + e.Message);
            }
        }

        /// <summary>
        /// Open the startup log file for writing.
        /// </summary>
        private static void OpenLogFile()
        {
            logStream = new StreamWriter(startuplogFile, true);
        }

        /// <summary>
        /// Close the file; write pending contents to disk
        /// </summary>
        private static void CloseLogFile()
        {
            logStream.Flush();
            logStream.Close();
        }

        /// <summary>
        /// Writing information to the log file
        /// </summary>
        private static StreamWriter logStream;
 
        /// <summary>
        /// Absolute path to the location of the log file
        /// </summary>
        private static string startuplogFile = string.Empty;

        /// <summary>
        /// Whether to log information about startup
        /// </summary>
        private static bool? logging;

        /// <summary>
        /// Is closed?
        /// </summary>
        private static bool isClosed;
    }
}
