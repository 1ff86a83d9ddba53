/*
 * Three-value administrator run requirement, numbered by default from No (0) to All (2).
 */
namespace ZaltaVex.Licensing.v3
{
    internal enum AdminRunRequirement
    {
        No,
        ApplicationsAndServices,
        All
    }
}
