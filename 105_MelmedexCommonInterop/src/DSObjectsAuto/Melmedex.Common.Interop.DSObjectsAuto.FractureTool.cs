/*
 * Declares kDispId_FractureTool with thirteen members whose explicit values run without gaps from
 * 10 to 22, so each value within this enum maps back to exactly one member name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // FractureTool enums
    public enum kDispId_FractureTool
    {
        DISPID_FractureToolComments = 10,
        DISPID_FractureToolFigures = 11,
        DISPID_FractureToolAddComment = 12,
        DISPID_FractureToolAddFigure = 13,
        DISPID_FractureToolImages = 14,
        DISPID_FractureToolAddImage = 15,
        DISPID_FractureToolAddResult = 16,
        DISPID_FractureToolScopeType = 17,
        DISPID_FractureToolCrackSelection = 18,
        DISPID_FractureToolSuppressed = 19,
        DISPID_FractureToolAddResultProbe = 20,
        DISPID_FractureToolHasSMARTCrackGrowth = 21,
        DISPID_FractureToolCrackSelectionMode = 22,
    }
}
