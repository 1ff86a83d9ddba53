/*
 * Assigns integer codes to a weld control group's members, running from 10 to 41 by one except
 * that 32 is missing, so IncludeDoubleEdges at 31 is followed directly by IncludeBeams at 33.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_WeldControlGroup

    public enum kDispId_WeldControlGroup
    {
        DISPID_WeldControlGroupSuppressed = 10,
        DISPID_WeldControlGroupConnectionType = 11,
        DISPID_WeldControlGroupGeometryDefineBy = 12,
        DISPID_WeldControlGroupGeometrySelection = 13,
        DISPID_WeldControlGroupComponentSelection = 14,
        DISPID_WeldControlGroupSourceAssemblySelection = 15,
        DISPID_WeldControlGroupToleranceType = 16,
        /// <summary>
        /// The tolerance type, slider and value form a run at 16 to 18, and the minimum distance
        /// slider and value follow at 20 and 21, after UseRange at 19.
        /// </summary>
        DISPID_WeldControlGroupToleranceSlider = 17,
        DISPID_WeldControlGroupToleranceValue = 18,
        DISPID_WeldControlGroupUseRange = 19,
        DISPID_WeldControlGroupMinDistanceSlider = 20,
        DISPID_WeldControlGroupMinDistanceValue = 21,
        DISPID_WeldControlGroupThicknessScaleFactor = 22,
        DISPID_WeldControlGroupFaceOverlapTolerance = 23,
        DISPID_WeldControlGroupDetectCylindricalFaces = 24,
        DISPID_WeldControlGroupUseFaceEdge = 25,
        DISPID_WeldControlGroupEdgeOverlapTolerance = 26,
        DISPID_WeldControlGroupDetectVertexFace = 27,
        DISPID_WeldControlGroupSearchingType = 28,
        DISPID_WeldControlGroupNumChildren = 29,
        DISPID_WeldControlGroupNumActiveChildren = 30,
        DISPID_WeldControlGroupIncludeDoubleEdges = 31,
        DISPID_WeldControlGroupIncludeBeams = 33,
        DISPID_WeldControlGroupAddGroup = 34,
        DISPID_WeldControlGroupAddComment = 35,
        DISPID_WeldControlGroupComments = 36,
        DISPID_WeldControlGroupUpdateInterval = 37,
        DISPID_WeldControlGroupImages = 38,
        DISPID_WeldControlGroupAddImage = 39,
        DISPID_WeldControlGroupType = 40,
        /// <summary>
        /// Code 41 is the highest, and the list ends without a trailing comma while 32 remains
        /// free.
        /// </summary>
        DISPID_WeldControlGroupAutoGenerateWelds = 41
    }

    #endregion Enumeration kDispId_WeldControlGroup
}
