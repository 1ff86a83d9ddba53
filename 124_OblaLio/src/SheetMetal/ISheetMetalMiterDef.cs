/*
 * Stores a miter definition with a read-only type, and GetEvaluation returns the matching miter
 * for a context.
 */
using System;

using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMiterDef : ISheetMetalObjectWithParametersDef<SheetMetalMiterParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        new ISheetMetalMiter GetEvaluation(IEvalContext context);

        SheetMetalMiterType Type { get; }
    }
}
