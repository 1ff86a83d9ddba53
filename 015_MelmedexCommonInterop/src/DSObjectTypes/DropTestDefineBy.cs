/*
 * Lists two ways to set up a drop test; 0, drop height, is the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DropTestDefineBy
    {
        DropHeight = 0,
        ImpactVelocity = 1,
    }
}
