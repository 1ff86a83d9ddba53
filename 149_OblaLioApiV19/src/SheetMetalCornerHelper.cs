/*
 * Reads a numeric corner relief parameter as a double for the shape classes built in
 * SheetMetalCorner.Relief.
 */
namespace OblaLio.Api.V19
{
    using OblaLio.Collections;
    using OblaLio.SheetMetal;

    internal static class SheetMetalCornerHelper
    {
        public static double GetParameter(this OblaLio.SheetMetal.ISheetMetalCornerRelief subject, OblaLio.SheetMetal.SheetMetalCornerReliefParameterType type)
        {
            OblaLio.SheetMetal.ISheetMetalObjectParameterValue value2;
            // A missing parameter and one whose value is not numeric both fall through to the
            // Error.UnexpectedCase exception, whose message names the requested type.
            if (subject.TryGetParameter(type, out value2))
            {
                OblaLio.SheetMetal.ISheetMetalObjectNumericParameterValue figure = value2 as OblaLio.SheetMetal.ISheetMetalObjectNumericParameterValue;
                if (figure != null)
                {
                    return figure.Value;
                }
            }
            throw Error.UnexpectedCase($"Could not get parameter '{type}'.");
        }
    }
}
