/*
 * Assigns integer codes to a virtual hard vertex's members in three bands, 11, 20 to 23 and 30 to
 * 37, leaving 0 and the gaps between the bands unnamed.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_VirtualHardVertex

    public enum kDispId_VirtualHardVertex
    {
        DISPID_VHardVertexRefresh = 11,
        /// <summary>
        /// Only slot 20 differs from the split edge and split face enums, which use the same number
        /// and slot name for every other member.
        /// </summary>
        DISPID_VHardVertexXYZLocation = 20,
        DISPID_VHardVertexSuppressed = 21,
        DISPID_VHardVertexGeometryNum = 22,
        DISPID_VHardVertexGeometrySelection = 23,
        DISPID_VHardVertexAddComment = 30,
        DISPID_VHardVertexComment = 31,
        DISPID_VHardVertexAddFigure = 32,
        DISPID_VHardVertexFigures = 33,
        DISPID_VHardVertexDisabled = 34,
        DISPID_VHardVertexHasDependents = 35,
        DISPID_VHardVertexImages = 36,
        DISPID_VHardVertexAddImage = 37
    }

    #endregion Enumeration kDispId_VirtualHardVertex
}
