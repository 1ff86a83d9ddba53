using System.Collections.Generic;
using OblaLio.Geometry;
using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// Represents an infinite, unbounded curve.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Intellisense)]
    public class Curve : Geometry
    {
        #region Internal
        internal Curve(OblaLio.Geometry.ICurve subject) : base(subject) {}
	    /// <summary>
	    /// Resolved on every access through Unwrap, so a wrapper whose subject is not an ICurve
	    /// fails at the point of use.
	    /// </summary>
	    private OblaLio.Geometry.ICurve Subject
        {
            get { return Unwrap("this", this); }
        }


        /// <summary>
        /// The cast relies on the Creator below, registered for ICurve, producing a Curve.
        /// </summary>
        internal new static Curve Wrap(OblaLio.Geometry.ICurve subject)
        {
            return (Curve)Geometry.Wrap(subject);
        }
        internal static System.Collections.Generic.ICollection<Curve> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.ICurve> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.ICurve, Curve>(subjects, Wrap);
        }
        internal static System.Collections.Generic.IList<Curve> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.ICurve> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.ICurve, Curve>(subjects, Wrap);
        }
        
        internal new static OblaLio.Geometry.ICurve Unwrap(string argName, Curve wrapper)
        {
            return (OblaLio.Geometry.ICurve)Geometry.Unwrap(argName, wrapper);
        }
        internal static System.Collections.Generic.ICollection<OblaLio.Geometry.ICurve> Unwrap(string argName, System.Collections.Generic.ICollection<Curve> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Curve, OblaLio.Geometry.ICurve>(wrappers, delegate(Curve wrapper) { return Unwrap(argName, wrapper); });
        }
        internal static System.Collections.Generic.IList<OblaLio.Geometry.ICurve> Unwrap(string argName, System.Collections.Generic.IList<Curve> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Curve, OblaLio.Geometry.ICurve>(wrappers, delegate(Curve wrapper) { return Unwrap(argName, wrapper); });
        }

        #region Factory methods		

        ///<summary>
        /// Evaluation of the curve at parameter value <paramref name="t">t</paramref>. 
        /// Calculates the point, tangent and curvature at the parameter value.
        ///</summary>
        ///<param name="t">The parameter.</param>
        ///<returns>The curve evaluation.</returns>
        public CurveEvaluation Evaluate(double t)
        {
            // Any parameter value is passed to the kernel as is; no range check happens here.
            return new CurveEvaluation(this.Subject.Evaluate(t));
        }

        ///<summary>
        /// Orthogonal projection of the supplied point.
        ///</summary>
        ///<returns>The curve evaluation.</returns>
        public CurveEvaluation ProjectPoint(Point point)
        {
            return new CurveEvaluation(this.Subject.ProjectPoint(Point.Unwrap("point", point)));
        }

		#region operators
		/// <summary>
		/// Curve multiplication operator.
		/// </summary>
		public static Curve operator *(Matrix trans, Curve curve)
		{
			// A null curve gives null rather than throwing.
			if (curve != null)
				return curve.CreateTransformedCopy(trans);
			return null;
		}

        ///<summary>
        /// Creates a copy of this curve transformed by the specified transformation.
        ///</summary>
        ///<param name="trans">Transformation in which the copy is applied.</param>
        ///<returns>The transformed object.</returns>
        public Curve CreateTransformedCopy(Matrix trans) { return Curve.Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans))); }
		#endregion

        ///<summary>
        /// Return the arc length between two bounds.
        ///</summary>
        ///<param name="interval">The two bounds on the curve.</param>
        ///<returns>The arc length.</returns>
        public double GetLength(Interval interval)
        {
            // The absolute value keeps the length non-negative when the interval runs backwards.
            return Math.Abs(Subject.GetLength(Interval.Unwrap("interval", interval)));
        }

        /// <summary>
        /// Returns a list of points along a bounded portion of the curve.
        /// </summary>
        public System.Collections.Generic.IList<Point> GetPolyline(Interval interval, PolylineOptions options) { return Point.Wrap(Subject.GetPolyline(Interval.Unwrap("interval", interval), PolylineOptionsHelper.ToInternal(options))); }

        /// <summary>
        /// Returns a new parameter that is a specified arc length from the start parameter.
        /// </summary>
        public virtual bool TryOffsetParam(double start, double distance, out double result)
        {
            // A zero distance succeeds immediately with the start parameter and skips the range
            // lookup.
            if (OblaLio.Geometry.Accuracy.LengthIsZero(distance))
            {
                result = start;
                return true;
            }

            // The search runs from the start toward the end of the parameter range that the signed
            // distance points to. A negative distance searches back toward Range.Start, a positive
            // one forward toward Range.End.
            OblaLio.Geometry.Interval search = distance < 0
                ? new OblaLio.Geometry.Interval(Subject.Parameterization.Range.Start, start)
                : new OblaLio.Geometry.Interval(start, Subject.Parameterization.Range.End);
            // If the curve has less length in that direction than the distance asked for, the call
            // fails with the Failed result instead of asking the kernel for an unreachable
            // parameter.
            if (OblaLio.Geometry.Accuracy.CompareLength(Subject.GetLength(search), Math.Abs(distance)) == -1)
                return TryGetHelper.Failed(out result);

            return Subject.TryGetLengthParam(start, distance, out result);
        }

        /// <summary>
        /// Returns the parameterization of the curve.
        /// </summary>
        public Parameterization Parameterization { get { return new Parameterization(Subject.Parameterization); } }

        /// <summary>
        /// Returns whether a parameter is valid.
        /// </summary>
        /// <param name="param">A parameter valuer.</param>
        /// <returns><c>true</c> if the curve contains the specified parameter otherwise <c>false</c>.</returns>
        public bool ContainsParam(double param)
        {
            // The check uses the curve's Parameterization, so an infinite range accepts any value.
            return this.Parameterization.ContainsParameter(param);
        }


        /// <summary>
        /// Returns the intersection points between this curve and the specified curve.
        /// </summary>
        public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(Curve curve)
        {
            // Checked on the calling thread before the work is queued.
            Argument.ObjectIsNotNull("curve", curve);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return CurveHelper.IntersectCurve(Subject, Curve.Unwrap("curve", curve)); });
        }

        
        #region Other entity types

        /// <summary>
        /// Convert the curve to a <see cref="NurbsCurve"/> over the specified region.
        /// </summary>
        /// <param name="region">The region over which to create the <see cref="NurbsCurve"/>.</param>
        /// <returns>The <see cref="NurbsCurve"/> result.</returns>
        public virtual NurbsCurve AsSpline(Interval region)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate()
            {
                // The curve is trimmed to the region first, because a NURBS result must be
                // bounded.
                var trimmed = new OblaLio.Geometry.TrimmedCurve(Subject, Interval.Unwrap("region", region));

                // A spline is subset exactly over the trimmed interval. Any other curve is
                // approximated to FitTolerance by the modeler.
                if (trimmed.Curve is OblaLio.Geometry.ISpline)
                {
                    return NurbsCurve.Wrap(((OblaLio.Geometry.ISpline)trimmed.Curve).Subset(trimmed.Interval));
                }
                return NurbsCurve.Wrap(OblaLio.Modeler.DefaultModeler.Modeler.ConvertToSpline(trimmed, true, OblaLio.Geometry.Accuracy.FitTolerance));
            });
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Registered by the Extension attribute so that wrapping an ICurve produces a Curve.
        /// </summary>
        [Extension(typeof(OblaLio.Geometry.ICurve))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(Object subject)
            {
                return new Curve((OblaLio.Geometry.ICurve)subject);
            }
        }
    }

    /// <exclude />
    internal static class CurveHelper
    {
        public static System.Collections.Generic.ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(OblaLio.Geometry.ICurve curveA, OblaLio.Geometry.ICurve curveB)
        {
            // Both curves are wrapped as untrimmed curves so that the shared trimmed-curve
            // intersection routine can be reused.
            var trimA = OblaLio.Geometry.TrimmedCurve.Create(curveA);
            var trimB = OblaLio.Geometry.TrimmedCurve.Create(curveB);
            return TrimmedCurveHelper.IntersectCurve(trimA, trimB);
        }

        /// <summary>
        /// Keeps the kernel's pairing: First becomes EvaluationA and Second becomes EvaluationB,
        /// along with the shared point.
        /// </summary>
        public static ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> WrapIntersections(ICollection<ICurveCurveIntPoint> intersections)
        {
            return OblaLio.Collections.CollectionHelper.ConvertAll(intersections,
                                                 intersection =>
                                                 new IntPoint<CurveEvaluation, CurveEvaluation>(
                                                     new CurveEvaluation(intersection.First),
                                                     new CurveEvaluation(intersection.Second),
                                                     Point.Wrap(intersection.Point)));

        }
    }
    /// <summary>
    /// Represents an intersection point between two bodies created by two respective evaluations
    /// </summary>
    [Serializable]
    public struct IntPoint<TEvaluationA, TEvaluationB>
    {
        /// <summary>
        /// The struct is immutable. Its fields are set only in the constructor.
        /// </summary>
        private readonly TEvaluationA evalA;

        private readonly TEvaluationB evalB;

        private readonly Point point;

        /// <summary>
        /// Initializes an instance of <see cref="IntPoint&lt;TEvaluationA, TEvaluationB&gt;"/> from the evaluations and point.
        /// </summary>
        /// <param name="evalA">The evaluation for body A.</param>
        /// <param name="evalB">The evaluation for body B.</param>
        /// <param name="point">The intersection point.</param>
        public IntPoint(TEvaluationA evalA, TEvaluationB evalB, Point point)
        {
            this.evalA = evalA;
            this.evalB = evalB;
            this.point = point;
        }

        /// <summary>
        /// The intersection point.
        /// </summary>
        public Point Point { get { return point; } }

        /// <summary>
        /// The evaluation for body A.
        /// </summary>
        public TEvaluationA EvaluationA { get { return evalA; } }

        /// <summary>
        /// The evaluation for body B.
        /// </summary>
        public TEvaluationB EvaluationB { get { return evalB; } }
    }

    /// <summary>
    /// Represents a curve evaluation; this includes the position, tangent and curvature.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Intellisense)]
    public class CurveEvaluation : RemoteObject
    {
        /// <summary>
        /// Set once at construction. Every property reads through to this object.
        /// </summary>
        private readonly ICurveEvaluation subject;

        internal CurveEvaluation(ICurveEvaluation subject)
        {
            this.subject = subject;
        }
        /// <summary>
        /// Shares the other evaluation's kernel subject rather than copying it.
        /// </summary>
        internal CurveEvaluation(CurveEvaluation other)
        {
            subject = other.subject;
        }

        /// <summary>
        /// Returns the input parameter.
        /// </summary>
        public double Param { get { return subject.Param; } }

        /// <summary>
        /// Returns the position of the curve at the specified parameter value.
        /// </summary>
        public Point Point { get { return Point.Wrap(subject.Point); } }

        /// <summary>
        /// Returns the tangent to the curve at the specified parameter value.
        /// </summary>
        public Direction Tangent { get { return Direction.Wrap(subject.Tangent); } }

        /// <summary>
        /// Returns the first derivative of the curve at the specified parameter value.
        /// </summary>
        public Vector Derivative { get { return Vector.Wrap(subject.Derivative); } }

        /// <summary>
        /// Returns the second derivative of the curve at the specified parameter value.
        /// </summary>
        public Vector Derivative2 { get { return Vector.Wrap(subject.Derivative2); } }
        
        /// <summary>
        /// Returns the curvature of the curve at the specified parameter value.
        /// </summary>
        public double Curvature { get { return subject.Curvature; } }
    }

    /// <summary>
    /// Represents a location on a curve; this is simply the curve and a parameter on that curve.
    /// </summary>
    [Serializable]
    public struct CurveParam
    {
        /// <summary>
        /// A default CurveParam still has a null curve. Only the constructor enforces non-null.
        /// </summary>
        private readonly Curve curve;

        private readonly double param;

        /// <summary>
        /// Initializes an instance of <see cref="CurveParam"/> from the curve and parameter.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="param">The parameter.</param>
        public CurveParam(Curve curve, double param)
        {
            // Rejects a null curve so that Curve never returns null for a constructed value.
            Argument.ObjectIsNotNull("curve", curve);
            this.curve = curve;
            this.param = param;
        }

        /// <summary>
        /// The curve.
        /// </summary>
        public Curve Curve { get { return curve; } }

        /// <summary>
        /// The parameter.
        /// </summary>
        public double Param { get { return param; } }
    }
}
