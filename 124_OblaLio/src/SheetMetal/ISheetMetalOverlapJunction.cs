/*
 * Narrows the junction to an overlap junction, redeclaring Moniker, GetTargetMoniker, Definition
 * and Parent with overlap junction or part types.
 */
namespace OblaLio.SheetMetal
{
    public interface ISheetMetalOverlapJunction : ISheetMetalJunction, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetMetalJunction>, IHasIndirectParentBody
    {
        new IMoniker<ISheetMetalOverlapJunction> Moniker { get; }

        new IMoniker<ISheetMetalOverlapJunction> GetTargetMoniker(IEvalContext sourceContext);

        new ISheetMetalOverlapJunctionDef Definition { get; }

        new IPart Parent { get; set; }
    }
}
