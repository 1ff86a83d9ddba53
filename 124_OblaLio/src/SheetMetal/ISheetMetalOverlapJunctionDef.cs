/*
 * Narrows the junction definition so that it evaluates to an overlap junction, and declares a
 * settable parent part definition.
 */
using System;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalOverlapJunctionDef : ISheetMetalJunctionDef, IDefinition, ICloneable
    {
        new ISheetMetalOverlapJunction GetEvaluation(IEvalContext context);

        new IPartDef Parent { get; set; }
    }
}
