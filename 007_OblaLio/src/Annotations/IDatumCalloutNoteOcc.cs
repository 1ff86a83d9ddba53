/*
 * Declares an occurrence of a datum callout note, also an INote occurrence, with Original and
 * Master typed as IDatumCalloutNote.
 */
namespace OblaLio.Annotations
{
    public interface IDatumCalloutNoteOcc : IDatumCalloutNote, IOccurrence<IAnnotation>, IOccurrence<IAnnotationBase>, IOccurrence<IDatumCalloutNote>, IOccurrence<INote>, INoteOcc, IAnnotationOcc
    {
        new IDatumCalloutNote Original { get; }

        IDatumCalloutNote Master { get; }
    }
}
