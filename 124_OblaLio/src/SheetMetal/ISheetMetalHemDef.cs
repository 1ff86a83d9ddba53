/*
 * Stores a hem definition with a read-only type and a nullable bend allowance override, and
 * evaluates to a hem for a given context.
 */
using System;

using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalHemDef : ISheetMetalObjectWithParametersDef<SheetMetalHemParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        new ISheetMetalHem GetEvaluation(IEvalContext context);

        SheetMetalHemType Type { get; }

        double? BendAllowanceOverride { get; set; }
    }
}
