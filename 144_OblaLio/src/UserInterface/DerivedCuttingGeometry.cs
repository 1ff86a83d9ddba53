/*
 * Value pair naming a derived planar geometry and an optional derived point geometry for a cutting
 * operation; both are fixed at construction and exposed read-only.
 */
namespace OblaLio.UserInterface
{
    public struct DerivedCuttingGeometry
    {
        private IDerivedPlanarGeometry planarGeom;
        private IDerivedGeometry pointGeom;

        /// <summary>
        /// The point is optional; this overload leaves it null.
        /// </summary>
        public DerivedCuttingGeometry(IDerivedPlanarGeometry planarGeom)
            : this(planarGeom, null)
        {
        }

        public DerivedCuttingGeometry(IDerivedPlanarGeometry planarGeom, IDerivedGeometry pointGeom)

        {
            this.planarGeom = planarGeom;
            this.pointGeom = pointGeom;
        }

        public IDerivedPlanarGeometry Plane
        {
            get
            {
                return this.planarGeom;
            }
        }

        public IDerivedGeometry Point
        {
            get
            {
                return this.pointGeom;
            }
        }

        /// <summary>
        /// Both parts are null, so callers can compare against this to detect "no cutting
        /// geometry".
        /// </summary>
        public static readonly DerivedCuttingGeometry Empty = new DerivedCuttingGeometry(null, null);
    }
}
