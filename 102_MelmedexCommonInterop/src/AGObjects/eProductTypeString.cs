/*
 * Lists product release kinds, numbered from one, so zero has no name.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    public enum eProductTypeString
    {
        kInternal = 1,
        kBeta,
        kRelease,
        kServicePack
    }
}
