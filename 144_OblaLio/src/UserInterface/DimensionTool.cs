/*
 * Provides the interactive dimension tool: it fills dynamic options panels with orientation
 * buttons, rewrites the window's preselection hit list according to its selection mode, and
 * forwards orientation settings and Escape handling to a lazily created workflow manager. Turning
 * IsEnabled on subscribes the window and active-window events, starts extreme-point caching and
 * registers the tool guide command handlers; turning it off undoes each of these. The static
 * handlers serve context menus and commands outside the tool. They resolve the dimension under the
 * cursor or in the selection through GetPreselectedDimension and GetCurrentlySelectedNote, then
 * change its diameter/radial type or its tolerance type, or refresh command visibility, text and
 * images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.Journal;
using OblaLio.Sketch;
using OblaLio.Drawing;

namespace OblaLio.UserInterface
{
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
    {
        /// <summary>
        /// Created in <see cref="InitializeToolOptions"/>.
        /// </summary>
        DimensionToolOptionsPanel optionsPanel;

        /// <summary>
        /// Read by Window_PreselectionHitListChanged to choose between resolving curve hits
        /// (Normal) and collapsing hits to their bodies (Bodies); written by the two tool guide
        /// Execute handlers while the tool is active.
        /// </summary>
        public DimensionToolSelectionMode SelectionMode;

        #region Tool methods

        /// <summary>
        /// Fixed identifier string for this tool, independent of state.
        /// </summary>
        public string CommandName
        { get { return "DimensionTool"; } }

        /// <summary>
        /// The tool reports no state text; this is always an empty string.
        /// </summary>
        public string ToolState
        { get { return "";  } }

        /// <summary>
        /// Returns the shared empty list, so this tool never offers gesture hints.
        /// </summary>
        public IList<UICommand> GestureHints
        { get { return OblaLio.Collections.EmptyList<UICommand>.Default; } }

        /// <summary>
        /// When enable is true, builds one group holding a vertical container with a label and four
        /// buttons for the Auto, Aligned, Horizontal and Vertical dimension orientations; when
        /// false, nothing is created. The buttons are looked up by command name, so these strings
        /// must match registered UI commands.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                var extendedOptionsGroup = extended.CreateGroup();
                var headerGroupDiameterOrientation = extendedOptionsGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                headerGroupDiameterOrientation.SubItems.Add(extendedOptionsGroup.CreateLabel( () => OblaLio.Properties.Resources.DimensionOrientationOptionsGroup ));
                headerGroupDiameterOrientation.SubItems.Add(extendedOptionsGroup.CreateButton("DimensionToolDimensionOrientationAutoOption"));
                headerGroupDiameterOrientation.SubItems.Add(extendedOptionsGroup.CreateButton("DimensionToolDimensionOrientationAlignedOption"));
                headerGroupDiameterOrientation.SubItems.Add(extendedOptionsGroup.CreateButton("DimensionToolDimensionOrientationHorizontalOption"));
                headerGroupDiameterOrientation.SubItems.Add(extendedOptionsGroup.CreateButton("DimensionToolDimensionOrientationVerticalOption"));
                // The container is added to the group only after all its sub-items are in place.
                extendedOptionsGroup.SubItems.Add(headerGroupDiameterOrientation);
            }
        }

        /// <summary>
        /// Plain stored flag with no side effects when set.
        /// </summary>
        public bool IsExpanded
        {
            get;
            set;
        }

        /// <summary>
        /// When enable is true, builds one group with two vertical containers, one for the first
        /// reference and one for the second, each with Auto, Horizontal and Vertical buttons.
        /// Unlike the dimension orientation group, neither has an Aligned choice.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                var expandedOptionsGroup = expandedOptionsPanel.CreateGroup();

                var headerGroupFirstReferenceOrientation = expandedOptionsGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                headerGroupFirstReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateLabel(() => OblaLio.Properties.Resources.DimensionFirstReferenceOptionsGroup));
                headerGroupFirstReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateButton("DimensionToolFirstRefOrientationAutoOption"));
                headerGroupFirstReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateButton("DimensionToolFirstRefOrientationHorizontalOption"));
                headerGroupFirstReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateButton("DimensionToolFirstRefOrientationVerticalOption"));
                expandedOptionsGroup.SubItems.Add(headerGroupFirstReferenceOrientation);

                var headerGroupSecondReferenceOrientation = expandedOptionsGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
                headerGroupSecondReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateLabel(() => OblaLio.Properties.Resources.DimensionSecondReferenceOptionsGroup));
                headerGroupSecondReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateButton("DimensionToolSecondRefOrientationAutoOption"));
                headerGroupSecondReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateButton("DimensionToolSecondRefOrientationHorizontalOption"));
                headerGroupSecondReferenceOrientation.SubItems.Add(expandedOptionsGroup.CreateButton("DimensionToolSecondRefOrientationVerticalOption"));
                expandedOptionsGroup.SubItems.Add(headerGroupSecondReferenceOrientation);
            }
        }

        /// <summary>
        /// Does nothing in this implementation.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            
        }

        /// <summary>
        /// Always null; this tool supplies its options through the dynamic panel Initialize methods
        /// instead of a user control.
        /// </summary>
        public UserControl OptionsPanel
        {
            get { return null; }
        }

        /// <summary>
        /// Localized name taken from the resources, the same for every instance.
        /// </summary>
        public string OptionsPanelName
        {
            get { return OblaLio.Properties.Resources.Dimensions; }
        }

        /// <summary>
        /// This event is fired when your Options Panel is to change, either because the name has changed, or the Options Panel User Control itself has changed.
        /// </summary>
        public event EventHandler PanelChanged;

        /// <summary>
        /// Raises PanelChanged with empty arguments; the null check skips the call when nothing is
        /// subscribed, which would otherwise throw.
        /// </summary>
        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
            {
                PanelChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wraps the supplied dynamic panel in a new DimensionToolOptionsPanel only when enable is
        /// true; with enable false the field keeps whatever panel it held before.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new DimensionToolOptionsPanel(optionsPanel);
            }

        }

        /// <summary>
        /// Attaches (add true) or detaches (add false) the Execute and Update handlers of the
        /// Normal and Body tool guide commands. The IsEnabled setter calls it with the new value,
        /// so the handlers are registered only while the tool is enabled.
        /// </summary>
        protected virtual void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideDimensionToolNormalSelect",
                                               ToolGuideDimToolNormalSelect_Execute,
                                               ToolGuideDimToolNormalSelect_Update,
                                               add);
            UICommandHelper.SetCommandHandlers("ToolGuideDimensionToolBodySelect",
                                   ToolGuideDimToolBodySelect_Execute,
                                   ToolGuideDimToolBodySelect_Update,
                                   add);
        }

        /// <summary>
        /// The IsActive guard makes the command a no-op when this tool is not the active one.
        /// </summary>
        private void ToolGuideDimToolNormalSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            SelectionMode = DimensionToolSelectionMode.Normal;
            // Raising the WinForms Idle event right away lets idle-driven command updates run now,
            // so the Checked state of both buttons reflects the new mode without waiting for the
            // next idle cycle.
            System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
        }

        /// <summary>
        /// Marks the Normal button checked exactly when the mode is Normal; together with the
        /// Bodies handler the pair acts like radio buttons. The sender is cast directly, so it must
        /// be a UICommand.
        /// </summary>
        private void ToolGuideDimToolNormalSelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = SelectionMode == DimensionToolSelectionMode.Normal;
        }

        /// <summary>
        /// Same pattern as the Normal handler, but switches to collapsing hits onto whole bodies.
        /// </summary>
        private void ToolGuideDimToolBodySelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // The next preselection change will then go through the Bodies branch of
            // Window_PreselectionHitListChanged.
            SelectionMode = DimensionToolSelectionMode.Bodies;
            System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
        }

        /// <summary>
        /// Checked exactly when the mode is Bodies; the cast requires a UICommand sender.
        /// </summary>
        private void ToolGuideDimToolBodySelect_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = SelectionMode == DimensionToolSelectionMode.Bodies;
        }

        /// <summary>
        /// Adds the two selection-mode buttons to the tool guide dialog. In IsDisco mode, or while
        /// super-sketching, the method returns without adding any button.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            if (ApplicationHelper.Instance.IsDisco)
                return;

            if (!Session.ApplicationContext.SuperSketchContext.IsSuperSketching())
            {
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideDimensionToolNormalSelect"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideDimensionToolBodySelect"));
            }
        }

        /// <summary>
        /// The tool never reports itself as locked.
        /// </summary>
        public bool Locked
        { get { return false; } }

        /// <summary>
        /// Overrides the base setting so this tool always returns false here.
        /// </summary>
        public override bool AllowSSDatum
        { get { return false; } }

        #endregion

        #region DynamicDatumTool methods

        /// <summary>
        /// Reset event.
        /// Client or owning object can listen for this event to be notified when the tool is reset
        /// </summary>
        public event EventHandler Reset;

        /// <summary>
        /// Defer the workflow manager initialization until first use.
        /// </summary>
        protected DimensionWorkflowManager WorkflowManager
        {
            // On first access constructs the manager with this window and tool, then moves it into
            // the look-for-first-reference state before handing it out, so every caller receives a
            // manager already in that starting state. Later accesses return the same instance.
            get
            {
                if (workflowManager == null)
                {
                    // The manager must exist before MoveToState can run; the state is built for
                    // the same window.
                    workflowManager = new DimensionWorkflowManager(this.Window, this);
                    workflowManager.MoveToState(new DimensionToolLookForFirstReferenceState(this.Window));
                }
                return workflowManager;
            }
        }
        /// <summary>
        /// Backing field; null until the WorkflowManager property is first read.
        /// </summary>
        DimensionWorkflowManager workflowManager;

        /// <summary>
        /// Reset this tool guide; move this tool guide to the initial state.
        /// </summary>
        public void ResetToolGuide()
        {
            // Only raises Reset when there are subscribers; this method changes no workflow state
            // itself, so the actual reset happens in whatever handles the event.
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// Dimension orientation.
        /// </summary>
        public AlignmentDirection? DimensionOrientation
        {
            // The tool keeps no copy of this value; reading or writing it goes straight to the
            // workflow manager and creates that manager on first use.
            get
            {
                return WorkflowManager.DimensionOrientation;
            }
            set
            {
                WorkflowManager.DimensionOrientation = value;
            }
        }

        /// <summary>
        /// First Reference Orientation.
        /// </summary>
        public bool? FirstRefOrientation
        {
            // Forwarded to the workflow manager like DimensionOrientation; null passes through
            // unchanged.
            get
            {
                return WorkflowManager.FirstRefOrientation;
            }
            set
            {
                WorkflowManager.FirstRefOrientation = value;
            }
        }

        /// <summary>
        /// Second Reference Orientation.
        /// </summary>
        public bool? SecondRefOrientation
        {
            // Same forwarding as FirstRefOrientation, for the second reference.
            get
            {
                return WorkflowManager.SecondRefOrientation;
            }
            set
            {
                WorkflowManager.SecondRefOrientation = value;
            }
        }

        #endregion

        /// <summary>
        /// Only passes the window to the base; the workflow manager, event subscriptions and
        /// command handlers are set up later, on first use or when the tool is enabled.
        /// </summary>
        public DimensionTool(IInteractionWindow window)
            : base(window)
        {
        }

        #region Methods

        /// <summary>
        /// Sets whether the tool guide is enabled or disabled.
        /// </summary>
        public override bool IsEnabled
        {
            // Reads the base flag; the setter below adds the side effects.
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early on an unchanged value keeps each subscription single, so
                // handlers are not attached twice and run twice, and keeps the caching start and
                // stop calls paired.
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;

                // Passes the manager to EnableHandler with the new value; the first enable is what
                // creates the manager via the lazy property.
                this.EnableHandler(this.WorkflowManager, value);

                if (value)
                {
                    // Instance event on this window, so hit lists are rewritten only for the
                    // window the tool belongs to.
                    this.Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                    // ActiveWindowChanged is static, so it must be removed again on disable or the
                    // handler would keep firing for window switches.
                    InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
                    // Caching starts when the tool is enabled and stops on disable; the
                    // active-window handler toggles it as windows change.
                    BoundedSpatialHelper.StartExtremePointsCaching();
                }
                else
                {
                    // Detach mirrors the attach order of the enable branch.
                    this.Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;

                    InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
                    BoundedSpatialHelper.StopExtremePointsCaching();
                }
                // Command handlers follow the enabled state last, after events and caching are in
                // place.
                SetCommandHandlers(value);
            }
        }

        /// <summary>
        /// Edits the preselection hit list in place before the window uses it; an empty list is
        /// left untouched. In Normal mode, hits on sketch curves are swapped for the sub-curve
        /// under the cursor. In Bodies mode, every hit on a face, edge or similar evaluation inside
        /// a nominal body is collapsed onto the body itself.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.IsEmpty)
                return;

            if (this.SelectionMode == DimensionToolSelectionMode.Normal)
            {
                // The cursor ray is read once and used for every polyline test and projection
                // below.
                ICursorRay cursorRay = Window.ActiveView.CursorRay;

                var hits = e.Hitlist;
                // An index loop is needed because entries are replaced through hits[i], which a
                // foreach over the list would not allow.
                for (int i = 0; i < hits.Count; i++)
                {
                    ISketchCurve sketchCurve = hits[i].Target as ISketchCurve;
                    if (sketchCurve != null)
                    {
                        foreach (var child in sketchCurve.GetChildren<ISubSketchCurve>())
                        {
                            Point3D point;
                            // Tests the cursor ray against the child's trimmed curve at standard
                            // polyline accuracy; on success the out point is where the ray meets
                            // it.
                            if (CursorRay.IsSelectPolyline(cursorRay, child.TrimmedCurve.GetPolyline(PolylineAccuracy.Standard), out point))
                            {
                                // The hit point is projected onto the cursor ray, and its
                                // parameter fills the same slot of the new SelectionHit that the
                                // Bodies branch fills from DistanceAlong.
                                var curveParam = ((IHasCurve)cursorRay.Ray).ProjectPoint(point).Param;
                                hits[i] = new SelectionHit(child, point, curveParam);
                                // Only the first child that the ray hits is used; if no child
                                // matches, the original sketch curve hit stays.
                                break;
                            }
                        }
                    }
                }

                // Second pass, only when the CurveGroups incubator option is on: a hit on a curve
                // group is replaced by the first member curve under the cursor. It runs after the
                // sub-curve pass, so a curve taken from a group here is not resolved further to
                // its sub-curve in the same call.
                if (IncubatorOptions.CurveGroups)
                {
                    for (int i = 0; i < hits.Count; ++i)
                    {
                        ISketchCurveGroup group = (hits[i].Target as ISketchCurveGroup);
                        if(group != null)
                        {
                            foreach (ISketchCurve curve in group.SketchCurves)
                            {
                                Point3D point;
                                if (CursorRay.IsSelectPolyline(cursorRay, curve.TrimmedCurve.GetPolyline(PolylineAccuracy.Standard), out point))
                                {
                                    var curveParam = ((IHasCurve)cursorRay.Ray).ProjectPoint(point).Param;
                                    hits[i] = new SelectionHit(curve, point, curveParam);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Bodies mode builds a fresh list. Sorting first means that, among several hits on
                // the same body, the one that sorts first supplies the body hit's point and
                // distance. Example: sorted hits face A and edge B on body X, then a hit with no
                // evaluation. The result is one hit for X taken from A, followed by the unchanged
                // third hit.
                SelectionHitList newHitList = new SelectionHitList();
                e.Hitlist.Sort();
                foreach (var hit in e.Hitlist)
                {
                    // Hits without a target evaluation are copied unchanged.
                    if (hit.TargetEvaluation != null)
                    {
                        var body = hit.TargetEvaluation.GetParentOrSelf<INominalBody>();
                        if (body != null)
                        {
                            // One hit per body: later hits on a body that is already in the list
                            // are dropped.
                            if (newHitList.Contains(body))
                                continue;
                            newHitList.Add(new SelectionHit(body, hit.ApproximatePoint, hit.DistanceAlong));
                            continue;
                        }
                    }
                    newHitList.Add(hit);
                }
                // The event's list is replaced rather than reassigned, and sorted again because
                // body hits now stand where their face or edge hits were.
                e.Hitlist.Clear();
                e.Hitlist.AddRange(newHitList);
                e.Hitlist.Sort();

            }
        }
        /// <summary>
        /// Reacts only when the active window really changed and one exists; caching runs while the
        /// new window's active tool is any DimensionTool and stops otherwise.
        /// </summary>
        private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (e.WindowChanged && InteractionWindow.ActiveWindow != null)
            {
                if (InteractionWindow.ActiveWindow.ActiveTool is DimensionTool)
                {
                    BoundedSpatialHelper.StartExtremePointsCaching();
                }
                else
                {
                    BoundedSpatialHelper.StopExtremePointsCaching();
                }
            }
        }

        /// <summary>
        /// Cancel the current interaction and setup for a new one. 
        /// </summary>
        /// <returns>true if cancel can be performed; otherwise false</returns>
        public override bool CancelInteraction()
        {
            // Escape handling belongs to the workflow manager; its result is returned as is, and
            // the first call creates the manager if needed.
            return this.WorkflowManager.ProcessEscape();
        }

        /// <summary>
        /// Every datum gets the same default annotation plane name, whatever datum is passed in.
        /// </summary>
        protected override string GenerateOptionalDatumName(IDatum datum)
        {
            return Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
        }

        /// <summary>
        /// Adds dimension menu items only on a drawing sheet, when the preselection or single
        /// selection is a datum whose master occurrence exists and lives in the same context as the
        /// datum; otherwise the menu is left unchanged.
        /// </summary>
        public static void AddDimensionMenuItems(IInteractionWindow window, MenuEventArgs e)
        {
            if (window.RootContext is IDrawingSheetContext &&
                ((IHasRootContext)window).RootContext.PreselectionOrSingleSelection != null)
            {
                IDatum datum = ((IHasRootContext)window).RootContext.PreselectionOrSingleSelection as IDatum;
                if (datum == null)
                {
                    return;
                }

                IDatum master = Occurrence.GetMaster<IDatum>(datum);
                if (master == null)
                {
                    return;
                }

                if (master.Context != datum.Context)
                {
                    return;
                }

                if (!((IHasRootContext)window).RootContext.PreselectionHit.IsEmpty)
                {
                    // Only offered when there is a non-empty preselection hit.
                    e.InsertMenuItem(0, "ShowDimension");
                }
                // Inserted at index 0 after ShowDimension, so the menu ends up starting with
                // ShowAllDimensions followed by ShowDimension.
                e.InsertMenuItem(0, "ShowAllDimensions");
            }
        }

        /// <summary>
        /// Thin wrapper that requests a radius type for the preselected dimension.
        /// </summary>
        public static void ChangeToRadialDimensionCommandExecute(object sender, EventArgs e, IInteractionWindow interactionWindow)
        {
            ChangeDiameterDimensionType(interactionWindow, DimType.Radius);
        }

        /// <summary>
        /// Thin wrapper that requests a diameter type for the preselected dimension.
        /// </summary>
        public static void ChangeToDiameterDimensionCommandExecute(object sender, EventArgs e, IInteractionWindow interactionWindow)
        {
            ChangeDiameterDimensionType(interactionWindow, DimType.Diameter);
        }

        /// <summary>
        /// Later matches overwrite earlier ones: a single selected note is checked first, then each
        /// preselected handle kind in turn. For example, with a note selected and a dimension curve
        /// handle under the cursor, the handle's presentation and dimension win. Returns true only
        /// when both a presentation and a dimension were found; a null window or root context gives
        /// false with both outputs null.
        /// </summary>
        private static bool GetPreselectedDimension(IInteractionWindow interactionWindow, out IDimensionPresentation dimPresent, out IDimension dim)
        {
            dimPresent = null;
            dim = null;
            if (interactionWindow == null)
            { return false; }

            var iic = interactionWindow.GetActiveContext<IRootContext>();
            if (iic == null)
            {
                return false;
            }

            var currNote = GetCurrentlySelectedNote(interactionWindow);
            if (currNote != null)
            {
                // From a note, the presentation and the dimension are looked up separately, so
                // either one may stay null and make the method return false.
                dimPresent = DimensionTextHelper.GetPresentationFromNote(currNote);
                DimensionHelper.TryGetDimension(currNote, out dim);
            }

            var dimCurveHandle = iic.Preselection as IDimensionCurveHandle;
            if (dimCurveHandle != null)
            {
                // A curve handle's Parent is the presentation itself.
                dimPresent = dimCurveHandle.Parent;
                dim = dimPresent.Dimension;
            }

            var extLineHandle = iic.Preselection as IDimensionExtensionLineHandle;
            if (extLineHandle != null)
            {
                // Extension line handles sit two levels below the presentation, hence
                // Parent.Parent.
                dimPresent = extLineHandle.Parent.Parent;
                dim = dimPresent.Dimension;
            }

            var extLineJogHandle = iic.Preselection as IDimensionExtensionLineJogHandle;
            if (extLineJogHandle != null)
            {
                // Jog handles use the same two-level chain as extension line handles.
                dimPresent = extLineJogHandle.Parent.Parent;
                dim = dimPresent.Dimension;
            }

            var extCurveHandle = iic.Preselection as IDimensionExtensionCurveHandle;
            if (extCurveHandle != null)
            {
                // Extension curve handles also sit two levels below the presentation.
                dimPresent = extCurveHandle.Parent.Parent;
                dim = dimPresent.Dimension;
            }

            var shoulderHandleBox = iic.Preselection as IGeneralNoteShoulderHandleBox;
            if (shoulderHandleBox != null)
            {
                // Shoulder handle boxes reference the presentation directly rather than through
                // parents.
                dimPresent = shoulderHandleBox.DimensionPresentation;
                dim = dimPresent.Dimension;
            }

            return (dim != null && dimPresent != null);
        }

        /// <summary>
        /// Does nothing unless GetPreselectedDimension finds both a presentation and a dimension;
        /// otherwise runs the type-change command on the root context.
        /// </summary>
        private static void ChangeDiameterDimensionType(IInteractionWindow interactionWindow, DimType diamType)
        {
            IDimensionPresentation dimPresent;
            IDimension dim;
            if (GetPreselectedDimension(interactionWindow, out dimPresent, out dim))
            {
                ChangeDiaRadDimensionTypeCommand.Execute(interactionWindow.RootContext, dimPresent, dim, diamType);

                //If currently in the NotesEditTool, we need to abort the tool due to annotations moved
                INotesEditTool neTool = InteractionWindow.ActiveWindow.ActiveTool as INotesEditTool;
                // The notes edit tool is read from the static active window, not from the window
                // passed in, and is aborted only for an ISSDimensionPresentation.
                if (neTool != null && dimPresent is ISSDimensionPresentation)
                {
                    neTool.AbortNotesEditTool();
                }
            }
        }

        /// <summary>
        /// Returns the one INote in the root context selection, ignoring selected objects that are
        /// not notes. Two or more notes give null at once, with no fallback to the notes edit tool.
        /// With no note selected, it falls back to the first note selected in an active
        /// NotesEditTool. Example: selection {edge, note} returns that note.
        /// </summary>
        private static INote GetCurrentlySelectedNote(IInteractionWindow window)
        {
            var iic = window.GetActiveContext<IRootContext>();
            if (iic == null)
            {
                return null;
            }

            INote note = null;
            ICollection<IEvaluation> selection = iic.Selection;
            if (selection.Count > 0)
            {
                foreach (IEvaluation eval in selection)
                {
                    INote currNote = eval as INote;
                    if (currNote != null)
                    {
                        if (note == null)
                        {
                            note = currNote;
                        }
                        else
                        {
                            // more than one INote is selected so we get out and return null
                            return null;
                        }
                    }
                }
            }

            // The fallback needs the concrete NotesEditTool type to reach SelectedNotes.
            if (note == null && window.ActiveTool is NotesEditTool)
            {
                NotesEditTool netool = window.ActiveTool as NotesEditTool;
                if (netool.SelectedNotes.Length > 0)
                {
                    note = netool.SelectedNotes[0];
                }
            }
            return note;
        }

        /// <summary>
        /// Hides the change-to-radial command when the preselected dimension is already radial; in
        /// every other case, including nothing preselected, the command is shown.
        /// </summary>
        public static void ChangeToRadialDimensionCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
        {
            if (interactionWindow == null)
            { return; }
            var cmd = sender as UICommand;
            IDimensionPresentation dimPresent;
            IDimension dim;
            if (GetPreselectedDimension(interactionWindow, out dimPresent, out dim))
            {
                if (dim is IRadialDimension)
                {
                    cmd.Visible = false;
                    return;
                }
            }

            cmd.Visible = true;
        }

        /// <summary>
        /// Mirror of the radial update: hidden only when the preselected dimension is already a
        /// diameter dimension.
        /// </summary>
        public static void ChangeToDiameterDimensionCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
        {
            if (interactionWindow == null)
            { return; }
            var cmd = sender as UICommand;
            IDimensionPresentation dimPresent;
            IDimension dim;
            if (GetPreselectedDimension(interactionWindow, out dimPresent, out dim))
            {
                if (dim is IDiameterDimension)
                {
                    cmd.Visible = false;
                    return;
                }
            }

            cmd.Visible = true;
        }

        /// <summary>
        /// Visible only when a preselected dimension resolves to an ISSDimensionPresentation. A
        /// null window or a sender that is not a UICommand leaves the command untouched.
        /// </summary>
        public static void EditDimensionNameCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
        {
            if (interactionWindow != null)
            {
                var uiCommand = sender as UICommand;
                if (uiCommand != null)
                {
                    IDimensionPresentation dimPresent;
                    IDimension dim;
                    uiCommand.Visible = GetPreselectedDimension(interactionWindow, out dimPresent, out dim) && dimPresent is ISSDimensionPresentation;
                }
            }
        }

        /// <summary>
        /// Enabled is reset to true on each update and cleared only for a resolved dimension that
        /// is neither diameter nor radial, since only those two can switch type. Text and image are
        /// copied from the command of the current type. When no dimension is found, the text and
        /// image keep their previous values.
        /// </summary>
        public static void DimensionTypeCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
        {
            if (interactionWindow == null)
            { return; }
            var uiCommand = sender as UICommand;
            uiCommand.Enabled = true; // reset the enabled flag
            IDimensionPresentation dimPresent = null;
            IDimension dim = null;
            if (GetPreselectedDimension(interactionWindow, out dimPresent, out dim))
            {
                if (!(dim is IDiameterDimension) && !(dim is IRadialDimension))
                {
                    // only diameter and radial dims can change their type
                    uiCommand.Enabled = false;
                }
                UICommand currDimTypeCmd = null;
                if (dim is IDiameterDimension)
                {
                    uiCommand.Text = DimensionPropertiesProxy.TranslatedDiameterDimensionString;
                    currDimTypeCmd = UICommandManager.Instance.GetUICommand("ChangeToDiameterDimension");
                }
                else if (dim is IRadialDimension)
                {
                    uiCommand.Text = DimensionPropertiesProxy.TranslatedRadialDimensionString;
                    currDimTypeCmd = UICommandManager.Instance.GetUICommand("ChangeToRadialDimension");
                }
                else if (dim is ILinearDimension)
                {
                    uiCommand.Text = DimensionPropertiesProxy.TranslatedLinearDimensionString;
                    currDimTypeCmd = UICommandManager.Instance.GetUICommand("ChangeToLinearDimension");
                }
                else if (dim is IAngularDimension)
                {
                    uiCommand.Text = DimensionPropertiesProxy.TranslatedAngularDimensionString;
                    currDimTypeCmd = UICommandManager.Instance.GetUICommand("ChangeToAngularDimension");
                }
                else if (dim is ILengthDimension)
                {
                    // Length dimensions share the linear label but take their image from the
                    // length command.
                    uiCommand.Text = DimensionPropertiesProxy.TranslatedLinearDimensionString;
                    currDimTypeCmd = UICommandManager.Instance.GetUICommand("ChangeToLengthDimension");
                }

                if (currDimTypeCmd != null)
                {
                    uiCommand.Image = currDimTypeCmd.Image;
                }
            }
        }

        /// <summary>
        /// Works from the selected note only, not from preselected handles. A dimension with a
        /// SuperSketchDimensionProxy disables the command. Otherwise the image is copied from the
        /// command matching the current tolerance type, and a type without a case here leaves the
        /// image unchanged.
        /// </summary>
        public static void ToleranceTypeCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
        {
            if (interactionWindow == null)
            { return; }
            var uiCommand = sender as UICommand;
            uiCommand.Enabled = true; // reset the enabled flag

            var currNote = GetCurrentlySelectedNote(interactionWindow);
            if (currNote != null)
            {
                if (DimensionTextHelper.IsDimensionTextNote(currNote))
                {
                    IDimension dim;
                    if (DimensionHelper.TryGetDimension(currNote, out dim))
                    {
                        if (dim.SuperSketchDimensionProxy != null)
                        {
                            uiCommand.Enabled = false;
                            return;
                        }

                        DimensionToleranceType type = dim.Tolerance.Type;
                        
                        UICommand tolTypeCmd = null;
                        switch (type)
                        {
                            case DimensionToleranceType.None:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("ToleranceNone");
                                break;
                            case DimensionToleranceType.Basic:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("ToleranceBasic");
                                break;
                            case DimensionToleranceType.Limits:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("ToleranceLimits");
                                break;
                            case DimensionToleranceType.Min:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("ToleranceMin");
                                break;
                            case DimensionToleranceType.Max:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("ToleranceMax");
                                break;
                            case DimensionToleranceType.PlusMinus:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("TolerancePlusMinus");
                                break;
                            case DimensionToleranceType.PlusMinusSymmetric:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("TolerancePlusMinusSymmetric");
                                break;
                            case DimensionToleranceType.LimitsAndFits:
                                tolTypeCmd = UICommandManager.Instance.GetUICommand("ToleranceLimitsAndFits");
                                break;
                        }

                        if (tolTypeCmd != null)
                        {
                            uiCommand.Image = tolTypeCmd.Image;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Collects target notes from the notes edit tool's selection, or else from the
        /// preselection, keeps those that are dimension text with a resolvable dimension, and
        /// applies the new tolerance type to all of them inside one ModifyAnnotationCommand run
        /// through the session.
        /// </summary>
        public static void ChangeToleranceType(object sender, EventArgs e, IInteractionWindow interactionWindow, DimensionToleranceType type)
        {
            LazyList<IDimension> dims = new LazyList<IDimension>();
            INote[] notes = null;
            if (interactionWindow.ActiveTool is NotesEditTool)
            {
                NotesEditTool netool = interactionWindow.ActiveTool as NotesEditTool;
                if (netool.SelectedNotes.Length > 0)
                {
                    notes = netool.SelectedNotes;
                }
            }
            else if (interactionWindow.RootContext.Preselection != null)
            {
                notes = new[]
                {
                    interactionWindow.RootContext.Preselection as INote
                };
            }

            if (notes == null)
            {
                return;
            }

            foreach (INote note in notes)
            {
                IDimension dim;
                if (DimensionTextHelper.IsDimensionTextNote(note) && DimensionHelper.TryGetDimension(note, out dim))
                {
                    dims.Add(dim);
                }
            }

            // When nothing qualifies, no command is created or executed.
            if (dims.Count == 0)
            {
                return; // nothing to do
            }

            ModifyAnnotationCommand cmd = new ModifyAnnotationCommand(interactionWindow, delegate(ModifyAnnotationCommand mc)
            {
                foreach (var dim in dims)
                {
                    DimensionTolerance tol = dim.Tolerance;
                    double plus = tol.Plus;
                    // Symmetric tolerances copy plus into minus: plus 0.1 and minus 0.05 become
                    // 0.1 and 0.1. Every other type keeps the existing minus.
                    double minus = (type == DimensionToleranceType.PlusMinusSymmetric) ? plus : tol.Minus;
                    Fit fit = tol.Fit;
                    if (type == DimensionToleranceType.LimitsAndFits)
                    {
                        var settings = DetailSettingsHelper.GetSettings(dim);
                        // Mechanical units pick the metric linear standard; any other unit type
                        // picks inch decimal.
                        LimitsAndFitsStandard standard = (DocumentUnitHelper.GetUnits(dim).UnitsType == UnitsType.Mechanical) ? LimitsAndFitsStandard.MetricLinear : LimitsAndFitsStandard.InchDecimal;
                        // Dimensions for which this check has no value are skipped and keep their
                        // old tolerance; the settings and standard above are still computed for
                        // them first.
                        if (!DimensionExtensions.IsLimitsAndFitsInternal(dim).HasValue)
                        {
                            continue;
                        }

                        //check if we should fill out the fit info from settings
                        if (fit.IsUndefined)
                        {
                            ToleranceClass hole = new ToleranceClass(settings.HoleFundamentalDeviation, settings.HoleInternationalToleranceGrade);
                            ToleranceClass shaft = new ToleranceClass(settings.ShaftFundamentalDeviation, settings.ShaftInternationalToleranceGrade);
                            fit = new Fit(standard, settings.SystemOfFits, hole, shaft, settings.MethodOfDesignatingTolerances);
                        }
                    }
                    // Plus and the special envelope requirement carry over from the old tolerance;
                    // only type, minus and possibly fit change.
                    dim.Tolerance = new DimensionTolerance(
                        type,
                        plus,
                        minus,
                        tol.SpecialEnvelopeRequirement,
                        fit);
                }
            },
            AnnotationResourcesHelper.ChangeDimensionToleranceTypeCommandName
            );
            // The session runs the command, and with it the delegate above.
            interactionWindow.Session.ExecuteCommand(cmd);
        }

        #endregion

        #region IMiniToolbar Members

        /// <summary>
        /// Creates a new toolbar on every read, but only while the DimensionType command exists and
        /// is visible and enabled; otherwise returns null. DimensionTypeCommandUpdate sets Enabled,
        /// so the result follows its last run.
        /// </summary>
        public MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                UICommand cmd = UICommandManager.Instance.GetUICommand("DimensionType");
                if (cmd != null && cmd.Visible && cmd.Enabled)
                {
                    return new DimensionToolMinitoolbar();
                }
                return null;
            }
        }

        /// <summary>
        /// Returns true for every object, including null.
        /// </summary>
        public bool DisplayedOnSelection(object selectedObject)
        {
            return true;
        }

        #endregion
    }
}
