using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A boundary curve of a cover, either with a tangency flag or with the gap tolerance the
    /// cover may close to meet it.
    /// </summary>
    public struct BoundaryConstraint
    {
        public ITrimmedCurve curve;
        public bool tangent;
        public double? tolerance;

        public BoundaryConstraint(ITrimmedCurve curve, bool tangent)
        {
            this.curve = curve;
            this.tangent = tangent;
            this.tolerance = null;
        }

        public BoundaryConstraint(ITrimmedCurve curve, double tolerance)
        {
            this.curve = curve;
            this.tangent = false;
            this.tolerance = tolerance;
        }
    }
}
