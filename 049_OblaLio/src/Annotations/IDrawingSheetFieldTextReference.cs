using OblaLio.Annotations;
using OblaLio.Numeric;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Pieces of information that may be found on a drawing sheet field.
    /// </summary>
    public enum DrawingSheetField
    {
        /// <summary>
        /// None.
        /// </summary>
        None,

        /// <summary>
        /// Drawing scale.
        /// </summary>
        Scale,

        /// <summary>
        /// Drawing units.
        /// </summary>
        Units,

        /// <summary>
        /// The sheet number (only)
        /// </summary>
        SheetNumber,

        /// <summary>
        /// The total sheet count (only)
        /// </summary>
        TotalSheetCount,

        /// <summary>
        /// Paper size.
        /// </summary>
        PaperSize,

        /// <summary>
        /// Paper format.
        /// </summary>
        PaperFormat,

        /// <summary>
        /// The (document / part) model connected to this Drawing Sheet.
        /// </summary>
        SheetModel,

        /// <summary>
        /// The drawing number, its description, who approved and who drew it, and its revision
        /// level (the title block fields the insert field form offers).
        /// </summary>
        DrawingNumber,
        DrawingDescription,
        ApprovedBy,
        DrawnBy,
        RevisionLevel
    }

    /// <summary>
    /// Interface for text in an annotation that will be resolved in the context of
    /// a drawing sheet.
    /// </summary>
    /// <preliminary/>
    public interface IDrawingSheetFieldTextReference : IFieldTextReference, ITextReference, OblaLio.IDebugPrint, OblaLio.IDebugToString
    {
        /// <summary>
        /// The field to reference.
        /// </summary>
        DrawingSheetField FieldName
        {
            // Field this text resolves to on the sheet.
            get;
            set;
        }
    }

    /// <summary>
    /// Interface for a evaluation that has drawing sheet properties that can
    /// have fields referencing them.
    /// </summary>
    /// <preliminary/>
    public interface IHasDrawingSheetProperties : OblaLio.IEvaluation, OblaLio.IDeleteStateProvider, OblaLio.IHasMoniker<OblaLio.IEvaluation>
    {
        /// <summary>
        /// Gets the property of the specified field.
        /// <see cref="DrawingSheetField"/>
        /// </summary>
        object GetProperty( DrawingSheetField field );

        /// <summary>
        /// Sets the specified field to <paramref name="value"/>. Valid types of
        /// value depend on the field being passed, see the DrawingSheetField
        /// enum for details.
        /// <see cref="DrawingSheetField"/>
        /// </summary>
        void SetProperty( DrawingSheetField field, object value );

        /// <summary>
        /// Gets the determinants for the specified field
        /// </summary>
        System.Collections.Generic.ICollection<OblaLio.IEvaluation> GetDeterminants( DrawingSheetField field );
    }
}
