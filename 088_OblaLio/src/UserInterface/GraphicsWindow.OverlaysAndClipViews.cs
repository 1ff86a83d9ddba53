/*
 * Holds several groups of graphics-window state and the operations that keep them consistent: a
 * stack of selection post-filters, overlay and physics appearance overrides, the clip view, camera
 * transforms, and scene background and environment settings. The last filter in the stack is the
 * active one; pushing or popping it can trigger RefilterSelection, which prunes the current hit,
 * the selection, secondary selection and highlight lists and the preselection. Appearance changes
 * go into two dictionaries, mark appearTableDirty, and usually end in UpdateScenes. Clip view
 * getters prefer values from an active IClipViewHandler over the stored fields, and camera
 * transforms record an undo action before replacing the scene projection.
 */
#pragma warning disable SA1649 // Source file must have header file name
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using OblaLio.Geometry;
    using Math = System.Math;

    public abstract partial class GraphicsWindow : AbstractControl, IAnalysisFaceCurvatureOptions, IAnalysisGridOptions, IAnalysisEdgeCurvatureOptions, IInteractionWindow, IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound, IHasBeamProfileManager, IHasBlockManager, IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed, IDisposable, IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext, IDocHolder, ICustomRender, System.Configuration.IPersistComponentSettings, OblaLio.ICloneable<GraphicsWindow>, System.ICloneable
    {
        /// <summary>
        /// Gets or sets the modification options.
        /// </summary>
        /// <value>The modification options.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal OblaLio.ModificationOptions ModificationOptions
        {
            // Builds a new options object on every read, taking the first three flags from the
            // stored options but the fourth from Modify3D, so callers always see the current
            // Modify3D state.
            get
            {
                return new OblaLio.ModificationOptions(this.modificationOptions.MaintainMirrorRelationships, this.modificationOptions.MaintainConnectivity, this.modificationOptions.MaintainOffsetRelationships, this.Modify3D);
            }
            set
            {
                // Setting an equal value returns early, so the mirror faces are not cleared or
                // refreshed.
                if (this.modificationOptions == value) return;

                // Only a change in the mirror flag touches the mirror datum display. Turning the
                // flag off clears the mirror faces before they are refreshed. This runs before the
                // new options are stored.
                if (value.MaintainMirrorRelationships != this.modificationOptions.MaintainMirrorRelationships)
                {
                    if (!value.MaintainMirrorRelationships)
                        this.MirrorDatumDisplay.ClearMirrorFaces();
                    this.MirrorDatumDisplay.UpdateMirrorFaces();
                }

                this.modificationOptions = value;
            }
        }

        public bool IsSketchConversionEnabled
        {
            get { return this.isSketchConversionEnabled; }
            set { this.isSketchConversionEnabled = value; }
        }

        public void ClearPersistentRootUIObject()
        {
            this.persistentRootUIObject.ClearAll();
        }

        public RootUIObject PersistentRootUIObject
        {
            get { return this.persistentRootUIObject; }
        }

        public void ClearRootUIObject()
        {
            this.rootUIObject.ClearAll();
        }

        public RootUIObject RootUIObject
        {
            get { return this.rootUIObject; }
        }

        public bool DeferSection
        {
            get { return this.deferSection; }
            // An unchanged value returns early, so FixLastSketchPlane runs only on a real change.
            // It receives true when deferring is switched off and false when it is switched on.
            set
            {
                if (value == this.deferSection) return;

                this.deferSection = value;
                this.FixLastSketchPlane(!value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show cross sections].
        /// </summary>
        /// <value><c>true</c> if [show cross sections]; otherwise, <c>false</c>.</value>
        public virtual bool ShowCrossSections
        {
            get
            {
                // Under the newer section modes, cross sections show when sections are on and
                // either the user setting is on or the mode is Sections. Otherwise the active
                // tool's section requirement decides instead of the mode.
                if (LegacyHelper.NewSectionModes)
                {
                    return ShowSection &&
                           (UserSettings.Default.ShowCrossSections || SectionMode == SectionMode.Sections);
                }
                // With no active tool, only the user setting can turn cross sections on in this
                // branch.
                return ShowSection &&
                       (UserSettings.Default.ShowCrossSections ||
                        (ActiveTool != null &&
                         (ActiveTool.SectionRequirement == ToolSectionRequirement.ForceSectionSketchPlane ||
                          ActiveTool.SectionRequirement == ToolSectionRequirement.DefaultIsSectionSketchPlane ||
                          ActiveTool.SectionRequirement == ToolSectionRequirement.ForceNormalToAndShowCrossSections)));
            }
        }

        public ICustomSelection CustomSelection
        {
            get { return this.customSelection; }
        }

        public bool TrackGdtEncoding { get; set; }
        public bool TrackGdtEncodedSymbols { get; set; }
        public bool TrackGdtEncodedFaces { get; set; }

        public bool DimEncodedSymbols
        {
            get { return this.dimEncodedSymbols; }
        }

        public void SetDimEncodedSymbols(bool dim, bool updateScenes)
        {
            // Scenes are updated only when the value really changes and the caller asks for it, so
            // several flags can be set before a single update.
            if (this.dimEncodedSymbols != dim)
            {
                this.dimEncodedSymbols = dim;
                if (updateScenes)
                    this.UpdateScenes();
            }
        }

        public bool DimEncodedFaces
        {
            get { return this.dimEncodedFaces; }
        }

        public void SetDimEncodedFaces(bool dim, bool updateScenes)
        {
            if (this.dimEncodedFaces != dim)
            {
                this.dimEncodedFaces = dim;
                // Unlike the symbol flag, which calls UpdateScenes with no arguments, this uses
                // the All update type with true.
                if (updateScenes)
                    this.UpdateScenes(UpdateSceneType.All, true);
            }
        }

        public bool IdentifyViewPort
        {
            get { return this.identifyViewPort; }
        }

        public bool SetIdentifyViewPort(bool identify, bool update)
        {
            // The previous value is returned so a caller can restore it after a temporary change.
            var prevValue = this.identifyViewPort;
            if (this.identifyViewPort != identify)
            {
                this.identifyViewPort = identify;
                // Invalidate(true) also repaints child controls.
                if (update) this.Invalidate(true);
            }

            return prevValue;
        }

        /// <summary>
        /// Backed by the showMetrics field.
        /// </summary>
        public bool ShowAmiMeshQuality
        {
            get
            {
                return this.showMetrics;
            }
        }

        public void SetShowAmiMeshQuality(bool show, bool update)
        {
            if (this.showMetrics != show)
            {
                this.showMetrics = show;
                if (update)
                    this.UpdateScenes(UpdateSceneType.All, false);
            }
        }

        public bool ShowAmiMeshDisplayOptions { get; set; }

        /// <summary>
        /// Gets or sets whether construction lines should be extended to a fill the viewport.
        /// </summary>
        /// <value>If <see langword="true"/>, construction lines are extended from infinite to a defined finite length.  If <see langword="false"/>, infinite construction lines remain drawn as original/infinite.</value>
        public bool ExtendConstructionLines
        {
            get
            {
                return this.extendConstructionLines;
            }

            set
            {
                this.extendConstructionLines = value;
            }
        }

        /// <summary>
        /// Pushes the specified filter on top of the filter stack.
        /// </summary>
        /// <param name="filter">The <see cref="ISelectionPostFilter"/> to be pushed.</param>
        /// <param name="tryRefilter">if set to <see langword="true" />, then we issue a refilter on the selection if the current filter changes as a result of the push.</param>
        /// <param name="shouldNotifyFilteredOutSelectionChange">if set to <see langword="true" />, the selection is refiltered as with <paramref name="tryRefilter"/>, so the change the filter makes to it is raised.</param>
        /// <returns><see langword="true" /> if the pushed filter is the current filter, <see langword="false" />, otherwise.</returns>
        public bool PushSelectionPostFilter(ISelectionPostFilter filter, bool tryRefilter = true, bool shouldNotifyFilteredOutSelectionChange = false)
        {
            // The top filter is captured before the push so it can be compared by reference with
            // the new top.
            ISelectionPostFilter prevFilter = this.CurrentSelectionPostFilter;

            this.selectionPostFilters.Add(filter);

            bool wasRefiltered = false;
            // When both flags are false, nothing is refiltered and the result is false, even if
            // the new filter became the top.
            if (tryRefilter || shouldNotifyFilteredOutSelectionChange)
            {
                // Pushing the filter that is already on top, or pushing null over an empty stack
                // (both read as None), leaves the top unchanged, so no refilter runs.
                wasRefiltered = (this.CurrentSelectionPostFilter != prevFilter);
                if (wasRefiltered)
                    this.RefilterSelection();
            }

            return wasRefiltered;
        }

        /// <summary>
        /// Pops a filter from the filter stack if it is found in the stack.
        /// </summary>
        /// <param name="filter">The <see cref="ISelectionPostFilter"/> to be popped.</param>
        /// <param name="tryRefilter">if set to <see langword="true" />, then we issue a refilter on the selection if the current filter changes as a result of the pop.</param>
        /// <param name="shouldNotifyFilteredOutSelectionChange">if set to <see langword="true" />, the selection is refiltered as with <paramref name="tryRefilter"/>.</param>
        /// <returns><see langword="true" /> if the popped filter becomes the current filter, <see langword="false" />, otherwise.</returns>
        public bool PopSelectionPostFilter(ISelectionPostFilter filter, bool tryRefilter = true, bool shouldNotifyFilteredOutSelectionChange = false)
        {
            ISelectionPostFilter prevFilter = this.CurrentSelectionPostFilter;

            bool found = false;
            // Scans from the top down and removes only the topmost occurrence, so a filter pushed
            // twice must be popped twice. A filter that is not in the stack leaves the list
            // unchanged.
            for (int i = selectionPostFilters.Count - 1; i >= 0; i--)
            {
                if (selectionPostFilters[i] == filter)
                {
                    this.selectionPostFilters.RemoveAt(i);
                    found = true;
                    break;
                }
            }

            bool wasRefiltered = false;
            if (tryRefilter || shouldNotifyFilteredOutSelectionChange)
            {
                // The result is true only when a refilter was allowed and the top filter changed.
                // Popping a filter that was below the top does not change the top, so the result
                // is false.
                wasRefiltered = (this.CurrentSelectionPostFilter != prevFilter);
                if (wasRefiltered)
                    this.RefilterSelection();
            }

            return wasRefiltered;
        }

        /// <summary>
        /// Gets the current filter on the top of the filter stack.
        /// </summary>
        /// <value>The current <see cref="ISelectionPostFilter"/> .</value>
        public ISelectionPostFilter CurrentSelectionPostFilter
        {
            get
            {
                // The list is used as a stack whose top is the last element. An empty stack or a
                // null top both read as SelectionPostFilter.None, so callers never get null here.
                int filterCount = this.selectionPostFilters.Count;
                if (filterCount < 1)
                    return SelectionPostFilter.None;

                ISelectionPostFilter filter = this.selectionPostFilters[filterCount - 1];
                if (filter == null) filter = SelectionPostFilter.None;

                return filter;
            }
        }

        /// <summary>
        ///  Rebuilds the current selection using the filters in the filter stack.
        /// </summary>
        public void RefilterSelection()
        {
            // The current hit is checked against the raw top of the stack before the early return
            // below, so it is pruned even when the top reads as None.
            if (!this.CurrentHit.IsEmpty && !this.FilterSelection(this.CurrentHit))
                this.CurrentHit = SelectionHit.Empty;

            ISelectionPostFilter filter = this.CurrentSelectionPostFilter;
            // With no active filter, the selection lists are left untouched.
            if (filter == null || ReferenceEquals(filter, SelectionPostFilter.None))
                return;

            // A selection point is kept only if the filter accepts it and it also passes the
            // physics-object and lightweight-object checks for the active tool.
            SelectionPoint.SelectionFilter checker =
            delegate (IEvaluation eval, bool isPreselection)
            {
                return filter.IsValid(eval, isPreselection)
                    && SelectionHitList.CheckPhysicsObject(eval, this.ActiveTool)
                    && SelectionHitList.CheckLightweightObject(eval, this.ActiveTool);
            };

            int before = this.WindowContext.SelectionPoints.Count;
            // Each list is replaced with a new List built from the filtered walk rather than
            // edited in place.
            this.WindowContext.SelectionPoints = new List<SelectionPoint>(SelectionPoint.WalkSelectionPoints(
                 this.WindowContext.SelectionPoints, checker));

            if (before != this.WindowContext.SelectionPoints.Count)
                Trace.WriteLine("Different");

            // Secondary selection and highlight points pass through the same checker as the
            // primary selection.
            this.WindowContext.SecondarySelectionPoints = new List<SelectionPoint>(SelectionPoint.WalkSelectionPoints(
                this.WindowContext.SecondarySelectionPoints, checker));

            this.WindowContext.HighlightPoints = new List<SelectionPoint>(SelectionPoint.WalkSelectionPoints(
                this.WindowContext.HighlightPoints, checker));

            IEvaluation preselection = this.WindowContext.Preselection;
            if (preselection != null)
            {
                // The preselection goes through the same three checks, but with isPreselection
                // passed as false. If any check fails, it is cleared.
                if (!filter.IsValid(preselection, false)
                    || !SelectionHitList.CheckPhysicsObject(preselection, this.ActiveTool)
                    || !SelectionHitList.CheckLightweightObject(preselection, this.ActiveTool))
                    this.WindowContext.Preselection = null;
            }
        }

        /// <summary>
        /// Unlike RefilterSelection, this reads the list directly and applies only the filter's
        /// IsValid check. An empty hit, an empty stack or a null top all count as passing.
        /// </summary>
        private bool FilterSelection(SelectionHit hit)
        {
            if (hit.IsEmpty)
                return true;

            int filterCount = this.selectionPostFilters.Count;
            if (filterCount < 1)
                return true;

            ISelectionPostFilter filter = this.selectionPostFilters[filterCount - 1];
            if (filter == null) return true;

            return filter.IsValid(hit.TargetEvaluation, false);
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Get a handle to the <see cref="OblaLio.EditBlend" /> class for this window.
        /// This class shouldn't be used for the main design window.
        /// </summary>
        public OblaLio.EditBlend EditBlend
        {
            get
            {
                { return this.editBlend; }
            }
        }

        public bool IsEditBlend()
        {
            return this.EditBlend.IsEditBlend();
        }

        /// <summary>
        /// Get a handle to the <see cref="OblaLio.InternalRound" /> class for this window.
        /// This class shouldn't be used for the main design window.
        /// </summary>
        public OblaLio.InternalRound InternalRound
        {
            get { return internalRound; }
        }

        /// <summary>
        /// Get a handle to the <see cref="OblaLio.BeamProfileManager" /> class for this window.
        /// This class shouldn't be used for the main design window.
        /// </summary>
        public OblaLio.BeamProfileManager BeamProfileManager
        {
            get { return this.beamProfileManager; }
        }

        /// <summary>
        /// Get a handle to the <see cref="OblaLio.BlockManager" /> class for this window.
        /// This class shouldn't be used for the main design window.
        /// </summary>
        public OblaLio.BlockManager BlockManager
        {
            get { return this.blockManager; }
        }

        /// <summary>
        /// Obsolete. Used to return a ISheetMetalManager, now just returns the internally used singleton sheetmetal manager of type
        /// SheetMetalManager.
        /// </summary>
        public SheetMetalManager SheetMetalManager
        {
            get { return this.sheetMetalManager; }
        }

        public override string ToString()
        {
            try
            {
                // Any exception while building or converting the format falls back to the base
                // ToString, so ToString does not throw from here.
                return (string)this.StringFormat;
            }
            catch
            {
                return base.ToString();
            }
        }

        protected virtual OblaLio.StringFormat StringFormat
        {
            get
            {
                // Adds the disposed state and Id first, so they appear even if reading Object
                // fails below.
                OblaLio.StringFormat format = new OblaLio.StringFormat(this);
                if (this.IsDisposed)
                    format.AddStatement("Disposed");
                format.AddProperty("Id", this.Id);
                try
                {
                    // Object is read under a graph traversal lock created with the value 20. If
                    // the lock times out or reading Object throws, the exception message is added
                    // in its place.
                    using (new Document.TraversalLock(LockType.Graph, 20))
                        format.AddProperty("Object", StringHelper.SafeToString(this.Object));
                }
                catch (LockTimeoutException ex)
                {
                    format.AddStatement(ex.Message);
                }
                catch (Exception ex)
                {
                    format.AddStatement(ex.Message);
                }

                return format;
            }
        }

        /// <summary>
        /// Updates graphics window's watermark display based on current document
        /// </summary>
        private void UpdateWaterMark()
        {
            // Returns at once when RuntimeHelper.WindowsSystem is Any, leaving any existing
            // watermark unchanged.
            if (RuntimeHelper.WindowsSystem == WindowsSystem.Any) return;

            string watermark = OblaLio.Document.GetWatermarkForDocument(this.Document);
            if (!string.IsNullOrEmpty(watermark))
            {
                // A watermark is recreated only when its text changes. The old one is disposed
                // first, and it is disposed and cleared when the document has no watermark.
                if (this.waterMark == null)
                    this.waterMark = new WaterMark(watermark);
                else if (this.waterMark.Text != watermark)
                {
                    this.waterMark.Dispose();
                    this.waterMark = new WaterMark(watermark);
                }
            }
            else if (this.waterMark != null)
            {
                this.waterMark.Dispose();
                this.waterMark = null;
            }
        }

        public IList<IInteractionHandler> Handles
        {
            get
            {
                // Returns a shared empty list instead of null when no tool is active.
                if (this.ActiveTool == null)
                    return Collections.EmptyList<IInteractionHandler>.Default;
                return this.ActiveTool.Handles;
            }
        }

        /// <summary>
        /// Prefers the tool's selected handle if it is of the requested type, then falls back to
        /// the tool's interaction handler. Returns null when there is no tool or neither matches.
        /// </summary>
        private THandler GetActiveHandler<THandler>()
            where THandler : class
        {
            IInteractionTool activeTool = this.ActiveTool;
            if (activeTool == null) return null;

            THandler selectedHandle = activeTool.SelectedHandle as THandler;
            if (selectedHandle != null)
                return selectedHandle;

            return activeTool.InteractionHandler as THandler;
        }

        public IInteractionHandler InteractionHandler
        {
            get
            {
                if (this.ActiveTool == null) return null;
                return this.ActiveTool.InteractionHandler;
            }
        }

        public Collections.MultiValueDictionary<RenderSketchItem, IEvaluation> DemandSweepSketchDisplays()
        {
            return this.SweepSketchDisplays.DemandDisplays(this);
        }

        public ICollection<INominalFace> DemandFaceControlPoints(GraphicsScene scene)
        {
            return this.SweepSketchDisplays.DemandFaceControlPoints(scene);
        }

        public bool IsFaceBeingTweaked(INominalFace nomFace, out bool isAnyFaceBeingTweaked)
        {
            return this.SweepSketchDisplays.Contains(nomFace, this, out isAnyFaceBeingTweaked);
        }

        public bool EnableHitTestForUnloadedParts
        {
            get
            {
                return this.FilterSettings.LightweightComponents;
            }
        }

        private void InvalidateSectionSketches()
        {
            if (this.SectionSketches != null)
                this.SectionSketches.Invalidate();
        }

        public bool AddTransientGeometry(IEvaluation eval, Point3D? point)
        {
            // The manager receives the window's Object, the section state and the active view's
            // screen plane and scene box. Only when it reports a change are deleted objects
            // removed from the window context and the scenes updated.
            if (this.transientGeometryManager.AddTouched(eval, point, (IEvaluation)this.Object, ShowSection, this.ActiveView.ScreenPlane, this.ActiveView.SceneBox))
            {
                this.InternalWindowContext.RemoveDeletedObjects();
                this.UpdateScenes();

                return true;
            }

            return false;
        }

        public virtual bool CanHitTestDatumInterior
        {
            get
            {
                return this.canHitTestDatumInterior;
            }
            set
            {
                this.canHitTestDatumInterior = value;
            }
        }

        public IViewHandler CreateViewPanHandler()
        {
            return new ViewPanHandler(this);
        }

        public IViewHandler CreateViewRotationHandler()
        {
            return new ViewRotationHandler(this);
        }

        public IViewHandler CreateViewSnapHandler()
        {
            return new ViewSnapHandler(this);
        }
        public bool IsPointInDialogButton(GraphicsScene scene, System.Drawing.Point pt)
        {
            // Checks the rectangles of every control in every dialog of the scene and returns true
            // on the first one that contains the point.
            var dialogs = OblaLio.UserInterface.DxUI.DialogResourceManager.Instance.GetDialogs(scene);

            foreach (OblaLio.UserInterface.DxUI.Dialog dialog in dialogs)
            {
                var controls = dialog.Controls;

                foreach (OblaLio.UserInterface.DxUI.Control control in controls)
                {
                    var rect = control.ComponentRectangle;
                    if (rect.Contains(pt))
                        return true;

                }
            }
            return false;
        }

        public bool IsRedlineComponentTransparent(IPart rootPart, OblaLio.IComponent[] path)
        {
            // True only for a redline root part whose first path component is not a redline
            // component. An empty path gives false.
            return rootPart is IRedlinePart && path.Length > 0 && !(path[0] is IRedlineComponent);
        }

        public OverlayAppearance GetMasterOverlayAppearance(IEvaluation eval)
        {
            OverlayAppearance appear;
            // Overlay appearances are keyed by the master occurrence, so every occurrence of the
            // same master shares one entry.
            if (eval != null && this.overlayAppearTable.TryGetValue(Occurrence.GetMaster(eval), out appear))
                return appear;

            return null;
        }

        public OverlayAppearance GetOverlayAppearance(IEvaluation eval)
        {
            if (eval != null)
            {
                OverlayAppearance appear;
                // The overlay table, keyed by master, is checked before the physics table, which
                // is keyed by the exact evaluation, so an overlay entry takes precedence.
                if (this.overlayAppearTable.TryGetValue(Occurrence.GetMaster(eval), out appear))
                    return appear;

                if (this.physicsAppearTable.TryGetValue(eval, out appear))
                    return appear;
            }

            return null;
        }

        public void SetOverlayAppearance(IEvaluation eval, OverlayAppearance appear, bool invalidate = true)
        {
            if (eval != null)
            {
                // Replaces any existing entry for the master. A null evaluation is ignored.
                this.overlayAppearTable[Occurrence.GetMaster(eval)] = appear;
                this.appearTableDirty = true;

                // Hidden lines are invalidated only when the appearance sets visibility, because
                // only a visibility override changes hidden-line output.
                if (appear.IsVisible != null)
                    GraphicsSceneContext.InvalidateHiddenLines(this);

                if (invalidate)
                    this.UpdateScenes(UpdateSceneType.All, true);
            }
        }

        public void RemoveOverlayAppearance(IEvaluation eval, bool invalidate = true)
        {
            if (eval != null)
            {
                IEvaluation parent = Occurrence.GetMaster(eval);

                OverlayAppearance existing;
                // Nothing happens if the master has no entry, so no dirty flag is set and no
                // update runs.
                if (this.overlayAppearTable.TryGetValue(parent, out existing))
                {
                    this.overlayAppearTable.Remove(parent);
                    this.appearTableDirty = true;

                    // The removed entry's visibility override decides whether hidden lines must be
                    // recomputed.
                    if (existing.IsVisible != null)
                        GraphicsSceneContext.InvalidateHiddenLines(this);

                    if (invalidate)
                        this.UpdateScenes(UpdateSceneType.All, true);
                }
            }
        }

        public void ClearAllOverlayAppearances()
        {
            if (this.overlayAppearTable.Count > 0)
            {
                // Hidden lines are invalidated at most once, as soon as any entry carries a
                // visibility override.
                foreach (OverlayAppearance value in this.overlayAppearTable.Values)
                {
                    if (value.IsVisible != null)
                    {
                        GraphicsSceneContext.InvalidateHiddenLines(this);
                        break;
                    }
                }

                this.appearTableDirty = true;
                this.overlayAppearTable.Clear();
                // This clear always updates the scenes when there were entries. It has no flag to
                // skip the update.
                this.UpdateScenes(UpdateSceneType.All, true);
            }
        }

        public void SetPhysicsAppearance(IEvaluation eval, OverlayAppearance appear, bool invalidate = true)
        {
            if (eval != null)
            {
                // Unlike overlay appearances, physics appearances are keyed by the evaluation
                // itself, not its master.
                this.physicsAppearTable[eval] = appear;
                this.appearTableDirty = true;

                if (appear.IsVisible != null)
                    GraphicsSceneContext.InvalidateHiddenLines(this);

                if (invalidate)
                    this.UpdateScenes(UpdateSceneType.All, true);
            }
        }

        public void RemovePhysicsAppearance(IEvaluation eval, bool invalidate = true)
        {
            OverlayAppearance existing;
            if (eval != null && this.physicsAppearTable.TryGetValue(eval, out existing))
            {
                this.physicsAppearTable.Remove(eval);
                this.appearTableDirty = true;

                if (existing.IsVisible != null)
                    GraphicsSceneContext.InvalidateHiddenLines(this);

                if (invalidate)
                    this.UpdateScenes(UpdateSceneType.All, true);
            }
        }

        /// <summary>
        /// An empty table returns at once, so no dirty flag is set and no update runs.
        /// </summary>
        public void ClearAllPhysicsAppearances(bool invalidate = true)
        {
            if (this.physicsAppearTable.Count > 0)
            {
                foreach (OverlayAppearance value in this.physicsAppearTable.Values)
                {
                    if (value.IsVisible != null)
                    {
                        GraphicsSceneContext.InvalidateHiddenLines(this);
                        break;
                    }
                }

                this.appearTableDirty = true;
                this.physicsAppearTable.Clear();

                if (invalidate)
                    this.UpdateScenes(UpdateSceneType.All, true);
            }
        }

        public void ResumeGraphics()
        {
            // BeginInvoke queues the scrollbar check on the window's message loop, so it runs
            // after the current call returns.
            if (this.NeedUpdateScrollbars)
                BeginInvoke(new MethodInvoker(CheckUpdateScrollbars));
        }

        public virtual void ClearRenderList()
        {
            this.ClearPhysicsRootItem();
            GraphicsSceneContext.ClearPhysicsConditionGraphics();
        }

        public MeshSectionManager MeshSectionManager
        {
            get { return meshSectionManager; }
        }

        public ClipViewShape ClipViewShape
        {
            get
            {
                // While a clip-view handler is the interaction handler, the shape reads as Box
                // whatever value is stored.
                return (this.InteractionHandler is IClipViewHandler) ? ClipViewShape.Box : this.clipViewShape;
            }
            set { this.clipViewShape = value; }
        }

        /// <summary>
        /// WARNING - use Api.CreateClipView
        /// </summary>
        public void CreateClipView(ClipViewShape type, IFrame frame, double radius)
        {
            // Stores the shape, frame and radius and marks the clip view as set before one full
            // scene update.
            this.clipViewShape = type;
            this.clipViewFrame = frame;
            this.clipViewRadius = radius;
            this.isClipViewSet = true;
            this.UpdateScenes(UpdateSceneType.All, false);
        }

        /// <summary>
        /// Returns true if clip view is set
        /// </summary>
        public bool IsClipViewSet
        {
            get
            {
                // An active clip-view handler that reports a clip view counts as set even when the
                // stored flag is false.
                IClipViewHandler handler = this.InteractionHandler as IClipViewHandler;
                if (handler != null && handler.IsClipViewSet)
                    return true;

                return this.isClipViewSet;
            }
        }

        public bool ClipViewContains(Point3D point)
        {
            // A sphere test that uses the squared distance to avoid a square root. With origin
            // (0,0,0) and radius 2, the point (1,1,1) gives 3 < 4 and is inside. The point (2,0,0)
            // gives 4, which is not less than 4, so points on the boundary are outside. Returns
            // false when no clip view is set.
            if (this.IsClipViewSet)
            {
                Point3D origin = this.ClipViewFrame.Origin;
                double radius = this.ClipViewRadius;
                return (point - origin).MagnitudeSquared < (radius * radius);
            }

            return false;
        }

        public void SelectClipView()
        {
            // Only the first root part gets a clip view instance, which becomes the whole
            // selection. With no root parts nothing changes.
            foreach (IPart part in DesignContextHelper.WalkRootParts<IDesignContext>(this.RootContext))
            {
                this.clipViewInstance = new ClipView(part, this);
                this.RootContext.Selection = new IEvaluation[] { this.clipViewInstance };
                break;
            }
        }

        public void ClearClipView()
        {
            // The stored shape and radius are kept, so a later clip view starts from them unless
            // CreateClipView replaces them.
            this.clipViewInstance = null;
            this.clipViewFrame = null;
            this.isClipViewSet = false;
            // The selection is cleared only if the single selected object is a clip view, leaving
            // any other selection alone.
            if (this.RootContext.SingleSelection is IClipView)
                this.RootContext.SingleSelection = null;
            this.UpdateScenes(UpdateSceneType.All, false);
        }

        /// <summary>
        /// Returns the ClipView frame. If a clip view interaction is enabled it
        /// will return its start position/frame, otherwise it will return
        /// the current clip view frame. (Use <see cref="IClipView"/> for
        /// modifying the clip view frame.)
        /// </summary>
        public IFrame ClipViewFrame
        {
            get
            {
                // During a clip-view interaction the handler's frame is returned instead of the
                // stored field.
                IClipViewHandler handler = this.InteractionHandler as IClipViewHandler;
                if (handler != null && handler.IsClipViewSet)
                    return handler.GetClipViewFrame();

                return this.clipViewFrame;
            }
        }

        /// <summary>
        /// Transforms clip view.
        /// </summary>
        /// <param name="transform">A transformation matrix</param>
        /// <param name="addUndo">Enables undo match</param>
        public void TransformClipView(Matrix transform, bool addUndo)
        {
            // The undo action captures the stored shape, frame and radius before the transform, so
            // undo can restore the earlier frame.
            if (addUndo)
                this.Session.AddUndoAction(new UndoClipView(this.Id, true, clipViewShape,
                    clipViewFrame, clipViewRadius), UndoActionType.Match);

            // Works on the stored frame field, not on the handler's frame that ClipViewFrame may
            // return.
            this.clipViewFrame = this.clipViewFrame.CreateTransformedCopy(transform);
        }

        /// <summary>
        /// Returns the clip view size. If a clip view interaction is enabled it
        /// will return its start size, otherwise it will return
        /// the current clip view size
        /// </summary>
        public double ClipViewRadius
        {
            get
            {
                IClipViewHandler handler = this.InteractionHandler as IClipViewHandler;
                // GetClipViewRadius is called with false.
                if (handler != null && handler.IsClipViewSet)
                    return handler.GetClipViewRadius(false);

                return this.clipViewRadius;
            }
            set { this.clipViewRadius = value; }
        }

        public Box GetClipViewBoundingBox(Matrix trans)
        {
            if (this.IsClipViewSet)
            {

                // The box is the axis-aligned cube of side twice the radius around the clip
                // origin. For centre (1,2,3) and radius 0.5 it spans (0.5,1.5,2.5) to
                // (1.5,2.5,3.5). It is then transformed unless the matrix is the identity, and is
                // empty when no clip view is set.
                Point3D cent = this.ClipViewFrame.Origin;
                double rad = this.ClipViewRadius;
                double xmin = cent.X - rad;
                double ymin = cent.Y - rad;
                double zmin = cent.Z - rad;
                double xmax = cent.X + rad;
                double ymax = cent.Y + rad;
                double zmax = cent.Z + rad;
                Box boundingBox = new Box(xmin, ymin, zmin, xmax, ymax, zmax);
                if (!trans.IsIdentity)
                    boundingBox = trans * boundingBox;
                return boundingBox;
            }

            return Box.Empty;
        }

        public void TransformCamera(GraphicsScene scene, Matrix transform, bool addUndo = true)
        {
            // The undo action is recorded before the projection changes, and the caller can skip
            // it.
            if (addUndo)
                this.Session.AddUndoAction(new UndoTransformCamera(this.Id, scene.SceneIndex), UndoActionType.Match);

            //transform is camera's transformation, so transform's inverse is the transformation for the rest of the scene
            Matrix newProjection = scene.Projection * transform.Inverse;

            scene.Projection = newProjection;
        }

        public void TransformCameraPosition(GraphicsScene scene, Matrix trans, bool pinCamTarget)
        {
            // Unlike TransformCamera, this always records an undo action.
            this.Session.AddUndoAction(new UndoTransformCameraPosition(this.Id, scene.SceneIndex), UndoActionType.Match);

            //transform is camera's transformation, so transform's inverse is the transformation for the rest of the scene
            Matrix newProjection = scene.Projection * trans.Inverse;

            // When the target is pinned, the new projection is adjusted so the scene rotates about
            // the model-space target instead of only being moved by the inverse transform.
            if (pinCamTarget)
            {
                // A copy of the new projection whose last element is replaced by the scene's world
                // scale.
                Matrix newProjectionZoom = new Matrix(newProjection.A00, newProjection.A01, newProjection.A02, newProjection.A03, newProjection.A10, newProjection.A11, newProjection.A12, newProjection.A13, newProjection.A20, newProjection.A21, newProjection.A22, newProjection.A23, newProjection.A30, newProjection.A31, newProjection.A32, scene.WorldScale);

                Point3D camTarget = newProjectionZoom * (scene.WorldProjection.Inverse * scene.CameraTarget);
                Point3D camPos = scene.WorldProjection.Inverse * scene.CameraPosition;
                Point3D modelCamPos = newProjectionZoom.Inverse * scene.CameraPosition;
                Point3D modelCamTarget = newProjectionZoom.Inverse * camTarget;
                // The rotation axis is normal to the plane through the target and the old and new
                // camera positions. If they are collinear the axis is zero and no rotation is
                // applied.
                Direction axis = Vector.Cross(modelCamPos - modelCamTarget, camPos - modelCamTarget).Direction;
                if (!axis.IsZero)
                {
                    double angle;
                    // The clockwise angle, viewed along the negated axis, from the world-space
                    // camera direction to the model-space camera direction, both measured from the
                    // target.
                    Vector.TryGetAngleClockwiseViewedInDir(camPos - modelCamTarget, modelCamPos - modelCamTarget, -axis, out angle);
                    Matrix camRot = Matrix.CreateRotationAboutPoint(modelCamTarget, axis, angle);
                    newProjection = scene.Projection * camRot;
                    Matrix newProjectionZoom2 = new Matrix(newProjection.A00, newProjection.A01, newProjection.A02, newProjection.A03, newProjection.A10, newProjection.A11, newProjection.A12, newProjection.A13, newProjection.A20, newProjection.A21, newProjection.A22, newProjection.A23, newProjection.A30, newProjection.A31, newProjection.A32, scene.WorldScale);

                    camTarget = newProjectionZoom2 * (scene.WorldProjection.Inverse * scene.CameraTarget);
                    modelCamPos = newProjectionZoom2 * modelCamPos;

                    // Keeps only the Z component of the camera position. For example, (3,4,5)
                    // becomes (0,0,5).
                    modelCamPos = Point3D.Origin + Direction.DirZ * Vector.Dot(modelCamPos - Point3D.Origin, Direction.DirZ);

                    scene.SetCameraPositionInternal(modelCamPos);
                }

                // The target is also reduced to its Z component, so camera and target both lie on
                // the Z axis.
                camTarget = Point3D.Origin + Direction.DirZ * Vector.Dot(camTarget - Point3D.Origin, Direction.DirZ);

                Vector camDir = camTarget - scene.CameraPosition;

                //protect against camera pos. and target points being equal which causes normalize/magnitude errors
                if (camDir.Magnitude < 1e-06 || Vector.Dot(camDir, Direction.DirZ) > 0)
                {
                    camTarget = scene.CameraPosition - Direction.DirZ * 1e-06;
                }

                scene.SetCameraTargetInternal(camTarget);
            }

            // Runs whether or not the target was pinned. Without pinning, only the inverse
            // transform is applied.
            scene.Projection = newProjection;
        }

        /// <summary>
        /// Mirrors TransformCameraPosition with the roles of camera position and target swapped:
        /// the rotation is about the model-space camera position and the target is re-placed.
        /// </summary>
        public void TransformCameraTarget(GraphicsScene scene, Matrix trans, bool pinCamPosition)
        {
            this.Session.AddUndoAction(new UndoTransformCameraTarget(this.Id, scene.SceneIndex), UndoActionType.Match);

            //transform is camera's transformation, so transform's inverse is the transformation for the rest of the scene
            Matrix newProjection = scene.Projection * trans.Inverse;

            if (pinCamPosition)
            {
                Matrix newProjectionZoom = new Matrix(newProjection.A00, newProjection.A01, newProjection.A02, newProjection.A03, newProjection.A10, newProjection.A11, newProjection.A12, newProjection.A13, newProjection.A20, newProjection.A21, newProjection.A22, newProjection.A23, newProjection.A30, newProjection.A31, newProjection.A32, scene.WorldScale);

                Point3D camPos = newProjectionZoom * (scene.WorldProjection.Inverse * scene.CameraPosition);
                Point3D camTarget = scene.WorldProjection.Inverse * scene.CameraTarget;
                Point3D modelCamTarget = newProjectionZoom.Inverse * scene.CameraTarget;
                Point3D modelCamPos = newProjectionZoom.Inverse * camPos;
                Direction axis = Vector.Cross(modelCamTarget - modelCamPos, camTarget - modelCamPos).Direction;
                if (!axis.IsZero)
                {
                    double angle;
                    // Uses the unsigned angle between the two directions, while the position
                    // variant uses a signed clockwise angle.
                    Vector.TryGetAngleBetween(camTarget - modelCamPos, modelCamTarget - modelCamPos, out angle);
                    Matrix camRot = Matrix.CreateRotationAboutPoint(modelCamPos, axis, angle);
                    newProjection = scene.Projection * camRot;
                    Matrix newProjectionZoom2 = new Matrix(newProjection.A00, newProjection.A01, newProjection.A02, newProjection.A03, newProjection.A10, newProjection.A11, newProjection.A12, newProjection.A13, newProjection.A20, newProjection.A21, newProjection.A22, newProjection.A23, newProjection.A30, newProjection.A31, newProjection.A32, scene.WorldScale);

                    camPos = newProjectionZoom2 * (scene.WorldProjection.Inverse * scene.CameraPosition);
                    modelCamTarget = newProjectionZoom2 * modelCamTarget;

                    // Only the Z component of the rotated target is kept before it is stored.
                    modelCamTarget = Point3D.Origin + Direction.DirZ * Vector.Dot(modelCamTarget - Point3D.Origin, Direction.DirZ);

                    scene.SetCameraTargetInternal(modelCamTarget);
                }

                camPos = Point3D.Origin + Direction.DirZ * Vector.Dot(camPos - Point3D.Origin, Direction.DirZ);

                Vector camDir = scene.CameraTarget - camPos;

                //protect against camera pos. and target points being equal which causes normalize/magnitude errors
                if (camDir.Magnitude < 1e-06 || Vector.Dot(camDir, Direction.DirZ) > 0)
                {
                    camPos = scene.CameraTarget + Direction.DirZ * 1e-06;
                }

                scene.SetCameraPositionInternal(camPos);
            }
            scene.Projection = newProjection;
        }


        /// <summary>
        /// See <see cref="IInteractionWindow.OnTransformCommandComplete"/>.
        /// </summary>
        public void OnTransformCommandComplete()
        {
        }

        public Dictionary<IEvaluation, IMeshPoint> MeshHitTable
        {
            // The setter replaces the dictionary reference itself.
            get
            {
                return this.meshHitTable;
            }
            set
            {
                this.meshHitTable = value;
            }
        }

        public void ChangeLightingScheme(LightingScheme scheme, bool updateScenes)
        {
            // Each scene is changed without its own update, and at most one full update follows.
            foreach (GraphicsScene scene in this.scenes)
                scene.ChangeLightingScheme(scheme, false);

            if (updateScenes)
                this.UpdateScenes(UpdateSceneType.All, false);
        }

        public virtual void ChangeBackground(SceneBackground background, bool updateScenes)
        {
            // The field is stored before the scenes are changed, so the Background getter reflects
            // the new value.
            this.background = background;

            foreach (GraphicsScene scene in this.scenes)
                scene.ChangeDesignBackground(background, false);

            if (updateScenes)
                this.UpdateScenes(UpdateSceneType.All, false);
        }

        public virtual void ChangeBackgroundColor(System.Drawing.Color color, bool updateScenes)
        {
        }

        public virtual void ChangeBackgroundEnvironment(string environment, bool updateScenes)
        {
            // make sure we are not double-referencing an environment if we pass
            // the wrong string in
            if (!String.IsNullOrEmpty(this.backgroundEnvironment))
            {
                GraphicsSceneContext.RemoveEnvironment(this.backgroundEnvironment);
                this.backgroundEnvironment = String.Empty;
            }

            // Try and add the new environment
            if (!String.IsNullOrEmpty(environment) &&
                GraphicsSceneContext.AddEnvironment(environment))
            {
                this.backgroundEnvironment = environment;
            }

            foreach (GraphicsScene scene in this.scenes)
                scene.ChangeBackgroundEnvironment(this.backgroundEnvironment, false);

            if (updateScenes)
                this.UpdateScenes(UpdateSceneType.All, false);
        }

        public void ShowEnvironment(bool show, bool updateScenes)
        {
            // Each scene is changed without its own update, and at most one full update follows.
            foreach (GraphicsScene scene in this.scenes)
                scene.ShowEnvironment(show, false);

            if (updateScenes)
                this.UpdateScenes(UpdateSceneType.All, false);
        }

        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // Draws the sheet-metal highlight only when a highlighter exists. It reports true
            // whether or not anything was drawn.
            if (sheetMetalHighlighter != null)
                this.sheetMetalHighlighter.Render(graphics);

            return true;
        }

        public virtual SceneBackground Background
        {
            get { return this.background; }
            set { }
        }

        public virtual string BackgroundEnvironment
        {
            get { return backgroundEnvironment; }
            set { }
        }
    }
}
