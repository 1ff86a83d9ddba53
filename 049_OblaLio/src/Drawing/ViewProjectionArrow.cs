/*
 * Declares a drawing-view projection arrow annotation and two selectable, highlightable handle
 * evaluations, one for arrow length and one for side offset. Each handle points back to the arrow
 * through a settable Parent and reports its side through IsLeft. The arrow hands out handles by
 * side and notes by integer index, and exposes cached arrow data and a note offset.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    public interface IDrawingViewProjectionArrow : IImplicitAnnotationContainer, IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, IBounded, ISelectable, ISelectionHitComparable, IHighlightable
    {
        IDrawingView Parent
        {
            get;
            set;
        }
        IProjectionArrowNote GetNote(int index);
        /// <summary>
        /// The bool argument selects a side, and the handles report their side through IsLeft.
        /// </summary>
        IProjectionArrowLengthHandle GetArrowLengthHandle(bool isLeft);
        IProjectionArrowSideOffsetHandle GetArrowSideHandle(bool isLeft);
        /// <summary>
        /// The data type is nested in DrawingView, so this contract depends on that class.
        /// </summary>
        DrawingView.CachedProjectionArrowData ProjectionArrowData
        {
            get;
        }
        double ProjectionNoteOffset
        {
            get;
        }
    }

    public interface IProjectionArrowLengthHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
    {
        IDrawingViewProjectionArrow Parent
        {
            get;
            set;
        }
        Point3D Location { get; }
        bool IsLeft{get;}
        IPlane Plane { get; }
        /// <summary>
        /// The arrow points are produced for a given pixel size and returned in an out array
        /// together with a success flag.
        /// </summary>
        bool TryGetGeometry(double pixelSize, out Point3D[] arrow);
        bool TryGetArrowDirection(out Direction arrowDir);
    }

    public interface IProjectionArrowSideOffsetHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, ISelectionHitComparable, IHighlightable
    {
        IDrawingViewProjectionArrow Parent
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the length handle's single Location, the side-offset handle exposes a start point
        /// and an end point.
        /// </summary>
        Point3D StartLocation { get; }
        Point3D EndLocation { get; }
        IPlane Plane { get; }
        bool IsLeft { get; }
        bool TryGetArrowDirection(out Direction arrowDir);
    }
}
