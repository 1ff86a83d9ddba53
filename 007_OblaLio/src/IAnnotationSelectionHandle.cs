using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Grab handle of a selected annotation: which handle it is, where it sits, and the anchor point
    /// a drag moves. Its frame is its annotation's.
    /// </summary>
    public interface IAnnotationSelectionHandle : IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        new IAnnotation Parent { get; }

        AnnotationSelectionHandleType Type { get; }

        Point3D Point { get; }

        Point3D AnchorPoint { get; set; }
    }
}
