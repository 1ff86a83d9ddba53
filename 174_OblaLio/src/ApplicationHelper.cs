/*
 * Gathers application-wide state for a desktop program that can run on its own or embedded in a
 * host. Most instance members forward to an injected host container, or to the main form that
 * container exposes, so they only work once the container supplies those objects. Static members
 * answer process-level questions: who owns the foreground window, which Windows version is
 * running, whether the user has admin rights, and what COM and registry probes find. Several of
 * them cache their first answer for the life of the process. The executable path is chosen from
 * the running exe, a developer override in environment variables, or a registry install path, and
 * the shared instance is resolved lazily from the root Unity container.
 */
namespace OblaLio
{
    using System.Drawing;
    using System.Globalization;
    using Unity;
    using Microsoft.Win32;

    using OblaLio.Geometry;
    using OblaLio.IoC;
    using OblaLio.Win32;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Rendering;

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
        using System.IO;
    using System.Security.Principal;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using System.Threading;

    /// <summary>
    /// Implements IApplicationHelper by delegation; the constructor only stores the host container,
    /// so every host-backed property reads it live on each call instead of caching a value.
    /// </summary>
    public class ApplicationHelper : IApplicationHelper
    {
        /// <summary>
        /// Static and set only through SetJournalManager; IsJournalRunning dereferences it
        /// directly, so reading that property before a manager is set throws
        /// NullReferenceException.
        /// </summary>
        private static IJournalManager journalManager;
        public static LanguageChangedEventHandler LanguageChanged;
        private IHostContainer hostContainer;

        private static ApplicationHelper instance;

        /// <summary>
        /// Cache for ExeFilePath: null means not yet computed, and once set it is never cleared, so
        /// the first computed path holds for the whole process.
        /// </summary>
        private static string exeFilePath;

        /// <summary>
        /// Environment variable naming a directory; EmbeddedExeFilePath reads it both as the
        /// developer override and as the fallback when the registry gives no install path.
        /// </summary>
        public const string SCExecutableEnvironmentVar = "SC_EXE_DIR";

        private static bool _overrideNotificationEnabled = true;

        public bool IsEmbedded
        {
            get
            {
                return this.hostContainer.IsEmbedded;
            }
        }

        public bool IsTrackModelerMemoryUseSet
        {
            get { return CommandLine.Instance.IsTrackModelerMemoryUseSet; }
        }

        public bool ScdocGeometryFilePerPart
        {
            get { return CommandLine.Instance.ScdocGeometryFilePerPart; }
        }

        public EmbeddingType EmbeddingType
        {
            get { return this.hostContainer.EmbeddingType; }
        }

        /// <summary>
        /// True only for the LightweightView embedding type; IsAIM is true only for Full, so any
        /// other embedding type makes both false.
        /// </summary>
        public bool IsDisco
        {
            get
            {
                return 
                    (this.EmbeddingType == EmbeddingType.LightweightView);
            }
        }

        public bool IsAIM
        {
            get
            {
                return (this.EmbeddingType == EmbeddingType.Full);
            }
        }

        public bool DebugToolsEnabled { get { return this.hostContainer.DebugToolsEnabled; } }

        public bool IsEmbeddedSameFolder
        {
            get { return this.hostContainer.IsEmbeddedSameFolder; }
        }

        public Form MainForm
        {
            get { return this.hostContainer.MainForm; }
        }

        public IWin32Window TopWindow
        {
            get { return this.hostContainer.TopWindow; }
        }

        public IMainForm IMainForm
        {
            get { return this.hostContainer.IMainForm; }
        }

        public IHelpSystem HelpSystem
        {
            get
            {
                return this.hostContainer.HelpSystem;
            }
        }

        public Icon ApplicationIcon
        {
            get { return this.hostContainer.ApplicationIcon; }
        }

        public float DpiScale
        {
            get { return this.hostContainer.DpiScale; }
        }

        public bool IsReady
        {
            get { return this.hostContainer.IsReady; }
        }

        public bool IsClosing
        {
            get { return this.hostContainer.IsClosing; }
        }

        public IModuleManager ModuleManager
        {
            get { return this.hostContainer.ModuleManager; }
        }

