using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Ribbon;
using Microsoft.Win32;
using OblaLio;
using OblaLio.AddIns;
using OblaLio.Api.V14.Internal;
using OblaLio.Api.V16.Internal;
using OblaLio.Api.V17.Internal;
using OblaLio.Api.V18.Internal;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V20.Internal;
using OblaLio.Api.V21.Internal;
using OblaLio.Api.V22.Internal;
using OblaLio.Api.V23.Internal;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>Handles the OEM and/or applications settings.</summary>
        private void AdjustOEMSettings()
        {
            // If Melmedex Licensed, change Zoom and Pan to Melmedex specific interaction.
            if (License.Instance.PELRAVEXBasic || License.Instance.DiscoveryOblaLio)
            {
                commandContainer.zoomCommand.Hint = OblaLio.Properties.Resources.MelmedexZoomCommandHint;
                commandContainer.panCommand.Hint = OblaLio.Properties.Resources.MelmedexPanCommandHint;

                if (UserSettings.Default.AdjustMelmedexSettings)
                {
                    // Melmedex mouse control
                    UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Zooms;
                    UserSettings.Default.SpinStyle = NavigationStyle.DragLeftButton;
                    UserSettings.Default.PanStyle = NavigationStyle.MMBandShift;
                    UserSettings.Default.ZoomStyle = NavigationStyle.RMB;  // So all buttons produce something.
                    UserSettings.Default.ZoomInDirection = ZoomInDirection.Forward;
                    UserSettings.Default.ZoomInWheelDirection = ZoomInDirection.Forward;
                    UserSettings.Default.TopViewDirection = TopViewDirection.Bottom;
                    UserSettings.Default.ClipViewShape = ClipViewShape.Box;

                    // Block modeling ribbon and architecture
                    // in embedded situation (WorkbenchSC)
                    if (ApplicationHelper.Instance.IsEmbedded)
                    {
                        UserSettings.Default.BlockingSettings.EnableAdvancedTools = false;
                    }

                    // Clearing this flag makes the Melmedex defaults apply only once, so later starts
                    // keep any changes the user made. It is a separate flag from
                    // AdjustOEMSettings, so the OEM blocks below still run.
                    UserSettings.Default.AdjustMelmedexSettings = false;
                }
            }

            // If PELSAREX Licensed and appropriate, change Zoom and Pan to PELSAREX specific interaction.
            if (License.Instance.IsPELSAREX && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Zooms;
                UserSettings.Default.SpinStyle = NavigationStyle.MMB;
                UserSettings.Default.PanStyle = NavigationStyle.ShiftAndLeft;
                UserSettings.Default.ZoomStyle = NavigationStyle.MiddleButtonSpin;
                UserSettings.Default.ZoomInDirection = ZoomInDirection.Backward;
                UserSettings.Default.RotationStyle = RotationStyle.ArcBall;
                UserSettings.Default.RotateAboutPreselected = true;
                UserSettings.Default.ShowSpinCenter = false;

                UserSettings.Default.FileSettings.Stl.IsBinary = true;
                UserSettings.Default.FileSettings.Stl.OutputOption = StlOutputOption.ObjectsAndMultiSolids;
                UserSettings.Default.FileSettings.Stl.ResolutionType = StlResolutionType.Deviation;
                // The angle and deviation are used together with the Deviation resolution type set
                // above.
                UserSettings.Default.FileSettings.Stl.Angle = 10.0;
                UserSettings.Default.FileSettings.Stl.Deviation = 0.000005;
                // Each OEM block below checks AdjustOEMSettings and most clear it, so the first
                // matching licence wins. For example, a PELSAREX licence stops the oblavel and
                // GALVONIX blocks from running in the same start.
                UserSettings.Default.AdjustOEMSettings = false;

                // The DefaultPullExtrudeBehavior seems to get reset each time we start SC
                // unless we set it here.
                UserSettings.Default.DefaultPullExtrudeBehavior = DefaultPullExtrudeBehavior.SketchStays;


                UserSettings.Default.ShowOrigin = true;
            }

            // If oblavel Licensed and appropriate, remove setting for export hidden components.
            if (License.Instance.IsOblaVel && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenExport = false;
                UserSettings.Default.AdjustOEMSettings = false;
            }

            // if GALVONIX licensed and appropriate, change some settings.
            if (License.Instance.IsGALVONIX && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.SpinStyle = NavigationStyle.MMB;
                UserSettings.Default.PanStyle = NavigationStyle.DragLeftButton;
                UserSettings.Default.ZoomStyle = NavigationStyle.MMBandShift;
                UserSettings.Default.ZoomInDirection = ZoomInDirection.Backward;
                UserSettings.Default.ZoomInWheelDirection = ZoomInDirection.Backward;
                UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Zooms;
                UserSettings.Default.RotationStyle = RotationStyle.LocalY;
                UserSettings.Default.FileSettings.Stl.ImportType = STLInputOptions.ReconstructedSolid;
                UserSettings.Default.FileSettings.Parasolid.ExportVersion = ParasolidVersion.Version24;
                UserSettings.Default.UnitsMetricMassType = OblaLio.Numeric.MassType.Mass;
                UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenExport = false;
                UserSettings.Default.AdjustOEMSettings = false;

                // switch to 'en' on ui
                var engCulture = new System.Globalization.CultureInfo("en");

                // The culture is switched, and the language change applied, only when the UI is
                // not already in "en". This avoids an unneeded reload of the UI text.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != engCulture.Name)
                {
                    UserSettings.Default.UICulture = "en";

                    System.Threading.Thread.CurrentThread.CurrentUICulture = engCulture;
                    ChangeLanguageNow();
                }
            }

            // If SyreVex Licensed and appropriate, change Mesh Selection Granularity,
            // Zoom and Pan to SyreVex specific interaction.
            if (License.Instance.IsSyreVex && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.ShowMeshSelectionOccluded = false;
                UserSettings.Default.Autosave = false;
                UserSettings.Default.MeshSectionFitCurves = false;

                // SyreVex navigation style.
                UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Zooms;
                // This block never clears AdjustOEMSettings, so the ELLEVIA, VALDANO, Flow,
                // embedded and special results blocks can still apply after it.
                UserSettings.Default.MeshSelectionGranularity = MeshSelectionGranularity.Meshes;

                // Syrevex Wrap specific ribbon style.
                UserSettings.Default.RibbonStyle = RibbonStyle.SyreVexOffice2007Blue;

                // Mesh colour opttions
                UserSettings.Default.MeshHighlightColorScheme = HighlightColorScheme.ThinTransparent;
                UserSettings.Default.MeshPrimarySelectColor = Color.FromArgb(255, 0, 0);
                UserSettings.Default.MeshPrimaryHighlightSelectColor = Color.FromArgb(128, 0, 0);
                UserSettings.Default.MeshPrimaryHighlightColor = Color.FromArgb(255, 192, 192);
                UserSettings.Default.MeshBackFaceColor = Color.FromArgb(100, 30, 30, 30);

                // Solids and surface highlight colors
                UserSettings.Default.HighlightColorScheme = HighlightColorScheme.Primary;

                // Syrevex normally want to see the origin.
                UserSettings.Default.ShowOrigin = true;

                // we want the grid to clip everything away
                // and dim under the grid
                UserSettings.Default.ClipSceneWithGrid = true;
                UserSettings.Default.DimSceneUnderGrid = true;

                // we do not want the grid to snap.
                // note: with current implementation setting to default
                // will use hasGridEverBeenClicked to trigger grid snapping.
                var oldSnap = UserSettings.Default.SnapSettings;
                oldSnap.SnapGrid = false;
                UserSettings.Default.SnapSettings = oldSnap;

                // This caps undo history at 20 steps for this licence.
                UserSettings.Default.MaxUndoSteps = 20;
            }

            // If ELLEVIA Licensed and appropriate, don't show the welcome screen.
            if (License.Instance.IsELLEVIA && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.ShowWelcomeScreen = false;
                UserSettings.Default.AdjustOEMSettings = false;
            }

            // TorbeFen installation could have different defaults
            if(License.Instance.IsTorbeFen)
            {
                UserSettings.Default.ShowRsAlliedRibbonTab = true;
                UserSettings.Default.ShowWelcomeScreen = false;
                UserSettings.Default.UseBomTemplateFile = true;
                UserSettings.Default.BomTemplateFileLocation = Path.Combine(Program.OblaLioAppDataDirectory(), "rsDefaultBomTemplate.scbomtemplate");
                UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Zooms;
                UserSettings.Default.ShowSpinCenter = true;
                UserSettings.Default.HighlightColorScheme = HighlightColorScheme.ThinTransparent;
                UserSettings.Default.ClipSceneWithGrid = true;
                UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport = false;
                UserSettings.Default.BetaOptions = false;
                UserSettings.Default.EnableLefthandMirrorTransforms = false;
                UserSettings.Default.DimSceneUnderGrid = false;
            }

            if(License.Instance.IsVallalia)
            {
                // This also runs on every start, with no one-time flag.
                UserSettings.Default.CheckForUpdatesOnStartup = false;
            }

            // The ELMEVIK and VALDANO branches form one else-if chain. VALDANO settings apply
            // only when neither ELMEVIK check is true.
            if (License.Instance.IsReducedELMEVIK)
            {
                // Disable ViewAxis (orientation widget) from viewport
                UserSettings.Default.ShowViewOrientation = false;
                UserSettings.Default.RadialMenuSettings.Enabled = false;

                UserSettings.Default.UseTemplateFile = true;
                UserSettings.Default.TemplateFileLocation = Path.Combine(Program.OblaLioAppDataDirectory(), "ELMEVIKTemplate.scdot");
                
                // Use a white background for drawings.
                UserSettings.Default.DrawingBackGroundColor = Color.FromArgb(255, 252, 252, 252);
            }
            else if (License.Instance.IsELMEVIK)
            {
                UserSettings.Default.UseTemplateFile = false;
            }
            // Beginning of VALDANO related settings.
            else if (License.Instance.IsTRUMPF && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.ClipSceneWithGrid = false;
                UserSettings.Default.ShowSplash = false;
                UserSettings.Default.ShowWelcomeScreen = false;
                UserSettings.Default.CheckForUpdatesOnStartup = false;
                UserSettings.Default.MouseWheelZoom = MouseWheelZoom.Zooms;

                //Autosave, UseBackgroundLoading
                UserSettings.Default.Autosave = false;
                UserSettings.Default.UseBackgroundLoading = false;
                UserSettings.Default.ZoomInDirection = ZoomInDirection.Forward;
                UserSettings.Default.ZoomInWheelDirection = ZoomInDirection.Forward;
                UserSettings.Default.AdjustOEMSettings = false;
                UserSettings.Default.DetailSettings = UserDetailSettings.CreateDefaultISODetailSettings();
                // This is a chained assignment, so both KeyShot tab settings become false.
                UserSettings.Default.ShowGetKeyShotTab = UserSettings.Default.ShowKeyShotTab = false;

                if (License.Instance.IsTRUMPFCell)
                {
                    UserSettings.Default.PreferShadedEnhanced = false;
                }
            }

            if (License.Instance.IsFlow && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.ShowCurvesCenters = false;
                UserSettings.Default.AdjustOEMSettings = false;
            }

            // Tweak some OEM settings that special logic doesn't reach.
            if (ApplicationHelper.Instance.IsEmbedded
                && UserSettings.Default.AdjustOEMSettings
                && !FullEmbedding.IsMultiWindowPrototype)
            {
                // Many OEMs want a solid colored background by default.
                UserSettings.Default.DesignBackground = SceneBackground.Solid;
                UserSettings.Default.AdjustOEMSettings = false;
            }

            // Special results options
            if (License.Instance.SpecialResults && IncubatorOptions.SpecialResultsTab && UserSettings.Default.AdjustOEMSettings)
            {
                UserSettings.Default.TessellationQuality = 7;
                UserSettings.Default.FirstLayerColor = MinimalColors.FirstLayerColor;
                UserSettings.Default.DesignBackGroundColor = MinimalColors.Background;
                UserSettings.Default.DesignBgGradientColor1 = MinimalColors.BackgroundGradient1;
                UserSettings.Default.DesignBgGradientColor2 = MinimalColors.BackgroundGradient2;
                UserSettings.Default.DesignBackground = SceneBackground.Solid;
                UserSettings.Default.DesignBackgroundGradient = GradientType.Radial;
                UserSettings.Default.DesignGridLineColor = MinimalColors.DesignGridLine;
                UserSettings.Default.DesignRulerDimensionColor = MinimalColors.DesignRulerDimension;
                UserSettings.Default.MeshSectionFitCurves = false;
                UserSettings.Default.DimSceneUnderGrid = false;
                UserSettings.Default.MaxMruEntries = 10;
                UserSettings.Default.UnitsMetricMassType = OblaLio.Numeric.MassType.Mass;
                UserSettings.Default.UnitsDensityMassType = OblaLio.Numeric.MassType.Mass;
                UserSettings.Default.Autosave = false;
                UpdateSrQat();
                // The first entry is followed by the item names. This replaces any Quick Access
                // Toolbar layout the user saved.
                UserSettings.Default.QATLayout = "0,qatUndoButtonItem,qatRedoButtonItem";
                UserSettings.Default.AdjustOEMSettings = false;
            }

            // TorbeFen last time shows Allied Products on the first use, in addition to enable
            if (!License.Instance.IsOEMVersion && 
                 License.Instance.IsTorbeFenInstalled &&
                 UserSettings.Default.ShowRsAlliedRibbonTabModifiedOnce == false)
            {
                // The ModifiedOnce flag turns the tab on only on the first run, so a user who
                // hides it later is not overridden.
                UserSettings.Default.ShowRsAlliedRibbonTab = true;
                UserSettings.Default.ShowRsAlliedRibbonTabModifiedOnce = true;
            }
        }

        public static void InitializeFips()
        {
            // FIPS compliance is determined by if we can construct a RijndaelManaged.  RijndaelManaged
            // is not FIPS compliant.
            try
            {
                // Only InvalidOperationException is treated as FIPS enforcement. Any other
                // exception from the constructor is not caught here and leaves InitializeFips.
                new RijndaelManaged();
                UserSettings.Default.FIPSCompliance = false;
            }
            catch (InvalidOperationException)
            {
                // This is the exception we expect to get while we're running on a computer
                // with FIPS enforced policy on.
                UserSettings.Default.FIPSCompliance = true;
            }

            // We also disable fips of that enviorment variable is set.
            if (EnvironmentVariableIsTrue("OblaLioDisableFips"))
            {
                // The environment variable is checked after detection, so it always wins over the
                // detected result.
                UserSettings.Default.FIPSCompliance = false;
            }
        }

        private static bool ShouldLocalizeName(string srcFile)
        {
            // For example, "help.chm" with culture "de" checks for "help.de.chm". Replace changes
            // every ".chm" in the path, not just the extension.
            return File.Exists(srcFile.Replace(".chm", "." + Application.Instance.UICultureName + ".chm"));
        }

        internal static bool EnvironmentVariableIsTrue(string name)
        {
            string var = Environment.GetEnvironmentVariable(name);
            if (!String.IsNullOrEmpty(var))
            {
                // The value is trimmed and lower-cased, so " TRUE " and "Yes" count as true. The
                // check is a prefix test, so "yesterday" and "trueish" also count, while "1" and
                // "on" do not. An unset or empty variable gives false.
                var = var.Trim().ToLowerInvariant();
                if (var.StartsWith("yes") || var.StartsWith("true"))
                {
                    return true;
                }
            }
            return false;
        }

        public static void InitializeAddIns()
        {
            // The Setter should be called before loading add-ins to have the main AppDomain on board 
            // So add-ins can get available AppDomains from the main AD.

            AppDomainHelper.SetMainDomain(AppDomain.CurrentDomain);
            // This method will normally be called after the very first
            // graphics stuff happens, so we need to do this to ensure
            // environment vars are set up before we load User or Machine
            // AddIn directories.
            
            if (!ApplicationHelper.Instance.IsDisco)
            {
                ApplicationManager.Initialize(Application.Instance);
            }

            if (!License.Instance.LicensedForAPI)
            {
                // Without an API licence, no API servers start, no add-ins load and no journal
                // commands are registered.
                return;
            }

            InitializeApiServers();

            // During journal playback, add-ins are not loaded, but their journal commands are
            // still registered below.
            if (String.IsNullOrEmpty(CommandLine.Instance.JournalFile))
            {
                AddInManager.Instance.LoadAddIns();
            }
            AddInManager.Instance.RegisterJournalCommands();
        }

        private static void InitializeApiServers()
        {
            try
            {
                // IMPORTANT: These server types must ALSO be registered for
                //            V22.PlugInHost.InitializePlugIns as well so they are
                //            marked as safe to be unmarshalled by plug-ins which only
                //            reference the V22 assembly.
                if (!ApplicationHelper.Instance.IsDisco)
                {
                    // A failure in any InitializeServer call skips the ones after it. The servers
                    // started before the failure stay up.
                    InitializeNonDiscoveryApiServersImpl();
                }

                InitializeApiServersImpl();
            }
            catch (Exception)
            {
                // A failure here is not an internal error, so API support is simply left off.
                return;
            }
        }

        /// <summary>
        /// NoInlining keeps the V14 to V19 calls in their own method. That method is only compiled,
        /// and its assemblies only loaded, when the non-Discovery path actually calls it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeNonDiscoveryApiServersImpl()
        {
            OblaLio.Api.V14.Internal.Remoting.InitializeServer();
            OblaLio.Api.V16.Internal.Remoting.InitializeServer(); // V15 is not here: its server is the nearest version's (V16)
            OblaLio.Api.V16.Internal.Remoting.InitializeServer();
            OblaLio.Api.V17.Internal.Remoting.InitializeServer();
            OblaLio.Api.V18.Internal.Remoting.InitializeServer();
            OblaLio.Api.V19.Internal.Remoting.InitializeServer();
        }

        private static void InitializeApiServersImpl()
        {
            OblaLio.Api.V20.Internal.Remoting.InitializeServer();
            OblaLio.Api.V21.Internal.Remoting.InitializeServer();
            OblaLio.Api.V22.Internal.Remoting.InitializeServer();
            OblaLio.Api.V23.Internal.Remoting.InitializeServer();
        }

        private static void InitializeSoundEvents()
        {
        SoundHelper.Initialize();
        // These handlers attach to static events and are never removed. Calling this method twice
        // would play each sound twice.
        BackgroundLoading.Completed += (sender, e) =>
            {
                SoundHelper.PlaySoundEvent(SoundEvent.BackgroundLoadingCompleted);
            };

        Document.DocumentCompleted += (sender, e) =>
            {
                SoundHelper.PlaySoundEvent(SoundEvent.DocumentCompleted);
            };
        }

        /// <summary>
        /// Indicates if Save or Open has been performed on any document.
        /// This property is used to limit the first level welcome text (open command) - 
        /// For users which saved or opened a document, they should see the recent documents, pinned recent documents and open command.
        /// </summary>
        public static bool AnyDocBeenSavedOrOpened
        {
            get { return anyDocBeenSavedOrOpened; }
            set { anyDocBeenSavedOrOpened = value; }
        }

        private bool ToolTipsEnabled
        {
            set { superTooltip1.Enabled = value; }
        }

        private void UpgradeUserSettings()
        {
            // If Embedded, set the ribbon style.

            // if AIM has set environment variables corresponding to the custom
            // colors, use them and revert to the generateed style
            // if not, use the generated style.

            if (ApplicationHelper.Instance.IsEmbedded)
            {
                // In embedded mode the ribbon style is forced on every start, whatever the user
                // chose.
                UserSettings.Default.RibbonStyle = RibbonStyle.Office2013;

                try
                {
                    var aimBase = Environment.GetEnvironmentVariable("SC_AIM_RIBBON_BASE");
                    var aimtop = Environment.GetEnvironmentVariable("SC_AIM_RIBBON_TOP");

                    // Custom colours are used only when both variables are set. If either is
                    // missing, the default generator is used.
                    if (aimtop != null && aimBase != null)
                    {
                        // using html color since notation is independant from locale 
                        // #RRGGBBAA
                        var colorBase = System.Drawing.ColorTranslator.FromHtml(aimBase);
                        // FromHtml throws on text it cannot parse. The catch below then picks the
                        // default generator, and because the Custom setting comes after both
                        // parses, a bad value never leaves it set.
                        var colorTop = System.Drawing.ColorTranslator.FromHtml(aimtop);

                        UserSettings.Default.RibbonColorGenerator = RibbonColorGenerator.Custom;

                        // The base variable feeds the canvas colour and the top variable feeds the
                        // ribbon base colour.
                        UserSettings.Default.RibbonCanvasColor = colorBase;
                        UserSettings.Default.RibbonBaseColor = colorTop;
                    }
                    else
                    {
                        UserSettings.Default.RibbonColorGenerator = RibbonColorGenerator.Default;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Exception while parsing colors: " + ex.Message);
                    UserSettings.Default.RibbonColorGenerator = RibbonColorGenerator.Default;
                }
            }

            // Only OEM distributions will write out a custom machine config file the first
            // time OblaLio runs.  So, if a local user config file already exists, use that.
            // If no config file exists (actually, no config file with any configuration specific
            // settings exists) and OblaLio sees the machine config file, apply the desired
            // default settings.
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                if (config != null)
                {
                    // If there is a configuration file, it was created by running OblaLio, so return.
                    if (config.HasFile)
                    {
                        // Returning here also skips the embedded highlight default below, so an
                        // existing user config keeps its own highlight scheme.
                        return;
                    }
                    else if (ApplicationHelper.Instance.IsEmbedded)
                    {
                        // This default applies only on an embedded first run, before any user
                        // config file exists.
                        UserSettings.Default.HighlightColorScheme = HighlightColorScheme.ThinTransparent;
                    }
                }
            }
            catch (Exception e)
            {
                // If the configuration cannot be opened, the error is only traced and no first-run
                // defaults are applied.
                Trace.WriteLine("Error in OpenExeConfiguration: " + e.Message);
            }
        }
    }
}
