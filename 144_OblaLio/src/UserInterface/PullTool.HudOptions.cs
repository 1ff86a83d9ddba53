/*
 * Keeps the pull tool's heads-up display in step with the current selection and options:
 * UpdateHudPanel first refreshes the shared option visibility, then the chamfer apex offset box
 * and the sheet-metal and subdivision inputs, and both steps return early until the extended and
 * expanded HUD parts are initialized. A static constructor registers three gesture-hint commands
 * by fixed names, and InitGestureHints later looks them up by those names to pass this instance's
 * handlers to SetCommandHandlers and build the GestureHints list. A sheet-metal personality change
 * updates the selection cache, guides, options panel, renderers and selection before resetting
 * handles. Small helpers classify pull and select modes, and the variable-radius fillet members
 * summarize the selected faces.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Input;
using OblaLio.Commands;
using OblaLio.UICommands;
using System.Windows;

namespace OblaLio.UserInterface
{
    internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, IHasRulerDimension,
        IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
    {
        /// <summary>
        /// Derives each HUD container's visibility from the selection and modes.
        /// canShowFilletChamfer is true only when a face is selected and the action is not already
        /// fillet or chamfer. The body-edge containers show only when something is selected but
        /// neither that flag nor the expanded mode holds.
        /// </summary>
        private void UpdateCommonOptionsVisibility()
        {
            while (true)
            {
                // Returns before any HUD control is touched, and the same check guards
                // UpdateHudPanel and SubDOptionsVisibility.
                if (!IsExtendedInitialized || !IsExpandedInitialized)
                {
                    return;
                }

                var combinedMode = IsExpanded;

                var bodySelected = CurrentContext != null && CurrentContext.Selection.Count > 0;

                // A selection of only edges or bodies makes bodySelected true but leaves
                // faceSelection false.
                var faceSelection = CurrentContext != null && CurrentContext.Selection.Count > 0 && CurrentContext.Selection.OfType<INominalFace>().Any();

                //Update fillet and chamfer options.
                var pullFilletEdge = UICommandManager.Instance.GetUICommand("PullFilletEdge");
                // Both edge commands are refreshed before their Checked state is read into
                // isCurrentModeFilletOrChamfer below.
                UpdatePullFilletEdge(pullFilletEdge);
                var pullChamferEdge = UICommandManager.Instance.GetUICommand("PullChamferEdge");
                UpdatePullChamferEdge(pullChamferEdge);

                var isCurrentModeFilletOrChamfer = pullFilletEdge.Checked || pullChamferEdge.Checked;
                var canShowFilletChamfer = faceSelection && Action != PullAction.Fillet && Action != PullAction.Chamfer;

                //Get SM Ruler visibility.
                var isSheetMetalTransition = false;

                // Becomes true as soon as one selected face is not a chamfer face; a selection
                // made only of chamfer faces leaves it false.
                if (faceSelection)
                {
                    foreach (var face in CurrentContext.Selection.OfType<INominalFace>())
                    {
                        if (!Chamfer3DHelper.IsChamferFace(face))
                        {
                            isSheetMetalTransition = true;
                            break;
                        }
                    }
                }

                //Get SM Fillet Edge transitions visibility.
                var isSelectionFilletTransition = (CurrentContext != null && CurrentContext.Selection.OfType<INominalFace>().Any()) &&
                    ((Fillet3DHelper.FindQuadrilateralTransitions(CurrentContext.Selection.OfType<INominalFace>().ToList()).Any()) ||
                    (Fillet3DHelper.FindTriangularTransitions(CurrentContext.Selection.OfType<INominalFace>().ToList()).Any()) ||
                    (Fillet3DHelper.FindSharpEdges(CurrentContext.Selection.OfType<INominalFace>().ToList()).Any()));

                // With nothing selected the add/cut options always show; with a selection they
                // show only for fillet/chamfer-capable faces or in expanded mode.
                pullOptionsContainer.Visible = !bodySelected || canShowFilletChamfer || combinedMode;
                // The count before the rebuild is the only comparison, so items are replaced when
                // the option count changes, for example from 2 (add, cut) to 3 once the
                // independent-body option joins.
                var oldItemsCount = this.pullOptionsButton.Items == null ? 0 : this.pullOptionsButton.Items.Count;
                var pullOptions = new Collection<UICommand> { this.pullAddCommand, this.pullCutCommand };

                // Add and cut are always offered. Independent-body joins for
                // fillet/chamfer-capable faces or expanded mode, and new-surface also needs the
                // incubator flag, giving 2, 3 or 4 items.
                if (canShowFilletChamfer || combinedMode)
                {
                    pullOptions.Add(this.pullIndependentCommand);
                }

                if (IncubatorOptions.ForceNewSurfaceWithPull && (canShowFilletChamfer || combinedMode))
                {
                    pullOptions.Add(pullNewSurfaceBodyCommand);
                }

                if (oldItemsCount != pullOptions.Count)
                {
                    this.pullOptionsButton.UpdateItems(pullOptions);
                }

                // Selects the entry matching the extrude type, with Create mapped to -1 (no
                // entry). IndependentBody and NewSurface are selected only when their command is
                // in the list; otherwise the index is left unchanged.
                if (this.Options.ExtrudeType == ExtrudeType.Create)
                {
                    this.pullOptionsButton.UpdateIndex(-1);
                }
                else if (this.Options.ExtrudeType == ExtrudeType.ForceAdd)
                {
                    this.pullOptionsButton.UpdateIndex(pullOptions.IndexOf(this.pullAddCommand));
                }
                else if (this.Options.ExtrudeType == ExtrudeType.Cut)
                {
                    this.pullOptionsButton.UpdateIndex(pullOptions.IndexOf(this.pullCutCommand));
                }
                else if (this.Options.ExtrudeType == ExtrudeType.IndependentBody && pullOptions.Contains(this.pullIndependentCommand))
                {
                    this.pullOptionsButton.UpdateIndex(pullOptions.IndexOf(this.pullIndependentCommand));
                }
                else if (this.Options.ExtrudeType == ExtrudeType.NewSurface && pullOptions.Contains(pullNewSurfaceBodyCommand))
                {
                    this.pullOptionsButton.UpdateIndex(pullOptions.IndexOf(pullNewSurfaceBodyCommand));
                }

                // The ruler shows for a selection containing a non-chamfer face, or for any
                // selection while neither edge mode is checked, and in both cases only if a ruler
                // dimension can be created.
                rullerContainer.Visible = ((isSheetMetalTransition || (bodySelected && !isCurrentModeFilletOrChamfer)) && CanCreateRulerDimension());
                // The chained assignment gives both pull-edge containers and the round container
                // the same value.
                pullEdgeContainer1.Visible = pullEdgeContainer2.Visible = roundContainer.Visible = bodySelected && !canShowFilletChamfer && !combinedMode;
                // isSelectionFilletTransition needs a selected face plus at least one
                // quadrilateral transition, triangular transition or sharp edge found among the
                // selected faces.
                pullFilletContainer.Visible = bodySelected && isSelectionFilletTransition && !combinedMode;
                // Depends only on the transition test, while the fillet container above also needs
                // the HUD to be outside expanded mode.
                advancedPullFilletMiniToolbar.Visible = isSelectionFilletTransition;

                // The proportional radius input is shown only when the proportional mode setting
                // is on and its command is visible.
                SubDOptionsVisibility(UserSettings.Default.SubDProportionalMode && this.pullToolSubDProportionalCommand.Visible);
                break;
            }
        }

        /// <summary>
        /// Refreshes the shared visibility first; that call returns on its own when uninitialized,
        /// so the check is repeated before the controls below are used.
        /// </summary>
        public void UpdateHudPanel()
        {
            while (true)
            {
                this.UpdateCommonOptionsVisibility();

                if (!IsExtendedInitialized || !IsExpandedInitialized)
                {
                    return;
                }

                // Shown only for a fillet puller that has chamfer extend handles; the type pattern
                // is false for a null puller, which hides the box.
                apexOffsetInputHud.Visible = ActivePuller is FilletPuller puller && puller.HasChamferExtendHandles;

                // Everything after this point copies values from the options panel, so without one
                // those controls keep their current state.
                if (optionsPanel == null)
                {
                    return;
                }

                // Copies the panel's apex offset into the HUD box; apexOffsetInputHud_ValueChanged
                // copies edits back the other way.
                this.apexOffsetInputHud.SetValue(optionsPanel.ChamferOptions.ApexOffsetInput.Value);

                advancedSmtOptions.Visible = optionsPanel.SheetMetalOptionsGroup.Visible;

                // Enabled follows the same setting that SubDOptionsVisibility uses as one
                // condition for visibility.
                proportionalRadiusInput.Enabled = UserSettings.Default.SubDProportionalMode;
                break;
            }
        }

        /// <summary>
        /// Changes nothing before the expanded HUD is initialized, the same guard used before other
        /// expanded controls are accessed.
        /// </summary>
        public void SubDOptionsVisibility(bool visible)
        {
            if(IsExpandedInitialized){
                proportionalRadiusInput.Visible = visible;
            }
        }

        /// <summary>
        /// Pushes the HUD value into the panel's chamfer apex offset, the reverse of the copy in
        /// UpdateHudPanel; ignored without a panel.
        /// </summary>
        public void apexOffsetInputHud_ValueChanged(object sender, EventArgs e)
        {
            if (optionsPanel == null)
            {
                return;
            }

            optionsPanel.ChamferOptions.ApexOffsetInput.SetValue(this.apexOffsetInputHud.Value);
        }

        private void ProportionalRadiusInput_ValueChanged(object sender, EventArgs e)
        {
            // Writes straight into UserSettings.Default, so any code reading that shared setting
            // sees the new radius.
            UserSettings.Default.SubDProportionalRadius = this.proportionalRadiusInput.Value;
        }

        /// <summary>
        /// Runs once for the type before first use and creates the gesture-hint commands under
        /// fixed names; InitGestureHints fetches them by those names. The Ctrl and Alt hints are
        /// marked as alternate click gestures.
        /// </summary>
        static PullTool()
        {
            while (true)
            {
                var gestureHintSpace = UICommandHelper.CreateTemporaryCommand("GestureHintPullSpace", "Type Dimension", null, "Press the space key to type the pull dimension", "Select");
                gestureHintSpace.DisplayOnlyShortcuts.Add(Keys.Space);

                var gestureHintCtrl = UICommandHelper.CreateTemporaryCommand("GestureHintPullCtrl", "Multi-select, Drag-copy", null, "Click and drag while holding down control key to duplicate selection. Click while holding the control key to add object to selection", "Select");
                gestureHintCtrl.DisplayOnlyShortcuts.Add(Keys.Control);
                gestureHintCtrl.ClickGesture = UICommand.ClickGestureType.Alternate;

                // Created with no text, image or hint; GestureHintPullAltClick_Update copies these
                // from a tool guide on each update.
                var gestureHintAltClick = UICommandHelper.CreateTemporaryCommand("GestureHintPullAltClick", null, null, null, null);
                gestureHintAltClick.ClickGesture = UICommand.ClickGestureType.Alternate;
                gestureHintAltClick.DisplayOnlyShortcuts.Add(Keys.Alt);
                break;
            }
        }

        /// <summary>
        /// The add flag is passed to SetCommandHandlers for the three hint handler pairs; the Esc
        /// and up-to hints are only listed. GestureHints is rebuilt on each call in the order Ctrl,
        /// Alt-click, up-to, Space, Esc.
        /// </summary>
        private void InitGestureHints(bool add)
        {
            while (true)
            {
                var gestureHintSpace = UICommandManager.Instance.GetUICommand("GestureHintPullSpace");
                var gestureHintCtrl = UICommandManager.Instance.GetUICommand("GestureHintPullCtrl");
                var gestureHintAltClick = UICommandManager.Instance.GetUICommand("GestureHintPullAltClick");
                var gestureHintEsc = UICommandManager.Instance.GetUICommand("GestureHintEsc");
                var gestureHintUpTo = UICommandManager.Instance.GetUICommand("ToolGuideUpTo");

                UICommandHelper.SetCommandHandlers(gestureHintSpace, GestureHintPullSpace_Execute, GestureHintPullSpace_Update, add);
                UICommandHelper.SetCommandHandlers(gestureHintCtrl, GestureHintPullCtrl_Execute, GestureHintPullCtrl_Update, add);
                UICommandHelper.SetCommandHandlers(gestureHintAltClick, GestureHintPullAltClick_Execute, GestureHintPullAltClick_Update, add);

                GestureHints = new List<UICommand>();
                GestureHints.Add(gestureHintCtrl);
                GestureHints.Add(gestureHintAltClick);
                GestureHints.Add(gestureHintUpTo);
                GestureHints.Add(gestureHintSpace);
                GestureHints.Add(gestureHintEsc);
                break;
            }
        }

        private void GestureHintPullSpace_Execute(object sender, UICommandEventArgs e)
        {
            // Feeds a space key press into the window key handler, so clicking the hint acts like
            // typing a space.
            Window_KeyPress(null, new KeyPressEventArgs(' '));
        }

        private void GestureHintPullSpace_Update(object sender, EventArgs e)
        {
            while (true)
            {
                var command = (UICommand)sender;
                command.Enabled = this.activePuller != null;
                // && binds before ||, so this is checked while the active handle's edit box is
                // visible or while the space key is physically held.
                command.Checked = this.ActiveHandle != null && this.ActiveHandle.EditBoxVisible || Keyboard.IsKeyDown(Key.Space);
                break;
            }
        }

        private void GestureHintPullCtrl_Execute(object sender, UICommandEventArgs e)
        {
            // Sets a software Ctrl override, which the update handler reads through KeyOverrides
            // alongside the real Ctrl keys.
            ModifierKeyHelper.SetCtrl(true);
        }

        private void GestureHintPullCtrl_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Checked = ModifierKeyHelper.KeyOverrides.CtrlPressed ||
                Keyboard.IsKeyDown(Key.LeftCtrl) ||
                Keyboard.IsKeyDown(Key.RightCtrl);
        }

        private void GestureHintPullAltClick_Execute(object sender, UICommandEventArgs e)
        {
            // Sets the flag that the update handler below reports as Checked.
            Window.NextSelectionAlt = true;
        }

        private void GestureHintPullAltClick_Update(object sender, EventArgs e)
        {
            while (true)
            {
                var command = (UICommand)sender;
                command.Checked = Window.NextSelectionAlt;

                UICommand gesture;
                // Takes image, text and hint from the tool guide matching the current action, so
                // for Revolve the hint shows the rotate guide; other actions use the plain Alt
                // hint.
                switch (Action)
                {
                    case PullAction.Sweep:
                        gesture = UICommandManager.Instance.GetUICommand("ToolGuideSweep");
                        break;
                    case PullAction.ExtrudeDirection:
                        gesture = UICommandManager.Instance.GetUICommand("ToolGuidePullDirection");
                        break;
                    case PullAction.Draft:
                        gesture = UICommandManager.Instance.GetUICommand("ToolGuidePullDraft");
                        break;
                    case PullAction.Revolve:
                        gesture = UICommandManager.Instance.GetUICommand("ToolGuideRotate");
                        break;
                    default:
                        gesture = UICommandManager.Instance.GetUICommand("GestureHintAlt");
                        break;
                }
                command.Image = gesture.Image;
                command.ImageResource = gesture.ImageResource;
                // The pattern is greedy, so for "Rotate (Alt) axis (x)" everything from the first
                // "(" to the last ")" is removed, leaving "Rotate ".
                command.Text = Regex.Replace(gesture.Text, @"\(.*\)", string.Empty);
                command.Hint = gesture.Hint;
                break;
            }
        }

        public PullToolOptionsPanel.SmtOptionsGroup SheetMetalOptionsGroup =>
            this.optionsPanel.SheetMetalOptionsGroup;

        SmtToolPersonality IHasSmtToolPersonality.Personality => this.smtPersonality;

        void IHasSmtToolPersonality.PersonalityChanged(SmtToolPersonalityType newPersonality)
        {
            while (true)
            {
                if (this.smtPersonality != null)
                {
                    // When Update returns false the rest is skipped; otherwise the cache flag,
                    // guides, panel, renderers and selection are updated in this order, with
                    // handles reset last.
                    if (!this.smtPersonality.Update(newPersonality))
                    {
                        break;
                    }

                    this.SelectionCache.SheetMetalEnabled = this.smtPersonality.IsSheetMetal;

                    Window.RebuildToolGuides();
                    this.optionsPanel.Update(this, false);
                    // Renderers are enabled only outside sheet-metal mode.
                    this.EnableRenderers(!this.smtPersonality.IsSheetMetal);
                    SmtToolHelper.ConvertSelection(base.Window, this.smtPersonality.IsSheetMetal);
                    this.ResetHandles();
                }

                break;
            }
        }

        /// <summary>
        /// Draws the sheet-metal logo only in sheet-metal mode and returns true in every case.
        /// </summary>
        bool ICustomBackgroundRender.Render(IGraphics render)
        {
            if (this.smtPersonality != null && this.smtPersonality.IsSheetMetal)
            {
                SmtToolHelper.RenderLogo(base.Window, render);
            }
            return true;
        }

        /// <summary>
        /// True only for the direction, rotate, sweep, draft and scale select modes; None, UpTo and
        /// any unlisted value give false.
        /// </summary>
        private static bool PullSelectModeUsesAltSelection(PullSelectMode pullSelectMode)
        {
            switch (pullSelectMode)
            {
                case PullSelectMode.None:
                    return false;
                case PullSelectMode.Direction:
                case PullSelectMode.SelectDirection:
                case PullSelectMode.Rotate:
                case PullSelectMode.SelectRotate:
                case PullSelectMode.Sweep:
                case PullSelectMode.Draft:
                case PullSelectMode.Scale:
                    return true;
                case PullSelectMode.UpTo:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True only for extrude, revolve, sweep, draft, scale and blend; the edge modes, None and
        /// unlisted values give false.
        /// </summary>
        private static bool IsFacePullMode(PullMode pullMode)
        {
            switch (pullMode)
            {
                case PullMode.None:
                    return false;
                case PullMode.FilletEdge:
                case PullMode.ChamferEdge:
                case PullMode.ExtrudeEdge:
                case PullMode.CopyEdge:
                case PullMode.PivotEdge:
                    return false;
                case PullMode.Extrude:
                case PullMode.Revolve:
                case PullMode.Sweep:
                case PullMode.Draft:
                case PullMode.Scale:
                case PullMode.Blend:
                    return true;
                default:
                    return false;
            }
        }

        internal ExtrudePuller ExtrudePuller => this.pullMode.ExtrudePuller;

        #region PullActionChanged Event

        /// <summary>Signals when the pull action changes.</summary>
        public event EventHandler PullActionChanged;

        /// <summary>
        /// Refreshes the panel, writes the new action to the journal as a comment line, writes a
        /// traceback when the debug key is set, and raises PullActionChanged last.
        /// </summary>
        private void OnPullActionChanged()
        {
            OnPanelChanged();

            JournalManager.Instance.WriteToJournal($"// Pull Action: {Action}", null);

            if (DebugKeys.ContainsKey(DebugKeys.DebugPullAction))
            {
                DebugKeys.CheckWriteTraceback(DebugKeys.DebugPullAction, "   ");
            }

            if (PullActionChanged != null)
            {
                PullActionChanged(this, EventArgs.Empty);
            }

        }


        #endregion

        public bool IsThinEnabled
        {
            get
            {
                // Computed on the first read and cached in the nullable field; later reads reuse
                // it without asking ThinHelper again.
                if (!this.isThinEnabled.HasValue)
                {
                    this.isThinEnabled = ThinHelper.CanEnableThinRelationships(base.Window);
                }
                return this.isThinEnabled.Value;
            }
        }

        public bool EditAsVariableCommandChecked
        {
            get
            {
                // Both the mixed (null) and the uniformly non-variable (false) states give false
                // here.
                var variableRadiusFilletState = this.EditAsVariableRadiusFillet;
                return variableRadiusFilletState != null && (bool)variableRadiusFilletState;
            }
        }

        /// <summary>
        /// Gives true if every selected face is edited as variable, false if none is, and null if
        /// they differ or no face is selected. A face without fillet info counts as false, so faces
        /// true, true, false return null at the third face.
        /// </summary>
        public bool? EditAsVariableRadiusFillet
        {
            get
            {
                while (true)
                {
                    bool? editAsVariable = null;
                    foreach (INominalFace face in this.SelectionCache.SelectedFaces)
                    {
                        IVariableFilletInfo variableFilletInfo = Fillet3DHelper.GetVariableFilletInfo(face);
                        if (variableFilletInfo == null || !variableFilletInfo.EditAsVariable)
                        {
                            if (editAsVariable.HasValue && editAsVariable.Value)
                            {
                                return null;
                            }
                            editAsVariable = new bool?(false);
                        }
                        else
                        {
                            if (editAsVariable.HasValue && !editAsVariable.Value)
                            {
                                return null;
                            }
                            editAsVariable = new bool?(true);
                        }
                    }
                    return editAsVariable;
                }
            }
        }

        /// <summary>
        /// Only a single selected face qualifies. A face without variable fillet info can always be
        /// changed; otherwise all fillet points must share one radius within Accuracy's tolerance,
        /// so radii 2, 2, 3 fail at the third point, and an empty point list gives true.
        /// </summary>
        public bool CanAlterVariableRadiusFilletStatus()
        {
            while (true)
            {
                if (this.SelectionCache.SelectedFaces.Count != 1)
                {
                    return false;
                }
                INominalFace singleMember = CollectionHelper.GetSingleMember<INominalFace>(this.SelectionCache.SelectedFaces);
                IVariableFilletInfo variableFilletInfo = Fillet3DHelper.GetVariableFilletInfo(singleMember);
                if (variableFilletInfo == null)
                {
                    return true;
                }
                bool isFirst = true;
                double radius = 0.0;
                foreach (FilletPoint filletPoint in variableFilletInfo.FilletPoints)
                {
                    if (isFirst)
                    {
                        radius = filletPoint.Radius;
                        isFirst = false;
                    }
                    else if (Accuracy.CompareDoubles(filletPoint.Radius, radius) != 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
