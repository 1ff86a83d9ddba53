/*
 * Face split method, 0 to 3: by topology, screen hit, plane or surface.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFFaceSplitType
    {
        ANS_FACESPLIT_BY_TOPO = 0,
        ANS_FACESPLIT_BY_SCREEN_HIT = 1,
        ANS_FACESPLIT_BY_PLANE = 2,
        ANS_FACESPLIT_BY_SURFACE = 3,
    }
}
