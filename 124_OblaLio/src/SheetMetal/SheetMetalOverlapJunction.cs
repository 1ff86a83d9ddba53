/*
 * Recasts a sheet metal junction as an overlap junction, with moniker, definition and parent
 * members that delegate to the base class.
 */
using OblaLio.SheetMetal;

namespace OblaLio.SheetMetal
{
    public class SheetMetalOverlapJunction : SheetMetalJunction, ISheetMetalOverlapJunction

    {
        protected internal SheetMetalOverlapJunction(IEvalContext context, ISheetMetalJunctionDef def) : base(context, def)

        {
        }

        public IMoniker<ISheetMetalOverlapJunction> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ISheetMetalOverlapJunction>(sourceContext);
        }
        /// <summary>
        /// Same as GetTargetMoniker but uses this junction's own context.
        /// </summary>
        public new IMoniker<ISheetMetalOverlapJunction> Moniker => base.GetMoniker<ISheetMetalOverlapJunction>(Context);

        /// <summary>
        /// Throws InvalidCastException when read if the constructor's definition is not an overlap
        /// definition.
        /// </summary>
        public new ISheetMetalOverlapJunctionDef Definition => (ISheetMetalOverlapJunctionDef)base.Definition;

        public new IPart Parent { get => base.Parent; set => base.Parent = value; }
    }
}
