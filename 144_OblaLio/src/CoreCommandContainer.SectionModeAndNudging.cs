/*
 * Drives the main window's section, sketch and 3D mode commands, its connectivity display toggles,
 * lightweight component display, numbered view shortcuts, arrow-key nudging and spin-center camera
 * commands. Every handler starts from the active interaction window and does nothing, or disables
 * its command, when there is none. Each mode switch goes through SetSectionMode, and every mode
 * button's enabled and checked state comes from EnableSectionMode, so the two must agree on how
 * the window's SectionMode and the tool's dynamic plane mode combine. Nudges go to the active
 * tool's handler first and to the focused UI object otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.IO.Compression;
using System.Drawing.Design;
using System.Diagnostics;
using OblaLio.Scripting;
using OblaLio.Nominal;
using OblaLio.UICommands;
using System.Collections;
using OblaLio.UserInterface;
using System.Drawing.Drawing2D;
using OblaLio.Ribbon;
using System.Collections.Generic;
using OblaLio.Sketch;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Command object passed as the sender when InitializeReplayPanel calls the feature
        /// tracking handler directly, without the command being invoked from the UI.
        /// </summary>
        internal UICommand trackFeaturesCommand = new UICommand { CommandName = "TrackFeatures" };

        /// <summary>
        /// Mirrors the window's single free edge connectivity flag in the check mark; with no
        /// active window the command is both unchecked and disabled, and the other boolean
        /// connectivity handlers below follow the same pattern.
        /// </summary>
        private void shareTopoShowFreeSingleEdgeConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                command.Checked = window.ShareTopoShowSingleFreeEdgeConnectivity;
                command.Enabled = true;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowFreeDoubleEdgeConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                command.Checked = window.ShareTopoShowDoubleFreeEdgeConnectivity;
                command.Enabled = true;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Unlike the boolean toggles, free beam connectivity has three check states because the
        /// window value is a ShareTopoColorType and not a flag.
        /// </summary>
        private void shareTopoShowFreeBeamConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {

                // None maps to Unchecked and All to Checked; any other color type shows
                // Indeterminate, so a partial setting reads as neither on nor off.
                if (window.ShareTopoShowFreeBeamConnectivity == ShareTopoColorType.None)
                    command.CheckState = System.Windows.Forms.CheckState.Unchecked;
                else if (window.ShareTopoShowFreeBeamConnectivity == ShareTopoColorType.All)
                    command.CheckState = System.Windows.Forms.CheckState.Checked;
                else
                    command.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                command.Enabled = true;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowSingleBeamConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                command.Checked = window.ShareTopoShowSingleBeamConnectivity;
                command.Enabled = true;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowOnePointBeamConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                command.Checked = window.ShareTopoShowOnePointBeamConnectivity;
                command.Enabled = true;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        private void shareTopoShowTwoPointBeamConnectivityCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                command.Checked = window.ShareTopoShowTwoPointBeamConnectivity;
                command.Enabled = true;
            }
            else
            {
                command.Checked = false;
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Does nothing unless a window is active and its section is shown, so invoking it twice in
        /// a row has no further effect.
        /// </summary>
        private void hideSectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (ActiveWindow != null && ((IHasSectionSite)ActiveWindow).ShowSection)
            {
                // The new section mode path turns the mode Off first and then switches tools only
                // if Pull is not already active, which avoids restarting the Pull tool when it is
                // already the tool.
                if (LegacyHelper.NewSectionModes)
                {
                    SetSectionMode(SectionMode.Off);
                    // Passes the command's text to SetToolCommand.Execute together with the new
                    // PullTool.
                    if (!(ActiveTool is PullTool))
                    {
                        UICommand command = (UICommand)sender;
                        SetToolCommand.Execute(ActiveWindow, new PullTool(ActiveWindow), command.Text);
                    }

                    ((IHostWindow)ActiveWindow).ActiveView.RestorePrePlaneProjection();
                }
                else
                {
                    // The legacy path always switches to a fresh PullTool and restores the
                    // pre-plane projection before it hides the section through ShowSectionCommand.
                    UICommand command = (UICommand)sender;
                    SetToolCommand.Execute(ActiveWindow, new PullTool(ActiveWindow), command.Text);
                    ((IHostWindow)ActiveWindow).ActiveView.RestorePrePlaneProjection();
                    ShowSectionCommand.Execute(ActiveWindow, false);
                }
            }
        }

        /// <summary>
        /// Enabled only while a section is shown, a view exists and the EditBlendTool is not the
        /// active tool.
        /// </summary>
        private void hideSectionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            bool enabled = false;
            if (ActiveWindow != null && ((IHostWindow)ActiveWindow).ActiveView != null && !(ActiveTool is EditBlendTool))
                enabled = ((IHasSectionSite)ActiveWindow).ShowSection;
            command.Enabled = enabled;
        }

        private void showSectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Only acts when a view exists and no section is shown yet, so executing it while a
            // section is visible changes nothing.
            if (((IHostWindow)ActiveWindow).ActiveView != null && !((IHasSectionSite)ActiveWindow).ShowSection)
            {
                ShowSectionCommand.Execute(ActiveWindow, true);
            }
        }

        /// <summary>
        /// Enabled exactly when there is an active window with a view and no section showing, the
        /// reverse of the hide command's condition apart from the EditBlendTool check.
        /// </summary>
        private void showSectionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;
            if (ActiveWindow != null)
            {
                if (((IHostWindow)ActiveWindow).ActiveView == null)
                {
                    enabled = false;
                }
                else
                {
                    enabled = !((IHasSectionSite)ActiveWindow).ShowSection;
                }
            }

            command.Enabled = enabled;
        }

        /// <summary>
        /// Shows the section only when a section plane can be built from the current selection
        /// points; the plane found is used only as that test and is not passed on.
        /// </summary>
        private void setSketchPlaneOntoCurrentSelectionCommand_Execute(object sender, EventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null || ((IHostWindow)window).ActiveView == null)
                return;

            var datum = ToolPlaneFactory.TryGetSectionPlane(((IHasSelection)((IHasRootContext)window).RootContext).SelectionPoints, null);
            if (datum == null)
                return;

            // With no usable plane the method has already returned, so an empty or unsuitable
            // selection leaves the view as it was.
            ShowSectionCommand.Execute(window, true);
        }

        /// <summary>
        /// Toggles between sectioned and 3D: from Sketch or On it goes Off, and from Off it goes On
        /// when hatching is shown, otherwise Sketch.
        /// </summary>
        public void OnSection(object sender, UICommandEventArgs e)
        {
            object tool = ActiveTool;
            Debug.Assert(ActiveWindow != null, "no active window");
            SectionMode mode = ((IHostWindow)ActiveWindow).SectionMode;

            switch (mode)
            {
                case SectionMode.Sketch:
                case SectionMode.On:
                    SetSectionMode(SectionMode.Off);
                    break;
                case SectionMode.Off:
                    // Example: in Off with ShowHatching false the new mode is Sketch; with
                    // ShowHatching true it is On.
                    SetSectionMode(((IHasSectionSite)ActiveWindow).ShowHatching ?
                        SectionMode.On : SectionMode.Sketch);
                    break;
                // Any other SectionMode value leaves the mode unchanged.
                default:
                    return;
            }
        }

        /// <summary>
        /// Hands plane selection to the active tool itself; with no window or no tool nothing
        /// happens.
        /// </summary>
        private void selectNewSketchPlaneCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            IInteractionTool tool = ((IHostWindow)window).ActiveTool;
            if (tool == null)
                return;

            tool.SelectNewPlane();
        }

        /// <summary>
        /// Enabled only while a section is shown, and further limited when a scripting environment
        /// is active.
        /// </summary>
        private void selectNewSketchPlaneCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            IInteractionWindow window = ActiveWindow;
            command.Enabled = window != null && ((IHasSectionSite)window).ShowSection;
            if (command.Enabled)
            {
                if (((IScriptContext)Session.Current.ScriptingContext).HasEnvironment)
                {
                    // The null-conditional gives null both when the environment is not an
                    // IFeatureTrackEnvironment and when it has no manager, so the command stays
                    // enabled in either case and is disabled only while a feature track manager
                    // exists.
                    IFeatureTrackBlockManager featureTrackManager = (Session.Current.ScriptingContext.ActiveEnvironment as IFeatureTrackEnvironment)?.FeatureTrackManager;
                    command.Enabled = null == featureTrackManager;
                }
            }
        }

        /// <summary>
        /// Switching to sketch mode first resets the tool to selection, then sets the Sketch
        /// section mode, then brings up the sketch editing ribbon tab.
        /// </summary>
        private void setModeSketchCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The tool reset is skipped when the super sketcher licence is off, when
            // DCMProviderManager reports the forced super sketch state, or when a BendTool is
            // active.
            if (License.Instance.IsSuperSketcherEnabled && !DCMProviderManager.IsForceSuperSketchStateOn())
            {
                if (!(((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool is BendTool)) //SC-4543
                {
                    // The selection is captured before SetSelectTool runs so it can be put back
                    // afterwards.
                    ICollection<IEvaluation> oldSelection = ((IHasSelection)((IHasRootContext)ActiveWindow).RootContext).Selection;
                    bool wasInSelTool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool is SelectionTool;
                    UserInterface.SelectionToolHelper.SetSelectTool(ActiveWindow);
                    // The captured selection is reassigned only when selection was already the
                    // active tool; coming from any other tool, the selection left by SetSelectTool
                    // is kept.
                    if (wasInSelTool)
                    {
                        ((IHasSelection)((IHasRootContext)ActiveWindow).RootContext).Selection = oldSelection;
                    }
                }
            }


            // Runs whether or not the tool reset above happened.
            SetSectionMode(SectionMode.Sketch);

            // The sketch ribbon tab is activated only when the sheet metal tab is not checked,
            // IsDisco is false and the super sketcher licence is on.
            if (!UICommandHelper.GetValidatedUICommand("SheetMetalRibbonTab").Checked &&
                !ApplicationHelper.Instance.IsDisco &&
                License.Instance.IsSuperSketcherEnabled)
            {
                RibbonManager.Instance.ActivateRibbonTab(UICommandHelper.GetValidatedUICommand("EditSketchRibbonTab"), true, false, true);
            }
        }

        private void setModeSketchCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            EnableSectionMode(command, SectionMode.Sketch);
        }

        private void setModeSectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetSectionMode(SectionMode.On);
        }

        private void setModeSectionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            EnableSectionMode(command, SectionMode.On);
        }

        /// <summary>
        /// Leaves sketching for 3D; with the super sketcher licence and a DimensionTool active it
        /// switches to the Pull tool instead of calling SetSectionMode, so this method does not
        /// change the section mode in that case.
        /// </summary>
        private void setMode3DCommand_Execute(object sender, UICommandEventArgs e)
        {
            var tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool;
            if (License.Instance.IsSuperSketcherEnabled && tool is DimensionTool)
                SetToolCommand.Execute(ActiveWindow, new PullTool(ActiveWindow), UICommandManager.Instance.GetUICommand("PullTool").Text);
            else
                SetSectionMode(SectionMode.Off);

            // Returns to the design ribbon tab only when the sketch tab is the one currently
            // active, so a user who already moved to another tab stays there; the sheet metal,
            // IsDisco and licence conditions match those used when entering sketch mode.
            if (!UICommandHelper.GetValidatedUICommand("SheetMetalRibbonTab").Checked &&
                !ApplicationHelper.Instance.IsDisco &&
                License.Instance.IsSuperSketcherEnabled && UICommandHelper.GetValidatedUICommand("EditSketchRibbonTab") == RibbonManager.Instance.GetActiveRibbonTab())
            {
                RibbonManager.Instance.ActivateRibbonTab(UICommandHelper.GetValidatedUICommand("DesignRibbonTab"), true, false, true);
            }
        }


        private void setMode3DCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            EnableSectionMode(command, SectionMode.Off);
        }

        /// <summary>
        /// Opens the replay panel by calling the form's feature tracking handler directly, with
        /// trackFeaturesCommand as the sender and empty event arguments.
        /// </summary>
        public void InitializeReplayPanel()
        {
            MainForm.trackFeaturesCommand_Execute(trackFeaturesCommand, new UICommandEventArgs());
        }
        #region Private methods
        /// <summary>
        /// Changes the window's section mode, or, when the requested mode is already current,
        /// treats the request as a toggle of the tool state described below.
        /// </summary>
        private void SetSectionMode(SectionMode sectionMode)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            // A real change of mode goes through ShowSectionCommand with a null third argument;
            // re-requesting On or Sketch while already in it does nothing.
            if (sectionMode != ((IHostWindow)window).SectionMode)
            {
                ShowSectionCommand.Execute(window, sectionMode, null);
            }
            else
            {
                // we are toggling dynamic plane mode
                if (sectionMode == SectionMode.Off)
                {
                    // Re-requesting Off while already Off first runs AdvSketchToggle3DModeCommand
                    // with false through the session when 3D sketching is enabled.
                    if (DCMProviderManager.Instance.ThreeDSketchEnabled)
                    {
                        Session.Current.ExecuteCommand(new OblaLio.Commands.AdvSketchToggle3DModeCommand(ActiveWindow, false));
                    }

                    // Only a WindowTool has a dynamic plane mode to cancel; the active view is
                    // redrawn after cancelling so the change shows at once.
                    WindowTool windowTool = ActiveTool as WindowTool;
                    if (windowTool != null)
                    {
                        windowTool.CancelDynamicPlaneMode(true);
                        ((IHostWindow)window).UpdateScenes(UpdateSceneType.ActiveView);
                    }
                }
            }
        }

        /// <summary>
        /// Makes section mode commands enabled or disabled depending on whether the command
        /// would be legal.
        /// </summary>
        private void EnableSectionMode(UICommand command, SectionMode sectionMode)
        {
            // With no window, or without the new section modes, every mode button is disabled and
            // its check state is left as it was.
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                command.Enabled = false;
            else if (!LegacyHelper.NewSectionModes)
            {
                command.Enabled = false;
            }
            else
            {
                bool legalMode = true;
                // The EditBlendTool allows only the Off mode; Sketch and On are disabled while it
                // is active.
                if (ActiveTool is EditBlendTool && sectionMode != SectionMode.Off)
                {
                    legalMode = false;
                }

                // Dynamic plane mode counts as sketching for the check marks, even when the
                // window's own SectionMode is Off.
                bool dynamicPlaneMode = false;
                WindowTool windowTool = ((IHostWindow)window).ActiveTool as WindowTool;
                if (windowTool != null && windowTool.DynamicPlaneMode)
                    dynamicPlaneMode = true;

                command.Enabled = legalMode;
                // Off is checked only in a true 3D state: window mode Off, no dynamic plane and no
                // 3D sketching.
                if (sectionMode == SectionMode.Off)
                {
                    command.Checked = ((IHostWindow)window).SectionMode == sectionMode &&
                                        !dynamicPlaneMode &&
                                        !DCMProviderManager.Instance.ThreeDSketchEnabled;
                }
                else if (sectionMode == SectionMode.Sketch)
                {
                    // Example: window mode Off with dynamic plane mode active gives Sketch
                    // checked, Off unchecked and On unchecked, so exactly one button shows as
                    // checked.
                    command.Checked = dynamicPlaneMode || ((IHostWindow)window).SectionMode == sectionMode;
                }
                else
                {
                    // On is checked only when the window is in On and no dynamic plane is active.
                    command.Checked = !dynamicPlaneMode &&
                                        ((IHostWindow)window).SectionMode == sectionMode;
                }
            }
        }
        #endregion

        #region Lightweight components
        /// <summary>
        /// Closes the display options popup and queues the toggle through InvokeHelper.BeginInvoke
        /// instead of running it inline.
        /// </summary>
        private void showLightweightComponentsCommand_Execute(object sender, UICommandEventArgs e)
        {
            MainForm.Instance?.DisplayOptionsRootButtonItem.ClosePopup();

            // Because the delegate runs later, ActiveWindow and its ShowLightweight value are read
            // when it runs, not when the command fired.
            InvokeHelper.BeginInvoke(new MethodInvoker(() =>
            {
                bool showLightweight = !ActiveWindow.ShowLightweight;
                ShowLightweightCommand.Execute(ActiveWindow, showLightweight);
            }));
        }

        /// <summary>
        /// Each opacity command passes a fixed value matching its percentage of 255; here 13
        /// percent of 255 is 33.15, passed as 33.
        /// </summary>
        private void lightweightComponentsOpacity13Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 33);
        }

        /// <summary>
        /// 25 percent of 255 is 63.75, passed as 64; the later steps are worked out the same way,
        /// up to 255 for 100 percent.
        /// </summary>
        private void lightweightComponentsOpacity25Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 64);
        }

        private void lightweightComponentsOpacity38Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 97);
        }

        private void lightweightComponentsOpacity50Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 128);
        }

        private void lightweightComponentsOpacity63Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 161);
        }

        private void lightweightComponentsOpacity75Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 191);
        }

        private void lightweightComponentsOpacity88Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 224);
        }

        private void lightweightComponentsOpacity100Command_Execute(object sender, UICommandEventArgs e)
        {
            SetLightweightOpacityCommand.Execute(ActiveWindow, 255);
        }

        /// <summary>
        /// Mirrors the window's lightweight display flag; with no window the command is unchecked
        /// and disabled together.
        /// </summary>
        private void showLightweightComponentsCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                command.Enabled = true;
                command.Checked = window.ShowLightweight;
            }
            else
            {
                command.Enabled = command.Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// The Ctrl0 to Ctrl9 handlers only forward their digit, so each key runs whichever named
        /// view carries that shortcut number.
        /// </summary>
        private void Ctrl0_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(0);
        }
        private void Ctrl1_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(1);
        }

        private void Ctrl2_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(2);
        }

        private void Ctrl3_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(3);
        }

        private void Ctrl4_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(4);
        }

        private void Ctrl5_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(5);
        }

        private void Ctrl6_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(6);
        }

        private void Ctrl7_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(7);
        }

        private void Ctrl8_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(8);
        }

        private void Ctrl9_Execute(object sender, UICommandEventArgs e)
        {
            CtrlViewUICommandHelper(9);
        }

        /// <summary>
        /// Finds the view option with the given shortcut among the views applicable to the window's
        /// object and runs its command.
        /// </summary>
        private static void CtrlViewUICommandHelper(int shortcut)
        {
            bool drawingSheetSelected = false;
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            // Both a window and a selected view are required; otherwise the key does nothing.
            if (activeWindow == null || activeWindow.SelectedView == null)
                return;

            IEvalSpace selectionSpace = activeWindow.Object;
            if (activeWindow.Object is DrawingSheet)
                drawingSheetSelected = true;

            // A drawing sheet as the window object makes GetOrCreateApplicableViews receive true
            // as its second argument.
            var viewOptions = NamedProjectionView.GetOrCreateApplicableViews(selectionSpace, drawingSheetSelected);
            foreach (NamedProjectionView view in viewOptions)
            {
                // Only the first matching view with a command runs; views whose Command is null
                // are skipped even when their shortcut matches.
                if (view.Shortcut == shortcut && view.Command != null)
                {
                    view.Command.OnExecute();
                    break;
                }
            }
        }

        #region Nudging
        /// <summary>
        /// The plain arrow commands use NudgeType.Normal through Nudge's default argument, the
        /// Small and Big variants pass Small and Large.
        /// </summary>
        private void nudgeUpCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Up);
        }

        private void nudgeDownCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Down);
        }

        private void nudgeLeftCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Left);
        }

        private void nudgeRightCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Right);
        }

        private void nudgeUpSmallCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Up, NudgeType.Small);
        }

        private void nudgeDownSmallCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Down, NudgeType.Small);
        }

        private void nudgeLeftSmallCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Left, NudgeType.Small);
        }

        private void nudgeRightSmallCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Right, NudgeType.Small);
        }

        private void nudgeUpBigCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Up, NudgeType.Large);
        }

        private void nudgeDownBigCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Down, NudgeType.Large);
        }

        private void nudgeLeftBigCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Left, NudgeType.Large);
        }

        private void nudgeRightBigCommand_Execute(object sender, UICommandEventArgs e)
        {
            Nudge(NudgeDirection.Right, NudgeType.Large);
        }

        /// <summary>
        /// Sends an arrow-key nudge either to the active tool's interaction handler or, failing
        /// that, to the focused UI object and its single sibling.
        /// </summary>
        private void Nudge(NudgeDirection direction, NudgeType type = NudgeType.Normal)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;
            if (window.ActiveTool == null)
                return;

            // When the tool's interaction handler is nudgeable it receives the nudge as given and
            // the UI objects are not consulted.
            INudgeable nudgeableActive = window.ActiveTool.InteractionHandler as INudgeable;
            if (nudgeableActive != null)
            {
                // ForceCommandCompression is set to true through a SetFlag held in a using scope
                // for the duration of the nudge call.
                using (new SetFlag(Session.Current.ForceCommandCompression, true, true))
                    nudgeableActive.Nudge(direction, type);
                return;
            }

            INudgeable focusedObj, otherObj;
            // Finds the nudgeable object behind the focus and, if there is exactly one, another
            // nudgeable top-level object.
            SortObjects(window.RootUIObject, out focusedObj, out otherObj);


            using (new SetFlag(Session.Current.ForceCommandCompression, true, true))
            {
                if (focusedObj != null)
                {
                    switch (direction)
                    {
                        // Up and Down go to the focused object unchanged.
                        case NudgeDirection.Up:
                        case NudgeDirection.Down:
                            focusedObj.Nudge(direction, type);
                            break;
                        // Left and Right are redirected to the other object as Down and Up, so
                        // with no single other object they do nothing; example: Right with exactly
                        // one other object calls otherObj.Nudge(Up, type).
                        case NudgeDirection.Left:
                            if (otherObj != null)
                                otherObj.Nudge(NudgeDirection.Down, type);
                            break;
                        case NudgeDirection.Right:
                            if (otherObj != null)
                                otherObj.Nudge(NudgeDirection.Up, type);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the object itself when it is nudgeable, otherwise walks up the parent chain
        /// looking for a nudgeable ancestor.
        /// </summary>
        private INudgeable GetNudgeableParentOrSelf(UIObject obj)
        {
            INudgeable nudgeable = obj as INudgeable;
            if(nudgeable != null)
            {
                return nudgeable;
            }

            // Each pass tests the current object and then moves to its parent; the walk ends when
            // an object has no parent, so that topmost object is returned only when it was the
            // starting object.
            while (obj.Parent != null)
            {
                nudgeable = obj as INudgeable;
                if (nudgeable != null)
                {
                    return nudgeable;
                }
                else
                {
                    obj = obj.Parent;
                }
            }

            return null;
        }

        /// <summary>
        /// Both outputs start null and stay null when nothing has focus or no nudgeable object is
        /// found for the focus.
        /// </summary>
        private void SortObjects(UIObject rootObj, out INudgeable focusedObj, out INudgeable otherObj)
        {
            focusedObj = null;
            otherObj = null;

            // A root with no focused object yields no targets, so Nudge then does nothing.
            if (rootObj.FocusedObject == null)
                return;

            focusedObj = GetNudgeableParentOrSelf(rootObj.FocusedObject);
            if (focusedObj == null)
                return;

            List<INudgeable> otherObjs = new List<INudgeable>();
            // Collects every nudgeable direct child of the root other than the focused target.
            foreach (UIObject obj in rootObj.UIObjects)
                if (obj != focusedObj)
                {
                    INudgeable nudgeable = obj as INudgeable;
                    if (nudgeable != null)
                        otherObjs.Add(nudgeable);
                }

            // Exactly one candidate is required; with zero or two or more, otherObj is null and
            // Left and Right nudges are ignored.
            if (otherObjs.Count == 1)
                otherObj = otherObjs.GetFirstMember();
            else
                otherObj = null;
        }
        #endregion

        #region Camera Controls


        /// <summary>
        /// Sets the spin center at what is under the cursor: the current hit, or else the hit
        /// recorded when the mouse left the view.
        /// </summary>
        private void setSpinCenterCommand_Execute(object Sender, UICommandEventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;

            if (activeWindow != null)
            {
                SelectionHit selHit = activeWindow.CurrentHit;
                // CurrentHitOnMouseLeave is the fallback for when the cursor is no longer over
                // geometry, such as after moving to a menu.
                if (selHit.IsEmpty)
                    selHit = activeWindow.CurrentHitOnMouseLeave;

                // With no hit at all the spin center is placed from the cursor ray alone;
                // otherwise the hit and the ray are both passed.
                if (selHit.IsEmpty)
                {
                    activeWindow.ActiveView.SetSpinCenter(activeWindow.ActiveView.CursorRay);
                }
                else
                {
                    activeWindow.ActiveView.SetSpinCenter(selHit, activeWindow.ActiveView.CursorRay);
                }
            }
        }


        /// <summary>
        /// Enabled whenever a window is active, with no further check on the view or the hit.
        /// </summary>
        private void setSpinCenterCommand_Update(object Sender, EventArgs e)
        {
            bool bEnabled = false;

            if (InteractionWindow.ActiveWindow != null)
            {
                bEnabled = true;
            }

            UICommand command = (UICommand)Sender;
            command.Enabled = bEnabled;
        }


        private void clearSpinCenterCommand_Execute(object Sender, UICommandEventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;

            if (activeWindow != null)
            {
                activeWindow.ActiveView.ClearSpinCenter();
            }
        }


        /// <summary>
        /// Enabled only when the active view already has a spin center to clear.
        /// </summary>
        private void clearSpinCenterCommand_Update(object Sender, EventArgs e)
        {
            bool bEnabled = false;

            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                bEnabled = activeWindow.ActiveView.IsSpinCenterSet;
            }

            UICommand command = (UICommand)Sender;
            command.Enabled = bEnabled;
        }


        /// <summary>
        /// Asks the active view to locate its spin center; with no active window nothing happens.
        /// </summary>
        private void locateSpinCenterCommand_Execute(object Sender, UICommandEventArgs e)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                activeWindow.ActiveView.LocateSpinCenter();
            }
        }
        #endregion
    }
}
