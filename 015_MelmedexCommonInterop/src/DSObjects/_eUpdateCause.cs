/*
 * Enumerates causes of an update, with values numbered from 0 in declared order.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    public enum _eUpdateCause
    {
        kFromDeletion,
        kFromSuppression,
        kFromTopology,
        kFromData,
        kFromMultiple,
        kFromCondensed,
        kFromDatabaseMerge,
        kFromDimChange
    }
}
