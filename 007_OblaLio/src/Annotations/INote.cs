using OblaLio.Geometry;
using System;
using OblaLio.Core;
using OblaLio.Fonts;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents a note.
    /// </summary>
    public interface INote : IAnnotation, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation
    {
        /// <summary>
        /// Gets the <see cref="OblaLio.IMoniker`1"/> for this note.
        /// </summary>
        new IMoniker<INote> Moniker { get; }

        /// <summary>
        /// Retrieve a moniker that references the same target from a different context.
        /// </summary>
        /// <param name="sourceContext">The eval context of the source INote.</param>
        /// <returns>An IMoniker that is updated to the new context.</returns>
        new IMoniker<INote> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the <see cref="INoteDef"/> for this evaluation.
        /// </summary>
        new INoteDef Definition { get; }

        /// <summary>
        /// Gets or sets the <see cref="IText"/> object associated with this note.
        /// </summary>
        IText NoteText { get; set; }

        /// <summary>
        /// Moves the note and sets its width and height.
        /// </summary>
        /// <param name="trans">The translation to move the note.</param>
        /// <param name="textControlHandle">The text control handle of the note.</param>
        /// <param name="width">The width of the note.</param>
        /// <param name="height">The height of the note.</param>
        void MoveAndSetSize(Vector trans, TextControlHandle textControlHandle, double width, double height);

        /// <summary>
        /// A value indicating if this note is the datum symbol.
        /// </summary>
        bool IsDatumSymbol{get;}

        /// <summary>
        /// A value indicating if this note is the BalloonSymbol.
        /// </summary>
        bool IsBalloon { get; }

        /// <summary>
        /// A value indicating if this note is the geometricTolerance.
        /// </summary>
        bool IsGeometricTolerance { get; }

        /// <summary>
        /// A value indicating if this note is used solely for reference editing purposes.
        /// </summary>
        bool ReferenceEditingOnly { get; }

        /// <summary>
        /// Gets or sets the type of flagnote to set.
        /// </summary>
        FlagnoteType FlagnoteType { get; set; }

        /// <summary>
        /// Gets or sets the minimum flagnote width type.
        /// </summary>
        MinimumFlagnoteWidth MinimumFlagnoteWidth { get; set; }

        /// <summary>
        /// Gets the previous note in the drawing's tab order, or null if this note is the first note.
        /// </summary>
        INote PreviousNoteInTabOrder { get; }

        /// <summary>
        /// Gets the next note in the drawing's tab order, or null if this note is the last note.
        /// </summary>
        INote NextNoteInTabOrder { get; }

        /// <summary>
        /// Gets the GD&amp;T standard that this note is using for GD&amp;T.
        /// </summary>
        GdtStandard GdtStandard { get; }

        /// <summary>
        /// Specifies if this note is circular text, and if so, what kind.  Circular text gets wrapped around itself,
        /// either at the TextJustify, which makes sense for notes of a certain orientation,
        /// or at the CenterJustify, which makes means the center of the box makes up the diameter of the circle.
        /// </summary>
        CircularTextType CircularTextType { get; set; }

        /// <summary>
        /// Specifies the radius of the circular text, if it's non-zero.  If this object is not circular text, then
        /// no housekeeping is performed.
        /// </summary>
        double CircularTextRadius { get; set; }

        /// <summary>
        /// Indicates if the note is stacked.
        /// </summary>
        bool Stacked { get; set; }
    }

    /// <summary>
    /// Use this definition to create a note.
    /// </summary>
    public interface INoteDef : IAnnotationDef, ICloneable, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IHasTextsDef, IHasTexts,
        IEvaluationProvider<INote>, IEvaluationProvider
    {
        /// <summary>
        /// Gets the method that creates an evaluation from this definition.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The note evaluation.</returns>
        new INote GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets or sets the <see cref="IText"/> object associated with this note.
        /// </summary>
        IText NoteText { get; set; }

        /// <summary>
        /// Gets or sets the type of flagnote to set.
        /// </summary>
        FlagnoteType FlagnoteType { get; set; }

        /// <summary>
        /// Gets or sets the minimum flagnote width type.
        /// </summary>
        MinimumFlagnoteWidth MinimumFlagnoteWidth { get; set; }

        /// <summary>
        /// Specifies if this note is circular text, and if so, what kind.  Circular text gets wrapped around itself,
        /// either at the TextJustify, which makes sense for notes of a certain orientation,
        /// or at the CenterJustify, which makes means the center of the box makes up the diameter of the circle.
        /// </summary>
        CircularTextType CircularTextType { get; set; }

        /// <summary>
        /// Specifies the radius of the circular text, if it's non-zero.  If this object is not circular text,
        /// then no housekeeping is performed.
        /// </summary>
        double CircularTextRadius { get; set; }

        /// <summary>
        /// Sets if the note is stacked.
        /// </summary>
        bool Stacked { get; set; }

        /// <summary>
        /// Gets or sets the master note of the frame.
        /// </summary>
        INote FrameMaster { get; set; }

        /// <summary>
        /// Gets or sets the transform from the master part space to the occuent's part space.
        /// </summary>
        Matrix TransformFromFrameMaster { get; set; }

        /// <summary>
        /// Gets and sets a BoxUV that overrides the box plane size for this annotation.
        /// </summary>
        BoxUV? OverridePlaneBox { get; set; }
    }

    /// <summary>
    /// Represents the occurrence of a note.
    /// </summary>
    public interface INoteOcc : INote, IOccurrence<INote>, IAnnotationOcc
    {
        /// <summary>
        /// Gets the original INote.
        /// </summary>
        new INote Original { get; }

        /// <summary>
        /// Gets the master INote.
        /// </summary>
        new INote Master { get; }
    }
}
