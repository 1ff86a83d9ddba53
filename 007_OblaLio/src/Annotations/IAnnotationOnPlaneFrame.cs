/*
 * Declares an evaluated annotation frame on a plane that clones itself as its own type.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    public interface IAnnotationOnPlaneFrame : IEvaluatedAnnotationFrame
    {
        IAnnotationOnPlaneFrame Clone();
    }
}
