using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.Core;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A note with leader line for annotating features in a hole table.
    /// </summary>
    public interface IHoleTableNote : INote, IHasImplicitEvalIndex<int>
    {
        /// <summary>
        /// Gets the hole table that this note is a part of.
        /// </summary>
        IHoleTable Parent { get; }

        /// <summary>
        /// Locks the layout of leader line and note.
        /// </summary>
        bool LockText { get; set; }
    }

    /// <summary>
    /// An occurrence of a <see cref="IHoleTableNote"/>.
    /// </summary>
    public interface IHoleTableNoteOcc : IHoleTableNote, IOccurrence<IHoleTableNote>, INoteOcc
    {
        /// <summary>
        /// Gets the original IHoleTableNote.
        /// </summary>
        new IHoleTableNote Original { get; }

        /// <summary>
        /// Gets the master IHoleTableNote.
        /// </summary>
        new IHoleTableNote Master { get; }
    }

    /// <summary>
    /// An occurrence of a hole table.
    /// </summary>
    public interface IHoleTableOcc : IHoleTable, IOccurrence<IHoleTable>, IAnnotationOcc
    {
        /// <summary>
        /// Gets the original hole table.
        /// </summary>
        new IHoleTable Original { get; }

        /// <summary>
        /// Gets the master hole table.
        /// </summary>
        new IHoleTable Master { get; }
    }
}
