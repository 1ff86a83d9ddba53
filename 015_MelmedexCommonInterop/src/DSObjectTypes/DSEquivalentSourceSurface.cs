/*
 * Equivalent source surface: 0 program controlled, 1 manual, 2 no.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSEquivalentSourceSurface
    {
        kEquivalentSourceSurface_ProgramControlled = 0,
        kEquivalentSourceSurface_Manual,
        kEquivalentSourceSurface_No
    }
}