        public IHostBehavior HostBehavior
        {
            get { return this.hostContainer.HostBehavior; }
        }

        /// <summary>
        /// Unity builds the helper through its constructor, so the root container must be able to
        /// resolve IHostContainer; after the first read the stored object is returned without
        /// touching the container again.
        /// </summary>
        public static ApplicationHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = ContainerRepository.RootContainer.Resolve<ApplicationHelper>();

                    // to resolve a circular dependency on ApplicationHelper the instance needs to be immediately set rather
                    // than waiting for the constructor to complete
                    ApplicationHelperBase.Instance = instance;
                }
                return instance;
            }
        }

        public ApplicationHelper(IHostContainer hostContainer)
        {
            this.hostContainer = hostContainer;
        }

        /// <summary>
        /// Must run before IsJournalRunning is read; because the field is static, a later call
        /// replaces the manager for every caller.
        /// </summary>
        public static void SetJournalManager(IJournalManager manager)
        {
            journalManager = manager;
        }

        /// <summary>
        /// Queries the manager on every read, so the answer reflects its current state and follows
        /// any later SetJournalManager call.
        /// </summary>
        public static bool IsJournalRunning
        {
            get { return journalManager.IsJournalRunning; }
        }

        /// <summary>
        /// An instance property over a static field, so every ApplicationHelper object sees and
        /// changes the same embedded window, which starts as null.
        /// </summary>
        public Control EmbeddedWindow
        {
            get
            {
                return embeddedWindow;
            }
            set
            {
                embeddedWindow = value;
            }
        }

        static Control embeddedWindow = null;

        /// <summary>
        /// Walks Parent links from EmbeddedWindow up to the control that has no parent and returns
        /// it, e.g. the form holding a nested panel; when EmbeddedWindow is null the loop never
        /// runs and the result is null.
        /// </summary>
        public Control EmbeddedWindowAppWindow
        {
            get
            {
                Control c = EmbeddedWindow;
                while (c != null)
                {
                    if (c.Parent == null) return c;
                    c = c.Parent;
                }
                return null;
            }
        }

        /// <summary>
        /// When embedded, this is the root of the embedded window's parent chain, which is null if
        /// no embedded window was set; otherwise it is the host's main form.
        /// </summary>
        public IWin32Window GetSafeTopLevelWindow
        {
            get
            {
                return IsEmbedded ? ((IWin32Window)EmbeddedWindowAppWindow) : MainForm;
            }
        }

        /// <summary>
        /// IntPtr.Zero when not embedded; otherwise the current process's main window handle, which
        /// is also zero if the process has no main window.
        /// </summary>
        public IntPtr EmbeddedProcessWindowHandle
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;

                if (IsEmbedded)
                {
                    Process self = Process.GetCurrentProcess();
                    hwnd = self.MainWindowHandle;
                }
                return hwnd;
            }
        }

		/// <summary>
		/// Unpacks bit fields: the low 7 bits of MinorRevision, the next 4 bits and the next 5
		/// bits, plus bits 6 to 10 of Build. The first two fields print with at least two digits,
		/// the third without padding, and all three are joined into the last component. Example:
		/// version 1.2.130.4485 has MinorRevision 4485 = 5 + (3 &lt;&lt; 7) + (2 &lt;&lt; 11), so
		/// dd is 5, mm is 3 and yy is 2; Build 130 &gt;&gt; 6 is 2; the result is "1.2.2.03025".
		/// </summary>
		public static string DecodeVersionNumber (System.Version version)
		{
            short minorRevision = version.MinorRevision;
            int dd = minorRevision & 0x7F;
            int mm = (minorRevision >> 7) & 0x0F;
            int yy = (minorRevision >> 11) & 0x1F;

            // Casting Build to short keeps only its low 16 bits before the shift, and the 0x1F
            // mask then takes the five bits above bit 5; GetServicePackNumber does the same
            // computation.
            int sp = (byte)(((short)version.Build >> 6) & 0x1F);
            string majorMinor = string.Format("{0:#00}{1:#00}{2}", mm, yy, dd);
			return string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, sp, majorMinor);
		}

        /// <summary>
        /// Same extraction as in DecodeVersionNumber: Build 130 gives 130 &gt;&gt; 6 = 2, and any
        /// Build below 64 gives 0.
        /// </summary>
        public static int GetServicePackNumber (System.Version version)
        {
            return (byte)(((short)version.Build >> 6) & 0x1F);
        }

        public void ReportBodyErrors(object nomBody, IList<string> contentStrings)
        {
            this.IMainForm.ReportBodyErrors(nomBody, contentStrings);
        }

        public void SetStatusText(string statusString)
        {
            this.IMainForm.SetStatusText(statusString, true);
        }

        /// <summary>
        /// Tests the current Windows identity's token for the Administrators role; under User
        /// Account Control a filtered token reports false even for an administrator account until
        /// the process is elevated.
        /// </summary>
        public static bool IsAdmin
        {
            get
            {
                //https://msdn.microsoft.com/en-us/library/system.security.principal.windowsprincipal.isinrole.aspx
                WindowsPrincipal pricipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                bool hasAdministrativeRight = pricipal.IsInRole(WindowsBuiltInRole.Administrator);
                return hasAdministrativeRight;
            }
        }

        /// <summary>
        /// Unlike the later version checks this is not cached, so each read queries
        /// Environment.OSVersion again; the comparison is inclusive, so version 6.0.5243 itself
        /// counts.
        /// </summary>
        public static bool IsVista
        {
            get
            {
                // Platform is now WIN32NT for Vista+ version
                OperatingSystem oSInfo = Environment.OSVersion;
                return oSInfo.Platform == PlatformID.Win32NT && oSInfo.Version.CompareTo(new Version(6, 0, 5243)) >= 0;
            }
        }

        /// <summary>
        /// Returns the id of the process that owns the window; the thread id the native call
        /// returns is discarded.
        /// </summary>
        static int GetWindowProcessID(IntPtr hwnd)
        {
            int pid;
            UnsafeNativeMethods.GetWindowThreadProcessId(hwnd, out pid);
            return pid;
        }

        /// <summary>
        /// Compares the foreground window's owning process with this process, so any form or dialog
        /// of this program in the foreground counts as active.
        /// </summary>
        public static bool IsOblaLioActive()
        {
            if (GetWindowProcessID(UnsafeNativeMethods.GetForegroundWindow()) != Process.GetCurrentProcess().Id)
                return false;
            return true;
        }

        /// <summary>
        /// Returns true if license is ACLES and the foreground window belongs to the current process
        /// or to the ACT browser process; otherwise returns false if (a) license is not for ACLES,
        /// (b) running headless or (c) the foreground window belongs to some other process
        /// </summary>
        /// <returns></returns>
        public static bool IsOblaLioOrEquivalentActive()
        {
            if (!License.Instance.UsingAcles)
                return false;

            if (CommandLine.Instance.Headless)
                return false;

            // The current process is checked first, so the common case needs no process lookup.
            int pid = GetWindowProcessID(UnsafeNativeMethods.GetForegroundWindow());
            // Is this PELRAVEX
            if (pid == Process.GetCurrentProcess().Id)
                return true;



            // Check for Console2
            try
            {
                // GetProcessById throws when the process has already exited, and the catch below
                // turns that into false.
                Process p = Process.GetProcessById(pid);
                String processName = p.ProcessName.ToLower();

                // Matches a substring of the lowercased process name, so any process whose name
                // contains this text counts.
                if (processName.Contains("melmedex.act.browser"))
                {
                    //
                    // Console2 is a WPF app which uses an embedded browser that
                    // creates an invisible PELRAVEX in order to allow scripts in the console to
                    // access PELRAVEX.
                    //
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error getting foreground process: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Holds the result of Version.CompareTo (-1, 0 or 1) once computed, with int.MinValue
        /// marking it unset; a non-NT platform returns false without filling the cache, so that
        /// check repeats on every read.
        /// </summary>
        static int isWin7 = int.MinValue;
        public static bool IsWin7
        {
            get
            {
                if (isWin7 == int.MinValue)
                {
                    // Platform is now WIN32NT for Win7+ version
                    OperatingSystem oSInfo = Environment.OSVersion;
                    if (oSInfo.Platform != PlatformID.Win32NT)
                        return false;
                    // Example: OS version 6.1.7601 compares greater than 6.1.7100 and gives 1, so
                    // IsWin7 is true; 6.0.6002 gives -1 and false.
                    isWin7 = oSInfo.Version.CompareTo(new Version(6, 1, 7100));
                }
                return isWin7 >= 0;
            }
        }

        /// <summary>
        /// Same caching pattern as IsWin7, with 6.2.9200 as the lowest accepted version.
        /// </summary>
        static int isWin8 = int.MinValue;
        public static bool IsWin8
        {
            get
            {
                if (isWin8 == int.MinValue)
                {
                    // Platform is now WIN32NT for Win8+ version
                    OperatingSystem oSInfo = Environment.OSVersion;
                    if (oSInfo.Platform != PlatformID.Win32NT)
                        return false;
                    ApplicationHelper.isWin8 = oSInfo.Version.CompareTo(new Version(6, 2, 9200));
                }
                return isWin8 >= 0;
            }
        }

        /// <summary>
        /// Same caching pattern as IsWin7, with 10.0.10240 as the lowest accepted version.
        /// </summary>
        static int isWin10 = int.MinValue;
        public static bool IsWin10
        {
            get
            {
                if (isWin10 == int.MinValue)
                {
                    // Platform is now WIN32NT for Win10+ version
                    OperatingSystem oSInfo = Environment.OSVersion;
                    if (oSInfo.Platform != PlatformID.Win32NT)
                        return false;
                    ApplicationHelper.isWin10 = oSInfo.Version.CompareTo(new Version(10, 0, 10240));
                }
                return isWin10 >= 0;
            }
        }

        /// <summary>
        /// Cache for OutlookAssembly, set only after a COM instance was created successfully; null
        /// results and failures are not cached, so later reads try again.
        /// </summary>
        private static System.Type assemblyLocation;
        /// <summary>
        /// Returns the COM type of the Outlook application.
        /// </summary>
        /// <returns>Outlook application type or null
        /// if unable to instantiate.</returns>
        public static System.Type OutlookAssembly
        {
            get
            {
                // Create an instance of the Outlook.Application.
                try
                {
                    Type type;
                    if (assemblyLocation != null)
                    {
                        return assemblyLocation;
                    }

                    // Attempt to get a reference to this CLSID interface
                    type = System.Type.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046"));
                    if (type == null)
                    {
                        return null;
                    }

                    // Release the COM Object properly
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Activator.CreateInstance(type));

                    // Save the instance of a reference ..
                    assemblyLocation = type;

                    // Return this instance to the caller
                    return assemblyLocation;
                }
                catch (Exception e)
                {
                    Trace.WriteLine("Error instantiating Outlook: " + e.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Tri-state cache: null until the first call, then the answer for the rest of the process.
        /// </summary>
        private static bool? outlookInstalled;
        public static bool IsOutlookInstalled()
        {
            try
            {
                // THIS WAS TAKING TOO LONG SO WE ARE REMEMBERING THE RESULT.
                if (outlookInstalled.HasValue)
                {
                    return outlookInstalled.Value;
                }

                // Set to false before probing, so a missing key, or an exception thrown after this
                // line, leaves false cached, and later calls return it without touching the
                // registry.
                outlookInstalled = false;
                RegistryKey rk = Registry.ClassesRoot;
                // Opens the ProgID key read-only under HKEY_CLASSES_ROOT; only its presence
                // matters, and the key is closed right after.
                rk = rk.OpenSubKey("Outlook.Application", false);
                if (rk == null)
                {
                    return false;
                }

                rk.Close();
                return (bool)(outlookInstalled = true);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// FlatStyle.System lets the OS draw the button, which BCM_SETSHIELD needs to show the
        /// elevation shield; reading Handle creates the window handle if it does not exist yet.
        /// </summary>
        public static void SetShieldIcon(Button button, bool show)
        {
            button.FlatStyle = FlatStyle.System;
            UnsafeNativeMethods.SendMessage(button.Handle, UnsafeNativeMethods.BCM_SETSHIELD, IntPtr.Zero,
                new IntPtr(show ? 1 : 0));
        }

        /// <summary>
        /// A pointer size of 8 means the process itself runs as 64-bit, whatever the bitness of the
        /// OS.
        /// </summary>
        public static bool Is64Bit
        {
            get
            {
                return IntPtr.Size == 8;
            }
        }

        /// <summary>
        /// Truncates rather than rounds: DpiScale 1.25 gives 120, and 1.3 gives 124 because 124.8
        /// is cut down.
        /// </summary>
        public int Dpi
        {
            get
            {
                return (int)(DpiScale * 96);
            }
        }

        /// <summary>
        /// Also truncates: 10 at scale 1.25 gives 12, not 13, and negative values move toward zero.
        /// </summary>
        public int ScaleDpiValue(int value)
        {
            return (int)(value * DpiScale);
        }

        /// <summary>The font of the program's panels and dialogs: the system's message-box font.</summary>
        public Font NormalFont
        {
            get { return SystemFonts.MessageBoxFont; }
        }

        /// <summary>A new bold font of the normal font's family, <paramref name="size"/> pixels at 96 DPI scaled
        /// to the display; the caller owns it.</summary>
        public Font GetDpiScaledNormalBoldFont(float size)
        {
            // Example: size 12 at DpiScale 1.5 gives an 18-pixel bold font.
            return new Font(NormalFont.FontFamily, size * DpiScale, FontStyle.Bold, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Changes only the calling thread's UI culture; null or empty input leaves it as is, and
        /// an unknown name throws CultureNotFoundException, an ArgumentException, which is
        /// swallowed so the culture also stays unchanged.
        /// </summary>
        public static void SetUICulture(string uiCulture)
        {
            try
            {
                if (!String.IsNullOrEmpty(uiCulture))
                {
                    CultureInfo culture = new CultureInfo(uiCulture);
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
            }
            catch (ArgumentException)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Name of the HKEY_CLASSES_ROOT subkey whose Path value EmbeddedExeFilePath reads as the
        /// install directory.
        /// </summary>
        public static string SCRegKeyLocationKey
        {
            get
            {
                return "OblaLio.MelmedexPELRAVEX.231";
            }
        }

        /// <summary>
        /// Returns an empty string when not embedded. Otherwise ANS_USE_PELRAVEX_INSTALL equal to
        /// "0" selects the developer path from SC_EXE_DIR; any other value, or no value, reads the
        /// registry and falls back to SC_EXE_DIR, which may be null.
        /// </summary>
        public string EmbeddedExeFilePath
        {
            get
            {
                if (!this.IsEmbedded)
                    return String.Empty;

                // Get the ANS_USE_PELRAVEX_INSTALL flag.
                string env = Environment.GetEnvironmentVariable("ANS_USE_PELRAVEX_INSTALL");

                // If it has been set to 0, then the developer want's to run their local PELRAVEX (in which case they will set SC_EXE_DIR).
                if (env != null && env.Equals("0"))
                {
                    if (_overrideNotificationEnabled)
                    {
                        _overrideNotificationEnabled = false;
                    }

                    // Take the developer's local install path chosen in SC_EXE_DIR and replace the "debug" path with "release" path
                    string configsPath = Environment.GetEnvironmentVariable(SCExecutableEnvironmentVar);
                    // The separators are escaped because a backslash is a regex metacharacter, and
                    // matching only a whole debug folder between separators leaves names such as
                    // debugger alone. Example: C:\dev\Debug\bin becomes C:\dev\release\bin, with
                    // the replacement always in lower case.
                    string debug = Regex.Escape(string.Format("{0}debug{0}", Path.DirectorySeparatorChar));
                    string release = string.Format("{0}release{0}", Path.DirectorySeparatorChar);
                    // Regex.Replace throws ArgumentNullException if SC_EXE_DIR is not set while
                    // ANS_USE_PELRAVEX_INSTALL is "0".
                    return Regex.Replace(configsPath, debug, release, RegexOptions.IgnoreCase);
                }
                else
                {
                    // Otherwise use the install path from the registry.
                    // If there is none, then it will use SC_EXE_DIR.

                    string installPath = string.Empty;
                    
                    using (RegistryKey SCExe = Registry.ClassesRoot.OpenSubKey(SCRegKeyLocationKey))
                    {
                        try
                        {
                            // GetValueKind throws when the Path value is absent, and the catch
                            // turns that into the SC_EXE_DIR fallback; a value of another kind, or
                            // an empty string, falls back the same way.
                            if (SCExe != null && SCExe.GetValueKind("Path") == RegistryValueKind.String)
                            {
                                installPath = (string) SCExe.GetValue("Path", "");

                                if (!string.IsNullOrEmpty(installPath))
                                {
                                    return installPath;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //Error - ignore.
                        }

                        // Also reached when the subkey does not exist, since SCExe is then null
                        // and the using block accepts a null key.
                        return Environment.GetEnvironmentVariable(SCExecutableEnvironmentVar);
                    }
                }
            }
        }

        /// <summary>
        /// Path of the executable to use.
        /// For non-embedded scenarios, and for embedded scenarios in the same folder as the owner process,
        /// this value will be the location of the running executable.
        /// For other embedded scenarios, this value will be the oblalio.exe in the embedded install path.
        /// </summary>
        public string ExeFilePath
        {
            get
            {
                if (exeFilePath == null)
                {
                    // Running standalone, or embedded in the same folder, skips the lookup
                    // entirely. A null from EmbeddedExeFilePath, which happens when SC_EXE_DIR is
                    // unset and the registry has no path, falls back to the running executable.
                    string embeddedExePath = IsEmbedded && !IsEmbeddedSameFolder ? EmbeddedExeFilePath : null;
                    if (embeddedExePath != null)
                    {
                        // Run the oblalio.exe to keep all the deployments under one location.
                        exeFilePath = Path.Combine(embeddedExePath, "oblalio.exe");
                    }
                    else
                    {
                        exeFilePath = System.Windows.Forms.Application.ExecutablePath;
                    }
                }
                // Cached statically, so later changes to the environment variables or registry do
                // not change the result.
                return exeFilePath;
            }
        }

        /// <summary>
        /// Returns the directory containing the ExeFilePath
        /// </summary>
        public string ExeDirectory
        {
            get { return Path.GetDirectoryName(ExeFilePath); }
        }

        /// <summary>
        /// Returns the name of executable excluding extension.
        /// </summary>
        public string ExeNameWithoutExtension
        {
            // Do not use the EXE File Path here, because even for embedded in the same directory, we want _this_ executable name, not the setup-owner name.
            get { return Path.GetFileNameWithoutExtension(Instance.EmbeddingType == EmbeddingType.LightweightView ? System.Windows.Forms.Application.ExecutablePath : ExeFilePath); }
        }

        /// <summary>
        /// Gets the APPDATA folder for the OblaLio program with the NAME as the ExeNameWithoutExtension property.
        /// </summary>
        /// <returns>Gets the application data folder path.</returns>
        public string GetAppDataFolder()
        {
            // Uses the roaming ApplicationData folder, named after ExeNameWithoutExtension, e.g.
            // oblalio for an embedded install pointing at oblalio.exe; the folder is not created
            // here.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ExeNameWithoutExtension);
        }

        public bool MelmedexAddinsLoaded
        {
            get
            {
                return IMainForm.MelmedexAddinsLoaded;
            }
        }

        /// <summary>
        /// Otherwise suppression is on when any one of the license, the two incubator options or
        /// the loaded add-ins says Melmedex; the add-in check reads IMainForm, so it throws if the
        /// main form is null while the earlier checks are false.
        /// </summary>
        public bool EnableSuppress {
            get {
                // The SpecialResults license turns suppression off regardless of any Melmedex
                // licensing or add-ins.
                if (License.Instance.SpecialResults)
                {
                    return false;
                }

                return License.Instance.IsMelmedex || IncubatorOptions.MelmedexMeshingIntegration || IncubatorOptions.MelmedexModelingIntegration || IMainForm.MelmedexAddinsLoaded;
           } }

        public bool SpecialResultsActive {
            // The only main-form accessor here that tolerates a missing main form: the
            // null-conditional read yields false instead of throwing.
            get { return IMainForm?.SpecialResultsActive ?? false; } }

        public void ShowSrLegend(bool on)
        {
            IMainForm.ShowSrLegend(on);
        }

        public void SetCurrentSolution(object solutionEval)
        {
            IMainForm.SetCurrentSolution(solutionEval);
        }

        public void UpdateSrGeometry()
        {
            IMainForm.UpdateSrGeometry();
        }

        public bool TryDeleteSolution(object solutionEval)
        {
            return IMainForm.TryDeleteSolution(solutionEval);
        }

        public bool TryDeleteSrEval(IEvaluation eval)
        {
            return IMainForm.TryDeleteSrEval(eval);
        }

        public object CurrentSolution {
            get {
                return IMainForm.GetCurrentSolution();
            }
        }

        public bool SrResultsShown {
            get {
                return IMainForm.SrResultsShown;
            }
            set {
                IMainForm.SrResultsShown = value;
            } }

        public bool SrResultsShowMaxMin
        {
            get
            {
                return IMainForm.SrResultsShowMaxMin;
            }
            set
            {
                IMainForm.SrResultsShowMaxMin = value;
            }
        }

        public int CurrentSrDisplayMode
        {
            get
            {
                return IMainForm.CurrentSrDisplayMode;
            }

        }

        public bool SrCutPlaneOn {
            get {
                return IMainForm.SrCutPlaneOn;
            }
            set {
                IMainForm.SrCutPlaneOn = value;
            } }

        public bool SrStreamlinesOn {
            get {
                return IMainForm.SrStreamlinesOn;
            }
            set {
                IMainForm.SrStreamlinesOn = value;
            } }

        public bool SrParticlesOn {
            get {
                return IMainForm.SrParticlesOn;
            }
            set {
                IMainForm.SrParticlesOn = value;
            } }

        public bool SrDeformationOn {
            get {
                return IMainForm.SrDeformationOn;
            }
            set {
                IMainForm.SrDeformationOn = value;
            } }

        /// <summary>
        /// Returns the same main-form value as SrLICOn.
        /// </summary>
        public bool SrVectorToolOn {
            get {
                return IMainForm.SrLICOn;
            } }

        public bool SrLICOn {
            get {
                return IMainForm.SrLICOn;
            } }

        public bool AnySrResultsShown {
            get {
                return IMainForm.AnySrResultsShown;
            } }

        public bool AnySrVisualizationToolsOn
        {
            get
            {
                return IMainForm.AnySrVisualizationToolsOn;
            }
        }

        public bool SrAnimationOn {
            get
            {
                return IMainForm.SrAnimationOn;
            }
        }

        public void ExportSurfaceResultsAsGltf(string filePath, int resultType)
        {
            IMainForm.ExportSurfaceResultsAsGltf(filePath, resultType);
        }

        public void ExportDeformedSurfaceResultsAsGltf(string filePath, int resultType, float deformationScale = 1.0f)
        {
            IMainForm.ExportDeformedSurfaceResultsAsGltf(filePath, resultType, deformationScale);
        }

        public bool SrSolverConverged {
            get {
                return IMainForm.SrSolverConverged;
            }
        }

        public bool SrCanConverge {
            get {
                return IMainForm.SrCanConverge;
            }
        }

        public bool SrSolverPausedOrNotStarted {
            get
            {
                return IMainForm.SrSolverPausedOrNotStarted;
            }
        }

        public bool SrIsTransientSolver {
            get {
                return IMainForm.SrIsTransientSolver;
            }
        }

        public float? SrCurrentFluidSolverTime {
            get {
                return IMainForm.SrCurrentFluidSolverTime;
            }
        }

        public float? SrCurrentTransientSolverTime {
            get {
                return IMainForm.SrCurrentTransientSolverTime;
            }
        }

        public double SrCompositeBandwidth {
            get {
                return IMainForm.SrCompositeBandwidth;
            } set {
                IMainForm.SrCompositeBandwidth = value;
            } }

        public double SrCompositeCenter {
            get {
                return IMainForm.SrCompositeCenter;
            } set {
                IMainForm.SrCompositeCenter = value;
            } }

        public double SrIsoSurfaceValue {
            get {
                return IMainForm.SrIsoSurfaceValue;
            } set {
                IMainForm.SrIsoSurfaceValue = value;
            } }

        /// <summary>
        /// Does nothing unless special results are active, as does ResetSolver below, so calling
        /// either outside that mode has no effect.
        /// </summary>
        public void StartSolver()
        {
            if (SpecialResultsActive)
            {
                IMainForm.StartSolver();
            }
        }

        /// <summary>
        /// Returns early when the solver is already paused or was never started, so the main form
        /// only receives a pause request for a running solver.
        /// </summary>
        public void PauseSolver()
        {
            if (!SpecialResultsActive || SrSolverPausedOrNotStarted)
            {
                return;
            }

            IMainForm.PauseSolver();
        }

        public void ResetSolver()
        {
            if (SpecialResultsActive)
            {
                IMainForm.ResetSolver();
            }
        }

        public float SolverFidelity {
            get {
                return IMainForm.SolverFidelity;
            }
            set {
                IMainForm.SolverFidelity = value;
            }
        }

        public void SetSolverTestingResolution(uint value)
        {
            IMainForm.SetSolverTestingResolution(value);
        }

        public void SetTransientSolverEndTime(float value)
        {
            IMainForm.SetTransientSolverEndTime(value);
        }

        public void SrSetLocationForCurrentStreamlines(IFrame frame)
        {
            IMainForm.SrSetLocationForCurrentStreamlines(frame);
        }

        public void SrSetSizeForCurrentStreamlines(double xRadius, double yRadius)
        {
            IMainForm.SrSetSizeForCurrentStreamlines(xRadius, yRadius);
        }

        public bool SrExportActiveStreamlines(string filePath)
        {
            return IMainForm.SrExportActiveStreamlines(filePath);
        }

        public bool IsTopologyOptimizationEnabled
        {
            get
            {
                return IMainForm.IsTopologyOptimizationEnabled;
            }
        }

        public void EnableTopologyOptimization(bool on)
        {
            IMainForm.EnableTopologyOptimization(on);
        }

        public void SetTopoOptTargetReduction(double percentReduction)
        {
            IMainForm.SetTopoOptTargetReduction(percentReduction);
        }

        public void SetTopoOptInflation(double inflation)
        {
            IMainForm.SetTopoOptInflation(inflation);
        }

        public void SetTopoOptMaxIterations(int maxIterations)
        {
            IMainForm.SetTopoOptMaxIterations(maxIterations);
        }

        public void CleanupSrDocument(IDocument document)
        {
            IMainForm.CleanupSrDocument(document);
        }
        
        public bool IsInactiveSrArchiverLoad
        {
            get
            {
                return IMainForm.IsInactiveSrArchiverLoad;
            }
        }

        public string BuildJournalOptionsString(params object[] parameters)
        {
            return IMainForm.BuildJournalOptionsString(parameters);
        }

        /// <summary>
        /// With the SpecialResults license the fixed MinimalColors palette applies. Otherwise the
        /// colors come from the DotNetBar global renderer, but only when both the renderer and its
        /// color table are the Office2007 types; any other renderer leaves the grid's colors
        /// untouched.
        /// </summary>
        public static void SetPropertyGridBackgroundColor(PropertyGrid propertyGrid)
        {
            if (!License.Instance.SpecialResults)
            {
                // put in check for Office2007
                if (GlobalManager.Renderer is Office2007Renderer ro07 && ro07.ColorTable is Office2007ColorTable ctOr07)
                {
                    propertyGrid.BackColor = ctOr07.LegacyColors.PanelBackground;
                    propertyGrid.HelpBackColor = ctOr07.LegacyColors.DockSiteBackColor2;
                    propertyGrid.LineColor = ctOr07.LegacyColors.DockSiteBackColor;
                }
            }
            else
            {
                propertyGrid.BackColor = MinimalColors.GridBackColor;
                propertyGrid.LineColor = MinimalColors.GridLineColor;
                propertyGrid.HelpBackColor = MinimalColors.GridHelpBackColor;
            }
        }
    }
}
