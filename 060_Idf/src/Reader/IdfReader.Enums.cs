/*
 * Enumerations used by the IDF reader for board sides, electrical versus mechanical instances, and
 * the kinds of reader errors.
 */
namespace Idf.Reader
{
    public enum BoardSide
    {
        TOP,
        BOTTOM,
        INNER,
        ALL,
        BOTH
    }

    public enum InstanceType
    {
        ELECTRICAL_INSTANCE,
        MECHANICAL_INSTANCE
    }

    public enum IdfReaderExceptionType
    {
        PrematureEndOfFile,
        MissingField,
        InvalidDouble,
        InvalidInteger
    }
}
