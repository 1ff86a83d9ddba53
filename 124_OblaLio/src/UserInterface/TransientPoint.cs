/*
 * Represents a single point as transient geometry with a display box that encloses just that
 * point; each GetGeometry or IsGeometry call wraps the point in a new PointGeometryCurve and tests
 * that object against the requested type.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class TransientPoint : TransientGeometryBase, IGeometric
    {

        public TransientPoint(IEvaluation parent, Point3D point, ITransientGeometryManager manager, ICollection<IEvaluation> derivedFrom)
            : base(parent, new Box(point), manager, derivedFrom)
        {
            this.point = point;
        }

        public Point3D point;

        public Point3D Origin
        {
            get { return point; }
        }

        public override TGeometry GetGeometry<TGeometry>()
        {
            return new PointGeometryCurve(point) as TGeometry;
        }

        public override bool IsGeometry<TGeometry>()
        {
            return new PointGeometryCurve(point) is TGeometry;
        }
    }
}
