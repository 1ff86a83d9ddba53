/*
 * Presents a corner relief as seen through a transform instance. Every property here, covering
 * sizes, type, reference and the 2D flag, reads and writes the master relief, so a change made on
 * an occurrence changes the master itself. Parent can be read but cannot be set. CreateOccurrence
 * wraps this occurrence again for a further instance.
 */
namespace OblaLio.SheetMetal
{
    public class SheetMetalCornerReliefOcc : SheetMetalReliefOcc<SheetMetalCornerReliefParameterType>, ISheetMetalCornerReliefOcc
    {
        public SheetMetalCornerReliefOcc(ITransformInstance instance, ISheetMetalCornerRelief original) :
                 base(instance, original)
        {
        }

        public new ISheetMetalCornerRelief Original => (ISheetMetalCornerRelief)base.Original;

        public new ISheetMetalCornerRelief Master => (ISheetMetalCornerRelief)base.Master;

        public IMoniker<ISheetMetalCornerRelief> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISheetMetalCornerRelief>(sourceContext);
        }

        public IMoniker<ISheetMetalCornerRelief> Moniker
        {
            get
            {
                return this.GetMoniker<ISheetMetalCornerRelief>(this.Context);
            }
        }

        public new ISheetMetalCornerReliefDef Definition
        {
            get
            {
                return (ISheetMetalCornerReliefDef)base.Definition;
            }
        }

        public new IPart Parent
        {
            get { return base.Parent; }
            // Setting the parent always throws Occurrence.ErrorNotSupported.
            set { throw Occurrence.ErrorNotSupported; }
        }
        /// <summary>
        /// Nesting wraps this occurrence, not the master, in the new instance; an instance that is
        /// not an ITransformInstance throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalCornerReliefOcc(((ITransformInstance)instance), this);
        }


        public SheetMetalCornerReliefType Type
        {
            get => this.Master.Type;
            set => this.Master.Type = value;
        }

        public SheetMetalReliefReferenceType Reference
        {
            get => this.Master.Reference;
            set => this.Master.Reference = value;
        }

        public double Offset
        {
            get => this.Master.Offset;
            set => this.Master.Offset = value;
        }

        public double Width
        {
            get => this.Master.Width;
            set => this.Master.Width = value;
        }

        public double Diameter
        {
            get => this.Master.Diameter;
            set => this.Master.Diameter = value;
        }

        /// <summary>
        /// Throws, as the master's GetParameter does, when the size is absent or not numeric.
        /// </summary>
        public double GetParameter(SheetMetalCornerReliefParameterType paramType) => this.Master.GetParameter(paramType);

        public bool? Is2DCorner
        {
            get => this.Master.Is2DCorner;
            set => this.Master.Is2DCorner = value;
        }

    }
}
