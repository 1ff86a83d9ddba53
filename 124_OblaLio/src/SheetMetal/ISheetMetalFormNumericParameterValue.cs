/*
 * Exposes a numeric form parameter both as a raw double and as text formatted for a given set of
 * units.
 */
using OblaLio.Numeric;


namespace OblaLio.SheetMetal
{
    public interface ISheetMetalFormNumericParameterValue : ISheetMetalFormParameterValue
    {
        double Value { get; }
        string Format(IUnits units);
    }
}
