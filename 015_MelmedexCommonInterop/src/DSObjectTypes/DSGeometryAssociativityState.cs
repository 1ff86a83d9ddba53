/*
 * Associativity state; kGANoState is 0 and the four outcomes take 1 to 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGeometryAssociativityState
    {
        kGANoState,
        kGAAllMatchedandRelinked,
        kGAMatchedNotRelinked,
        kGAUnableToRelink,
        kGAUpToDateInvalidRemain
    }
}
