/*
 * Rows shown: none 0, active on current page 1, active on all pages 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalModelDataCollShowType
    {
        DSExternalModelDataCollShowTypeNoneRows,
        DSExternalModelDataCollShowTypeCurrentPageActiveRows,
        DSExternalModelDataCollShowTypeAllPagesActiveRows
    }
}
