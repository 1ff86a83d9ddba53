/*
 * Represents a general relationship between two sketch curves, each paired with an evaluation at a
 * trimmed-curve position. Tangency is derived from the two evaluations' tangent vectors,
 * coincidence is always false, and Reverse swaps the curve and evaluation pairs. Equality is
 * order-sensitive and uses evaluation positions, while the hash mixes all four fields.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public struct CurveRelationship : ICurveRelationship, IGeometricIntersection
    {
        private readonly ISketchCurve firstCurve;
        private readonly ISketchCurve secondCurve;
        private readonly ITrimmedCurveEvaluation firstEval;
        private readonly ITrimmedCurveEvaluation secondEval;

        public CurveRelationship(ISketchCurve firstCurve, ISketchCurve secondCurve,
            ITrimmedCurveEvaluation firstEval, ITrimmedCurveEvaluation secondEval)
        {
            this.firstCurve = firstCurve;
            this.secondCurve = secondCurve;
            this.firstEval = firstEval;
            this.secondEval = secondEval;
        }

        public ISketchCurve FirstCurve
        {
            get { return firstCurve; }
        }

        public ISketchCurve SecondCurve
        {
            get { return secondCurve; }
        }

        public ICurvePoint FirstCurvePoint
        {
            get { return firstCurve.GetCurvePoint(firstEval); }
        }

        public ICurvePoint SecondCurvePoint
        {
            get { return secondCurve.GetCurvePoint(secondEval); }
        }

        public ITrimmedCurveEvaluation FirstCurveEvaluation
        {
            get { return firstEval; }
        }

        public ITrimmedCurveEvaluation SecondCurveEvaluation
        {
            get { return secondEval; }
        }

        /// <summary>
        /// True when the tangent at the first evaluation is parallel to the tangent at the second,
        /// as judged by IsParallelTo.
        /// </summary>
        public bool IsTangent
        {
            get { return firstEval.Tangent.IsParallelTo(secondEval.Tangent); }
        }

        public bool Coincident
        {
            get { return false; }
        }

        public ICurveRelationship Reverse
        {
            get { return new CurveRelationship(secondCurve, firstCurve, secondEval, firstEval); }
        }

        /// <summary>
        /// Matches only when both curves are equal in the same order and each evaluation is at an
        /// equal position; any ICurveRelationship, including a coincident one, can match.
        /// </summary>
        public bool Equals(ICurveRelationship other)
        {
            return Equals(other.FirstCurve, firstCurve) && Equals(other.SecondCurve, secondCurve) &&
                   other.FirstCurveEvaluation.EqualPosition(FirstCurveEvaluation) && other.SecondCurveEvaluation.EqualPosition(SecondCurveEvaluation);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Exact type check: a boxed CoincidentCurveRelationship or any other implementation
            // never equals this one through Equals(object).
            if (obj.GetType() != typeof(CurveRelationship))
            {
                return false;
            }

            // Unboxes, then casts to the interface so that the ICurveRelationship overload does
            // the field comparison.
            return Equals((ICurveRelationship)(CurveRelationship)obj);
        }

        public override int GetHashCode()
        {
            // Combines the four field hashes as h = h * 397 ^ next, with null counting as 0;
            // unchecked lets the multiply wrap instead of throwing.
            unchecked
            {
                int hashCode = (firstCurve != null ? firstCurve.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (secondCurve != null ? secondCurve.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (firstEval != null ? firstEval.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (secondEval != null ? secondEval.GetHashCode() : 0);
                return hashCode;
            }
        }

        public override string ToString()
        {
            var format = new StringFormat(this);
            format.AddProperty("firstCurve", firstCurve);
            format.AddProperty("secondCurve", secondCurve);
            format.AddProperty("IsTangent", IsTangent);
            return format;
        }
        /// <summary>
        /// Explicit interface members expose the same two curves as IGeometric through
        /// IGeometricIntersection.
        /// </summary>
        IGeometric IGeometricIntersection.First
        {
            get { return firstCurve; }
        }

        IGeometric IGeometricIntersection.Second
        {
            get { return secondCurve; }
        }
    }
}
