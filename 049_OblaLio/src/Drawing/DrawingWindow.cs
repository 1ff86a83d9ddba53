/*
 * Implements the graphics window that shows one drawing sheet. It resolves the sheet from a
 * moniker and builds a sheet context for it, and only then completes its scenes, body sections and
 * rendering caches. A sketch-on-part mode, allowed only while a drawing-sheet design context is
 * active, carries the section plane between sheet space and the current part's space. In that mode
 * it keeps the plane snapped to the car grid origin and turns hatching and cross sections on and
 * off with the mode. Caches of annotation render lists, block and format-sheet sketch displays,
 * and hardware-drawn views are pruned or rebuilt when the session update state changes;
 * SessionUpdatedCore uses the same change to refresh hints and report stale note fields. Changes
 * to the active context and to sketch-on-part mode are recorded as undo actions, which find the
 * window again by its id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.Drawing.Properties;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Most members assume a resolved sheet and a sheet context; both exist only once the
    /// constructor has reached Complete, and several getters check IsComplete to cover windows that
    /// never got that far.
    /// </summary>
    public class DrawingWindow : GraphicsWindow, IDrawingWindow, IHasDrawingSheetContexts, IInteractionWindow, IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound, IHasBeamProfileManager, IHasBlockManager, IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed, IDisposable, IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext, IDocHolder, ICustomRender, IHasDesignContexts
    {
        /// <summary>
        /// Yields the window's section path view first, when it is live, then every
        /// visible-then-blanked view of the sheet. A deleted section path view is skipped in both
        /// places, because the second loop excludes it by reference.
        /// </summary>
        internal IEnumerable<IDrawingView> WalkCandidateSectionViews
        {
            get
            {
                // Read once, so the same instance is both yielded and excluded; reading the
                // property twice could give two different views.
                var sectionPathView = this.SectionPathView;
                if (sectionPathView != null && !sectionPathView.IsDeleted)
                {
                    yield return sectionPathView;
                }
                foreach (var drawingView in this.Sheet.VisibleThenBlankedViews)
                {
                    if (!ReferenceEquals(drawingView, sectionPathView))
                    {
                        yield return drawingView;
                    }
                }
            }
        }

        // Note: this can find a section plane in any drawing view, not just the one where the sketch section plane originates
        internal IHatchSettings FindHatchSettingsForSceneSectionPlane()
        {
            try
            {
                foreach (var drawingView in this.WalkCandidateSectionViews)
                {
                    foreach (var crossSection in drawingView.CrossSectionInfoTable.Keys)
                    {
                        var planarCrossSection = crossSection as IPlanarCrossSection;
                        if (planarCrossSection != null && Plane.Coincident(planarCrossSection.SectionPlane, this.SectionPlaneInSectionSpace))
                        {
                            // The proxy binds the matched view to its cross-section info, so the
                            // hatch settings reflect that view's own entry in the table.
                            return new DrawingViewHatchSettingsProxyProxy(drawingView, (ICrossSectionInfo)drawingView.CrossSectionInfoTable[crossSection]);
                        }
                    }
                }
            }
            catch (Exception)
            { /* swallow */ }

            return DrawingWindow.defaultDrawingHatchSettings;
        }

        /// <summary>
        /// Shared by every drawing window; it is the fallback returned whenever no coincident cross
        /// section is found.
        /// </summary>
        internal static DefaultHatchSettingsProxy DefaultDrawingHatchSettings
        {
            get { return defaultDrawingHatchSettings; }
        }

        /// <summary>
        /// Views treated as hardware drawn; their section geometry is not selectable. Deleted views
        /// are pruned lazily by CheckUpdateHardwareDrawnDrawingViews, at most once per session
        /// update state.
        /// </summary>
        private readonly Set<IDrawingView> hardwareDrawnDrawingViews = new Set<IDrawingView>();

        /// <summary>
        /// Starts true so that the first session update which finds stale fields reports the status
        /// message; the message is shown again only after this flag has gone back to true.
        /// </summary>
        private bool allFieldsUpToDate = true;

        /// <summary>
        /// The two false arguments configure the fallback hatch proxy handed out by
        /// FindHatchSettingsForSceneSectionPlane and DefaultDrawingHatchSettings.
        /// </summary>
        private static readonly DefaultHatchSettingsProxy defaultDrawingHatchSettings = new DefaultHatchSettingsProxy(false, false);
        /// <summary>
        /// Defers the hatch lookup until Value is read, so GetDesignSectionCore receives a provider
        /// rather than settings computed up front; a default instance with no window yields null.
        /// </summary>
        private struct DrawingHatchSettingsProvider : IValueProvider<IHatchSettings>
        {
            private readonly DrawingWindow drawingWindow;

            public DrawingHatchSettingsProvider(DrawingWindow drawingWindow)
            {
                this.drawingWindow = drawingWindow;
            }

            public IHatchSettings Value
            {
                get
                {
                    if (this.drawingWindow == null)
                    {
                        return null;
                    }
                    return this.drawingWindow.FindHatchSettingsForSceneSectionPlane();
                }
            }
        }

        /// <summary>
        /// A drawing window has exactly one body section, whatever DesignSectionCore currently
        /// gives.
        /// </summary>
        protected internal override IDesignSection[] BodySectionsCore
        {
            get
            {
                return new[] { this.DesignSectionCore };
            }
        }

        /// <summary>
        /// Outside sketch-on-part mode this returns a cached null section. Otherwise it finds the
        /// view to section and lets GetDesignSectionCore refresh the cached designSection in place.
        /// </summary>
        protected internal override IDesignSection DesignSectionCore
        {
            get
            {
                IDrawingSheetDesignContext designContext;
                if (!this.IsSketchingOnPart(out designContext))
                {
                    // Reuses the cached null section across calls. A new one is created only when
                    // nothing is cached or the cached section is a real one.
                    if (designSection == null || !designSection.IsNull)
                    {
                        designSection = DesignSectionFactory.CreateNull();
                    }
                    return designSection;
                }

                // Prefers the design context's section path view. If that view is missing or
                // deleted, it falls back to the first element of the sheet context's current part
                // instance path, which is the view holding that part.
                var view = designContext.SectionPathView;
                if (view == null || view.IsDeleted)
                {
                    view = null;

                    var designSheetContext = this.GetActiveContext<IDrawingSheetContext>();
                    if (designSheetContext != null)
                    {
                        var instancePath = designSheetContext.CurrentPartInstancePath;
                        if (instancePath != null && instancePath.Count > 0)
                        {
                            view = instancePath[0] as IDrawingView;
                        }
                    }
                }

                // This null section is returned without being cached, so the previous
                // designSection is kept for when a usable view returns.
                if (view == null || view.RootPartMaster == null)
                {
                    return DesignSectionFactory.CreateNull();
                }

                // Passes a lazy hatch provider and the section-space plane; the ref argument lets
                // the base reuse or replace the existing section object.
                GetDesignSectionCore(view.RootPartMaster, new DrawingHatchSettingsProvider(this), this.SectionPlaneInSectionSpace, ref this.designSection);

                return designSection;
            }
        }

        /// <summary>
        /// Unlike DesignSectionCore, this uses only the window's SectionPathView and looks up hatch
        /// settings eagerly. With no live view it leaves the current section untouched.
        /// </summary>
        protected override void DoUpdateBodySectionsCore()
        {
            var view = this.SectionPathView;
            if (view == null || view.IsDeleted)
            {
                return;
            }
            DoUpdateDesignSection(view.RootPartMaster, this.FindHatchSettingsForSceneSectionPlane(), this.SectionPlaneInSectionSpace, ref this.designSection);            
        }

        /// <summary>
        /// Dropping the reference makes the next DesignSectionCore read build a fresh section.
        /// </summary>
        protected override void DestroyBodySections()
        {
            this.designSection = null;
        }

        /// <summary>
        /// Does nothing until the window is complete and undisposed with a live sheet. Annotation
        /// lists are always cleared; drawing view render lists are cleared only when the overlay
        /// appearance table is dirty, and the dirty flag is reset afterwards.
        /// </summary>
        public override void ClearRenderList()
        {
            if (!this.IsComplete || this.IsDisposed)
                return;

            if (this.sheet == null || this.sheet.IsDeleted)
                return;

            this.annotationCache.Clear();

            if (this.OverlayAppearanceTableDirty)
            {
                foreach (var sheet in this.sheet.Views)
                    sheet.ClearRenderList();
                this.OverlayAppearanceTableDirty = false;
            }
        }

        /// <summary>
        /// Cached section reused between reads of DesignSectionCore; DestroyBodySections clears it.
        /// </summary>
        private IDesignSection designSection;

        /// <summary>
        /// Returns the sheet's annotation render list, creating and updating it on demand; a null
        /// sheet gives null.
        /// </summary>
        internal AnnotationRenderList GetAnnotationList(IDrawingSheet sheet)
        {
            return this.annotationCache.DemandValue(sheet);
        }

        /// <summary>
        /// Rebuilds hintedViews from scratch each call, reusing the list. A non-empty hit on
        /// something that is not itself a drawing view hints only the view containing it, or that
        /// view's aligned principal view. An empty hit, or a hit on a view, falls back to the views
        /// under the cursor ray.
        /// </summary>
        private void TryHintDrawingViewsUnderCursor(SelectionHit selectionHit)
        {
            if (this.hintedViews == null)
            {
                this.hintedViews = new List<IEvaluation>();
            }
            else
            {
                this.hintedViews.Clear();
            }

            if (!selectionHit.IsEmpty && !(selectionHit.TargetEvaluation is IDrawingView))
            {
                var drawingView = DrawingViewHelper.TryGetView(selectionHit.TargetEvaluation);
                if (drawingView != null)
                {
                    this.hintedViews.Add((IEvaluation)drawingView.AlignedPrincipalViewOrSelf);
                }
                // Returns even when no containing view is found, so a hit on non-view geometry
                // never falls through to ray hinting.
                return;
            }

            var scene = this.ActiveView;
            // Ray hinting runs only while the mouse is inside the active scene; otherwise
            // hintedViews stays empty.
            if (scene != null && scene.IsMouseIn)
            {
                var cursorRay = scene.CursorRay;
                if (cursorRay != null)
                {
                    foreach (var hintedView in this.GetHintedViews(cursorRay))
                    {
                        this.hintedViews.Add(hintedView);
                    }
                }
            }
        }

        public override void SetPreselection(SelectionHit selectionHit)
        {
            // Hints are rebuilt before the base stores the preselection, so they match the new
            // hit.
            this.TryHintDrawingViewsUnderCursor(selectionHit);
            base.SetPreselection(selectionHit);
        }

        /// <summary>
        /// A result from the base takes precedence. Otherwise, double-clicking a drawing view
        /// selects it together with every view alignment-connected to it, for example a broken
        /// view's pieces, and any other preselection yields null.
        /// </summary>
        protected override ICollection<SelectionPoint> HandleDoubleClickSelection(IInteractionContext selection, SelectMode mode, SelectionPoint preselectionPoint, IEvaluation preselection, List<SelectionPoint> selectionPoints)
        {
            var result = base.HandleDoubleClickSelection(selection, mode, preselectionPoint, preselection, selectionPoints);
            if (result != null)
            {
                return result;
            }

            var drawingView = preselection as IDrawingView;
            if (drawingView != null)
            {
                // The clicked view is added first, so it is selected even when the helper finds no
                // connected views.
                var connectedViews = new Set<IDrawingView>();
                connectedViews.Add(drawingView);
                BrokenViewHelper.TryGetAllAlignmentConnectedViews(drawingView.Parent, drawingView, null, connectedViews);

                var selectionPointSet = new SelectionPointSet();
                foreach (var connectedView in connectedViews)
                {
                    selectionPointSet.Add((IEvaluation)connectedView);
                }
                return selectionPointSet;
            }

            return null;
        }

        public override IEnumerable<IEvaluation> GetHintedViews(ICursorRay ray)
        {
            // The 0.0 argument is passed unchanged to the shared DrawingView hint search over this
            // window's sheet.
            return DrawingView.GetHintedViews(this.Sheet, ray, 0.0);
        }

        /// <summary>
        /// Section geometry of a view is not selectable when the view is null or hardware drawn, or
        /// when the active tool's drawing interaction handler rejects it. The active tool is cast
        /// to IHandleSite, so any active tool must implement it; a handler that is not a drawing
        /// handler imposes no limit.
        /// </summary>
        public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
        {
            if (view == null)
            {
                return false;
            }

            var hardwareDrawnViews = this.HardwareDrawnDrawingViews;
            if (hardwareDrawnViews != null && hardwareDrawnViews.Contains(view))
            {
                return false;
            }

            if (this.ActiveTool != null)
            {
                var interactionHandler = ((IHandleSite)this.ActiveTool).InteractionHandler as IDrawingInteractionHandler;
                if (interactionHandler != null && !interactionHandler.IsDrawingViewSectionGeometrySelectable(view))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same rules as the section check, except that hardware-drawn views are not excluded here.
        /// </summary>
        public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
        {
            if (view == null)
            {
                return false;
            }

            if (this.ActiveTool != null)
            {
                var interactionHandler = ((IHandleSite)this.ActiveTool).InteractionHandler as IDrawingInteractionHandler;
                if (interactionHandler != null && !interactionHandler.IsDrawingViewModelGeometrySelectable(view))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reading this property first prunes deleted views for the current session state, so
        /// callers never see views already found deleted.
        /// </summary>
        public ICollection<IDrawingView> HardwareDrawnDrawingViews
        {
            get
            {
                this.CheckUpdateHardwareDrawnDrawingViews();
                return this.hardwareDrawnDrawingViews;
            }
        }

        /// <summary>
        /// Caps the grid extent at 0.04 and otherwise uses 5% of the sheet's smaller side. For a
        /// 0.42 by 0.297 sheet that gives min(0.04, 0.01485) = 0.01485; for 1.189 by 0.841 it gives
        /// min(0.04, 0.04205) = 0.04. It reads this.sheet directly, so a sheet must be present.
        /// </summary>
        public override double GetEmptyGridExtent()
        {
            return Math.Min(0.04, 0.05 * Math.Min(this.sheet.Width, this.sheet.Height));
        }

        /// <summary>
        /// In shallow rendering mode the window's own mode wins. Otherwise a mode stored on the
        /// sheet overrides the window's field.
        /// </summary>
        public override ExtensibleEnum<RenderingMode> RenderingMode
        {
            get
            {
                if (this.EnableShallowRenderingMode)
                {
                    return this.renderingMode;
                }

                var drawingSheet = this.Sheet;
                if (drawingSheet != null && drawingSheet.RenderingMode.HasValue)
                {
                    return (ExtensibleEnum<RenderingMode>)drawingSheet.RenderingMode.Value;
                }

                return this.renderingMode;
            }
        }

        /// <summary>
        /// With tryUpdate false only the local field changes, with no sheet write or scene update.
        /// Otherwise the effective mode, with the sheet's value overriding, is compared with the
        /// request; an equal request returns early, after shaded-enhanced has already been cleared.
        /// </summary>
        public override void SetRenderingMode(RenderingMode value, bool tryUpdate, bool tryBroadcast = true)
        {
            if (!tryUpdate)
            {
                this.renderingMode = (ExtensibleEnum<RenderingMode>)value;
                return;
            }

            this.isShadedEnhanced = false;

            var currentMode = this.renderingMode;
            var drawingSheet = this.Sheet;
            if (drawingSheet != null && drawingSheet.RenderingMode.HasValue)
            {
                currentMode = (ExtensibleEnum<RenderingMode>)drawingSheet.RenderingMode.Value;
            }

            if (currentMode == (ExtensibleEnum<RenderingMode>)value)
            {
                return;
            }

            // Cameras are reset only when the change crosses the Shaded boundary; for example
            // wireframe to hidden line only refreshes the scenes.
            bool wasShaded = currentMode == (ExtensibleEnum<RenderingMode>)OblaLio.RenderingMode.Shaded;
            bool isShaded = value == OblaLio.RenderingMode.Shaded;

            // The mode is stored on the sheet only when the sheet's document is complete; the
            // window field is updated either way.
            if (drawingSheet != null && ((IDefinition)drawingSheet.Definition).Document.IsComplete)
            {
                this.Sheet.RenderingMode = value;
            }

            this.renderingMode = (ExtensibleEnum<RenderingMode>)value;

            foreach (GraphicsScene scene in this.Scenes)
            {
                if (wasShaded != isShaded)
                {
                    scene.SetCamera(isShaded, true, true);
                }
                scene.UpdateScene(UpdateSceneType.Normal, false, false);
            }
        }

        /// <summary>
        /// Runs at most once per session update state. It removes views that are deleted or whose
        /// document has been removed, then records the state so later reads in the same state skip
        /// the scan.
        /// </summary>
        private void CheckUpdateHardwareDrawnDrawingViews()
        {
            var currentState = this.Session.CurrentSessionUpdateState;
            if (this.hardwareDrawnDrawingViewsUpdateState == currentState)
                return;

            if (this.hardwareDrawnDrawingViews.Count > 0)
            {
                // Deleted views are collected first and removed afterwards, so the set is not
                // changed while it is being enumerated.
                var removeRange = new LazyList<IDrawingView>();
                foreach (var drawingView in this.hardwareDrawnDrawingViews)
                {
                    if (drawingView.IsDeletedOrDocumentRemoved)
                        removeRange.Add(drawingView);
                }
                if (removeRange.Count > 0)
                {
                    CollectionHelper.RemoveRange<IDrawingView>(this.hardwareDrawnDrawingViews, removeRange.List);
                }
            }

            this.hardwareDrawnDrawingViewsUpdateState = currentState;
        }

        [Browsable(false)]
        public CreateDrawingWindowInfo RecreateWindowInfo
        {
            // Each read builds a new info object from the window's current state.
            get { return new CreateDrawingWindowInfo(this); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ISnapManager SnapManager
        {
            get { return base.SnapManager; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ModificationOptions ModificationOptions
        {
            get { return base.ModificationOptions; }
            set { base.ModificationOptions = value; }
        }

        /// <summary>
        /// Falls back to the width captured at Complete or the last session update when the sheet
        /// is gone, and to 0.0 when nothing was captured. PaperHeight follows the same rules.
        /// </summary>
        internal double PaperWidth
        {
            get
            {
                if (this.sheet != null && !this.sheet.IsDeleted)
                    return this.sheet.Width;
                if (this.backupWidth.HasValue)
                    return this.backupWidth.Value;
                return 0.0;
            }
        }

        internal double PaperHeight
        {
            get
            {
                if (this.sheet != null && !this.sheet.IsDeleted)
                    return this.sheet.Height;
                if (this.backupHeight.HasValue)
                    return this.backupHeight.Value;
                return 0.0;
            }
        }

        /// <summary>
        /// The clone shares the sheet's moniker and context, the tool context and the session, with
        /// no persistent id. It receives no backup size or other window state, so it resolves the
        /// sheet again and starts with fresh home views.
        /// </summary>
        public override GraphicsWindow Clone()
        {
            var drawingSheet = this.Sheet;
            return new DrawingWindow(drawingSheet.Moniker, drawingSheet.Context, this.ToolContext, this.Session, null);
        }

        /// <summary>
        /// Built lazily from the window id, for example "DrawingWindow:7" for id 7, and cached once
        /// set.
        /// </summary>
        public override string NameToJournal
        {
            get
            {
                if (string.IsNullOrEmpty(this.nameToJournal))
                {
                    this.nameToJournal = string.Format("DrawingWindow:{0}", this.Id);
                }
                return this.nameToJournal;
            }
        }

        public override bool IsShowAdjacentEnabled
        {
            get { return this.isShowAdjacentEnabled; }
        }

        /// <summary>
        /// Unchanged values are ignored. A change updates every scene fully only when updateScenes
        /// is true; otherwise the caller must refresh the scenes.
        /// </summary>
        public override void EnableShowAdjacent(bool enable, bool updateScenes)
        {
            if (this.isShowAdjacentEnabled == enable)
                return;

            this.isShowAdjacentEnabled = enable;
            if (updateScenes)
            {
                this.UpdateScenes(UpdateSceneType.Full, false, false);
            }
        }

        /// <summary>
        /// Keeps one annotation render list per displayed sheet. Sheets that are no longer
        /// displayed are dropped at most once per session update state, checked lazily from
        /// DemandValue.
        /// </summary>
        private class AnnotationRenderListCache
        {
            private DrawingWindow window;

            /// <summary>
            /// No pruning happens while the window has no sheet or the sheet is deleted. In the
            /// deleted case the recorded state is not advanced, so the check runs again on the next
            /// demand.
            /// </summary>
            private void CheckUpdate()
            {
                var sheet = this.window.Sheet;
                if (sheet == null)
                    return;

                // Uses the global current session's state rather than the window's own session.
                var checkSessionState = OblaLio.UserInterface.Session.Current.CurrentSessionUpdateState;
                if (this.sessionState == checkSessionState)
                    return;
                
                if (sheet.IsDeleted)
                    return;

                var displayedSheets = sheet.DisplayedSheets;
                var removeRange = new LazyList<IDrawingSheet>();
                foreach (var value in this.renderListDictionary.Keys)
                {
                    if (!displayedSheets.Contains(value))
                        removeRange.Add(value);
                }
                if (removeRange.Count > 0)
                {
                    foreach (var drawingSheet in removeRange)
                        this.renderListDictionary.Remove(drawingSheet);
                }
                this.sessionState = checkSessionState;
            }

            /// <summary>
            /// Empty forces the first DemandValue to prune; Clear resets the state to Empty for the
            /// same reason.
            /// </summary>
            private OblaLio.SessionCore.SessionUpdateState sessionState = OblaLio.SessionCore.SessionUpdateState.Empty;
            private readonly Dictionary<IDrawingSheet, AnnotationRenderList> renderListDictionary = new Dictionary<IDrawingSheet, AnnotationRenderList>();

            public AnnotationRenderListCache(DrawingWindow window)
            {
                this.window = window;
            }

            /// <summary>
            /// Empties each list but keeps the dictionary entries, so lists are refilled in place
            /// on the next demand, after a fresh prune.
            /// </summary>
            public void Clear()
            {
                sessionState = OblaLio.SessionCore.SessionUpdateState.Empty;
                foreach (var renderList in this.renderListDictionary.Values)
                {
                    renderList.Clear();
                }
            }

            /// <summary>
            /// Prunes stale sheets, creates a list for a sheet not yet seen, and lets the list
            /// refresh itself before returning it.
            /// </summary>
            public AnnotationRenderList DemandValue(IDrawingSheet sheet)
            {
                if (sheet == null)
                    return null;

                this.CheckUpdate();
                AnnotationRenderList annotationRenderList;
                if (!this.renderListDictionary.TryGetValue(sheet, out annotationRenderList))
                    this.renderListDictionary[sheet] = annotationRenderList = new AnnotationRenderList(sheet);
                annotationRenderList.CheckUpdate();
                return annotationRenderList;
            }
        }

        /// <summary>
        /// Created in the constructor; ClearRenderList clears it and GetAnnotationList reads it.
        /// </summary>
        private DrawingWindow.AnnotationRenderListCache annotationCache;

        /// <summary>
        /// Identifies the sheet so it can be resolved again; the constructor replaces a moniker
        /// that disagrees with the supplied sheet's own.
        /// </summary>
        private IMoniker<IDrawingSheet> sheetMoniker;

        private IDrawingSheet sheet;

        /// <summary>
        /// Last known paper size, captured at Complete and at each session update while the sheet
        /// is live; PaperWidth and PaperHeight fall back to it after deletion.
        /// </summary>
        private double? backupWidth;
        private double? backupHeight;

        /// <summary>
        /// One home projection per scene, created in Initialize as identity with auto-scale; an
        /// auto-scale entry means home is a zoom to extents.
        /// </summary>
        private Projection[] homeViews;

        /// <summary>
        /// The mode the user asked for. Sketch-on-part is in effect only while this is true and a
        /// drawing-sheet design context is also active.
        /// </summary>
        private bool userSketchingOnPart;

        /// <summary>
        /// Evaluations hinted under the cursor; SessionUpdatedCore replaces the list with only the
        /// entries that are still alive.
        /// </summary>
        internal List<IEvaluation> hintedViews;

        /// <summary>
        /// Session state at which hardwareDrawnDrawingViews was last pruned.
        /// </summary>
        private OblaLio.SessionCore.SessionUpdateState hardwareDrawnDrawingViewsUpdateState;

        private ViewArrangement viewArrangement;

        private bool isShowAdjacentEnabled;

        /// <summary>
        /// Cached sketch displays for the format sheet and for the window's own paper space;
        /// CheckUpdateFormatSheetSketchDisplay creates, rebuilds or disposes them.
        /// </summary>
        private RenderSketchItem formatSheetSketchItem;
        private RenderSketchItem paperSpaceSketchItem;

        /// <summary>
        /// Keyed by block occurrence. Each entry is the sketch item of the block instance display
        /// created for that occurrence, so blocks resolve without walking instances.
        /// </summary>
        private readonly Dictionary<IBlock, RenderSketchItem> blockSketchDisplays = new Dictionary<IBlock, RenderSketchItem>();

        /// <summary>
        /// Displays created on demand for block instances; they are rebuilt when rendering keys are
        /// stale and dropped once their instance is deleted.
        /// </summary>
        private readonly Dictionary<IBlockInstance, RenderBlockInstanceSubItem> blockDisplays = new Dictionary<IBlockInstance, RenderBlockInstanceSubItem>();

        private readonly DrawingWindowSectionSketchList sectionSketches;

        /// <summary>
        /// Starts true and is set again on every session update; the next format-sheet check
        /// rebuilds paper space, format and block displays with fresh rendering keys, then clears
        /// it.
        /// </summary>
        private bool checkUpdateRenderingKey = true;

        /// <summary>
        /// These stay at their initial values: the matching setters ignore assignments.
        /// </summary>
        private Color backgroundColor = Color.Empty;
        private GradientType gradientType;
        private Color backgroundGradientColor1 = Color.Empty;
        private Color backgroundGradientColor2 = Color.Empty;

        /// <summary>
        /// Takes the fallback paper size from the creation info, so a window recreated for a
        /// deleted sheet still reports a size.
        /// </summary>
        public DrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IDrawingSheet sheet, IEvalContext context, IToolContext toolContext, CreateDrawingWindowInfo info, ISession session, PersistentId? pid)
            : this(sheetMoniker, sheet, context, toolContext, session, pid, info.BackupWidth, info.BackupHeight)
        {
        }

        public DrawingWindow(CreateDrawingWindowInfo info, IToolContext toolContext, ISession session, PersistentId? pid)
            : this(info.Sheet.Moniker, info.Sheet, info.Sheet.Context, toolContext, session, pid, info.BackupWidth, info.BackupHeight)
        {
        }

        /// <summary>
        /// Passes no sheet, so the main constructor resolves the sheet from the moniker.
        /// </summary>
        public DrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IEvalContext context, IToolContext toolContext, ISession session, PersistentId? pid)
            :this(sheetMoniker, null, context, toolContext, session, pid)
        {
        }

        public DrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IDrawingSheet sheet, IEvalContext context, IToolContext toolContext, ISession session,
            PersistentId? pid)
            : this(sheetMoniker, sheet, context, toolContext, session, pid, null, null)
        {
        }

        /// <summary>
        /// Builds the context-independent parts first, then resolves the sheet. Only with a sheet
        /// does it create the sheet context and call Complete; without one the window stays
        /// incomplete with no sheet context.
        /// </summary>
        public DrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IDrawingSheet sheet, IEvalContext context, IToolContext toolContext, ISession session,
            PersistentId? pid, double? backupWidth, double? backupHeight)
            : base(session, context, toolContext, pid, true, true)
        {
            if (sheetMoniker != null && sheet != null)
            {
                if (sheetMoniker != null)
                {
                    if (!sheetMoniker.Equals(sheet.Moniker))
                        sheetMoniker = sheet.Moniker;
                }
            }

            // The setting is compared with true, so any value other than true, including an unset
            // one, leaves shaded-enhanced off.
            this.preferShadedEnhanced = this.isShadedEnhanced = UserSettings.Default.DrawingPreferShadedEnhanced == true;

            this.sheet = sheet;
            this.sheetMoniker = sheetMoniker;
            this.backupHeight = backupHeight;
            this.backupWidth = backupWidth;

            this.sectionSketches = new DrawingWindowSectionSketchList(this);

            this.annotationCache = new DrawingWindow.AnnotationRenderListCache(this);

            // Disposing the window disposes its section sketches and asks the shared section
            // database to update, which runs whether or not a sheet was found.
            this.Disposed += (a, b) =>
            {
                if (this.sectionSketches != null)
                {
                    this.sectionSketches.Dispose();
                }
                DrawingSectionDatabase.Instance.Update();
            };
            GraphicsSceneContext.UpdateDisplays(true, false);

            if (sheet != null && sheetMoniker != null)
            {
                if (!sheetMoniker.Equals(sheet.Moniker))
                    sheetMoniker = sheet.Moniker;
            }
            else if (sheet == null && sheetMoniker != null)
            {
                // Resolves through the eval context set up by the base constructor; a failed
                // resolve leaves sheet null and ends construction early.
                sheet = sheetMoniker.Resolve(base.EvalContext);
            }
            if (sheet == null)
                return;
            this.sheet = sheet;
            this.sheetContext = new DrawingSheetContext(this, sheet);
            // Registered only when a sheet exists, so it runs only for windows that created a
            // sheet context; it also nulls the field so later reads of Contexts see no context.
            this.Disposed += (a, b) =>
            {
                this.sheetContext.Dispose();
                this.sheetContext = null;
            };

            this.Complete();
        }

        /// <summary>
        /// On explicit disposal, leaving the active context is recorded for undo before the base
        /// tears the window down. The finally block makes the base dispose run even if recording
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.BackupContext(null);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public override void Initialize(bool incGraphics, bool showHatching, bool showSection)
        {
            // The base always gets false for showSection; the section is shown afterwards, once
            // home views and scenes are ready.
            base.Initialize(incGraphics, showHatching, false);
            
            //Home Button
            this.homeViews = new Projection[this.Views.Count];
            // Each scene starts with an identity, auto-scaled home projection.
            for(int i = 0; i < this.homeViews.Length; i++)
            {
                homeViews[i] = new Projection(OblaLio.Geometry.Matrix.Identity, true);
            }

            // Scenes are completed here only when Complete already ran; otherwise Complete does
            // it, since it checks IsInitialized. Either order completes the scenes once.
            if (this.IsComplete)
                CompleteScenes();
            if (showSection)
                ShowSectionCommand.Execute(this, true);
        }

        public override bool ShowHatching
        {
            get
            {
                // Hatching is never reported as shown outside sketch-on-part mode, whatever the
                // base holds.
                if (!this.SketchingOnPart)
                {
                    return false;
                }
                return base.ShowHatching;
            }
            set
            {
                if (value == this.ShowHatching)
                    return;

                // Turning hatching on first turns sketch-on-part on. That is refused when no
                // drawing-sheet design context is active, and then hatching stays off.
                if (value && !this.SketchingOnPart)
                {
                    this.SketchingOnPart = true;
                    if (!this.SketchingOnPart)
                        return;
                }
                
                base.ShowHatching = value;
            }
        }

        /// <summary>
        /// Runs once. It captures the paper size, completes scenes if Initialize already ran, and
        /// completes the base before listening for active context changes, and ends with
        /// FinalizeComplete for the sheet. The constructor only calls it once a sheet exists, which
        /// the IsDeleted check needs.
        /// </summary>
        protected override void Complete()
        {
            if (this.IsComplete)
                return;

            if (!this.sheet.IsDeleted)
            {
                this.backupWidth = this.sheet.Width;
                this.backupHeight = this.sheet.Height;
            }

            if (this.IsInitialized)
            {
                CompleteScenes();
            }

            base.Complete();

            this.ActiveContextChanged += this.DrawingWindow_ActiveContextChanged;

            FinalizeComplete(this.sheet);
        }

        private void DrawingWindow_ActiveContextChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
                return;

            // If sketching on a part/view and move the sketch plane to another part/view 
            // ( for example with MovePlaneWithXT(even if it's a sketch element),
            // active design context gets removed while we are hovering the modeling scene.
            // If we remain in SketchingOnPart mode, drawing window will try to force the renderer to draw hatching but fail.
            // It does not seem worthwhile to add logics to DrawingWindow to check whether it should force the renderer to draw hatching or not.
            // Instead make it exit SketchingOnPart mode and change the renderer to draw normal section lines and hatching lines. 
            if (this.GetActiveContext<IDesignContext>() == null)
            {
                this.SetSectionSite(null);
            }
        }

        /// <summary>
        /// Every scene is completed against the sheet before body sections update, since section
        /// updates render into those scenes. The rubber band colour then follows the sheet
        /// context's current layer now and on every later layer change.
        /// </summary>
        private void CompleteScenes()
        {
            foreach(GraphicsScene scene in this.Scenes)
            {
                ((DrawingScene)scene).Complete(this.sheet);
            }

            this.UpdateBodySections();

            foreach (GraphicsScene scene in this.Scenes)
            {
                ((DrawingScene)scene).RubberBandColor = PresentationHelper.GetLayerColor(this.sheetContext);
            }

            this.sheetContext.CurrentLayerChanged += (a, b) =>
                {
                    foreach (GraphicsScene scene in this.Scenes)
                    {
                        ((DrawingScene)scene).RubberBandColor = PresentationHelper.GetLayerColor(this.sheetContext);
                    }
                };
        }
        
        /// <summary>
        /// An incomplete window never reports its object as deleted, even though it has no sheet.
        /// </summary>
        public override bool ObjectIsDeleted
        {
            get { return this.IsComplete && (this.Sheet == null || this.Sheet.IsDeleted); }
        }

        public override IEvalSpace Object
        {
            get
            {
                if (this.IsComplete)
                    return this.Sheet;
                return null;
            }
        }

        public override IHasVisualOverride VisualOverrides
        {
            get { return this.sheet; }
        }
        
        /// <summary>
        /// Takes a read traversal lock while reading the document name and sheet label, giving for
        /// example "Bracket" or "Bracket/Sheet2". An incomplete window shows "...".
        /// </summary>
        protected override string DefaultDisplayName
        {
            get
            {
                if (this.IsComplete)
                {
                    using (new Document.TraversalLock(LockType.Read))
                    {
                        var document = this.Object.Context.Document;

                        var docName = DocManager.Instance.GetDocumentName(document);

                        if (string.IsNullOrEmpty(this.Sheet.Label))
                            return docName;
                        else
                            return string.Format("{0}/{1}", docName, this.Sheet.Label);
                    }
                }
                return "...";
            }
        }

        /// <summary>
        /// Fails unless the user flag is set and a drawing-sheet design context is active; the out
        /// value is that context on success.
        /// </summary>
        public bool IsSketchingOnPart(out IDrawingSheetDesignContext designContext)
        {
            if (!this.userSketchingOnPart)
            {
                // Sets designContext to its default before returning false.
                return TryGetHelper.Failed(out designContext);
            }

            designContext = this.GetActiveContext<IDrawingSheetDesignContext>();
            if (designContext == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads as true only when IsSketchingOnPart succeeds, so the setter's target can differ
        /// from what the getter later returns.
        /// </summary>
        public bool SketchingOnPart
        {
            get
            {
                IDrawingSheetDesignContext designContext;
                return this.IsSketchingOnPart(out designContext);
            }
            // Refuses to turn on without an active design context and refuses to turn off while
            // hatching is shown; unchanged values are ignored. Outside undo or redo, the previous
            // state is recorded before anything changes.
            private set
            {
                if (value == this.userSketchingOnPart)
                    return;

                if (value)
                {
                    if (this.GetActiveContext<IDrawingSheetDesignContext>() == null)
                        return;
                }
                else
                {
                    if (this.ShowHatching)
                        return;
                }

                if (!UndoManagerBase.Instance.IsRolling)
                {
                    this.Session.AddUndoAction(new UndoSketchingOnPart(this), UndoActionType.Common);
                }

                // Taken before the flag changes. CurrentPartInstancePath depends on the flag, so
                // this transform and the one taken after the flag is set describe the old and the
                // new section space.
                Matrix toModelSpace = TransformInstance.GetInstancePathTransform(this.CurrentPartInstancePath);

                this.userSketchingOnPart = value;
                if (value)
                {
                    Matrix toSectionSpace = TransformInstance.GetInstancePathTransform(this.CurrentPartInstancePath);
                    // Carries the plane through the old space's transform and the inverse of the
                    // new one, so it stays in the same place when section space becomes the part's
                    // space. The assignment also snaps it to the car grid origin.
                    this.SectionPlaneInSectionSpace = this.SectionPlaneInSectionSpace.CreateTransformedCopy(toModelSpace * toSectionSpace.Inverse);
                }
                else
                {
                    // Leaving sketch-on-part resets the section plane to XY in sheet space.
                    this.SectionPlaneInSectionSpace = Plane.PlaneXY;
                }
            }
        }

        /// <summary>
        /// Stores the window id and the flag as they were when the action was built, which is
        /// before the mode changes. Applying restores that flag through SketchingOnPart, so the
        /// setter's hatching and context rules still apply.
        /// </summary>
        private class UndoSketchingOnPart : IUndoAction
        {
            private readonly int windowId;
            private readonly bool userSketchingOnPart;

            public UndoSketchingOnPart(DrawingWindow window)
            {
                if (window != null)
                {
                    this.windowId = window.Id;
                    this.userSketchingOnPart = window.userSketchingOnPart;
                }
                else
                {
                    this.windowId = -1;
                    this.userSketchingOnPart = false;
                }
            }

            private DrawingWindow Window
            {
                get
                {
                    // Looks the window up again by id; a closed window yields null, and then Apply
                    // does nothing.
                    return GraphicsWindow.FromId(this.windowId) as DrawingWindow;
                }
            }

            public IUndoAction GetRedoAction()
            {
                // Captures the window's current flag, so redo returns to the state that existed
                // before this undo ran.
                return new DrawingWindow.UndoSketchingOnPart(this.Window);
            }

            public void Apply()
            {
                var window = this.Window;
                if (window != null)
                    window.SketchingOnPart = this.userSketchingOnPart;
            }
        }

        /// <summary>
        /// Moves the section plane onto the outward section plane of the view that contains the
        /// selection. It fails when the section is hidden, the selection does not map to model
        /// space through a drawing view, or that view has no outer section plane. It reports
        /// success without a change when the active eval space already uses the view's root master
        /// and the planes coincide.
        /// </summary>
        public bool TrySetSectionPlaneOntoXsecViewSelection(IEvaluation selection)
        {
            if (selection == null)
            {
                return false;
            }

            if (!this.ShowSection)
            {
                return false;
            }

            IList<IInstance> path;
            var bodySource = DrawingViewHelper.ConvertToModelSpace(selection, out path);

            if (bodySource == null)
            {
                return false;
            }

            if (path == null || path.Count < 1)
            {
                return false;
            }

            // The first element of the model-space instance path is the drawing view holding the
            // selection.
            var view = path[0] as IDrawingView;
            if (view == null)
            {
                return false;
            }

            IPlane sectionPlaneInViewSpace;

            if (!view.TryGetOuterOutwardSectionPlane(out sectionPlaneInViewSpace))
            {
                return false;
            }

            // The view's plane is carried into sheet space, the scene space that SetSectionSite
            // expects.
            var sectionPlaneInSheetSpace = sectionPlaneInViewSpace.CreateTransformedCopy(view.TransformToSheet);

            if (Occurrence.GetMaster(this.RootContext.ActiveEvalSpace) == view.RootPartMaster &&
                Plane.Coincident(sectionPlaneInSheetSpace, this.SectionPlane))
            {
                return true;
            }

            // The site is anchored on the view's source occurrence; SetSectionSite then maps the
            // plane into section space.
            this.SetSectionSite(OblaLio.UserInterface.SectionPlane.Create((IEvalSpace)((IComponent)view).SourceOccurrence, sectionPlaneInSheetSpace));

            return true; // success!
        }

        /// <summary>
        /// A single selection makes its part current before the base handles the change. During
        /// undo or redo this is skipped, so restored state is not overwritten.
        /// </summary>
        public override void OnSelectionChanged(SelectionEventArgs e)
        {
            if (!UndoManagerBase.Instance.IsRolling)
            {
                var selection = this.WindowContext.SingleSelection;
                if (selection != null)
                {
                    this.SetCurrentPartFromSelection(selection);
                }
            }

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Only acts for drawing windows, when the selection is itself a drawing view and the
        /// section is hidden.
        /// </summary>
        public static void TrySetCurrentPartFromSelectedDrawingView(IInteractionWindow window, IEvaluation selection)
        {
            var drawingWindow = window as DrawingWindow;
            if (drawingWindow == null)
            {
                return;
            }

            var view = selection as IDrawingView;
            if (view == null)
            {
                return;
            }

            if (((IHasSectionSite)window).ShowSection)
            {
                return;
            }

            drawingWindow.SetCurrentPartFromDrawingView(view);
        }

        /// <summary>
        /// Does nothing when the view already shows the paper-space current part. When the view
        /// shows the model-space root part, the current model-space part's equivalent occurrence
        /// inside this view becomes current. A deleted evaluation abandons the change silently.
        /// </summary>
        internal void SetCurrentPartFromDrawingView(IDrawingView view)
        {
            if (view == null)
            {
                return;
            }
            try
            {
                var viewSheet = view.Parent;

                var modelSpaceActiveCurrentPart = this.sheetContext.ModelSpaceCurrentPart;
                var paperSpaceActiveCurrentPart = this.sheetContext.PaperSpaceCurrentPart;
                IDrawingView activeCurrentView;
                DrawingSheetHelper.TryFindViewOfModel(this.sheet, paperSpaceActiveCurrentPart, out activeCurrentView);
                if (ReferenceEquals(activeCurrentView, view))
                {
                    return;
                }
                if (ReferenceEquals(view.RootPartMaster, this.sheetContext.ModelSpaceRootPart))
                {
                    var newPaperSpacePart = Occurrence.GetEquivalentOccurrence<IPart>(view.RootPart, modelSpaceActiveCurrentPart);
                    SetCurrentPartFromSelection(newPaperSpacePart);
                }
            }
            catch (EvaluationDeletedException)
            { /* swallow */ }
        }

        /// <summary>
        /// Finds the part from the selection, or from its GDT representation, and ignores parts
        /// that are not on this sheet. With no live model-space current part the paper-space part
        /// is set directly; otherwise the current part is set through its model-space instance
        /// path.
        /// </summary>
        internal void SetCurrentPartFromSelection(IEvaluation selection)
        {
            var part = selection.GetParentOrSelf<IPart>();
            if (part == null)
            {
                IEvaluation gdtRepr;
                if (selection.TryFindGDTRepresentation(out gdtRepr))
                {
                    part = gdtRepr.GetParentOrSelf<IPart>();
                }
            }

            if (!DrawingSheetHelper.BelongsToSheet(this.sheet, part))
            {
                return;
            }

            var activeCurrentModelSpacePart = this.sheetContext.ModelSpaceCurrentPart;

            IList<IInstance> path;
            DrawingViewHelper.ConvertToModelSpace(part, out path);

            if (activeCurrentModelSpacePart == null || activeCurrentModelSpacePart.IsDeleted)
            {
                this.sheetContext.PaperSpaceCurrentPart = part;
            }
            else
            {
                this.sheetContext.CurrentPartInstancePath = path;
            }
        }

        protected override GraphicsScene NewGraphicsScene(IGraphicsSceneHost host, int sceneIndex)
        {
            return new DrawingScene(this, host, sceneIndex);
        }

        public override void LoadSettings()
        {
        }

        public override ViewArrangement ViewArrangement
        {
            get
            {
                return this.viewArrangement;
            }
            set
            {
                // Only a real change splits the window, equally in both directions, and notifies
                // listeners.
                if (this.viewArrangement != value)
                {
                    this.viewArrangement = value;
                    this.Split(this.viewArrangement, 0.5f, 0.5f);
                    if (OnViewArrangementChanged != null)
                    {
                        OnViewArrangementChanged(value);
                    }
                }
            }
        }

        public override ViewArrangement DefaultViewArrangement
        {
            get { return ViewArrangement.Single; }
        }

        /// <summary>
        /// Four identity matrices, one for each possible scene; drawing scenes start unrotated.
        /// </summary>
        protected override Matrix[] GetDefaultProjections()
        {
            var matrices = new Matrix[] { Matrix.Identity, Matrix.Identity, Matrix.Identity, Matrix.Identity };
            return matrices;
        }

        public override MultiViewProjection MultiViewProjection
        {
            get { return MultiViewProjection.Single; }
        }

        /// <summary>
        /// The requested projection is ignored; the selected scene goes to its home instead. An
        /// auto-scaled home zooms to extents. A stored home animates to its matrix, with the
        /// projection recorded in history before and after.
        /// </summary>
        public override void SetMultiViewProjection(MultiViewProjection proj, bool animate)
        {
            int vindex = this.SelectedView.SceneIndex;

            if (homeViews[vindex].AutoScale)
                SelectedView.StartViewProjectionAnimation(Matrix.Identity, true);
            else
            {
                SelectedView.UpdateProjectionHistory(SelectedView.Projection);
                SelectedView.StartViewProjectionAnimation((Matrix)homeViews[vindex], false);
                SelectedView.UpdateProjectionHistory(SelectedView.Projection);
            }
        }

        public override Matrix SelectedViewProjection
        {
            get { return Matrix.Identity; }
        }

        /// <summary>
        /// The Projection converts to its matrix on return; autoScale tells the caller to zoom to
        /// extents instead of using the matrix.
        /// </summary>
        public override Matrix GetHomeProjection(GraphicsScene view, out bool autoScale)
        {
            Projection proj = homeViews[view.SceneIndex];
            autoScale = proj.AutoScale;
            return proj;
        }

        /// <summary>
        /// A user-set home is stored without auto-scale, so returning home uses this exact matrix.
        /// </summary>
        public override void SetHomeProjection(GraphicsScene view, Matrix projection)
        {
            homeViews[view.SceneIndex] = new Projection(projection, false);
        }

        /// <summary>
        /// Restores the identity, auto-scaled home and animates the scene back to it.
        /// </summary>
        public override void ResetHomeProjection(GraphicsScene view)
        {
            int vindex = view.SceneIndex;
            homeViews[vindex] = new Projection(Matrix.Identity, true);
            view.StartViewProjectionAnimation(Matrix.Identity, true);
        }

        /// <summary>
        /// An incomplete window is always treated as at home. For the default-view type, home means
        /// the stored home is still auto-scaled. Otherwise the current projection is compared with
        /// the zoom-extents projection for an auto-scaled home, or with the stored matrix.
        /// </summary>
        public override bool IsHomeProjection(GraphicsScene view, HomeViewType homeViewType)
        {
            bool result = true;
            if (this.IsComplete)
            {
                int vindex = view.SceneIndex;
                if (homeViewType == HomeViewType.DefaultView)
                    result = this.homeViews[vindex].AutoScale;
                else if (this.homeViews[vindex].AutoScale)
                    result = view.Projection == view.GetZoomExtentsProjection((Matrix)this.homeViews[vindex], false, true);
                else
                    result = view.Projection == (Matrix)this.homeViews[vindex];
            }
            return result;
        }

        public Projection[] HomeViews
        {
            get { return this.homeViews; }
        }

        /// <summary>
        /// Copies entries by index. The array must not be longer than HomeViews, and entries past a
        /// shorter array keep their old values.
        /// </summary>
        public void SetHomeViews(Projection[] matrices)
        {
            for (int i = 0; i < matrices.Length; i++)
                this.homeViews[i] = matrices[i];
        }

        /// <summary>
        /// Lists each distinct root part master once, in first-seen order. The last check skips
        /// runs of the same master cheaply, and Contains catches repeats that are not adjacent:
        /// masters A, A, B, A give A, B.
        /// </summary>
        private ICollection<IPart> RootParts
        {
            get
            {
                if (this.sheet == null || this.sheet.IsDeleted)
                    return EmptyCollection<IPart>.Default;
                LazyList<IPart> rootParts = new LazyList<IPart>();
                IPart last = null;
                foreach (IDrawingView view in this.sheet.Views)
                {
                    IPart master = view.RootPartMaster;
                    if (!ReferenceEquals(master, last) && !rootParts.Contains(master))
                    {
                        rootParts.Add(master);
                        last = master;
                    }
                }
                return rootParts.List;
            }
        }

        /// <summary>
        /// The site's space is the sheet outside sketch-on-part mode and the current part's root
        /// part inside it; the plane is the window's SectionPlane.
        /// </summary>
        public override ISectionPlane GetSectionSite()
        {
            IEvalSpace evalSpace;
            IEvalSpace contextSpace;
            if (!this.SketchingOnPart)
            {
                evalSpace = this.Sheet;
                contextSpace = evalSpace;
            }
            else
            {
                evalSpace = CurrentPartHelper.GetRootPart(this);
                contextSpace = evalSpace;
            }

            return OblaLio.UserInterface.SectionPlane.Create(contextSpace, this.SectionPlane);
        }

        /// <summary>
        /// A site's plane is in scene (sheet) space, as GetSectionSite gives it; while sketching on
        /// a part it is carried into the part's space. No site leaves sketch-on-part mode.
        /// </summary>
        public override void SetSectionSite(ISectionPlane sectionPlane)
        {
            if (sectionPlane == null)
            {
                this.SketchingOnPart = false;
                return;
            }
            IPlane plane = sectionPlane.Plane;
            if (plane != null && this.HasSectionSiteToSceneTransform)
                plane = plane.CreateTransformedCopy(this.SectionSiteToSceneTransform.Inverse);
            this.SectionPlaneInSectionSpace = plane;
        }

        /// <summary>
        /// The current part's instance path transform; outside sketch-on-part the path is empty.
        /// </summary>
        public override Matrix SectionSiteToSceneTransform
        {
            get { return TransformInstance.GetInstancePathTransform(this.CurrentPartInstancePath); }
        }

        protected override bool HasSectionSiteToSceneTransform
        {
            get
            {
                return this.SketchingOnPart;
            }
        }

        /// <summary>
        /// Needs only an active design context, whereas SectionPathRootPartMaster below also
        /// requires sketch-on-part mode.
        /// </summary>
        private IPart DemandSectionPathRootPartMaster
        {
            get
            {
                var context = this.GetActiveContext<IDrawingSheetDesignContext>();
                if (context == null)
                {
                    return null;
                }

                return context.ModelSpaceRootPart;
            }
        }

        private IPart SectionPathRootPartMaster
        {
            get
            {
                IDrawingSheetDesignContext designContext;
                if (!this.IsSketchingOnPart(out designContext))
                    return null;

                if (designContext == null)
                {
                    return null;
                }

                return designContext.ModelSpaceRootPart;
            }
        }

        /// <summary>
        /// Empty outside sketch-on-part mode. Otherwise it is the design context's path, whose
        /// first element is the drawing view.
        /// </summary>
        public override IList<IInstance> CurrentPartInstancePath
        {
            get
            {
                IDrawingSheetDesignContext designContext;
                if (!this.IsSketchingOnPart(out designContext))
                    return EmptyList<IInstance>.Default;

                if (designContext == null)
                {
                    return EmptyList<IInstance>.Default;
                }
                return designContext.CurrentPartInstancePath;
            }
            // Equal paths are ignored. An empty or null path leaves sketch-on-part mode, unless
            // hatching is shown, in which case the whole assignment is dropped. A non-empty path
            // is stored on the sheet context and turns the mode on. The base then receives the
            // active design context's path.
            protected set
            {
                var prePartInstancePath = this.CurrentPartInstancePath;
                if (ListHelper.Equals(value, prePartInstancePath))
                {
                    return;
                }

                if (value == null || value.Count < 1)
                {
                    if (this.ShowHatching)
                        return;
                    this.SketchingOnPart = false;
                }
                else
                {
                    this.sheetContext.CurrentPartInstancePath = value;
                    this.SketchingOnPart = true;
                }

                var activeDesignContext = this.GetActiveContext<IDrawingSheetDesignContext>();
                if (activeDesignContext != null)
                    base.CurrentPartInstancePath = activeDesignContext.CurrentPartInstancePath;
            }
        }

        protected override void OnShowSectionChanged(EventArgs e)
        {
            // The plane is snapped to the grid origin before the base raises the change, so
            // listeners see the adjusted plane.
            this.AdjustSketchPlaneOriginToPassThroughCarGridOrigin();

            base.OnShowSectionChanged(e);
        }

        public override IPlane SectionPlaneInSectionSpace
        {
            get
            {
                return base.SectionPlaneInSectionSpace;
            }
            // Every assignment goes through the car grid adjustment; when no adjustment applies,
            // the out value is the plane passed in.
            protected set
            {
                IPlane adjustedPlane = value;
                if (this.AdjustSketchPlaneOriginToPassThroughCarGridOrigin(value, out adjustedPlane))
                {
                    value = adjustedPlane;
                }

                base.SectionPlaneInSectionSpace = adjustedPlane;
            }
        }

        /// <summary>
        /// Runs only while sketching on a part with the section shown, and never during undo or
        /// redo. It returns true only when the plane was moved; any failure is swallowed and
        /// reports false.
        /// </summary>
        private bool AdjustSketchPlaneOriginToPassThroughCarGridOrigin()
        {
            try
            {
                if (this.SketchingOnPart && this.ShowSection && !UndoManagerBase.Instance.IsRolling)
                {
                    var oldPlane = this.SectionPlaneInSectionSpace;
                    if (this.AdjustSketchPlaneOriginToPassThroughCarGridOrigin(oldPlane, out oldPlane))
                    {
                        this.SectionPlaneInSectionSpace = oldPlane;
                        return true;
                    }
                }
            }
            catch (Exception)
            { /* swallow */ }
            return false;
        }

        /// <summary>
        /// Works in sheet space. The plane is moved there through the section-site transform,
        /// adjusted against the section path view's car grid and the sheet plane, then moved back
        /// with the inverse. On any failure newPlane stays the input plane and false is returned.
        /// </summary>
        private bool AdjustSketchPlaneOriginToPassThroughCarGridOrigin(IPlane plane, out IPlane newPlane)
        {
            newPlane = plane;
            try
            {
                IDrawingSheetDesignContext activeDesignContext;
                if (!UndoManagerBase.Instance.IsRolling &&
                    plane != null &&
                    this.IsSketchingOnPart(out activeDesignContext))
                {
                    IDrawingView activeSectionPathView = activeDesignContext.SectionPathView;
                    if (activeSectionPathView != null && !activeSectionPathView.IsDeleted)
                    {
                        var toSheet = this.SectionSiteToSceneTransform;
                        IPlane planeOnSheet = plane.CreateTransformedCopy(toSheet);
                        if (CarGridHelper.AdjustSketchPlaneOriginToPassThroughCarGridOrigin(activeSectionPathView, this.sheet.Plane, planeOnSheet, out planeOnSheet))
                        {
                            newPlane = planeOnSheet.CreateTransformedCopy(toSheet.Inverse);
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            { /* swallow */ }
            return false;
        }

        /// <summary>
        /// Leaves adjustedSpacing alone when it already equals spacing. Otherwise, only while
        /// sketching with a live section path view, the car grid helper corrects it using the
        /// minor-per-major count.
        /// </summary>
        internal void FixAdjustedGridSpacingToCoincideWithCarGrid(IPlane plane, double spacing, ref double adjustedSpacing)
        {
            if (Accuracy.EqualDoubles(spacing, adjustedSpacing))
            {
                return;
            }

            IDrawingSheetDesignContext activeDesignContext;
            if (this.IsSketchingOnPart(out activeDesignContext))
            {
                IDrawingView activeSectionPathView = activeDesignContext.SectionPathView;
                if (activeSectionPathView != null && !activeSectionPathView.IsDeleted)
                {
                    CarGridHelper.FixAdjustedGridSpacingToCoincideWithCarGrid(activeSectionPathView, this.sheet.Plane, plane, spacing, this.MinorsInMajor, ref adjustedSpacing);
                }
            }
        }

        /// <summary>
        /// Cross sections are shown only in sketch-on-part mode, on top of the base setting.
        /// </summary>
        public override bool ShowCrossSections
        {
            get
            {
                return base.ShowCrossSections && this.SketchingOnPart;
            }
        }

        /// <summary>
        /// The result comes entirely from the active scene, which must be a DrawingScene.
        /// </summary>
        public bool TryGetSectionSiteInSectionSpace(out IEvaluation sectionSite, out IPlane sectionPlaneInSectionSpace, out Matrix planeToScreen, out IPart rootPartMaster)
        {
            var designContext = GetActiveContext<IDesignContext>();
            var currentPart = designContext != null ? designContext.CurrentPart : null;
            return ((DrawingScene)this.ActiveView).TryGetSectionSiteInSectionSpace(out sectionSite, out sectionPlaneInSectionSpace, out planeToScreen, out rootPartMaster);
        }

        /// <summary>
        /// Derived from the current part instance path, so it is null or empty-derived outside
        /// sketch-on-part mode.
        /// </summary>
        internal IDrawingView SectionPathView
        {
            get
            {
                return DrawingSheetContextHelper.GetSectionPathView(this.CurrentPartInstancePath);
            }
        }

        /// <summary>
        /// Static, so it is shared by every drawing window in the process.
        /// </summary>
        static bool includeViewImplicitSections = false;

        public static bool IncludeViewImplicitSections
        {
            get { return includeViewImplicitSections; }
            set { includeViewImplicitSections = value; }
        }

        public IDrawingSheet Sheet
        {
            get
            {
                return this.sheet;
            }
            // Assigning a deleted sheet is ignored and the previous sheet is kept.
            internal set
            {
                if (value.IsDeleted)
                    return;
                this.sheet = value;
            }
        }

        public override IEvaluation EvalForDetailSettings
        {
            get
            {
                return this.sheet;
            }
        }

        /// <summary>
        /// After the base update it refreshes the fallback paper size, prunes hardware-drawn views,
        /// snaps the section plane, marks rendering keys stale and drops dead hints. It then
        /// handles stale note fields while active and rechecks for reference images, in that order.
        /// </summary>
        protected override void SessionUpdatedCore(object sender, EventArgs args)
        {
            base.SessionUpdatedCore(sender, args);

            if (this.Sheet == null || this.Sheet.IsDeleted)
            {
                Trace.WriteLine("sheet is deleted in SessionUpdated for window " + this.ToString());
            }
            else
            {
                this.backupWidth = this.sheet.Width;
                this.backupHeight = this.sheet.Height;
            }
        
            this.CheckUpdateHardwareDrawnDrawingViews();
            this.AdjustSketchPlaneOriginToPassThroughCarGridOrigin();

            checkUpdateRenderingKey = true;

            if (this.hintedViews != null && this.hintedViews.Count > 0)
            {
                var validHints = new List<IEvaluation>();
                foreach (var eval in this.hintedViews)
                {
                    if (NominalHelper.IsAlive(eval))
                    {
                        validHints.Add(eval);
                    }
                }

                // Replaced with a new list rather than filtered in place.
                this.hintedViews = validHints;
            }

            if (this.IsActive)
            {
                // The status message is reported only on the change from all fields current to
                // some stale. Its action runs UpdateFields as a command, and a message appears
                // again only after the fields return to date.
                if (this.WalkNotes().Any(AnyFieldsOutOfDate))
                {
                    if (this.allFieldsUpToDate)
                    {
                        this.allFieldsUpToDate = false;
                        this.Session.StatusQueue.ReportStatus(Resources.SomeFieldsOutOfDate, StatusMessageType.Ready, () =>
                        {
                            this.Session.ExecuteCommand(Resources.UpdateFieldsCommand, this.UpdateFields);
                        });
                    }
                }
                else
                {
                    this.allFieldsUpToDate = true;
                }
            }

            this.CheckContainsRefImage();
        }

        /// <summary>
        /// Forces field references to refresh while the layout of each note with a stale field is
        /// recomputed, then marks all fields current.
        /// </summary>
        private void UpdateFields()
        {
            using (new SetFlag(FieldTextReference.ForceUpdateFields, true))
            {
                foreach (var note in this.WalkNotes())
                {
                    if (AnyFieldsOutOfDate(note))
                    {
                        note.NoteText.UpdateLayout();
                    }
                }
            }

            this.allFieldsUpToDate = true;
        }

        /// <summary>
        /// True as soon as any reference text run holds a field reference that is out of date; runs
        /// holding other reference kinds are ignored.
        /// </summary>
        private static bool AnyFieldsOutOfDate(INote note)
        {
            foreach (var refTextRun in note.NoteText.WalkTextRuns<IReferenceTextRun>())
            {
                var fieldTextReference = refTextRun.TextReference as IFieldTextReference;
                if (fieldTextReference != null)
                {
                    if (fieldTextReference.IsOutOfDate)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Yields the sheet's own notes, then the notes of each dimension presentation; a sheet
        /// that is not alive yields nothing.
        /// </summary>
        private IEnumerable<INote> WalkNotes()
        {
            if (!NominalHelper.IsAlive(this.sheet))
            {
                yield break;
            }
            foreach (var note in this.sheet.GetChildren<INote>())
            {
                yield return note;
            }

            foreach (var dimension in this.sheet.GetChildren<IDimensionPresentation>())
            {
                // Evaluate the Views property
                dimension.Views.All(v => true);

                foreach (var note in dimension.Notes)
                {
                    yield return note;
                }
            }
        }

        protected override StringFormat StringFormat
        {
            get { return base.StringFormat; }
        }

        /// <summary>
        /// The mode items are always added. The auto-balloon submenu is added at most once, for the
        /// first selected drawing view whose root part has a bill of materials.
        /// </summary>
        protected override void AddModeContextMenuItems(MenuEventArgs e)
        {
            e.AppendMenuItem("SetModeSketch");
            e.AppendMenuItem("SetModeSection");
            e.AppendMenuItem("SetMode3D");
            e.AppendMenuSeparator();

            foreach (var selection in this.WindowContext.Selection)
            {
                var drawingView = selection as IDrawingView;
                if (drawingView != null)
                {
                    var partOfDV = drawingView.RootPart;
                    if (partOfDV != null && partOfDV.GetChildren<IBillOfMaterials>().Count > 0)
                    {
                        e.AppendSubMenu(UICommandHelper.MakeSubMenu(
                            "AutoBalloon",
                            "AutoBalloonItemNumber",
                            "AutoBalloonPartNumber",
                            "AutoBalloonItemNumberAndQuantity"));
                        e.AppendMenuSeparator();
                        break;
                    }
                }
            }
        }

        protected override void AddViewContextMenuItems(MenuEventArgs e)
        {
            e.AppendSubMenu(UICommandHelper.MakeSubMenu("ViewSubmenu",
                "Home",
                "PlanViewAtPoint",
                "ViewOntoSection",
                "ZoomBox",
                "ZoomExtents"                
                ));
        }

        protected override void AddPropertiesContextMenuItems(MenuEventArgs e)
        {
        }

        /// <summary>
        /// Null when no design context is active.
        /// </summary>
        private IPart CurrentPart
        {
            get
            {
                var designContext = GetActiveContext<IDesignContext>();
                if (designContext != null)
                {
                    return designContext.CurrentPart;
                }
                return null;
            }
        }

        /// <summary>
        /// Gives a reference datum lying on the section plane only while the section is shown in
        /// sketch-on-part mode; otherwise, or when none is found, null.
        /// </summary>
        public override IDatum GetLayoutDatumOnSectionPlane()
        {
            if (!this.ShowSection || !this.SketchingOnPart)
            {
                return null;
            }
            IDatum datum;
            if (!DatumHelper.TryGetFirstReferenceDatumOnAPlane(this.CurrentPart, this.SectionPlane, this.Sheet, out datum))
            {
                return null;
            }

            return datum;
        }

        /// <summary>
        /// Refreshes cached displays first, then builds a display for an unseen instance. The
        /// display is registered under the instance and its sketch item under the instance's block
        /// occurrence, so TryGetBlockSketchItem finds it directly.
        /// </summary>
        internal bool TryGetBlockInstanceItem(IBlockInstance blockInstance, out RenderBlockInstanceSubItem display)
        {
            if (blockInstance == null)
            {
                return TryGetHelper.Failed(out display);
            }

            this.CheckUpdateFormatSheetSketchDisplay();

            if (!this.blockDisplays.TryGetValue(blockInstance, out display))
            {
                var key = new LineStyleRenderingKey(1.0, blockInstance.Parent, this.Object, this.VisualOverrides);
                display = new RenderBlockInstanceSubItem(blockInstance, blockInstance, key, EmptyList<IInstance>.Default, null, this);

                this.blockDisplays[blockInstance] = display;
                this.blockSketchDisplays[blockInstance.BlockOccurrence] = display.SketchItem;
            }
            return true;
        }

        /// <summary>
        /// Looks the block up directly. A block occurrence not yet seen is built through its
        /// immediate instance, which registers its sketch item for next time; any other unseen
        /// block fails.
        /// </summary>
        internal bool TryGetBlockSketchItem(GraphicsScene scene, IBlock block, out RenderSketchItem display)
        {
            if (block == null)
            {
                return TryGetHelper.Failed(out display);
            }

            this.CheckUpdateFormatSheetSketchDisplay();

            if (this.blockSketchDisplays.TryGetValue(block, out display))
            {
                return true;
            }

            var blockOcc = block as IBlockOcc;
            if (blockOcc != null)
            {
                RenderBlockInstanceSubItem renderBlockInstanceSubItem;
                if (this.TryGetBlockInstanceItem((IBlockInstance)blockOcc.ImmediateInstance, out renderBlockInstanceSubItem))
                {
                    display = renderBlockInstanceSubItem.SketchItem;
                    return true;
                }
            }

            return TryGetHelper.Failed(out display);
        }

        /// <summary>
        /// The window's own sheet always yields the paper-space item, created on first use. The
        /// format sheet yields its item only while one exists. Any other sheet fails.
        /// </summary>
        internal bool TryGetDrawingSpecificSketchItem(IDrawingSheet inSheet, out RenderSketchItem sketchItem)
        {
            if (inSheet == null)
            {
                return TryGetHelper.Failed(out sketchItem);
            }

            if (this.checkUpdateRenderingKey)
            {
                this.CheckUpdateFormatSheetSketchDisplay();
            }

            var context = this.Sheet;
            if (inSheet == context)
            {
                if (this.paperSpaceSketchItem == null)
                {
                    this.paperSpaceSketchItem = new RenderSketchItem(context.PaperSpaceSketch, new LineStyleRenderingKey(null, context, this.Object, this.VisualOverrides, false), null, this);
                }
                sketchItem = this.paperSpaceSketchItem;
                return true;
            }

            if (inSheet == context.Format)
            {
                this.CheckUpdateFormatSheetSketchDisplay();
                sketchItem = this.formatSheetSketchItem;
                return sketchItem != null;
            }
            return TryGetHelper.Failed(out sketchItem);
        }

        /// <summary>
        /// Runs under a read traversal lock. It creates the paper-space and format displays when
        /// missing, and rebuilds them with new rendering keys while keys are stale. A format
        /// display is replaced when the format changes and disposed when there is no complete
        /// format document. Stale block displays are rebuilt and deleted instances dropped, and the
        /// stale flag is cleared last.
        /// </summary>
        internal void CheckUpdateFormatSheetSketchDisplay()
        {
            using (new Document.TraversalLock(LockType.Read))
            {
                if (this.paperSpaceSketchItem == null)
                {
                    this.paperSpaceSketchItem = new RenderSketchItem(this.Sheet.PaperSpaceSketch, new LineStyleRenderingKey(null, this.Sheet, this.Object, this.VisualOverrides, false), null, this);
                }
                else if (this.checkUpdateRenderingKey)
                {
                    // The copy form takes the existing item and only swaps in a fresh rendering
                    // key.
                    this.paperSpaceSketchItem = new RenderSketchItem(this.paperSpaceSketchItem, new LineStyleRenderingKey(null, this.Sheet, this.Object, this.VisualOverrides, false), null, true, false, this);
                }

                IDrawingSheet format;
                if (this.Sheet.TryGetFormat(out format) && format.Context.Document.IsComplete)
                {
                    if (this.formatSheetSketchItem == null)
                    {
                        this.formatSheetSketchItem = new RenderSketchItem(format.PaperSpaceSketch, new LineStyleRenderingKey(null, format, this.Object, this.VisualOverrides, false), null, this);
                    }
                    else if (!ReferenceEquals(this.formatSheetSketchItem.SketchCurveContainer, format))
                    {
                        Disposable.DisposeIfPossible(this.formatSheetSketchItem);
                        this.formatSheetSketchItem = null;

                        if (format != null)
                        {
                            this.formatSheetSketchItem = new RenderSketchItem(format.PaperSpaceSketch, new LineStyleRenderingKey(null, format, this.Object, this.VisualOverrides, false), null, this);
                        }
                    }
                    else if (this.checkUpdateRenderingKey)
                    {
                        this.formatSheetSketchItem = new RenderSketchItem(this.formatSheetSketchItem, new LineStyleRenderingKey(null, format, this.Object, this.VisualOverrides, false), null, true, false, this);
                    }
                }
                else
                {
                    if (this.formatSheetSketchItem != null)
                    {
                        Disposable.DisposeIfPossible(this.formatSheetSketchItem);
                        this.formatSheetSketchItem = null;
                    }
                }

                if (this.checkUpdateRenderingKey)
                {
                    // Iterates a copy because entries are replaced or removed during the loop.
                    foreach (var pair in CollectionHelper.Copy(this.blockDisplays))
                    {
                        var blockInstance = pair.Key;

                        if (blockInstance.IsDeleted)
                        {
                            this.blockDisplays.Remove(blockInstance);
                            continue;
                        }

                        var key = new LineStyleRenderingKey(1.0, blockInstance.Parent, this.Object, this.VisualOverrides);

                        var old = new RenderBlockInstanceSubItem(blockInstance, blockInstance, key, EmptyList<IInstance>.Default, null, this);
                        this.blockDisplays[blockInstance] = old;
                        this.blockSketchDisplays[blockInstance.BlockOccurrence] = old.SketchItem;
                    }
                }

                this.checkUpdateRenderingKey = false;
            }
        }

        public override ISectionSketchList SectionSketches
        {
            get
            {
                return this.sectionSketches;
            }
        }

        /// <summary>
        /// A root part inside a drawing view is walked through that view. Otherwise it is mapped to
        /// model space and walked through the first visible view with the same root part master.
        /// With no such view or no live sheet the result is empty.
        /// </summary>
        public override IEnumerable<IDesignBody> WalkVisibleBodies(IPart rootPart)
        {
            var drawingView = DrawingViewHelper.TryGetView(rootPart);
            if (drawingView != null)
            {
                return drawingView.WalkVisibleBodies(new RenderListBuildData(drawingView, this), rootPart);
            }

            if (this.sheet != null && !this.sheet.IsDeleted)
            {
                var equivalentRootPartFromProxyForSheet = DrawingViewHelper.ConvertToModelSpace(rootPart);
                foreach (var target in this.sheet.VisibleViews)
                {
                    if (ReferenceEquals(target.RootPartMaster, equivalentRootPartFromProxyForSheet))
                    {
                        return target.WalkVisibleBodies(new RenderListBuildData(target, this), target.RootPart);
                    }
                }
            }

            return EmptyCollection<IDesignBody>.Default;
        }

        public override IEnumerable<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> WalkVisibleSketchCurves()
        {
            return this.sheet.WalkAllSketchCurves(false, false, this);
        }

        public override IBodyDisplay GetBodyDisplay(IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path)
        {
            return GetBodyDisplay(nomBody, nomBodyOcc, path, null);
        }

        /// <summary>
        /// The view comes from the head of the component path, or from the body occurrence when the
        /// path is empty. Views with a clipping boundary, composite cross sections or broken-out
        /// sections use their clipped display when one exists for this body occurrence; everything
        /// else uses the general body display.
        /// </summary>
        public override IBodyDisplay GetBodyDisplay(IDesignBody nomBody, IDesignBody nomBodyOcc, IComponent[] path, IBodyDisplay oldBodyDisplay)
        {
            IDrawingView view = null;
            if (path != null && path.Length != 0)
            {
                view = path[0] as IDrawingView;
            }

            if (view == null)
            {
                if (nomBodyOcc != null)
                {
                    view = DrawingViewHelper.TryGetView(nomBodyOcc);
                }
            }

            if (view != null)
            {
                if (view.BoundaryType != ClippingBoundaryType.None || view.IsCompositeCrossSectionView || view.HasBrokenOutSections)
                {
                    if (nomBodyOcc == null)
                    {
                        // Clipped displays are looked up by occurrence, so one is derived from the
                        // path when the caller passed none.
                        nomBodyOcc = Occurrence.GetEquivalentOccurrence<IDesignBody, IComponent>(path, nomBody);
                    }

                    var clippedDesignDisplay = SessionClippedBodyDisplayTable.Instance.DemandResult(view);
                    IBodyDisplay display;
                    if (clippedDesignDisplay != null && clippedDesignDisplay.TryGetBodyDisplay(nomBodyOcc, oldBodyDisplay, out display))
                    {
                        return display;
                    }
                }
            }

            return GraphicsSceneContext.GetBodyDisplay(nomBody, oldBodyDisplay);
        }

        public override IPart GetRenderListRootPart(IAbstractView view)
        {
            return ((IDrawingView)view).RenderListRootPart;
        }

        public override IComponent[] GetRenderListRootPath(IAbstractView view)
        {
            return ((IDrawingView)view).RenderListRootPath;
        }

        /// <summary>
        /// Render lists of a view are placed on the sheet by that view's transform to sheet.
        /// </summary>
        public override Matrix GetRenderListRootTransform(IAbstractView view)
        {
            return ((IDrawingView)view).TransformToSheet;
        }

        /// <summary>
        /// Gives the scale shared by every view on the sheet, or null when scales differ, the sheet
        /// has no views or the sheet is gone. Views at 0.5 and 0.5 give 0.5; views at 0.5 and 0.25
        /// give null.
        /// </summary>
        public override double? DWGOutputUniformScale
        {
            get
            {
                var sheet = this.Sheet;
                if (sheet == null || sheet.IsDeleted)
                {
                    return null;
                }
                double? value = null;
                foreach (var drawingView in sheet.Views)
                {
                    if (!value.HasValue)
                    {
                        value = drawingView.Scale;
                    }
                    else if (!ScaleHelper.EqualScales(value.Value, drawingView.Scale))
                    {
                        value = null;
                        break;
                    }
                }
                return value;
            }
        }

        public override Color BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
            }
        }

        /// <summary>
        /// Falls back to the drawing background colour from user settings while the field is empty,
        /// which it stays because the setter ignores assignments.
        /// </summary>
        public override Color GetBackgroundColor()
        {
            if (!this.backgroundColor.IsEmpty)
            {
                return backgroundColor;
            }
            return UserSettings.Default.DrawingBackGroundColor;
        }

        public override GradientType BackgroundGradientType
        {
            get
            {
                return gradientType;
            }
            set
            {
            }
        }

        /// <summary>
        /// Callers must not use this or the two gradient colour getters below on a drawing window;
        /// each throws NotSupportedException.
        /// </summary>
        public override GradientType GetBackgroundGradientType()
        {
            throw new NotSupportedException();
        }

        public override Color BackgroundGradientColor1
        {
            get
            {
                return backgroundGradientColor1;
            }
            set
            {
            }
        }

        public override Color GetBackgroundGradientColor1()
        {
            throw new NotSupportedException();
        }

        public override Color BackgroundGradientColor2
        {
            get
            {
                return backgroundGradientColor2;
            }
            set
            {
            }
        }

        public override Color GetBackgroundGradientColor2()
        {
            throw new NotSupportedException();
        }

        public override bool ShowAllAnnotations
        {
            get { return false; }
        }

        public override void SetShowAllAnnotations(bool show, bool updateScenes)
        {
        }

        public override bool ShowOrigin
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Once a reference image is found the flag stays true and the sheet is not scanned again.
        /// The scan uses the active sheet context's sheet.
        /// </summary>
        internal bool CheckContainsRefImage()
        {
            if (!this.containsRefImage)
            {
                IDrawingSheetContext drawingSheetContext = this.GetActiveContext<IDrawingSheetContext>();
                if (drawingSheetContext != null)
                {
                    IDrawingSheet drawingSheet = drawingSheetContext.Sheet;
                    if(drawingSheet != null)
                    {
                        var imagesLst = drawingSheet.GetChildren<IRefImage>();
                        if (imagesLst.Any())
                        {
                            containsRefImage = true;
                        }
                    }
                }
            }
            return containsRefImage;
        }

        /// <summary>
        /// An incomplete window accepts every item. Otherwise the item must pass the base checks
        /// and be selectable in this sheet.
        /// </summary>
        protected override bool ValidateItemForMirrorDisplay(IEvaluation eval)
        {
            if (!this.IsComplete)
            {
                return true;
            }

            if (!base.ValidateItemForMirrorDisplay(eval))
            {
                return false;
            }

            if (!DrawingSheetContextHelper.SelectableInSheet(this.Sheet, eval))
            {
                return false;
            }

            return true;
        }

        public IDrawingSheetContext SheetContext
        {
            get
            {
                this.CheckDisposed();
                return this.sheetContext;
            }
        }

        private DrawingSheetContext sheetContext;

        private IInteractionContext activeContext;

        /// <summary>
        /// A new converting view over the sheet context's design contexts on each read;
        /// CheckDisposed runs first.
        /// </summary>
        public ICollection<IDesignContext> DesignContexts
        {
            get
            {
                this.CheckDisposed();
                return new CollectionConverter<IDrawingSheetDesignContext, IDesignContext>(this.sheetContext.DesignContexts);
            }
        }

        public bool TryGetDesignContext(IPart part, out IDesignContext context)
        {
            this.CheckDisposed();
            return this.sheetContext.TryGetDesignContext(part, out context);
        }

        /// <summary>
        /// Maps the sheet context's object to the sheet context and each design context's object to
        /// that context. Without a sheet context the shared empty dictionary is returned.
        /// </summary>
        public override IDictionary<IEvaluation, IInteractionContext> Contexts
        {
            get
            {
                Dictionary<IEvaluation, IInteractionContext> dictionary = new Dictionary<IEvaluation, IInteractionContext>();
                if (this.sheetContext == null)
                    return EmptyDictionary<IEvaluation, IInteractionContext>.Default;
                dictionary[this.sheetContext.Object] = this.sheetContext;
                var designContexts = this.sheetContext.DesignContexts;
                foreach (IInteractionContext designContext in designContexts)
                    dictionary[designContext.Object] = designContext;
                return dictionary;
            }
        }

        public override IRootContext RootContext
        {
            get
            {
                if (this.sheetContext != null)
                {
                    IPart activeEvalSpacePart = sheetContext.PaperSpaceRootPart;
                    if (activeEvalSpacePart != null && ((IConfigurable)activeEvalSpacePart).HasConfigurations)
                    {
                        IOccurrence activePartOccurrence = activeEvalSpacePart as IOccurrence;
                        if (activePartOccurrence != null)
                        {
                            var rootInstance = activePartOccurrence.RootInstance;
                        }
                    }
                }
                return this.sheetContext;
            }
        }

        /// <summary>
        /// The sheet context refreshes itself before the active context is returned.
        /// </summary>
        internal IInteractionContext ActiveContext
        {
            get
            {
                if (sheetContext != null)
                    sheetContext.CheckUpdate();
                this.CheckDisposed();
                return this.activeContext;
            }
            // Null is rejected and an unchanged value is ignored. The undo record is made before
            // the field changes, because BackupContext reads the old context from the field. The
            // change event then lets DrawingWindow_ActiveContextChanged leave sketch-on-part mode
            // when no design context remains.
            set
            {
                Argument.IsNotNull(nameof (value), value);
                if (value == this.activeContext)
                    return;
                this.BackupContext(value);
                this.activeContext = value;
                this.OnActiveContextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Records an undo step outside undo or redo, only when the old context is a context within
        /// the drawing sheet and the new one is such a context or null; any other pair records
        /// nothing. Dispose passes null, which records leaving the old context.
        /// </summary>
        private void BackupContext(IInteractionContext value)
        {
            if (value == null && this.activeContext == null)
                return;
            if (!UndoManagerBase.Instance.IsRolling && this.activeContext != null)
            {
                var oldContext = this.activeContext as IContextWithinDrawingSheet;
                var newContext = value as IContextWithinDrawingSheet;
                if (!ReferenceEquals(oldContext, this.activeContext) || !ReferenceEquals(newContext, value))
                {
                    return;
                }
                this.Session.AddUndoAction(new DrawingWindow.UndoActiveContext(this, oldContext, newContext), UndoActionType.Common);
            }
        }

        /// <summary>
        /// Stores context keys rather than contexts so the step can be replayed after contexts are
        /// rebuilt; applying finds the context whose key matches the stored old key.
        /// </summary>
        private class UndoActiveContext : IDeferrableUndoAction, IUndoAction
        {
            private readonly int windowId;
            private readonly DrawingSheetContextKey oldContextKey;
            private readonly DrawingSheetContextKey newContextKey;

            /// <summary>
            /// An empty old key means there was no context to return to, so Apply does nothing.
            /// </summary>
            private bool NeedToApply
            {
                get
                {
                    return !this.oldContextKey.IsEmpty;
                }
            }

            public UndoActiveContext(DrawingWindow window, IContextWithinDrawingSheet oldContext, IContextWithinDrawingSheet newContext)
                : this(window == null ? -1 : window.Id, oldContext == null ? DrawingSheetContextKey.Empty : oldContext.Key, newContext == null ? DrawingSheetContextKey.Empty : newContext.Key)
            {
            }

            public UndoActiveContext(int windowId, DrawingSheetContextKey oldContextKey, DrawingSheetContextKey newContextKey)
            {
                this.windowId = windowId;
                this.oldContextKey = oldContextKey;
                this.newContextKey = newContextKey;
            }

            /// <summary>
            /// Finds the window by id and then walks its sheet context's contexts for the one keyed
            /// by the old key; a closed window, a missing sheet context or no match fails.
            /// </summary>
            private bool TryGetContext(out DrawingWindow window, out IContextWithinDrawingSheet context)
            {
                window = (DrawingWindow)GraphicsWindow.FromId(windowId);
                if (window == null)
                    return TryGetHelper.Failed(out context);
                IDrawingSheetContext sheetContext = window.SheetContext;
                if (sheetContext == null)
                    return TryGetHelper.Failed(out context);
                foreach (IContextWithinDrawingSheet contextWithinDrawingSheet in ((IInteractionContext)sheetContext).WalkContexts<IContextWithinDrawingSheet>())
                {
                    if (contextWithinDrawingSheet != null && contextWithinDrawingSheet.Key == this.oldContextKey)
                    {
                        context = contextWithinDrawingSheet;
                        return true;
                    }
                }
                return TryGetHelper.Failed(out context);
            }

            public IUndoAction GetRedoAction()
            {
                // Swapped keys, so redo returns to the context that was active before the undo.
                return new DrawingWindow.UndoActiveContext(this.windowId, this.newContextKey, this.oldContextKey);
            }

            public void Apply()
            {
                if (!this.NeedToApply)
                    return;
                IContextWithinDrawingSheet context;
                DrawingWindow window;
                if (!this.TryGetContext(out window, out context))
                    return;
                // Setting ActiveContext runs the normal change path, including the change event.
                window.ActiveContext = context;
            }

            /// <summary>
            /// Undoable when nothing needs applying, otherwise only while the old context can still
            /// be found.
            /// </summary>
            public bool CanBeUndone
            {
                get
                {
                    if (!this.NeedToApply)
                        return true;
                    IContextWithinDrawingSheet context;
                    DrawingWindow window;
                    return this.TryGetContext(out window, out context);
                }
            }

            public void HandleUndoFailure()
            {
            }
        }

        /// <summary>
        /// With a reference image, a single visible image of the sheet whose last bounding-box
        /// diagonal is over 3000 resets home instead of zooming. Only the diagonal of the last
        /// image seen is kept.
        /// </summary>
        public override void ZoomExtents(bool animate = false, bool useSelection = false, bool record = false)
        {
            if (!this.containsRefImage)
            {
                base.ZoomExtents(animate, useSelection, record);
                return;
            }
            // Only the last visible image's diagonal is kept. For example, one visible image
            // spanning 3000 by 400 has a diagonal of about 3026.6, so home is reset; two visible
            // images always zoom, whatever their size.
            int count = 0;
            double boundBoxDiagDim = 0;
            foreach (IRefImage image in this.Sheet.GetChildren<IRefImage>())
            {
                if (!image.IsDeleted && AppearanceHelper.IsVisible(image))
                {
                    var imageBB = image.GetBoundingBox(Matrix.Identity);
                    boundBoxDiagDim = imageBB.Max.DistanceTo(imageBB.Min);
                    count++;
                }
            }
            if(boundBoxDiagDim > 3000 && count == 1)
            {
                ResetHomeProjection();
                return;
            }
            else
            {
                base.ZoomExtents(animate, useSelection, record);
                return;
            }

        }

        internal IDerivedValue CurrentDerivedValue { get { return base.CurrentDerivedValue; } set { base.CurrentDerivedValue = value; } }
    }
}
