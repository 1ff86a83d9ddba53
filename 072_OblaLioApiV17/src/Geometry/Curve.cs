using System.Collections.Generic;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// An unbounded curve of the program wrapped for V17 (as V19's is written): its evaluation,
    /// its intersections with another curve and a transformed copy.
    /// </summary>
    public class Curve : Geometry
    {
        internal Curve(OblaLio.Geometry.ICurve subject)
            : base(subject)
        {
        }

        private OblaLio.Geometry.ICurve Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static Curve Wrap(OblaLio.Geometry.ICurve subject)
        {
            if (subject is OblaLio.Geometry.Circle)
                return new Circle((OblaLio.Geometry.Circle)subject);
            return subject == null ? null : new Curve(subject);
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Geometry.ICurve Unwrap(string argName, Curve wrapper)
        {
            return (OblaLio.Geometry.ICurve)Geometry.Unwrap(argName, wrapper);
        }

        /// <summary>Evaluates the curve at parameter t.</summary>
        public CurveEvaluation Evaluate(double t)
        {
            return RemoteObject.Result<CurveEvaluation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => CurveEvaluation.Wrap(Subject.Evaluate(t)));
        }

        /// <summary>A copy of this curve with the transformation applied.</summary>
        public Curve CreateTransformedCopy(Matrix trans)
        {
            return RemoteObject.Result<Curve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans))));
        }

        /// <summary>The points where this curve and the given curve meet.</summary>
        public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(Curve curve)
        {
            Argument.ObjectIsNotNull("curve", curve);
            return RemoteObject.Result<ICollection<IntPoint<CurveEvaluation, CurveEvaluation>>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => CurveHelper.IntersectCurve(Subject, Unwrap("curve", curve)));
        }
    }
}
