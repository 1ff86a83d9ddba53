/*
 * Represents a planar section sketch seen through a transform instance. Its slicer plane is the
 * master's plane transformed by TransformFromMaster, so it follows the instance's placement.
 * Monikers are built either for the occurrence's own context or for a caller-given source context.
 */
namespace OblaLio.Sketch
{
    public class PlanarSectionSketchOcc : SectionSketchOcc,IPlanarSectionSketchOcc
    {
        public PlanarSectionSketchOcc(ITransformInstance instance, IPlanarSectionSketch original) : base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PlanarSectionSketchOcc((ITransformInstance)instance, this);
        }

        public override OblaLio.Geometry.IPlane SlicerPlane
        {
            get
            {
                IPlanarSectionSketch original = (IPlanarSectionSketch)Master;
                return original.SlicerPlane.CreateTransformedCopy(base.TransformFromMaster);
            }
        }

        public IMoniker<IPlanarSectionSketch> Moniker => GetMoniker<IPlanarSectionSketch>(base.Context);

        public IMoniker<IPlanarSectionSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarSectionSketch>(sourceContext);
        }

        /// <summary>
        /// These hide the base members with narrower types, and the casts throw if the base objects
        /// are not planar section sketches.
        /// </summary>
        public new IPlanarSectionSketch Original => (IPlanarSectionSketch)base.Original;

        public new IPlanarSectionSketch Master => (IPlanarSectionSketch)base.Master;
    }
}
