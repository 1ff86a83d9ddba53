using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    /// <summary>
    /// Names StubAnnotationConnectPointTag as the XML serialization fallback type for this
    /// interface.
    /// </summary>
    [XmlFallback(typeof(StubAnnotationConnectPointTag))]
    public interface IAnnotationConnectPointTag
    {
        // tag comparer is used as attachments to distinguish leader lines
        bool Equals(IAnnotationConnectPointTag other);

        /// <summary>
        /// Returns false when the point cannot be evaluated for this parent. The out point is then
        /// not to be used.
        /// </summary>
        bool TryEvaluateOuterPoint(IAnnotation parent, out Point3D point);

        bool TryEvaluateInnerPoint(IAnnotation parent, out Point3D point);
    }
}
