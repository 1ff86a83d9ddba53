/*
 * Point that also records, for each of its two crossing lines, the line id, the rate at which the
 * crossing lies on that line, and the loop id, plus an inside-inner-loop flag. PointInfoList reads
 * these fields to place linked split nodes on edges. Swap exchanges the 0 and 1 sides, and the
 * comparer orders points by Line0Id and then Rate0.
 */
using System.Collections.Generic;

namespace OblaLio.Hatching
{
    public class IntersectionPoint : Point
    {
        #region Constructors

        public IntersectionPoint( Point point, int lineId0, int lineId1, double rate0, double rate1, int loop0Id = 0, int loop1Id = 0, bool bInsideInnerLoop = false ) : base( point.X, point.Y )
        {
            this.Line0Id = lineId0;
            this.Line1Id = lineId1;
            this.Rate0 = rate0;
            this.Rate1 = rate1;
            this.Loop0Id = loop0Id;
            this.Loop1Id = loop1Id;
            this.IsInsideInnerLoop = bInsideInnerLoop;
        }
        #endregion

        #region Properties

        public int Loop0Id { get; private set; }

        public int Loop1Id { get; private set; }

        public int Line0Id { get; private set; }

        public double Rate0 { get; private set; }

        public int Line1Id { get; private set; }

        public double Rate1 { get; private set; }

        public bool IsInsideInnerLoop { get; set; }
        #endregion

        /// <summary>
        /// IsInsideInnerLoop applies to both sides, so it stays unchanged.
        /// </summary>
        public void Swap()
        {
            int lineId = this.Line0Id;
            this.Line0Id = this.Line1Id;
            this.Line1Id = lineId;

            double rate = this.Rate0;
            this.Rate0 = this.Rate1;
            this.Rate1 = rate;

            int loopId = this.Loop0Id;
            this.Loop0Id = this.Loop1Id;
            this.Loop1Id = loopId;
        }
    }

    public class IntersectionPointComparerInLoop0 : IComparer<IntersectionPoint>
    {
        public readonly static IntersectionPointComparerInLoop0 Default = new IntersectionPointComparerInLoop0();

        /// <summary>
        /// Rates are compared exactly, not with Length's tolerance, so rates a hair apart still
        /// sort apart. A smaller Line0Id gives -1.
        /// </summary>
        public int Compare(IntersectionPoint a, IntersectionPoint b)
        {
            if (a.Line0Id == b.Line0Id)
            {
                if (a.Rate0 > b.Rate0)
                {
                    return 1;
                }
                else if (a.Rate0 < b.Rate0)
                {
                    return -1;
                }
                return 0;
            }
            else if (a.Line0Id > b.Line0Id)
            {
                return 1;
            }
            return -1;

        }
    }
}
