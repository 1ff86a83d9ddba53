/*
 * Crack selection: single 0, all 1, multiple 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFractureToolCrackSelectionMode
    {
        DSFractureToolModeSingleCrack = 0,
        DSFractureToolModeAllCracks,
        DSFractureToolModeMultipleCracks
    }
}
