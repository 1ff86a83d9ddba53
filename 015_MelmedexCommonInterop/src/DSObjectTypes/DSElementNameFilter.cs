/*
 * Element name filters are bits 1 to 16 for OR-ing; 0 filters nothing.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSElementNameFilter
    {
        kENameFilterNoFilter = 0,
        kENameFilterCONTAC = 1,
        kENameFilterTARGE = 2,
        kENameFilterMPC = 4,
        kENameFilterSURF = 8,
        kENameFilterPRETS = 16,
    }
}
