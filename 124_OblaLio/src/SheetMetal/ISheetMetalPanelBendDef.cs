/*
 * Stores a panel bend definition with its edges held as monikers and a read-only Reversed flag,
 * and GetEvaluation returns the panel bend for a context.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalPanelBendDef : ISheetMetalObjectWithParametersDef<SheetMetalPanelBendParameterType>, ISheetMetalObjectDef, IDefinition, ICloneable
    {
        ICollection<IMoniker<INominalEdge>> Edges { get; }

        Boolean Reversed { get; }

        new ISheetMetalPanelBend GetEvaluation(IEvalContext context);
    }
}
