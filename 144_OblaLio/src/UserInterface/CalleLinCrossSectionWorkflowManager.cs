using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drives the cross section tool by holding the current state and the shared data its states
    /// read and write.
    /// </summary>
    public interface CalleLinCrossSectionWorkflowManager : IInteractionHandler, IDrag
    {
        CalleLinCrossSectionStateHandle CurrentState { get; set; }

        /// <summary>
        /// Kept so a state can return to the one it came from.
        /// </summary>
        CalleLinCrossSectionStateHandle PreviousState { get; set; }

        /// <summary>
        /// Move tool to another state.  This will update the cursor and the prompt to reflect
        /// the proper state.
        /// </summary>
        void MoveToState(CalleLinCrossSectionStateHandle newState);

        IDrawingView ViewToSection { get; set; }

        IDrawingView CompositeArrowView { get; set; }

        /// <summary>
        /// The segments of a composite section arrow.
        /// </summary>
        ISectionSegment[] CompositeSegments { get; set; }

        IDrawingView PreselectedArrowView { get; set; }

        IEvaluation CurrentAttachmentReference { get; }

        /// <summary>
        /// Use this setter to change the reference, since the property is read-only.
        /// </summary>
        void SetCurrentAttachmentReference(IEvaluation reference);

        DerivedCuttingGeometry CuttingPlaneGeometry { get; set; }

        IDrawingView ArrowView { get; }

        /// <summary>
        /// Try to get the annotation plane.
        /// </summary>
        /// <returns>the plane or null if none / error</returns>
        IPlane TryGetAnnotationPlane();

        #region Dragging Info

        /// <summary>
        /// Only the dragged member that matches the current drag is expected to be set;
        /// GetDraggedObject returns null when nothing is being dragged.
        /// </summary>
        ICrossSectionArrow DraggedCrossSection { get; set; }

        ICrossSectionArrowLengthHandle DraggedLengthHandle { get; set; }

        ICrossSectionArrowSideOffsetHandle DraggedSideOffsetHandle { get; set; }

        ICrossSectionArrowSegmentHandle DraggedSegmentHandle { get; set; }

        ICrossSectionArrowAlignedSectionEndHandle DraggedAlignedEndHandle { get; set; }

        ICrossSectionArrowPrincipalHandle DraggedPrincipalHandle { get; set; }

        /// <summary>
        /// Returns the current dragged object of the given type, or null if nothing is being dragged.
        /// </summary>
        /// <typeparam name="TEvaluation">the object type to search for</typeparam>
        /// <returns>the current dragged object or null</returns>
        TEvaluation GetDraggedObject<TEvaluation>() where TEvaluation : class, OblaLio.IEvaluation;

        #endregion

        /// <summary>
        /// Whether to make a total cross section; this goes with the arrow, view and selection
        /// placement modes below.
        /// </summary>
        bool MakeTotalCrossSection { get; set; }

        CrossSectionViewToolArrowPlacementMode ArrowPlacementMode { get; set; }

        CrossSectionViewToolViewPlacementMode ViewPlacementMode { get; set; }

        CrossSectionViewToolSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// This point will be used to compute the cross section position.
        /// It will be axis aligned with the annotation plane.
        /// </summary>
        Point3D FirstProjectedPickPoint { get; set; }

        /// <summary>
        /// This point (in drawing view space, not in model space) is exposed here
        /// to be used to guide pivot dragging. It is recomputed every time the 
        /// view position is established.
        /// </summary>
        Point3D? PivotPoint { get; set; }

        /// <summary>
        /// Derived geometry used while dragging a pivot, alongside PivotPoint and PivotView.
        /// </summary>
        IDerivedGeometry PivotTransferGeometry { get; set; }

        IDerivedGeometry BreakTransferGeometry { get; set; }

        IDrawingView PivotView { get; set; }

        /// <summary>
        /// Returns true when Escape was handled.
        /// </summary>
        bool ProcessEscape();

        bool AllowBodySelection
        {
            get;
        }

        bool AllowSketchSelection
        {
            get;
        }
    }
}
