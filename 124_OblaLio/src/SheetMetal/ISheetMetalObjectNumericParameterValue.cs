/*
 * Holds a numeric parameter value as a double with unit-aware formatting, and can be cloned both
 * generically and as a parameter value.
 */
using System;

using OblaLio.Numeric;


namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObjectNumericParameterValue : ISheetMetalObjectParameterValue, ICloneable<ISheetMetalObjectParameterValue>, ICloneable
    {
        double Value { get; }
        string Format(IUnits units);
    }
}
