/*
 * Gives a virtual split face's members integer codes at 11, 20 to 23 and 30 to 37, matching the
 * hard vertex and split edge layout in every slot except 20.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_VirtualSplitFace

    public enum kDispId_VirtualSplitFace
    {
        DISPID_VSplitFaceRefresh = 11,
        /// <summary>
        /// Vertices holds 20, where the split edge enum has Ratio, so the same int refers to
        /// different members depending on which enum it is cast to.
        /// </summary>
        DISPID_VSplitFaceVertices = 20,
        DISPID_VSplitFaceSuppressed = 21,
        DISPID_VSplitFaceGeometryNum = 22,
        DISPID_VSplitFaceGeometrySelection = 23,
        DISPID_VSplitFaceAddComment = 30,
        DISPID_VSplitFaceComment = 31,
        DISPID_VSplitFaceAddFigure = 32,
        DISPID_VSplitFaceFigures = 33,
        DISPID_VSplitFaceDisabled = 34,
        DISPID_VSplitFaceHasDependents = 35,
        DISPID_VSplitFaceImages = 36,
        DISPID_VSplitFaceAddImage = 37
    }

    #endregion Enumeration kDispId_VirtualSplitFace
}
