namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A trimmed curve of the program wrapped for V17 (as V16's is written); two wrappers of the
    /// same curve are equal.
    /// </summary>
    public class CurveSegment : Base, ITrimmedCurve
    {
        internal CurveSegment(OblaLio.Geometry.ITrimmedCurve subject)
            : base(subject)
        {
        }

        private OblaLio.Geometry.ITrimmedCurve Subject
        {
            get { return (OblaLio.Geometry.ITrimmedCurve)RawSubject; }
        }

        public Interval Bounds
        {
            get { return Interval.Wrap(Subject.Interval); }
        }

        public Point StartPoint
        {
            get { return Point.Wrap(Subject.StartPoint); }
        }

        public Point EndPoint
        {
            get { return Point.Wrap(Subject.EndPoint); }
        }

        public CurveEvaluation ProjectPoint(Point point)
        {
            return CurveEvaluation.Wrap(Subject.ProjectPointToCurve(Point.Unwrap("point", point)));
        }

        public Curve Geometry
        {
            get { return Curve.Wrap(Subject.Curve); }
        }

        public Box GetBoundingBox(Matrix trans)
        {
            return Box.Wrap(Subject.GetBoundingBox(Matrix.Unwrap("trans", trans)));
        }

        public System.Collections.Generic.IList<Point> GetPolyline(PolylineOptions options)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(Subject.GetPolyline(options.ToInternal()), point => Point.Wrap(point)));
        }

        public bool ContainsPoint(Point point)
        {
            return Subject.ContainsPoint(Point.Unwrap("point", point));
        }

        /// <summary>
        /// A segment over the curve's whole parameter range; a curve whose range is unbounded
        /// cannot bound a segment.
        /// </summary>
        public static CurveSegment Create(Curve curve)
        {
            Argument.ObjectIsNotNull("curve", curve);
            return RemoteObject.Result<CurveSegment>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Geometry.ICurve subject = Curve.Unwrap("curve", curve);
                if (subject.Parameterization.IsInfinite)
                    throw new System.ArgumentException("The curve has infinite parameterization.", "curve");
                return new CurveSegment(OblaLio.Geometry.TrimmedCurve.Create(subject));
            });
        }
    }
}
