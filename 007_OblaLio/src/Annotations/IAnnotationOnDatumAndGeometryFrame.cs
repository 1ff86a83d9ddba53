using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    /// <summary>
    /// <para>
    /// Frame of an annotation in terms of one or more geometrical objects
    /// </para>
    /// <para>
    /// One (mark) determinant
    /// </para>
    /// <para>
    /// One point (point on edge or point on face) determinant
    /// </para>
    /// </summary>
    public interface IAnnotationOnDatumAndGeometryFrame : IEvaluatedAnnotationFrame
    {
        /// <summary>
        /// Clone returns this frame type. ReverseFlip is nullable, so besides true and false it can
        /// hold no value at all.
        /// </summary>
        IAnnotationOnDatumAndGeometryFrame Clone();
        bool? ReverseFlip { get; }
        IDerivedPointGeometry PointGeometry { get; }
    }
}
