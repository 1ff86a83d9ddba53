/*
 * Supplies the Execute, Update and Initialize handlers behind the core UICommands for clip views,
 * subdivision display, file handling (new, open, close, print, exit) and the pull and
 * point-of-interest tools, and registers the command updaters with UICommandManager. Update
 * handlers read InteractionWindow.ActiveWindow or GraphicsSceneContext each time they run and set
 * Enabled, Checked or Image on the sender. Execute handlers either install a tool through
 * SetToolCommand or defer the work with InvokeHelper.BeginInvoke so the click handler returns
 * first. InitializeCommands registers updaters in a fixed order, with the embedded updater ahead
 * of the additive one. InitializeOEMCommandUpdaters keeps the Vallalia updater in a field so
 * AdjustVallaliaUpdater can trim it after registration.
 */
using System;
using System.ComponentModel;
using System.IO;
using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting.Replay;
using System.Linq;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Modeler;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    /// <summary>
    /// This class contains the commands (menu items, tool bar buttons) that are provided by the application core. Instead of holding a reference to this
    /// object, references can be obtained using <see cref="UICommand.Find">UICommand.Find</see>.<para/>
    /// This object is also a component and therefore can be added to designers to facilitate referencing the commands they provide.
    /// </summary>
    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// These three commands are configured in InitializeCommands: Escape gets its mnemonic,
        /// Complete gets Ctrl+Enter and the debug menu command is hidden.
        /// </summary>
        internal UICommand escapeCommand = new UICommand { CommandName = "Escape" };
        internal UICommand showDebugMenuCommand = new UICommand { CommandName = "ShowDebugMenu" };
        internal UICommand completeCommand = new UICommand { CommandName = "Complete" };
        /// <summary>
        /// Starts at the value -1; ssGraphicsModeCommand_Update resets it to -1 in its default
        /// case.
        /// </summary>
        private RenderingMode renderingMode = (RenderingMode)(-1);
        /// <summary>
        /// Last subdivision mode whose image ssGraphicsModeCommand_Update assigned; starting at -1,
        /// it is compared with the current mode so the image is only replaced when the two differ.
        /// </summary>
        private SubDivDisplayStyle subDivDisplayModeState = (SubDivDisplayStyle)(-1);
        /// <summary>
        /// Kept so AdjustVallaliaUpdater can remove commands from the same updater instance that
        /// InitializeOEMCommandUpdaters registered with the manager.
        /// </summary>
        private VallaliaCommandUpdater vallaliaUpdater;

        /// <summary>
        /// Enabled only when there is an active window and its active view has a spin center; with
        /// no window the command stays disabled.
        /// </summary>
        private void locateSpinCenterCommand_Update(object sender, EventArgs e)
        {
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
                enabled = window.ActiveView.IsSpinCenterSet;
            ((UICommand)sender).Enabled = enabled;
        }

        /// <summary>
        /// Installs a new ClipViewTool only when one is not already active, so a repeated click
        /// does not restart the tool; ToolEnabled is used rather than Toggle, so the click never
        /// switches the tool off.
        /// </summary>
        private void clipViewSetCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = ActiveWindow;
            if (window != null && !(ActiveTool is ClipViewTool))
            {
                var tool = new ClipViewTool(ActiveWindow);
                SetToolCommand.Execute(window, tool, null, SetToolOperation.ToolEnabled);
            }
        }

        private void clipViewSetCommand_Update(object sender, EventArgs e)
        {
            var enabled = false;
            if (InteractionWindow.ActiveWindow != null)
                enabled = true;
            ((UICommand)sender).Enabled = enabled;
        }

        /// <summary>
        /// The window is captured now, but the shape is read from UserSettings only when the
        /// deferred call runs.
        /// </summary>
        private void clipViewFromSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = ActiveWindow;
            if (window != null)
                InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { ClipVolumeFromSelectionCommand.Execute(window, UserSettings.Default.ClipViewShape); }));
        }

        /// <summary>
        /// Only the first item of the selection is examined, because both branches break out of the
        /// loop. A selection of [face, clip view] enables the command, while [clip view, face]
        /// leaves it disabled, as does an empty selection.
        /// </summary>
        private void clipViewFromSelectionCommand_Update(object sender, EventArgs e)
        {
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
                if (window.RootContext.Selection.Count > 0)
                    foreach (var obj in window.RootContext.Selection)
                    {
                        if (obj is IClipView)
                            break;
                        else
                            enabled = true;
                        break;
                    }
            ((UICommand)sender).Enabled = enabled;
        }

        /// <summary>
        /// Installs an object-mode TransformTool unless one is already active, then makes the clip
        /// view the single selection if it is not already, so the tool acts on the clip view. The
        /// tool is set before the selection changes.
        /// </summary>
        private void clipViewMoveCommand_Execute(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;
            var window = InteractionWindow.ActiveWindow;
            if (!(ActiveTool is TransformTool))
            {
                var tool = new TransformTool(ActiveWindow, TransformToolMode.Objects);
                SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.ToolEnabled);
            }
            if (!(window.RootContext.SingleSelection is IClipView))
                window.SelectClipView();
        }

        /// <summary>
        /// Enabled only while the active window has a clip view.
        /// </summary>
        private void clipViewMoveCommand_Update(object sender, EventArgs e)
        {
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
                enabled = window.IsClipViewSet;
            ((UICommand)sender).Enabled = enabled;
        }

        /// <summary>
        /// Same two steps as the move command, but with PullTool, so the clip view is resized by
        /// pulling instead of being transformed.
        /// </summary>
        private void clipViewResizeCommand_Execute(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;
            var window = InteractionWindow.ActiveWindow;
            if (!(ActiveTool is PullTool))
            {
                var tool = new PullTool(ActiveWindow);
                SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.ToolEnabled);
            }
            if (!(window.RootContext.SingleSelection is IClipView))
                window.SelectClipView();
        }

        private void clipViewResizeCommand_Update(object sender, EventArgs e)
        {
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
                enabled = window.IsClipViewSet;
            ((UICommand)sender).Enabled = enabled;
        }

        /// <summary>
        /// Does nothing if there is no window or no clip view, even when the command is invoked
        /// without its Update check having run.
        /// </summary>
        private void clipViewSelectCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null && window.IsClipViewSet)
                window.SelectClipView();
        }

        /// <summary>
        /// Greys out once the clip view is already the single selection, so the command only offers
        /// a change.
        /// </summary>
        private void clipViewSelectCommand_Update(object sender, EventArgs e)
        {
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
                enabled = window.IsClipViewSet && !(window.RootContext.SingleSelection is IClipView);
            ((UICommand)sender).Enabled = enabled;
        }

        /// <summary>
        /// The clear is deferred through BeginInvoke and runs against the window captured here.
        /// </summary>
        private void clipViewClearCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null && window.IsClipViewSet)
                InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { ClearClipVolumeCommand.Execute(window); }));
        }

        private void clipViewClearCommand_Update(object sender, EventArgs e)
        {
            var enabled = false;
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
                if (window.IsClipViewSet)
                    enabled = true;
            ((UICommand)sender).Enabled = enabled;
        }

        /// <summary>
        /// The clip frame, its origin, radius and shape are read at click time and passed into the
        /// deferred call, instead of being read from the window when the call runs.
        /// </summary>
        private void clipViewExtractGeometryCommand_Execute(object sender, UICommandEventArgs e)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null && window.IsClipViewSet)
            {
                var center = window.ClipViewFrame.Origin;
                var radius = window.ClipViewRadius;
                var shape = window.ClipViewShape;
                var frame = window.ClipViewFrame;
                InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { ExtractGeometryWithClipVolumeCommand.Execute(window, center, radius, shape, frame); }));
            }
        }

        /// <summary>
        /// Extraction follows the same enabling rule as clearing: it is on exactly when the active
        /// window has a clip view.
        /// </summary>
        private void clipViewExtractGeometryCommand_Update(object sender, EventArgs e)
        {
            clipViewClearCommand_Update(sender, e);
        }

        /// <summary>
        /// Toggles the cage while keeping the limit surface: LimitSurface becomes
        /// ControlCageAndLimitSurface, and back again. In ControlCage-only mode nothing changes, so
        /// this command never leaves neither part shown.
        /// </summary>
        private void SubDViewCageCommand_Execute(object sender, EventArgs e)
        {
            var mode = GraphicsSceneContext.SubDivDisplayMode;
            if (mode == SubDivDisplayStyle.LimitSurface)
                GraphicsSceneContext.SetShowSubDivCage(SubDivDisplayStyle.ControlCageAndLimitSurface);
            else if (mode == SubDivDisplayStyle.ControlCageAndLimitSurface)
                GraphicsSceneContext.SetShowSubDivCage(SubDivDisplayStyle.LimitSurface);
        }

        /// <summary>
        /// Checked whenever the cage is visible, either alone or together with the surface.
        /// </summary>
        private void SubDViewCageCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var mode = GraphicsSceneContext.SubDivDisplayMode;
            command.Checked = mode == SubDivDisplayStyle.ControlCage || mode == SubDivDisplayStyle.ControlCageAndLimitSurface;
        }

        /// <summary>
        /// Mirror of the cage toggle: ControlCage becomes ControlCageAndLimitSurface, and back
        /// again. In LimitSurface-only mode nothing changes.
        /// </summary>
        private void SubDViewSurfaceCommand_Execute(object sender, EventArgs e)
        {
            var mode = GraphicsSceneContext.SubDivDisplayMode;
            if (mode == SubDivDisplayStyle.ControlCage)
                GraphicsSceneContext.SetShowSubDivCage(SubDivDisplayStyle.ControlCageAndLimitSurface);
            else if (mode == SubDivDisplayStyle.ControlCageAndLimitSurface)
                GraphicsSceneContext.SetShowSubDivCage(SubDivDisplayStyle.ControlCage);
        }

        /// <summary>
        /// Checked whenever the limit surface is visible, either alone or together with the cage.
        /// </summary>
        private void SubDViewSurfaceCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            var mode = GraphicsSceneContext.SubDivDisplayMode;
            command.Checked = mode == SubDivDisplayStyle.LimitSurface || mode == SubDivDisplayStyle.ControlCageAndLimitSurface;
        }

        /// <summary>
        /// Picks the split-button image from the current subdivision mode. For the three known
        /// modes, the image is only assigned when the mode differs from subDivDisplayModeState,
        /// which then records it. Any other mode assigns the mixed image on every call and resets
        /// renderingMode. With no active window, neither Image nor Enabled is touched.
        /// </summary>
        private void ssGraphicsModeCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                var mode = GraphicsSceneContext.SubDivDisplayMode;
                switch (mode)
                {
                    case SubDivDisplayStyle.LimitSurface:
                        if (subDivDisplayModeState != mode)
                        {
                            subDivDisplayModeState = mode;
                            command.Image = Properties.ImageResources.SubDLimitSurface32;
                        }
                        break;
                    case SubDivDisplayStyle.ControlCage:
                        if (subDivDisplayModeState != mode)
                        {
                            subDivDisplayModeState = mode;
                            command.Image = Properties.ImageResources.SubDControlCage32;
                        }
                        break;
                    case SubDivDisplayStyle.ControlCageAndLimitSurface:
                        if (subDivDisplayModeState != mode)
                        {
                            subDivDisplayModeState = mode;
                            command.Image = Properties.ImageResources.SubDMixedView32;
                        }
                        break;
                    default:
                        command.Image = Properties.ImageResources.GraphicsMixed32;
                        renderingMode = (RenderingMode)(-1);
                        break;
                }
                command.Enabled = true;
            }
        }

        /// <summary>
        /// The three single-mode commands act as a radio group: each is checked exactly when the
        /// display mode equals its own style, so at most one is checked.
        /// </summary>
        private void limitSurfaceCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = GraphicsSceneContext.SubDivDisplayMode == SubDivDisplayStyle.LimitSurface;
        }

        /// <summary>
        /// Sets the mode outright, unlike the toggle commands above, so it works from any current
        /// mode.
        /// </summary>
        private void limitSurfaceCommand_Execute(object sender, EventArgs e)
        {
            GraphicsSceneContext.SetShowSubDivCage(SubDivDisplayStyle.LimitSurface);
        }

        private void controlCageCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = GraphicsSceneContext.SubDivDisplayMode == SubDivDisplayStyle.ControlCage;
        }

        private void controlCageCommand_Execute(object sender, EventArgs e)
        {
            GraphicsSceneContext.SetShowSubDivCage(SubDivDisplayStyle.ControlCage);
        }

        private void limitSurfaceAndControlCageCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = GraphicsSceneContext.SubDivDisplayMode == SubDivDisplayStyle.ControlCageAndLimitSurface;
        }

        private void limitSurfaceAndControlCageCommand_Execute(object sender, EventArgs e)
        {
            GraphicsSceneContext.SetShowSubDivCage(SubDivDisplayStyle.ControlCageAndLimitSurface);
        }

        /// <summary>
        /// Must run before the commands are used. It sets the shortcuts, creates the sketch helper,
        /// adds the options-form commands and then registers the updaters. Registration order
        /// matters, as the comment further down explains.
        /// </summary>
        internal void InitializeCommands()
        {
            escapeCommand.ShortcutMnemonic = '\x1b';
            completeCommand.Shortcuts.Add(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter);
            showDebugMenuCommand.Visible = false;
            sketchCommandHelper = new SketchUICommandHelper(this);
            AddOptionsFormCommands();

            // set up the command updaters
            UICommandManager.Instance.AddCommandUpdater(new BackgroundLoadingCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new FeatureTrackCommandUpdater());
            if (IncubatorOptions.MelmedexMeshingIntegration)
                UICommandManager.Instance.AddCommandUpdater(new MeshingUpdateCommandUpdater());
            // The view-only updater is registered for the standalone application, and also for
            // Disco when embedded.
            if (!ApplicationHelper.Instance.IsEmbedded || ApplicationHelper.Instance.IsDisco)
                UICommandManager.Instance.AddCommandUpdater(ViewOnlyCommandUpdater.Instance);

            // When embedded, a single EmbeddedCommandUpdater collects every removal from its
            // initial set before it is registered.
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                var updater = new EmbeddedCommandUpdater();

                // hide Beams tab
                if (IncubatorOptions.BeamsEnabledForAIM)
                    updater.RemoveInitialCommand("CaeBeamsRibbonGroup");

                // embedded failsafe visibility control
                if (IncubatorOptions.FacetsEnabledForAIM)
                {
                    // With facets enabled, the facets tab is always taken out of the embedded
                    // updater's initial set; with an AdditiveMfg licence, its individual tool
                    // commands are taken out as well.
                    updater.RemoveInitialCommand("AdditiveMfgRibbonTab");
                    if (License.Instance.AdditiveMfg)
                    {
                        string[] AdditiveMfgToolCommands = new string[]
                        {
                            "AdditiveMfgCheckMeshTool",
                            "AdditiveMfgIntersectionsTool",
                            "AdditiveMfgAutoFixTool",
                            "AdditiveMfgMergeTool",
                            "AdditiveMfgSubtractTool",
                            "AdditiveMfgIntersectTool",
                            "AdditiveMfgSplitTool",
                            "AdditiveMfgShellTool",
                            "AdditiveMfgReduceTool",
                            "AdditiveMfgFixNonManifold",
                            "AdditiveMfgHolesTool",
                            "AdditiveMfgThickenTool",
                            "AdditiveMfgExportTool"
                        };
                        updater.RemoveInitialCommands(AdditiveMfgToolCommands);
                    }
                }
                // Structural repair tab failsafe visibility control
                updater.RemoveInitialCommand("CaeSTRibbonGroup");

                // Disco failsafe visibility control
                if (ApplicationHelper.Instance.IsDisco)
                {
                    // The Disco removals are split over two blocks with the same condition; both
                    // apply to the same updater before it is registered.
                    string[] CaeCommands = new string[]
                    {
                    "CaeReduce",
                    "CaeTangency"
                    };
                    updater.RemoveInitialCommands(CaeCommands);
                }

                // Disco failsafe visibility control
                if (ApplicationHelper.Instance.IsDisco)
                {
                    updater.RemoveInitialCommand("OpenComponent");
                }

                // Registered only after every removal above has been applied to it.
                UICommandManager.Instance.AddCommandUpdater(updater);
            }

            // additive updater must be added to manager after embedded updater
            // all updaters with Initialize methods must be added to manager 
            // after the updaters with the removed commands
            var AdditiveUpdater = new AdditiveMfgCommandUpdater();

            // The additive updater loses the convert, scale and thickness tools from its initial
            // set only when embedded, with the facets tab visible and no AdditiveMfg licence.
            if (ApplicationHelper.Instance.IsEmbedded && FullEmbedding.FacetsTabVisible)
            {
                if (!License.Instance.AdditiveMfg)
                {
                    string[] AdditiveToolCommands = new string[]
                    {
                        "AdditiveMfgConvertTool",
                        "AdditiveMfgScaleTool",
                        "AdditiveMfgThicknessTool"
                    };
                    AdditiveUpdater.RemoveInitialCommands(AdditiveToolCommands);
                }
            }
            // Added last, after the embedded updater, which keeps the order the comment above
            // requires.
            UICommandManager.Instance.AddCommandUpdater(AdditiveUpdater);
        }

        /// <summary>
        /// Registers twelve OEM updaters in a fixed order. The Vallalia updater is assigned to its
        /// field inside the call, so AdjustVallaliaUpdater below can reach that same instance.
        /// </summary>
        internal void InitializeOEMCommandUpdaters()
        {
            UICommandManager.Instance.AddCommandUpdater(new OblaVelCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new SyrevexCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new OEMCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new ELLEVIACommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new RSCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new GardaTraDrawingCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new WellariaCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(vallaliaUpdater = new VallaliaCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new ELMEVIKReducedCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new ELMEVIKCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new RapidCAMCommandUpdater());
            UICommandManager.Instance.AddCommandUpdater(new SpecialResultsCommandUpdater());

            // Only licence levels above 1 adjust the Vallalia updater; at level 1 or below its
            // initial commands stay as registered.
            if (License.Instance.VallaliaLevel > 1)
            {
                AdjustVallaliaUpdater(); 
            }
        }

        /// <summary>
        /// Relies on vallaliaUpdater having been assigned by InitializeOEMCommandUpdaters, its only
        /// caller here, which calls it after registration and only for licence levels above 1.
        /// </summary>
        private void AdjustVallaliaUpdater()
        {
            // Each licensed Vallalia feature takes its ribbon tab, and for detailing the drawing
            // sheet commands, out of this updater's initial set.
            if (License.Instance.VallaliaRepair)
            {
                vallaliaUpdater.RemoveInitialCommand("CaeRepairRibbonTab"); // Repair           
            }

            if (License.Instance.VallaliaMesh)
            {
                vallaliaUpdater.RemoveInitialCommand("AdditiveMfgRibbonTab"); // Facets           
            }

            if (License.Instance.VallaliaDetail)
            {
                vallaliaUpdater.RemoveInitialCommand("DetailingRibbonTab"); // Detail tab
                vallaliaUpdater.RemoveInitialCommand("NewDrawingSheet");
                vallaliaUpdater.RemoveInitialCommand("NewDrawingSheet2");
                vallaliaUpdater.RemoveInitialCommand("OpenDrawingSheetWindow");
                vallaliaUpdater.RemoveInitialCommand("NewEmptyDrawingSheet");
            }
        }

        /// <summary>
        /// Opens the options form directly on its Detailing category.
        /// </summary>
        private void annotateRibbonGroupCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainForm.ShowOptionsForm(ApplicationOptionsForm.OptionsFormCategories.Detailing);
        }

        /// <summary>
        /// Flips the application menu between expanded and collapsed; does nothing when no main
        /// form exists.
        /// </summary>
        private void applicationMenuCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (MainForm.Instance != null)
            {
                MainForm.Instance.AppMenuButtonItem.Expanded = !MainForm.Instance.AppMenuButtonItem.Expanded;
            }
        }

        /// <summary>
        /// The Initialize handlers only resize their file popup containers, and the
        /// null-conditional call makes them no-ops before the main form exists.
        /// </summary>
        private void newDocumentCommand_Initialize(object sender, EventArgs e)
        {
            MainForm.Instance?.UpdateNewDocumentCommandFilePopupContainerSize();
        }

        private void autosaveFileCommand_Initialize(object sender, EventArgs e)
        {
            MainForm.Instance?.UpdateAutosaveFileCommandFilePopupContainerSize();
        }

        private void shareCommand_Initialize(object sender, EventArgs e)
        {
            MainForm.Instance?.UpdateShareCommandFilePopupContainerSize();
        }

        /// <summary>
        /// This <see cref="EventHandler" /> is executed when the user chooses to create a new
        /// document.
        /// </summary>
        /// <param name="sender">The command that was executed.</param>
        /// <param name="e">An <see cref="EventArgs">EventArgs</see> that contains no event data.</param>
        public void OnNew(object sender, UICommandEventArgs e)
        {
            // show close result window form if needed
            if (IncubatorOptions.SpecialResultsTab
                && !Session.Current.IsJournalRunning
                && InteractionWindow.ActiveWindow != null
                && !MainForm.AttemptCloseWindowWithResult(InteractionWindow.ActiveWindow))
            {
                return;
            }

            // Reached only when the results tab option is off, a journal is running, no window is
            // active, or the window with results agreed to close.
            MainForm.CreateEmptyDesignWindow(null, true, true, false);
        }

        /// <summary>
        /// This <see cref="EventHandler" /> is executed when the user chooses to open a document.
        /// </summary>
        /// <param name="sender">The command that was executed.</param>
        /// <param name="e">An <see cref="EventArgs">EventArgs</see> that contains no event data.</param>
        public void OnOpen(object sender, UICommandEventArgs e)
        {
            string[] fileNames;
            while (true)
            {
                // The dialog returns the chosen paths, plus custom files keyed by path and the
                // MELMEDEX file identities.
                fileNames = FileHelper.ShowOpenFileDialog(out var customFiles, out var MELMEDEXFileIdentities);
                // File dialog was closed
                if (fileNames.Length == 0 && customFiles.Count == 0)
                {
                    return;
                }

                // show close result window form if needed, unless a script file is being opened
                if (IncubatorOptions.SpecialResultsTab)
                {
                    // The close-with-result prompt is skipped when any custom file has a .scscript
                    // extension; ToLower makes the match ignore case, so ".SCScript" also skips
                    // it. A declined close aborts the whole open.
                    if (!customFiles.Any(h => Path.GetExtension(h.Key).ToLower().Equals(".scscript")) &&
                        ActiveWindow != null &&
                        !MainForm.AttemptCloseWindowWithResult(ActiveWindow))
                    {
                        return;
                    }
                }

                // Persistence data comes from the first file name; when only custom files were
                // chosen, FirstOrDefault passes null.
                var creationData = ImportFilePersistenceData.CreatePersistenceData(fileNames.FirstOrDefault());
                var command = new OpenDocumentCommand(fileNames, creationData, MELMEDEXFileIdentities);
                command.SetCustomFiles(customFiles);
                // Runs through Session.ExecuteCommand, so the open goes through the session's
                // command handling instead of being performed directly.
                Session.Current.ExecuteCommand(command);
                // Returns after one pass, so the loop body runs at most once.
                return;
            }
        }

        private void printCommand_Initialize(object sender, EventArgs e)
        {
            MainForm.Instance?.UpdatePrintCommandFilePopupContainerSize();
        }

        /// <summary>
        /// Shares the result-window check with OnNew, without the journal exception. If the close
        /// is declined, nothing further happens.
        /// </summary>
        private void closeDocumentCommand_Execute(object sender, UICommandEventArgs e)
        {
            // show close result window form if needed
            if (IncubatorOptions.SpecialResultsTab
                && InteractionWindow.ActiveWindow != null
                && !MainForm.AttemptCloseWindowWithResult(InteractionWindow.ActiveWindow))
            {
                return;
            }
            if (InteractionWindow.ActiveWindow != null)
            {
                // When the close leaves no active window, focus moves to the dock site so keyboard
                // input still has a target.
                MainForm.AttemptCloseWindow(InteractionWindow.ActiveWindow);
                if (InteractionWindow.ActiveWindow is null)
                {
                    MainForm.Instance?.DockSite.Focus();
                }
            }
            else
            {
                // With no interaction window active, the command closes the active custom dock
                // item instead, if there is one.
                var dockItem = CustomWindowDockItem.ActiveDockItem;
                if (dockItem != null)
                    dockItem.Delete();
            }
        }

        /// <summary>
        /// Enabled when any interaction window exists or a custom dock item is active, matching the
        /// two branches of Execute.
        /// </summary>
        private void closeDocumentCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = InteractionWindows.Any() || CustomWindowDockItem.ActiveDockItem != null;
        }

        /// <summary>
        /// These menu items stay disabled for as long as background loading is in progress.
        /// </summary>
        private void structureTreeMenuItems_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = !BackgroundLoading.IsInProgress;
        }

        /// <summary>
        /// This <see cref="EventHandler" /> is executed when the user chooses to print 
        /// the currently active document.
        /// </summary>
        /// <param name="sender">The command that was executed.</param>
        /// <param name="e">An <see cref="EventArgs">EventArgs</see> that contains no event data.</param>
        public void OnPrint(object sender, UICommandEventArgs e)
        {
            // Closes the application menu popup first, then defers printing; ActiveWindow is read
            // when the deferred call runs, not at click time.
            MainForm.Instance?.AppMenuButtonItem.ClosePopup();
            InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { ActiveWindow.Print(PrintAction.Print); }));
        }

        /// <summary>
        /// This <see cref="EventHandler" /> is executed to update the state of the command
        /// when appropriate.
        /// </summary>
        /// <param name="sender">The command that should be updated.</param>
        /// <param name="e">An <see cref="EventArgs">EventArgs</see> that contains no event data.</param>
        public void UpdatePrint(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ActiveWindow != null && !GraphicsSceneContext.IsQueryPrinterRunning;
        }

        /// <summary>
        /// Same pattern as OnPrint, using the PrintPreview action.
        /// </summary>
        private void PrintPreviewCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainForm.Instance?.AppMenuButtonItem.ClosePopup();
            InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { ActiveWindow.Print(PrintAction.PrintPreview); }));
        }

        /// <summary>
        /// Print, preview and page setup all share one enabling rule: an active window must exist
        /// and no printer query may be running.
        /// </summary>
        private void PrintPreviewCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ActiveWindow != null && !GraphicsSceneContext.IsQueryPrinterRunning;
        }

        /// <summary>
        /// Same pattern as OnPrint, using the PageSetup action.
        /// </summary>
        private void printSettingsCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainForm.Instance?.AppMenuButtonItem.ClosePopup();
            InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { ActiveWindow.Print(PrintAction.PageSetup); }));
        }

        private void printSettingsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ActiveWindow != null && !GraphicsSceneContext.IsQueryPrinterRunning;
        }

        /// <summary>
        /// This <see cref="EventHandler" /> is executed when the application is shutting down.
        /// </summary>
        /// <param name="sender">The command that was executed.</param>
        /// <param name="e">An <see cref="EventArgs">EventArgs</see> that contains no event data.</param>
        public void OnExit(object sender, UICommandEventArgs e)
        {
            // Returns early if closing is already in progress. Otherwise it sets the closing flag
            // before deferring Form.Close, so the handler returns before the form starts closing.
            if (ApplicationHelper.Instance.IMainForm.IsClosing)
                return;
            MainForm.IsClosing = true;
            var form = MainForm.Instance;
            if (form != null)
                InvokeHelper.BeginInvoke(new System.Windows.Forms.MethodInvoker(form.Close));
        }

        /// <summary>
        /// This <see cref="EventHandler" /> is executed when the user chooses to use the
        /// click-to-pull tool.
        /// </summary>
        /// <param name="sender">The command that was executed.</param>
        /// <param name="e">An <see cref="EventArgs">EventArgs</see> that contains no event data.</param>
        public void pullToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Uses Toggle, so clicking while a PullTool is active switches it off; the clip view
            // resize command uses ToolEnabled instead.
            var command = (UICommand)sender;
            var tool = new PullTool(ActiveWindow);
            Commands.SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.Toggle);
        }

        //COMMAND UPDATE EVENTS
        internal void pullToolCommand_Update(object sender, EventArgs e)
        {
            // Checked only while a PullTool is active that is not in its IsSrEnclosureEdit mode.
            // Enabled is set even without a window, from whether the geometry is empty.
            UICommand command = (UICommand)sender;
            if (ActiveWindow != null)
            {
                var tool = ActiveTool as PullTool;
                command.Checked = tool != null && !tool.IsSrEnclosureEdit;
            }

            command.Enabled = !UpdateInfo.IsGeometryEmpty;
        }

        /// <summary>
        /// This <see cref="EventHandler" /> is executed when the user chooses to use the
        /// point of interest tool.
        /// </summary>
        /// <param name="sender">The command that was executed.</param>
        /// <param name="e">An <see cref="EventArgs">EventArgs</see> that contains no event data.</param>
        public void pointOfInterestCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Toggle operation, so a second click switches the point-of-interest tool off again.
            var command = (UICommand)sender;
            var tool = new PointOfInterestTool(ActiveWindow);
            Commands.SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.Toggle);
        }

        private void pointOfInterestCommand_Update(object sender, System.EventArgs e)
        {
            // Sets only Checked, and only when a window exists; this handler never changes
            // Enabled.
            var command = (UICommand)sender;
            if (ActiveWindow != null)
                command.Checked = ActiveTool is PointOfInterestTool;
        }
    }  //END COMMAND UPDATE EVENTS
}
