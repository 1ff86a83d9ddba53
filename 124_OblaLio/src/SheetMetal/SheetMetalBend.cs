
/*
 * Specializes a sheet-metal junction as a bend. It adds no state and only re-exposes the inherited
 * definition, moniker and parent under bend-specific types, casting the stored definition to
 * ISheetMetalBendDef.
 */
namespace OblaLio.SheetMetal;

public class SheetMetalBend : SheetMetalJunction, ISheetMetalBend, ISheetMetalJunction, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetMetalJunction>, IHasIndirectParentBody
{
	public new ISheetMetalBendDef Definition => (ISheetMetalBendDef)base.Definition;

	public new IMoniker<ISheetMetalBend> Moniker => GetMoniker<ISheetMetalBend>(base.Context);

	public new IPart Parent
	{
		get
		{
			return base.Parent;
		}
		set
		{
			base.Parent = value;
		}
	}

	protected internal SheetMetalBend(IEvalContext context, ISheetMetalBendDef def)
		: base(context, def)
	{
	}

	/// <summary>
	/// Resolves the moniker against the caller's context, whereas the Moniker property uses this
	/// object's own context.
	/// </summary>
	public IMoniker<ISheetMetalBend> GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<ISheetMetalBend>(sourceContext);
	}
}
