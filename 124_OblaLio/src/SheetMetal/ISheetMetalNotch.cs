/*
 * Defines the evaluated notch, a parameterized sheet metal object with a read-only notch type.
 * Moniker, GetTargetMoniker, Definition and Parent are redeclared with new so callers get
 * notch-typed or part-typed results.
 */
using System;

using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalNotch : ISheetMetalObjectWithParameters<SheetMetalNotchParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalNotchParameterType>>, IHasMoniker<ISheetMetalNotch>
    {
        new IMoniker<ISheetMetalNotch> Moniker { get; }

        new IMoniker<ISheetMetalNotch> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalNotchDef Definition { get; }

        new IPart Parent { get; set; }

        SheetMetalNotchType Type { get; }
    }
}
