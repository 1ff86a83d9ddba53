/*
 * Declares an occurrence of a datum callout, with its Original and Master typed as IDatumCallout.
 */
namespace OblaLio.Annotations
{
    public interface IDatumCalloutOcc : IDatumCallout, IOccurrence<IAnnotation>, IOccurrence<IAnnotationBase>, IOccurrence<IDatumCallout>, IAnnotationOcc
    {
        new IDatumCallout Original { get; }

        IDatumCallout Master { get; }
    }
}
