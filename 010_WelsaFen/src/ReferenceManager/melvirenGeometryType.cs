namespace WelsaFen.ReferenceManager {
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this enum is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    public enum melvirenGeometryType {
        /// <summary>
        /// The low four bits group the kinds: 1 for the point, 2 for curves, 3 for surfaces and 4
        /// for solid, sheet and wire. A distinct power of two above them marks each shape, for
        /// example 34 = 32 + 2 for a circle.
        /// </summary>
        GEOM_TYPE_UNKNOWN = 0,
        GEOM_TYPE_POINT = 17,
        GEOM_TYPE_NOGEOMETRYCURVE = 2,
        GEOM_TYPE_LINE = 18,
        GEOM_TYPE_CIRCLE = 34,
        GEOM_TYPE_NURBSCURVE = 66,
        GEOM_TYPE_CALCULATEDCURVE = 130,
        GEOM_TYPE_ARC = 258,
        GEOM_TYPE_FACETEDCURVE = 514,
        GEOM_TYPE_EXTERNALCURVE = 1026,
        GEOM_TYPE_ELLIPSE = 2050,
        GEOM_TYPE_NOGEOMETRYSURFACE = 3,
        GEOM_TYPE_PLANE = 19,
        GEOM_TYPE_CYLINDER = 35,
        GEOM_TYPE_CONE = 67,
        GEOM_TYPE_SPHERE = 131,
        GEOM_TYPE_TORUS = 259,
        GEOM_TYPE_NURBSSURFACE = 515,
        GEOM_TYPE_CALCULATEDSURFACE = 1027,
        GEOM_TYPE_FACETEDSURFACE = 2051,
        GEOM_TYPE_EXTERNALSURFACE = 4099,
        GEOM_TYPE_SOLID = 20,
        GEOM_TYPE_SHEET = 36,
        GEOM_TYPE_WIRE = 68,
    }
}
