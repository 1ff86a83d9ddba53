using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Fillet Search Helper compares two faces to see if they are, adjacent chamfers, adjacent fillets, or
    /// not at all rounds
    /// </summary>
    public class FilletSearchHelper
    {
        /// <summary>
        /// Default case for finding 2 faces as any kind of blend, no skip axis, do not maintain thickness
        /// </summary>
        public readonly static FilletSearchHelper DefaultAll = new FilletSearchHelper(false, null, FilletSearchType.All, false);
        /// <summary>
        /// Default case for finding 2 faces as either chamfers or fillets, no skip axis
        /// Both is the default
        /// </summary>
        public readonly static FilletSearchHelper DefaultBoth = new FilletSearchHelper(false, null, FilletSearchType.Both, false);
        /// <summary>
        /// Default case for finding 2 faces as chamfers, no skip axis, do not maintain thickness
        /// </summary>
        public readonly static FilletSearchHelper DefaultChamfer = new FilletSearchHelper(false, null, FilletSearchType.OnlyChamfer, false);
        /// <summary>
        /// Default case for finding 2 faces as chamfers, no skip axis, does maintain thickness
        /// </summary>
        public readonly static FilletSearchHelper DefaultAsIsChamfer = new FilletSearchHelper(true, null, FilletSearchType.OnlyChamfer, true);
        /// <summary>
        /// Default case for finding 2 faces as fillets, no skip axis, do not maintain thickness
        /// </summary>
        public readonly static FilletSearchHelper DefaultFillet = new FilletSearchHelper(false, null, FilletSearchType.OnlyFillet, false);
        /// <summary>
        /// Default case for finding 2 faces as fillets as is, no skip axis, do not maintain thickness
        /// </summary>
        public readonly static FilletSearchHelper DefaultAsIsFillet = new FilletSearchHelper(true, null, FilletSearchType.OnlyFillet, false);

        /// <summary>
        /// Kept only for callers to read; nothing in this class uses it to decide anything.
        /// </summary>
        private readonly bool maintainThickness;

        private bool includeRollOns;

        /// <summary>
        /// Only this constructor sets the editing type; the four-argument form leaves it at its
        /// default value, so IsEditingChamfer is false unless the default is ConstantChamfer.
        /// </summary>
        public FilletSearchHelper(bool asIs, ILine axisToAvoid, FilletSearchType searchType, bool maintainThickness, EditingType editingType)
            : this(asIs, axisToAvoid, searchType, maintainThickness)
        {
            this.editingType = editingType;
        }

        private bool varRadIsLinear = true;

        public FilletSearchHelper(bool asIs, ILine axisToAvoid, FilletSearchType searchType, bool maintainThickness)
        {
            this.asIs = asIs;
            this.axisToAvoid = axisToAvoid;
            this.searchType = searchType;
            this.maintainThickness = maintainThickness;
        }

        /// <summary>
        /// When editing as is, look for exactly on radius across all faces and blends
        /// </summary>
        public bool AsIs
        {
            get
            {
                return asIs;
            }
        }

        /// <summary>
        /// Allows for the definition of a variable blend, wherin the nominal faces may have either a linear or a quadratic 
        /// progression, currently only considers faces that have been created by the API.
        /// </summary>
        public bool VarRadIsLinear
        {
            get { return varRadIsLinear; }
            set { varRadIsLinear = value; }
        }

        public FilletSearchType SearchType
        {
            get { return searchType; }
        }

        /// <summary>
        /// Does not look only for a blind fillet.  If the blend continues through a corner, it will continue.
        /// </summary>
        public bool LookForNeighbors
        {
            get
            {
                return !asIs;
            }
        }

        private bool asIs;
        public ILine AxisToAvoid
        {
            get
            {
                return axisToAvoid;
            }
        }

        private EditingType editingType;

        private ILine axisToAvoid;
        /// <summary>
        /// Compares by reference, so a new helper built with the same arguments as one of the
        /// shared defaults still reports false.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this == DefaultAll || this == DefaultBoth || this == DefaultChamfer || this == DefaultAsIsChamfer || this == DefaultFillet || this == DefaultAsIsFillet;
            }
        }

        public bool MaintainThickness
        {
            get { return maintainThickness; }
        }

        private FilletSearchType searchType;

        /// <summary>
        /// Skips only faces whose surface has an axis coincident with the axis to avoid. With no
        /// axis to avoid, or a surface without an axis, no face is skipped.
        /// </summary>
        public bool SkipFace(IFace face)
        {
            if (axisToAvoid == null)
            {
                return false;
            }
            IHasAxis hasAxis = face.Surface as IHasAxis;
            if (hasAxis == null)
            {
                return false;
            }

            return Line.Coincident(hasAxis.Axis, axisToAvoid);
        }

        public bool IsEditingChamfer
        {
            get { return editingType == EditingType.ConstantChamfer; }
        }

        public EditingType EditingType
        {
            get { return editingType; }
        }

        /// <summary>
        /// tells the search helper if it should include roll on/off when determining initial graph of chain - this should be used only
        /// when editing a previous chain
        /// </summary>
        public bool IncludeRollOns
        {
            get { return includeRollOns; }
            set { includeRollOns = value; }
        }
    }
}
