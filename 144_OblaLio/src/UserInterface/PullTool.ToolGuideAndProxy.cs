/*
 * Backs the pull tool's guide buttons, options panel, tool proxy and dimension access, all sharing
 * the tool's PullSelectMode, Options and the window's NextSelectionAlt flag. Each guide command is
 * an Execute/Update pair, and every handler returns early when the tool is inactive. Most Execute
 * handlers switch the selection state, clear Options.PullMode and then call ResetHandles so
 * handles are rebuilt for that state, while Update handlers derive Enabled, Checked and a
 * decoration Tag. CreateToolProxy maps the anchor and end of the current drag into another
 * context, and RestoreFromToolProxy maps them back and rebuilds handles and the ruler.
 * RulerDimension resolves the active dimension that TryGetDimensionValue and SetDimensionValue
 * fall back to when no stalker dimension is selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RalvoLio.ViewModels;     
using DevComponents.DotNetBar;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;

using OblaLio.UserInterface.DxUI;

using Math = System.Math;

namespace OblaLio.UserInterface
{
    using Decoration = RalvoLio.ViewModels.Decoration;
    internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, OblaLio.IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
    {
        #region Pull direction

        /// <summary>
        /// Enters direction picking with the next pick routed to the alternate selection. A
        /// secondary selection of three or more items is dropped unless the pull mode is a sweep,
        /// while one or two items are kept, so 3 items in an extrude are cleared but 2 survive.
        /// </summary>
        public void ToolGuidePullDirection_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            if (context != null && context.SecondarySelection.Count > 2 && !(pullMode.IsSweep))
                context.SecondarySelection = EmptyCollection<IEvaluation>.Default;
            // jump to the 2nd selection mode
            Window.NextSelectionAlt = true;
            // Mode and PullMode are set before ResetHandles, so the rebuilt handles reflect the
            // direction-picking state rather than the previous one.
            this.PullSelectMode = PullSelectMode.SelectDirection;
            this.Options.PullMode = PullMode.None;
            ResetHandles();
        }

        private void ToolGuidePullDirection_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = sender as UICommand;
            // An Extrude with a non-empty secondary selection counts as a direction pull, just
            // like ExtrudeDirection, for both Checked and the cockpit tag.
            bool actionIsExtrudeDirection = Action == PullAction.ExtrudeDirection || ((this.Action == PullAction.Extrude && ((IHasSelection)this.CurrentContext).SecondarySelection.Count > 0));
            command.Enabled = CoreCommandContainer.Instance.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal);
            // While axes are being pulled the button stays enabled even if the active part type
            // would disable it.
            command.Enabled = command.Enabled || IsPullingAxes;
            command.Checked = Window.NextSelectionAlt && (PullSelectMode == PullSelectMode.SelectDirection || actionIsExtrudeDirection);
            if (IncubatorOptions.ShowCockpit)
            {
                // In cockpit mode the arrow decoration marks a direction state that is active but
                // not driven by the alternate selection, which is the case where Checked is false.
                if ((PullSelectMode == PullSelectMode.SelectDirection || actionIsExtrudeDirection) && !Window.NextSelectionAlt)
                    command.Tag = Decoration.RightArrowFortyFive;
                else
                    command.Tag = null;
            }
        }
        #endregion

        #region Up to
        /// <summary>
        /// Three cases. From Default with nothing selected, Up To starts in sticky form. Pressing
        /// again while already in Up To toggles stickiness, so repeated presses go sticky, not
        /// sticky, sticky. From any other state Up To is entered and the current sticky flag is
        /// left unchanged.
        /// </summary>
        public void ToolGuideUpTo_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            if (this.internalPullSelectMode == PullSelectMode.Default && this.SelectionCache.Selection.Count == 0)
            {
                this.PullSelectMode = PullSelectMode.UpTo;
                IsStickyUpTo = true;
            }
            else if (this.internalPullSelectMode == PullSelectMode.UpTo)
            {
                this.PullSelectMode = PullSelectMode.UpTo;
                IsStickyUpTo = !IsStickyUpTo;
            }
            else
            {
                this.PullSelectMode = PullSelectMode.UpTo;
            }
        }

        private void ToolGuideUpTo_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = sender as UICommand;
            IDesignContext context = Window?.GetActiveContext<IDesignContext>();
            // Disabled for blend and loft, for part types outside normal and sheet metal folded or
            // unfolded, and while a ruler exists and the base point gizmo is dragging a value; a
            // non-empty selection is also required.
            command.Enabled = context != null && context.Selection.Count > 0
                && !(Action == PullAction.Blend || Action == PullAction.Loft)
                && CoreCommandContainer.Instance.UpdateInfo.IsCommandEnabledForActivePart(
                    UpdatePartType.Normal |
                    UpdatePartType.SheetMetalFolded |
                    UpdatePartType.SheetMetalUnfolded)
                && !(RulerDimension != null && SelectedHandle is MoveBasePointGizmo && ((MoveBasePointGizmo)SelectedHandle).MouseOperation == MouseOperation.DragValue);

            // Whatever the checks above decide, the button stays enabled while the internal mode
            // is Default or Up To, so it can always be entered from Default or toggled off.
            command.Enabled = command.Enabled || this.internalPullSelectMode == PullSelectMode.Default || this.internalPullSelectMode == PullSelectMode.UpTo;

            command.Checked = this.internalPullSelectMode == PullSelectMode.UpTo;
            // The tag shows stickiness separately from Checked, so a checked button can appear
            // with or without the sticky effect.
            command.Tag = IsStickyUpTo ? ToolGuideButton.ButtonEffects.Checked : ToolGuideButton.ButtonEffects.None;
        }
        #endregion

        #region Sweep
        public void ToolGuideSweep_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Like the direction button, but it also turns on normal-trajectory sweeping and does
            // not touch the secondary selection.
            Window.NextSelectionAlt = true;
            this.PullSelectMode = PullSelectMode.Sweep;
            this.Options.PullMode = PullMode.None;
            options.SweepNormalTrajectory = true;
            ResetHandles();
        }

        private void ToolGuideSweep_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = sender as UICommand;
            // Unlike the direction and scale buttons, sweep is also offered for folded sheet metal
            // parts.
            command.Enabled = CoreCommandContainer.Instance.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded);
            command.Checked = Window.NextSelectionAlt && (PullSelectMode == PullSelectMode.Sweep || Action == PullAction.Sweep);
            if (IncubatorOptions.ShowCockpit)
            {
                // The arrow appears only when the current action is a sweep that the alternate
                // selection is not driving.
                if (Action == PullAction.Sweep && !command.Checked)
                    command.Tag = Decoration.RightArrowFortyFive;
                else
                    command.Tag = null;
            }
        }

        #endregion

        #region Rotate

        /// <summary>
        /// Same flow as direction picking, including the rule that three or more secondary items
        /// are cleared unless sweeping.
        /// </summary>
        public void ToolGuideRotate_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            if (context != null && context.SecondarySelection.Count > 2 && !(pullMode.IsSweep))
                context.SecondarySelection = EmptyCollection<IEvaluation>.Default;

            Window.NextSelectionAlt = true;
            this.PullSelectMode = PullSelectMode.SelectRotate;
            this.Options.PullMode = PullMode.None;
            ResetHandles();
        }

        private void ToolGuideRotate_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = sender as UICommand;
            command.Enabled = CoreCommandContainer.Instance.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded);
            // Enabled for normal and folded sheet metal parts, or whenever axes are being pulled.
            command.Enabled = command.Enabled || IsPullingAxes;
            command.Checked = IsRotateMode && Window.NextSelectionAlt;
            if (IncubatorOptions.ShowCockpit)
            {
                if (IsRotateMode && !command.Checked)
                    command.Tag = Decoration.RightArrowFortyFive;
                else
                    command.Tag = null;
            }
        }
        #endregion

        #region Scale
        /// <summary>
        /// Scale clears the secondary selection once it holds two or more items, with no sweep
        /// exception, so at most one secondary item carries over.
        /// </summary>
        public void ExecuteGuideScaleBody(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            if (context != null && context.SecondarySelection.Count > 1)
                context.SecondarySelection = EmptyCollection<IEvaluation>.Default;

            Window.NextSelectionAlt = true;
            this.PullSelectMode = PullSelectMode.Scale;
            this.Options.PullMode = PullMode.None;
            ResetHandles();
        }

        private void UpdateGuideScaleBody(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;
            command.Enabled = CoreCommandContainer.Instance.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal);
            // Checked state comes from IsScaleToolGuideChecked rather than from NextSelectionAlt
            // and the mode as in the other buttons.
            command.Checked = IsScaleToolGuideChecked;

            if (IncubatorOptions.ShowCockpit)
            {
                if (Action == PullAction.Scale && !command.Checked)
                    command.Tag = Decoration.RightArrowFortyFive;
                else
                    command.Tag = null;
            }
        }
        #endregion

        #region Draft
        /// <summary>
        /// Draft leaves the secondary selection as it is and only switches the mode and resets
        /// handles.
        /// </summary>
        public void ToolGuidePullDraft_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            Window.NextSelectionAlt = true;
            this.PullSelectMode = PullSelectMode.Draft;
            this.Options.PullMode = PullMode.None;
            ResetHandles();
        }

        private void ToolGuidePullDraft_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand command = sender as UICommand;
            command.Enabled = CoreCommandContainer.Instance.UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal);
            command.Checked = Window.NextSelectionAlt && (PullSelectMode == PullSelectMode.Draft || Action == PullAction.Draft);
            if (IncubatorOptions.ShowCockpit)
            {
                if (Action == PullAction.Draft && !command.Checked)
                    command.Tag = Decoration.RightArrowFortyFive;
                else
                    command.Tag = null;
            }
        }
        #endregion

        #region Loft
        private void ToolGuideCompleteLoft_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Only acts when a loft puller is active; for any other puller the command does
            // nothing.
            LoftPuller loftPuller = this.ActivePuller as LoftPuller;
            if (loftPuller != null)
                loftPuller.TryFullPull();
        }

        private void ToolGuideCompleteLoft_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            (sender as UICommand).Visible = this.ActivePuller is LoftPuller;
            (sender as UICommand).Enabled = this.ActivePuller is LoftPuller;
            (sender as UICommand).Checked = this.ActivePuller is LoftPuller;
        }
        #endregion
        #region Advanced Parit

        private void AdvParamCompleteCommand_Update(object sender, EventArgs e)
        {
            UICommand _sender = (UICommand)sender;
            var _focusedHandle = FocusedHandle as TrackTransformHandle;
            // Requires a focused track transform handle. The null-conditional compare against true
            // means handles that do not implement IPossiblyNonParameterizableHandle count as
            // parameterizable, and only an explicit InvalidForParameter of true disables the
            // command.
            _sender.Enabled = _focusedHandle != null && (_focusedHandle as IPossiblyNonParameterizableHandle)?.InvalidForParameter != true;
        }
        private void AdvParamCompleteCommand_Execute(object sender, UICommandEventArgs e)
        {
            ITrackTransformHandle handle = this.FocusedHandle as ITrackTransformHandle;
            if (handle == null)
                return;
            // Builds a parameter script from the focused handle against the current part's
            // document; a null script aborts the command with the generic error resource.
            string s = ParameterScriptHelper.GenerateScriptForCurrentHandle(CurrentPartHelper.GetCurrentPart(this.Window).Context.Document, handle);
            if (s == null)
                throw CommandException.Create(Properties.Resources.Error);
            ((IAdvancedParameterTool)this.Window.ToolStack.FirstOrDefault(p => p is IAdvancedParameterTool)).ModifyScript = s;
            Commands.SetToolCommand.Execute(Window, null);
        }
        #endregion
        #region Options bar

        System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
        {
            // No fixed panel is exposed; option controls are built on the dynamic panel passed to
            // InitializeToolOptions.
            get { return null; }
        }

        string IHasToolOptions.OptionsPanelName
        {
            get { return Properties.Resources.PullToolOptionsTitle; }
        }

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            // Raised only when a handler is attached; with no subscribers the call does nothing.
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Tool Options

        public PullToolOptionsPanel.ChamferOptionsGroup ChamferOptions
        {
            get
            {
                // Reads from optionsPanel, which exists only between an enabling and a disabling
                // InitializeToolOptions call, so it must not be read outside that window.
                return this.optionsPanel.ChamferOptions;
            }
        }

        /// <summary>
        /// Enabling builds the panel and subscribes to sheet metal value changes; disabling
        /// unsubscribes, disposes the panel and clears the field. Disabling with no panel does
        /// nothing.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new PullToolOptionsPanel(optionsPanel, this);
                // Under this legacy behavior, sheet metal parts get an angle preset of π/2, that
                // is 90 degrees, and a bend radius seeded from the part's default inner bend
                // radius.
                if (LegacyBehavior.IsLegacy(1.248))
                {
                    IDesignContext context = Window.GetActiveContext<IDesignContext>();
                    SheetMetal.ISheetMetalBehavior smtBehavior = context != null ? SheetMetal.SheetMetalBehavior.GetBehavior(context.CurrentPart) : null;
                    if (smtBehavior != null)
                    {
                        this.optionsPanel.SheetMetalOptionsGroup.AngleInput.SetValue(Math.PI / 2);
                        this.optionsPanel.SheetMetalOptionsGroup.BendRadiusInput.
                            SetInitialValue(Commands.SheetMetal.SheetMetalCommandHelper.GetDefaultInnerBendRadius(smtBehavior));
                    }
                }
                this.optionsPanel.SheetMetalOptionsGroup.ValueChanged += new InputValueChangedEventHandler(SheetMetalOptionsGroup_ValueChanged); 
            }
            else
            {
                if (this.optionsPanel != null)
                {
                    // Removing a newly built delegate works because delegate equality compares
                    // target and method, so it matches the one added when the panel was enabled.
                    this.optionsPanel.SheetMetalOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(SheetMetalOptionsGroup_ValueChanged);
                    this.optionsPanel.Dispose();
                    this.optionsPanel = null;
                }
            }
        }

        #endregion

        #region IHasTransformToolProxy Members

        /// <summary>
        /// Reports whether a proxy would carry anything: a selected stalker dimension, a
        /// double-valued derived value, an existing ruler, or an anchor with a point or target.
        /// Once any earlier check succeeds, the anchor is not consulted.
        /// </summary>
        public bool CanCreateToolProxy(IInteractionContext context)
        {
            bool any = DimensionStalkers.Any(stalker => stalker.IsDimensionSelected);
            if (context.CurrentDerivedValue is IDerivedValue<double>)
            {
                any = true;
            }
            any |= this.RulerDimension != null;
            if (this.AnchorPoint != null)
            {
                Point3D? point = this.AnchorPoint.SelectionPoint.ApproximatePoint;
                IEvaluation evaluation = this.AnchorPoint.SelectionPoint.Target;
                if (!any)
                {
                    any = point.HasValue || evaluation != null;
                }
            }
            return any;
        }

        /// <summary>
        /// Collects the anchor, the ruler's end and any derived value, maps them from this tool's
        /// context through the window into the target context, and stores them with the current
        /// mode and options in a new proxy. Returns false, creating nothing, when none of those
        /// sources exists.
        /// </summary>
        public bool CreateToolProxy(IInteractionContext context, IStoredSelection storedSelection)
        {
            Point3D? anchorPoint = null;
            IEvaluation anchorEvaluation = null;
            UIDimension rulerDimension = RulerDimension;

            bool any = DimensionStalkers.Any(stalker => stalker.IsDimensionSelected);

            Point3D? endPoint;
            IEvaluation endEvaluation;
            IDerivedValue<double> currentDerivedValue = context.CurrentDerivedValue as IDerivedValue<double>;
            if (currentDerivedValue != null)
            {
                any = true;
            }

            // Fills the end evaluation and point from the ruler dimension; its return value alone
            // decides whether the end counts toward creating a proxy.
            if (Tool.GetCreateProxy(rulerDimension, out endEvaluation, out endPoint))
            {
                any = true;
            }

            if (this.AnchorPoint != null)
            {
                anchorPoint = this.AnchorPoint.SelectionPoint.ApproximatePoint;
                anchorEvaluation = this.AnchorPoint.SelectionPoint.Target;
                if (!any)
                {
                    any = anchorPoint.HasValue || anchorEvaluation != null;
                }
            }

            if (any)
            {
                // Evaluations go from this context to window space and then into the target
                // context; the matrix product does the same for points, applied right to left.
                Converter<IEvaluation, IEvaluation> mapping = eval => ((IHasSelection)context).ConvertToContext(((IHasSelection)this.CurrentContext).ConvertToWindow(eval));
                Matrix transform = context.TransformToContext * this.CurrentContext.TransformToWindow;

                if (anchorEvaluation != null)
                    anchorEvaluation = mapping(anchorEvaluation);
                if (anchorPoint.HasValue)
                    anchorPoint = transform * anchorPoint.Value;

                if (endEvaluation != null)
                    endEvaluation = mapping(endEvaluation);
                if (endPoint.HasValue)
                    endPoint = transform * endPoint.Value;
                bool? isHandleInEdgeLeftSide = null;
                // The side is recorded only when there are exactly two handles on a selected edge,
                // so Restore can refocus the matching handle after rebuilding.
                if (Handles.Count == 2 && SelectionCache.FirstSelectedEdge != null)
                {
                    isHandleInEdgeLeftSide = this.IsHandleInEdgeLeftSide(this.FocusedHandle as SelectablePullEdgeHandle);
                }

                PullToolProxy.Create(
                    storedSelection,
                    anchorEvaluation, anchorPoint,
                    endEvaluation, endPoint,
                    currentDerivedValue,
                    PullSelectMode, Options.ExtrudeType, Options.PullMode, isHandleInEdgeLeftSide, Options.ThickenSurfaces, true);
                return true ;
            }
            return false;
        }

        /// <summary>
        /// Returns null unless the handle sits on a live, untransformed edge shared by exactly two
        /// faces. The handle location is projected onto the edge, the tangent is flipped for
        /// reversed edges, and the outward normals of both faces are taken there. The sign of (n1 ×
        /// n2)·t fixes the edge's orientation, and that is XORed with whether the handle aligns
        /// less with the first face's normal than with the second's.
        /// </summary>
        private bool? IsHandleInEdgeLeftSide(SelectablePullEdgeHandle handle)
        {
            if(handle == null)
                return null;

            INominalEdge edge = handle.Edge;
            if(edge == null || edge.IsDeleted || edge is TransformedEdge || edge.Faces.Count != 2)
                return null;

            ICurveEvaluation eval = ((IDesignEdge)edge).ModelerEdge.ProjectPoint(handle.Location);
            if (eval is null)
                return null;

            var point = eval.Point;
            var tangent = ((IDesignEdge)edge).ModelerEdge.IsReversed ? -eval.Tangent : eval.Tangent;
            INominalFace nFirstFace = edge.Faces.GetFirstMember();
            INominalFace nLastFace = edge.Faces.GetLastMember();
            Direction normalDirection = Modeler.EdgeHelper.OutwardNormal(((IDesignFace)nFirstFace).ModelerFace, ((IDesignEdge)edge).ModelerEdge, point);
            Direction normalDirection2 = Modeler.EdgeHelper.OutwardNormal(((IDesignFace)nLastFace).ModelerFace, ((IDesignEdge)edge).ModelerEdge, point);
            bool isLeftSide = Vector.Dot(Vector.Cross(normalDirection, normalDirection2), tangent) > 0.0;
            double faceHandleDotProduct1 = Math.Abs(Vector.Dot(handle.Direction, normalDirection));
            double faceHandleDotProduct2 = Math.Abs(Vector.Dot(handle.Direction, normalDirection2));

            // The XOR applies to the comparison result because < binds tighter. Example:
            // isLeftSide true, |d·n1| 0.9, |d·n2| 0.1 gives true XOR false, which is true; swap
            // the two values and the result is false.
            return (isLeftSide ^ faceHandleDotProduct1 < faceHandleDotProduct2);
        }

        public void RestoreFromToolProxy(IInteractionContext context, IToolProxy toolProxy)
        {
            // The proxy is kept in lastProxy even when the cast fails and the field becomes null.
            lastProxy = toolProxy as PullToolProxy;
            if (this.lastProxy == null)
                return;
            PullToolProxy proxy = this.lastProxy;
            // This mapping runs opposite to the one in CreateToolProxy, moving the proxy's data
            // from its context through the window into this tool's context.
            Converter<IEvaluation, IEvaluation> mapping = eval => ((IHasSelection)this.CurrentContext).ConvertToContext(((IHasSelection)context).ConvertToWindow(eval));
            Matrix transform = this.CurrentContext.TransformToContext * context.TransformToWindow;
            // The selection cache is refreshed and the mode and options restored before
            // ResetHandles, so the rebuilt handles match the proxy's state before a focused handle
            // is picked from them.
            this.SelectionCache.Update(Window);
            this.PullSelectMode = proxy.PullSelectMode;
            this.Options.ExtrudeType = proxy.ExtrudeType;
            this.Options.PullMode = proxy.PullMode;
            this.Options.ThickenSurfaces = proxy.ThickenSurfaces;
            this.ResetHandles();
            IInteractionHandler handle;
            if (TryGetNewSelectedPullHandle(proxy, out handle))
                this.SelectedHandle = this.FocusedHandle = handle;
            if (proxy.EndPoint.HasValue)
                CreateRulerDimension(false);
            if (proxy.AnchorPoint.HasValue && this.AnchorPoint != null)
            {
                if (proxy.Anchor != null)
                {
                    // After moving the anchor, handleCenter is cleared and handles are rebuilt so
                    // they are positioned from the new anchor rather than a cached center.
                    this.AnchorPoint.SelectionPoint = new SelectionPoint(mapping(proxy.Anchor), transform * proxy.AnchorPoint.Value);
                    this.handleCenter = null;
                    this.ResetHandles();
                }
                if (proxy.EndPoint.HasValue)
                {
                    this.CreateRulerDimension(false);
                    // The ruler is measured as a shortest distance from the mapped anchor point.
                    this.RulerDimension.Geometry = new ShortestDistanceUIDimensionGeometry(transform * proxy.AnchorPoint.Value);
                }
            }
            bool handleReset = false;
            // Any selected stalker takes focus and marks the handles as reset, which is passed to
            // the ruler configuration.
            foreach (TransformToolDimensionStalker stalker in DimensionStalkers)
            {
                if (stalker.IsDimensionSelected)
                {
                    Window.RootUIObject.SetFocus(stalker);
                    handleReset = true;
                }
            }

            HandleUIDimension dimension = RulerDimension;
            if (dimension != null)
            {
                Tool.ConfigureRulerDimension(proxy, null, transform, mapping, dimension, handleReset, false);
            }
            else
            {
                // With no ruler to configure, handles are rebuilt once more so they reflect the
                // restored state.
                ResetHandles();
            }
        }

        /// <summary>
        /// Moves the existing ruler to match the proxy's end; does nothing for a deleted proxy or a
        /// missing or disposed ruler.
        /// </summary>
        private void UpdatePullToolProxyDimension(IInteractionContext context, PullToolProxy proxy)
        {
            if (proxy == null || proxy.IsDeleted)
                return;
            HandleUIDimension dimension = RulerDimension;
            if (dimension == null || dimension.IsDisposed)
                return;

            Matrix transform = this.CurrentContext.TransformToContext * context.TransformToWindow;
            TrackTransformHandle parent = dimension.Parent;
            Point3D? newEndPoint = proxy.EndPoint;
            // Cylinder handles use the ruler's own base point instead of the proxy's end, and that
            // point is transformed just the same.
            if (parent is PullCylinderHandle)
                newEndPoint = dimension.BasePoint;
            if (newEndPoint.HasValue)
                newEndPoint = transform * newEndPoint.Value;
            Point3D? point2;
            point2 = null;
            if (proxy.EndEvaluation != null)
            {
                point2 = parent.TryGetProjectedGeometry(proxy.EndEvaluation);
            }
            // A point projected from the end evaluation onto the handle's geometry replaces the
            // transformed end point and is used as is.
            if (point2.HasValue)
                newEndPoint = point2;
            bool handleReset = false;
            foreach (TransformToolDimensionStalker stalker in DimensionStalkers)
            {
                if (stalker.IsDimensionSelected)
                {
                    Window.RootUIObject.SetFocus(stalker);
                    handleReset = true;
                }
            }
            bool updatePosition = false;
            Point3D? newCenter = null;

            if (newEndPoint.HasValue)
            {
                // Angle rulers keep their base at the handle and point toward the end; with
                // newCenter null the direction runs from parent.Location. Other rulers put their
                // base point at the end.
                if (dimension.ValueInfo is AngleValueInfo)
                {
                    dimension.TrySetBasePoint(parent.Location);
                    dimension.TrySetDirection((newEndPoint.Value - (newCenter ?? parent.Location)).Direction, updatePosition);
                }
                else
                {
                    dimension.TrySetBasePoint(newEndPoint.Value);
                }
                // Focus goes to the dimension text only when no stalker claimed focus above.
                if (!handleReset)
                    dimension.RootUIObject.SetFocus(dimension.DimensionText);
            }
        }
        /// <summary>
        /// With two handles and a recorded side, the first handle is chosen if its side matches the
        /// proxy's, otherwise the last. For example, a proxy recording false and a first handle
        /// computing true selects the last handle; an unresolvable first handle selects nothing.
        /// </summary>
        private bool TryGetNewSelectedPullHandle(PullToolProxy proxy, out IInteractionHandler newSelectedHandle)
        {
            newSelectedHandle = null;
            if (this.Handles.Count != 2 || proxy.IsHandleInEdgeLeftSide == null)
                return false;
            IInteractionHandler firstMember = this.Handles.GetFirstMember();
            IInteractionHandler lastMember = this.Handles.GetLastMember();
            bool? isFirstHandleInEdgeLeftSide = this.IsHandleInEdgeLeftSide(firstMember as SelectablePullEdgeHandle);
            if (isFirstHandleInEdgeLeftSide != null)
            {
                newSelectedHandle = ((bool)isFirstHandleInEdgeLeftSide == proxy.IsHandleInEdgeLeftSide) ? firstMember : lastMember;
                return true;
            }
            return false;
        }
        #endregion

        #region ISteerableTool Members

        /// <summary>
        /// Returns the ruler of the first track transform handle that has one; only if none does is
        /// the dimension scheme's handle consulted, and it returns null when neither exists.
        /// </summary>
        public HandleUIDimension RulerDimension
        {
            get
            {
                foreach (TrackTransformHandle handle in TransformHandles.Filter<TrackTransformHandle>())
                {
                    HandleUIDimension dimension = handle.RulerDimension;
                    if (dimension != null)
                    {
                        return dimension;
                    }
                }
                if (dimScheme?.Handle != null)
                {
                    return dimScheme.Handle.RulerDimension;
                }
                return null;
            }
        }


        /// <summary>
        /// A selected stalker dimension takes priority over the ruler; if that stalker has no value
        /// the call fails even when a ruler exists.
        /// </summary>
        public bool TryGetDimensionValue(out double value, out ValueInfo valueInfo)
        {
            foreach (TransformToolDimensionStalker handle in DimensionStalkers)
            {
                if (handle.IsDimensionSelected)
                {
                    var _value = handle.Value;
                    if (_value == null)
                    {
                        return TryGetHelper.Failed(out value, out valueInfo);
                    }
                    value = _value.Value;
                    valueInfo = handle.ValueInfo;
                    return true;
                }
            }
            UIDimension rulerDimension = RulerDimension;
            if (rulerDimension == null)
            {
                return TryGetHelper.Failed(out value, out valueInfo);
            }
            value = rulerDimension.Value;
            valueInfo = rulerDimension.ValueInfo;
            return true;
        }

        /// <summary>
        /// Writes to the first selected stalker, otherwise to the ruler; returns false only when
        /// neither is available.
        /// </summary>
        public bool SetDimensionValue(double value)
        {
            foreach (TransformToolDimensionStalker handle in DimensionStalkers)
            {
                if (handle.IsDimensionSelected)
                {
                    handle.SetValue(value);
                    return true;
                }
            }
            UIDimension rulerDimension = RulerDimension;
            if (rulerDimension == null)
            {
                return false;
            }
            rulerDimension.SetDimensionValue(value);
            return true;
        }

        #endregion

    }
}
