/*
 * Distributed post setting: 0 program controlled, 1 yes, 2 no.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDistributedPostBehavior
    {
        kDistPostProgCont = 0,
        kDistPostYes,
        kDistPostNo
    }
}
