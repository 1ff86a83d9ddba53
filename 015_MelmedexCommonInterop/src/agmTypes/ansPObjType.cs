namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Plane object types
    /// </summary>
    public enum ansPObjType
    {
        /// <summary>
        /// Undefined is -1, so zero, the default, is a plane defined by a surface, not the no-value
        /// value.
        /// </summary>
        ON_PLANE_UNDEFINED = -1,      /* indefinite plane ("no value" value) */
        ON_PLANE_PLANE = 0,           /* plane, defined by an CATSurface */
        ON_FACE_BOUNDS_PLANE = 1,     /* plane, defined by a body object (topology level = face) */
        ON_POINT_3DEDGE_PLANE = 2,    /* plane, defined by one point and a direction */
        ON_POINT_NORMAL_PLANE = 3,    /* plane, by one point and a normal */
        ON_3POINT_PLANE = 4,          /* plane defined by three (3) points */
        ON_FIXED_PLANE = 5,           /* One of the three known planes XY, YZ or XZ */
        ON_EDGE_ANGLE_PLANE = 6,      /* plane, defined by an origin of UV coordinates, UV direction and angle. */
        ON_3DEDGE_ANGLE_PLANE = 7,    /* plane, defined by an origin of 3D coordinates, UV direction and angle. */
        ON_POINT_EDGE_PLANE = 8,      /* plane, defined by an origin of UV coordinates and UV direction. */
        ON_FACE_NOBOUNDS_PLANE = 9,   /* plane, defined by a body object (topology level = face) */
        ON_OFFSET_PLANE = 10,          /* plane, defined by an offset from another plane. */
        ON_ORIGIN_AXIS_PLANE = 11,     /* plane, defined by an origin and axis vectors. */
        ON_COORDINATES = 12,           /* plane, defined by a location and orientation of coordinate axes. */
        ON_XYPLANE_CROSS_SECTION = 13, /* plane, defined by an XY coordinate and a cross section axis */
        ON_ALIGNED_3POINT_PLANE = 14,/* plane, defined by three points, where each plane point can be converted to a coordinate system origin for coordinate alignment */
        ON_IMPORTED_PLANE = 15,        /* plane, defined by an imported plane (e.g. ICEM-CFD) */
        ON_CENTROID_PLANE = 16,        /* plane, defined by a body, face, edge or vertex having a "centroid" */
        ON_CIRCLE_ELLIPSE_PLANE = 17   /* plane, defined by a 2d circle, ellipse or arc, using the 2d circle as the SketchPlane */
    }
}
