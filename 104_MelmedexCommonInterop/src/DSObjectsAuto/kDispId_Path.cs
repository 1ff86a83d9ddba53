/*
 * Gives the properties and actions of a path fixed integers in two runs, 11 to 30 and 60 to 72.
 * The numbers in between, 31 through 59, belong to no member. An int in that range cast to this
 * type has no name, and Enum.IsDefined returns false for it.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_Path
    {
        DISPID_PathSuppressed = 11,
        DISPID_PathStartLocationSelection = 12,
        DISPID_PathStartCoordinateSystemSelection = 13,
        DISPID_PathStartLocationX = 14,
        DISPID_PathStartLocationY = 15,
        DISPID_PathStartLocationZ = 16,
        DISPID_PathEndLocationSelection = 17,
        DISPID_PathEndCoordinateSystemSelection = 18,
        DISPID_PathEndLocationX = 19,
        DISPID_PathEndLocationY = 20,
        DISPID_PathEndLocationZ = 21,
        DISPID_PathComments = 22,
        DISPID_PathFigures = 23,
        DISPID_PathImages = 24,
        DISPID_PathNumberOfSamplingPoints = 25,
        DISPID_PathCoordinateSystemSelection = 26,
        DISPID_PathScopingType = 27,
        DISPID_PathEdgeSelection = 28,
        DISPID_PathSnapToMesh = 29,
        DISPID_PathShowMesh = 30,
        /// <summary>
        /// The second run restarts at 60, so a member added to the first run can take 31 without
        /// touching any value from here down.
        /// </summary>
        DISPID_PathAddComment = 60,
        DISPID_PathAddFigure = 61,
        DISPID_PathAddImage = 62,
        DISPID_PathCreateTabbedFile = 63,
        DISPID_PathUpdateEndPointsComputation = 64,
        DISPID_PathRayNeedUpdate = 65,
        DISPID_PathRayHitUseMesh = 66,
        DISPID_PathDoSnapToMesh = 67,
        DISPID_PathCanSnapToMesh = 68,
        DISPID_PathDoFlip = 69,
        DISPID_PathHasValidGeoSelection = 70,
        DISPID_PathEdgeGeometryDefineBy = 71,
        DISPID_PathEdgeComponentSelection = 72
    }
}
