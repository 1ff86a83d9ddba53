using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// Gives the V23 curve a V22 trimmed curve wraps (a curve segment or a modeler edge).
    /// </summary>
    internal static class TrimmedCurve
    {
        public static V23.Geometry.ITrimmedCurve Unwrap(string argName, ITrimmedCurve curve)
        {
            if (curve == null)
                throw new System.ArgumentNullException(argName);
            CurveSegment segment = curve as CurveSegment;
            if (segment != null)
                return segment.Inner;
            Modeler.Edge edge = curve as Modeler.Edge;
            if (edge != null)
                return edge.Inner;
            throw new System.ArgumentException("The curve is not a curve of this API version.", argName);
        }

        public static ICollection<V23.Geometry.ITrimmedCurve> Unwrap(string argName, IEnumerable<ITrimmedCurve> curves)
        {
            if (curves == null)
                throw new System.ArgumentNullException(argName);
            return curves.Select(curve => Unwrap(argName, curve)).ToList();
        }

        public static ITrimmedCurve Wrap(V23.Geometry.ITrimmedCurve inner)
        {
            if (inner == null)
                return null;
            V23.Modeler.Edge edge = inner as V23.Modeler.Edge;
            if (edge != null)
                return new Modeler.Edge(edge);
            return new CurveSegment(inner);
        }
    }
}
