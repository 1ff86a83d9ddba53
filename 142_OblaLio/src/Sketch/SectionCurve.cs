/*
 * Models a generated sketch curve that is identified by a face, a segment index and a fragment
 * index inside a parent ISectionSketch. Its geometry is fetched again from the parent on each
 * read. The child caches are cleared only when the interval or geometry changes. Equality and
 * hashing use the face, the parent and both indexes, and deleted and update state come from the
 * face and the parent.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    [Serializable]
    [AllowInStoredSelectionAttribute(false)]
    class SectionCurveMoniker<TEvaluation> : PlanarSectionCurveMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        protected SectionCurveMoniker() { }
    }

    public abstract class SectionCurve : ImplicitSketchCurveBase, ISectionCurve, IHasLinkedColor
    {
        /// <summary>
        /// Together with segmentIndex and fragmentIndex, this fixes the curve's identity; none of
        /// them change after construction.
        /// </summary>
        protected readonly INominalFace face;
        /// <summary>
        /// Holds the last non-null curve from the parent, so that reads can compare against it.
        /// </summary>
        private ITrimmedCurve trimmedCurve;
        private readonly int segmentIndex;
        private readonly int fragmentIndex;

        internal SectionCurve(ISectionSketch parent, FaceAndIndex index)
            : base(parent)
        {
            segmentIndex = index.Track;
            fragmentIndex = index.Fragment;
            face = index.Face;
        }

        public new ISectionSketch Parent
        {
            get { return (ISectionSketch)base.Parent; }
            set { } //equal to base class
        }

        public FaceAndIndex FaceAndIndex
        {
            get { return new FaceAndIndex(face, segmentIndex, fragmentIndex); }
        }

        public override ITrimmedCurve TrimmedCurve
        {
            get
            {
                // When the parent returns null, the previously stored curve is kept and returned,
                // and it stays null until a first curve arrives. When the parent returns the same
                // reference, nothing else happens.
                ITrimmedCurve result = Parent.GetSingleSectionCurve(FaceAndIndex);
                if (result != null && !ReferenceEquals(result, trimmedCurve))
                {
                    // When the new reference has the same interval and the same geometry, it is
                    // stored without clearing the child caches.
                    if (trimmedCurve == null || trimmedCurve.Interval !=
                        result.Interval ||
                        trimmedCurve.CompareGeometry(result) != GeometryComparison.Same)
                        InvalidateChildCache();
                    trimmedCurve = result;
                }
                return trimmedCurve;
            }
            set { throw Error.ReadOnly; }
        }

        public override bool Equals(object obj)
        {
            SectionCurve section = obj as SectionCurve;
            return (section != null) && Equals(section);
        }

        /// <summary>
        /// Face and parent are compared by reference, and the indexes by value.
        /// </summary>
        public bool Equals(SectionCurve other)
        {
            return (other != null)
                && (ReferenceEquals(other.face, face))
                && (ReferenceEquals(other.Parent, Parent))
                && (other.segmentIndex == segmentIndex)
                &&  (other.fragmentIndex == fragmentIndex);
        }

        public override int GetHashCode()
        {
            // + and * bind tighter than ^, so this is (segment + 29 * fragment) ^ faceHash ^
            // parentHash. For example, segment 1 and fragment 2 give 59 before the two XORs.
            return segmentIndex.GetHashCode() + 29*fragmentIndex.GetHashCode() ^
                ((face == null) ? 0 : face.GetHashCode()) ^
                ((Parent == null) ? 0 : Parent.GetHashCode());
        }

        /// <summary>
        /// The other curve must be a SectionCurve, because it is cast directly before the
        /// FaceAndIndex comparison.
        /// </summary>
        public int CompareFaceAndIndexToOther(ISectionCurve other)
        {
            return FaceAndIndex.CompareTo(((SectionCurve)other).FaceAndIndex);
        }

        #region IDeleteStateProvider Members

        public bool IsDeleted
        {
            get
            {
                // The curve is deleted when its face is deleted; otherwise it is deleted when the
                // parent sketch no longer reports it as existing. The face must implement
                // IDeleteStateProvider.
                if (((IDeleteStateProvider)face).IsDeleted)
                    return true;
                else
                    return !Parent.SectionCurveExists(this);
            }
        }

        public IUpdateState UpdateState
        {
            get
            {
                // The update state is always the face's, which must implement IEvaluation.
                return ((IEvaluation)face).UpdateState;
            }
        }

        #endregion

        public override bool IsGeneratedCurve
        {
            get { return true; }
        }

        #region ISectionCurve Members


        public INominalFace Face
        {
            get { return face; }
        }

        public int SegmentIndex
        {
            get { return segmentIndex; }
        }

        /// <summary>
        /// Color is taken from the face, and SetColorOnDeterminant is false.
        /// </summary>
        public IHasColor ColorDeterminant
        {
            get { return Face; }
        }

        public bool SetColorOnDeterminant
        {
            get { return false; }
        }

        #endregion
    }
}
