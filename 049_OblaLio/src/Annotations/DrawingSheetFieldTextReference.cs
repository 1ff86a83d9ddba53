/*
 * Binds a run of text to one property of a drawing sheet, such as scale, sheet number or paper
 * size, so that the text shows and edits that property's live value. Reads and writes start at the
 * parent evaluation and walk up to the nearest object, itself included, that implements
 * IHasDrawingSheetProperties. Writes are dropped unless the value's runtime type matches the type
 * that GetFieldType gives for the field. The field is stored as an ExtensibleEnum, so an
 * unrecognised value can be held, and FieldName reports it as None.
 */
#region Using directives

using System;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Drawing.Properties;

#endregion

namespace OblaLio.Annotations
{
    [Serializable]
    public class DrawingSheetFieldTextReference : FieldTextReference, IDrawingSheetFieldTextReference
    {
        #region Constructors
        public DrawingSheetFieldTextReference()
        { }

        public DrawingSheetFieldTextReference(DrawingSheetField fieldName)
        {
            this.fieldName = fieldName;
        }

        public DrawingSheetFieldTextReference(IFieldTextReference owner) 
            :base(owner)
        { }

        /// <summary>
        /// Copy constructor used by CreateCopy: the base copies the shared reference state for the
        /// new parent, and only the field name is copied here.
        /// </summary>
        protected DrawingSheetFieldTextReference(DrawingSheetFieldTextReference other, IReferenceTextRun parent) 
            : base(other, parent)
        {
            fieldName = other.fieldName;
        }
        
        #endregion

        #region Public Members

    	public DrawingSheetField FieldName
    	{
    		get
    		{
    			// An unknown enum value reads back as None, so the switch statements below never
    			// see a value outside DrawingSheetField.
    			return fieldName.HasUnknownValue ? DrawingSheetField.None : (DrawingSheetField)fieldName;
    		}

    	    set { fieldName = value; }
    	}

        public override bool EditTextEnabled
        {
            get
            {
                // Only Scale and SheetModel can be edited as text; every other field, None and
                // unknown values included, reports false.
                switch (FieldName)
                {
                    case DrawingSheetField.Units:
                    case DrawingSheetField.SheetNumber:
                    case DrawingSheetField.TotalSheetCount:
                    case DrawingSheetField.PaperSize:
                    case DrawingSheetField.PaperFormat:
                        return false;
                    case DrawingSheetField.Scale:
                    case DrawingSheetField.SheetModel:
                        return true;
                    default:
                        return false;
                }
            }
        }
        #endregion

        #region Static helpers

        /// <summary>
        /// Returns null when eval is null or when no object from eval upward implements
        /// IHasDrawingSheetProperties.
        /// </summary>
        public static object GetFieldFromDrawingSheet(IEvaluation eval, DrawingSheetField fieldName)
        {
            if (eval == null)
                return null;

            var hasDrawingSheetProperties = eval.GetParentOrSelf<IHasDrawingSheetProperties>();

            if (hasDrawingSheetProperties == null)
                return null;

            return hasDrawingSheetProperties.GetProperty(fieldName);
        }
        
        public static void SetFieldInDrawingSheet(IEvaluation eval, DrawingSheetField fieldName, object value)
        {
            // The runtime type must equal the field's declared type exactly: for SheetNumber,
            // whose type is double, a boxed int 3 has type Int32, not Double, so the call silently
            // does nothing.
            if (eval == null || GetFieldType(fieldName) != value.GetType())
                return;

            var hasDrawingSheetProperties = eval.GetParentOrSelf<IHasDrawingSheetProperties>();

            if (hasDrawingSheetProperties == null)
                return;

            hasDrawingSheetProperties.SetProperty(fieldName,value);
        }

        /// <summary>
        /// Textual fields map to string and the two count fields to double; None and any other
        /// value fall back to string.
        /// </summary>
        public static Type GetFieldType(DrawingSheetField fieldName)
        {
            switch (fieldName)
            {
                case DrawingSheetField.Scale:
                case DrawingSheetField.Units:
                case DrawingSheetField.PaperSize:
                case DrawingSheetField.PaperFormat:
                case DrawingSheetField.SheetModel:
                    return typeof (string);
                case DrawingSheetField.SheetNumber:
                case DrawingSheetField.TotalSheetCount:
                    return typeof (double);
                default:
                    return typeof(string);
            }
        }
        /// <summary>
        /// Units and SheetModel reuse the standard field titles for Units and ModelName; None and
        /// any other value give an empty title.
        /// </summary>
        public static string GetFieldNameTitle(DrawingSheetField fieldName)
        {
            switch (fieldName)
            {
                case DrawingSheetField.PaperSize:
                    return Resources.PaperSize;
                case DrawingSheetField.PaperFormat:
                    return Resources.PaperFormat;
                case DrawingSheetField.Scale:
                    return Resources.Scale;
                case DrawingSheetField.SheetNumber:
                    return Resources.SheetNumber;
                case DrawingSheetField.TotalSheetCount:
                    return Resources.TotalSheetCount;
                case DrawingSheetField.Units:
                    return StandardFieldNameHelper.GetFieldNameTitle(StandardFieldName.Units);
                case DrawingSheetField.SheetModel:
                    return StandardFieldNameHelper.GetFieldNameTitle(StandardFieldName.ModelName);
                default:
                    return "";
            }
        }

        #endregion

        #region FieldValueReference Overrides

        public override object RawValue
        {
            get
            {
                // Without a Context the sheet is never consulted and the value is null.
                if (Context == null)
                    return null;

                return GetFieldFromDrawingSheet(ParentEvaluation,FieldName);
            }

            set
            {
                // A null value is ignored, so this setter cannot clear a field.
                if (value == null || Context == null)
                    return;

                // This type check runs before SetFieldInDrawingSheet is called, so a mismatched
                // value never reaches the sheet.
                if (value.GetType() == GetFieldType(FieldName))
                    SetFieldInDrawingSheet(ParentEvaluation, FieldName,  value);
            }
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingSheetFieldTextReference(this,parent);
        }

        public override bool Compare(IFieldTextReference other)
        {
            // Two references are equal only when the base comparison holds and both name the same
            // field.
            if (!base.Compare(other))
                return false;

            var otherValue = other as IDrawingSheetFieldTextReference;
            
            return otherValue.FieldName == FieldName;
        }

        public override System.Collections.Generic.ICollection<IEvaluation> Determinants
        {
            get
            {
                // Three outcomes: no parent evaluation gives an empty collection, a parent chain
                // without sheet properties gives null, and otherwise the sheet reports the
                // evaluations that this field depends on.
                IEvaluation parentEval = ParentEvaluation;

                if(parentEval!=null)
                {
                    var parent = parentEval.GetParentOrSelf<IHasDrawingSheetProperties>();

                    if (parent == null)
                        return null;

                    return parent.GetDeterminants(FieldName);
                }

                return Collections.EmptyCollection<IEvaluation>.Default;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Backing store for FieldName; it may hold a value that DrawingSheetField does not define.
        /// </summary>
        private ExtensibleEnum<DrawingSheetField> fieldName;
        
        #endregion
    }
}
