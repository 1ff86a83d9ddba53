/*
 * Six sketch display kinds numbered 0 to 5; 0, showing both, is the default value.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Sketch type
    /// </summary>
    public enum ansDispType
    {
        ANS_BOTH = 0,
        ANS_2D = 1,
        ANS_3D = 2,
        ANS_3DSKETCH = 3,
        ANS_BOTH_NODIM = 4,
        ANS_3DFEATURE = 5,
    }
}
