/*
 * Defines selection buckets, which are named groups of a selection tagged with a SelectionType
 * flag set, plus helpers that test those flags. Each bucket is a static instance, and buckets are
 * told apart by reference, because several share the same flags. SelectionType turns the
 * extensible flag value back into plain flags, and treats an unknown value as Primary.
 */
namespace OblaLio.UserInterface
{
    public static class SelectionTypeExtensions
    {
        public static bool IsPrimary(this SelectionType type)
        {
            // Tests only the Primary bit, so a combination such as Primary with other flags still
            // counts.
            return (type & SelectionType.Primary) != 0;
        }
        public static bool IsPrimaryOrSecondary(this SelectionType type)
        {
            // True when either bit is set. Rotate, Direction and Sweep qualify through their
            // Secondary flag.
            return (type & (SelectionType.Primary | SelectionType.Secondary)) != 0;
        }
    }

    public class SelectionBucket
    {
        /// <summary>
        /// Kept as an ExtensibleEnum so that a flag value not known to SelectionType can still be
        /// carried.
        /// </summary>
        private readonly ExtensibleEnum<SelectionType> selectionType;
        private readonly string name;
        internal SelectionBucket(ExtensibleEnum<SelectionType> selectionType, string name)
        {
            this.selectionType = selectionType;
            this.name = name;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public ExtensibleEnum<SelectionType> ExtensibleSelectionType
        {
            get
            {
                return this.selectionType;
            }
        }

        /// <summary>
        /// Gets the set of flags for built in selection grouping types (like Primary and Secondary) that are also used to import selection into the API.
        /// </summary>
        public SelectionType SelectionType
        {
            get
            {
                // An unrecognized stored value falls back to Primary instead of being cast to an
                // undefined flag set.
                if (selectionType.HasUnknownValue)
                {
                    return SelectionType.Primary;
                }
                return (SelectionType)this.selectionType;
            }
        }

        public bool IsHighlight
        {
            // Reference comparison with the static Highlight instance; another bucket with the
            // same flags and name would not match.
            get { return this == SelectionBucket.Highlight; }
        }

        public override string ToString()
        {
            return this.name;
        }

        public static SelectionBucket Primary = new SelectionBucket(SelectionType.Primary, "Primary Selection");
        public static SelectionBucket Secondary = new SelectionBucket(SelectionType.Secondary, "Secondary Selection");
        public static SelectionBucket Highlight = new SelectionBucket(SelectionType.CustomHighlight, "Highlight");
        public static SelectionBucket SketchMirror = new SelectionBucket(SelectionType.SketchMirror, "Sketch Mirrors");
        /// <summary>
        /// These buckets all carry only Custom, so their flags cannot tell them apart; code must
        /// compare the instances.
        /// </summary>
        public static SelectionBucket EditAsSweepFaces = new SelectionBucket(SelectionType.Custom, "Edit as Sweep");
        public static SelectionBucket EditUVCurves = new SelectionBucket(SelectionType.Custom, "Edit UV Curves");
        public static SelectionBucket EditSpline = new SelectionBucket(SelectionType.Custom, "Edit Spline");
        public static SelectionBucket EditControlPoints = new SelectionBucket(SelectionType.Custom, "Edit Control Points");
        public static SelectionBucket EditSubdivisionControlPoints = new SelectionBucket(SelectionType.Custom, "Edit Subdivision Control Points");
        /// <summary>
        /// Combining Secondary with Custom makes these buckets pass secondary checks, such as those
        /// in StoredSelectionHelper.
        /// </summary>
        public static SelectionBucket Rotate = new SelectionBucket(SelectionType.Secondary | SelectionType.Custom, "Rotate");
        public static SelectionBucket Direction = new SelectionBucket(SelectionType.Secondary | SelectionType.Custom, "Direction");
        public static SelectionBucket Sweep = new SelectionBucket(SelectionType.Secondary | SelectionType.Custom, "Sweep");
        /// <summary>
        /// Plain Secondary flags; ToolProxy checks this bucket's count when choosing a dimension
        /// type.
        /// </summary>
        public static SelectionBucket DimensionDrivenToolDimension = new SelectionBucket(SelectionType.Secondary, "DimensionDrivenToolDimension");
        public static SelectionBucket EditBlock = new SelectionBucket(SelectionType.Custom, "Edit Block");
        /// <summary>
        /// Static fields initialize in textual order, so this array must stay below the fields it
        /// lists, or it would hold nulls.
        /// </summary>
        public static SelectionBucket[] SelectionBuckets = new SelectionBucket[] { Primary, Secondary, Highlight, SketchMirror, EditAsSweepFaces, EditUVCurves, EditSpline, Rotate, Direction, Sweep, DimensionDrivenToolDimension, EditBlock };
    }
}
