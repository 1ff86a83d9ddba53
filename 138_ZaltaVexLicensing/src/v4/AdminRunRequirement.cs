/*
 * Same three members and values as v3's AdminRunRequirement, but a separate type, so crossing
 * between them needs a cast.
 */
namespace ZaltaVex.Licensing.v4
{
    internal enum AdminRunRequirement
    {
        No,
        ApplicationsAndServices,
        All
    }
}
