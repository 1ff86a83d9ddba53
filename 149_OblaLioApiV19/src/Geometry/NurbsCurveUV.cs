/*
 * Presents a UV-space spline as a NURBS curve for the scripting API. SplineCurveUV holds the
 * underlying ISpline and NurbsCurveUV wraps it. On the first read of IsRational, Data or
 * ControlPoints, NurbsCurveUV pulls the B-spline data through EnsureData and caches the weight
 * flag, control points and knot data it derives. Evaluate bypasses that cache and returns a
 * CurveEvaluationUV that re-expresses each evaluated quantity as a UV wrapper value.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V19;
using ScriptFoundation;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// Adapts a single curve evaluation: each property reads the subject at call time and copies
    /// only the X and Y components into the matching UV type.
    /// </summary>
    public class CurveEvaluationUV : RemoteObject
    {
        readonly ICurveEvaluation subject;

        internal CurveEvaluationUV(ICurveEvaluation subject)
        {
            this.subject = subject;
        }
        public double Param { get { return subject.Param; } }
        public PointUV Point { get { var p = subject.Point; return PointUV.Wrap(new ParamUV(p.X, p.Y)); } }
        public DirectionUV Tangent { get { var t = subject.Tangent; return DirectionUV.Wrap(new OblaLio.Geometry.DirectionUV(t.X, t.Y)); } }
        public VectorUV Derivative { get { var d = subject.Derivative; return VectorUV.Wrap(new OblaLio.Geometry.VectorUV(d.X, d.Y)); } }
        public VectorUV Derivative2 { get { var d = subject.Derivative2; return VectorUV.Wrap(new OblaLio.Geometry.VectorUV(d.X, d.Y)); } }

        public double Curvature { get { return subject.Curvature; } }
    }
    class SplineCurveUV : SplineCurve
    {
        private ISpline splineCurve;
        public SplineCurveUV(ISpline splineCurve)
        {
            this.splineCurve = splineCurve;
        }
        public BSplineData GetBSplineData()
        {
            return splineCurve.GetBSplineData() ;
        }
        internal ISpline SplineCurve
        {
            get { return splineCurve; }
        }
    }
    public class NurbsCurveUV : Base
    {
        private bool isRational;
        private NurbsData nurbsData;
        /// <summary>
        /// Cache sentinel: while it is null, EnsureData has not produced data yet, so isRational
        /// and nurbsData are not yet meaningful.
        /// </summary>
        private ControlPointUV[] controlPoints;

        internal NurbsCurveUV(SplineCurveUV subject) : base(subject) { }

        SplineCurveUV RawSubject { get { return (SplineCurveUV)base.RawSubject; } }

        SplineCurveUV Subject { get { return Unwrap("this", this); } }

        internal static NurbsCurveUV Wrap(SplineCurveUV subject)
        {
            return (NurbsCurveUV)CreateWrapper(subject);
        }
        internal static ICollection<NurbsCurveUV> Wrap(ICollection<SplineCurveUV> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static IList<NurbsCurveUV> Wrap(IList<SplineCurveUV> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static SplineCurveUV Unwrap(string argName, NurbsCurveUV wrapper)
        {
            if (wrapper == null)
                return null;
            return wrapper.RawSubject;
        }
        internal static ICollection<SplineCurveUV> Unwrap(string argName, ICollection<NurbsCurveUV> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }
        internal static IList<SplineCurveUV> Unwrap(string argName, IList<NurbsCurveUV> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }

        public bool IsRational
        {
            get
            {
                EnsureData();
                return isRational;
            }
        }

        public NurbsData Data
        {
            get
            {
                EnsureData();
                return nurbsData;
            }
        }

        public ControlPointUV[] ControlPoints
        {
            get
            {
                EnsureData();
                return controlPoints;
            }
        }

        /// <summary>
        /// Evaluates the spline afresh at parameter t, independent of the cached NURBS data; the
        /// spline is cast to IHasCurve to reach its Evaluate.
        /// </summary>
        public CurveEvaluationUV Evaluate(double t)
        {
            return new CurveEvaluationUV(((OblaLio.Geometry.IHasCurve)Subject.SplineCurve).Evaluate(t));
        }

        void EnsureData()
        {
            // Once control points exist the cached values are reused; until then each call tries
            // the load again.
            if (controlPoints != null)
                return;
            var data = Subject.GetBSplineData();
            // With no B-spline data the fields keep their defaults (false, null, null), so the
            // properties return those and the next access retries the load.
            if (data == null)
                return;
            double[] weightsArray = data.WeightsArray;
            // A curve counts as rational only if some weight differs from exactly 1.0: weights 1,
            // 1, 1 give false and 1, 0.5, 1 give true. A missing weights array also gives false.
            isRational = false;
            if (weightsArray != null)
            {
                foreach (double w in weightsArray)
                {
                    if (w != 1.0)
                    {
                        isRational = true;
                        break;
                    }
                }
            }
            var vertices = data.VertexArray;
            // Number of control points from the flat vertex array, e.g. 12 values with vertex
            // dimension 3 give 4 points.
            int n = vertices.Length / (int)data.VertexDimension;
            controlPoints = GetControlPoints(n,vertices, weightsArray);
            // Order is degree plus one, so a cubic spline (degree 3) gives order 4.
            var order = data.Degree + 1;
            nurbsData = new NurbsData(order, data.IsClosed, data.IsPeriodic, GetKnots(data.KnotsArray, data.KnotMultiplicityArray));
        }

        /// <summary>
        /// Builds one ControlPointUV per vertex, pairing the i-th vertex with the i-th weight, or
        /// with 1.0 when there are no weights. With 12 values and 4 points the stride is 3, so the
        /// points start at indices 0, 3, 6 and 9.
        /// </summary>
        static ControlPointUV[] GetControlPoints(int nControlPoints, double[] vertexArray, double[] weightsArray)
        {
            var result = new ControlPointUV[nControlPoints];
            for (int i = 0; i < nControlPoints; ++i)
            {
                // Vertices are read with a stride equal to the vertex dimension, taking only the
                // first two values as U and V.
                int index = (vertexArray.Length / nControlPoints) * i;
                double x = vertexArray[index];
                double y = vertexArray[index + 1];
                double weight;
                var i1 = i;
                if (weightsArray != null)
                {
                    weight = weightsArray[i1];
                }
                else { weight = 1.0; }
                result[i] = new ControlPointUV(PointUV.Create(x, y), weight);
            }
            return result;
        }

        /// <summary>
        /// Pairs each knot value with the multiplicity at the same index; the multiplicity array
        /// needs at least as many entries as the knot array, or indexing throws.
        /// </summary>
        static Knot[] GetKnots(double[] knotsArray, int[] multiplicityArray)
        {
            var result = new Knot[knotsArray.Length];
            for (int i = 0; i < knotsArray.Length; ++i)
            {
                result[i] = new Knot(knotsArray[i], multiplicityArray[i]);
            }
            return result;
        }
        /// <summary>
        /// Registered for SplineCurveUV subjects; Wrap casts the result of CreateWrapper to
        /// NurbsCurveUV and so expects it to come from here.
        /// </summary>
        [Extension(typeof(SplineCurveUV))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new NurbsCurveUV((SplineCurveUV)subject);
            }
        }
    }
}
