/*
 * Defines options whose last value combines the first two.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public enum eABrBRepDoneOptions
{
    kABrBRepDoneNone = 0,
    kABrBRepDoneSeamAllignment = 1,
    kABrBRepDoneReTesselation = 2,
    /// <summary>
    /// 3 is SeamAllignment (1) | ReTesselation (2).
    /// </summary>
    kABrBRepDoneDefault = 3,
}
