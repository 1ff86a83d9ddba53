/*
 * Publishes beam-section enumerations to COM through a placeholder interface whose single method
 * takes one parameter of each of the five enum types. The enums number data categories, offset
 * options, reference-point sub-options, section shapes and individual section variables. Each enum
 * starts with an Undefined member at 0 and ends with an End member. eBeamVarType also splits its
 * values into separate numeric bands, each bracketed by its own Begin and End markers.
 */
namespace Melmedex.Common.Interop.BeamEnums
{
    /// <summary>
    /// InterfaceIsIUnknown makes this a vtable-only COM interface with no IDispatch support, so its
    /// method is bound by slot order, not by dispatch ID.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("46972990-7EBF-4841-B5A3-F697FA0692AF")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBEAMENUMS_DUMMY
    {

        // Dummy interface to export enums

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(eBeamDataType _BIDL_NAME_0000, eBeamOption _BIDL_NAME_0001, eBeamSubOption _BIDL_NAME_0002, eBeamType _BIDL_NAME_0003, eBeamVarType _BIDL_NAME_0004);
    }

    /// <summary>
    /// kBeamDataEnd is one past the last real category. The members from Undefined (0) to Controls
    /// (6) make seven values, so End is 7 and can serve as an exclusive loop bound or array size.
    /// </summary>
    public enum eBeamDataType
    {
        kBeamDataUndefined = 0,
        kBeamDataInput = 1,
        kBeamDataSummary = 2,
        kBeamDataNodes = 3,
        kBeamDataCells = 4,
        kBeamDataOffset = 5,
        kBeamDataControls = 6,
        kBeamDataEnd = 7,
    }

    // eBeamOption
    public enum eBeamOption
    {
        kBeamOptionUndefined = 0,
        kBeamOptionOffset = 1,
        kBeamOptionEnd = 2,
    }

    // eBeamSubOption
    public enum eBeamSubOption
    {
        kBeamSubOptionUndefined = 0,
        kBeamSubOptionCentroid = 1,
        kBeamSubOptionShearCenter = 2,
        kBeamSubOptionOrigin = 3,
        kBeamSubOptionUser = 4,
        kBeamSubOptionEnd = 5,
    }

    // eBeamType
    public enum eBeamType
    {
        /// <summary>
        /// The shapes run contiguously from 1 to 13, with 0 for undefined and kBeamTypeEnd at 14 as
        /// the exclusive upper bound.
        /// </summary>
        kBeamTypeUndefined = 0,
        kBeamTypeRECT = 1,
        kBeamTypeQUAD = 2,
        kBeamTypeCSOL = 3,
        kBeamTypeCTUB = 4,
        kBeamTypeCHAN = 5,
        kBeamTypeZ = 6,
        kBeamTypeL = 7,
        kBeamTypeI = 8,
        kBeamTypeT = 9,
        kBeamTypeHATS = 10,
        kBeamTypeHREC = 11,
        kBeamTypeASEC = 12,
        kBeamTypeMESH = 13,
        kBeamTypeEnd = 14,
    }

    // eBeamVarType
    public enum eBeamVarType
    {
        /// <summary>
        /// Values are grouped in bands with gaps between them: input 1–25, node 50–54, summary
        /// 100–114, offset 200–203 and override 250–254. The real members of a band lie strictly
        /// between its Begin and End markers. For example, kBeamVarHeight = 7 satisfies 1 &lt; 7
        /// &lt; 25, so it belongs to the input band.
        /// </summary>
        kBeamVarUndefined = 0,
        kBeamVarInputBegin = 1,
        kBeamVarWidth = 2,
        kBeamVarWidth1 = 3,
        kBeamVarWidth2 = 4,
        kBeamVarWidth3 = 5,
        kBeamVarWidth4 = 6,
        kBeamVarHeight = 7,
        kBeamVarThick = 8,
        kBeamVarThick1 = 9,
        kBeamVarThick2 = 10,
        kBeamVarThick3 = 11,
        kBeamVarThick4 = 12,
        kBeamVarThick5 = 13,
        kBeamVarRadius = 14,
        kBeamVarInnerRadius = 15,
        kBeamVarOuterRadius = 16,
        kBeamVarYCoordI = 17,
        kBeamVarZCoordI = 18,
        kBeamVarYCoordJ = 19,
        kBeamVarZCoordJ = 20,
        kBeamVarYCoordK = 21,
        kBeamVarZCoordK = 22,
        kBeamVarYCoordL = 23,
        kBeamVarZCoordL = 24,
        kBeamVarInputEnd = 25,
        kBeamVarNodeBegin = 50,
        kBeamVarNodeID = 51,
        kBeamVarYCoord = 52,
        kBeamVarZCoord = 53,
        kBeamVarNodeEnd = 54,
        kBeamVarSummaryBegin = 100,
        kBeamVarArea = 101,
        kBeamVarCentroidY = 102,
        kBeamVarCentroidZ = 103,
        kBeamVarIYY = 104,
        kBeamVarIYZ = 105,
        kBeamVarIZZ = 106,
        kBeamVarTorsion = 107,
        kBeamVarWarping = 108,
        kBeamVarShearCenterY = 109,
        kBeamVarShearCenterZ = 110,
        kBeamVarShearCorrectionYY = 111,
        kBeamVarShearCorrectionYZ = 112,
        kBeamVarShearCorrectionZZ = 113,
        kBeamVarSummaryEnd = 114,
        kBeamVarOffsetBegin = 200,
        kBeamVarOffsetY = 201,
        kBeamVarOffsetZ = 202,
        kBeamVarOffsetEnd = 203,
        kBeamVarOverrideBegin = 250,
        kBeamVarTransverseShearXZ = 251,
        kBeamVarTransverseShearXY = 252,
        kBeamVarAddedMass = 253,
        kBeamVarOverrideEnd = 254,
        /// <summary>
        /// kBeamVarEnd = 255 sits above every band, so it bounds the whole enum rather than any
        /// single group.
        /// </summary>
        kBeamVarEnd = 255,
    }
}
