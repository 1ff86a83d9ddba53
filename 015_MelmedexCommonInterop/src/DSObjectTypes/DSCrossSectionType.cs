/*
 * Cross-section kind with a single member, circular, fixed at 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCrossSectionType
    {
        kCircularCS = 0
    }
}
