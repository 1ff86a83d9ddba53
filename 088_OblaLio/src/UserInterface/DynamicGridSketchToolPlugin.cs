/*
 * Finds a sketch plane while dynamic plane mode is on, shows it as a preview grid, and commits it
 * through ShowSectionCommand. Enabling the plugin runs Activate, which decides from undo state,
 * section mode, selection, preselection, active datum and the window's section site whether to
 * commit a plane at once or start hunting. Disabling it runs Deactivate and unsubscribes the
 * window events. Mouse moves and preselection, datum and selection events all lead to
 * TrySetPlaneFromSelection, which filters targets with IsValid and stores the result in
 * previewPlane. A left mouse-up or SetCurrentPreviewPlane passes previewPlane to SetPlane, which
 * ends hunting; previewPlane is cleared whenever DynamicPlaneMode turns off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Sketch;
using IDatum = OblaLio.IDatum;
using MouseButtons = System.Windows.Forms.MouseButtons;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using ModeSet = OblaLio.UserInterface.SectionMode;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implements ICustomCursor and ICustomSelection so that, during hunting, the host can ask for
    /// the plane-pick cursor and for which kinds of selection are allowed.
    /// </summary>
    public sealed class DynamicGridSketchToolPlugin : BasePlugin, ICustomCursor, ICustomSelection
    {
        public DynamicGridSketchToolPlugin(WindowTool tool)
        {
            this.tool = tool;
        }

        private IInteractionWindow Window
        {
            get { return tool.Window; }
        }

        /// <summary>
        /// True when the tool supports EscapePlaneSelect, or after a mouse-up commit until the next
        /// SetPlane; CancelMode and CancelDynamicPlaneMode use it to decide whether they may simply
        /// leave hunting.
        /// </summary>
        private bool CanEscapePlaneSelection
        {
            get { return tool.SupportedModes.HasFlag(ModeSet.EscapePlaneSelect) || canEscapePlaneSelection; }
        }

        /// <summary>
        /// Prefers the native sketching context found from the root context and falls back to the
        /// root context when there is none.
        /// </summary>
        public IInteractionContext CurrentContext
        {
            get
            {
                var nativeContext = NativeContextHelper.GetNativeSketchingContext(Window.RootContext);
                return nativeContext ?? Window.RootContext;
            }
        }

        /// <summary>
        /// Section site that was showing when ClearPlane started hunting, or null if no section was
        /// shown; CancelInteraction commits it again.
        /// </summary>
        private ISectionPlane initialSite;
        /// <summary>
        /// Candidate plane that Render draws and SetPlane commits; the DynamicPlaneMode setter
        /// clears it when hunting stops.
        /// </summary>
        private ISectionPlane previewPlane;
        private bool dynamicPlaneMode;
        private bool canEscapePlaneSelection;
        private readonly WindowTool tool;
        /// <summary>
        /// Reentrancy guard: the datum handler itself assigns Window.ActiveDatum, which raises
        /// ActiveDatumChanged again.
        /// </summary>
        private readonly Flag inWindow_ActiveDatumChanged = false;

        /// <summary>
        /// Set during Deactivate so that hiding the section there does not send ShowSectionChanged
        /// back into hunting.
        /// </summary>
        private readonly Flag deactivating = false;
        /// <summary>
        /// Set during SelectNewPlane so that ShowSectionChanged re-enters hunting when ClearPlane
        /// hides the section, even if the active tool does not force it.
        /// </summary>
        private readonly Flag planeRequested = false;

        /// <summary>
        /// True when the window's active tool lacks EscapePlaneSelect; hiding the section then
        /// sends the plugin back into hunting.
        /// </summary>
        private bool ForceDynamicPlane
        {
            get { return !((IHostWindow)Window).ActiveTool.SupportedModes.HasFlag(ModeSet.EscapePlaneSelect); }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on an unchanged value keeps Activate, Deactivate and the handler
                // subscriptions from running twice, which would attach each handler twice.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                // Activate runs before the handlers are attached, so its ShowSection changes never
                // reach ShowSectionChanged; Deactivate runs while they are still attached, which
                // is why it sets the deactivating flag.
                if (value)
                    Activate();
                else
                    Deactivate();
                if (value)
                {
                    Window.PreselectionChanged += PreselectionChanged;
                    Window.ShowSectionChanged += ShowSectionChanged;
                    Window.ActiveDatumChanged += Window_ActiveDatumChanged;
                    Window.SelectionChanged += SelectionChanged;
                    Window.PreselectionHitChanged += PreselectionHitChanged;
                }
                else
                {
                    Window.PreselectionChanged -= PreselectionChanged;
                    Window.ShowSectionChanged -= ShowSectionChanged;
                    Window.ActiveDatumChanged -= Window_ActiveDatumChanged;
                    Window.SelectionChanged -= SelectionChanged;
                    Window.PreselectionHitChanged -= PreselectionHitChanged;
                }
            }
        }

        /// <summary>
        /// Ignored while a mouse button is held; otherwise, during hunting, the attempt is queued
        /// through JournalBeginInvoke on the view's host control, and a selection that yields a
        /// plane is committed at once.
        /// </summary>
        private void SelectionChanged(object sender, EventArgs eventArgs)
        {
            if (((IHostWindow)Window).ActiveView.IsAnyMouseButtonDown)
                return;
            if (DynamicPlaneMode)
            {
                JournalManager.Instance.JournalBeginInvoke((Control)((IHostWindow)Window).ActiveView.Host.Control, new MethodInvoker(delegate
                {
                    ICollection<SelectionPoint> list = CurrentContext.SelectionPoints;
                    if (list.Count > 0 && TrySetPlaneFromSelection(list, EmptyCollection<SelectionPoint>.Default))
                    {
                        SetPlane(previewPlane);
                    }
                }));
            }
        }

        /// <summary>
        /// During hunting, a newly active planar datum is committed as the section plane. The datum
        /// is cleared around SetPlane and then restored, and the guard flag keeps that restore from
        /// re-entering this handler; preselection is cleared afterwards.
        /// </summary>
        private void Window_ActiveDatumChanged(object sender, ValueChangedEventArgs<IDatum> e)
        {
            if (!DynamicPlaneMode)
                return;
            if (inWindow_ActiveDatumChanged)
                return;
            using (new SetFlag(inWindow_ActiveDatumChanged, true, true))
            {
                IDatum activeDatum = Window.ActiveDatum;
                if (activeDatum != null && activeDatum.Type == DatumType.Planar)
                {
                    Window.ActiveDatum = null;
                    SetPlane(SectionPlane.Create(NativeContextHelper.GetNativeEvalSpace(Window.RootContext, activeDatum), activeDatum.Plane));
                    Window.ActiveDatum = activeDatum;
                    CurrentContext.Preselection = null;
                }
            }
        }

        /// <summary>
        /// During hunting with a saved initial site, that site is committed again, which also ends
        /// hunting, and the call reports that it cancelled something.
        /// </summary>
        public override bool CancelInteraction()
        {
            bool cancelled = base.CancelInteraction();
            if (DynamicPlaneMode && initialSite != null)
            {
                SetPlane(initialSite);
                cancelled = true;
            }
            return cancelled;
        }

        /// <summary>
        /// Leaves hunting only when escaping is allowed; otherwise the base result is returned
        /// unchanged.
        /// </summary>
        public override bool CancelMode()
        {
            bool cancelled = base.CancelMode();
            if (DynamicPlaneMode && CanEscapePlaneSelection)
            {
                DynamicPlaneMode = false;
                cancelled = true;
            }
            return cancelled;
        }

        /// <summary>
        /// Left presses are consumed during hunting so the base tool starts no interaction of its
        /// own; the pick itself happens on mouse-up.
        /// </summary>
        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseDown(eventArgs, cursorRay);
            if (((MouseEventArgs)eventArgs).Button == MouseButtons.Left && DynamicPlaneMode)
                eventArgs.Cancel = true;
        }

        /// <summary>
        /// Runs only during hunting and only when nothing is preselected. A hinted view under the
        /// cursor wins; otherwise the default sketching plane hit first along the ray becomes the
        /// preview.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseMove(eventArgs, cursorRay);
            if (!DynamicPlaneMode)
                return;
            if (((MouseEventArgs)eventArgs).Button == MouseButtons.Left)
                eventArgs.Cancel = true;
            IInteractionWindow window = Window;
            if (window == null)
                return;
            IRootContext rootContext = window.RootContext;
            if (rootContext == null)
                return;
            if (rootContext.Preselection == null)
            {
                IEnumerable<IEvaluation> hintedViews = window.GetHintedViews(cursorRay);
                if (hintedViews != null)
                {
                    // Only the first hinted view is tried: the method returns after it whether or
                    // not a plane was found.
                    foreach (IEvaluation item in hintedViews)
                    {
                        TrySetPlaneFromSelection(CollectionHelper.Collection(new SelectionPoint(item, null)), EmptyCollection<SelectionPoint>.Default);
                        ((IHostWindow)window).UpdateScenes();
                        return;
                    }
                }
                ICollection<IPlane> defaultSketchingPlanes = rootContext.DefaultSketchingPlanes;
                if (defaultSketchingPlanes.Count > 0)
                {
                    // With exactly one default plane and a 3D context required, an empty selection
                    // makes TrySetPlaneFromSelection fall back to the drawing's design context
                    // site.
                    if (defaultSketchingPlanes.Count == 1 && tool.Require3DContext)
                    {
                        TrySetPlaneFromSelection(EmptyCollection<SelectionPoint>.Default, EmptyCollection<SelectionPoint>.Default);
                        return;
                    }
                    IPlane plane = null;
                    // Keeps the smallest ray parameter: if candidates are hit at parameters 5 and
                    // 2, the plane hit at 2 becomes the preview.
                    double nearestParam = double.MaxValue;
                    foreach (IPlane candidate in defaultSketchingPlanes)
                    {
                        if (candidate.TryGetPointInPlane(cursorRay.Ray, out var point))
                        {
                            double param = cursorRay.Ray.ProjectPoint(point).Param;
                            if (param < nearestParam)
                            {
                                nearestParam = param;
                                plane = candidate;
                            }
                        }
                    }
                    Trace.WriteLine("Closest: " + plane);
                    previewPlane = SectionPlane.Create(((IHostWindow)window).Object, plane);
                    ((IHostWindow)window).UpdateScenes();
                }
            }
        }

        /// <summary>
        /// A left mouse-up during hunting commits the preview. canEscapePlaneSelection is set after
        /// SetPlane because SetPlane resets it to false.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseUp(eventArgs, cursorRay);
            if (((MouseEventArgs)eventArgs).Button == MouseButtons.Left && DynamicPlaneMode)
            {
                if (License.Instance.IsSuperSketcherEnabled)
                    Window.RootContext.SnapManager.Clear();
                SetPlane(previewPlane);
                canEscapePlaneSelection = true;
                eventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Walks the native-space contexts from the root, takes the first one that is a design
        /// context, and returns that context's own object converted into window space; returns null
        /// if no design context is found.
        /// </summary>
        private IEvaluation FindSuitableSectionPlaneSiteInDrawing()
        {
            IDesignContext dc = Window.RootContext
                .WalkContexts<INativeSpaceInteractionContext>()
                .OfType<IDesignContext>()
                .FirstOrDefault();

            if (dc == null)
                return null;
            return dc.ConvertToWindow(dc.Object);
        }

        /// <summary>
        /// Only updates the preview and never commits it. With ReverseEngineeringFeatures on, mesh
        /// points are skipped here and handled by PreselectionHitChanged instead.
        /// </summary>
        private void PreselectionChanged(object sender, EventArgs eventArgs)
        {
            if (!LegacyHelper.ReverseEngineeringFeatures)
            {
                if (!DynamicPlaneMode)
                    return;
                IEvaluation target = Window.RootContext.PreselectionPoint.Target;
                TrySetPlaneFromSelection(CollectionHelper.Collection(new SelectionPoint(target, null)), EmptyCollection<SelectionPoint>.Default);
            }
            else
            {
                if (!DynamicPlaneMode)
                    return;
                IEvaluation target2 = Window.RootContext.PreselectionPoint.Target;
                if (!(target2 is IMeshPoint))
                    TrySetPlaneFromSelection(CollectionHelper.Collection(new SelectionPoint(target2, null)), EmptyCollection<SelectionPoint>.Default);
            }
        }

        private void PreselectionHitChanged(object sender, EventArgs eventArgs)
        {
            if (LegacyHelper.ReverseEngineeringFeatures && DynamicPlaneMode && Window.RootContext.PreselectionPoint.Target is IMeshPoint meshPoint)
                TrySetPlaneFromSelection(CollectionHelper.Collection(new SelectionPoint(meshPoint, null)), EmptyCollection<SelectionPoint>.Default);
        }

        /// <summary>
        /// Order of fallbacks: while undo is rolling, hunting is switched off; an initial mode of
        /// Always leaves everything untouched; a section already shown is kept. Otherwise the
        /// selection is committed if it yields a plane, or else the preview is taken from the
        /// preselection, the active datum or the window's section site, and hunting starts with the
        /// section hidden.
        /// </summary>
        private void Activate()
        {
            if (UndoManagerBase.Instance.IsRolling)
            {
                DynamicPlaneMode = false;
                return;
            }
            SectionMode initialMode = tool.GetInitialMode(((IHostWindow)Window).SectionMode, null);
            if (initialMode == SectionMode.Always)
                return;

            if (Window.ShowSection)
            {
                DynamicPlaneMode = false;
            }
            else
            {
                ICollection<SelectionPoint> list = CurrentContext.SelectionPoints;
                if (list.Count > 0 && TrySetPlaneFromSelection(list, CurrentContext.SecondarySelectionPoints))
                {
                    SetPlane(previewPlane);
                    // The section mode is switched from Sketch to the tool's Automatic initial
                    // mode only when the tool's context is a design context.
                    if (((IHostWindow)Window).SectionMode == SectionMode.Sketch && initialMode == SectionMode.Automatic && tool.CurrentContext is IDesignContext)
                        ((IHostWindow)Window).SectionMode = initialMode;
                    return;
                }
                if (!UndoManagerBase.Instance.IsRolling)
                {
                    if (!TrySetPlaneFromSelection(CollectionHelper.Collection(CurrentContext.PreselectionPoint), EmptyCollection<SelectionPoint>.Default))
                    {
                        if (Window.ActiveDatum != null)
                            previewPlane = SectionPlane.Create(NativeContextHelper.GetNativeEvalSpace(Window.RootContext, Window.ActiveDatum), Window.ActiveDatum.Plane);
                    }
                    else if (((IHostWindow)Window).SectionMode == SectionMode.Sketch && initialMode == SectionMode.Automatic && tool.CurrentContext is IDesignContext)
                        ((IHostWindow)Window).SectionMode = initialMode;
                    if (previewPlane == null)
                    {
                        previewPlane = Window.GetSectionSite();
                        // When a 3D context is required, a section site whose parent is not a part
                        // is discarded.
                        if (tool.Require3DContext && previewPlane != null && previewPlane.Parent != null && !(previewPlane.Parent is IPart))
                            previewPlane = null;
                    }
                    Window.ShowSection = false;
                    DynamicPlaneMode = true;
                }
                else
                    DynamicPlaneMode = !Window.ShowSection;
                ICollection<IPlane> defaultSketchingPlanes = Window.RootContext.DefaultSketchingPlanes;
                // When the model counts as empty for default planes, the preview is committed at
                // once, either because the section is hidden and default planes exist or because
                // exactly one default plane exists while hunting; SetPlane ignores a null preview.
                if ((Window.RootContext).ModelIsEmptyForDefaultPlanes && ((!Window.ShowSection && defaultSketchingPlanes.Count > 0) || (defaultSketchingPlanes.Count == 1 && DynamicPlaneMode)))
                    SetPlane(previewPlane);
            }
            // Last step: only when a section is shown, a 3D context is required and the current
            // context is not a design context is the preview set from the drawing's design context
            // site; it is not committed here.
            if (!Window.ShowSection || !tool.Require3DContext || (CurrentContext as IDesignContext) != null)
                return;
            TrySetPlaneFromSelection(CollectionHelper.Collection(new SelectionPoint(FindSuitableSectionPlaneSiteInDrawing(), null)), EmptyCollection<SelectionPoint>.Default);
        }

        /// <summary>
        /// Acts only while hunting: it hides the section and the grid under the deactivating flag
        /// so ShowSectionChanged does not restart hunting.
        /// </summary>
        private void Deactivate()
        {
            if (!DynamicPlaneMode)
                return;
            using (new SetFlag(deactivating, true, true))
            {
                Window.ShowSection = false;
                Window.GridStyle = GridStyle.None;
            }
        }

        /// <summary>
        /// When the section is hidden while not hunting, hunting restarts if the active tool forces
        /// it or a new plane was requested.
        /// </summary>
        private void ShowSectionChanged(object sender, EventArgs eventArgs)
        {
            if (deactivating)
                return;
            var _ = Window;
            if (!DynamicPlaneMode && !Window.ShowSection)
            {
                if (ForceDynamicPlane || planeRequested)
                    DynamicPlaneMode = true;
            }
        }

        /// <summary>
        /// Turning the mode off always clears previewPlane, so Render stops drawing the preview
        /// grid.
        /// </summary>
        public bool DynamicPlaneMode
        {
            get { return dynamicPlaneMode; }
            private set
            {
                dynamicPlaneMode = value;
                if (!value)
                    previewPlane = null;
            }
        }

        /// <summary>
        /// A null plane is a no-op and leaves the mode unchanged. Turning the mode off clears
        /// previewPlane, but the argument has already been captured, so passing previewPlane in
        /// still works.
        /// </summary>
        private void SetPlane(ISectionPlane sectionPlane)
        {
            if (sectionPlane == null)
                return;
            DynamicPlaneMode = false;
            ShowSectionCommand.Execute(Window, true, sectionPlane, false);
            canEscapePlaneSelection = false;
        }

        /// <summary>
        /// Takes the current section site as the preview; it is kept as initialSite for
        /// CancelInteraction only if a section was showing, in which case the section is hidden
        /// before hunting starts.
        /// </summary>
        private void ClearPlane()
        {
            initialSite = Window.GetSectionSite();
            previewPlane = initialSite;
            if (!Window.ShowSection)
                initialSite = null;
            else
                Window.ShowSection = false;
            DynamicPlaneMode = true;
        }

        public void StartDynamicPlaneHunting()
        {
            if (DynamicPlaneMode)
                return;
            ClearPlane();
        }

        /// <summary>
        /// During hunting, commits the preview, falling back first to the initial site and then to
        /// the window's section site. Outside hunting, it converts the sketch when the section mode
        /// is Sketch and no undo is rolling.
        /// </summary>
        public void SetCurrentPreviewPlane()
        {
            if (DynamicPlaneMode)
            {
                SetPlane(previewPlane ?? initialSite ?? Window.GetSectionSite());
            }
            else
            {
                if (UndoManagerBase.Instance.IsRolling || DynamicPlaneMode || ((IHostWindow)Window).SectionMode != SectionMode.Sketch)
                    return;
                ShowSectionCommand.ConvertSketchMakeSketch(Window);
            }
        }

        /// <summary>
        /// A forced escape that escaping would not otherwise allow also switches the application to
        /// the selection tool; when it cannot leave hunting, it commits the preview instead.
        /// </summary>
        public void CancelDynamicPlaneMode(bool forceEscapeOn3D)
        {
            if (DynamicPlaneMode && (forceEscapeOn3D || CanEscapePlaneSelection))
            {
                DynamicPlaneMode = false;
                if (!CanEscapePlaneSelection)
                    Session.ApplicationContext.SuperSketchContext.SetSelectionTool();
            }
            else
                SetCurrentPreviewPlane();
        }

        /// <summary>
        /// Builds the preview from a selection. An empty selection with a 3D context required falls
        /// back to the drawing's design context site, and a single target inside an
        /// ICarGridPresentation is replaced by that presentation's first view. It fails, and leaves
        /// previewPlane unchanged, if no valid target remains, no plane can be built or no eval
        /// space is found; success stores previewPlane and clears the selection.
        /// </summary>
        private bool TrySetPlaneFromSelection(ICollection<SelectionPoint> selection, ICollection<SelectionPoint> secondarySelection)
        {
            if (selection.Count == 0 && tool.Require3DContext)
            {
                IEvaluation evaluation = FindSuitableSectionPlaneSiteInDrawing();
                if (evaluation != null)
                    selection = CollectionHelper.Collection(new SelectionPoint(evaluation, null));
            }
            // IsValid returns true for a null target, so the separate null test is what removes
            // null targets.
            selection = selection.Filter((SelectionPoint s) => IsValid(s.Target)  && s.Target != null);
            if (selection.Count == 0)
                return false;
            if (selection.Count == 1)
            {
                if (CollectionHelper.GetFirstMember(selection).Target.GetParentOrSelf<ICarGridPresentation>() is { } carPresentation)
                    selection = CollectionHelper.Collection(new SelectionPoint(carPresentation.Views[0], null));
            }
            IPlane sectionPlaneWithSecondarySelection = ToolPlaneFactory.TryGetSectionPlaneWithSecondarySelection(selection, secondarySelection);
            if (sectionPlaneWithSecondarySelection == null)
                return false;
            IEvaluation target = CollectionHelper.GetFirstMember(selection).Target;
            IEvalSpace nativeEvalSpace = NativeContextHelper.GetNativeEvalSpace(Window.RootContext, target);
            if (nativeEvalSpace == null)
                return false;
            previewPlane = SectionPlane.Create(nativeEvalSpace, sectionPlaneWithSecondarySelection);
            ShowSectionCommand.ClearSelectionWhenSettingPlane(Window.RootContext);
            return true;
        }

        /// <summary>
        /// Null means no preference. Only during hunting does the plugin allow face, curve, point,
        /// edge and body picks and refuse blocks and assemblies.
        /// </summary>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            if (!DynamicPlaneMode)
                return null;
            switch (customSelectionType)
            {
                case CustomSelectionType.FaceCurvePointEdgeBody:
                    return true;
                case CustomSelectionType.BlockOrAssembly:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// When a 3D context is required and the legacy check passes, a non-instance target must
        /// lie under a part. Block instances are always accepted, other instances need a Source (an
        /// exception while reading it counts as invalid), and generated-curve points and section
        /// curves are rejected.
        /// </summary>
        public bool IsValid(IEvaluation target)
        {
            if (tool.Require3DContext && !LegacyBehavior.IsLegacy(1.179))
            {
                if (target != null)
                {
                    if (!(target is IInstance))
                    {
                        var _ = target.GetParentOrSelf<IPart>();
                        if (_ == null)
                            return false;
                    }
                }
            }
            if (target is IBlockInstance)
                return true;
            if (target is IInstance instance)
            {
                try
                {
                    if (instance.Source == null)
                        return false;
                }
                catch
                {
                    return false;
                }
            }
            if (target is ICurvePoint curvePoint && curvePoint.Parent.IsGeneratedCurve)
                return false;
            if (target is ISectionCurve)
                return false;
            return true;
        }

        /// <summary>
        /// The flag is held only while ClearPlane hides the section, so the ShowSectionChanged it
        /// raises re-enters hunting.
        /// </summary>
        public void SelectNewPlane()
        {
            using (new SetFlag(planeRequested, true, true))
                ClearPlane();
        }

        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                if (!DynamicPlaneMode)
                    return System.Windows.Forms.Cursors.Default;
                return PublicViewCursors.SelectNewPlaneCursor.Cursor;
            }
        }

        /// <summary>
        /// Draws the preview grid before the base rendering. The spacing is the minor grid size
        /// multiplied by the value of GetTransformFromMaster for the plane's parent, and
        /// onOwnObject is true only when that parent is the window's object and the view is not
        /// perspective.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (previewPlane != null)
            {
                double z = TransformOcc.GetTransformFromMaster(previewPlane.Parent) * ((IHasSectionSiteReadOnly)Window).MinorGridSizeInUserUnits;
                bool onOwnObject = previewPlane.Parent == ((IHostWindow)Window).Object;
                if (render.IsPerspectiveView)
                    onOwnObject = false;
                render.DrawGrid(previewPlane.Plane, render.GetGridSceneExtents(previewPlane.Parent, previewPlane.Plane), z, GridStyle.Dark, onOwnObject);
            }
            return base.Render(render, pixelSize, highLight);
        }
    }
}
