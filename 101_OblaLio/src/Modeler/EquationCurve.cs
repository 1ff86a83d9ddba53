/*
 * Represents a curve defined by an expression bundle, evaluated over a parameter interval with
 * named parameter values and placed by a transform. It answers geometric queries through a
 * B-spline approximation built by the modeler and held in _splineApproxCurve. The constructors
 * either build that approximation from the bundle (BuildInternals, then MakeApproximation) or take
 * it from another EquationCurve by reversing or transforming that curve's approximation. Copies
 * keep a reference to the same bundle object. When no spline is produced, the curve may hold only
 * an alternate trimmed curve, and several queries then return empty or default results.
 * Serialization writes the fields plus the approximation's B-spline data, and reading goes through
 * EquationCurve_v1, whose data SetObjectData turns back into a modeler curve.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using OblaLio.Geometry;





using OblaLio.Serialization;


namespace OblaLio.Modeler
{
    [Serializable]
    public sealed partial class EquationCurve : ISerializable, IEquationCurve
    {
        /// <summary>
        /// Not serialized; GetObjectData saves its B-spline data instead, and SetObjectData
        /// rebuilds it. It is null when BuildInternals rejected the endpoints, when the modeler
        /// returned a non-spline, or after a standalone load.
        /// </summary>
        [NonSerialized] private IModelerCurve _splineApproxCurve;
        /// <summary>
        /// Set only by MakeApproximation when the modeler returns a non-spline curve; it is not
        /// serialized, so it is null after a load.
        /// </summary>
        [NonSerialized] private ITrimmedCurve _alternateCurveForm;
        /// <summary>
        /// Parameter range of the curve; ProjectPoint and the fallback path of Evaluate clamp to
        /// it, and reversal negates and swaps its ends.
        /// </summary>
        private Interval interval;
        private bool isReversed;
        /// <summary>
        /// Copies made by the constructors hold this same reference, so SetParam in BuildInternals
        /// changes the bundle for all of them.
        /// </summary>
        private IExpressionBundle equationCache;
        /// <summary>
        /// Name/value pairs that BuildInternals pushes into the bundle before the approximation is
        /// built.
        /// </summary>
        private IList<ParameterItem> parameters;
        /// <summary>
        /// Applied to the approximation in MakeApproximation; the Matrix-taking copy constructor
        /// composes a further transform in front of it.
        /// </summary>
        private Matrix transform;

        /// <summary>
        /// Used by EquationCurve_v1.GetRealObject; every field stays unset until
        /// EquationCurve_v1.SetObjectData hands the read data to SetObjectData.
        /// </summary>
        internal EquationCurve(IDeserializationProxy proxy)
        {
        }

        //not valid to serialize NURBSCurve or SplineMath or EquationMath
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the ones EquationCurve_v1.Deserialize reads.
            info.AddValue("interval", this.interval);
            info.AddValue("isReversed", this.isReversed);
            info.AddValue("equationCache", this.equationCache);
            info.AddValue("parameters", this.parameters);
            info.AddValue("transform", this.transform);

            // The saved stream holds the spline approximation's B-spline data, not the equation's
            // evaluators.
            BSplineData splineAppDef = this._splineApproxCurve != null ? this._splineApproxCurve.GetBSplineData() : null;
            // Without an approximation, a default-constructed BSplineData is written so every key
            // is still present.
            if (splineAppDef == null)
                splineAppDef = new BSplineData();

            info.AddValue("degree", splineAppDef.Degree);
            info.AddValue("isPeriodic", splineAppDef.IsPeriodic);
            info.AddValue("knotsArray", splineAppDef.KnotsArray);
            info.AddValue("knotMultiplicityArray", splineAppDef.KnotMultiplicityArray);
            info.AddValue("vertexDimension", splineAppDef.VertexDimension);
            info.AddValue("vertexArray", splineAppDef.VertexArray);
            info.AddValue("weightsArray", splineAppDef.WeightsArray);

            // Names EquationCurve_v1 as the type that reads this data back; its GetRealObject and
            // SetObjectData then rebuild the curve.
            DeserializationProxy.SetType(info, typeof(EquationCurve_v1));
        }

        /// <summary>
        /// Called through EquationCurve_v1.SetObjectData after Deserialize. It restores the fields
        /// and rebuilds the approximation from the saved B-spline arrays through the default
        /// modeler. Any exception inside the try is swallowed, and if no curve results, a two-point
        /// spline at the origin takes its place, so outside standalone mode SplineApproxCurve ends
        /// up non-null.
        /// </summary>
        internal void SetObjectData(EquationCurve_v1 data)
        {
            try
            {
                this.equationCache = data.equationCache;
                this.interval = data.interval;
                this.isReversed = data.isReversed;
                this.parameters = data.parameters;
                this.transform = data.transform;
                BSplineData bspline = new BSplineData();
                bspline.Degree = data.degree;
                bspline.IsPeriodic = data.isPeriodic;
                bspline.KnotsArray = data.knotsArray;
                bspline.KnotMultiplicityArray = data.knotMultiplicityArray;
                bspline.VertexDimension = data.vertexDimension;
                bspline.VertexArray = data.vertexArray;
                // An empty weights array leaves WeightsArray as BSplineData constructs it; a null
                // array throws here and ends in the replacement spline below.
                if (data.weightsArray.Length > 0)
                    bspline.WeightsArray = data.weightsArray;
                bspline.SetClosed();

                // This return leaves the whole method, so in standalone mode the replacement below
                // is skipped as well and _splineApproxCurve stays null.
                if (RuntimeHelper.IsStandalone)
                    return;

                this._splineApproxCurve = ((ISketchModeler)DefaultModeler.Modeler).CreateModelerCurve(bspline);  // ok to cast here, both use modeler
            }
            catch
            {
                //If we don't have a modeler, it would be better to properly load the data,
                //but this is not possible anyway.  Might as well hope and pray and limp along
            }

            //hope
            if (this._splineApproxCurve == null)
            {
                //pray
                //The simplest thing we can do to not limp is to make a fake SplineApprox curve
                //Because every place expects it to not throw exceptions

                BSplineData dummyBSpline = new BSplineData(new NurbsData (2, false, false, new Knot[] {new Knot(0,1), new Knot(1,1)}), new ControlPoint[] {new ControlPoint(Point3D.Origin,1), new ControlPoint(Point3D.Origin,1)});
                this._splineApproxCurve = ((ISketchModeler)DefaultModeler.Modeler).CreateModelerCurve(dummyBSpline); // ok to cast here, both use modeler
            }
        }

        /// <summary>
        /// Members below that read this without a null test require an approximation.
        /// </summary>
        public IModelerCurve SplineApproxCurve { get { return _splineApproxCurve; } }

       public EquationCurve()
        {
            //Default constructor only to make serialization happy.
        }

        /// <summary>
        /// Copies other, optionally reversed. Null keeps other's direction, and false copies the
        /// same way. True flips isReversed, negates the interval and takes the reversed
        /// approximation. other must be an EquationCurve, because its approximation is read through
        /// a cast, and it must implement IHasCurve.
        /// </summary>
        public EquationCurve(IEquationCurve other, bool? reversed = null)
        {
            this.equationCache = other.GetEquationCache();
            // When reversing, the new interval is the negated, swapped range of the source; for a
            // source range of [0, 2] it becomes [-2, 0]. Otherwise the source range is kept.
            if (reversed == true)
                this.interval = new Interval((other as IHasCurve).Parameterization.Range.End * -1, (other as IHasCurve).Parameterization.Range.Start * -1);
            else
                this.interval = (other as IHasCurve).Parameterization.Range;

            this.transform = other.GetTransform();
            if (!reversed.HasValue) this.isReversed = other.IsReversed(); else if (reversed.Value == true) this.isReversed = !other.IsReversed(); else this.isReversed = other.IsReversed();

            // Parameters are copied into new ParameterItem objects, so later changes to this list
            // do not touch other's.
            this.parameters = new List<ParameterItem>();
            foreach(Tuple<string ,double> paramValue in other.GetParameters())
            {
                this.parameters.Add(new ParameterItem(paramValue.Item1, paramValue.Item2));
            }

            //EquationCurves can have their directions reversed from the approximation directions
            //New curves are always created with identity transform and correct directions
            //Curve was not reversed or is being reversed by the surface
            if (reversed.HasValue && reversed == true)
                this._splineApproxCurve = (other as EquationCurve).SplineApproxCurve.Reverse as IModelerCurve;
            else //other curve is being reversed
                this._splineApproxCurve = (other as EquationCurve).SplineApproxCurve.Curve as IModelerCurve;

            //Sanity check: the approximation must evaluate and project at both ends
            var pointA = this._splineApproxCurve.Evaluate(this.interval.Start).Point;
            var pointB = this._splineApproxCurve.Evaluate(this.interval.End).Point;
            // The projection results are discarded; an exception from evaluating or projecting
            // propagates out of the constructor.
            this._splineApproxCurve.ProjectPoint(pointA);
            this._splineApproxCurve.ProjectPoint(pointB);
        }

        /// <summary>
        /// A copy of other moved by trans: the same equation, parameters, interval and direction,
        /// with trans applied after other's transform and to its approximation.
        /// </summary>
        public EquationCurve(IEquationCurve other, Matrix trans)
        {
            this.equationCache = other.GetEquationCache();
            // Reads the field directly, so other must be an EquationCurve.
            this.interval = ((EquationCurve)other).interval;
            this.isReversed = other.IsReversed();
            this.transform = trans * other.GetTransform();
            this.parameters = new List<ParameterItem>();
            foreach (Tuple<string, double> paramValue in other.GetParameters())
            {
                this.parameters.Add(new ParameterItem(paramValue.Item1, paramValue.Item2));
            }
            // Only trans is applied here, because other's approximation already carries other's
            // transform from MakeApproximation. With other's transform T, the new approximation is
            // T's result moved by trans, matching transform = trans * T.
            this._splineApproxCurve = ((EquationCurve)other).SplineApproxCurve.CreateTransformedCopy(trans) as IModelerCurve;
        }

        /// <summary>
        /// The curve of the bundle's equations over interval with the parameters set to the values
        /// given, placed by transform; its approximation is built here.
        /// </summary>
        public EquationCurve(IExpressionBundle bundle, Interval interval, IList<Tuple<string, double>> parameters, Matrix transform)
        {
            // The bundle is stored as given, and BuildInternals writes the parameter values onto
            // it.
            this.equationCache = bundle;
            this.interval = interval;
            // A null transform falls back to identity and null parameters to an empty list.
            this.transform = transform ?? Matrix.Identity;
            this.parameters = new List<ParameterItem>();
            foreach (Tuple<string, double> paramValue in parameters ?? new List<Tuple<string, double>>())
                this.parameters.Add(new ParameterItem(paramValue.Item1, paramValue.Item2));
            // May leave both curve forms null; ValidState reports this.
            BuildInternals();
        }

        /// <summary>
        /// False when neither form exists, for example after BuildInternals found an endpoint
        /// outside its box or the modeler call failed.
        /// </summary>
        public bool ValidState()
        {
            if (_alternateCurveForm != null || _splineApproxCurve != null)
                return true;
            return false;
        }

        /// <summary>
        /// LimitT is read as a two-element array [start, end]; without one, Interval.Empty is
        /// returned.
        /// </summary>
        public Interval LimitT()
        {
            if (this.equationCache.LimitT != null)
                return new Interval(this.equationCache.LimitT[0], this.equationCache.LimitT[1]);

            return Interval.Empty;
        }

        /// <summary>
        /// Returns the alternate form only when there is no spline approximation.
        /// </summary>
        public ITrimmedCurve GetAlternateForm()
        {
            if (this._splineApproxCurve == null)
            {
                if (this._alternateCurveForm != null)
                    return this._alternateCurveForm;
            }
            return null;
        }


        /// <summary>
        /// Writes each parameter into the bundle, then builds the approximation over interval only
        /// when both endpoints evaluate inside the ±10000 box. An endpoint at (20000, 0, 0) skips
        /// MakeApproximation, so neither curve form is made.
        /// </summary>
        private void BuildInternals()
        {
            Parameterization parameterization = new Parameterization(ParamForm.Unknown, ParamType.Unknown, new Bounds<double?>(this.interval.Start, this.interval.End));

            // Must precede the Evaluate calls so the endpoints use these parameter values.
            foreach (ParameterItem param in this.parameters)
                this.equationCache.SetParam(param.Name, param.Value);

            Box box = new Box (new Point3D[]{new Point3D(-10000,-10000,-10000), new Point3D(10000,10000,10000)});
            // The bundle's Evaluate result must be a three-double tuple, or this cast throws.
            Tuple<double, double, double> lowPoint = (Tuple<double, double, double>)this.equationCache.Evaluate(this.interval.Low);
            Tuple<double, double, double> highPoint = (Tuple<double, double, double>)this.equationCache.Evaluate(this.interval.High);
            if (box.Contains(new Point3D(lowPoint.Item1, lowPoint.Item2, lowPoint.Item3)) &&
                box.Contains(new Point3D(highPoint.Item1, highPoint.Item2, highPoint.Item3)))
            {
                this._splineApproxCurve = MakeApproximation(parameterization.Range);
            }
        }

        public IExpressionBundle GetEquationCache()
        {
            return this.equationCache;
        }

        /// <summary>
        /// Returns a fresh list of tuples, so callers cannot alter the stored items.
        /// </summary>
        public IList<Tuple<string, double>> GetParameters()
        {
            List<Tuple<string, double>> parameters = new List<Tuple<string, double>>();
            foreach (ParameterItem param in this.parameters)
            {
                parameters.Add(new Tuple<string, double>(param.Name, param.Value));
            }

            return parameters;
        }

        public Matrix GetTransform()
        {
            return this.transform;
        }

        public IModelerCurve GetModelerCurve()
        {
            return this.SplineApproxCurve;
        }
        public bool IsReversed()
        {
            return this.isReversed;
        }
       

        [Serializable]
        internal class ParameterItem
        {
            private string _name;
            private double _value;

            public ParameterItem()
            { }

            public ParameterItem(string name, double value)
            {
                this._name = name;
                this._value = value;
            }

            public string Name { get { return this._name; } }
            public double Value { get { return this._value; } }
        }

        #region IEquationCurve

        #region ICurve
        ICurve ICurve.Clone()
        {
            return this.MakeCopy();
        }

        /// <summary>
        /// Scales a SplineCurve that wraps the approximation, so the result is a spline, not an
        /// EquationCurve.
        /// </summary>
        public ICurve CreateScaledCopy(NonUniformScale scale)
        {
            SplineCurve revertedCurve = new SplineCurve(this._splineApproxCurve);
            return revertedCurve.CreateScaledCopy(scale);
        }

        public ICurve CreateTransformedCopy(Matrix trans)
        {
            return this.MakeTransformedCopy(trans);
        }

        public ICurve Mirror(IPlane plane)
        {
            return this.MirrorSpline(plane);
        }

        /// <summary>
        /// For the curve's own interval, the approximation's box is used directly; any other
        /// interval is first trimmed on the approximation's underlying curve.
        /// </summary>
        public Box GetBoundingBox(Interval _interval)
        {
            if (this.interval == _interval)
                return SplineApproxCurve.GetBoundingBox(this.interval);

            TrimmedCurve _curve = new TrimmedCurve(this.SplineApproxCurve.Curve, _interval);
            return _curve.GetBoundingBox(Matrix.Identity);
        }
        /// <summary>
        /// Same split as above; for the full interval, the untransformed box is multiplied by
        /// transform.
        /// </summary>
        public Box GetBoundingBox(Interval _interval, Matrix transform)
        {
            if (this.interval == _interval)
            {
                Box interalBox = SplineApproxCurve.GetBoundingBox(this.interval);
                return transform * interalBox;
            }

            TrimmedCurve _curve = new TrimmedCurve(this.SplineApproxCurve.Curve, _interval);
            return _curve.GetBoundingBox(transform);
        }

        /// <summary>
        /// A result of 0 can also mean there is no approximation.
        /// </summary>
        public double GetLength(Interval _interval)
        {
            if (this.SplineApproxCurve != null)
                return this.SplineApproxCurve.Curve.GetLength(_interval);

            return 0;
        }

        public Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy)
        {
            if (this.SplineApproxCurve != null)
                return this.SplineApproxCurve.Curve.GetPolyline(interval, accuracy);

            return new Point3D[0];
        }

        public bool TryFindMaximumCurvature(out double param)
        {
            if (this.SplineApproxCurve != null)
                return this.SplineApproxCurve.TryFindMaximumCurvature(out param);
            param = 0;
            return false;
        }

        public bool TryGetLengthParam(double startParam, double length, out double endParam)
        {
            if (this.SplineApproxCurve != null)
                return this.SplineApproxCurve.Curve.TryGetLengthParam(startParam, length, out endParam);

            endParam = 0;
            return false;
        }

        /// <summary>
        /// Clamps to the interval: a projection whose parameter falls outside is replaced by the
        /// projection of the nearer endpoint's point. For interval [0, 2] and a projection at 2.5,
        /// the result is ProjectPoint(Evaluate(2).Point). Returns null without an approximation.
        /// </summary>
        public ICurveEvaluation ProjectPoint(Point3D point)
        {
            if (this.SplineApproxCurve != null)
            {
                ICurveEvaluation projectResult = this.SplineApproxCurve.ProjectPoint(point);
                if (projectResult.Param < this.interval.Start)
                    return this.SplineApproxCurve.ProjectPoint(this.Evaluate(this.interval.Start).Point);

                if (projectResult.Param > this.interval.End)
                    return this.SplineApproxCurve.ProjectPoint(this.Evaluate(this.interval.End).Point);
                return projectResult;
            }

            return null;
        }

        /// <summary>
        /// With an approximation, t is passed through unclamped. Without one, t is clamped to the
        /// interval and the bundle is evaluated directly, giving a point with z set to 0 and zero
        /// derivative vectors; for [0, 2] and t = -1, it evaluates at 0.
        /// </summary>
        public ICurveEvaluation Evaluate(double t)
        {
            if (this.SplineApproxCurve != null)
                return this.SplineApproxCurve.Evaluate(t);
            else
            {
                if (t < this.interval.Start)
                    return this.Evaluate(this.interval.Start);

                if (t > this.interval.End)
                    return this.Evaluate(this.interval.End);

                Tuple<double, double, double> eval = (Tuple<double, double, double>)this.equationCache.Evaluate(t);
                return new CurveEvaluation(t, new Point3D(eval.Item1, eval.Item2, 0), Vector.Zero, Vector.Zero);
            }
        }

        /// <summary>
        /// Unlike GetPolyline, this has no fallback and requires an approximation.
        /// </summary>
        public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy)
        {
            return Array.AsReadOnly<Point3D>(this.SplineApproxCurve.Curve.GetPolyline(interval, accuracy));
        }

        /// <summary>
        /// Tests the line against a coarse polyline of the approximation.
        /// </summary>
        public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
        {
            return CurveHelper.SelectPolyline(this.WalkPolyline(interval, new PolylineAccuracy(PolylineAccuracy.Level.Coarse)), line, hitDistance, out hitPoint);
        }

        public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
        {
            curve = null;
            return false;
        }

        public bool TryFindMaximumCurvature(Interval interval, out double param)
        {
            return this.SplineApproxCurve.Curve.TryFindMaximumCurvature(interval, out param);
        }

        /// <summary>
        /// Builds a reversed copy through the bool? constructor: interval negated and swapped,
        /// direction flag flipped, approximation reversed.
        /// </summary>
        ICurve ICurve.Reverse
        {
            get { return new EquationCurve(this, true); }
        }
        #endregion
        #region IGeometry
        IGeometry IGeometry.Clone()
        {
            return this.MakeCopy();
        }

        IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
        {
            return this.MakeTransformedCopy(trans);
        }

        IGeometry IGeometry.Mirror(IPlane plane)
        {
            return this.MirrorSpline(plane);
        }

        /// <summary>
        /// Anything that is not an EquationCurve becomes null through the cast and compares as
        /// Different.
        /// </summary>
        public GeometryComparison CompareTo(IGeometry otherGeom)
        {
            if (otherGeom == this)
                return GeometryComparison.Same;
            return this.CompareTo(otherGeom as EquationCurve);
        }

        /// <summary>
        /// Two distinct EquationCurves are compared by their approximations' underlying curves, not
        /// by their equations.
        /// </summary>
        private GeometryComparison CompareTo(EquationCurve other)
        {
            if (this == other) return GeometryComparison.Same;
            if (other == null) return GeometryComparison.Different;
            return this.SplineApproxCurve.Curve.CompareTo(other.SplineApproxCurve.Curve);
        }

        /// <summary>
        /// A holder that is not itself a geometry is asked to compare itself with this curve
        /// instead.
        /// </summary>
        public GeometryComparison CompareGeometry(IHasGeometry otherHasGeom)
        {
            if (otherHasGeom == this) return GeometryComparison.Same;
            if (otherHasGeom == null) return GeometryComparison.Different;
            IGeometry otherG = otherHasGeom as IGeometry;
            return otherG != null ? this.CompareTo(otherG) : otherHasGeom.CompareGeometry(this);
        }
        #endregion

        /// <summary>
        /// The form follows the approximation (periodic gives Circular, infinite gives Geometrical,
        /// otherwise Unknown), while the bounds always come from interval.
        /// </summary>
        public IParameterization Parameterization
        {
            get 
            {
                if (this.SplineApproxCurve.Parameterization.IsPeriodic)
                    return new Parameterization(ParamForm.Circular, ParamType.Spatial, new Bounds<double?>(interval.Start, interval.End));

                if (this.SplineApproxCurve.Parameterization.IsInfinite)
                    return new Parameterization(ParamForm.Geometrical, ParamType.Spatial, new Bounds<double?>(interval.Start, interval.End));

                return new Parameterization(ParamForm.Unknown, ParamType.Spatial, new Bounds<double?>(interval.Start, interval.End));
            }
        }

        #region ICloneable
        object ICloneable.Clone()
        {
            return this.MakeCopy();
        }
        #endregion

        #region ISpatial

        /// <summary>
        /// Tested on the approximation, not on the equation.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            return this.SplineApproxCurve.ContainsPoint(point);
        }

        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            return this.SplineApproxCurve.ProjectPoint(point).Point;
        }

        IGeometry IHasGeometry.Geometry
        {
            get { return this; }
        }

        TGeometry IHasGeometry.GetGeometry<TGeometry>()
        {
            return this as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return (this is TGeometry);
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Curve, type = Equation");
        }

        ICurve IHasCurve.Curve
        {
            get { return this; }
        }

        TCurve IHasCurve.GetCurve<TCurve>()
        {
            return this as TCurve;
        }

        #endregion IEquationCurve

        private IEquationCurve MirrorSpline(IPlane plane)
        {
            return null;
        }

        /// <summary>
        /// Identity composed with this curve's transform leaves it unchanged, so the copy has the
        /// same placement.
        /// </summary>
        private IEquationCurve MakeCopy()
        {
            return new EquationCurve(this, Matrix.Identity);
        }

        /// <summary>
        /// Rejects a null matrix before the constructor would compose it.
        /// </summary>
        private ICurve MakeTransformedCopy(Matrix trans)
        {
            if (trans == null)
            {
                throw new ArgumentNullException("trans", "Matrix trans");
            }
            return new EquationCurve(this, trans);
        }

        /// <summary>
        /// Asks the default modeler to fit the bundle over _interval. A spline result yields its
        /// modeler curve, moved by transform. Any other result is stored as _alternateCurveForm,
        /// and null is returned. Any exception is caught and also yields null, keeping whatever
        /// alternate form was stored by then.
        /// </summary>
        private IModelerCurve MakeApproximation(Interval _interval)
        {
            IModelerCurve internalCurve = null;
            try
            {
                ITrimmedCurve Approx = DefaultModeler.Modeler.curveEvalfromEB_create(this.equationCache, _interval.Start, _interval.End)
                    as ITrimmedCurve;
                if (Approx == null)
                    throw new ArgumentNullException("Approx", "Approximation");

                if ((Approx as ITrimmedCurve).Curve is ISpline )
                    internalCurve = (((Approx as ITrimmedCurve).Curve) as ISpline).GetModelerCurve();
                else
                {
                    this._alternateCurveForm = Approx;
                    // Line and circle results are divided by the bundle's UnitScale. The line's
                    // origin is the bundle evaluated at 0, not at _interval.Start; with UnitScale
                    // 1000, a point (2000, 0, 0) becomes (2, 0, 0), and the direction is kept.
                    if ((this._alternateCurveForm as ITrimmedCurve).Curve is Line)
                    {
                        var startPoint = (Tuple<double, double, double>)this.equationCache.Evaluate(0);
                        var adjStartPoint = new Point3D(startPoint.Item1 / this.equationCache.UnitScale, startPoint.Item2 / this.equationCache.UnitScale, startPoint.Item3 / this.equationCache.UnitScale);
                        var adjustedLine = new Line(adjStartPoint, ((this._alternateCurveForm as ITrimmedCurve).Curve as Line).Direction);
                        
                        this._alternateCurveForm = new TrimmedCurve(adjustedLine, this._alternateCurveForm.Interval);
                    }
                    else if ((this._alternateCurveForm as ITrimmedCurve).Curve is Circle)
                    {
                        // Scales by 1/UnitScale; a UnitScale of 1000 gives a factor of 0.001.
                        var adjCurve = (this._alternateCurveForm as ITrimmedCurve).Curve.CreateTransformedCopy(Matrix.CreateScale(1/this.equationCache.UnitScale));
                        this._alternateCurveForm = new TrimmedCurve(adjCurve, this._alternateCurveForm.Interval);
                    }
                }                   
            }
            catch (Exception)
            {
            }

            if (internalCurve == null)
                return null;

            // Only the spline result receives transform here.
            return internalCurve.CreateTransformedCopy(this.transform) as IModelerCurve;
        }
    }
}
