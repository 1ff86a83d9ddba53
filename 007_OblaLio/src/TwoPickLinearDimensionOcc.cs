/*
 * Occurrence of a two-pick linear dimension. It narrows master, original, definition and moniker
 * to the two-pick types, and it forwards ItemOne, ItemTwo and AlignmentDirection to the master.
 */
namespace OblaLio
{
    using Sketch;

    public class TwoPickLinearDimensionOcc : PlanarLinearDimensionOcc, ITwoPickLinearDimensionOcc
    {
        public TwoPickLinearDimensionOcc(
            ITransformInstance instance,
            IDimension original) : base(instance, original) {}

        public new IMoniker<ITwoPickLinearDimension> Moniker =>
            GetMoniker<ITwoPickLinearDimension>(Context);

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new TwoPickLinearDimensionOcc(
                (ITransformInstance) instance,
                this);
        }

        public new ITwoPickLinearDimension Master => (ITwoPickLinearDimension) base.Master;

        public new ITwoPickLinearDimension Original => (ITwoPickLinearDimension) base.Original;

        public new ITwoPickLinearDimensionDef Definition => (ITwoPickLinearDimensionDef) base.Definition;

        IMoniker<ITwoPickLinearDimension> IHasMoniker<ITwoPickLinearDimension>.Moniker => Moniker;

        /// <summary>
        /// Resolves the moniker in the given source context, whereas the Moniker property uses this
        /// occurrence's own Context.
        /// </summary>
        public IMoniker<ITwoPickLinearDimension> GetTargetMoniker(
            IEvalContext sourceContext)
        {
            return GetMoniker<ITwoPickLinearDimension>(sourceContext);
        }
        
        /// <summary>
        /// Reads and writes go straight to the master, so setting an item here changes the master
        /// dimension itself; nothing is held on this occurrence.
        /// </summary>
        public IDerivedGeometry ItemOne
        {
            get => Master.ItemOne;
            set => Master.ItemOne = value;
        }

        public IDerivedGeometry ItemTwo
        {
            get => Master.ItemTwo;
            set => Master.ItemTwo = value;
        }

        public AlignmentDirection AlignmentDirection
        {
            get => Master.AlignmentDirection;
            set => Master.AlignmentDirection = value;
        }
    }
}
