using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Main modeling window contract covering selection, views, tools, datums, home view,
    /// sectioning and thumbnails.
    /// </summary>
    public interface IInteractionWindow : IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound, IHasBeamProfileManager,
        IHasBlockManager, IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed,
        IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext, IDocHolder, ICustomRender
    {
        /// <summary>
        /// While true, the window is held in a suspended state.
        /// </summary>
        bool IsSuspended { get; set; }

        event EventHandler<ValueChangedEventArgs<Geometry.IPlane>> SectionPlaneChanged;

        FilterSettings FilterSettings { get; }

        /// <summary>
        /// Returns null if the active context is not a TInteractionContext.
        /// </summary>
        TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext;
        event EventHandler ActiveContextChanged;
        /// <summary>
        /// Maps each context object to its interaction context.
        /// </summary>
        IDictionary<IEvaluation, IInteractionContext> Contexts { get; }

        // external subscriber auto cleaup
        event EventHandler PreselectionChanged;
        /// <summary>
        /// The handler stays bound to the subscriber's lifetime, so it is dropped once the
        /// subscriber is disposed; use this over raw += when the subscriber may go away first.
        /// </summary>
        void HandlePreselectionChanged(INotifyDisposed subscriber, EventHandler handler);

        event EventHandler PreselectionHitChanged;
        /// <summary>
        /// Subscription bound to the subscriber's lifetime, as with HandlePreselectionChanged.
        /// </summary>
        void HandlePreselectionHitChanged(INotifyDisposed subscriber, EventHandler handler);

        event SelectionEventHandler SelectionChanged;
        /// <summary>
        /// Subscription bound to the subscriber's lifetime, as with HandlePreselectionChanged.
        /// </summary>
        void HandleSelectionChanged(INotifyDisposed subscriber, SelectionEventHandler handler);

        event EventHandler VisibilityChanged;
        void HandleVisibilityChanged(INotifyDisposed subscriber, EventHandler handler);

        /// <summary>
        /// Recomputes the preselection, for example after geometry or the view changes.
        /// </summary>
        void UpdatePreselection();

        /// <summary>
        /// Reorders the current preselection hits without recomputing them.
        /// </summary>
        void ReSortPreselection();

        /// <summary>
        /// True while selection is in its shift mode.
        /// </summary>
        bool ShiftSelection { get; }

        /// <summary>
        /// A utility function that will try to return all the en.View evaluations that are
        /// under the ray.  It does not actually change the preselection.
        /// </summary>
        /// <param name="ray"></param>
        /// <returns></returns>
        IEnumerable<IEvaluation> GetHintedViews(ICursorRay ray);

        event SelectionChangingEventHandler SelectionChanging;
        /// <summary>
        /// Handlers can cancel a selection before it takes place.
        /// </summary>
        void HandleSelectionChanging(INotifyDisposed subscribed, SelectionChangingEventHandler handler);

        event OnPreselectionHitListChangedEventHandler PreselectionHitListChanged;
        void HandleOnPreselectionHitListChanged(INotifyDisposed subscribed, OnPreselectionHitListChangedEventHandler handler);

        event EventHandler SelectionReset;
        void HandleSelectionReset(INotifyDisposed subscriber, EventHandler handler);
        /// <summary>
        /// Returns whether a selection was cancelled.
        /// </summary>
        bool CancelSelection();

        event EventHandler HighlightChanged;
        void HandleHighlightChanged(INotifyDisposed subscriber, EventHandler handler);

        /// <summary>
        /// Runs the handler when this window is disposed, with the subscriber's lifetime bounding
        /// the link.
        /// </summary>
        void HandleDisposed(INotifyDisposed subscriber, EventHandler handler);

        event MouseEventHandler MouseMove;
        void HandleMouseMove(INotifyDisposed subscriber, MouseEventHandler handler);

        /// <summary>
        /// Warning: This event is not guaranteed to fire! Mouse events are often handled by child elements.
        /// Use the MouseDown event on the IInteractionHandler instead
        /// </summary>
        event MouseEventHandler MouseDown;

        /// <summary>
        /// Warning: This event is not guaranteed to fire! Mouse events are often handled by child elements.
        /// Use the MouseUp event on the IInteractionHandler instead
        /// </summary>
        event MouseEventHandler MouseUp;

        event MouseEventHandler MouseClick;
        event MouseEventHandler MouseDoubleClick;
        /// <summary>
        /// Raised as a separate event beside click and double click.
        /// </summary>
        event MouseEventHandler MouseTripleClick;

        event KeyPressEventHandler KeyPress;
        event KeyEventHandler KeyDown;
        event KeyEventHandler KeyUp;

        /// <summary>
        /// Raised after the session has been updated.
        /// </summary>
        event EventHandler SessionUpdated;

        /// <summary>
        /// No plain event is declared for this; subscribe only through this method.
        /// </summary>
        void HandleShowSectionChanged(INotifyDisposed subscriber, EventHandler handler);

        event EventHandler<ValueChangedEventArgs<SectionMode>> SectionModeChanged;
        void HandleSectionModeChanged(INotifyDisposed subscriber, EventHandler<ValueChangedEventArgs<SectionMode>> handler);

        IInteractionHandler InteractionHandler { get; }

        /// <summary>
        /// The persistent root is kept apart from RootUIObject, and each has its own Clear method.
        /// </summary>
        RootUIObject PersistentRootUIObject { get; }
        void ClearPersistentRootUIObject();
        RootUIObject RootUIObject { get; }
        void ClearRootUIObject();

        event EventHandler<ToolChangedEventArgs> ActiveToolChanging;
        /// <summary>
        /// Changing comes before the switch and Changed after it.
        /// </summary>
        event EventHandler<ToolChangedEventArgs> ActiveToolChanged;

        event EventHandler<IDatum> ActiveToolDatumCreated;

        event EventHandler ActiveViewProjectionChanged;
        event EventHandler<ValueChangedEventArgs<ViewManipulation>> ViewManipulationChanged;

        // tools
        IList<IInteractionTool> ToolStack { get; }
        /// <summary>
        /// Pushes onto ToolStack; the top of the stack is the active tool.
        /// </summary>
        void PushTool(IInteractionTool tool);
        /// <summary>
        /// Removes and returns the top tool, so pushes and pops must pair up.
        /// </summary>
        IInteractionTool PopTool();

        /// <summary>
        /// Name under which the window is journaled.
        /// </summary>
        string NameToJournal { get; }

        // views
        bool IsActive { get; }
        /// <summary>
        /// One graphics scene per view; how many there are follows ViewArrangement, from one up to
        /// four.
        /// </summary>
        IList<GraphicsScene> Views { get; }
        event EventHandler<ValueChangedEventArgs<GraphicsScene>> ActiveViewChanged;

        // datum coordinate systems
        IDatum ActiveDatum { get; set; }
        event EventHandler<ValueChangedEventArgs<IDatum>> ActiveDatumChanged;
        /// <summary>
        /// A separate datum used when sketching, kept apart from ActiveDatum.
        /// </summary>
        IDatum ActiveDatumForSketching { get; set; }
        /// <summary>
        /// Clears the cached datum of the given objects so it is found again.
        /// </summary>
        void ForceResetCachedDatum(IEnumerable<IEvaluation> objects);
        void ClearAllVisitedObjects();

        bool IsComplete { get; }
        /// <summary>
        /// Use to defer work until IsComplete is true.
        /// </summary>
        void WhenCompleted(Action<IInteractionWindow> action);
        /// <summary>
        /// True once the window's object has been deleted; do not use the window after that.
        /// </summary>
        bool ObjectIsDeleted { get; }

        /// <summary>
        /// The chain of instances from the root down to the part being edited.
        /// </summary>
        IList<IInstance> CurrentPartInstancePath { get; }

        Image Image { get; }
        string DisplayName { get; }

        /// <summary>
        /// The part the window shows, or null when it shows no part.
        /// </summary>
        IPart RootPart { get; }
        string MelmedexSystemName { get; set; }

        /// <summary>
        /// Returns false when no saved view manipulation exists.
        /// </summary>
        bool TryGetSavedViewManipulation(out ViewManipulation viewManipulation);
        void KillSavedViewManipulation();

        [Obsolete("Use SetGridSize instead")]
        void LegacySetGridSize(double minorGridSize, int minorsInMajor);
        /// <summary>
        /// minorsInMajor is how many minor cells make one major cell; for example 0.5 and 4 give a
        /// major line every 2 units.
        /// </summary>
        void SetGridSize(double minorGridSize, int minorsInMajor);

        GridStyle GridStyle { get; set; }

        void HideMassPrincipalFrame();
        void ShowMassPrincipalFrame(IFrame frame);

        /// <summary>
        /// Converts between child view and whole window sizes for the given width and height.
        /// </summary>
        Size GetChildViewSize(int width, int height);
        Size GetWindowSize(int width, int height);

        ViewArrangement ViewArrangement { get; set; }
        ViewArrangement DefaultViewArrangement { get; }

        MultiViewProjection MultiViewProjection { get; }

        /// <summary>
        /// animate chooses between an animated change and an immediate jump.
        /// </summary>
        void SetMultiViewProjection(MultiViewProjection proj, bool animate);

        Matrix SelectedViewProjection { get; }

        Matrix HomeProjection { get; set; }
        /// <summary>
        /// autoScale reports whether the home view rescales to fit the model.
        /// </summary>
        Matrix GetHomeProjection(out bool autoScale);
        /// <summary>
        /// Sets the home view to the current view, giving the Custom home type.
        /// </summary>
        void CaptureHomeProjection();
        /// <summary>
        /// Goes back to the Default home type.
        /// </summary>
        void ResetHomeProjection();

        /// <summary>
        /// Checks if the current Home Projection setting is as requested.
        /// </summary>
        /// <param name="homeViewType">What type of homeProjection to check for. The view doesn't have to be the home view, just the setting.</param>
        /// <returns>True if the current Home Projection type matches the requested.</returns>
        bool IsHomeProjection(HomeViewType homeViewType);

        /// <summary>
        /// keepAutoscale keeps the view scaling to the model's extents as it changes.
        /// </summary>
        void KeepZoomExtents(bool keepAutoscale);

        void SaveSettings();

        void UpdateShowScrollBars();
        /// <summary>
        /// Pass true when the split between views may have moved, so it is laid out again.
        /// </summary>
        void UpdateLayout(bool splitPossiblyChanged);
        void Reset();

        /// <summary>
        /// Limits how deep snapping visits related objects.
        /// </summary>
        void SetSnapManagerVisitedDepth(int depth);

        void Print(PrintAction printAction);

        void CloseMiniToolbar(ToolChangedEventArgs e = null);
        /// <summary>
        /// location defaults to null; returns whether the mini toolbar was shown.
        /// </summary>
        bool ShowMiniToolbar(IMiniToolbar miniToolbar, Point? location = null);
        void RecalcMiniToolbarSize();
        /// <summary>
        /// dueToUndo marks a cancel caused by an undo; returns whether something was cancelled.
        /// </summary>
        bool CancelInteraction(bool dueToUndo);

        EdgeDisplayOptions EdgeDisplayOptions { get; set; }

        bool ShowLayoutCurves { get; set; }

        /// <summary>
        /// Renders a new bitmap of this IInteractionWindow. Note that the imag size may not match
        /// the provided size due to maintaining the aspect ratio of the window and the provided size
        /// may be adjusted if the width is less than the height.
        /// </summary>
        /// <param name="size">Desired size for the resulting image.</param>
        /// <param name="viewProjection"></param>
        /// <param name="keepScale"></param>
        /// <returns></returns>
        Image GetThumbNail(Size size, Matrix viewProjection, bool keepScale);

        /// <summary>
        /// Renders a new bitmap of this IInteractionWindow. Note that the imag size may not match
        /// the provided size due to maintaining the aspect ratio of the window and the provided size
        /// may be adjusted if the width is less than the height.
        /// </summary>
        /// <param name="size">Desired size for the resulting image.</param>
        /// <param name="viewProjection"></param>
        /// <param name="opts">Options.</param>
        /// <returns></returns>
        Image GetThumbNail(Size size, Matrix viewProjection, ref CreateThumbNailOptions opts);

        /// <summary>
        /// Alert any listening plugins that the selection was changed for ApplyToLayer
        /// and the new color and fill style.
        /// </summary>
        void OnApplyToLayerCommand(Color? color, FillStyle? fillStyle);

        void SetHandleCursor();

        void ZoomViewMouseDown(Point3D screenPoint, Point3D modelPoint);
        /// <summary>
        /// Move handlers return whether the view changed; call Down, then Move, then Up in order.
        /// </summary>
        bool ZoomViewMouseMove(Point3D screenPoint, Point3D modelPoint, double scale);
        bool ZoomViewMouseUp();

        void RotateViewMouseDown(Point3D screenPoint);
        /// <summary>
        /// Follows the same Down, Move, Up order as zoom.
        /// </summary>
        bool RotateViewMouseMove(Point3D screenPoint);
        bool RotateViewMouseUp();

        UserInterface.DxUI.MeshMetricsLegendDialog MeshMetricsLegend { get; }
        UserInterface.DxUI.SectionDialog SectionDialog { get; }

        /// <summary>
        /// Rebuilds the tool guides, for example after the layout changes.
        /// </summary>
        void RebuildToolGuides();

        /// <summary>
        /// Adds to the set of objects that should be displayed with transparency.
        /// </summary>
        bool AddTransientGeometry(IEvaluation eval);

        /// <summary>
        /// Remove all transient geometry.
        /// </summary>
        void RemoveTransientGeometry();

        /// <summary>
        /// Gets the last sketch plane that was being blended.
        /// </summary>
        ISectionPlane LastSketchPlane { get; }

        bool ShowErrorGeometry { get; set; }
        /// <summary>
        /// Gets or sets the mesher's state for this window.
        /// </summary>
        MesherState MesherState { get; set; }

        IToolContext ToolContext { get; set; }

        bool IsSketchConversionEnabled { get; set; }

        event EventHandler UIDimensionsChanged;
        void OnUIDimensionsChanged(EventArgs e);
        Box UIDimensionsBoundingBox { get; }
        /// <summary>
        /// Raises the tool's datum-created event for the given datum.
        /// </summary>
        void InvokeToolCreateDatum(IDatum createdDatum);

        event EventHandler UIMeasurementsChanged;
        void OnUIMeasurementsChanged(EventArgs e);
    }
}
