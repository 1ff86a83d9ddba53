using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// Closest separation needs both geometries to carry transformed separation data; anything else
    /// is rejected as unsupported.
    /// </summary>
    internal static class TrimmedGeometryHelper
    {
        public static Separation GetClosestSeparation(ITrimmedGeometry geomA, ITrimmedGeometry geomB)
        {
            IHasSeparationData hasDataA = geomA as IHasSeparationData;
            IHasSeparationData hasDataB = geomB as IHasSeparationData;
            if (hasDataA == null || hasDataB == null)
                throw ClosestSeparationNotSupported;

            return GetClosestSeparation(hasDataA.TransformedData, hasDataB.TransformedData);
        }

        private static Exception ClosestSeparationNotSupported
        {
            get
            {
                return new NotSupportedException("GetClosestSeparation is not supported for this combination of objects.");
            }
        }

        /// <summary>
        /// The same data object on both sides means zero distance. The witness point is the
        /// projection of the origin onto that geometry, used for both A and B.
        /// </summary>
        private static Separation GetClosestSeparation(TransformedData<IBoundedSpatialWithExtremePointsAndSpan> geomA, TransformedData<IBoundedSpatialWithExtremePointsAndSpan> geomB)
        {
            // TransformedData is a struct here: the same data object under the same transform.
            if (ReferenceEquals(geomA.Data, geomB.Data) && geomA.Transform.Equals(geomB.Transform))
            {
                Point origin = Point.Wrap(geomA.Data.ProjectPoint(OblaLio.Geometry.Point3D.Origin));
                return new Separation(origin, origin, 0.0);
            }
            else
            {
                double distance;
                OblaLio.Geometry.Point3D pointA;
                OblaLio.Geometry.Point3D pointB;
                // The modeler may fail for unsupported pairs, and that failure surfaces as the
                // same NotSupportedException.
                if (!OblaLio.Modeler.DefaultModeler.Modeler.TryGetClosestSpan(geomA.Data, geomA.Transform, geomB.Data, geomB.Transform, out pointA, out pointB, out distance))
                    throw ClosestSeparationNotSupported;
                else
                    return new Separation(Point.Wrap(pointA), Point.Wrap(pointB), distance);
            }
        }
    }
}
