/*
 * Holds a note's evaluated frame and text, supports equality with other INoteLocalData, and
 * receives its parent definition and note moniker through SetParentData.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface INoteLocalData : IEquatable<INoteLocalData>
    {
        //
        // Properties
        //
        IEvaluatedAnnotationFrame EvaluatedFrame { get; }
        IText Text { get; set; }

        void SetParentData(IDefinition parent, IMoniker<INote> noteMoniker);
    }
}
