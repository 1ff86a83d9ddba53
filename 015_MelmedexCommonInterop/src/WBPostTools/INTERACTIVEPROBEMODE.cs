/*
 * Lists three probe modes; their values 1, 2 and 4 each use a separate bit.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
    public enum INTERACTIVEPROBEMODE
    {
        cIPMLegacy = 1,
        cIPMSnap = 2,
        cIPMFlexible = 4
    }
}
