/*
 * Topology sharing modes: none, share, merge or groups.
 */
namespace OblaLio.Api.V19
{
    public enum ShareTopologyType
    {
        None,
        Share,
        Merge,
        Groups
    }
}
