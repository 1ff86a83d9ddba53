/*
 * Represents a relationship between two sketch curves that lie on each other, pairing each curve
 * with an evaluation at a trimmed-curve position. Curve points are recomputed from the stored
 * evaluations on each read, tangency and coincidence are fixed to true, and Reverse swaps curves
 * and evaluations together. Equality compares curves and evaluation positions, in order, against
 * any ICurveRelationship, while hashing is refused.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    internal struct CoincidentCurveRelationship : ICurveRelationship, IGeometricIntersection
    {
        private readonly ISketchCurve firstCurve;
        private readonly ISketchCurve secondCurve;
        private readonly ITrimmedCurveEvaluation firstEval;
        private readonly ITrimmedCurveEvaluation secondEval;

        public CoincidentCurveRelationship(ISketchCurve firstCurve, ISketchCurve secondCurve,
            ITrimmedCurveEvaluation firstEval, ITrimmedCurveEvaluation secondEval)
        {
            this.firstCurve = firstCurve;
            this.secondCurve = secondCurve;
            this.firstEval = firstEval;
            this.secondEval = secondEval;
        }

        IGeometric IGeometricIntersection.First
        {
            get { return firstCurve; }
        }

        IGeometric IGeometricIntersection.Second
        {
            get { return secondCurve; }
        }

        public ISketchCurve FirstCurve
        {
            get { return firstCurve; }
        }

        public ISketchCurve SecondCurve
        {
            get { return secondCurve; }
        }

        /// <summary>
        /// Evaluated on every read by asking the curve for the point at the stored evaluation;
        /// nothing is cached.
        /// </summary>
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

        public bool IsTangent
        {
            get
            {
                // Coincident curves are always tangent to each other.
                return true;
            }
        }

        public bool Coincident
        {
            get { return true; }
        }

        /// <summary>
        /// Swaps curves and evaluations as pairs, so each evaluation stays with the curve it was
        /// taken on.
        /// </summary>
        public ICurveRelationship Reverse
        {
            get { return new CoincidentCurveRelationship(secondCurve, firstCurve, secondEval, firstEval); }
        }

        /// <summary>
        /// Order-sensitive: a relationship and its Reverse are unequal unless both curves and both
        /// positions match. The implementing type and the Coincident flag are not compared, so a
        /// CurveRelationship with the same curves and positions also matches.
        /// </summary>
        public bool Equals(ICurveRelationship curveRelationship)
        {
            // The two-argument Equals binds to the static object.Equals, which also handles null
            // curves.
            if (!Equals(firstCurve, curveRelationship.FirstCurve))
            {
                return false;
            }

            if (!Equals(secondCurve, curveRelationship.SecondCurve))
            {
                return false;
            }

            if (!firstEval.EqualPosition(curveRelationship.FirstCurveEvaluation))
            {
                return false;
            }

            if (!secondEval.EqualPosition(curveRelationship.SecondCurveEvaluation))
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ICurveRelationship))
            {
                return false;
            }

            return Equals((ICurveRelationship)obj);
        }

        /// <summary>
        /// Throws on every call, so instances cannot serve as keys in hash-based collections.
        /// </summary>
        public override int GetHashCode()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Lists the curves and the tangency but not the evaluations; the StringFormat is returned
        /// through its conversion to string.
        /// </summary>
        public override string ToString()
        {
            var format = new StringFormat(this);
            format.AddProperty("firstCurve", firstCurve);
            format.AddProperty("secondCurve", secondCurve);
            format.AddProperty("IsTangent", IsTangent);
            return format;
        }
    }
}
