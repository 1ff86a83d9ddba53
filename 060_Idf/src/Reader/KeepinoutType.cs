namespace Idf.Reader
{
    public enum KeepinoutType
    {
        PLACEMENT,
        ROUTE,
        VIA,
        COMP_BY_HEIGHT,
        TRACE,

        //
        // Summary:
        //     Single test probe
        TESTPOINT,
        SILKSCREEN,

        //
        // Summary:
        //     Complex hole (e.g. slots or castellated holes)
        HOLE,
        /// <summary>
        /// Fallback for keep-in/keep-out categories that match none of the named values.
        /// </summary>
        UNKNOWN,
        // Other spellings the reader uses for the values above.
        PLACE = PLACEMENT,
        OTHER = UNKNOWN,
    }
}
