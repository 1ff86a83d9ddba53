/*
 * Element order: 0 program controlled, 1 midside nodes dropped, 2 kept.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSElementOrder
    {
        kProgramControlled = 0,
        kMidSideNodesDropped,
        kMidSideNodesKept
    }
}
