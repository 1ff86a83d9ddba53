/*
 * Drives an interactive tool that places tabs along edges of sheet-metal parts, either over whole
 * selected edges or over a span picked as two points on one edge. The nested OptionsGroup builds
 * the option controls, and InitializeToolOptions loads them from static values when the tool opens
 * and saves them back when it closes, so settings carry over between uses. Mouse and click
 * handlers fill point1, point2 and draggingPoint, and each change re-runs UpdatePreview, which
 * fills previewTrimmedCurves for Render to draw. The Complete command turns the current selection
 * and options into a CreateSheetMetalTabCommand, and HandlerUndoState lets the preview curves be
 * undone with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using ICommand = OblaLio.Commands.ICommand;

namespace OblaLio.UserInterface
{
    partial class SmtTabHandler : AbstractSmtBaseHandler, IUndoableState<SmtTabHandler.HandlerUndoState>, IMouseHandler
    {
        /// <summary>
        /// Snapshot of the handler's UI state for undo; it holds only the preview curves, not the
        /// picked points or the mode.
        /// </summary>
        public class HandlerUndoState : IUIState
        {
            ICollection<ITrimmedCurve> previewTrimmedCurves;
            internal ICollection<ITrimmedCurve> PreviewTrimmedCurves
            {
                get { return previewTrimmedCurves; }
                // Builds a new list and passes each curve through TrimmedCurve.Create with the
                // identity matrix, so the snapshot holds its own list rather than the handler's.
                set
                {
                    previewTrimmedCurves = new List<ITrimmedCurve>(value.Count);
                    foreach (ITrimmedCurve tcurve in value)
                        previewTrimmedCurves.Add(OblaLio.Geometry.TrimmedCurve.Create(tcurve, OblaLio.Geometry.Matrix.Identity));
                }
            }

            /// <summary>
            /// A fixed name, the same for every snapshot of this handler.
            /// </summary>
            public string Name { get { return "SmtTabHandler"; } }
        }

        sealed partial class OptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// Position indices handed to each input's factory call along with the handler;
            /// tabClearanceIndex1 and tabClearanceIndex2 feed the tabClearance and
            /// tabDepthClearance parameters.
            /// </summary>
            const int tabLengthIndex = 0;
            const int tabSpacingIndex = 1;
            const int tabClearanceIndex1 = 2;
            const int tabClearanceIndex2 = 3;
            const int tabHeightIndex = 4;
            const int roundIndex = 5;
            const int chamferIndex = 6;
            const int overlapIndex = 7;

            readonly IInputOptionWithCheck chamferInput;
            readonly ICheckBoxOption flipCheckBoxItem;
            readonly IEnumComboOption<SheetMetalTabOverlap> overlapInput;
            readonly IInputOptionWithCheck roundInput;
            readonly INumericInputOption tabClearanceInput1;
            readonly INumericInputOption tabClearanceInput2;
            readonly INumericInputOption tabHeightInput;
            readonly INumericInputOption tabLengthInput;
            readonly INumericInputOption tabSpacingInput;

            public readonly IDynamicToolOptionsPanel Parent;

            /// <summary>
            /// Controls are created and added to SubItems in index order, with the reverse check
            /// box last; the round and chamfer inputs carry their own check box, bound to the
            /// SmtTabCreateRound and SmtTabCreateChamfer commands.
            /// </summary>
            public OptionsGroup(IDynamicToolOptionsPanel panel, SmtTabHandler handler)
                : base(panel)
            {
                Parent = panel;
                tabLengthInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtTabLengthLabel, handler, tabLengthIndex);
                tabSpacingInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtTabSpacingLabel, handler, tabSpacingIndex);
                tabClearanceInput1 = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtTabClearanceLabel1, handler, tabClearanceIndex1);
                tabClearanceInput2 = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtTabClearanceLabel2, handler, tabClearanceIndex2);
                tabHeightInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtTabHeightLabel, handler, tabHeightIndex);
                roundInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Length, handler, roundIndex, "SmtTabCreateRound");
                chamferInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Length, handler, chamferIndex, "SmtTabCreateChamfer");
                overlapInput = CreateEnumComboInput<SheetMetalTabOverlap>(SubItems, () => Resources.SmtTabOverlapLabel, new OverlapTypeConverter(), handler, overlapIndex);
                flipCheckBoxItem = CreateCheckBox("SmtTabReverse");
                SubItems.Add(flipCheckBoxItem);
            }

            /// <summary>
            /// The overlap combo's texts.
            /// </summary>
            public class OverlapTypeConverter : MappedEnumConverter
            {
                /// <summary>
                /// Maps three overlap values to display texts; SheetMetalTabOverlap.Overlap, the
                /// static default, gets no mapping here.
                /// </summary>
                public OverlapTypeConverter()
                {
                    AddMapping(SheetMetalTabOverlap.Full, Resources.SmtTabOverlapFull);
                    AddMapping(SheetMetalTabOverlap.PartialOneSided, Resources.SmtTabOverlapPartialOneSided);
                    AddMapping(SheetMetalTabOverlap.PartialTwoSided, Resources.SmtTabOverlapPartialTwoSided);
                }
            }

            public IEnumComboOption<SheetMetalTabOverlap> OverlapInput { get { return overlapInput; } }

            public INumericInputOption TabLengthInput { get { return tabLengthInput; } }

            public INumericInputOption TabSpacingInput { get { return tabSpacingInput; } }

            public INumericInputOption TabClearanceInput1 { get { return tabClearanceInput1; } }

            public INumericInputOption TabClearanceInput2 { get { return tabClearanceInput2; } }

            public INumericInputOption TabHeightInput { get { return tabHeightInput; } }

            public IInputOptionWithCheck RoundInput { get { return roundInput; } }

            public IInputOptionWithCheck ChamferInput { get { return chamferInput; } }

            public ICheckBoxOption FlipCheckBoxItem { get { return flipCheckBoxItem; } }

            protected override string HeaderText
            {
                get { return Resources.GeneralOptionsGroup; }
            }

            /// <summary>
            /// After the base handling, re-evaluates which controls are enabled, so a change of the
            /// overlap combo at once enables or disables the height input.
            /// </summary>
            public override void OnValueChanged(IOption source)
            {
                base.OnValueChanged(source);
                EnableControls();
            }

            /// <summary>
            /// Does nothing if either input is null. The height input is disabled only for the
            /// Overlap value, because TabCreationInfo then uses a fixed height and ignores that
            /// input.
            /// </summary>
            public void EnableControls()
            {
                if (tabHeightInput == null)
                {
                    return;
                }
                if (overlapInput == null)
                {
                    return;
                }
                tabHeightInput.Enabled = overlapInput.EnumValue != SheetMetalTabOverlap.Overlap;
            }
        }

        /// <summary>
        /// SelectingEdges places tabs on every selected edge; SelectingPoints places one tab
        /// between two points picked on a single edge.
        /// </summary>
        enum ToolMode
        {
            SelectingEdges,
            SelectingPoints
        }

        /// <summary>
        /// Chosen by the Sharp, Round and Chamfer commands; TabCreationInfo passes a round radius
        /// only for Round and a chamfer distance only for Chamfer.
        /// </summary>
        enum EdgeType
        {
            Sharp = 0,
            Round = 1,
            Chamfer = 2
        }

        #region static members

        /// <summary>
        /// Starting option values used until the tool first closes and saves what the user entered.
        /// </summary>
        const double DefaultTabLength = 0.005;

        const double DefaultTabSpacing = 0.005;

        const double DefaultTabClearance1 = 0.0001;

        const double DefaultTabClearance2 = 0.0000001;


        const double DefaultRoundRadius = 0.0002;

        const double DefaultChamferDistance = 0.0002;

        /// <summary>
        /// Static, so these values are shared by every handler instance and kept between
        /// activations; InitializeToolOptions reads them on enable and writes them on disable.
        /// </summary>
        static SheetMetalTabOverlap persistentTabOverlap = SheetMetalTabOverlap.Overlap;

        static double persistentTabLength = DefaultTabLength;

        static double persistentTabSpacing = DefaultTabSpacing;

        static double persistentTabClearance1 = DefaultTabClearance1;

        static double persistentTabClearance2 = DefaultTabClearance2;

        static double persistentRoundRadius = DefaultRoundRadius;

        static double persistentChamferDistance = DefaultChamferDistance;

        /// <summary>
        /// Null until the tool is first enabled, because the default height depends on the window's
        /// sheet thickness and cannot be a constant.
        /// </summary>
        static double? persistentTabHeight = null;

        #endregion

        #region internal data

        /// <summary>
        /// Curves drawn as the live preview; replaced by each UpdatePreview and emptied once a
        /// command runs.
        /// </summary>
        ICollection<ITrimmedCurve> previewTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;

        #region dim scheme

        SmtTabDimensionScheme dimScheme;

        #endregion

        OptionsGroup optionsGroup;

        /// <summary>
        /// Point that follows the cursor in SelectingPoints mode; null when there is nothing to
        /// track.
        /// </summary>
        Point3D? draggingPoint;

        EdgeType edgeType;

        ToolMode mode;

        /// <summary>
        /// point1 and point2 are the span ends in SelectingPoints mode; point2 is always made on
        /// point1's target, so both lie on one edge.
        /// </summary>
        SelectionPoint point1;

        SelectionPoint point2;

        /// <summary>
        /// Toggled by the reverse command and sent as the Sense of every placement and preview.
        /// </summary>
        bool reverse;

        #endregion

        #region dragging

        /// <summary>
        /// Holding Shift counts as anchoring, and OnMouseMove then stops moving draggingPoint, so
        /// the shown dimension stays put.
        /// </summary>
        bool IsAnchoringDimension()
        {
            return ModifierKeyHelper.IsPressed(Keys.Shift);
        }

        /// <summary>
        /// The loop body runs once and each break leaves it. Nothing happens once both points are
        /// set. Otherwise the dimension is measured on point1's edge, or on the preselected edge
        /// before the first pick, and it is removed when no edge is found.
        /// </summary>
        void UpdateDimensions()
        {
            while (true)
            {
                if (!point1.IsEmpty && !point2.IsEmpty)
                {
                    break;
                }

                INominalEdge nominalEdge = point1.IsEmpty ? CurrentContext.Preselection as INominalEdge : point1.Target as INominalEdge;

                if (nominalEdge == null)
                {
                    this.dimScheme.RemoveDimensions();
                }
                else
                {
                    // Before the first pick there is no anchor, so CreateDimension measures from
                    // the edge's start point.
                    Point3D? anchorPoint = point1.IsEmpty ? null : point1.RefinedPoint;
                    CreateDimension(this.Window, this.dimScheme, nominalEdge, this.draggingPoint, anchorPoint);
                    Window.UpdateScenes();
                }
                break;
            }
        }

        /// <summary>
        /// Does nothing without an edge or a target point. Both ends are projected onto the modeler
        /// edge: for example, with no anchor the dimension runs from the edge's StartPoint to the
        /// target's projection, and with an anchor it runs from the anchor's projection instead.
        /// </summary>
        static void CreateDimension(IInteractionWindow window, SmtTabDimensionScheme dimensionScheme, INominalEdge nomEdge, Point3D? targetPoint, Point3D? anchorPoint)
        {
            if (nomEdge == null || !targetPoint.HasValue)
            {
                return;
            }

            Point3D startPoint = anchorPoint.HasValue
                ? nomEdge.ModelerEdge.ProjectPoint(anchorPoint.Value).Point
                : nomEdge.ModelerEdge.StartPoint;
            Point3D endPoint = nomEdge.ModelerEdge.ProjectPoint(targetPoint.Value).Point;
            dimensionScheme.CreateDimensionForEdge(window.RootUIObject, nomEdge, startPoint, endPoint);
        }

        protected virtual void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
        }

        /// <summary>
        /// Handles a value typed into the dimension. The first entry puts point1 at the given point
        /// on the preselected edge, or does nothing if no edge is preselected. The second puts
        /// point2 on point1's edge, refreshes the preview and removes the dimension. When entered
        /// is false the cursor is only warped to the point.
        /// </summary>
        public void OnSetDimension(bool entered, Point3D point)
        {
            while (true)
            {
                if (entered)
                {
                    if (point1.IsEmpty)
                    {
                        INominalEdge edge = CurrentContext.Preselection as INominalEdge;
                        if (edge != null)
                        {
                            point1 = new SelectionPoint(edge, point, null);
                            break;
                        }
                    }
                    else if (point2.IsEmpty)
                    {
                        point2 = new SelectionPoint(point1.Target, point, null);
                        this.UpdatePreviewForPoints();
                        this.dimScheme.RemoveDimensions();
                        break;
                    }
                }
                else
                {
                    this.CurrentContext.ActiveGraphics.WarpCursor(point);
                }
                break;
            }
        }

        #endregion

        /// <summary>
        /// Captures the current preview curves; the property setter makes the snapshot's own list.
        /// </summary>
        public HandlerUndoState GetState()
        {
            return new HandlerUndoState
                {
                    PreviewTrimmedCurves = this.previewTrimmedCurves
                };
        }

        /// <summary>
        /// Rebuilds the handler's list from the snapshot's curves, so later changes to the
        /// handler's list leave the stored state as it was.
        /// </summary>
        public void RestoreState(HandlerUndoState state)
        {
            while (true)
            {
                this.previewTrimmedCurves = new List<ITrimmedCurve>(state.PreviewTrimmedCurves.Count);

                foreach (ITrimmedCurve curve in state.PreviewTrimmedCurves)
                {
                    this.previewTrimmedCurves.Add(
                        OblaLio.Geometry.TrimmedCurve.Create(curve,
                        OblaLio.Geometry.Matrix.Identity));
                }

                break;
            }
        }

        /// <summary>
        /// Half the sheet thickness the helper reports for the window, e.g. a 0.002 thickness gives
        /// a 0.001 default height.
        /// </summary>
        double DefaultTabHeight { get { return 0.5 * SmtSketchToolHelper.GetThickness(Window); } }

        /// <summary>
        /// On enable, builds the group, loads every saved value and sets each minimum to 0 before
        /// the first EnableControls call. On disable, copies every value back into the statics
        /// before Dispose, since the controls are read first. ValueChanged is subscribed only after
        /// loading, so loading does not trigger previews.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            while (true)
            {
                if (enable)
                {
                    optionsGroup = new OptionsGroup(optionsPanel, this);
                    optionsGroup.OverlapInput.EnumValue = persistentTabOverlap;
                    optionsGroup.TabLengthInput.SetValue(persistentTabLength);
                    optionsGroup.TabLengthInput.MinimumValue = 0;
                    optionsGroup.TabClearanceInput1.SetValue(persistentTabClearance1);
                    optionsGroup.TabClearanceInput1.MinimumValue = 0;
                    optionsGroup.TabClearanceInput2.SetValue(persistentTabClearance2);
                    optionsGroup.TabClearanceInput2.MinimumValue = 0;
                    optionsGroup.TabSpacingInput.SetValue(persistentTabSpacing);
                    optionsGroup.TabSpacingInput.MinimumValue = 0;
                    // Sets the height default only on the first enable; later sessions reuse the
                    // saved height even if the thickness differs.
                    if (!persistentTabHeight.HasValue)
                        persistentTabHeight = DefaultTabHeight;
                    optionsGroup.TabHeightInput.SetValue(persistentTabHeight.Value);
                    optionsGroup.TabHeightInput.MinimumValue = 0;
                    optionsGroup.RoundInput.SetValue(persistentRoundRadius);
                    optionsGroup.RoundInput.MinimumValue = 0;
                    optionsGroup.ChamferInput.SetValue(persistentChamferDistance);
                    optionsGroup.ChamferInput.MinimumValue = 0;
                    optionsGroup.EnableControls();
                }
                else
                {
                    persistentTabOverlap = optionsGroup.OverlapInput.EnumValue;
                    persistentTabLength = optionsGroup.TabLengthInput.Value;
                    persistentTabClearance1 = optionsGroup.TabClearanceInput1.Value;
                    persistentTabClearance2 = optionsGroup.TabClearanceInput2.Value;
                    persistentTabSpacing = optionsGroup.TabSpacingInput.Value;
                    persistentTabHeight = optionsGroup.TabHeightInput.Value;
                    persistentRoundRadius = optionsGroup.RoundInput.Value;
                    persistentChamferDistance = optionsGroup.ChamferInput.Value;
                    optionsGroup.Dispose();
                }

                if (enable)
                {
                    optionsGroup.ValueChanged += optionsGroup_ValueChanged;
                }
                else
                {
                    optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                }

                break;
            }
        }

        /// <summary>
        /// Length, spacing and reverse are shown only in SelectingEdges mode and hidden while
        /// points are being picked; Refresh makes the panel lay out again.
        /// </summary>
        void EnableOptionsPanelControls()
        {
            while (true)
            {
                optionsGroup.TabLengthInput.Visible = mode == ToolMode.SelectingEdges;
                optionsGroup.TabSpacingInput.Visible = mode == ToolMode.SelectingEdges;
                optionsGroup.FlipCheckBoxItem.Visible = mode == ToolMode.SelectingEdges;
                optionsGroup.Parent.Refresh();
                break;
            }
        }

        /// <summary>
        /// Any option change rebuilds the preview with the new values.
        /// </summary>
        void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            this.UpdatePreview();
        }

        public SmtTabHandler(
          IInteractionWindow window)
          : base(window)
        {
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged. The dimension scheme is created
        /// before UpdatePreview runs because the points preview calls RemoveDimensions on it, and
        /// it is disposed and nulled on disable. No preview is built while UndoManager is rolling.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                while (true)
                {
                    if (value == IsEnabled)
                    {
                        break;
                    }

                    base.IsEnabled = value;

                    SetCommandHandlers(value);

                    if (value)
                    {
                        this.dimScheme = new SmtTabDimensionScheme(this, Window.RootUIObject);
                    }
                    else
                    {
                        this.dimScheme.Dispose();
                        this.dimScheme = null;
                    }

                    if (value && !UndoManager.Instance.IsRolling)
                    {
                        UpdatePreview();
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Hint text follows the mode; an unknown mode gives an empty string.
        /// </summary>
        public override string Hint
        {
            get
            {
                switch (mode)
                {
                    case ToolMode.SelectingEdges:
                        return HintResources.SmtTabsSelectEdges;
                    case ToolMode.SelectingPoints:
                        return HintResources.SmtTabsSelectPoints;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// In SelectingEdges mode a click can clear the selection only when nothing is preselected.
        /// In SelectingPoints mode the span must also be either not started or complete, so a click
        /// after the first point never clears it.
        /// </summary>
        bool CanClearSelection()
        {
            while (true)
            {
                switch (mode)
                {
                    case ToolMode.SelectingEdges:
                        return CurrentContext.Preselection == null;
                    case ToolMode.SelectingPoints:
                        return (point1.IsEmpty || !point2.IsEmpty) && CurrentContext.Preselection == null;
                }
                break;
            }

            return false;
        }

        /// <summary>
        /// When the clear-selection option is off and clearing is allowed, a click off any object
        /// resets the tool, while a click on an object does nothing. Otherwise edge mode passes the
        /// click to the window's selection and points mode stores the next point.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            while (true)
            {
                if (!IncubatorOptions.ClearSelectionInTrueWhitespace && CanClearSelection())
                {
                    if (!IsOverObject())
                    {
                        this.ResetState();
                        this.UpdatePreview();
                    }

                    break;
                }

                switch (mode)
                {
                    case ToolMode.SelectingEdges:
                        Window.HandleSelection();
                        this.UpdatePreview();
                        break;
                    case ToolMode.SelectingPoints:
                    {
                        if (point1.IsEmpty)
                        {
                            // The first point comes from the preselection hit; the second is the
                            // tracked draggingPoint placed on point1's target, so it stays on the
                            // same edge.
                            point1 = this.CurrentContext.PreselectionPoint;
                        }
                        else if (point2.IsEmpty)
                        {
                            point2 = new SelectionPoint(point1.Target, draggingPoint, null);
                        }
                        this.UpdatePreview();
                        break;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Clears the window selection, the tracked point and both points, and removes any
        /// dimension; callers run UpdatePreview after it.
        /// </summary>
        protected override void ResetState()
        {
            Window.ResetSelection();
            draggingPoint = null;
            point1 = point2 = SelectionPoint.Empty;
            this.dimScheme.RemoveDimensions();
        }

        /// <summary>
        /// Points mode also draws the edge preview, through RenderForPoints; the result is always
        /// true.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);
            switch (mode)
            {
                case ToolMode.SelectingEdges:
                    RenderForEdges(graphics);
                    break;
                case ToolMode.SelectingPoints:
                    RenderForPoints(graphics, pixelSize);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Depth and render states are changed only when there are curves to draw, and the previous
        /// values are restored after drawing in reverse order, so later rendering is unaffected.
        /// Each curve is drawn as a blue 1.5-wide polyline at the scene's tessellation quality.
        /// </summary>
        void RenderForEdges(IGraphics graphics)
        {
            while (true)
            {
                if (this.previewTrimmedCurves.Count > 0)
                {
                    int prevDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);

                    int prevRenderState = DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBiasN1Slope0Cullnone);

                    foreach (ITrimmedCurve tcurve in this.previewTrimmedCurves)
                    {
                        graphics.DrawLines(ArrayHelper.Array(tcurve.GetPolyline(GraphicsSceneContext.TessellationQuality)), 1.5f, Color.Blue);
                    }

                    DxWrapper.Gx.Device.SetRenderState(prevRenderState);
                    DxWrapper.Gx.Device.SetDepthState(prevDepthState);
                }
                break;
            }
        }


        /// <summary>
        /// Marker spheres for the tracked point and any picked points are drawn only while the span
        /// is incomplete; the radius is five times pixelSize, so markers keep the same size on
        /// screen at any zoom.
        /// </summary>
        void RenderForPoints(IGraphics graphics, double pixelSize)
        {
            while (true)
            {
                if (point1.IsEmpty || point2.IsEmpty)
                {
                    if (draggingPoint != null)
                    {
                        graphics.DrawSphere(draggingPoint.Value, pixelSize * 5, Color.Khaki, DepthBuffer.Visible, false, false, false);
                    }
                    if (!point1.IsEmpty)
                    {
                        if (point1.RefinedPoint != null)
                        {
                            graphics.DrawSphere(point1.RefinedPoint.Value, pixelSize * 5, Color.Khaki, DepthBuffer.Visible, false, false, false);
                        }
                    }
                    if (!point2.IsEmpty)
                    {
                        if (point2.RefinedPoint != null)
                        {
                            graphics.DrawSphere(point2.RefinedPoint.Value, pixelSize * 5, Color.Khaki, DepthBuffer.Visible, false, false, false);
                        }
                    }
                }
                // Runs in every case, so the tab preview for a complete span is still drawn.
                RenderForEdges(graphics);
                break;
            }
        }

        /// <summary>
        /// Governs what may be picked: in edge mode, and before the first point, any edge with
        /// sheet-metal behavior; after the first point only that same edge; any other mode rejects
        /// everything.
        /// </summary>
        public override Boolean IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            while (true)
            {
                switch (mode)
                {
                    case ToolMode.SelectingEdges:
                        return IsValidEdge(target);
                    case ToolMode.SelectingPoints:
                        if (point1.IsEmpty)
                        {
                            return IsValidEdge(target);
                        }
                        return target == point1.Target;
                }
                break;
            }

            return false;
        }

        /// <summary>
        /// True only for a nominal edge that has a sheet-metal behavior.
        /// </summary>
        static bool IsValidEdge(IEvaluation target)
        {
            INominalEdge edge = target as INominalEdge;
            if (edge == null)
            {
                return false;
            }
            if (SheetMetalBehavior.GetBehavior(edge) == null)
            {
                return false;
            }
            return true;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            var selectionCommands = new[]
        {
          UICommandManager.Instance.GetUICommand("ToolGuideSmtTabSelectEdges"),
          UICommandManager.Instance.GetUICommand("ToolGuideSmtTabSelectEdgePoints")
        };
            dialog.AddButtonGroup(selectionCommands);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtTabComplete"));
        }

        /// <summary>
        /// Binds the handler's Execute and Update methods to its UI commands when add is true and
        /// unbinds them when false; IsEnabled calls it on each change.
        /// </summary>
        void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSmtTabSelectEdges", ToolGuideSmtTabSelectEdges_Execute, ToolGuideSmtTabSelectEdges_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtTabSelectEdgePoints", ToolGuideSmtTabSelectEdgePoints_Execute, ToolGuideSmtTabSelectEdgePoints_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtTabComplete", ToolGuideSmtTabComplete_Execute, ToolGuideSmtTabComplete_Update, add);
            UICommandHelper.SetCommandHandlers("SmtTabReverse", SmtTabReverse_Execute, SmtTabReverse_Update, add);
            UICommandHelper.SetCommandHandlers("SmtTabCreateSharp", SmtTabCreateSharp_Execute, SmtTabCreateSharp_Update, add);
            UICommandHelper.SetCommandHandlers("SmtTabCreateRound", SmtTabCreateRound_Execute, SmtTabCreateRound_Update, add);
            UICommandHelper.SetCommandHandlers("SmtTabCreateChamfer", SmtTabCreateChamfer_Execute, SmtTabCreateChamfer_Update, add);
        }

        /// <summary>
        /// Does nothing while inactive. Option visibility is updated every time, but state is reset
        /// and the preview rebuilt only if the mode really changed, so choosing the current mode
        /// keeps the selection.
        /// </summary>
        void ToolGuideSmtTabSelectEdges_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                if (!this.IsActive)
                {
                    break;
                }
                ToolMode m = this.mode;
                this.mode = ToolMode.SelectingEdges;
                this.EnableOptionsPanelControls();
                if (this.mode != m)
                {
                    this.ResetState();
                    this.UpdatePreview();
                }
                break;
            }
        }

        void ToolGuideSmtTabSelectEdges_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand) sender).Checked = (mode == ToolMode.SelectingEdges);
        }

        /// <summary>
        /// Same flow as the edge-mode command but switching to SelectingPoints.
        /// </summary>
        void ToolGuideSmtTabSelectEdgePoints_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                if (!this.IsActive)
                {
                    break;
                }
                ToolMode m = this.mode;
                this.mode = ToolMode.SelectingPoints;
                this.EnableOptionsPanelControls();
                if (this.mode != m)
                {
                    this.ResetState();
                    this.UpdatePreview();
                }
                break;
            }
        }

        void ToolGuideSmtTabSelectEdgePoints_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand) sender).Checked = (mode == ToolMode.SelectingPoints);
        }

        /// <summary>
        /// Builds a tab command from the current mode. Edge mode makes one placement per selected
        /// edge; points mode makes one placement with the span from GetInterval and then clears the
        /// points, even when point1 holds no edge. The state is captured before running so the
        /// completion step can record a UI undo step from it to the emptied preview.
        /// </summary>
        void ToolGuideSmtTabComplete_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                if (!this.IsActive)
                {
                    break;
                }
                ICommand command = null;
                switch (mode)
                {
                    case ToolMode.SelectingEdges:
                    {
                        // Every placement shares the same reverse Sense; there is no per-edge
                        // direction.
                        List<CreateSheetMetalTabCommand.PlacementInfo> infos = new List<CreateSheetMetalTabCommand.PlacementInfo>();

                        foreach (INominalEdge edge in this.CurrentContext.FilterSelection<INominalEdge>())
                        {
                            infos.Add(new CreateSheetMetalTabCommand.PlacementInfo
                                {
                                    Edge = edge,
                                    Sense = this.reverse
                                });
                        }

                        command = new CreateSheetMetalTabCommand(Window, infos, TabCreationInfo, optionsGroup.OverlapInput.EnumValue);
                        break;
                    }
                    case ToolMode.SelectingPoints:
                    {
                        INominalEdge edge = point1.Target as INominalEdge;
                        if (edge != null)
                        {
                            CreateSheetMetalTabCommand.PlacementInfo info = new CreateSheetMetalTabCommand.PlacementInfo
                                {
                                    Edge = edge,
                                    Sense = this.reverse,
                                    Interval = this.GetInterval()
                                };
                            command = new CreateSheetMetalTabCommand(Window, CollectionHelper.Collection(info), TabCreationInfo, optionsGroup.OverlapInput.EnumValue);
                        }
                        // Cleared here rather than through ResetState, so the window selection and
                        // dimensions stay as they are.
                        draggingPoint = null;
                        point1 = point2 = SelectionPoint.Empty;
                        break;
                    }
                    default:
                        command = null;
                        break;
                }
                var oldState = GetState();
                Session.Current.ExecuteCommandInStages(command, delegate
                    {
                        previewTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;
                        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                        return true;
                    });
                break;
            }
        }

        /// <summary>
        /// Enabled in edge mode when at least one edge is selected, and in points mode only when
        /// both points are set.
        /// </summary>
        void ToolGuideSmtTabComplete_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!this.IsActive)
                {
                    break;
                }
                UICommand ucommand = (UICommand) sender;
                bool enabled = false;
                switch (mode)
                {
                    case ToolMode.SelectingEdges:
                        enabled = this.CurrentContext.FilterSelection<INominalEdge>().Count > 0;
                        break;
                    case ToolMode.SelectingPoints:
                        enabled = !point1.IsEmpty && !point2.IsEmpty;
                        break;
                }
                ucommand.Enabled = enabled;
                break;
            }
        }

        /// <summary>
        /// Flips the tab direction and rebuilds the preview so the change shows at once.
        /// </summary>
        void SmtTabReverse_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            this.reverse = !this.reverse;
            UpdatePreview();
        }

        void SmtTabReverse_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand) sender).Checked = reverse;
        }

        /// <summary>
        /// The Sharp, Round and Chamfer commands set edgeType and rebuild the preview; their Update
        /// methods check the item that matches the current edgeType.
        /// </summary>
        void SmtTabCreateSharp_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.edgeType = EdgeType.Sharp;
            this.UpdatePreview();
        }

        void SmtTabCreateSharp_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand) sender).Checked = this.edgeType == EdgeType.Sharp;
        }

        void SmtTabCreateRound_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.edgeType = EdgeType.Round;
            this.UpdatePreview();
        }

        void SmtTabCreateRound_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand) sender).Checked = this.edgeType == EdgeType.Round;
        }

        void SmtTabCreateChamfer_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            this.edgeType = EdgeType.Chamfer;
            this.UpdatePreview();
        }

        void SmtTabCreateChamfer_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand) sender).Checked = this.edgeType == EdgeType.Chamfer;
        }

        /// <summary>
        /// Builds a fresh parameter object from the controls each time it is read. For the Overlap
        /// value the height is fixed at 0.002 and the height input is ignored; round radius and
        /// chamfer distance are null unless their edge type is chosen.
        /// </summary>
        SheetMetalTabParameters TabCreationInfo
        {
            get
            {
                SheetMetalTabParameters param = new SheetMetalTabParameters();
                param.tabLength = optionsGroup.TabLengthInput.Value;
                param.tabSpace = optionsGroup.TabSpacingInput.Value;
                param.tabClearance = optionsGroup.TabClearanceInput1.Value;
                param.tabHeight = optionsGroup.OverlapInput.EnumValue == SheetMetalTabOverlap.Overlap ? 0.002 : optionsGroup.TabHeightInput.Value;
                param.roundRadius = this.edgeType == EdgeType.Round ? optionsGroup.RoundInput.Value : (double?)null;
                param.chamferDist = this.edgeType == EdgeType.Chamfer ? optionsGroup.ChamferInput.Value : (double?)null;
                param.tabDepthClearance = optionsGroup.TabClearanceInput2.Value;
                return param;
            }
        }

        /// <summary>
        /// Chooses the preview by mode; the edges variant redraws the scene itself, while the
        /// points variant does not call UpdateScenes.
        /// </summary>
        void UpdatePreview()
        {
            switch (mode)
            {
                case ToolMode.SelectingEdges:
                    UpdatePreviewForEdges();
                    break;
                case ToolMode.SelectingPoints:
                    UpdatePreviewForPoints();
                    break;
            }
        }

        /// <summary>
        /// Each selected edge whose parent part has sheet-metal behavior is previewed inside a
        /// "Preview" command with a null interval. A CommandException is swallowed, and that edge
        /// adds whatever curves holds, which starts empty, so one failing edge does not stop the
        /// others. The finished list then replaces the old preview.
        /// </summary>
        void UpdatePreviewForEdges()
        {
            while (true)
            {
                List<ITrimmedCurve> list = new List<ITrimmedCurve>();

                foreach (INominalEdge edge in this.CurrentContext.FilterSelection<INominalEdge>())
                {
                    IPart part = edge.GetParent<IPart>();
                    if (SheetMetalBehavior.GetBehavior(part) != null)
                    {
                        ICollection<ITrimmedCurve> curves = EmptyCollection<ITrimmedCurve>.Default;

                        try
                        {
                            Session.Current.ExecuteCommand(
                                "Preview",
                                delegate
                                        {
                                            CreateSheetMetalTabCommand.TryCreateTabPreviewCurves(part, new KeyValuePair<INominalEdge, Boolean>(edge, this.reverse), null, TabCreationInfo,
                                                                                                optionsGroup.OverlapInput.EnumValue, out curves);
                                        });
                        }
                        catch (CommandException)
                        {
                        }
                        if (curves.Count > 0)
                        {
                            list.AddRange(curves);
                        }
                    }
                }

                previewTrimmedCurves = list;
                Window.UpdateScenes();
                break;
            }
        }

        /// <summary>
        /// Returns Interval.Empty unless both points and their refined points exist on an edge.
        /// Otherwise both points are projected to curve parameters and sorted, so pick order does
        /// not matter: projections at 0.7 then 0.2 give the interval from 0.2 to 0.7.
        /// </summary>
        Interval GetInterval()
        {
            while (true)
            {
                if (point1.IsEmpty || point2.IsEmpty)
                {
                    return Interval.Empty;
                }
                INominalEdge edge = point1.Target as INominalEdge;
                if (edge == null || (point1.RefinedPoint == null || point2.RefinedPoint == null))
                {
                    return Interval.Empty;
                }

                var start = edge.ModelerEdge.ProjectPoint(point1.RefinedPoint.Value).Param;

                var end = edge.ModelerEdge.ProjectPoint(point2.RefinedPoint.Value).Param;

                return new Interval(Math.Min(start, end), Math.Max(start, end));
            }
        }

        /// <summary>
        /// Clears the preview first, so any early exit leaves nothing drawn. With only point1 set,
        /// just the dimension is removed. With both set on a sheet-metal part, the curves are
        /// written straight into previewTrimmedCurves through the out argument, and a
        /// CommandException is swallowed.
        /// </summary>
        void UpdatePreviewForPoints()
        {
            while (true)
            {
                this.previewTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;
                if (point1.IsEmpty)
                {
                    break;
                }
                if (!point1.IsEmpty && point2.IsEmpty)
                {
                    this.dimScheme.RemoveDimensions();
                    break;
                }
                INominalEdge edge = point1.Target as INominalEdge;
                if (edge == null)
                {
                    break;
                }
                IPart part = edge.GetParent<IPart>();
                if (SheetMetalBehavior.GetBehavior(part) == null)
                {
                    break;
                }
                Interval interval = this.GetInterval();

                try
                {
                    Session.Current.ExecuteCommand(
                        "Preview",
                        delegate
                                {
                                    CreateSheetMetalTabCommand.TryCreateTabPreviewCurves(part, new KeyValuePair<INominalEdge, Boolean>(edge, this.reverse), interval, TabCreationInfo,
                                                                                              optionsGroup.OverlapInput.EnumValue, out previewTrimmedCurves);
                                });
                }
                catch (CommandException)
                {
                }

                this.dimScheme.RemoveDimensions();
                break;
            }
        }

        /// <summary>
        /// Presses need no handling here; clicks are handled by StartClick.
        /// </summary>
        void IMouseHandler.OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// Tracks the cursor only in points mode, and not while a dimension is being typed or Shift
        /// is held. Before the first pick the point follows the preselection hit, or is cleared
        /// with the dimension when there is none. After it, the cursor ray is matched to the edge's
        /// line and projected onto the edge, so only straight edges are tracked.
        /// </summary>
        void IMouseHandler.OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            while (true)
            {
                if (this.mode != ToolMode.SelectingPoints)
                {
                    break;
                }
                if (this.dimScheme.IsEnteringDimension())
                {
                    break;
                }
                if (IsAnchoringDimension())
                {
                    break;
                }
                // With the span complete nothing follows the cursor and the preview is left as it
                // is.
                if (!point1.IsEmpty && !point2.IsEmpty)
                {
                    this.draggingPoint = null;
                    break;
                }
                if (point1.IsEmpty)
                {
                    if (this.CurrentContext.PreselectionHit.IsEmpty)
                    {
                        this.dimScheme.RemoveDimensions();
                        this.draggingPoint = null;
                        break;
                    }
                    this.draggingPoint = this.CurrentContext.PreselectionHit.RefinedPoint;
                }
                else
                {
                    INominalEdge edge = point1.Target as INominalEdge;
                    if (edge == null)
                    {
                        break;
                    }
                    ILine line = edge.ModelerEdge.GetCurve<ILine>();
                    if (line == null)
                    {
                        break;
                    }
                    Point3D pointOnTrack = CurvesHelper.GetPointOnTrack(line, cursorRay.Ray);

                    this.draggingPoint = edge.ModelerEdge.ProjectPoint(pointOnTrack).Point;
                }
                UpdatePreview();
                UpdateDimensions();
                break;
            }
        }

        void IMouseHandler.OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// True, so the selection is updated before these mouse handlers run and the preselection
        /// they read is current.
        /// </summary>
        bool IMouseHandler.UpdateSelectionFirst { get { return true; }}
    }
}
