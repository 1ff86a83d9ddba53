/*
 * Defines the evaluated miter, a parameterized sheet metal object with a read-only miter type.
 * Moniker, GetTargetMoniker, Definition and Parent are redeclared with new so callers get
 * miter-typed or part-typed results.
 */
using System;

using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMiter : ISheetMetalObjectWithParameters<SheetMetalMiterParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalMiterParameterType>>, IHasMoniker<ISheetMetalMiter>
    {
        new IMoniker<ISheetMetalMiter> Moniker { get; }

        new IMoniker<ISheetMetalMiter> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalMiterDef Definition { get; }

        new IPart Parent { get; set; }

        SheetMetalMiterType Type { get; }
    }
}
