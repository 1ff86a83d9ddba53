/*
 * Holds a text parameter value that can be cloned both generically and as a parameter value.
 */
using System;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObjectStringParameterValue : ISheetMetalObjectParameterValue, ICloneable<ISheetMetalObjectParameterValue>, ICloneable
    {
        string Value { get; }
    }
}
