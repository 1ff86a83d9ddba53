/*
 * Adds help, catalog and sample-project commands to the host ribbon, maps each command name to a
 * web address, and switches the host executable to IE 11 browser emulation while the add-in is
 * loaded. Connect checks whether an emulation value already exists, records the answer in
 * createdEmulationSetting, and then writes the value. Disconnect removes the value only when
 * Connect created it. The capsules array is built when the instance is constructed, so GetUrl runs
 * for each web-window capsule at that point, using the locale and registry values of that moment.
 * Initialize then sets helpLocale and initializes each capsule, and OnInitialized opens the start
 * page. Static helpers handle locale mapping, localized file names, registry reads and writes, and
 * reachability probes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Resources;

using System.Diagnostics;
using System.Runtime.InteropServices; // for COM interop
using System.Net;
using System.Text.RegularExpressions;
using OblaLio.Api.V17;
using OblaLio.Api.V17.Extensibility;
using OblaLio.Api.V17.Modeler;
using OblaLio.DSMAddin.Properties;
using OblaLio.Api.V17.Geometry;
using Microsoft.Win32;
using OblaLio.Api.V17.Unsupported.Internal;

namespace OblaLio.DSMAddin
{
    using global::OblaLio.Api.V17;
    /// <summary>
    /// Instance state is the emulation flag shared by Connect and Disconnect. The help-locale
    /// fields are static, so the help probe result is cached across calls to GetUrl.
    /// </summary>
    public class DSMAddin : AddIn, IExtensibility, ICommandExtensibility, IRibbonExtensibility
    {
        /// <summary>
        /// Holds the locale for which useEnHelp was last worked out; GetUrl probes again when the
        /// current locale differs from it.
        /// </summary>
        private static string helpLocale;
        private static bool useEnHelp;
        /// <summary>
        /// Read once, when the type is initialized, from the process command line; when true, the
        /// start page and quick guide use preview addresses.
        /// </summary>
        private static bool useTestUrls = TestUrls();
        /// <summary>
        /// Stays false until the first help request has probed the localized help index.
        /// </summary>
        private static bool checkedOnlineHelpExists = false;

        /// <summary>
        /// Joined with IeEmulationKey to form the per-user feature-control path used by Connect,
        /// Disconnect and GetBrowserEmulationKey.
        /// </summary>
        private const string IeFeatureContorlKey = "Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\";
        private const string IeEmulationKey = "FEATURE_BROWSER_EMULATION";
        /// <summary>
        /// Value name under the emulation key; the data stored against it applies to the process
        /// with this executable name.
        /// </summary>
        private const string OblaLioValueString = "OblaLio.exe";
        /// <summary>
        /// DWORD data that selects IE 11 emulation for the named executable.
        /// </summary>
        private const int IE11BrowserEmulation = 11000;

        /// <summary>
        /// Root for the help and quick-reference paths that GetUrl builds.
        /// </summary>
        private const string gardaTraHelpUrlRoot = "http://help.cad-vendor.example/dsm";
        /// <summary>
        /// Version segments inserted into the help and quick-reference paths.
        /// </summary>
        private const string DsmVersion = "6.0";
        private const string DsmQRCVersion = "5.0";
        /// <summary>
        /// Current-user key that holds the RSUserID and RegisteredJobTitle values read in this
        /// class.
        /// </summary>
        private const string RsRegInfokey = "Software\\OblaLio\\RS";

        /// <summary>
        /// Ribbon tab, groups and buttons in ribbon order; entries built with only a name and a
        /// label act as the tab and group headers. Each web capsule's address is computed here, at
        /// construction.
        /// </summary>
        private readonly CommandCapsule[] capsules = new CommandCapsule[]
        {
            new CreateWebWindowCapsule("OblaLio.DSMAddin.TracePartsCatalog", Resources.OpenTracePartsText, Resources.TraceParts16, Resources.TracePartsImage, Resources.OpenTracePartsHint, GetUrl("OblaLio.DSMAddin.TracePartsCatalog")),

            new CreateWebWindowCapsule("OblaLio.DSMAddin.TracePartsRequirements", Resources.TracePartsRequirementsText, Resources.TraceParts16, Resources.TracePartsImage, string.Empty, GetUrl("OblaLio.DSMAddin.TracePartsRequirements")),

            new CommandCapsule("OblaLio.DSMAddin.RsHelpRibbonTab", Resources.RibbonTabText),
            new CommandCapsule("OblaLio.DSMAddin.LearnGroup", Resources.RibbonLearnGroupText),
            new CreateWebWindowCapsule("OblaLio.DSMAddin.StartPage", Resources.StartPageText, Resources.DSM16, Resources.DSM32, Resources.StartPageHint, GetUrl("OblaLio.DSMAddin.StartPage")),
            new CreateWebWindowCapsule("OblaLio.DSMAddin.DSMHelp", Resources.DSMHelpText, Resources.DSMHelpImage16, Resources.DSMHelpImage, Resources.DSMHelpHint, GetUrl("OblaLio.DSMAddin.DSMHelp")),
            new CreateWebWindowCapsule("OblaLio.DSMAddin.Tutorials", Resources.TutorialsText, Resources.TutorialImage16, Resources.TutorialImage, Resources.TutorialsHint, GetUrl("OblaLio.DSMAddin.Tutorials")),
            new OpenQrc(),
            new OpenGesturesCard(),


            new CommandCapsule("OblaLio.DSMAddin.InteractGroup", Resources.RibbonInteractGroupText),
            new CreateWebWindowCapsule("OblaLio.DSMAddin.Forum", Resources.ForumText, Resources.ForumImage16, Resources.ForumImage, Resources.ForumHint, GetUrl("OblaLio.DSMAddin.Forum")),
            new CreateWebWindowCapsule("OblaLio.DSMAddin.SupportCenter", Resources.SupportCenterText, Resources.SupportCenter16, Resources.SupportCenter, Resources.SupportCenterHint, GetUrl("OblaLio.DSMAddin.SupportCenter")),


            new CommandCapsule("OblaLio.DSMAddin.ExampleProjectsGroup", Resources.RibbonExampleProjectGroupText),
            new OpenSampleProject("OblaLio.DSMAddin.ExampleElectronicDesign", Resources.ExampleElectronicDesignText, Resources.RsExampleElectronics, Resources.ExampleElectronicDesignHint, Resources.ExampleElectronicDesignName),
            new OpenSampleProject("OblaLio.DSMAddin.ExampleAutomationDesign", Resources.ExampleAutomationDesignText, Resources.RsExampleAutomation, Resources.ExampleAutomationDesignHint, Resources.ExampleAutomationDesignName),
            new OpenSampleProject("OblaLio.DSMAddin.UserProjects", Resources.UserProjectsText, Resources.RsUserProjects, Resources.UserProjectsHint, Resources.UserProjectsName),
            new OpenSampleProject("OblaLio.DSMAddin.SoftwareUpdate", Resources.SoftwareUpdateText, Resources.RsUserProjects, Resources.SoftwareUpdateHint, Resources.SoftwareUpdateName),

            new CommandCapsule("OblaLio.DSMAddin.DiscoveryUpgradeGroup", Resources.DiscoveryUpgradeGroupText),
            new OpenSampleProject("OblaLio.DSMAddin.Simulation", Resources.SimulationText, Resources.AdditiveMfgDeviation32, Resources.SimulationHint, Resources.SimulationName),

            new CommandCapsule("OblaLio.DSMAddin.AboutGroup", Resources.RibbonAboutGroupText),
            new About(),
        };

        /// <summary>
        /// Read at construction; it is an empty string when the key or value is missing.
        /// </summary>
        private readonly string jobRole = GetStringFromRegistry(RsRegInfokey, "RegisteredJobTitle");

        /// <summary>
        /// Maps registration job titles to example project types. A title not listed here has no
        /// entry, so a plain indexer lookup on it throws.
        /// </summary>
        private Dictionary<string, ExampleProjectType> jobRoleToExampleProjectMapping = new Dictionary<string, ExampleProjectType>
        {
            { "Electronics Design Engineer", ExampleProjectType.Electronics },
            { "Mechanical Engineer", ExampleProjectType.Automation },
            { "Consultant/Freelancer", ExampleProjectType.Electronics },
            { "PCB Layout Engineer", ExampleProjectType.Electronics },
            { "Electrical Designer", ExampleProjectType.Automation },
            { "Machine/Panel Builder", ExampleProjectType.Automation },
            { "Engineering Management", ExampleProjectType.Electronics },
            { "Field Applications Engineer", ExampleProjectType.Electronics },
            { "Service/Production Engineer", ExampleProjectType.Electronics },
            { "Maintenance Engineer", ExampleProjectType.Automation },
            { "Educator/Student", ExampleProjectType.Electronics },
            { "Sales/Marketing", ExampleProjectType.Electronics },
            { "Personal use/Not Applicable", ExampleProjectType.Electronics },
            { "Other (please enter)", ExampleProjectType.Electronics },
        };

        /// <summary>
        /// True when Connect found no emulation value of its own, so Disconnect knows the value is
        /// its to remove.
        /// </summary>
        private bool createdEmulationSetting = false;

        private int sampleProjectOpenCount;

        private enum ExampleProjectType
        {
            Automation = 0,
            Electronics = 1,
        }

        /// <summary>
        /// Records whether an emulation value existed, then writes 11000 under HKCU, creating the
        /// key if needed. Failures are only traced, and the method returns true in every case, so
        /// the add-in still loads.
        /// </summary>
        public bool Connect()
        {
            var emulationKey = GetBrowserEmulationKey();
            // A missing key and a missing value both count as created here. A value that already
            // existed, even one holding a different number, is overwritten now but kept on
            // disconnect.
            createdEmulationSetting = emulationKey == null || emulationKey.GetValue(OblaLioValueString) == null;
            // The probe handle is closed before CreateSubKey reopens the same path for writing.
            emulationKey?.Close();

            try
            {
                using (RegistryKey sk = Registry.CurrentUser.CreateSubKey(
                    IeFeatureContorlKey + IeEmulationKey,
                    RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    if (sk != null)
                    {
                        sk.SetValue(OblaLioValueString, IE11BrowserEmulation, RegistryValueKind.DWord);
                    }
                    else
                    {
                        Trace.WriteLine(
                            string.Format("Unable to open or create {0}{1} subkey for IE emulation. Things may not work.",
                                          IeFeatureContorlKey, IeEmulationKey));
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Unable to set value for IE emulation. Things may not work.\n{0}", ex.Message));
                Trace.WriteLine("Unable to set value for IE emulation. Things may not work.\n{0}", ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Settings are saved first, so they persist even when there is no registry cleanup to do.
        /// </summary>
        public void Disconnect()
        {
            Properties.Settings.Default.Save();

            // A value that existed before Connect ran is left in place.
            if (!createdEmulationSetting)
                return;

            RegistryKey key = GetBrowserEmulationKey();

            if (key == null)
                return;

            try
            {
                // DeleteValue throws if the value is already gone; that is traced, and finally
                // still closes the key.
                key.DeleteValue(OblaLioValueString);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to delete value " + OblaLioValueString + " from registry.\n" + ex.Message);
            }
            finally
            {
                key.Close();
            }
        }

        /// <summary>
        /// Opens the key for writing. It returns null when the key does not exist or when opening
        /// throws, for example for lack of permission.
        /// </summary>
        private RegistryKey GetBrowserEmulationKey()
        {
            try
            {
                return Registry.CurrentUser.OpenSubKey(IeFeatureContorlKey + IeEmulationKey, true);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Couldn't get key for IE emulation options.\n{0}", ex.Message);
                Trace.WriteLine("Couldn't get key for IE emulation options.\n{0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sets helpLocale before the capsules initialize. The first help request still probes,
        /// because checkedOnlineHelpExists starts false.
        /// </summary>
        public void Initialize()
        {
            Trace.WriteLine("Initialize 1");
            helpLocale = GetLocale();

            foreach (var capsule in capsules)
            {
                capsule.Initialize();
            }

            Trace.WriteLine("Initialize 2");

            Trace.WriteLine("Initialize 3");
        }

        /// <summary>
        /// Returns the ribbon markup stored as a string resource.
        /// </summary>
        public string GetCustomUI()
        {
            return Properties.Resources.Ribbon;
        }

        protected override void OnInitialized()
        {
            Trace.WriteLine("DSMAddin OnInitialized");
            // Opens the start-page web window once the host reports that initialization is
            // complete.
            Command.Execute("OblaLio.DSMAddin.StartPage");

            base.OnInitialized();
        }
        #region Main part of MAPPING Commands to URLs
        /// <summary>
        /// Passes no fallback, so a command name with no mapping gets the default page.
        /// </summary>
        internal static string GetUrl(string commandName)
        {
            return GetUrl(commandName, string.Empty);
        }
        /// <summary>
        /// Encodes the UTF-8 bytes as Base64; for example, "ab" (bytes 0x61 0x62) gives "YWI=".
        /// </summary>
        internal static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Chooses an address by command name. Names that match no branch return origUrl, or a
        /// fixed default page when origUrl is null or empty. The registry user id and the locale
        /// are read again on every call.
        /// </summary>
        internal static string GetUrl(string commandName, string origUrl)
        {
            Trace.WriteLine("GetUrl " + commandName + ", " + origUrl);

            var RSUserID = GetStringFromRegistry(RsRegInfokey, "RSUserID");
            var locale = GetLocale();

            // The test switch takes priority. Otherwise the language prefix picks a page: "de-DE"
            // gives the German page, and a language not listed, such as "es-ES", gets the generic
            // page.
            if (commandName == "OblaLio.DSMAddin.StartPage")
            {
                if (useTestUrls)
                    return string.Format(@"http://preview.catalog-host.example/startpage.aspx?langCode={0}&userID={1}", locale, RSUserID);
                if (locale.StartsWith("en"))
                    return "https://www.parts-supplier.example/gardatra/mechanical-tool-start-page?_locale=eng";
                if (locale.StartsWith("ja"))
                    return "https://www.parts-supplier.example/gardatra/mechanical-tool-start-page-jp?_locale=jpn";
                if (locale.StartsWith("de"))
                    return "https://www.parts-supplier.example/gardatra/mechanical-tool-start-page-de?_locale=deu";
                if (locale.StartsWith("fr"))
                    return "https://www.parts-supplier.example/gardatra/mechanical-tool-start-page-fr?_locale=fra";
                if (locale.StartsWith("zh"))
                    return "https://www.parts-supplier.example/gardatra/mechanical-tool-start-page-cn?_locale=chn";
                return "https://www.parts-supplier.example/gardatra/mechanical-tool-start-page";
            }
            else if (commandName == "OblaLio.DSMAddin.QuickGuide")
            {
                if (useTestUrls)
                    return string.Format(@"http://preview.catalog-host.example/quickguide.aspx?langcode={0}", locale);
                return string.Format(@"http://www.parts-delivery.example/dsm/quickguide.aspx?langCode={0}", locale);
            }
            else if (commandName == "OblaLio.DSMAddin.TracePartsCatalog")
            {
                // Appends a fixed domain to the registry user id with its spaces removed. If the
                // result fails this email-style pattern, a fixed generic id is used instead. For
                // example, an empty id yields an address with nothing before the "@", which the
                // pattern rejects. The "f_Email=" string is then Base64-encoded into the tp_p1
                // parameter.
                Regex r = new Regex(@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,63}|[0-9]{1,3})$");
                string s = RSUserID.Replace(" ", string.Empty) + "@id.parts-supplier.example";
                string Pre64ID = "f_Email=" + s;
                if (!r.IsMatch(s))
                {
                    Pre64ID = "f_Email=DSM.user@id.parts-supplier.example";
                }
                var tpURL = @"https://www.traceparts.com/els/gardatra-mechanical/goto?CatalogPath=RS_COMPONENTS&tp_p1=";
                Trace.WriteLine("Pre-64 ID is " + Pre64ID);
                tpURL = tpURL + Base64Encode(Pre64ID);
                Trace.WriteLine("Traceparts URL is " + tpURL);
                return tpURL;
            }
            else if (commandName == "OblaLio.DSMAddin.TracePartsRequirements")
            {
                return @"http://www.parts-supplier.example/gardatra/electronics/eng/knowledge-item/3d-catalogue-setup-for-gardatra-mechanical";
            }
            else if (commandName == "OblaLio.DSMAddin.Tutorials")
            {
                return @"https://www.parts-supplier.example/gardatra/login?return_to=/gardatra/learn-gardatra-mechanical";
            }
            else if (commandName == "OblaLio.DSMAddin.Forum")
            {
                return @"https://www.parts-supplier.example/gardatra/gardatra-mechanical-forums";
            }
            else if (commandName == "OblaLio.DSMAddin.SupportCenter")
            {
                return @"https://www.parts-supplier.example/gardatra/login?return_to=/gardatra/support-centre";
            }
            else if (commandName == "OblaLio.DSMAddin.DSMHelp")
            {
                // The help path uses the neutral language: "de-DE" becomes "de" and "zh-TW"
                // becomes "zh-Hant".
                var scLang = MapToNeutralScLang(locale);
                var DSMHelpUrl = $"{gardaTraHelpUrlRoot}/{DsmVersion}/{scLang}/{"index.html"}";
                // The network probe runs only on the first request or after the locale changes,
                // and its result is cached in useEnHelp. A localized page that was unreachable
                // once therefore keeps English help until the locale changes.
                if (!checkedOnlineHelpExists || locale != helpLocale)
                {
                    useEnHelp = !OnlineLocalizedFileExists(DSMHelpUrl);
                    checkedOnlineHelpExists = true;
                    helpLocale = locale;
                }
                if (useEnHelp)
                    DSMHelpUrl = $"{gardaTraHelpUrlRoot}/{DsmVersion}/{"en"}/{ "index.html"}";
                return DSMHelpUrl;
            }
            else if (commandName == "OblaLio.DSMAddin.OpenGesturesCard" || commandName == "OblaLio.DSMAddin.OpenQrc")
            {
                // Both commands share one folder address; no file name is appended here.
                return $"{gardaTraHelpUrlRoot}/{ "pdf"}/{ DsmQRCVersion}/";
            }

            if (string.IsNullOrEmpty(origUrl))
                return @"http://www.parts-supplier.example/gardatra/electronics/eng/page/mechanical";
            return origUrl;
        }
        #endregion
        #region Locale and file helpers

        /// <summary>
        /// The host locale is used unless it is empty or "default" in any letter case; in that case
        /// the current culture name is used. Either value passes through HandleNonStdLocales.
        /// </summary>
        internal static string GetLocale()
        {
            string TempLocale;
            if (string.IsNullOrEmpty(DsmInfo.Locale) || (DsmInfo.Locale.ToLower() == "default"))
            {
                TempLocale = HandleNonStdLocales(System.Globalization.CultureInfo.CurrentCulture.Name);
            }
            else
            {
                TempLocale = HandleNonStdLocales(DsmInfo.Locale);
            }
            return TempLocale;
        }

        /// <summary>
        /// GardaTra, Mechanical  has extended culture settings for some languages to handle 
        /// different regional variants.
        /// This method will map the existing Culture/Locale settings into a form which GardaTra, Mechanical 
        /// can recognise and provide appropriate variant specific additions.
        /// </summary>
        /// <param name="origLocale">locale/culture value provided by host application</param>
        /// <returns>modified locale/culture value recognised by GardaTra, Mechanical</returns>
        internal static string HandleNonStdLocales(string origLocale)
        {
            // Locale reference list
            List<string> Exceptions_Tw_Hk = new List<string>(new string[] { "tw", "hk" }); // [en-tw] [en-hk]
            // Only the region subtags listed here cause a rewrite.
            List<string> Exceptions_Be = new List<string>(new string[] { "be" });          // [fr-be] 

            string origSubLocale, origLang;
            // A locale with no hyphen, such as "en", is returned unchanged.
            int Idx = origLocale.IndexOf('-');

            if (Idx != -1)
            {
                origSubLocale = origLocale.Substring(Idx + 1);
            }
            else
            {
                return origLocale;
            }

            // The application's culture option overrules the system culture.
            if (string.IsNullOrEmpty(OblaLio.Api.V17.Application.UserOptions.Culture) || (OblaLio.Api.V17.Application.UserOptions.Culture.ToLower() == "default"))
            {
                // The language part comes from the application culture option or the system
                // culture, not from origLocale. For example, origLocale "zh-TW" with the culture
                // option "en" becomes "en-TW".
                origLang = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }
            else
            {
                origLang = OblaLio.Api.V17.Application.UserOptions.Culture;
            }

            // Modify Locale for en-tw, en-hk to support regional variants
            if (Exceptions_Tw_Hk.Contains(origSubLocale.ToLower()) && (origLang.ToLower() == "en"))
            {
                origLocale = string.Format("{0}-{1}", origLang, origSubLocale);
            }
            // Modify Locale for fr-be to support regional variants
            else if (Exceptions_Be.Contains(origSubLocale.ToLower()) && (origLang.ToLower() == "fr"))
            {
                origLocale = string.Format("{0}-{1}", origLang, origSubLocale);
            }

            // In all other cases the input is returned as given, with its original letter case.
            return origLocale;
        }

        /// <summary>
        /// Maps a locale to the language segment used in help paths. Simplified and Traditional
        /// Chinese regions become zh-Hans or zh-Hant, pt-BR stays whole, and anything else keeps
        /// its first two characters, so "fr-BE" gives "fr". Matching is case-sensitive, so "zh-cn"
        /// gives "zh". Input shorter than two characters makes Substring throw.
        /// </summary>
        internal static string MapToNeutralScLang(string localeIn)
        {
            var scLanguage = localeIn;
            HashSet<string> zhHansLocales = new HashSet<string> { "zh-CN", "zh-SG" };
            HashSet<string> zhHantLocales = new HashSet<string> { "zh-HK", "zh-TW", "zh-MO" };
            HashSet<string> ptBR = new HashSet<string> { "pt-BR" };

            if (zhHansLocales.Contains(localeIn))
                scLanguage = "zh-Hans";
            else if (zhHantLocales.Contains(localeIn))
                scLanguage = "zh-Hant";
            else if (!ptBR.Contains(localeIn))
                scLanguage = localeIn.Substring(0, 2);

            return scLanguage;
        }

        /// <summary>
        /// Inserts the language segment before the extension: "guide.pdf" under fr-FR becomes
        /// "guide.fr.pdf", and English leaves the name unchanged. Only the first two dot-separated
        /// parts are kept, so "a.b.pdf" in French becomes "a.fr.b".
        /// </summary>
        internal static string GetLocalizedFileName(string englishFilename)
        {
            string localizedFile = englishFilename;
            var base_newname = englishFilename.Split('.');
            var languageName = MapToNeutralScLang(GetLocale());
            if (languageName.ToLower() != "en")
            {
                localizedFile = base_newname[0] + "." + languageName + "." + base_newname[1];
            }

            return localizedFile;
        }

        internal static string GetLocalizedFileUrl(string englishFilename, string baseUrl)
        {
            string localizedFile = GetLocalizedFileName(englishFilename);

            // Trailing slashes on the base are trimmed, so exactly one slash separates it from the
            // file name.
            return baseUrl.TrimEnd('/') + "/" + localizedFile;
        }

        /// <summary>
        /// Looks for the localized file in the add-in assembly's folder. filePath is set even when
        /// the method returns false.
        /// </summary>
        internal static bool GetLocalizedFilePath(string englishFilename, out string filePath)
        {
            string executingAssemblyPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string localizedFile = GetLocalizedFileName(englishFilename);
            filePath = Path.Combine(executingAssemblyPath, localizedFile);

            if (!File.Exists(filePath))
                return false;

            return true;
        }

        /// <summary>
        /// Returns true only if the catalog address opens without an exception; any failure returns
        /// false. The stream is disposed without being read.
        /// </summary>
        internal static bool CheckTracePartsWebStatus()
        {
            try
            {
                using (WebClient Client = new WebClient())
                {
                    using (Client.OpenRead(GetUrl("OblaLio.DSMAddin.TracePartsCatalog")))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Registry Access Routines

        /// <summary>
        /// Reads a value from HKCU. It returns an empty string when the key or value is missing, or
        /// when anything throws; a non-string value fails the cast, is traced, and also yields an
        /// empty string.
        /// </summary>
        internal static string GetStringFromRegistry(string KeyName, string ValueName)
        {
            try
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey(KeyName);
                if (regKey != null)
                {
                    var Value = (string)regKey.GetValue(ValueName);
                    regKey.Close();
                    return Value ?? string.Empty;
                }

            }catch (Exception e)
            {
                Trace.WriteLine("Error getting license registry value: " + e.Message);
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns 0 when the key is missing. Unboxing throws for a missing (null) value or a
        /// non-DWORD value, and the catch turns that into 0 as well.
        /// </summary>
        internal static int GetDwordFromRegistry(string KeyName, string ValueName)
        {
            try
            {
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey(KeyName);
                if (regKey != null)
                {
                    int Value = (int)regKey.GetValue(ValueName);
                    regKey.Close();
                    return Value;
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine("Error getting license registry value: " + e.Message);
            }
            return 0;
        }
        /// <summary>
        /// CreateSubKey opens the key or creates it; errors are traced, not thrown.
        /// </summary>
        internal static void SaveStringToRegistry(String KeyName, String ValueName, String Value)
        {

            try
            {
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey(KeyName);
                regKey.SetValue(ValueName, Value, RegistryValueKind.String);
                regKey.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error setting license registry value: " + e.Message);
            }
        }


        /// <summary>
        /// Stores the value as a DWORD under HKCU and traces any failure instead of throwing.
        /// </summary>
        internal static void SaveDwordToRegistry(String KeyName, String ValueName, int Value)
        {

            try
            {
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey(KeyName);
                regKey.SetValue(ValueName, Value, RegistryValueKind.DWord);
                regKey.Close();
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error setting license registry value: " + e.Message);
            }
        }
        #endregion

        /// <summary>
        /// Looks for a "/TestUrls=value" argument, ignoring letter case; for example,
        /// "/TestUrls=true" gives true. The first matching argument decides. A match without
        /// exactly one "=", or with a value that is not a boolean, gives false.
        /// </summary>
        internal static bool TestUrls()
        {
            bool returnVal = false;

            foreach (string arg in new List<string>(Environment.GetCommandLineArgs()))
            {
                string trimmedArg = arg.Trim();
                if (trimmedArg.StartsWith("/" + "TestUrls", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] sides = trimmedArg.Split('=');
                    if (sides.Length != 2) return false;
                    if (bool.TryParse(sides[1], out returnVal)) break;
                    return false;
                }
            }
            return returnVal;
        }



        /// <summary>
        /// Any exception counts as missing, including HTTP error statuses, which GetResponse raises
        /// as WebException. The proxy is cleared, so the request is made directly. The response is
        /// disposed without being read.
        /// </summary>
        internal static bool OnlineLocalizedFileExists(string url)
        {
            try
            {
                var request = WebRequest.Create(url);
                request.Proxy = null;
                using (var response = request.GetResponse())
                {
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        internal static string StripHtml(string text)
        {
            // "<br/>" becomes a space before tags are removed, so "a<br/>b" gives "a b" rather
            // than "ab". Entities are decoded last, so "&lt;b&gt;" ends up as the literal text
            // "<b>" instead of being stripped. Only these two entities are decoded.
            return Regex.Replace(text.Replace("<br/>", " "), "<(.|\\n)*?>", string.Empty).Replace("&lt;", "<").Replace("&gt;", ">");
        }
    }
}
