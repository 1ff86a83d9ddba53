using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Makes the derived geometry of a model object for the measure and dimension tools.
    /// </summary>
    public static class DerivedGeometryFactory
    {
        /// <summary>
        /// The object's own geometry, followed through its moniker; null for no object or one without
        /// geometry.
        /// </summary>
        public static IDerivedGeometry GetNaturalGeometry(IGeometric geometric)
        {
            return GeometryOfGeometric<IGeometry>.Create(geometric);
        }

        /// <summary>
        /// Whether the target's geometry can be projected onto the plane (the annotation plane a
        /// dimension is made in): a point always can; an edge or a face when its projection
        /// (DerivedGeometryHelper.ProjectTrimmedCurve) gives a curve. No plane, or a target with no
        /// geometry: false.
        /// </summary>
        public static bool HasProjectibleGeometry(IEvaluation target, IPlane plane, bool implicitSplineProjections)
        {
            var geometric = target as IGeometric;
            if (geometric == null || plane == null)
                return false;

            if (geometric.GetHasGeometry<IPointCurve>() != null)
                return true;

            return DerivedGeometryHelper.ProjectTrimmedCurve(geometric, plane, implicitSplineProjections) != null;
        }
    }
}
