using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// One pair of faces of a body that a midsurface is made between, with how the pair was found,
    /// the offset search result, the face the midsurface is measured from (the baseline), and the
    /// picks that removed (ignored) or flipped (reversed) it.
    /// </summary>
    public class MidsurfaceFaceItem : SurrogateOffsetRelationship
    {
        /// <summary>
        /// How the pair was found. Default is the zero value a pair takes before it is classified.
        /// </summary>
        public enum PairType
        {
            Default,
            Offset,
            PairOffset,
            SelectPair,
            SelectByRelationship,
            Explicit,
            NoContact,
            Opposite,
            WallContact,
            AddedGeometry,
            Partial,
            Complete,
            SameFace
        }

        readonly PairType type;
        readonly IFacePairSearchResult searchResult;
        INominalFace baselineFace;
        bool ignore;
        SelectionPoint ignorePoint;
        bool reversed;
        SelectionPoint reversePoint;

        public MidsurfaceFaceItem(PairType type, INominalFace firstFace, INominalFace secondFace, IFacePairSearchResult searchResult)
            : base(firstFace, secondFace, searchResult != null ? searchResult.AverageOffset : 0.0)
        {
            this.type = type;
            this.searchResult = searchResult;
            this.baselineFace = firstFace ?? secondFace;
        }

        public PairType Type
        {
            get { return this.type; }
        }

        public IFacePairSearchResult SearchResult
        {
            get { return this.searchResult; }
        }

        public SelectionPoint FirstFacePoint
        {
            get { return this.FirstFace != null ? new SelectionPoint(this.FirstFace) : SelectionPoint.Empty; }
        }

        public SelectionPoint SecondFacePoint
        {
            get { return this.SecondFace != null ? new SelectionPoint(this.SecondFace) : SelectionPoint.Empty; }
        }

        /// <summary>
        /// The face the midsurface is measured from; at first the first face (the second when there
        /// is no first).
        /// </summary>
        public INominalFace BaselineFace
        {
            get { return this.baselineFace; }
            set { this.baselineFace = value; }
        }

        public bool Ignore
        {
            get { return this.ignore; }
        }

        /// <summary>
        /// The pick that removed the pair; empty while the pair is kept.
        /// </summary>
        public SelectionPoint IgnorePoint
        {
            get { return this.ignorePoint; }
        }

        public bool Reversed
        {
            get { return this.reversed; }
        }

        /// <summary>
        /// The pick that flipped the pair; empty while it is not flipped.
        /// </summary>
        public SelectionPoint ReversePoint
        {
            get { return this.reversePoint; }
        }

        public void IgnoreByPoint(SelectionPoint point, bool ignore)
        {
            this.ignore = ignore;
            this.ignorePoint = ignore ? point : SelectionPoint.Empty;
        }

        /// <summary>
        /// Flips the pair: the baseline moves to the other face. A second flip undoes the first.
        /// </summary>
        public void ReverseFaceByPoints(SelectionPoint point)
        {
            this.reversed = !this.reversed;
            this.reversePoint = this.reversed ? point : SelectionPoint.Empty;
            INominalFace otherFace = this.GetOtherFace(this.baselineFace);
            if (otherFace != null)
            {
                this.baselineFace = otherFace;
            }
        }
    }
}
