/*
 * Startup and minimal-mode setup for the main window. Session setup loads the data model and
 * version, wires session command events and the file dialog and import/export callbacks, and
 * copies user settings into the session. Graphics setup picks a renderer from the command line and
 * user settings, then starts the graphics scene. Journaling installs either a journal or a debug
 * assert listener before the begin time is written. In the minimal special-results mode,
 * `SetupMinimalUI` restyles the window, trims the quick access toolbar, swaps icons, creates the
 * HUD and the special-results panels, and disposes the custom color table when the form is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Microsoft.Win32;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Win32;
using Melmedex.HistoryTracking;
using UICommand = OblaLio.UICommands.UICommand;
using OblaLio.Commands;
using OblaLio.Translator;

namespace OblaLio
{
    public partial class MainForm : IMainForm
    {
        #region Menu Initialization

        /// <summary>
        /// Changes only the window's Z-order through Win32 SetWindowPos. The flags are 0x0001 |
        /// 0x0002 | 0x0010 = 0x0013, so the zero position and size arguments are ignored and the
        /// window is not activated. True sends the window to the bottom of the Z-order (HWND_BOTTOM
        /// = 1). False makes it a topmost window (HWND_TOPMOST = -1), not merely a normal front
        /// window.
        /// </summary>
        private void MoveToBackground(bool moveToBackground)
        {
            const uint SWP_NOSIZE = 0x0001;
            const uint SWP_NOMOVE = 0x0002;
            const uint SWP_NOACTIVATE = 0x0010;
            IntPtr HWND_BOTTOM = new IntPtr(1);
            IntPtr HWND_TOPMOST = new IntPtr(-1);

            const uint flags = (SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE);

            if (moveToBackground)
                UnsafeNativeMethods.SetWindowPos(this.Handle, HWND_BOTTOM, 0, 0, 0, 0, flags);
            else
                UnsafeNativeMethods.SetWindowPos(this.Handle, HWND_TOPMOST, 0, 0, 0, 0, flags);
        }

        #endregion // Menu Initialization

        #region Session/data model

        /// <summary>
        /// Exposes the form's protected `SizeFromClientSize` to other code in this assembly, so
        /// callers can convert a wanted client area into an outer window size that includes borders
        /// and caption.
        /// </summary>
        internal Size GetSizeFromClientSize(Size clientSize)
        {
            return SizeFromClientSize(clientSize);
        }

        private void SetupDebugging()
        {
        }

        /// <summary>
        /// Because of `Conditional("DEBUG")`, calls to this method are dropped unless DEBUG is
        /// defined. It passes the command-line breakpoint string straight to `VisualBreakpoint`.
        /// </summary>
        [Conditional("DEBUG")]
        private static void SetVisualBreakpoints()
        {
            VisualBreakpoint.SetBreakpointsFromString(CommandLine.Instance.EnabledVisualBreakpoints);
        }

        /// <summary>
        /// Calls exist only in DEBUG builds. Each of the three environment variables can only move
        /// its incubator option in one direction: two switch echoing on, one hides the interrupt
        /// button. An unset or false variable leaves the option at its current value.
        /// </summary>
        [Conditional("DEBUG")]
        private void ParseDebugEnvironmentVariables()
        {
            if (EnvironmentVariableIsTrue("OblaLioIncubatorOptionEchoJournalToLogFile"))
                IncubatorOptions.EchoJournalToLogFile = true;

            if (EnvironmentVariableIsTrue("OblaLioIncubatorOptionEchoClipboardToLogFile"))
                IncubatorOptions.EchoClipboardToLogFile = true;

            if (EnvironmentVariableIsTrue("OblaLioDebugDisableInterruptButton"))
                IncubatorOptions.ShowInterruptButton = false;
        }

        /// <summary>
        /// Public entry point that decides the listener choice from `IsRunningJournal` and passes
        /// it on to the private overload.
        /// </summary>
        public static void SetupJournaling()
        {
            SetupJournaling(IsRunningJournal);
        }

        /// <summary>
        /// Order matters here: `fileVersion` must be set by `Program.InitializeFileVersion` before
        /// `BuildVersion` is initialized with it. Settings are preloaded last.
        /// </summary>
        private void SetupDataModel()
        {
            Session.Current.DocumentCompleter = ImportedDocumentCompleter.Instance;
            NameMethods.Initialize();
            fileVersion = Program.InitializeFileVersion();
            BuildVersion.Instance.Initialize(fileVersion);
            PreloadSettings();
        }

        /// <summary>
        /// The session is initialized before any events are attached. On an aborted command, the
        /// lambda calling `CancelActivity` is subscribed first, so it runs before
        /// `Session_CommandAborted`; `Session_CheckFeaturesBeforeExecuteCommand` runs before each
        /// command executes.
        /// </summary>
        private void InitializeSession()
        {
            Session.Current.Initialize();

            ((ISessionCore)Session.Current).CommandAborted += (sender, e) => CancelActivity();
            ((ISessionCore)Session.Current).CommandCompleted += Session_CommandCompleted;
            ((ISessionCore)Session.Current).CommandAborted += Session_CommandAborted;
            ((ISessionCore)Session.Current).BeforeExecuteCommand += Session_CheckFeaturesBeforeExecuteCommand;

            // Zoom factor, hit radius and curve-center display are copied once from user settings.
            // Later changes to the settings are not seen here.
            Session.ZoomFactor = UserSettings.Default.ZoomFactor;
            Session.HitRadius = UserSettings.Default.HitRadius;
            Session.GetSaveFileName = GetSaveFileName;
            Session.GetOpenFileName = FileHelper.GetOpenFileNameFromUser;

            // Registers the single, multiple and parallel body importers and the multi-body
            // exporter from `OpenDocumentCommand`, so the session core can import and export
            // bodies without referencing that command directly.
            SessionCore.SessionCore.SetModelerBodyImporters(
                OpenDocumentCommand.ImportOnTheFly,
                OpenDocumentCommand.ImportMultipleModelerBodiesOnTheFly,
                OpenDocumentCommand.ImportMultipleModelerBodiesInParallelOnTheFly);
            SessionCore.SessionCore.ModelerBodyExporter = OpenDocumentCommand.ExportMultipleModelerBodiesOnTheFly;

            Session.ShowCurvesCenters = UserSettings.Default.ShowCurvesCenters;
        }

        /// <summary>
        /// The machine name is lowercased before an exact match against three fixed host names.
        /// Only a match sets `GraphicsDevice.IsImageMachine`; on any other machine the flag is left
        /// untouched.
        /// </summary>
        private void CheckImageMachine()
        {
            string machineName = Environment.MachineName.ToLower();
            if (machineName == "image-host-a.example" || machineName == "image-host-b.example" || machineName == "image-host-c.example")
                GraphicsDevice.IsImageMachine = true;
        }

        private void InitializeGraphics()
        {
            CheckImageMachine();

            // The user's saved renderer becomes the device default. The command-line choice below
            // can still override it.
            GraphicsDevice.DefaultRenderer = UserSettings.Default.Renderer;

            // Renderer resolution. Command-line DirectX9 becomes DirectX11. Command-line Default
            // falls back to the user default, which also becomes DirectX11 if it is Default or
            // DirectX9. For example, command line Default with user setting DirectX9 resolves to
            // DirectX11. Any other value is used as given.
            Renderer renderer = CommandLine.Instance.Renderer;
            if (renderer == Renderer.DirectX9)
            {
                renderer = Renderer.DirectX11;
            }
            else if (renderer == Renderer.Default)
            {
                renderer = GraphicsDevice.DefaultRenderer;
                if (renderer == Renderer.Default || renderer == Renderer.DirectX9)
                    renderer = Renderer.DirectX11;
            }
            // The null-device switch is checked last, so it overrides every renderer chosen above.
            if (CommandLine.Instance.NullDevice)
            {
                renderer = Renderer.Null;
            }

            // Both device-creation handlers are attached before `GraphicsSceneContext.Initialize`,
            // so success or failure during initialization is reported.
            GraphicsDevice.CreateDeviceSucceded += GraphicsDevice_CreateDeviceSucceeded;
            GraphicsDevice.CreateDeviceFailed += GraphicsDevice_CreateDeviceFailed;

            // The tile size applies only when it lies strictly between 1000 and 16000. For
            // example, 1000 and 16000 are ignored and 1001 is used. Otherwise the scene keeps its
            // own tile size.
            int? tileSize = CommandLine.Instance.TileSize;
            if (tileSize.HasValue && tileSize.Value < 16000 && tileSize.Value > 1000)
                UserInterface.GraphicsScene.ImageTileSizeInternal = tileSize.Value;

            // Starts the graphics scene for this form with the chosen renderer, multi-touch
            // option, serializer, drawing proxy and window lookup, and writes the largest
            // supported graphics size into `graphicsMaxSize`.
            GraphicsSceneContext.Initialize(
                this,
                renderer,
                CommandLine.Instance.NoMultiTouch,
                new RenderListSerializer(),
                new DrawingProxy(),
                UserInterface.GraphicsWindow.GetHostWindowFromId,
                out graphicsMaxSize);

            // The AVI controller and the renderer menu are set up only after the graphics scene
            // exists.
            Session.Current.AviController.Initialize(this);

            InitializeRendererMenu();
        }

        /// <summary>
        /// Reads the first `AssemblyFileVersionAttribute` of the executing assembly and parses it
        /// into `fileVersion`. If the attribute is missing or cannot be parsed, the exception is
        /// caught and `fileVersion` keeps its previous value.
        /// </summary>
        private static void InitializeFileVersion()
        {
            try
            {
                var versionAttribute = (AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly()
                    .GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)[0];
                fileVersion = new Version(versionAttribute.Version);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the application title setting so the settings are loaded before they are needed;
        /// the value itself is discarded. `RetryHelper` is given 5 as its attempt count. If no
        /// attempt succeeds, only a trace line is written and startup continues.
        /// </summary>
        private static void PreloadSettings()
        {
            string applicationTitle;
            if (!RetryHelper.TryGetValue<string, Exception>(5, () => Properties.Settings.Default.ApplicationTitle, out applicationTitle))
                Trace.WriteLine("Error preloading settings.");
        }

        /// <summary>
        /// The environment variable forces the debug listener even while a journal is running, so
        /// assert dialogs still appear. The journal begin time is written only after a listener is
        /// in place.
        /// </summary>
        private static void SetupJournaling(bool useJournalListener)
        {
            if (useJournalListener && EnvironmentVariableIsTrue("OblaLioDoAssertDialogEvenWhenRunningJournal"))
                useJournalListener = false;

            if (useJournalListener)
                JournalAssertListener.Setup();
            else
                DebugListener.Setup();

            Session.WriteJournalTime(ShortCutJournalLines.BeginTime);
        }
        #endregion

        #region Special Results Panels

        /// <summary>
        /// Gets the <see cref="SrPanelManager"/> object in use for the <see cref="MainForm"/> only if it is minimal special results
        /// </summary>
        internal SrPanelManager SrPanelManager
        {
            // Null until `SetupMinimalUI` creates the manager in minimal special-results mode.
            get
            {
                return this.srPanelManager;
            }
        }

        internal BoundaryConditionsFloating BoundaryConditionsFloatingPanel
        {
            // The `as` cast returns null when `boundaryConditions` is unset or is not the floating
            // variant.
            get
            {
                return this.boundaryConditions as BoundaryConditionsFloating;
            }
        }

        #endregion // Special Results Panels

        #region Minimal UI
     

        /// <summary>
        /// Sets minimal fonts. NOTE: Ignores any DPI settings in place
        /// </summary>
        private void SetMinimalFonts()
        {
            //required for DotNetBar renderer to not adjust fonts at all!
            Font formFont = new System.Drawing.Font("BankGothic Lt BT", 8F);
            Font tabFont = new System.Drawing.Font("BankGothic Lt BT", 9.5F);
            // The current DPI factor and scaling flag are saved, and scaling is switched off while
            // the fonts are assigned. Afterwards the flag is restored, and the factor is reapplied
            // only when scaling is on again.
            var origFactor = Dpi.Factor;
            var origDisableScaling = Dpi.DisableScaling;
            Dpi.DisableScaling = true;

            this.Font = formFont;
            ribbonControl1.Font = formFont;
            ribbonControl1.RibbonStripFont = tabFont;

            Dpi.DisableScaling = origDisableScaling;
            if (!Dpi.DisableScaling)
            {
                Dpi.SetScaling(origFactor);
            }
        }

        /// <summary>
        /// Sets up the colors for an SR window
        /// </summary>
        private void SetupMinimalUI()
        {
            // Does nothing outside minimal special-results mode. The steps below run in order:
            // colors, window, file button, document tabs, tooltips, then hiding the ribbon tabs,
            // before the toolbar, icons and HUD are set up.
            if (!MinimalHelper.Instance.IsMinimalSr)
                return;
            
            SetupMinimalColorScheme();
            SetupMinimalWindow();
            SetupMinimalFileButton();
            SetupMinimalDocumentTabs();
            SetupMinimalToolTips();
            HideRibbonTabs();

            //add new file button and initializing opened parts
            if (!GraphicsSceneContext.SpecialResultsActive)
                UpdateMinimalQat();

            UpdateMinimalIcons();

            SetupSpecialResultsUI();           

            InitializeNewHud();
            
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                // The panel manager and the floating boundary-conditions panel are created here,
                // which is why the two properties above stay null outside this mode.
                srPanelManager = new SrPanelManager();
                srPanelManager.Initialize(this);

                this.boundaryConditions = new BoundaryConditionsFloating(this);
                this.boundaryConditions.Initialize(false);
                InitializeWpfSrWelcome();
            }

            // Registered once per call. When the form is disposed, the custom color table is
            // disposed if one was created.
            this.Disposed += (o, e) =>
                {
                    if (srCustomColorTable != null)
                    {
                        srCustomColorTable.Dispose();
                    }
                };
        }

        /// <summary>
        /// The toggle command is created only if none is registered under that name, so repeated
        /// calls do not add a second command. The command is bound to Ctrl+Shift+Alt+F3 and handled
        /// by `ShowHideNewHud`.
        /// </summary>
        private void InitializeNewHud()
        {
            if (UICommandManager.Instance.GetUICommand("MinimalNewHud") == null)
            {
                var command = UICommandHelper.CreateTemporaryCommand(
                    "MinimalNewHud", "Show/Hide New HUD", null, string.Empty);
                command.Shortcuts.Add(Keys.F3 | Keys.Shift | Keys.Control | Keys.Alt);
                UICommandHelper.SetCommandHandlers(command, ShowHideNewHud, null);
            }

            // watch for active tool change to determine if hud should be created/destroyed
            newHudWatchTool = new WatchActiveTool(UpdateHud);

            // watch for selection change to update the descendent-sensitive widget state
            newHudWatchSelection = new WatchSelection(UpdateHud);

            // watch for active window change
            InteractionWindow.ActiveWindowChanged += UpdateHud;

            // watch for command executed to update the hud
            UICommandManager.Instance.CommandExecuted += UpdateHud;

            // The mini toolbar and the tool guides are refreshed once immediately, so the HUD is
            // correct before any watched event fires.
            HudUpdateMiniToolbar();
            HudUpdateToolguides();
        }

        /// <summary>
        /// Updates the QAT
        /// </summary>     
        private void UpdateMinimalQat()
        {
            // remove specified commands from QAT
            string[] qatCommandsToRemove =
            {
                qatOpenButtonItem.Name,
                qatSavebuttonItem.Name,
                qatCustomizeItem1.Name
            };

            // The items are copied into a separate list first, so removing them from
            // `QuickToolbarItems` does not change the collection while it is being enumerated.
            // Names not present in the toolbar are skipped.
            var qatList = new System.Collections.ArrayList();
            this.RibbonControl.QuickToolbarItems.CopyTo(qatList);

            foreach (BaseItem item in qatList)
            {
                if (qatCommandsToRemove.Contains(item.Name))
                {
                    this.RibbonControl.QuickToolbarItems.Remove(item);
                }
            }
        }

        /// <summary>
        /// Same removal as `UpdateMinimalQat`, except that the Customize item is kept.
        /// </summary>
        private void UpdateSrQat()
        {
            // remove specified commands from QAT
            string[] qatCommandsToRemove =
            {
                qatOpenButtonItem.Name,
                qatSavebuttonItem.Name
            };

            var qatList = new System.Collections.ArrayList();
            this.RibbonControl.QuickToolbarItems.CopyTo(qatList);

            foreach (BaseItem item in qatList)
            {
                if (qatCommandsToRemove.Contains(item.Name))
                {
                    this.RibbonControl.QuickToolbarItems.Remove(item);
                }
            }
        }

        /// <summary>
        /// Change icons for Minimal SR
        /// </summary>
        private void UpdateMinimalIcons()
        {
            #region Draft Tool
            commandContainer.toolGuidePullDraftCommand.Image = Properties.ImageResources.x_DraftPartingObjects;
            #endregion

            #region Pull Tool
            commandContainer.toolGuideFullCommand.Image = Properties.ImageResources.x_Full48;
            commandContainer.toolGuidePullDirectionCommand.Image = Properties.ImageResources.x_PullDirection;
            commandContainer.toolGuideUpToCommand.Image = Properties.ImageResources.x_PullExtent;
            commandContainer.toolGuideRotateCommand.Image = Properties.ImageResources.x_PullRotate;
            commandContainer.toolGuideSweepCommand.Image = Properties.ImageResources.x_PullSweep;
            #endregion

            #region Scale Tool
            commandContainer.scaleBodyCommand.Image = Properties.ImageResources.x_Scale48;
            #endregion

            #region Select Tool
            commandContainer.toolGuideSelectCommand.Image = Properties.ImageResources.x_Select;
            commandContainer.toolGuidePullSelectCommand.Image = Properties.ImageResources.x_Select;
            commandContainer.toolGuideTransformSelectCommand.Image = Properties.ImageResources.x_Select;
            commandContainer.toolGuideDirectionCommand.Image = Properties.ImageResources.x_PullDirection;
            commandContainer.toolGuideAlongTrajectoryCommand.Image = Properties.ImageResources.x_PullSweep;
            #endregion

            #region Transform Tool
            commandContainer.toolGuideAnchorCommand.Image = Properties.ImageResources.x_MoveTransformOrigin;
            commandContainer.toolGuideSelectComponentCommand.Image = Properties.ImageResources.x_SelectComponent;
            commandContainer.toolGuideRadialMoveCommand.Image = Properties.ImageResources.x_RadialMoveAxis;
            commandContainer.toolGuideMoveDraftCommand.Image = Properties.ImageResources.x_Fulcrum48;
            commandContainer.toolGuideOrientToCommand.Image = Properties.ImageResources.x_OrientToTopology48;
            #endregion

            #region Dimension Toolguide
            commandContainer.UIDimensionSeparateBasePointCommand.Image = Properties.ImageResources.x_DimensionTo48;
            commandContainer.UIDimensionMoveBasePointCommand.Image = Properties.ImageResources.x_DimensionMoveBasePoint48;
            commandContainer.UIDimensionChangeReferenceAngleCommand.Image = Properties.ImageResources.x_DimensionChangeReferenceAngle48;
            #endregion

            #region Selection
            commandContainer.hideSectionCommand.Image = Properties.ImageResources.x_FillOpaque;
            commandContainer.moveSketchPlaneCommand.Image = Properties.ImageResources.x_MoveSectionPlaneTool;
            commandContainer.selectNewSketchPlaneCommand.Image = Properties.ImageResources.x_SketchMode;
            commandContainer.viewOntoSectionCommand.Image = Properties.ImageResources.x_ViewOntoSection;
            #endregion

            #region Main Toolbar
            // The select command also gets `ImageResource` set to "SR_Select", in addition to its
            // large and small images.
            commandContainer.selectCommand.LargeImage = Properties.ImageResources.x_SelectTool32;
            commandContainer.selectCommand.Image = Properties.ImageResources.x_SelectTool32;
            commandContainer.selectCommand.ImageResource = "SR_Select";
            commandContainer.pullToolCommand.LargeImage = Properties.ImageResources.x_PullTool32;
            commandContainer.pullToolCommand.Image = Properties.ImageResources.x_PullTool32;
            commandContainer.transformCommand.Image = Properties.ImageResources.x_Move32;
            commandContainer.intersectToolCommand.Image = Properties.ImageResources.x_Combine32;
            commandContainer.fillCommand.Image = Properties.ImageResources.x_RemoveFace32;
            #endregion

            #region FlyOut
            commandContainer.toolGuideCaeEnclosureSelectCommand.Image = Properties.ImageResources.x_Select;
            commandContainer.toolGuideCaeEnclosureSetOrientationCommand.Image = Properties.ImageResources.x_Move48;
            commandContainer.toolGuideCaeEnclosureCustomShapeCommand.Image = Properties.ImageResources.x_SelectBody;
            commandContainer.toolGuideCaeEnclosureCompleteCommand.Image = Properties.ImageResources.x_Complete;
            #endregion

            #region Radial Menu
            commandContainer.radialMenuLassoSelectCommand.Image = Properties.ImageResources.x_SelectLasso32;
            commandContainer.radialMenuBoxSelectFullCommand.Image = Properties.ImageResources.x_SelectBoxConservative32;
            commandContainer.radialMenuBoxSelectPartialCommand.Image = Properties.ImageResources.x_SelectBoxLiberal32;
            commandContainer.radialMenuPaintSelectCommand.Image = Properties.ImageResources.x_SelectPaint32;
            #endregion
        }

        /// <summary>
        /// Change icons for Minimal SR
        /// </summary>
        private void LightenDarkImages()
        {
            #region Sketch Tab
            UICommand[] sketchIcons = 
                                {
                                    commandContainer.textBoldCommand, 
                                    commandContainer.textItalicCommand, 
                                    commandContainer.textUnderlineCommand, 
                                    commandContainer.textStrikethroughCommand,
                                    commandContainer.verticalTextOffsetCommand,
                                    commandContainer.alignTextLeftCommand,
                                    commandContainer.alignTextCenterCommand,
                                    commandContainer.alignTextRightCommand,
                                    commandContainer.leftToRightTextDirectionCommand,
                                    commandContainer.rightToLeftTextDirectionCommand,
                                    commandContainer.decreaseWidthFactorCommand,
                                    commandContainer.increaseWidthFactorCommand,
                                    commandContainer.insertSymbolCommand
                                };
            // Each copy is a new `Bitmap`, so the shared image resources are never modified.
            // `Dictionary.Add` throws if one command appears in both groups.
            var addAlphaImages = new HashSet<UICommand>();
            addAlphaImages.Add(commandContainer.toplevelNoteLeaderCommand);

            Dictionary<UICommand, Bitmap> images = new Dictionary<UICommand, Bitmap>();
            Dictionary<UICommand, Bitmap> largeImages = new Dictionary<UICommand, Bitmap>();

            //newly add icons that need to keep the alpha value 
            foreach (var item in addAlphaImages)
            {
                if (item.Image != null)
                {
                    Bitmap bitmap = new Bitmap(item.Image);
                    images.Add(item, bitmap);
                }
                if (item.LargeImage != null)
                {
                    Bitmap bitmap = new Bitmap(item.LargeImage);
                    largeImages.Add(item, bitmap);
                }
            }

            Color desiredColor = Color.FromArgb(240, 240, 240);
            
            //newly add icons that need to remove the alpha value for darker black
            foreach (var item in sketchIcons)
            {
                if (item.Image != null)
                {
                    Bitmap bitmap = new Bitmap(item.Image);
                    ImageOperations.ChangeBitmapColor(bitmap, desiredColor);
                    images.Add(item, bitmap);
                }
                if (item.LargeImage != null)
                {
                    Bitmap bitmap = new Bitmap(item.LargeImage);
                    ImageOperations.ChangeBitmapColor(bitmap, desiredColor);
                    largeImages.Add(item, bitmap);
                }                
            }

            //need to lighten it so that it is more visible on dark background
            const float lightness = 1.7f;
            const float saturation = 0.9f;
            
            foreach (var item in images)
            {
                ImageOperations.AdjustBitmapLightnessSaturation(item.Value, lightness, saturation);
                item.Key.Image = item.Value; 
            }

            foreach (var item in largeImages)
            {
                ImageOperations.AdjustBitmapLightnessSaturation(item.Value, lightness, saturation);
                item.Key.LargeImage = item.Value;
            }
            #endregion
        }

        /// <summary>
        /// Change ToolTip settings not in color table
        /// </summary>
        private void SetupMinimalToolTips()
        {
            // The cast assumes the global renderer is an `Office2007Renderer`; any other renderer
            // type throws here. A null color table leaves the tooltips unchanged.
            Office2007ColorTable colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
            if (colorTable == null)
                return;

            // These tooltip colors are written into the shared renderer color table, so they
            // affect every tooltip drawn with that table.
            colorTable.SuperTooltip.BackgroundColors.Start = MinimalColors.SuperTooltipBackgroundStart;
            colorTable.SuperTooltip.BackgroundColors.End = MinimalColors.SuperTooltipBackgroundEnd;
            colorTable.SuperTooltip.TextColor = MinimalColors.SuperTooltipText;
        }
        #endregion // Minimal UI

        #region Custom color tables
        public Office2007ColorTable SrCustomColorTable { get { return srCustomColorTable; } }

        /// <summary>
        /// Null until a custom color table exists. Otherwise it returns the button-item color table
        /// stored under `buttonItemColorTableKey`.
        /// </summary>
        public Office2007ButtonItemColorTable ComboBoxItemTextColorTable
        {
            get
            {
                if (srCustomColorTable == null) return null;
                return srCustomColorTable.ButtonItemColors[buttonItemColorTableKey];
            }
        }
        #endregion
    }
}
