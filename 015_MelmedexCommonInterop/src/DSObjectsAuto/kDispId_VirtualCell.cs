/*
 * Assigns integer codes to a virtual cell's members in separate bands, 11, 20 to 23, 30 to 37 and
 * 100 to 108, and the numbers between the bands name nothing.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region Enumeration kDispId_VirtualCell

    public enum kDispId_VirtualCell
    {
        DISPID_VCellRefresh = 11,
        DISPID_VCellClass = 20,
        DISPID_VCellSuppressed = 21,
        DISPID_VCellGeometryNum = 22,
        DISPID_VCellGeometrySelection = 23,
        DISPID_VCellAddComment = 30,
        DISPID_VCellComment = 31,
        DISPID_VCellAddFigure = 32,
        DISPID_VCellFigures = 33,
        /// <summary>
        /// Codes 11 and 20 through 33 carry the same slot names as the hard vertex, split edge and
        /// split face enums, but from 34 this enum differs: here Prototypes takes 34, where those
        /// use Disabled.
        /// </summary>
        DISPID_VCellPrototypes = 34,
        DISPID_VCellImages = 35,
        DISPID_VCellAddImage = 36,
        DISPID_VCellProject = 37,
        DISPID_VCellIsAutomatic = 100,
        DISPID_VCellPartId = 101,
        DISPID_VCellRefId = 102,
        DISPID_VCellAutomatic = 103,
        DISPID_VCellDisabled = 104,
        DISPID_VCellCompound = 105,
        DISPID_VCellHasDependents = 106,
        DISPID_VCellDependents = 107,
        DISPID_VCellADependent = 108
    }

    #endregion Enumeration kDispId_VirtualCell
}
