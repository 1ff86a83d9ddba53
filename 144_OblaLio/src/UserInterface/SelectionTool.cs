/*
 * Provides the default selection tool of an interaction window. When IsEnabled is set true it
 * hooks window, session and keyboard events, and when set false it unhooks them; it also chooses
 * the mini toolbar, cursor, hint and context-menu items for the current selection, and on a left
 * press it starts a surface, point-to-point or block-vertex drag when the selection allows one. A
 * tool-proxy path lets a selection with a shared fillet radius, face offset or mid-surface
 * thickness, or a pattern with a focused dimension, be edited as one number. CanCreateToolProxy
 * and CreateToolProxy test and record the action, RestoreFromToolProxy stores the proxy in
 * lastProxy, and TryGetDimensionValue and SetDimensionValue read and write the value for that
 * action. The pattern dimensioning scheme manager is state shared by these paths. It is refreshed
 * on selection change, on session update, on proxy restore and after each successful pattern read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.Numeric;
using OblaLio.UICommands;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Point = OblaLio.Geometry.Point3D;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace OblaLio.UserInterface
{
    public partial class SelectionTool : SketchTool, IPhysicsTool, IHasToolOptions, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolProxy, ITool, IMiniToolbar, IHasToolHints, ISelectionTool, IHasMinimalInfo
    {

        //HUD
        private HudSelectionToolExtendedOptionsGroup _hudSelectionToolExtendedOptionsGroup;

        //Expanded options
        private HudSelectionToolExpandedOptionsGroup _hudSelectionToolExpandedOptionsGroup;

        #region Smart Tools
        /// <summary>
        /// Sheet-metal personality state. SmtToolHelper.EnablePersonality creates or clears it when
        /// the tool is enabled or disabled, unless the sheet-metal tab rework flag is set, and it
        /// is null otherwise. When it is non-null, its IsSheetMetal value decides renderer
        /// enablement, the background logo and whether the sheet-metal mini toolbar is tried.
        /// </summary>
        private SmtToolPersonality smtPersonality;
        #endregion

        /// <summary>
        /// Proxy recorded by RestoreFromToolProxy. Its Action selects the branch in
        /// TryGetDimensionValue and SetDimensionValue, and both fail while it is null. Because of
        /// the as-cast, a proxy of any other type leaves this null.
        /// </summary>
        private ISelectionToolProxy lastProxy;
        /// <summary>
        /// Defaults to false and is set only through the write-only CreateMidSurfaceDrivingDim
        /// property. Together with a license flag, it gates the mid-surface thickness branch of
        /// CanCreateToolProxy and CreateToolProxy.
        /// </summary>
        private bool createMidSurfaceDrivingDim;

        private readonly bool modify3D;

        /// <summary>
        /// Driver behind the drawing view mini toolbar. MiniToolbarInstance disposes any previous
        /// driver before making a new one, the toolbar's Disposed handler disposes it, and
        /// disabling the tool disposes it too.
        /// </summary>
        private DrawingViewSelectDriver drawingViewDriver;
        /// <summary>
        /// Post filter pushed onto the window on enable, wrapping the window's post filter of that
        /// moment, and popped on disable. The instance is kept so that the same object is popped.
        /// </summary>
        private CombinedFilter filter;

        /// <summary>
        /// Created in the constructor and installed with SetHandler. It is exposed by Handler and
        /// consulted by the Pull selection rule, by the cursor, and by the meshing helper and its
        /// mini toolbar.
        /// </summary>
        private readonly Selection2DHandler handler2D;

        // relationship renderer
        private CompositeRelationshipRenderer compositeRenderer;
        /// <summary>
        /// Created on enable when absent and set to null on disable; Render draws it while it is
        /// non-null. The composite relationship renderer above it follows the same lifetime.
        /// </summary>
        private MirrorFaceRenderer mirrorRenderer;
        /// <summary>
        /// Created and disposed by EnableRenderers. Render draws it only when the root context's
        /// effective rendering mode is at or below Wireframe in the enum's ordering.
        /// </summary>
        private OffsetBaselineRenderer offsetBaselineRenderer;
        /// <summary>
        /// Created and disposed together with the offset baseline renderer by EnableRenderers, and
        /// drawn on every Render while it is non-null.
        /// </summary>
        private CoaxialFaceRenderer coaxialFaceRenderer;

        public Flag EnableSelectToMirrorCurve = Flag.Create("EnableSelectToMirrorCurve");

        /// <summary>
        /// Created with the window id when the tool is enabled and disposed when it is disabled.
        /// The early return in the IsEnabled setter on an unchanged value keeps creation and
        /// disposal paired.
        /// </summary>
        private ThinMiniToolbarDriver thinDriver;

        /// <summary>
        /// Holds the pattern dimensioning schemes, which the proxy methods search by reference
        /// equality on SelectedPattern. It is enabled against the window's root UI object on enable
        /// and disabled on disable. Update refreshes it from selection change, session update,
        /// RestoreFromToolProxy and every successful pattern read in TryGetDimensionValue.
        /// </summary>
        private readonly PatternDimensioningSchemeManager patternDimensioningSchemeManager;

        /// <summary>
        /// The three drag handlers are built on a left mouse down. At most one of them becomes
        /// SelectedHandle, and all three fields are cleared on mouse up and on cancel. While any of
        /// them is non-null, OnMouseMove skips the base handling.
        /// </summary>
        private DragOnSurfaceHandler dragOnSurface;
        /// <summary>
        /// Besides dragging, a live point-to-point handler narrows IsValid to targets it accepts,
        /// allows Pull selection, picks the move or detach cursor and draws itself at the end of
        /// Render.
        /// </summary>
        private DragPointToPointHandler dragPointToPoint;
        private DragBlockVertexHandler dragBlockVertex;

        /// <summary>
        /// Holds 1 when the tool is constructed in LegacyPull2D mode and 0 otherwise.
        /// SupportedModes compares it with 1 to restrict the tool to section mode.
        /// </summary>
        private readonly int isPull2D;
        /// <summary>
        /// Fixed at construction. In SelectComponents mode, preselection hits are upselected to
        /// components and Hint returns a dedicated text. The mode is also passed to the options
        /// panel and the HUD panel.
        /// </summary>
        private readonly SelectionToolMode toolMode;
        /// <summary>
        /// Meshing helper. It is created on enable only when the meshing integration option is on
        /// and the meshing tab is active, and it is disposed on disable. The mini toolbar and
        /// selection-change paths check it for null before use.
        /// </summary>
        private AmiSelectionToolHelper amiSelectionToolHelper;
        protected SelectionToolPickboxPlugin PickboxPlugin;

        #region IPhysicsOperation Members
        /// <summary>
        /// Returns an application-wide flag, so it does not depend on any state of this tool.
        /// </summary>
        public bool AllowPhysicsSelection { get { return ApplicationHelper.Instance.IsDisco; } }
        /// <summary>
        /// No physics operation is attached to this tool.
        /// </summary>
        public IPhysicsOperation PhysicsOperation { get { return null; } }
        #endregion

        #region IHasMinimalInfo Members
        Image IHasMinimalInfo.MinimalToolImage
        {
            get { return Properties.ImageResources.x_SelectTool32; }
        }

        /// <summary>
        /// Created empty in the constructor and extended by AddToMinimalToolGuideCommands. The
        /// interface property returns this list object itself, so callers see later additions.
        /// </summary>
        private IList<UICommand> minimalToolGuideCommands;
        IList<UICommand> IHasMinimalInfo.MinimalToolGuideCommands
        {
            get { return minimalToolGuideCommands; }
        }

        /// <summary>
        /// Resolves each name through the command manager and appends the resulting command with
        /// AddUnique, in the order the names are given.
        /// </summary>
        public void AddToMinimalToolGuideCommands(IList<string> commandNames)
        {
            foreach (string commandName in commandNames)
            {
                UICommand uiCommand = UICommandManager.Instance.GetUICommand(commandName);
                minimalToolGuideCommands.AddUnique(uiCommand);
            }
        }

        /// <summary>
        /// Builds a new empty list on every read, so the tool contributes no auxiliary HUD
        /// commands.
        /// </summary>
        IList<UICommand> IHasMinimalInfo.MinimalToolAuxHudCommands
        {
            get
            {
                return new List<UICommand>();
            }
        }

        #endregion

        public string Id { get { return string.Empty; } }

        public override string CommandName
        {
            get { return "Select"; }
        }
        public override string ToolState
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Resolves the four gesture-hint names registered by the static constructor into a fresh
        /// list on every read. The order is double-click, triple-click, shift-click, then
        /// alt-shift-click.
        /// </summary>
        public override IList<UICommand> GestureHints
        {
            get
            {
                return new List<UICommand>(new[] {
                "GestureHintSelectDoubleClick", "GestureHintSelectTrippleClick", "GestureHintSelectShiftClick", "GestureHintSelectAltShiftClick" }.Select(
                (s) => UICommandManager.Instance.GetUICommand(s)));
            }
        }

        /// <summary>
        /// Registers the four temporary gesture-hint commands once, before any instance is created,
        /// as C# static constructors do. Shift-click and alt-shift-click share the ShiftClick
        /// gesture type and differ only in their display shortcuts. The instance Update handlers
        /// hooked by InitializeGestureHints then read the live keyboard state to mark which of the
        /// two applies.
        /// </summary>
        static SelectionTool()
        {
            UICommandHelper.CreateTemporaryCommand("GestureHintSelectDoubleClick", "Select similar", null, "Double-click an edge to select an edge loop", "Select").ClickGesture = UICommand.ClickGestureType.DoubleClick;
            UICommandHelper.CreateTemporaryCommand("GestureHintSelectTrippleClick", "Select body", null, "Triple-click to select a body", "Select").ClickGesture = UICommand.ClickGestureType.TripleClick;
            UICommand shiftClick = UICommandHelper.CreateTemporaryCommand("GestureHintSelectShiftClick", "Select range", null, "Hold shift while clicking to select items from the current selection up to the new selection", "Select");
            shiftClick.DisplayOnlyShortcuts.Add(Keys.Shift);
            shiftClick.ClickGesture = UICommand.ClickGestureType.ShiftClick;
            UICommand altShiftClick = UICommandHelper.CreateTemporaryCommand("GestureHintSelectAltShiftClick", "Datum Reference", null, "Hold alt and shift while clicking to create a temporary dataum plane from the geometry", "Select");
            altShiftClick.DisplayOnlyShortcuts.Add(Keys.Shift | Keys.Alt);
            altShiftClick.ClickGesture = UICommand.ClickGestureType.ShiftClick;
        }

        /// <summary>
        /// A selection tool in the normal mode.
        /// </summary>
        public SelectionTool(IInteractionWindow window)
            : this(window, SelectionToolMode.Normal)
        {
        }

        /// <summary>
        /// Records the mode, derives isPull2D from it, creates the guide command list and the
        /// pattern scheme manager, and installs a new Selection2DHandler for the window as the
        /// tool's handler. No events are subscribed here; that happens when IsEnabled becomes true.
        /// </summary>
        public SelectionTool(IInteractionWindow window, SelectionToolMode mode)
            : base(window)
        {
            toolMode = mode;
            isPull2D = mode == SelectionToolMode.LegacyPull2D ? 1 : 0;
            minimalToolGuideCommands = new List<UICommand>();
            patternDimensioningSchemeManager = new PatternDimensioningSchemeManager();
            handler2D = new Selection2DHandler(window);
            SetHandler(handler2D);
        }

        /// <summary>
        /// Replaced by InitializePrimaryOptions with a new group on the primary options panel.
        /// </summary>
        public IDynamicToolOptionsPanelGroup PrimaryOptions { get; set; }

        //IHasExpandedHudViewModelInfo
        public void BuildExpandedOptionsProperties()
        {
            // Does nothing before InitializeExpandedOptions has created the expanded group, and
            // after it has been torn down.
            if (null == _hudSelectionToolExpandedOptionsGroup)
                return;

            _hudSelectionToolExpandedOptionsGroup.BuildProperties(Window);
        }

        /// <summary>
        /// The base call runs first in both directions. On enable, the extended HUD group is
        /// created once and its window handlers are enabled, and a repeated enable keeps the
        /// existing group. On disable, the handlers are disabled before disposal and the field is
        /// set to null, so a later enable builds a fresh group.
        /// </summary>
        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            base.InitializeExtendedOptions(extended, enable);

            if (enable)
            {
                if (null == _hudSelectionToolExtendedOptionsGroup)
                {
                    _hudSelectionToolExtendedOptionsGroup = new HudSelectionToolExtendedOptionsGroup(extended, this);
                    _hudSelectionToolExtendedOptionsGroup.EnableHandlers(Window);
                }
            }
            else
            {
                if (null != _hudSelectionToolExtendedOptionsGroup)
                {
                    _hudSelectionToolExtendedOptionsGroup.DisableHandlers(Window);
                    _hudSelectionToolExtendedOptionsGroup.Dispose();
                    _hudSelectionToolExtendedOptionsGroup = null;
                }
            }
        }

        /// <summary>
        /// Follows the same create-once, tear-down-on-disable pattern as the extended options, but
        /// hooks no handlers and clears the panel before disposal. The group is given
        /// IsDeveloperMode as it is at creation time.
        /// </summary>
        public override void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                if (null == _hudSelectionToolExpandedOptionsGroup)
                {
                    _hudSelectionToolExpandedOptionsGroup = new HudSelectionToolExpandedOptionsGroup(expandedOptionsPanel, this.IsDeveloperMode, this);
                }
            }
            else
            {
                if (null != _hudSelectionToolExpandedOptionsGroup)
                {
                    _hudSelectionToolExpandedOptionsGroup.ClearPanel();
                    _hudSelectionToolExpandedOptionsGroup.Dispose();
                    _hudSelectionToolExpandedOptionsGroup = null;
                }
            }
        }

        /// <summary>
        /// The enable argument is not read. Each call creates a new group on the panel, adds one
        /// empty horizontal item container to it and replaces PrimaryOptions with it.
        /// </summary>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            PrimaryOptions = primaryOptionsPanel.CreateGroup(false);
            IOptionGroup container = PrimaryOptions.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            PrimaryOptions.SubItems.Add(container);
        }

        /// <summary>
        /// Attaches the update handlers of the shift-click and alt-shift-click hints when enable is
        /// true and detaches them when it is false. The double-click and triple-click hints get no
        /// update handler. Called from the IsEnabled setter.
        /// </summary>
        private void InitializeGestureHints(bool enable)
        {
            UICommandHelper.SetCommandHandlers("GestureHintSelectShiftClick", null, GestureHintSelectShiftClick_Update, enable);
            UICommandHelper.SetCommandHandlers("GestureHintSelectAltShiftClick", null, GestureHintSelectAltShiftClick_Update, enable);
        }
        /// <summary>
        /// Checks this hint while either Shift key is down and neither Alt key is. The alt-shift
        /// hint requires Alt, so the two are never checked at the same time.
        /// </summary>
        private void GestureHintSelectShiftClick_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift)) && !(System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt));
        }
        /// <summary>
        /// Checks this hint while any Shift key and any Alt key are both down, read through the WPF
        /// keyboard state.
        /// </summary>
        private void GestureHintSelectAltShiftClick_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift)) && (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt));
        }

        #region Smart Tools

        SmtToolPersonality IHasSmtToolPersonality.Personality
        {
            get { return smtPersonality; }
        }

        /// <summary>
        /// Does nothing while smtPersonality is null, that is, when personality support was not
        /// enabled for this tool. When Update reports a change, the offset and coaxial renderers
        /// are turned on for a non-sheet-metal personality and off for sheet metal, and the
        /// selection is then converted. When Update reports no change, neither step runs.
        /// </summary>
        void IHasSmtToolPersonality.PersonalityChanged(SmtToolPersonalityType newPersonality)
        {
            if (smtPersonality != null)
            {
                // Atomic test-and-set on the personality object.
                if (!smtPersonality.Update(newPersonality))
                    return;

                // Turn off extra editing of 2D, SM, and Pull, if applicable.
                EnableRenderers(!smtPersonality.IsSheetMetal);

                // Try to convert the current selection to a new type that's relevant to the tool personality.
                SmtToolHelper.ConvertSelection(Window, smtPersonality.IsSheetMetal);
            }
        }

        bool ICustomBackgroundRender.Render(IGraphics render)
        {
            // The logo is drawn only when a personality exists and is sheet metal.
            if (smtPersonality != null && smtPersonality.IsSheetMetal)
                SmtToolHelper.RenderLogo(Window, render);
            return true;    // Call next render method.
        }
        #endregion

        /// <summary>
        /// Write-only switch read by CanCreateToolProxy and CreateToolProxy.
        /// </summary>
        public bool CreateMidSurfaceDrivingDim
        {
            set { createMidSurfaceDrivingDim = value; }
        }

        #region IHasToolProxy Members

        /// <summary>
        /// Uses the same order as CreateToolProxy: a fillet radius proxy behind a legacy check, a
        /// face offset proxy, a mid-surface thickness proxy behind a license flag and
        /// createMidSurfaceDrivingDim, then a pattern proxy with a focused dimension. This method
        /// reads context.Selection, while CreateToolProxy reads the stored selection's primary
        /// selection.
        /// </summary>
        public bool CanCreateToolProxy(IInteractionContext context)
        {
            ICollection<IEvaluation> selection = context.Selection;
            double offset;

            // Fillet Constant
            double radius;
            // The fillet test comes first. When the legacy check passes, a face selection that has
            // both a common fillet radius and a common offset therefore yields a fillet proxy.
            if (LegacyBehavior.IsLegacy(1.281) && TryGetCommonFilletRadius(selection, out radius))
                return true;

            // Face Offset
            if (TryGetCommonFaceOffset(selection, out offset))
                return true;

            // Driving Dimension for midsurface

            double thickness;
            if (License.Instance.IsMelmedex && createMidSurfaceDrivingDim 
                && TryGetCommonMidSurfaceThickness(selection, out thickness))
                return true;

            // Pattern stuff
            IPatternBase patternBase = PatternCommandHelper.GetPattern(selection);
            // A pattern qualifies only when a scheme in the manager has this exact pattern
            // selected and has a focused dimension that maps to an action.
            if (patternBase != null)
            {
                PatternDimensioningScheme patternDimensioningScheme;
                SelectionToolProxyAction action;
                if (TryGetPatternSelectionToolProxyAction(patternBase, out patternDimensioningScheme, out action))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a SelectionToolProxy for the first matching case and returns true, or returns
        /// false without creating anything. For a pattern, the action comes from the focused
        /// dimension, and the scheme's lock order is applied to the new proxy when the scheme has
        /// one.
        /// </summary>
        public bool CreateToolProxy(IInteractionContext context, IStoredSelection storedSelection)
        {
            ICollection<IEvaluation> selection = storedSelection.PrimarySelection;

            // Fillet Constant
            double radius;
            if (LegacyBehavior.IsLegacy(1.281) && TryGetCommonFilletRadius(selection, out radius))
            {
                SelectionToolProxy.Create(storedSelection, SelectionToolProxyAction.SetFilletRadius);
                return true;
            }

            // Face Offset
            double offset;
            if (TryGetCommonFaceOffset(selection, out offset))
            {
                SelectionToolProxy.Create(storedSelection, SelectionToolProxyAction.SetFaceOffset);
                return true;
            }

            // Driving dim for midsurface

            double thickness;
            if (License.Instance.IsMelmedex && createMidSurfaceDrivingDim
                && TryGetCommonMidSurfaceThickness(selection, out thickness))
            {
                SelectionToolProxy.Create(storedSelection, SelectionToolProxyAction.SetMidSurfaceThickness);
                return true;
            }

            // Pattern stuff
            IPatternBase patternBase = PatternCommandHelper.GetPattern(selection);
            if (patternBase != null)
            {
                PatternDimensioningScheme patternDimensioningScheme;
                SelectionToolProxyAction action;
                if (TryGetPatternSelectionToolProxyAction(patternBase, out patternDimensioningScheme, out action))
                {
                    ISelectionToolProxy selectionToolProxy = SelectionToolProxy.Create(storedSelection, action);
                    if (patternDimensioningScheme.Order != null)
                        SelectionToolProxy.SetLockOrder(selectionToolProxy, patternDimensioningScheme.Order);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes the first non-null scheme whose SelectedPattern is the same reference as
        /// patternBase and asks it for the action of its focused dimension. It returns false with a
        /// null scheme when none matches. It also returns false, with the matched scheme left in
        /// the out parameter, when that scheme has no focused dimension. action stays None unless
        /// the scheme's own lookup sets it.
        /// </summary>
        public bool TryGetPatternSelectionToolProxyAction(IPatternBase patternBase, out PatternDimensioningScheme exactPatternDimensioningScheme, out SelectionToolProxyAction action)
        {
            action = SelectionToolProxyAction.None;
            exactPatternDimensioningScheme = null;
            foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
            {
                if (patternDimensioningSchemeEntry != null && patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                {
                    exactPatternDimensioningScheme = patternDimensioningSchemeEntry;
                    break;
                }
            }
            if (exactPatternDimensioningScheme == null)
                return false;
            UIDimension focusedDimension = exactPatternDimensioningScheme.FocusedDimension;
            if (focusedDimension == null)
                return false;
            return exactPatternDimensioningScheme.TryGetSelectionToolProxyAction(focusedDimension, out action);
        }

        /// <summary>
        /// Keeps the proxy for later reads and writes and refreshes the pattern schemes with it and
        /// the action None. CurrentContext is passed to the manager, and the context argument is
        /// not read.
        /// </summary>
        public void RestoreFromToolProxy(IInteractionContext context, IToolProxy toolProxy)
        {
            lastProxy = toolProxy as SelectionToolProxy;
            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, SelectionToolProxyAction.None);
        }

        /// <summary>
        /// Reports the current value for lastProxy's action, with a value-info object that marks it
        /// as a length, angle, count or percentage. It fails when there is no proxy, when the proxy
        /// is deleted, or when the live selection no longer yields the geometry the case needs.
        /// Each successful pattern case also refreshes the scheme manager with the proxy and its
        /// action; the offset, fillet and mid-surface cases do not.
        /// </summary>
        public bool TryGetDimensionValue(out double value, out ValueInfo valueInfo)
        {
            if (lastProxy == null)
                return TryGetHelper.Failed(out value, out valueInfo);
            if (lastProxy.IsDeleted)
                return TryGetHelper.Failed(out value, out valueInfo);
            // The selection is read fresh from CurrentContext on each call, not from the proxy, so
            // the value reflects the live selection.
            ICollection<IEvaluation> selection = CurrentContext.Selection;
            IPatternBase patternBase = PatternCommandHelper.GetPattern(selection);
            IPatternGenerator patternGenerator = null;
            LinearPatternGenerator generatorLinear = null;
            CircularPatternGenerator generatorCircular = null;
            CurvedPatternGenerator generatorCurved = null;
            SelectionToolProxyAction action = lastProxy.Action;
            switch (action)
            {
                case SelectionToolProxyAction.None:
                    {
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetFaceOffset:
                    {
                        double offset;
                        if (TryGetCommonFaceOffset(selection, out offset))
                        {
                            value = offset;
                            valueInfo = LengthValueInfo.Instance;
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetFilletRadius:
                    {
                        double radius;
                        if (TryGetCommonFilletRadius(selection, out radius))
                        {
                            value = radius;
                            valueInfo = LengthValueInfo.Instance;
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternCount:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        patternGenerator = patternBase.GetGenerator();
                        if (patternGenerator == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        // The count is the number of transforms the pattern's generator holds.
                        value = (double)patternGenerator.Transforms.Count;
                        valueInfo = CountValueInfo.Instance;
                        this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                        return true;
                    }
                case SelectionToolProxyAction.SetPatternCountPlus:
                case SelectionToolProxyAction.SetPatternXCountPlus:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        // Plus and minus counts come from the first scheme for this pattern that
                        // is an array scheme and can supply the value. A matching scheme of
                        // another kind, or one that cannot supply the value, is passed over and
                        // the search goes on.
                        using (IEnumerator<PatternDimensioningScheme> enumerator = this.patternDimensioningSchemeManager.PatternDimSchemes.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                PatternDimensioningScheme current = enumerator.Current;
                                if (patternBase == current.SelectedPattern)
                                {
                                    PatternArrayDimensioningScheme patternArrayDimensioningScheme = current as PatternArrayDimensioningScheme;
                                    if (patternArrayDimensioningScheme != null && patternArrayDimensioningScheme.TryGetXCountPlus(out value))
                                    {
                                        valueInfo = CountValueInfo.Instance;
                                        this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                                        return true;
                                    }
                                }
                            }
                            return TryGetHelper.Failed(out value, out valueInfo);
                        }
                    }
                case SelectionToolProxyAction.SetPatternCountMinus:
                case SelectionToolProxyAction.SetPatternXCountMinus:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        using (IEnumerator<PatternDimensioningScheme> enumerator = this.patternDimensioningSchemeManager.PatternDimSchemes.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                PatternDimensioningScheme current = enumerator.Current;
                                if (patternBase == current.SelectedPattern)
                                {
                                    PatternArrayDimensioningScheme patternArrayDimensioningScheme = current as PatternArrayDimensioningScheme;
                                    if (patternArrayDimensioningScheme != null && patternArrayDimensioningScheme.TryGetXCountMinus(out value))
                                    {
                                        valueInfo = CountValueInfo.Instance;
                                        this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                                        return true;
                                    }
                                }
                            }
                            return TryGetHelper.Failed(out value, out valueInfo);
                        }
                    }
                case SelectionToolProxyAction.SetPatternOverallDimension:
                case SelectionToolProxyAction.SetPatternXOverallDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorLinear = patternBase.GetMaster().GetGenerator<LinearPatternGenerator>();
                        if (generatorLinear != null)
                        {
                            // Overall linear extent is the step length times the number of gaps
                            // between instances. For example, a step of 10 with CountX 5 gives 10
                            // * 4 = 40. A linear generator is tried before a circular one.
                            value = generatorLinear.StepX.Magnitude * (double)(generatorLinear.CountX - 1);
                            valueInfo = LengthValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        generatorCircular = patternBase.GetMaster().GetGenerator<CircularPatternGenerator>();
                        if (generatorCircular != null)
                        {
                            // Circular overall angle is the step angle times (count - 1). For
                            // example, a step angle of 0.5 with 4 instances gives 1.5, in the
                            // units of StepAngle.
                            value = generatorCircular.StepAngle * (double)(generatorCircular.CircularCount - 1);
                            valueInfo = AngleValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternSpacingDimension:
                case SelectionToolProxyAction.SetPatternXSpacingDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorLinear = patternBase.GetMaster().GetGenerator<LinearPatternGenerator>();
                        if (generatorLinear != null)
                        {
                            // Spacing is the length of one X step, or the step angle when the
                            // pattern is circular.
                            value = generatorLinear.StepX.Magnitude;
                            valueInfo = LengthValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        generatorCircular = patternBase.GetMaster().GetGenerator<CircularPatternGenerator>();
                        if (generatorCircular != null)
                        {
                            value = generatorCircular.StepAngle;
                            valueInfo = AngleValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternXCount:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorLinear = patternBase.GetMaster().GetGenerator<LinearPatternGenerator>();
                        if (generatorLinear != null)
                        {
                            value = (double)generatorLinear.CountX;
                            valueInfo = CountValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternYCount:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorLinear = patternBase.GetMaster().GetGenerator<LinearPatternGenerator>();
                        if (generatorLinear != null)
                        {
                            value = (double)generatorLinear.CountY;
                            valueInfo = CountValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternYCountPlus:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        using (IEnumerator<PatternDimensioningScheme> enumerator = this.patternDimensioningSchemeManager.PatternDimSchemes.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                PatternDimensioningScheme current = enumerator.Current;
                                if (patternBase == current.SelectedPattern)
                                {
                                    PatternArrayDimensioningScheme patternArrayDimensioningScheme = current as PatternArrayDimensioningScheme;
                                    if (patternArrayDimensioningScheme != null && patternArrayDimensioningScheme.TryGetYCountPlus(out value))
                                    {
                                        valueInfo = CountValueInfo.Instance;
                                        this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                                        return true;
                                    }
                                }
                            }
                            return TryGetHelper.Failed(out value, out valueInfo);
                        }
                    }
                case SelectionToolProxyAction.SetPatternYCountMinus:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        using (IEnumerator<PatternDimensioningScheme> enumerator = this.patternDimensioningSchemeManager.PatternDimSchemes.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                PatternDimensioningScheme current = enumerator.Current;
                                if (patternBase == current.SelectedPattern)
                                {
                                    PatternArrayDimensioningScheme patternArrayDimensioningScheme = current as PatternArrayDimensioningScheme;
                                    if (patternArrayDimensioningScheme != null && patternArrayDimensioningScheme.TryGetYCountMinus(out value))
                                    {
                                        valueInfo = CountValueInfo.Instance;
                                        this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                                        return true;
                                    }
                                }
                            }
                            return TryGetHelper.Failed(out value, out valueInfo);
                        }
                    }
                case SelectionToolProxyAction.SetPatternYOverallDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorLinear = patternBase.GetMaster().GetGenerator<LinearPatternGenerator>();
                        if (generatorLinear != null)
                        {
                            // Y overall uses the Y step and CountY in the same way: a step of 5
                            // with CountY 3 gives 10. There is no circular fallback, so a circular
                            // pattern fails here.
                            value = generatorLinear.StepY.Magnitude * (double)(generatorLinear.CountY - 1);
                            valueInfo = LengthValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternYSpacingDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorLinear = patternBase.GetMaster().GetGenerator<LinearPatternGenerator>();
                        if (generatorLinear != null)
                        {
                            value = generatorLinear.StepY.Magnitude;
                            valueInfo = LengthValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternCircularRadius:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        // The radius is the distance from the master pattern's origin to the
                        // circular generator's axis.
                        if (TryGetCircularPatternRadius(patternBase, out value))
                        {
                            valueInfo = LengthValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternCircularCount:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorCircular = patternBase.GetMaster().GetGenerator<CircularPatternGenerator>();
                        if (generatorCircular != null)
                        {
                            value = (double)generatorCircular.CircularCount;
                            valueInfo = CountValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternCircularOverallDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorCircular = patternBase.GetMaster().GetGenerator<CircularPatternGenerator>();
                        if (generatorCircular != null)
                        {
                            value = generatorCircular.StepAngle * (double)(generatorCircular.CircularCount - 1);
                            valueInfo = AngleValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternCircularSpacingDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorCircular = patternBase.GetMaster().GetGenerator<CircularPatternGenerator>();
                        if (generatorCircular != null)
                        {
                            value = generatorCircular.StepAngle;
                            valueInfo = AngleValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternLinearCount:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorCircular = patternBase.GetMaster().GetGenerator<CircularPatternGenerator>();
                        if (generatorCircular != null)
                        {
                            // For a circular pattern, the linear count and linear spacing come
                            // from the generator's LinearCount and the length of StepLinear.
                            value = (double)generatorCircular.LinearCount;
                            valueInfo = CountValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternLinearSpacingDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorCircular = patternBase.GetMaster().GetGenerator<CircularPatternGenerator>();
                        if (generatorCircular != null)
                        {
                            value = generatorCircular.StepLinear.Magnitude;
                            valueInfo = LengthValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternLengthDimension:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorCurved = patternBase.GetMaster().GetGenerator<CurvedPatternGenerator>();
                        if (generatorCurved != null)
                        {
                            // The length is the length of the generator's trimmed curve.
                            value = generatorCurved.TrimmedCurve.Length;
                            valueInfo = LengthValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetPatternPercent:
                    {
                        if (patternBase == null)
                            return TryGetHelper.Failed(out value, out valueInfo);
                        generatorCurved = patternBase.GetMaster().GetGenerator<CurvedPatternGenerator>();
                        if (generatorCurved != null)
                        {
                            double start = generatorCurved.TransformsAlongCurve.Start;
                            double end = generatorCurved.TransformsAlongCurve.End;
                            // The percentage is the absolute span between the start and end of the
                            // transforms along the curve, so reversed ends give the same value:
                            // start 0.8 and end 0.2 give 0.6.
                            value = Math.Abs((double)(end - start));
                            valueInfo = PercentageValueInfo.Instance;
                            this.patternDimensioningSchemeManager.Update(CurrentContext, this.Window.ActiveView, false, lastProxy, lastProxy.Action);
                            return true;
                        }
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                case SelectionToolProxyAction.SetMidSurfaceThickness:
                    double midSurfThickness;
                    // Uses the same common-value rule as the proxy tests and does not refresh the
                    // pattern schemes.
                    if (TryGetCommonMidSurfaceThickness(selection, out midSurfThickness))
                    {
                        value = midSurfThickness;
                        valueInfo = LengthValueInfo.Instance;
                        return true;
                    }
                    return TryGetHelper.Failed(out value, out valueInfo);
                default:
                    return TryGetHelper.Failed(out value, out valueInfo);
            }
        }

        /// <summary>
        /// Projects the master pattern's origin onto the circular generator's axis and returns the
        /// distance between the origin and that projection. For example, an origin offset 3 and 4
        /// along two directions perpendicular to the axis gives 5. It fails for a null pattern, for
        /// a pattern without a circular generator, and when TryGetPatternOrigin returns -1.
        /// </summary>
        private bool TryGetCircularPatternRadius(IPatternBase pattern, out double radius)
        {
            if (pattern == null)
                return TryGetHelper.Failed(out radius);
            CircularPatternGenerator generator = pattern.GetMaster().GetGenerator<CircularPatternGenerator>();
            if (generator == null)
                return TryGetHelper.Failed(out radius);
            Point origin;
            if (pattern.GetMaster().TryGetPatternOrigin(true, out origin) == -1)
                return TryGetHelper.Failed(out radius);
            Point point = generator.Axis.ProjectPoint(origin).Point;
            radius = (point - origin).Magnitude;
            return true;
        }

        /// <summary>
        /// Applies value for lastProxy's action. Face offset and fillet radius run commands on the
        /// active window, and mid-surface thickness runs a modify command. Pattern cases find the
        /// pattern of the current selection and hand the value to the first scheme whose
        /// SelectedPattern matches it; finding no usable scheme returns false with no change.
        /// Counts are cast to int, which truncates toward zero, so 3.7 becomes 3.
        /// </summary>
        public bool SetDimensionValue(double value)
        {
            if (lastProxy == null)
                return false;
            IPatternBase patternBase = null;
            switch (lastProxy.Action)
            {
                case SelectionToolProxyAction.None:
                    return false;
                case SelectionToolProxyAction.SetFaceOffset:
                    {
                        // Only the faces in the current selection are passed to the thin-modify
                        // command.
                        ICollection<INominalFace> selection = CurrentContext.FilterSelection<INominalFace>();
                        Session.Current.ExecuteCommand(new ModifyThinCommand(InteractionWindow.ActiveWindow, value, selection));
                        return true;
                    }
                case SelectionToolProxyAction.SetFilletRadius:
                    {
                        // The fillet command is built from the selection points of the current
                        // context, with its final argument set to false.
                        Session.Current.ExecuteCommand(new ConstantFilletCommand(InteractionWindow.ActiveWindow, value, CurrentContext.SelectionPoints, false));
                        return true;
                    }
                case SelectionToolProxyAction.SetPatternCount:
                case SelectionToolProxyAction.SetPatternXCount:
                case SelectionToolProxyAction.SetPatternCircularCount:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        // The first matching scheme ends the search. An array scheme gets
                        // KeepCenter set to true before SetCount, any other scheme gets SetCount
                        // directly, and true is returned in both cases.
                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    patternArrayDimensioningScheme.KeepCenter = true;
                                    patternArrayDimensioningScheme.SetCount((int)value, this.lastProxy);
                                }
                                else
                                {
                                    patternDimensioningSchemeEntry.SetCount((int)value, lastProxy);
                                }
   
                                return true;
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternCountPlus:
                case SelectionToolProxyAction.SetPatternXCountPlus:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;
                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    // The X plus and minus cases need an array scheme. A matching
                                    // scheme of another kind does not end the loop, so a later
                                    // matching array scheme can still take the value.
                                    patternArrayDimensioningScheme.SetCountXplus((int)value, this.lastProxy, true);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternCountMinus:
                case SelectionToolProxyAction.SetPatternXCountMinus:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;
                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    patternArrayDimensioningScheme.SetCountXminus((int)value, this.lastProxy, true);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternOverallDimension:
                case SelectionToolProxyAction.SetPatternXOverallDimension:
                case SelectionToolProxyAction.SetPatternCircularOverallDimension:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                // Overall and spacing values are given to the first matching
                                // scheme of any kind.
                                patternDimensioningSchemeEntry.SetOverallDimension(value, lastProxy);
                                return true;
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternSpacingDimension:
                case SelectionToolProxyAction.SetPatternXSpacingDimension:
                case SelectionToolProxyAction.SetPatternCircularSpacingDimension:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                patternDimensioningSchemeEntry.SetSpacingDimension(value, lastProxy);
                                return true;
                            }
                        }
                        return false;
                    }

                case SelectionToolProxyAction.SetPatternYCount:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;
                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    // Y count goes through SetCountYplus with its last flag false,
                                    // and this case returns true after the call.
                                    patternArrayDimensioningScheme.SetCountYplus((int)value, this.lastProxy, false);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternYCountPlus:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;
                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    patternArrayDimensioningScheme.SetCountYplus((int)value, this.lastProxy, true);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternYCountMinus:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;
                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    patternArrayDimensioningScheme.SetCountYminus((int)value, this.lastProxy, true);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternYOverallDimension:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    patternArrayDimensioningScheme.SetOverallY(value, lastProxy);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternYSpacingDimension:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternArrayDimensioningScheme patternArrayDimensioningScheme = patternDimensioningSchemeEntry as PatternArrayDimensioningScheme;
                                if (patternArrayDimensioningScheme != null)
                                {
                                    patternArrayDimensioningScheme.SetSpacingY(value, lastProxy);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternCircularRadius:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                // The radius setter receives the radius measured at this moment
                                // together with the requested one. When the current radius cannot
                                // be measured, the call returns false without change.
                                PatternCircularDimensioningScheme patternCircularDimensioningScheme = patternDimensioningSchemeEntry as PatternCircularDimensioningScheme;
                                if (patternCircularDimensioningScheme != null)
                                {
                                    double currentRadius;
                                    if (!TryGetCircularPatternRadius(patternBase, out currentRadius))
                                        return false;
                                    patternCircularDimensioningScheme.SetCircularRadius(currentRadius, value);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternLinearCount:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternCircularDimensioningScheme patternCircularDimensioningScheme = patternDimensioningSchemeEntry as PatternCircularDimensioningScheme;
                                if (patternCircularDimensioningScheme != null)
                                {
                                    // The linear count is truncated by the int cast before being
                                    // passed to the circular scheme.
                                    patternCircularDimensioningScheme.SetLinearCount((int)value);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternLinearSpacingDimension:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternCircularDimensioningScheme patternCircularDimensioningScheme = patternDimensioningSchemeEntry as PatternCircularDimensioningScheme;
                                if (patternCircularDimensioningScheme != null)
                                {
                                    patternCircularDimensioningScheme.SetLinearSpacing(value);
                                    return true;
                                }
                            }
                        }
                        return false;

                    }
                case SelectionToolProxyAction.SetPatternLengthDimension:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternCurvedDimensioningScheme patternCurvedDimensioningScheme = patternDimensioningSchemeEntry as PatternCurvedDimensioningScheme;
                                if (patternCurvedDimensioningScheme != null)
                                {
                                    patternCurvedDimensioningScheme.SetLengthDimension(value);
                                    return true;
                                }
                            }
                        }
                        return false;
                    }
                case SelectionToolProxyAction.SetPatternPercent:
                    {
                        patternBase = PatternCommandHelper.GetPattern(CurrentContext.Selection);
                        if (patternBase == null)
                            return false;

                        foreach (PatternDimensioningScheme patternDimensioningSchemeEntry in this.patternDimensioningSchemeManager.PatternDimSchemes)
                        {
                            if (patternDimensioningSchemeEntry.SelectedPattern == patternBase)
                            {
                                PatternCurvedDimensioningScheme patternCurvedDimensioningScheme = patternDimensioningSchemeEntry as PatternCurvedDimensioningScheme;
                                if (patternCurvedDimensioningScheme != null)
                                {
                                    patternCurvedDimensioningScheme.SetPercent(value);
                                    return true;
                                }
                            }
                        }
                        return false;

                    }
                case SelectionToolProxyAction.SetMidSurfaceThickness:
                    // All selected midsurface bodies and faces are changed inside one modify
                    // command whose name comes from resources. A body takes the value as its body
                    // thickness, a face of a midsurface body takes it as a per-face thickness, and
                    // other selected items are skipped. The result of the modify command is
                    // returned.
                    return ModifyCommand.Execute(delegate()
                        {
                            foreach (IEvaluation evaluation in CurrentContext.Selection)
                            {
                                INominalMidsurfaceBody midsurfaceBody = evaluation as INominalMidsurfaceBody;
                                if (midsurfaceBody != null)
                                {
                                    midsurfaceBody.BodyThickness = value;
                                }
                                else
                                {
                                    INominalFace face = evaluation as INominalFace;
                                    if (face != null)
                                    {
                                        midsurfaceBody = face.Parent as INominalMidsurfaceBody;
                                        if (midsurfaceBody != null)
                                        {
                                            midsurfaceBody.SetFaceThickness(face, value);
                                        }
                                    }
                                }
                            }
                        }, Properties.Resources.EditMidSurfaceDrivingDimCommandName, false);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The action button is shown for every selection; EnableDimensionActionButton decides
        /// whether it can be pressed.
        /// </summary>
        public bool ShowDimensionActionButton 
        {  
            get 
            {
                return true;
            }  
        }

        /// <summary>
        /// Disabled for an empty selection. Otherwise enabled unless an existing driving-dimension
        /// group already matches the current context and this tool.
        /// </summary>
        public bool EnableDimensionActionButton
        {
            get
            {
                if (!CurrentContext.Selection.Any())
                    return false;

                return !NamedGroupHelper.HasExistingDrivingDimGroupMatch(
                    InteractionWindow.ActiveWindow,
                    CurrentContext,
                    this,
                    null,
                    null, null, null);
            }
        }

        /// <summary>
        /// Each item must be a midsurface body, whose body thickness is used, or a face of a
        /// midsurface body that has a stored face thickness; any other item fails the whole test.
        /// The first thickness sets the reference, and the others must equal it within length
        /// accuracy, so 2.0, 2.0 and 2.5 fail. An empty selection succeeds with a thickness of 0.
        /// </summary>
        private static bool TryGetCommonMidSurfaceThickness(ICollection<IEvaluation> selection, out double thickness)
        {
            bool valid = false;
            double result = 0.0;

            foreach (IEvaluation eval in selection)
            {
                INominalMidsurfaceBody body = eval as INominalMidsurfaceBody;
                if (body != null)
                {
                    thickness = body.BodyThickness;
                }
                else
                {
                    INominalFace face = eval as INominalFace;
                    if (face == null)
                        return TryGetHelper.Failed(out thickness);

                    body = face.Parent as INominalMidsurfaceBody;
                    if (body == null)
                        return TryGetHelper.Failed(out thickness);

                    if (!body.TryGetFaceThickness(face, out thickness))
                        return TryGetHelper.Failed(out thickness);
                }

                if (!valid)
                {
                    result = thickness;
                    valid = true;
                }
                else if (!Accuracy.EqualLengths(result, thickness))
                {
                    return TryGetHelper.Failed(out thickness);
                }
            }

            thickness = result;
            return true;
        }

        /// <summary>
        /// Each item must be a face that has an offset relationship. The value kept is the negated
        /// Offset, so a relationship offset of -1.5 is reported as 1.5. All values must agree with
        /// the first within length accuracy, and an empty selection succeeds with 0.
        /// </summary>
        private static bool TryGetCommonFaceOffset(ICollection<IEvaluation> selection, out double offset)
        {
            bool valid = false;
            double result = 0;
            foreach (IEvaluation eval in selection)
            {
                INominalFace face = eval as INominalFace;
                if (face == null)
                    return TryGetHelper.Failed(out offset);
                IOffsetRelationship relationship = OffsetRelationshipHelper.FindRelationship(face, null);
                if (relationship == null)
                    return TryGetHelper.Failed(out offset);
                if (!valid)
                {
                    result = -relationship.Offset;
                    valid = true;
                }
                else if (!Accuracy.EqualLengths(result, -relationship.Offset))
                    return TryGetHelper.Failed(out offset);
            }
            offset = result;
            return true;
        }

        /// <summary>
        /// Each item must be a face that Fillet3DHelper recognises as a fillet face, and every
        /// radius must equal the first within length accuracy. A non-face item or a face that is
        /// not a fillet fails the test, and an empty selection succeeds with 0.
        /// </summary>
        private static bool TryGetCommonFilletRadius(ICollection<IEvaluation> selection, out double radius)
        {
            bool valid = false;
            double result = 0.0;
            foreach (IEvaluation eval in selection)
            {
                INominalFace face = eval as INominalFace;
                if (face == null)
                    return TryGetHelper.Failed(out radius);
                FilletFace filletFace;
                if (!Fillet3DHelper.GetFilletFace(face, out filletFace))
                    return TryGetHelper.Failed(out radius);
                if (!valid)
                {
                    result = filletFace.Radius;
                    valid = true;
                }
                else
                {
                    if (!Accuracy.EqualLengths(result, filletFace.Radius))
                        return TryGetHelper.Failed(out radius);
                }
            }
            radius = result;
            return true;
        }
        #endregion
        /// <summary>
        /// Exposes the 2D handler installed in the constructor.
        /// </summary>
        public Selection2DHandler Handler
        {
            get { return handler2D; }
        }

        #region CleanupInitialSelection
        /// <summary>
        /// The override has an empty body, so the selection present when the tool starts is left as
        /// it is and the base method is not called.
        /// </summary>
        public override void CleanupInitialSelection()
        { }
        #endregion

        #region enable render objects
        /// <summary>
        /// With enable true, creates new offset baseline and coaxial face renderers; with false,
        /// disposes and nulls any that exist. Called from the IsEnabled setter, and from
        /// PersonalityChanged with the inverse of the sheet-metal flag. The mirror and composite
        /// renderers are handled in the setter instead.
        /// </summary>
        protected virtual void EnableRenderers(bool enable)
        {
            if (enable)
            {
                offsetBaselineRenderer = new OffsetBaselineRenderer(Window);
            }
            else
            {
                if (offsetBaselineRenderer != null)
                {
                    offsetBaselineRenderer.Dispose();
                    offsetBaselineRenderer = null;
                }
            }

            if (enable)
            {
                coaxialFaceRenderer = new CoaxialFaceRenderer(Window);
            }
            else
            {
                if (coaxialFaceRenderer != null)
                {
                    coaxialFaceRenderer.Dispose();
                    coaxialFaceRenderer = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// A mini toolbar is requested for every selected object; MiniToolbarInstance decides which
        /// toolbar it is.
        /// </summary>
        public override bool ShowObjectMiniToolbarOnSelection(IEvaluation eval)
        {
            return true;
        }

        /// <summary>
        /// Lets the drawing view, grid, dimension, leader and foreshorten helpers add their items
        /// first, then the base tool, then the reference image items. Each helper is handed the
        /// same menu arguments in this order.
        /// </summary>
        public override void MenuOpening(MenuEventArgs e)
        {
            DrawingViewHelper.TryAddSplitSectionMenuItem(Window, e, 0);
            DrawingViewHelper.TryAddSplitAlignedSectionMenuItem(Window, e, 0);
            DrawingViewHelper.TryAddFlipViewingDirectionMenuItem(Window, e);
            DrawingViewHelper.TryAddPublishSectionMenuItem(InteractionWindow.ActiveWindow, e, 0);
            CarGridHelper.TryAddShowCarGridMenuItem(Window, e);
            CarGridHelper.TryAddShowBendDimensionsItem(Window, e);
            CarGridHelper.TryAddToggleViewLockedItem(Window, e);
            CarGridHelper.TryAddToggleLeaderUnderlinedItem(Window, e);
            CarGridHelper.TryAddToggleViewShowLabelItem(Window, e);
            CarGridHelper.TryAddToggleViewShowArrowItem(Window, e);
            CarGridHelper.AddShowCarGridDescriptionMenuItem(Window, e);
            DimensionTool.AddDimensionMenuItems(Window, e);
            NoteLeaderTool.AddLeaderContextMenu(Window, e);
            NoteLeaderTool.AddDimensionExtensionLineJogContextMenu(Window, e);
            DimensionUIHelper.AddForeshortenDimensionMenuItem(Window, e);

            base.MenuOpening(e);
            RefImageInsertTool.AddRefImageMenuItems(Window, e);
        }

        /// <summary>
        /// Returns the root context's selection as drawing views only when every selected item is a
        /// drawing view. A single item of another type makes the result an empty collection. With
        /// no root context, the lazy list is returned without any items added.
        /// </summary>
        private ICollection<IDrawingView> GetDrawingViewsFromSelection()
        {
            LazyList<IDrawingView> result = new LazyList<IDrawingView>();
            IInteractionContext rootContext = Window.RootContext;
            if (rootContext != null)
            {
                foreach (IEvaluation eval in rootContext.Selection)
                {
                    IDrawingView current = eval as IDrawingView;
                    if (current == null)
                        return EmptyCollection<IDrawingView>.Default;
                    result.Add(current);
                }
            }
            return result.List;
        }

        /// <summary>
        /// Builds the hit ordering from up to three comparers. Mid-edge points come first when
        /// Shift is held under current behavior, edge points come before equally distant edges
        /// under legacy behavior, and the base comparer comes last. Two or more are wrapped in a
        /// combined comparer in that order, one is returned as it is, and none yields false with a
        /// null comparer.
        /// </summary>
        public override bool TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            List<IComparer<SelectionHit>> comparers = new List<IComparer<SelectionHit>>();
            if (LegacyBehavior.IsCurrent(1.234) && ModifierKeyHelper.IsPressed(Keys.Shift))
            {
                comparers.Add(MidEdgePointInFrontOfEdgeComparer.Instance);
            }
            if (LegacyBehavior.IsLegacy(1.142))
            {
                comparers.Add(EdgePointsInFrontOfTheirEdgesComparer.Instance);
            }
            IComparer<SelectionHit> first;
            if (base.TryGetComparer(out first))
                comparers.Add(first);
            if (comparers.Count > 1)
            {
                comparer = new CombinedSelectionComparer(comparers);
                return true;
            }
            if (comparers.Count == 1)
            {
                comparer = comparers.GetFirstMember<IComparer<SelectionHit>>();
                return true;
            }
            comparer = null;
            return false;
        }

        /// <summary>
        /// Draws the base tool first, then the offset, coaxial, mirror and composite renderers,
        /// then any multitouch-zoom hint, and the point-to-point drag last. Returns true in every
        /// case.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);

            if (offsetBaselineRenderer != null && Window.RootContext.EffectiveRenderingMode <= RenderingMode.Wireframe)
                offsetBaselineRenderer.Render(render, pixelSize, highLight);
            if (coaxialFaceRenderer != null)
                coaxialFaceRenderer.Render(render, pixelSize, highLight);

            if (mirrorRenderer != null)
                mirrorRenderer.Render(render, pixelSize, highLight);
            if (compositeRenderer != null)
                compositeRenderer.Render(render, pixelSize, highLight);

            // draw butterfly if multitouch zoom
            if (UserSettings.Default.ShowCursorHints && Window.ViewManipulation == ViewManipulation.MultiTouchZoom)
            {
                // During a multitouch zoom with cursor hints on, a preselected transform handle of
                // an unwrapped reference image shows its transform direction. Otherwise, while
                // dragging, a barcode label reposition handle draws its control frame, or an
                // unwrapped reference image whose position is not locked shows a translate
                // direction.
                IRefImage2DTransformHelper refImageHelper = Window.RootContext.Preselection as IRefImage2DTransformHelper;
                if (refImageHelper != null && refImageHelper.Parent.WrapData == null)
                    (render as GraphicsScene).ShowRefImage2DTransformDirection(refImageHelper.Parent, refImageHelper.Type);
                else if (handler.IsDragging)
                {
                    IEvaluation eval = Window.RootContext.Preselection;
                    IAnnotationSelectionHandle iash = eval as IAnnotationSelectionHandle;
                    IRefImage refImage = iash == null ? eval as IRefImage : null;

                    if (iash != null && iash.Type == AnnotationSelectionHandleType.BarcodeLabelReposition)
                    {
                        IBarcodeLabel barcodeLabel = iash.Parent as IBarcodeLabel;
                        if (barcodeLabel != null)
                        {
                            GraphicsScene scene = render as GraphicsScene;
                            BarcodeLabelDrawMethods.DrawSelectionControlFrame(barcodeLabel, scene, iash.AnchorPoint);
                        }
                    }
                    else if (refImage != null && (refImage.Lock & RefImageLock.Position) != RefImageLock.Position && refImage.WrapData == null)
                        (render as GraphicsScene).ShowRefImage2DTransformDirection(refImage, RefImage2DTransformType.Translate);
                }
            }

            if (dragPointToPoint != null)
                dragPointToPoint.Render(render, pixelSize, highLight);

            return true;
        }

        /// <summary>
        /// True only during a multitouch zoom, and then only when there is no pickbox plugin or its
        /// sticky selection method is Never.
        /// </summary>
        public override bool MultiTouchHoldToActivate
        {
            get 
            { 
                if (Window.ViewManipulation != ViewManipulation.MultiTouchZoom)
                    return false;

                PickboxPlugin pickboxPlugin = GetPlugin<PickboxPlugin>();
                return (pickboxPlugin == null || pickboxPlugin.StickySelectionMethod == PickboxSelectionMode.Never);
            }
        }
        
        public override bool SkipMouseFastMove
        {
            get
            {
                return true;
            }
        }

        #region Picking

        /// <summary>
        /// Compares two hits only by type and distance along the ray. An edge-point hit is ordered
        /// before an edge hit when both distances are equal within double accuracy, and every other
        /// pair compares as 0.
        /// </summary>
        private class EdgePointsInFrontOfTheirEdgesComparer : IComparer<SelectionHit>
        {
            private EdgePointsInFrontOfTheirEdgesComparer()
            { }

            public static EdgePointsInFrontOfTheirEdgesComparer Instance
            {
                get { return Singleton<EdgePointsInFrontOfTheirEdgesComparer>.Instance; }
            }

            public int Compare(SelectionHit a, SelectionHit b)
            {
                // bring edge points in front of their edges
                IEdgePoint edgePointA, edgePointB;
                INominalEdge edgeA, edgeB;

                // put edge points in front of equally ranked edges
                edgePointA = a.Target as IEdgePoint;
                edgeB = b.Target as INominalEdge;
                if (edgePointA != null && edgeB != null)
                    if (Accuracy.EqualDoubles(a.DistanceAlong, b.DistanceAlong))
                        return -1;

                edgePointB = b.Target as IEdgePoint;
                edgeA = a.Target as INominalEdge;
                if (edgePointB != null && edgeA != null)
                    if (Accuracy.EqualDoubles(a.DistanceAlong, b.DistanceAlong))
                        return 1;

                return 0;
            }
        }

        /// <summary>
        /// Orders a mid-point edge-point hit before any edge hit, whatever their distances, and
        /// returns 0 for all other pairs. TryGetComparer adds it only while Shift is held under
        /// current behavior.
        /// </summary>
        private class MidEdgePointInFrontOfEdgeComparer : IComparer<SelectionHit>
        {
            private MidEdgePointInFrontOfEdgeComparer()
            { }

            public static MidEdgePointInFrontOfEdgeComparer Instance
            {
                get { return Singleton<MidEdgePointInFrontOfEdgeComparer>.Instance; }
            }

            public int Compare(SelectionHit a, SelectionHit b)
            {
                IEdgePoint edgePointA, edgePointB;
                INominalEdge edgeA, edgeB;

                // put mid edge points in front of edges
                edgePointA = a.Target as IEdgePoint;
                edgeB = b.Target as INominalEdge;
                if (edgePointA != null && edgePointA.IsType<MidPoint>() && edgeB != null)
                    return -1;

                edgePointB = b.Target as IEdgePoint;
                edgeA = a.Target as INominalEdge;
                if (edgePointB != null && edgePointB.IsType<MidPoint>() && edgeA != null)
                    return 1;

                return 0;
            }
        }


        #endregion

        internal AmiSelectionToolHelper AmiSelectionToolHelper
        {
            get { return amiSelectionToolHelper; }
        }

        /// <summary>
        /// A sticky pickbox is shown in every case. Otherwise it is hidden while a handle is
        /// selected. With a section shown, it appears only when nothing is preselected; without
        /// one, it also appears over objects that AllowPickboxSelectionOnObject accepts.
        /// </summary>
        private bool ShowDelegate(bool isSticky)
        {
            if (isSticky)
                return true;

            if (SelectedHandle != null)
                return false;

            IEvaluation preselection = Window.RootContext.Preselection;
            if (Window.ShowSection)
                return preselection == null;

            return preselection == null || AllowPickboxSelectionOnObject(preselection);
        }

        /// <summary>
        /// Given to the expanded options group when that group is created.
        /// </summary>
        public bool IsDeveloperMode { get; set; }

        public SelectionToolMode ToolMode
        {
            get { return toolMode; }
        }

        /// <summary>
        /// Accepts faces, edges, edge points, bodies, meshes and mesh points, sheet-metal objects
        /// and junctions, pattern members, holes, features, and block vertices, volumes, faces and
        /// edges. Every other type returns false.
        /// </summary>
        private bool AllowPickboxSelectionOnObject(IEvaluation eval)
        {
            if (eval is INominalFace || eval is INominalEdge || eval is IEdgePoint || eval is INominalBody || eval is IMesh || eval is IMeshPoint)
                return true;

            if (eval is ISheetMetalObject || eval is ISheetMetalJunction)
                return true;

            if (eval is IPatternMember)
                return true;

            if (eval is INominalHole)
                return true;

            if (eval is IFeature)
                return true;

            if (eval is IBlockVertex || eval is IBlockVolume || eval is IBlockFace || eval is IBlockEdge)
                return true;

            return false;
        }

        /// <summary>
        /// Returns no panel under a viewer license. Otherwise the panel is first initialised from
        /// the window's section mode when new section modes are on, or from Sketch mode when they
        /// are off, together with the tool mode.
        /// </summary>
        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            if (License.Instance.IsViewer)
                return null;

            SelectionToolOptionsPanel selectionOptionsPanel = new SelectionToolOptionsPanel(panel, handler);
            if (LegacyHelper.NewSectionModes)
                selectionOptionsPanel.UpdateFromSectionMode(Window.SectionMode, toolMode);
            else
                selectionOptionsPanel.UpdateFromSectionMode(SectionMode.Sketch, toolMode);
            return selectionOptionsPanel;
        }

        private SelectionToolOptionsPanel ThisOptionsPanel
        {
            get { return optionsPanel as SelectionToolOptionsPanel; }
        }

        public override string OptionsPanelName
        {
            get { return Properties.Resources.SelectionOptionsTitle; }
        }

        /// <summary>
        /// The setter returns early on an unchanged value, so each subscription below is added or
        /// removed once per transition. It clears the window's root UI object before changing the
        /// base state. For true, it hooks the selection, session, preselection, mouse, section and
        /// key events, pushes the post filter, builds renderers, drivers and helpers, and syncs the
        /// options panel with the section mode. For false, it undoes the same steps.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == IsEnabled)
                    return;

                IInteractionWindow window = Window;
                window.ClearRootUIObject();
                base.IsEnabled = value;

                if (value)
                {
                    window.SelectionChanged += SelectionChanged;
                    // An existing mirror or composite renderer is kept on enable rather than
                    // replaced.
                    if (mirrorRenderer == null)
                    {
                        mirrorRenderer = new MirrorFaceRenderer(window);
                    }
                    if (compositeRenderer == null)
                    {
                        compositeRenderer = new CompositeRelationshipRenderer(window);
                    }
                }
                else
                {
                    window.SelectionChanged -= SelectionChanged;
                    mirrorRenderer = null;
                    compositeRenderer = null;
                }
                if (value)
                {
                    window.SelectionChanging += SelectionChanging;
                }
                else
                {
                    window.SelectionChanging -= SelectionChanging;
                }

                if (value)
                    window.Session.Updated += SessionUpdated;
                else
                    window.Session.Updated -= SessionUpdated;

                // enable preselection hitlist changed changed
                if (value)
                {
                    window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                }
                else
                {
                    window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
                }

                if (value)
                {
                    window.MouseDoubleClick += window_MouseDoubleClick;
                }
                else
                {
                    window.MouseDoubleClick -= window_MouseDoubleClick;
                }

                // The drawing view driver is only torn down here; MiniToolbarInstance creates it
                // when it builds the drawing view toolbar.
                if (!value && drawingViewDriver != null)
                {
                    drawingViewDriver.Dispose();
                    drawingViewDriver = null;
                }

                if (value)
                {
                    // The new filter wraps whatever post filter is current at enable time and is
                    // pushed on top of it, and disable pops that same instance.
                    filter = new CombinedFilter(this, window.CurrentSelectionPostFilter);
                    window.PushSelectionPostFilter(filter, true);
                }
                else if (filter != null)
                {
                    window.PopSelectionPostFilter(filter, true);
                    filter = null;
                }

                // Runs on both transitions, creating the offset and coaxial renderers on enable
                // and disposing them on disable.
                EnableRenderers(value);

                if (value)
                {
                    thinDriver = new ThinMiniToolbarDriver(window.Id);
                }
                else
                {
                    thinDriver.Dispose();
                    thinDriver = null;
                }

                if (value)
                {
                    // The scheme manager is attached to the window's root UI object, which was
                    // cleared at the start of this setter.
                    patternDimensioningSchemeManager.Enable(window.RootUIObject);
                }
                else
                {
                    patternDimensioningSchemeManager.Disable();
                }

                if (value)
                {
                    window.SectionModeChanged += Window_SectionModeChanged;
                }
                else
                {
                    window.SectionModeChanged -= Window_SectionModeChanged;
                }

                if (value)
                {
                    window.ShowSectionChanged += Window_ShowSectionChanged;
                }
                else
                {
                    window.ShowSectionChanged -= Window_ShowSectionChanged;
                }

                if (value)
                    Window.KeyDown += OnKeyDown;
                else
                    Window.KeyDown -= OnKeyDown;

                if (value)
                    Window.KeyUp += OnKeyUp;
                else
                    Window.KeyUp-= OnKeyUp;

                // Calling the section-mode handler with the current mode as both the old and new
                // value brings the options panel and HUD in line on enable. It has to follow the
                // base.IsEnabled assignment, because the handler returns at once while the tool is
                // disabled.
                if (value)
                    Window_SectionModeChanged(window, new ValueChangedEventArgs<SectionMode>(window.SectionMode, window.SectionMode));

                // The same helper runs on enable and on disable and receives the field by
                // reference, so it can set or clear smtPersonality.
                if (!LegacyHelper.SheetMetalTabRework)
                    SmtToolHelper.EnablePersonality(window, this, ref smtPersonality, value);

                // Melmedex Meshing
                if (IncubatorOptions.MelmedexMeshingIntegration && (!value || AmiToolRibbonHelper.AmiMeshingTabActive()))
                {
                    // The outer condition lets a disable through whenever the option is on, so a
                    // helper created earlier is disposed even after the meshing tab has closed; an
                    // enable needs the tab to be active. On enable, the helper reads control sizes
                    // for the current context and its two value-changed handlers are subscribed.
                    if (value)
                    {
                        amiSelectionToolHelper = new AmiSelectionToolHelper(Window.RootUIObject, handler2D, CurrentContext);
                        amiSelectionToolHelper.GetControlSizeDimensions(CurrentContext);
                        amiSelectionToolHelper.DimSchemeSize.ValueChanged += amiSelectionToolHelper.dimSchemeSize_ValueChanged;
                        amiSelectionToolHelper.DimSchemeMapMesh.ValueChanged += amiSelectionToolHelper.dimSchemeMapMesh_ValueChanged;
                    }
                    else
                    {
                        if (amiSelectionToolHelper != null)
                        {
                            // The helper is disposed on disable, which unhooks its value-changed
                            // handlers, and the field is cleared.
                            amiSelectionToolHelper.Dispose();
                            amiSelectionToolHelper = null;
                        }
                    }
                }

                // The gesture hint handlers follow the tool's enabled state.
                InitializeGestureHints(value);

                // While special results are active, the window is told whether the selection tool
                // is active.
                if (GraphicsSceneContext.SpecialResultsActive)
                    Window.SrSelectionToolActive = value;
            }
        }

        /// <summary>
        /// Legacy Pull2D mode supports section mode alone; every other mode supports 3D, sketch and
        /// section.
        /// </summary>
        public override SectionMode SupportedModes
        {
            get
            {
                if (isPull2D == 1)
                    return SectionMode.Section;
                return SectionMode.ThreeD | SectionMode.Sketch | SectionMode.Section;
            }
        }

        /// <summary>
        /// Lightweight faces are supported exactly while the tool is enabled.
        /// </summary>
        public override bool SupportsLightweightFaces
        {
            get { return IsEnabled; }
        }

        /// <summary>
        /// Refreshes the pattern schemes with no proxy and the action None. Any exception from that
        /// refresh is caught and dropped, so the section and meshing updates that follow still run.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                patternDimensioningSchemeManager.Update(CurrentContext, Window.ActiveView, false, null, SelectionToolProxyAction.None);
            }
            catch (Exception)
            {
            }

            if (LegacyHelper.NewSectionModes)
                ToolHelper.SetDrawingSectionOntoCrossSection(Window);

            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive() && amiSelectionToolHelper != null)
            {
                amiSelectionToolHelper.GetControlSizeDimensions(CurrentContext);
            }
        }

        /// <summary>
        /// Upselects hits to components only for a non-empty hit list, in SelectComponents mode and
        /// outside dynamic plane mode; in every other case the hit list is left untouched.
        /// </summary>
        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
                return;
            if (toolMode != SelectionToolMode.SelectComponents)
                return;
            if (DynamicPlaneMode)
                return;
            ToolHelper.UpselectToComponents(e);
        }

        /// <summary>
        /// On a left double-click under the special results license, opens the boundary condition
        /// tool on the first selected boundary condition that has a value, set to exit when done.
        /// Nothing happens when there is none.
        /// </summary>
        private void window_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (License.Instance.SpecialResults && e.Button == MouseButtons.Left)
            {
                INominalBoundaryCondition bcToEdit = Walk.Filter<INominalBoundaryCondition>(CurrentContext.Selection).FirstOrDefault(b => !b.IsNoValueBC);
                if (bcToEdit != null)
                {
                    SpecialResultsBCToolOptions options = new SpecialResultsBCToolOptions() 
                    { 
                        EditBc = bcToEdit, 
                        BcType = bcToEdit.Type,
                        ExitWhenDone = true
                    };
                    SetToolCommand.Execute(Window, new SpecialResultsBCTool(Window, MainForm.Instance, options));
                }
            }
        }

        /// <summary>
        /// Under either of two license flags, a selection change while a base datum is preselected
        /// switches to the transform tool in Objects mode. The event arguments are not changed
        /// here.
        /// </summary>
        private void SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            if (License.Instance.SpecialResults || License.Instance.IsDisco)
            {
                IDatum datum = CurrentContext.Preselection as IDatum;
                if (datum != null && datum.Type == DatumType.Base)
                {
                    SetToolCommand.Execute(Window, new TransformTool(Window, TransformToolMode.Objects, true));
                }
            }
        }

        /// <summary>
        /// For a left press in 3D section mode, which is when sketchMode is true, or in other modes
        /// with no Ctrl, Shift or Alt held, all three drag handlers are built. The first applicable
        /// one becomes the selected handle, in the order surface, point-to-point, block vertex, and
        /// the base is not called. Any other press, or a press where no handler applies, goes to
        /// the base handling. Handlers that were built but not chosen stay in their fields until
        /// mouse up.
        /// </summary>
        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            bool sketchMode = Window.SectionMode == SectionMode.ThreeD;

            if (eventArgs.Button == MouseButtons.Left)
            {
                if (sketchMode || !ModifierKeyHelper.IsPressed(Keys.Control) && !ModifierKeyHelper.IsPressed(Keys.Shift) && !ModifierKeyHelper.IsPressed(Keys.Alt))
                {
                    // All three handlers are built before any is chosen, so a point-to-point
                    // handler can exist alongside a chosen surface drag and still affect IsValid,
                    // the cursor and Render.
                    dragOnSurface = DragOnSurfaceHandler.TryCreate(CurrentContext.Selection, CurrentContext.Preselection, cursorRay.Ray, Window);
                    dragPointToPoint = DragPointToPointHandler.TryCreate(CurrentContext.Selection, CurrentContext.SecondarySelection, CurrentContext.Preselection, Window);
                    dragBlockVertex = DragBlockVertexHandler.TryCreate(CurrentContext.Selection, CurrentContext.Preselection, cursorRay.Ray, Window);

                    if (dragOnSurface != null)
                    {
                        SelectedHandle = dragOnSurface;
                        return;
                    }

                    // Point-to-point drag is skipped only in 3D mode when the preselection's
                    // sketch curve has an IDCMSketchCurveContainer parent and every selected
                    // item's curve does too. In every other case it is chosen.
                    if (dragPointToPoint != null
                        && (!sketchMode || !(CurrentContext.Preselection?.GetParentOrSelf<ISketchCurve>()?.Parent is IDCMSketchCurveContainer)
                            || !CurrentContext.Selection.All(p => (p?.GetParentOrSelf<ISketchCurve>()?.Parent) is IDCMSketchCurveContainer)))
                    {
                        // The surface drag handle above is selected without being enabled here,
                        // while the point-to-point and block vertex handles are enabled.
                        SelectedHandle = dragPointToPoint;
                        SelectedHandle.IsEnabled = true;
                        return;
                    }

                    if (dragBlockVertex != null)
                    {
                        SelectedHandle = dragBlockVertex;
                        SelectedHandle.IsEnabled = true;
                        return;
                    }
                }
            }

            base.OnMouseDown(eventArgs, cursorRay);
        }

        /// <summary>
        /// Base move handling is suppressed while any drag handler exists.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (dragOnSurface == null && dragPointToPoint == null && dragBlockVertex == null)
            {
                base.OnMouseMove(eventArgs, cursorRay);
            }
        }

        /// <summary>
        /// The base runs first. Then a drag handle owned by this tool is disabled and deselected,
        /// and all three handler fields are cleared, including handlers that were built on mouse
        /// down but never chosen. A handle selected by other means is left alone.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseUp(eventArgs, cursorRay);

            if (SelectedHandle != null)
            {
                if (SelectedHandle == dragOnSurface || SelectedHandle == dragPointToPoint || SelectedHandle == dragBlockVertex)
                {
                    SelectedHandle.IsEnabled = false;
                    SelectedHandle = null;
                }
            }
            dragOnSurface = null;
            dragPointToPoint = null;
            dragBlockVertex = null;
        }

        /// <summary>
        /// Deselects a drag handle owned by this tool without disabling it. Returns true when any
        /// drag handler was pending, even if the base popped nothing, and otherwise returns the
        /// base result.
        /// </summary>
        public override bool CancelInteraction()
        {
            bool popped = base.CancelInteraction();

            if (SelectedHandle == dragOnSurface || SelectedHandle == dragPointToPoint || SelectedHandle == dragBlockVertex)
                SelectedHandle = null;

            if (dragOnSurface != null || dragPointToPoint != null || dragBlockVertex != null)
            {
                dragOnSurface = null;
                dragPointToPoint = null;
                dragBlockVertex = null;
                return true;
            }
            return popped;
        }

        /// <summary>
        /// Point-to-point, Ctrl move/copy, surface drag and mirror selections are allowed in every
        /// case. Pull is allowed during a point-to-point drag or while any handle is selected, and
        /// otherwise follows the 2D handler's preselection-while-dragging state. Every other type
        /// defers to the base.
        /// </summary>
        public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            if (customSelectionType == CustomSelectionType.Pull && dragPointToPoint != null)
                return true;

            if (customSelectionType == CustomSelectionType.DragPointToPoint)
                return true;

            if (customSelectionType == CustomSelectionType.CtrlMoveCopy)
                return true;

            if (customSelectionType == CustomSelectionType.DragOnSurface)
                return true;

            switch(customSelectionType)
            {
                case CustomSelectionType.Mirror:
                    return true;
                case CustomSelectionType.Pull:
                    if (SelectedHandle != null)
                        return true;

                    return handler2D.PreselectionWhileDragging;
            }

            return base.IsSelectionAllowed(customSelectionType);
        }

        /// <summary>
        /// Ignored while the tool is disabled. With new section modes on, the options panel, if
        /// there is one, and the HUD panel are updated for the new mode; with them off, nothing
        /// changes.
        /// </summary>
        private void Window_SectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
        {
            if (!IsEnabled)
                return;

            SelectionToolOptionsPanel optionsPanel = ThisOptionsPanel;
            if (LegacyHelper.NewSectionModes && optionsPanel != null)
                optionsPanel.UpdateFromSectionMode(e.NewValue, ToolMode);

            if (LegacyHelper.NewSectionModes)
                UpdateHudPanel(e.NewValue, this.toolMode);
        }

        /// <summary>
        /// Does the same work as the section-mode handler, but reads the window's current section
        /// mode because this event carries no value.
        /// </summary>
        private void Window_ShowSectionChanged(object sender, EventArgs e)
        {
            if (!IsEnabled)
                return;

            SelectionToolOptionsPanel optionsPanel = ThisOptionsPanel;
            if (LegacyHelper.NewSectionModes && optionsPanel != null)
                optionsPanel.UpdateFromSectionMode(Window.SectionMode, ToolMode);

            if (LegacyHelper.NewSectionModes)
                UpdateHudPanel(Window.SectionMode, toolMode);
        }

        /// <summary>
        /// Refreshes the pattern schemes with no proxy after each session update, while the tool is
        /// enabled and has a window. Unlike SelectionChanged, it does not catch an exception from
        /// the refresh.
        /// </summary>
        private void SessionUpdated(object sender, EventArgs eventArgs)
        {
            if (!IsEnabled || Window == null)
                return;
            patternDimensioningSchemeManager.Update(CurrentContext, Window.ActiveView, false, null, SelectionToolProxyAction.None);
        }

        #region IMiniToolbar Members

        /// <summary>
        /// Returns the first toolbar that applies, in priority order. The order is the meshing
        /// helper's toolbar, the sheet-metal toolbar, a thin-face toolbar in a design window for
        /// thin faces that are not sheet metal, a note toolbar, a single-selection annotation
        /// handle toolbar, and a drawing view toolbar. It returns null while dragging once the note
        /// check has passed, and when nothing applies.
        /// </summary>
        public virtual MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive() && amiSelectionToolHelper != null)
                {
                    MiniToolbarBase miniToolBar = amiSelectionToolHelper.HandleMiniToolbar(handler2D, CurrentContext);
                    if (miniToolBar != null)
                        return miniToolBar;
                }

                if (LegacyHelper.SheetMetalTabRework || (smtPersonality != null && smtPersonality.IsSheetMetal))
                {
                    MiniToolbarBase toolbar = SmtToolHelper.HandleMiniToolbar(CurrentContext);
                    if (toolbar != null)
                        return toolbar;
                }

                if (this.Window is DesignWindow
                    && ThinHelper.IsThinFaceSelected(CurrentContext)
                    && !SheetMetalHelper.IsFoldedSheetMetal(CurrentContext.Selection)
                    && !SheetMetalHelper.IsUnfoldedSheetMetal(CurrentContext.Selection))
                {
                    ThinFaceMiniToolbar toolbar = new ThinFaceMiniToolbar();
                    if (GraphicsSceneContext.SpecialResultsActive)
                    {
                        DynamicItemContainer sr = new DynamicItemContainer();
                        sr.Orientation = DevComponents.DotNetBar.eOrientation.Horizontal;
                        // Boundary condition buttons are built for the last selected item, and the
                        // row is added and the layout recalculated only when the helper reports
                        // success.
                        if (SrMiniToolbarHelper.AddSrBoundaryConditionsButtons(sr, CurrentContext.Selection.Last(), true, out _))
                        {
                            toolbar.ItemPanel.Items.Add(sr);
                            toolbar.ItemPanel.RecalcLayout();
                            toolbar.RecalcSize();
                        }
                    }
                    return toolbar;
                }

                // note bounding box
                bool show = CurrentContext.Selection.Count > 0;
                // The note toolbar needs a non-empty selection made up only of notes and block
                // instances. It receives only the notes, so block instances are not in its array.
                foreach (IEvaluation eval in CurrentContext.Selection)
                {
                    if (!(eval is INote || eval is IBlockInstance))
                    {
                        show = false; break;
                    }
                }
                if (show)
                    return new NoteMiniToolbar(CurrentContext.Selection.OfType<INote>().ToArray());
                // Dragging suppresses every toolbar tried after this point.
                if (handler.IsDragging)
                    return null;

                // Handle toolbars apply only to a single selected item, which is tested as a
                // reference line, weld, tolerance value and then datum feature handle.
                if (CurrentContext.Selection.Count == 1)
                {
                    foreach (IEvaluation eval in CurrentContext.Selection)
                    {
                        // welding symbol
                        IReferenceLineHandle referenceLineHandle = eval as IReferenceLineHandle;
                        if (referenceLineHandle != null)
                            return new WeldingSymbolReferenceLineMiniToolbar(referenceLineHandle);
                        IWeldHandle weldSymbolHandle = eval as IWeldHandle;
                        if (weldSymbolHandle != null)
                            return new WeldSymbolMiniToolbar(weldSymbolHandle);
                        IToleranceValueHandle toleranceValueHandle = eval as IToleranceValueHandle;
                        if (toleranceValueHandle != null)
                            return new FeatureControlFrameToleranceValueMiniToolbar(toleranceValueHandle);
                        IDatumFeatureWithModifierHandle datumFeatureHandle = eval as IDatumFeatureWithModifierHandle;
                        if (datumFeatureHandle != null)
                            return new FeatureControlFrameDatumReferenceMiniToolbar(datumFeatureHandle);
                    }
                }

                // drawing view
                ICollection<IDrawingView> views = GetDrawingViewsFromSelection();
                if (views.Count > 0)
                {
                    // Any previous driver is disposed before a new one is made. The toolbar's
                    // Disposed handler disposes whichever driver the field holds when it runs.
                    if (drawingViewDriver != null)
                    {
                        drawingViewDriver.Dispose();
                        drawingViewDriver = null;
                    }
                    IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(Window);
                    // With no sheet, no toolbar is returned, and any earlier driver has already
                    // been disposed above.
                    if (sheet == null)
                        return null;
                    drawingViewDriver = new DrawingViewSelectDriver(Window, sheet, null, views);
                    DrawingViewMiniToolbar miniToolbar = new DrawingViewMiniToolbar(drawingViewDriver);
                    drawingViewDriver.DrivenMiniToolbar = miniToolbar;
                    miniToolbar.Disposed += delegate
                    {
                        if (drawingViewDriver != null)
                        {
                            drawingViewDriver.Dispose();
                            drawingViewDriver = null;
                        }
                    };
                    return miniToolbar;
                }

                return null;
            }
        }

        public virtual bool DisplayedOnSelection(object selectedObject)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Rejects, in order, targets refused by the window filter under legacy behavior, targets
        /// the active point-to-point drag refuses, null, note handle boxes, and terminal leader
        /// points that are neither parent points nor external. A parent terminal point is accepted
        /// at once, before the later test. The blocking-selection test applies only with the
        /// meshing integration on, its tab active and the test environment variable set to 1.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            if (LegacyBehavior.IsLegacy(1.178) && !FilterSettings.IsObjectAllowedByFilter(Window.FilterSettings, target, Window.VisualOverrides))
                return false;

            if (dragPointToPoint != null && !dragPointToPoint.IsValid(target))
                return false;

            if (target == null)
                return false;

            if (target is INoteHandleBox)
                return false;

            // can't select TLP internal points
            ITerminalLeaderPoint terminal = target as ITerminalLeaderPoint;
            if (terminal != null)
            {
                if (terminal is IParentTerminalLeaderPoint)
                    return true;
                if (!LeaderHelper.IsExternalTerminalPoint(terminal))
                    return false;
            }

            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive()
                && Environment.GetEnvironmentVariable("SCIM_TEST_BLOCKINGFILTER") == "1")
            {
                if (!OblaLio.Commands.BlockingHelper.IsValidSelection(target))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Any key press while Ctrl is held records that Ctrl is pressed and refreshes the handle
        /// cursor when the point-to-point handler's move-cursor test passes.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (ModifierKeyHelper.IsPressed(Keys.Control))
            {
                ctrlKeyPressed = true;
                if (DragPointToPointHandler.ShowMoveCursor(Window))
                    Window.SetHandleCursor();
            }
        }

        /// <summary>
        /// Clears the flag only when the Ctrl key itself is released after a recorded press, and
        /// refreshes the cursor under the same condition as OnKeyDown.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey && ctrlKeyPressed)
            {
                ctrlKeyPressed = false;
                if (DragPointToPointHandler.ShowMoveCursor(Window))
                    Window.SetHandleCursor();
            }
        }

        /// <summary>
        /// Set and cleared only by the two key handlers above.
        /// </summary>
        private bool ctrlKeyPressed = false;

        /// <summary>
        /// Checked in priority order. A no-entry cursor is shown when the 2D handler reports all
        /// views locked. The detach cursor is shown during a detaching point-to-point drag, or when
        /// Alt is held and the point-to-point move-cursor test passes. The move cursor is shown
        /// during a point-to-point or surface drag, or when any drag handler or the 2D handler asks
        /// for it. Otherwise the base cursor is used.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                if (handler2D != null && handler2D.AllViewsLocked)
                    return Cursors.No;

                if (dragPointToPoint != null && dragPointToPoint.DetachCurve
                    || ModifierKeyHelper.IsPressed(Keys.Alt) && DragPointToPointHandler.ShowMoveCursor(Window))
                    return PublicCursors.SelectToolDragDetachCursor.Cursor;

                if (dragPointToPoint != null || dragOnSurface != null)
                    return PublicCursors.SelectToolMoveSelectCursor.Cursor;

                if (DragPointToPointHandler.ShowMoveCursor(Window) ||
                    DragOnSurfaceHandler.ShowMoveCursor(Window) ||
                    DragBlockVertexHandler.ShowMoveCursor(Window))
                {
                    return PublicCursors.SelectToolMoveSelectCursor.Cursor;
                }

                if (handler2D.ShowMoveCursor)
                    return PublicCursors.SelectToolMoveSelectCursor.Cursor;

                return base.Cursor;
            }
        }

        #region IHasToolHints Members

        /// <summary>
        /// Returns null without a window, and SelectComponents mode has a fixed hint. Note and
        /// table hints for the preselected target come next. Otherwise a base hint chosen by
        /// section mode is overridden by Shift with a selection, then Ctrl, then Alt, so Alt wins
        /// when several are held. Sketch mode with Alt, and preselected edges, faces and sketch
        /// curves, return their own hints instead.
        /// </summary>
        public virtual string Hint
        {
            get
            {
                if (Window == null)
                    return null;

                if (toolMode == SelectionToolMode.SelectComponents)
                    return Properties.HintResources.SelectComponents;

                string hint = NotesEditTool.GetNoteHint(Window.PreselectionHit.Target, Window);
                if (hint != null)
                    return hint;

                hint = TableEditTool.GetTableHint(Window.PreselectionHit.Target, Window);
                if (hint != null)
                    return hint;

                string basicHint = Properties.HintResources.SelectBasic;

                // The emptiness check comes after the note and table hints, so those still appear
                // when there is no geometry.
                if (IsGeometryEmpty())
                    return null;

                if (Window.SectionMode == SectionMode.Section)
                    basicHint = Properties.HintResources.SelectSection;

                if (Window.SectionMode == SectionMode.Sketch)
                    basicHint = Properties.HintResources.SelectSketch;

                if (ModifierKeyHelper.IsPressed(Keys.Shift) && this.Window.Selected.Count > 0)
                {
                    basicHint = Properties.HintResources.SelectShiftWithSelected;
                }

                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    basicHint = Properties.HintResources.SelectCtrl;

                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                    basicHint = Properties.HintResources.SelectAlt;

                // Sketch mode with Alt returns before the preselection checks, so it also
                // overrides the edge, face and curve hints.
                if (Window.SectionMode == SectionMode.Sketch && ModifierKeyHelper.IsPressed(Keys.Alt))
                    return Properties.HintResources.SelectSketchAlt;

                // Edges are tested before faces and sketch curves, and Ctrl switches each one to
                // its add variant.
                if (Window.PreselectionHit.Target is INominalEdge)
                {
                    if (ModifierKeyHelper.IsPressed(Keys.Control))
                        return Properties.HintResources.SelectAddPreselectedEdge;
                    return Properties.HintResources.SelectPreselectedEdge;
                }

                if (Window.PreselectionHit.Target is INominalFace)
                {
                    if (ModifierKeyHelper.IsPressed(Keys.Control))
                        return Properties.HintResources.SelectAddPreselectedFace;
                    return Properties.HintResources.SelectPreselectedFace;
                }
                if (Window.PreselectionHit.Target is ISketchCurve)
                {
                    if (ModifierKeyHelper.IsPressed(Keys.Control))
                        return Properties.HintResources.SelectAddPreselectedSketchCurve;
                    return Properties.HintResources.SelectPreselectedSketchCurve;
                }

                return basicHint;
            }
        }

        /// <summary>
        /// Returns true if the Geometry windows has no visible bodies and no visible sketch curves.
        /// </summary>
        /// <returns></returns>
        private static bool IsGeometryEmpty()
        {
            bool result = true;
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            // With no active window or view, the design counts as empty.
            if (window == null || window.ActiveView == null)
                return result;

            IDesignContext designContext = window.GetActiveContext<IDesignContext>();

            // Without a design context or root part, only the sketch test decides.
            if (designContext == null || designContext.RootPart == null)
                return IsSketchEmpty();

            // The root part must have no components, no bodies and no datum lines, and the sketch
            // test must also report empty.
            result = designContext.RootPart.Components.Count <= 0
                     && designContext.RootPart.Bodies.Count <= 0
                     && designContext.RootPart.GetChildren<IDatumLine>().Count <= 0
                     && IsSketchEmpty();

            return result;
        }

        /// <summary>
        /// Returns true if there are no visible sketch curves in the window.
        /// </summary>
        /// <returns></returns>
        private static bool IsSketchEmpty()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            // A missing, view-less or incomplete window counts as having no sketch curves.
            if (window == null || window.ActiveView == null || !window.IsComplete)
                return true;

            IDrawingSheetContext dwgSheetCtx = window.GetActiveContext<IDrawingSheetContext>();

            // On a drawing sheet, curves in the paper space sketch make the window non-empty
            // before the part is examined.
            if (dwgSheetCtx != null)
            {
                ISketch sketch = dwgSheetCtx.Sheet.PaperSpaceSketch;
                if (sketch != null && sketch.HasAnySketchCurves)
                    return false;
            }

            IDesignContext designContext = window.GetActiveContext<IDesignContext>();
            if (designContext == null || designContext.RootPart == null)
                return true;

            // Part sketch-curve containers and sketches anywhere under the root part are walked,
            // and the first one with any curves ends the search with false.
            foreach (IPartSketchCurveContainer ps in designContext.RootPart.WalkChildren<IPartSketchCurveContainer>())
            {
                if (ps.HasAnySketchCurves)
                    return false;
            }

            foreach (ISketch sketch in designContext.RootPart.WalkChildren<ISketch>())
            {
                if (sketch.HasAnySketchCurves)
                    return false;
            }

            // A datum counts as soon as it has any sketch child, whether or not that sketch has
            // curves.
            foreach (IDatum datum in designContext.RootPart.WalkChildren<IDatum>())
            {
                foreach (ISketch s in datum.GetChildren<ISketch>())
                    return false;
            }

            return true;
        }


        #endregion
    }
}
