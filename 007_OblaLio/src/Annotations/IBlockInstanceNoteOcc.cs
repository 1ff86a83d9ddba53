/*
 * Declares an occurrence of a block instance note, which is also an INote occurrence, with
 * Original and Master typed as IBlockInstanceNote.
 */
namespace OblaLio.Annotations
{
    public interface IBlockInstanceNoteOcc : IBlockInstanceNote, IOccurrence<IAnnotation>, IOccurrence<IAnnotationBase>, IOccurrence<IBlockInstanceNote>, IOccurrence<INote>, INoteOcc, IAnnotationOcc
    {
        new IBlockInstanceNote Original { get; }

        IBlockInstanceNote Master { get; }
    }
}
