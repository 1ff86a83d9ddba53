/*
 * Defines the evaluated hem, a parameterized sheet metal object that also has a bend allowance and
 * a read-only hem type. Moniker, GetTargetMoniker, Definition and Parent are redeclared with new
 * to return hem-typed or part-typed values.
 */
using System;

using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalHem : ISheetMetalObjectWithParameters<SheetMetalHemParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalHemParameterType>>, IHasMoniker<ISheetMetalHem>, IHasBendAllowance
    {
        new IMoniker<ISheetMetalHem> Moniker { get; }

        new IMoniker<ISheetMetalHem> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalHemDef Definition { get; }

        new IPart Parent { get; set; }

        SheetMetalHemType Type { get; }
    }
}
