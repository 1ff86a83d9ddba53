/*
 * Stores a notch definition with a read-only type, and GetEvaluation returns the matching notch
 * for a context.
 */
using System;

using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalNotchDef : ISheetMetalObjectWithParametersDef<SheetMetalNotchParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        new ISheetMetalNotch GetEvaluation(IEvalContext context);

        SheetMetalNotchType Type { get; }
    }
}
