/*
 * Defines the evaluated panel bend, a parameterized sheet metal object with a collection of
 * nominal edges and a read-only Reversed flag. It redeclares Moniker, GetTargetMoniker, Definition
 * and Parent with panel bend or part types.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalPanelBend : ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>>, IHasMoniker<ISheetMetalPanelBend>
    {
        ICollection<INominalEdge> Edges { get; }

        Boolean Reversed { get; }

        new IMoniker<ISheetMetalPanelBend> Moniker { get; }

        new IMoniker<ISheetMetalPanelBend> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalPanelBendDef Definition { get; }

        new IPart Parent { get; set; }
    }
}
