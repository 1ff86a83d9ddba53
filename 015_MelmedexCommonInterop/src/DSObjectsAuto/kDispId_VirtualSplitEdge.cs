/*
 * Gives a virtual split edge's members integer codes at 11, 20 to 23 and 30 to 37, and apart from
 * 20 each number has the same slot name in the hard vertex and split face enums.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_VirtualSplitEdge

    public enum kDispId_VirtualSplitEdge
    {
        DISPID_VSplitEdgeRefresh = 11,
        /// <summary>
        /// Ratio holds 20, the slot that the hard vertex enum gives to XYZLocation and the split
        /// face enum gives to Vertices.
        /// </summary>
        DISPID_VSplitEdgeRatio = 20,
        DISPID_VSplitEdgeSuppressed = 21,
        DISPID_VSplitEdgeGeometryNum = 22,
        DISPID_VSplitEdgeGeometrySelection = 23,
        DISPID_VSplitEdgeAddComment = 30,
        DISPID_VSplitEdgeComment = 31,
        DISPID_VSplitEdgeAddFigure = 32,
        DISPID_VSplitEdgeFigures = 33,
        DISPID_VSplitEdgeDisabled = 34,
        DISPID_VSplitEdgeHasDependents = 35,
        DISPID_VSplitEdgeImages = 36,
        DISPID_VSplitEdgeAddImage = 37
    }

    #endregion Enumeration kDispId_VirtualSplitEdge
}
