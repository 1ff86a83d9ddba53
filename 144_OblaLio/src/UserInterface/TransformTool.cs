/*
 * Supplies the user-facing side of the transform tool: the state text shown as a hint, gesture
 * hints, tool-guide button layout and handlers, and the extended and expanded option panels,
 * including a proportional SubD radius input. The ToolState getter reads shared fields such as
 * radialMoveInformation, moveSymmetric, createPattern, selectMode and the handle collections, so
 * its text follows whatever the rest of the tool has set. Command handlers are attached or
 * detached through UICommandHelper.SetCommandHandlers according to an enable flag.
 * InitializeExpandedOptions sets IsExpandedInitialized, and every later use of
 * proportionalRadiusInput is guarded by that flag. A sheet-metal personality change converts the
 * selection, clears the handle frame, rebuilds the handles and refreshes the tool guides.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using System.Windows.Input;

namespace OblaLio.UserInterface
{
    partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IUndoableState<TransformTool.UndoState>, ICustomCursor, IHasToolHints, Commands.IHasRulerDimension, ICustomUIDimensionSelectability, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, IHasMinimalInfo, ICurveGroupTool, ITransformToolOptions
    {
        /// <summary>
        /// Looked up once per instance. UpdateHudPanel combines its Visible state with the user
        /// setting to decide whether the radius input shows.
        /// </summary>
        private readonly UICommand transformToolSubDProportionalCommand = UICommandManager.Instance.GetUICommand("TransformToolSubDProportional");
        /// <summary>
        /// True only between the enable and the disable call of InitializeExpandedOptions. It
        /// guards every access to proportionalRadiusInput in UpdateHudPanel and
        /// SubDOptionsVisibility.
        /// </summary>
        private bool IsExpandedInitialized;
        /// <summary>
        /// Stays null until InitializeExpandedOptions runs with enable set to true.
        /// </summary>
        private INumericInputOption proportionalRadiusInput;
        #region Properties

        public string CommandName
        {
            get { return "Transform"; }
        }

        /// <summary>
        /// Builds a prefix from the move kind, then returns the prefix plus the text of the first
        /// condition below that matches. For example, a radial move with a pattern gives the Radial
        /// text followed by the Pattern text, and then, with an empty selection, the NoSelection
        /// text.
        /// </summary>
        public string ToolState
        {
            get
            {
                // A non-null radialMoveInformation marks a radial move. Otherwise the default
                // prefix is used.
                string toolStatePrefix = radialMoveInformation == null ? SubToolHintResources.MoveToolStateDefault : SubToolHintResources.MoveToolStateRadial;
                // Symmetric replaces the radial or default prefix outright rather than adding to
                // it.
                if (moveSymmetric)
                    toolStatePrefix = SubToolHintResources.MoveToolStateSymmetric;
                // The pattern text is appended to whichever prefix was chosen above.
                if (createPattern)
                    toolStatePrefix += SubToolHintResources.MoveToolStatePattern;

                // Checked before any handle state, so an empty selection always yields the
                // NoSelection text.
                if (!CurrentContext.Selection.Any())
                    return toolStatePrefix + SubToolHintResources.MoveToolStateNoSelection;

                if (UserIsSpecifyingDirection)
                    return toolStatePrefix + SubToolHintResources.MoveToolStateReorientingFrame;

                // The along-trajectory state is considered only when sweep and radial moves are
                // allowed and exactly two handles exist. It then takes the first TranslateHandle
                // found.
                if (AllowSweepAndRadialMove && Handles.Count == 2)
                {
                    TranslateHandle trajectoryHandle = Handles.OfType<TranslateHandle>().FirstOrDefault();
                    if (trajectoryHandle != null && trajectoryHandle.IsAlongTrajectory)
                        return toolStatePrefix + SubToolHintResources.MoveToolStateAlongTrajectory;
                }

                // Maps a translate handle's axis to its text. Any axis other than X, Y or Z falls
                // back to the NoHandleSelected text.
                Func<TranslateHandle, string> ResolveHandleState = delegate(TranslateHandle handle)
                {
                    if (handle.HandleAxis == OblaLio.UserInterface.HandleAxis.X)
                        return toolStatePrefix + SubToolHintResources.MoveToolStateTranslatingX;
                    if (handle.HandleAxis == OblaLio.UserInterface.HandleAxis.Y)
                        return toolStatePrefix + SubToolHintResources.MoveToolStateTranslatingY;
                    if (handle.HandleAxis == OblaLio.UserInterface.HandleAxis.Z)
                        return toolStatePrefix + SubToolHintResources.MoveToolStateTranslatingZ;
                    return toolStatePrefix + SubToolHintResources.MoveToolStateNoHandleSelected;
                };

                // The same mapping as above, for rotate handles and their rotating texts.
                Func<RotateHandle, string> ResolveRotateHandleState = delegate(RotateHandle handle)
                {
                    if (handle.HandleAxis == OblaLio.UserInterface.HandleAxis.X)
                        return toolStatePrefix + SubToolHintResources.MoveToolStateRotatingX;
                    if (handle.HandleAxis == OblaLio.UserInterface.HandleAxis.Y)
                        return toolStatePrefix + SubToolHintResources.MoveToolStateRotatingY;
                    if (handle.HandleAxis == OblaLio.UserInterface.HandleAxis.Z)
                        return toolStatePrefix + SubToolHintResources.MoveToolStateRotatingZ;
                    return toolStatePrefix + SubToolHintResources.MoveToolStateNoHandleSelected;
                };

                // SelectedHandle wins over ActiveHandle. ActiveHandle counts only when its own
                // IsHandleSelected is true.
                if (SelectedHandle is TranslateHandle)
                    return ResolveHandleState((TranslateHandle)SelectedHandle);
                if (SelectedHandle is RotateHandle)
                    return ResolveRotateHandleState((RotateHandle)SelectedHandle);

                if (ActiveHandle is TranslateHandle
                    && ((TranslateHandle)ActiveHandle).IsHandleSelected)
                    return ResolveHandleState((TranslateHandle)ActiveHandle);
                if (ActiveHandle is RotateHandle
                    && ((RotateHandle)ActiveHandle).IsHandleSelected)
                    return ResolveRotateHandleState((RotateHandle)ActiveHandle);
                // Anchor select mode, or a selected MoveToolHandle, reports re-anchoring.
                if (selectMode == TransformSelectMode.Anchor || SelectedHandle is MoveToolHandle)
                    return toolStatePrefix + SubToolHintResources.MoveToolStateReanchoring;

                // An anchor point whose selection point has a target gives the anchored variant of
                // the no-handle text.
                if (AnchorPoint != null && AnchorPoint.SelectionPoint.Target != null)
                    return toolStatePrefix + SubToolHintResources.MoveToolStateNoHandleSelectedAnchored;

                return toolStatePrefix + SubToolHintResources.MoveToolStateNoHandleSelected;
            }
        }

        /// <summary>
        /// Returns a new list on each read, with three commands in a fixed order: space, up-to and
        /// escape hints.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get { return new List<UICommand>(new [] { "GestureHintMoveSpace", "ToolGuideUpTo", "GestureHintEsc" }.Select(s => UICommandManager.Instance.GetUICommand(s))); }
        }

        public bool IsExpanded
        {
            get;
            set;
        }

        /// <summary>
        /// Runs once per type, before first use. It creates the Tab and Space hint commands and
        /// registers each key as a display-only shortcut.
        /// </summary>
        static TransformTool()
        {
            UICommandHelper.CreateTemporaryCommand("GestureHintMoveTab", "Select Bodies", null, "Press the tab key to toggle body selection on or off", "Select").DisplayOnlyShortcuts.Add(Keys.Tab);
            UICommandHelper.CreateTemporaryCommand("GestureHintMoveSpace", "Type Dimension", null, "Press the space key to type the pull dimension", "Select").DisplayOnlyShortcuts.Add(Keys.Space);
        }

        /// <summary>
        /// Attaches the space-hint handlers when enable is true and detaches them when it is false.
        /// </summary>
        private void InitializeGestureHints(bool enable)
        {
            UICommandHelper.SetCommandHandlers("GestureHintMoveSpace", this.GestureHintMoveSpace_Execute, this.GestureHintMoveSpace_Update, enable);
        }

        private void GestureHintMoveSpace_Execute(object sender, UICommandEventArgs e)
        {
            // Feeds a synthetic space key press, with a null sender, into Window_KeyPress.
            // Clicking the hint therefore takes the same path as pressing space to type a
            // dimension.
            Window_KeyPress(null, new KeyPressEventArgs(' '));
        }

        private void GestureHintMoveSpace_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // The hint is enabled only while the root context has a selection. Checked mirrors
            // whether the physical space key is held down right now.
            uiCommand.Enabled = ((IHasSelection)((IHasRootContext)Window).RootContext).Selection.Any();
            uiCommand.Checked = Keyboard.IsKeyDown(Key.Space);
        }

        /// <summary>
        /// Builds a vertical group of six buttons only when enable is true. The disable call does
        /// nothing here.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup();

                IOptionGroup sketchOptions = group.CreateItemContainer(OptionGroupOrientation.Vertical);

                sketchOptions.SubItems.Add(group.CreateButton("MoveToolMoveSketchPlane"));
                sketchOptions.SubItems.Add(group.CreateButton("MoveToolMoveSymmetric"));
                sketchOptions.SubItems.Add(group.CreateButton("MeasureToolDriven"));
                sketchOptions.SubItems.Add(group.CreateButton("MassProperties"));
                sketchOptions.SubItems.Add(group.CreateButton("CreateRulerDimension"));
                sketchOptions.SubItems.Add(group.CreateButton("MoveToolShowXYZDimension"));

                group.SubItems.Add(sketchOptions);
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// On enable, builds the expanded panel: move checkboxes, an orientation dropdown, a
        /// store-orientation button and the SubD proportional group with its radius input. On
        /// disable, it only unhooks the radius handler and clears the initialized flag.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup expandedGroup = expandedOptionsPanel.CreateGroup();

                var moveOptions = expandedGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                moveOptions.SubItems.Add(expandedGroup.CreateCheckBox("TransformToolCreatePattern", false));
                moveOptions.SubItems.Add(expandedGroup.CreateCheckBox("TransformToolMaintainOrientation", false));
                moveOptions.SubItems.Add(expandedGroup.CreateCheckBox("MoveToolMoveProtrusionExperiment", false));
                moveOptions.SubItems.Add(expandedGroup.CreateCheckBox("MaintainSketchConnectivity", false));
                // The lightweight pattern checkbox is created and added but starts hidden.
                ICheckBoxOption lightweightPatternOption = expandedGroup.CreateCheckBox("TransformToolLightweightPattern", false);
                lightweightPatternOption.Visible = false;
                moveOptions.SubItems.Add(lightweightPatternOption);

                IButtonOption useDefaultOrientation = expandedGroup.CreateButton("MoveToolUseDefaultOrientation");
                IButtonOption useStoredOrientation = expandedGroup.CreateButton("MoveToolUseStoredOrientation");
                IButtonOption useObjectOrientation = expandedGroup.CreateButton("MoveToolUseObjectOrientation");
                IButtonOption storeOrientation = expandedGroup.CreateButton("MoveToolStoreOrientation", OptionButtonStyle.ContainsImage);
                UICommand orientationCommand = UICommandManager.Instance.GetUICommand("TransformOptionsOrientation");
                // The dropdown holds the default, stored and object orientation choices. The store
                // button sits next to it, outside the dropdown.
                IDropdownButtonOption orientationDropdown = expandedGroup.CreateDropdownButton(orientationCommand.CommandName, OptionButtonStyle.ImageOnlyAlways);
                orientationDropdown.AutoExpandOnClick = true;
                orientationDropdown.SubItems.Add(useDefaultOrientation);
                orientationDropdown.SubItems.Add(useStoredOrientation);
                orientationDropdown.SubItems.Add(useObjectOrientation);
                var orientationGroup = expandedGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                orientationGroup.SubItems.Add(orientationDropdown);
                moveOptions.SubItems.Add(orientationGroup);
                moveOptions.SubItems.Add(storeOrientation);

                IOptionGroup subDCategoryCageGroup = expandedGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                ICheckBoxOption subDProportionalMode = expandedGroup.CreateCheckBox("TransformToolSubDProportional", false);
                IOptionGroup subDProportionalGroup = expandedGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
                // The radius input is created inside subDProportionalGroup, which is then wrapped
                // in an indented container below the proportional checkbox.
                proportionalRadiusInput = expandedGroup.CreateTextInput(subDProportionalGroup.SubItems, OptionValueType.Real, () => NameResources.Radius, this);
                // Starts from the saved radius. The input is enabled only if proportional mode is
                // on in the user settings.
                proportionalRadiusInput.Value = UserSettings.Default.SubDProportionalRadius;
                proportionalRadiusInput.Enabled = UserSettings.Default.SubDProportionalMode;
                // This subscription is removed again in the disable branch below.
                proportionalRadiusInput.ValueChanged += ProportionalRadiusInput_ValueChanged;
                IOptionGroup subDProportionalIndentGroup = expandedGroup.CreateIndentedContainer(subDProportionalGroup);
                subDCategoryCageGroup.SubItems.Add(subDProportionalMode);
                subDCategoryCageGroup.SubItems.Add(subDProportionalIndentGroup);
                moveOptions.SubItems.Add(subDCategoryCageGroup);

                expandedGroup.SubItems.Add(moveOptions);

                // Set before UpdateHudPanel, because that method does nothing while the flag is
                // false.
                IsExpandedInitialized = true;
                UpdateHudPanel();
            }
            else
            {
                // Relies on an earlier enable call having created proportionalRadiusInput.
                proportionalRadiusInput.ValueChanged -= ProportionalRadiusInput_ValueChanged;
                IsExpandedInitialized = false;
            }
        }

        /// <summary>
        /// Updates the HUD panel with contextual options.
        /// </summary>
        private void UpdateHudPanel()
        {
            // Does nothing before the expanded panel exists. Afterwards it re-applies visibility
            // and enablement from the current settings.
            if (IsExpandedInitialized)
            {
                // The radius input is shown only when proportional mode is on and the proportional
                // command itself is visible.
                SubDOptionsVisibility(UserSettings.Default.SubDProportionalMode && transformToolSubDProportionalCommand.Visible);
                proportionalRadiusInput.Enabled = UserSettings.Default.SubDProportionalMode;
            }
        }

        /// <summary>
        /// Switches SubD settings visibility in the HUD options panel.
        /// </summary>
        /// <param name="visible">True, if shown. False, if collapsed.</param>
        private void SubDOptionsVisibility(bool visible)
        {
            if (IsExpandedInitialized)
                proportionalRadiusInput.Visible = visible;
        }

        private void ProportionalRadiusInput_ValueChanged(object sender, EventArgs e)
        {
            // Every edit is written to UserSettings.Default, which is where the panel reads its
            // starting value the next time it is built.
            UserSettings.Default.SubDProportionalRadius = proportionalRadiusInput.Value;
        }

        SmtToolPersonality IHasSmtToolPersonality.Personality
        {
            get { return this.smtPersonality; }
        }

        void IHasSmtToolPersonality.PersonalityChanged(SmtToolPersonalityType newPersonality)
        {
            // Ends the sheet metal species if the sheet metal command changed to something else
            if (smtPersonality != null)
            {
                // Update returns false when the personality type did not change. In that case the
                // selection and handles are left untouched.
                if (!this.smtPersonality.Update(newPersonality))
                {
                    // No changes to the personality type; bail out
                    return;
                }

                // Keeps the selection cache's sheet-metal flag in step with the new personality
                // before the selection is converted.
                this.SelectionCache.SheetMetalEnabled = this.smtPersonality.IsSheetMetal;

                // Convert the existing tool selection (all or faces)
                SmtToolHelper.ConvertSelection(this.Window, this.smtPersonality.IsSheetMetal);
                // The frame is cleared before ResetHandles, so the handles are rebuilt for the
                // converted selection rather than the old frame.
                HandleFrame = null; // Make sure we reset handle
                this.ResetHandles();

                // Update the UI for the personality change
                base.Window.RebuildToolGuides();
            }
        }

        /// <summary>
        /// Draws the sheet-metal logo only when the personality is sheet metal. The method returns
        /// true in every case.
        /// </summary>
        bool ICustomBackgroundRender.Render(IGraphics render)
        {
            if (this.smtPersonality != null && this.smtPersonality.IsSheetMetal)
            {
                SmtToolHelper.RenderLogo(this.Window, render);
            }

            return true;
        }

        /// <summary>
        /// In Advanced mode with a sheet-metal personality type, it forces ThreeD when a
        /// personality object exists or Sketch was requested. Every other case defers to the base
        /// class.
        /// </summary>
        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            if (mode == TransformToolMode.Advanced && SmtToolHelper.GetPersonalityType() == SmtToolPersonalityType.SheetMetal)
            {
                if (smtPersonality != null || sectionMode == SectionMode.Sketch)
                    return SectionMode.ThreeD;
            }

            return base.GetInitialMode(sectionMode, changeInfo);
        }

        /// <summary>
        /// Rebuilds the handles and then adds an XYZDimension to the root UI object, moves focus on
        /// and refreshes the scenes.
        /// </summary>
        public void SetupXYZDimension()
        {
            // The XYZ dimension needs a handle frame and at least one handle. It is not added
            // during a radial move.
            if (HandleFrame == null || !Handles.Any() || radialMoveInformation != null)
                return;

            // The focused handle is captured before RemoveHandles and handed back to SetupHandles,
            // so the rebuilt handles can use it.
            IInteractionHandler focusedHandle = FocusedHandle;
            RemoveHandles();
            SetupHandles(focusedHandle, true);
            // The dimension is created against the root UI object and this tool. AdvanceFocus runs
            // after it is added.
            XYZDimension xyzDimension = new XYZDimension(Window.RootUIObject, this);
            ((UIObject)Window.RootUIObject).Add(xyzDimension);
            Window.RootUIObject.AdvanceFocus();
            ((IHostWindow)Window).UpdateScenes();
        }

        /// <summary>
        /// True when at least one XYZDimension is among the root UI object's children.
        /// </summary>
        public bool HasXYZDimension()
        {
            return ((UIObject)Window.RootUIObject).UIObjects.OfType<XYZDimension>().FirstOrDefault() != null;
        }

        private SmtToolPersonality smtPersonality;
        /// <summary>
        /// Read by ToolState, where Anchor mode reports re-anchoring.
        /// </summary>
        private TransformSelectMode selectMode;
        private bool sticky;
        /// <summary>
        /// These cursors are static, so all tool instances share them.
        /// </summary>
        private static ColorCursor anchorCursor;
        private static ColorCursor moveCursor;
        private static ColorCursor upToCursor;
        private static ColorCursor draftCursor;
        private static ColorCursor directionCursor;
        private static ColorCursor orientToCursor;
        private static ColorCursor trajectoryCursor;
        private static ColorCursor radialMoveCursor;

        private ICollection<IEvaluation> userSetDirectionEvals;
        IEvaluation anchorEvalForRecord = null;

        /// <summary>
        /// Protected flag that starts cleared.
        /// </summary>
        protected Flag disableUpdateTransformCommandHandle = new Flag(false);

        private Point3D? basePoint;
        private Transformations lastTransformations;
        private bool ctrlKeyPressed;

        private TransformToolOptionsPanel optionsPanel;
        private bool createPattern;
        private bool userClickedCreatePattern;
        public bool maintainOrientation;
        private bool moveProtrusionExperiment;
        private bool reverseMoveBeamGeometry;
        private bool lightweightPattern;
        private bool moveSymmetric;
        private bool snapAssociatedVertices;
        private bool setupFromProxy;
        IEvaluation uptoEvalForRecord = null;
        Commands.MoveUptoMethodId uptoMethodIDForRecord = Commands.MoveUptoMethodId.NoUpTo;
        int uptoHandleIntForRecord = -1;
        ICollection<IEvaluation> uptoSecondarySelectionForRecord = null;
        private TransformToolMode mode;

        /// <summary>
        /// Created once in the constructor and never replaced.
        /// </summary>
        private readonly Commands.TransformCommand transformCommand;

        private Commands.TransformSectionPlaneCommand transformSectionPlaneCommand;
        private UnfoldedSheetMetalMoveFacesCommand moveHoleFacesCommand;
        private bool? commandStatus;
        private Flag leaveRulerDimensionFlag;
        private OptionsPanelCommandUpdater commandUpdater;

        #endregion

        #region Protected methods

        /// <summary>
        /// Calls the base method first, then attaches or detaches each tool-guide handler. Select
        /// Component is wired only in Advanced mode, so that button gets handlers only there.
        /// </summary>
        protected override void InitializeToolGuideCommands(bool enable)
        {
            base.InitializeToolGuideCommands(enable);

            UICommandHelper.SetCommandHandlers("ToolGuideDirection", this.ToolGuideDirection_Execute, this.ToolGuideDirection_Update, enable);
            UICommandHelper.SetCommandHandlers("ToolGuideAnchor", this.ToolGuideAnchor_Execute, ToolGuideAnchor_Update, enable);
            UICommandHelper.SetCommandHandlers("ToolGuideAlongTrajectory", this.ToolGuideAlongTrajectory_Execute, this.ToolGuideAlongTrajectory_Update, enable);
            UICommandHelper.SetCommandHandlers("ToolGuideRadialMove", this.ToolGuideRadialMove_Execute, this.ToolGuideRadialMove_Update, enable);
            UICommandHelper.SetCommandHandlers("ToolGuideTransformSelect", this.ToolGuideTransformSelect_Execute, this.ToolGuideTransformSelect_Update, enable);
            if (mode == TransformToolMode.Advanced)
                UICommandHelper.SetCommandHandlers("ToolGuideSelectComponent", this.ToolGuideSelectComponent_Execute, this.ToolGuideSelectComponent_Update, enable);
            // No update handler is given, so this command's state is not refreshed by this tool.
            UICommandHelper.SetCommandHandlers("ToolGuideMoveDraft", ToolGuideMoveDraft_Execute, null, enable);
            UICommandHelper.SetCommandHandlers("ToolGuideUpTo", this.ToolGuideUpTo_Execute, this.ToolGuideUpTo_Update, enable);
            // The minitoolbar Up To command shares the main Up To handlers, so both buttons behave
            // the same way.
            UICommandHelper.SetCommandHandlers("ToolGuideUpToMinitoolbar", this.ToolGuideUpTo_Execute, this.ToolGuideUpTo_Update, enable);
            UICommandHelper.SetCommandHandlers("ToolGuideOrientTo", this.ToolGuideOrientTo_Execute, this.ToolGuideOrientTo_Update, enable);
            UICommandHelper.SetCommandHandlers("AdvParamComplete", this.AdvParamCompleteCommand_Execute, this.AdvParamCompleteCommand_Update, enable);
        }

        /// <summary>
        /// Defaults to Standard. The constructor replaces it with the action it receives, or
        /// Standard when that action is null.
        /// </summary>
        private JournalPlaceHandlesAction editHandlesAction = JournalPlaceHandlesAction.Standard;

        /// <summary>
        /// Lays out the tool-guide buttons. Compact layouts (minimal mode or single-column
        /// embedding) and the standard layout differ mainly in grouping and order, and an
        /// advanced-parameter button is appended when any tool on the stack has advanced
        /// parameters.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // True only when the rework flag is off and the personality is sheet metal. A null
            // personality counts as false. The draft button is added only when this is false.
            bool supportsDraft = !LegacyHelper.SheetMetalTabRework
                    && (smtPersonality?.IsSheetMetal ?? false);

            if (MinimalHelper.Instance.IsMinimalSr || ApplicationHelper.Instance.EmbeddingType == EmbeddingType.SingleColumn)
            {
                if (this.mode == TransformToolMode.Advanced)
                    dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideTransformSelect"), GetUICommand("ToolGuideSelectComponent") });
                else
                    dialog.AddButton(GetUICommand("ToolGuideTransformSelect"));

                // In Advanced mode with supportsDraft false, compact layouts put all five
                // direction-related buttons into one group, passing 2 and 3 to AddButtonGroup.
                if (mode == TransformToolMode.Advanced && !supportsDraft)
                {
                    // The two compact variants differ only in whether Anchor or Along Trajectory
                    // comes second.
                    if (MinimalHelper.Instance.IsMinimalSr)
                    {
                        //Order: Direction, Anchor, Slide, Radial, Draft (divide 2/3)
                        dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideDirection"),
                                                      GetUICommand("ToolGuideAnchor"),
                                                      GetUICommand("ToolGuideAlongTrajectory"),
                                                      GetUICommand("ToolGuideRadialMove"),
                                                      GetUICommand("ToolGuideMoveDraft") }, 2, 3);
                    }
                    else if (ApplicationHelper.Instance.EmbeddingType == EmbeddingType.SingleColumn)
                    {
                        //Order: Direction, Slide, Anchor, Radial, Draft (divide 2/3)
                        dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideDirection"),
                                                      GetUICommand("ToolGuideAlongTrajectory"),
                                                      GetUICommand("ToolGuideAnchor"),
                                                      GetUICommand("ToolGuideRadialMove"),
                                                      GetUICommand("ToolGuideMoveDraft") }, 2, 3);
                    }
                }
                else
                {
                    //Order: Direction, Anchor
                    dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideDirection"),
                                                  GetUICommand("ToolGuideAnchor") });

                    if (mode == TransformToolMode.Advanced)
                    {
                        //Order: Slide, Radial
                        dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideAlongTrajectory"),
                                                      GetUICommand("ToolGuideRadialMove") });
                    }

                    if (mode == TransformToolMode.Advanced && !supportsDraft)
                    {
                        //Order: Draft
                        dialog.AddButton(GetUICommand("ToolGuideMoveDraft"));
                    }
                }

                dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideUpTo"), GetUICommand("ToolGuideOrientTo") }); //order: Up To, Orient To
            }
            else
            {
                // Standard layout: the select buttons first, then Direction and Anchor, then the
                // Advanced-only Slide and Radial group and the draft button, then Up To and Orient
                // To.
                if (mode == TransformToolMode.Advanced)
                    dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideTransformSelect"), GetUICommand("ToolGuideSelectComponent") });
                else
                    dialog.AddButton(GetUICommand("ToolGuideTransformSelect"));

                dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideDirection"), GetUICommand("ToolGuideAnchor") });
                if (mode == TransformToolMode.Advanced)
                    dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideAlongTrajectory"), GetUICommand("ToolGuideRadialMove") });

                if (mode == TransformToolMode.Advanced && !supportsDraft)
                    dialog.AddButton(GetUICommand("ToolGuideMoveDraft"));

                dialog.AddButtonGroup(new[] { GetUICommand("ToolGuideUpTo"), GetUICommand("ToolGuideOrientTo") }); //order: Up To, Orient To
            }


            // Add advanced parameter toggle if there are advanced parameters:
            if (this.Window.ToolStack.Any(p => p is IAdvancedParameterTool))
            {
                // Looked up only when some tool on the window's tool stack implements
                // IAdvancedParameterTool.
                UICommand advParamCompleteCommand = UICommandManager.Instance.GetUICommand("AdvParamComplete");
                dialog.AddButtonGroup(new[] { advParamCompleteCommand });
            }
        }

        #region ToolGuide handlers
        /// <summary>
        /// Each tool-guide handler returns at once when the tool is not active, so inactive
        /// instances never change shared command state.
        /// </summary>
        private void ToolGuideAlongTrajectory_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            AltSelectMode = TransformSelectMode.Trajectory;
        }

        private void ToolGuideAlongTrajectory_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            (sender as UICommand).Checked = AltSelectMode == TransformSelectMode.Trajectory;
            (sender as UICommand).Enabled = AllowSweepAndRadialMove;
        }

        private void ToolGuideRadialMove_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            AltSelectMode = TransformSelectMode.RadialAxis;
            // Entering radial mode turns off symmetric moves, so ToolState shows the Radial prefix
            // rather than Symmetric.
            moveSymmetric = false;
        }

        private void ToolGuideRadialMove_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            (sender as UICommand).Checked = AltSelectMode == TransformSelectMode.RadialAxis;
            (sender as UICommand).Enabled = AllowSweepAndRadialMove;
        }

        private void ToolGuideOrientTo_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // A click while Orient To is already the mode toggles Sticky. The first click only
            // enters the mode.
            if (AltSelectMode == TransformSelectMode.OrientTo)
            {
                Sticky = !Sticky;
            }

            AltSelectMode = TransformSelectMode.OrientTo;
        }

        public void ToolGuideOrientTo_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            (sender as UICommand).Checked = AltSelectMode == TransformSelectMode.OrientTo;
            // The Tag switches the button to a pushed-in look while Sticky is set.
            var orientToUICommand = sender as UICommand;
            (sender as UICommand).Tag = Sticky
                ? UserInterface.DxUI.ToolGuideButton.ButtonEffects.PushButton
                : UserInterface.DxUI.ToolGuideButton.ButtonEffects.Normal;

            // Enabled only with a handle frame and a focused handle that is a TranslateHandle.
            orientToUICommand.Enabled = HandleFrame != null && FocusedHandle != null
                                                            && FocusedHandle is TranslateHandle;
        }

        public void ToolGuideTransformSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // Returning to plain selection also resets the handles.
            AltSelectMode = TransformSelectMode.None;
            ResetHandles();
        }

        private void ToolGuideTransformSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = (AltSelectMode == TransformSelectMode.None);
        }

        public void ToolGuideSelectComponent_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // Switches to component selection and applies it right away through SelectComponent.
            AltSelectMode = TransformSelectMode.Component;
            SelectComponent();
        }

        public void ToolGuideSelectComponent_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = (AltSelectMode == TransformSelectMode.Component);
        }

        private Matrix toolDraggingTransformation;
        private ICollection<IEvaluation> selection;
        /// <summary>
        /// Readonly reference created in the constructor. Its contents can still change.
        /// </summary>
        readonly Set<IEvaluation> newSelection;
        CombinedFilter filter;
        PatternDimensioningSchemeManager patternDimensioningSchemeManager;
        IDatum sectionDatum;

        /// <summary>
        /// Created in the constructor. PersonalityChanged updates its sheet-metal flag.
        /// </summary>
        private readonly TransformSelectionCache selectionCache;
        private MirrorFaceRenderer mirrorRenderer;
        private CompositeRelationshipRenderer compositeRelationshipRenderer;
        private CoaxialFaceRenderer coaxialFaceRenderer;

        private void ToolGuideDirection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            (sender as UICommand).Checked = UserIsSpecifyingDirection;
            (sender as UICommand).Enabled = HandleFrame != null;
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Public entry point. It passes no preview orientation, so the journal action falls back
        /// to Standard.
        /// </summary>
        public TransformTool(IInteractionWindow window, TransformToolMode mode)
            : this(window, mode, null)
        {
        }

        private TransformTool(IInteractionWindow window, TransformToolMode mode, IFrame previewOrientation, TransformTool.JournalPlaceHandlesAction action = null)
            : base(window)
        {
            this.mode = mode;
            this.contextFactory = new TransformToolContextFactory(this);
            this.previewOrientation = previewOrientation;
            // A null action is replaced by Standard, so editHandlesAction is never null after
            // construction.
            this.editHandlesAction = action ?? TransformTool.JournalPlaceHandlesAction.Standard;
            selectionCache = new TransformSelectionCache();

            // Casts the shared selection root to GraphicsScene. This throws if it is some other
            // kind of object.
            selectedScene = (GraphicsScene)PartCompositionHelper.UIObjectSelectionRoot;

            updatingSelectionCache = new Flag();

            transformCommand = new Commands.TransformCommand();

            // selection uses HashSet and newSelection uses the project's Set type, so each starts
            // empty.
            selection = new HashSet<IEvaluation>();
            newSelection = new Set<IEvaluation>();

            // SectionPlane always keeps orientation, and Advanced takes it from the
            // MoveApplyToFrames setting. Any other mode keeps the field's default of false.
            if (mode == TransformToolMode.SectionPlane)
            {
                maintainOrientation = true;
            }
            else if (mode == TransformToolMode.Advanced)
            {
                maintainOrientation = UserSettings.Default.MoveApplyToFrames;
            }
        }

        #region ToolGuide handlers

        private IList<UICommand> minimalToolGuideCommands;

        /// <summary>
        /// Shorthand for looking up a command by name in the UICommandManager singleton.
        /// </summary>
        private static UICommand GetUICommand(string commandName)
        {
            return UICommandManager.Instance.GetUICommand(commandName);
        }

        #endregion

        #endregion

        /// <summary>
        /// Set from the constructor. It is null when the public constructor is used.
        /// </summary>
        IFrame previewOrientation;
        bool flipX = false;
        bool flipY = false;

        private IFrame handleOrientation;

        private Point3D? handleCenter;
        private bool isMovingUpTo;
        private bool userSetDirection;

        #region Minimal mode

        public Point3D? LastSketchedPoint = null;

        #endregion

        #region Radial

        /// <summary>
        /// Null means no radial move is in progress. ToolState and SetupXYZDimension both test
        /// this.
        /// </summary>
        private RadialMoveHelper.RadialMoveInformation radialMoveInformation = null;

        #endregion

        readonly bool analysisPlaneMove;
        /// <summary>
        /// Replaced in the constructor by a factory built around this tool.
        /// </summary>
        readonly TransformToolContextFactory contextFactory = null;
        private GraphicsScene selectedScene;
        /// <summary>
        /// Created in the constructor with Flag's parameterless constructor.
        /// </summary>
        private Flag updatingSelectionCache;

        #endregion
    }
}
