/*
 * Holds the settings for a face offset operation: the offset mode, a fillet search filter, and
 * flags for keeping mirrors, patterns and composite faces, repairing body intersections, applying
 * on mouse up and ignoring relationships of imprinted faces. The constructors copy the given
 * fillet filter into a new FilletSearchHelper, and after construction that filter can change only
 * through IgnoreAdjacentFillet.
 */
namespace OblaLio
{
    /// <summary>
    /// OffsetFaceOption
    /// </summary>
    public class OffsetFaceOption
    {
        private OblaLio.OffsetMode offsetMode;
        /// <summary>
        /// Both constructors replace this DefaultAll value with their own copy built from the
        /// argument.
        /// </summary>
        private FilletSearchHelper filletFilter = FilletSearchHelper.DefaultAll;
        private bool keepMirror;
        private bool keepPattern;
        private bool keepCompositeFace;
        private bool applyOnMouseUp;
        /// <summary>
        /// Neither constructor sets this, so it starts true, and ApplyOnMouseUp starts false, until
        /// a setter changes them.
        /// </summary>
        private bool repairBodyIntersections = true;
        private bool ignoreRelationshipOfImprintedFaces;

        /// <summary>
        /// OffsetMode
        /// </summary>
        public OblaLio.OffsetMode OffsetMode
        {
            get { return offsetMode; }
            set { offsetMode = value; }
        }

        /// <summary>
        /// KeepMirror
        /// </summary>
        public bool KeepMirror
        {
            get { return keepMirror; }
            set { keepMirror = value; }
        }

        /// <summary>
        /// KeepPattern
        /// </summary>
        public bool KeepPattern
        {
            get { return keepPattern; }
            set { keepPattern = value; }
        }

        /// <summary>
        /// KeepCompositeFace
        /// </summary>
        public bool KeepCompositeFace
        {
            get { return keepCompositeFace; }
            set { keepCompositeFace = value; }
        }

        /// <summary>
        /// FilletSearchHelper
        /// </summary>
        public FilletSearchHelper FilletSearchHelper
        {
            // Has no setter; IgnoreAdjacentFillet replaces the instance instead of changing it.
            get { return filletFilter; }
        }

        /// <summary>
        /// RepairBodyIntersections
        /// </summary>
        public bool RepairBodyIntersections
        {
            get { return repairBodyIntersections; }
            set { repairBodyIntersections = value; }
        }

        /// <summary>
        /// ApplyOnMouseUp
        /// </summary>
        public bool ApplyOnMouseUp
        {
            get { return applyOnMouseUp; }
            set { applyOnMouseUp = value; }
        }

        /// <summary>
        /// IgnoreRelationshipOfImprintedFaces
        /// </summary>
        public bool IgnoreRelationshipOfImprintedFaces
        {
            // True when either the flag is set or the mode is IgnoreRelationships, so setting
            // false does not turn it off while that mode is active.
            get { return ignoreRelationshipOfImprintedFaces 
                    || this.offsetMode == OblaLio.OffsetMode.IgnoreRelationships; }
            set { ignoreRelationshipOfImprintedFaces = value; }
        }

        /// <summary>
        /// IgnoreAdjacentFillet
        /// </summary>
        public void IgnoreAdjacentFillet()
        {
            // Keeps AsIs and AxisToAvoid from the current filter, but sets the search type to
            // Unknown and MaintainThickness to false.
            filletFilter = new FilletSearchHelper(filletFilter.AsIs, filletFilter.AxisToAvoid, FilletSearchType.Unknown, false);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="offsetMode">Offset mode</param>
        /// <param name="filletFilter">Fillet filter</param>
        /// <param name="keepMirror">Keep mirror</param>
        public OffsetFaceOption(OffsetMode offsetMode, FilletSearchHelper filletFilter, bool keepMirror)
        {
            this.offsetMode = offsetMode;
            // Builds a new filter from the four values of the given one rather than storing the
            // argument itself.
            this.filletFilter = new FilletSearchHelper(filletFilter.AsIs, filletFilter.AxisToAvoid, filletFilter.SearchType, filletFilter.MaintainThickness);
            this.keepMirror = keepMirror;
            // This overload always keeps patterns and composite faces and does not ignore
            // relationships of imprinted faces.
            this.keepPattern = true;
            this.keepCompositeFace = true;
            this.ignoreRelationshipOfImprintedFaces = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="offsetMode">Offset mode</param>
        /// <param name="filletFilter">Fillet filter</param>
        /// <param name="keepMirror">Keep mirror</param>
        /// <param name="keepPattern">Keep pattern</param>
        /// <param name="keepCompositeFace">Keep composite face</param>
        public OffsetFaceOption(OffsetMode offsetMode, FilletSearchHelper filletFilter, bool keepMirror, bool keepPattern, bool keepCompositeFace, bool ignoreRelationshipOfImprintedFaces = false)
        {
            this.offsetMode = offsetMode;
            this.filletFilter = new FilletSearchHelper(filletFilter.AsIs, filletFilter.AxisToAvoid, filletFilter.SearchType, filletFilter.MaintainThickness);
            this.keepMirror = keepMirror;
            this.keepPattern = keepPattern;
            this.keepCompositeFace = keepCompositeFace;
            // The optional last argument defaults to false, which matches the shorter constructor.
            this.ignoreRelationshipOfImprintedFaces = ignoreRelationshipOfImprintedFaces;
        }
    }
}
