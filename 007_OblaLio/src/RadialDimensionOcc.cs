/*
 * Occurrence of a radial dimension placed through a transform instance. It narrows the inherited
 * master, original and moniker to the radial dimension type, and it builds further occurrences by
 * wrapping itself in a new instance.
 */
namespace OblaLio
{
    using static Presentation;
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using static OblaLio.Presentation;
    using OblaLio.Serialization;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using Sketch;
    using UserInterface;

    public class RadialDimensionOcc : DiaRadDimensionOcc, IRadialDimensionOcc
    {
        public RadialDimensionOcc(
            ITransformInstance instance,
            IDimension original) : base(instance, original) {}

        public new IMoniker<IRadialDimension> Moniker => GetMoniker<IRadialDimension>(Context);

        /// <summary>
        /// Casts the instance to ITransformInstance, so any other kind of instance throws
        /// InvalidCastException. This occurrence becomes the original of the nested one.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new RadialDimensionOcc(
                (ITransformInstance) instance,
                this);
        }

        public new IRadialDimension Master => (IRadialDimension) base.Master;

        public new IRadialDimension Original => (IRadialDimension) base.Original;

        public new IRadialDimensionDef Definition => null;

        IMoniker<IRadialDimension> IHasMoniker<IRadialDimension>.Moniker => Moniker;

        public IMoniker<IRadialDimension> GetTargetMoniker(
            IEvalContext sourceContext)
        {
            return GetMoniker<IRadialDimension>(sourceContext);
        }
    }
}
