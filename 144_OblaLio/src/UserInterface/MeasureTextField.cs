/*
 * Shows one derived value in a text field, evaluating the value and its value info against the
 * context given at construction. The label is the alternate name when one is set, or otherwise the
 * value info's long name. Units come from the window's active tool, which must implement
 * IHasUnits. Clicking the field makes its value the current derived value and cancels the active
 * tool's interaction. GetCopyString renders this field and its child fields, depth first, as text
 * lines.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using System.Drawing;
using System.Text;

namespace OblaLio.UserInterface
{
    class MeasureTextField : UITextField
    {
        private readonly IDerivedValue value;
        private readonly IEvalContext context;
        private readonly string alternateName;
        private readonly bool selectable;
        private readonly LineSegment lineSegment;
        private readonly Color color;
        private readonly Point3D? maxCurvatureLocation;
        private readonly Point3D? minCurvatureLocation;


        public MeasureTextField(UIObject parent, IDerivedValue value, IEvalContext context, string alternateName = null, LineSegment lineSegment = null,
                                Color color = default(Color), Point3D? maxCurvatureLocation = null, Point3D? minCurvatureLocation = null)
            : base(parent)
        {
            this.value = value;
            this.context = context;
            this.alternateName = alternateName;
            // Every field is selectable; no constructor argument changes this.
            this.selectable = true;
            this.lineSegment = lineSegment;
            this.color = color;
            this.maxCurvatureLocation = maxCurvatureLocation;
            this.minCurvatureLocation = minCurvatureLocation;
        }

        public IDerivedValue DerivedValue
        {
            get { return value; }
        }

        protected override IUnits Units
        {
            // The cast is unchecked, so an active tool that does not implement IHasUnits throws
            // InvalidCastException here.
            get { return ((IHasUnits) (object) ((IHostWindow) Window).ActiveTool).Units; }
        }

        public override ValueInfo ValueInfo
        {
            // The value info is fetched from the derived value each time it is read.
            get { return value.GetValueInfo(context); }
        }

        public bool Selectable
        {
            get { return selectable; }
        }

        public override string LabelText
        {
            get
            {
                if (!string.IsNullOrEmpty(alternateName))
                    return alternateName;
                return ValueInfo.LongName;
            }
        }

        public override object Value
        {
            // The object is evaluated again from the derived value on every read.
            get { return value.DerivedObject(context, false); }
        }

        public override void StartClick(ILine cursorRay)
        {
            CurrentContext.CurrentDerivedValue = value;
            ((IHostWindow) Window).ActiveTool.CancelInteraction();
        }

        public LineSegment LineSegment
        {
            get { return lineSegment; }
        }

        public Point3D? MaxCurvatureLocation
        {
            get { return maxCurvatureLocation; }
        }

        public Point3D? MinCurvatureLocation
        {
            get { return minCurvatureLocation; }
        }

        public Color Color
        {
            get { return color; }
        }

        #region Copy and paste

        public string GetCopyString()
        {
            var valueInfo = ValueInfo;
            object value = Value;
            // A field with no value gives an empty string, and its child fields are not copied.
            if (value == null)
                return string.Empty;
            var result = new StringBuilder();
            // As in LabelText, a null or empty alternate name falls back to the long name.
            result.Append(string.IsNullOrEmpty(alternateName) ? valueInfo.LongName : alternateName);
            result.Append(": ");
            // The value is formatted in the active tool's units, followed by a line break. For
            // example, a field labelled "angle" with two child fields produces three lines: its
            // own line first, then each child's.
            result.Append(valueInfo.Format(value, Units));
            result.AppendLine();
            // The foreach casts each child to MeasureTextField, so a child field of any other type
            // throws InvalidCastException.
            foreach (MeasureTextField child in ChildFields)
            {
                result.Append(child.GetCopyString());
            }
            return result.ToString();
        }

        #endregion
    }
}
