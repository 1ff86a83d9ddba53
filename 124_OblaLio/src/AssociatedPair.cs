/*
 * Holds an anchor point plus two lists of evaluations, one per side; the constructor stores the
 * given list references as they are, without copying or null checks.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a pair of associated evaluations
    /// </summary>
    public struct AssociatedPair
    {
        public IList<IEvaluation> Side1Evals;
        public IList<IEvaluation> Side2Evals;
        public Point3D Anchor;

        public AssociatedPair(Point3D anchor, IList<IEvaluation> side1Evals, IList<IEvaluation> side2Evals)
        {
            Side1Evals = side1Evals;
            Side2Evals = side2Evals;
            Anchor = anchor;

        }
    }
}
