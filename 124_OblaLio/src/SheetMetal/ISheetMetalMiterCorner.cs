/*
 * Defines the evaluated miter corner, a parameterized sheet metal object with a read-only corner
 * type. Its Moniker and GetTargetMoniker return miter corner monikers, Definition returns the
 * miter corner definition, and Parent is a settable part.
 */
using System;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMiterCorner : ISheetMetalObjectWithParameters<SheetMetalMiterCornerParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalMiterCornerParameterType>>, IHasMoniker<ISheetMetalMiterCorner>
    {
        new IMoniker<ISheetMetalMiterCorner> Moniker { get; }

        new IMoniker<ISheetMetalMiterCorner> GetTargetMoniker(IEvalContext sourceContext);

        ISheetMetalMiterCornerDef Definition { get; }

        IPart Parent { get; set; }

        SheetMetalMiterCornerType Type { get; }
    }
}
