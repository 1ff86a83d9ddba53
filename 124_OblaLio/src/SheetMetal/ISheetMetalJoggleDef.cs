/*
 * Stores a joggle definition with a nullable bend allowance override, and evaluates to a joggle.
 */
using System;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalJoggleDef : ISheetMetalObjectDef, IDefinition, ICloneable
    {
        new ISheetMetalJoggle GetEvaluation(IEvalContext context);

        double? BendAllowanceOverride { get; set; }
    }
}
