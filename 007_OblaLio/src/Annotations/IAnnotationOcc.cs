/*
 * Declares an occurrence of an annotation, typed as an occurrence of both annotation interfaces,
 * with its original and master annotations.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;


namespace OblaLio.Annotations
{
    public interface IAnnotationOcc : IAnnotation, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>
    {
        IAnnotation Original { get; }
        IAnnotation Master { get; }
        
    }
}
