/*
 * Detail levels whose values combine bits: 3 = 1|2, 7 = 1|2|4, 9 = 1|8 and 15 = 1|2|4|8.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public enum eABrBRepDetail
{
    kABrBRepDetail_Empty = 0,
    kABrBRepDetail_Topology = 1,
    kABrBRepDetail_BoxDisplay = 3,
    kABrBRepDetail_FullDisplay = 7,
    kABrBRepDetail_Geometry = 9,
    /// <summary>
    /// 15 equals FullDisplay (7) | Geometry (9).
    /// </summary>
    kABrBRepDetail_Complete = 15,
}
