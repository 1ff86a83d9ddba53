/*
 * Shape kinds numbered 0 to 17 without gaps, with 0 for an unknown geometry. Planar shapes, the
 * rectangles, circle and 2D polygon, take 1 to 4; solids and meshes follow from 5.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansIceGeometryType
    {
        ANS_ICE_UNKNOWNGEOMETRY = 0,
        ANS_ICE_AXISALIGNEDRECT = 1,
        ANS_ICE_CIRCLE = 2,
        ANS_ICE_INCLINEDRECT = 3,
        ANS_ICE_2DPOLYGON = 4,
        ANS_ICE_AXISALIGNEDBOX = 5,
        ANS_ICE_CYLINDER = 6,
        ANS_ICE_ELLIPSOID = 7,
        ANS_ICE_ELLIPTICALCYLINDER = 8,
        ANS_ICE_3DPOLYGON = 9,
        ANS_ICE_TETMESH = 10,
        /// <summary>
        /// The curved-edge polygons 11 to 13 differ only in their X, Y or Z suffix.
        /// </summary>
        ANS_ICE_3DPOLYGON_WITH_CURVED_EDGES_X = 11,
        ANS_ICE_3DPOLYGON_WITH_CURVED_EDGES_Y = 12,
        ANS_ICE_3DPOLYGON_WITH_CURVED_EDGES_Z = 13,
        ANS_ICE_ANNULARCYLINDER = 14,
        ANS_ICE_FRUSTUM = 15,
        ANS_ICE_ANNULARFRUSTUM = 16,
        ANS_ICE_SHELLEDBOX = 17,
    }
}
