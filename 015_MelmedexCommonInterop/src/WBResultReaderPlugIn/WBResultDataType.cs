/*
 * Values returned by get_resultDataType for a named result.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
    public enum WBResultDataType
    {
        enum_ReaderNodal = 0,
        enum_ReaderElemNodal = 1,
        enum_ReaderElemental = 2,
    }

}
