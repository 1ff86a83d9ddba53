/*
 * Lists link behaviors; 0 takes both tension and compression, while 1 and 2 take one each.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum EprototypeLinkBehavior
    {
        kPrototypeLinkTensionCompression = 0,
        kPrototypeLinkTension = 1,
        kPrototypeLinkCompression = 2,
    }
}
