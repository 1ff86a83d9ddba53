/*
 * Fixed support: fixed 0, given displacement 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFixedSupportType
    {
        kFixedSupport = 0,
        kGivenDisplacement = 1
    }
}
