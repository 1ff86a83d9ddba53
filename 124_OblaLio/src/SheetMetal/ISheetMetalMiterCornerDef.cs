/*
 * Stores a miter corner definition with a read-only type, and GetEvaluation returns the matching
 * miter corner for a context.
 */
using System;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMiterCornerDef : ISheetMetalObjectWithParametersDef<SheetMetalMiterCornerParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        new ISheetMetalMiterCorner GetEvaluation(IEvalContext context);

        SheetMetalMiterCornerType Type { get; }
    }
}
