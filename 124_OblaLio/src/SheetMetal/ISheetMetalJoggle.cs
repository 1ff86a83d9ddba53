/*
 * Defines the evaluated joggle, a sheet metal object with a bend allowance but no parameter list.
 * It redeclares Moniker, GetTargetMoniker, Definition and Parent with joggle or part types.
 */
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalJoggle : ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasBendAllowance, IHasMoniker<ISheetMetalJoggle>
    {
        new IMoniker<ISheetMetalJoggle> Moniker { get; }

        new IMoniker<ISheetMetalJoggle> GetTargetMoniker(IEvalContext sourceContext);


        new ISheetMetalJoggleDef Definition { get; }

        new IPart Parent { get; set; }
    }
}
