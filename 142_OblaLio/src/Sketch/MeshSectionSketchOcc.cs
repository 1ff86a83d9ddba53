/*
 * Wraps a mesh section sketch as an occurrence placed through a transform instance. The occurrence
 * narrows the inherited Original and Master to the mesh section sketch type and resolves monikers
 * through the base GetMoniker. Any transform applied to the occurrence is pushed down onto the
 * master rather than stored locally.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    internal class MeshSectionSketchOcc : SketchOccBase, IMeshSectionSketchOcc
    {
        public MeshSectionSketchOcc(ITransformInstance instance, IMeshSectionSketch original) : base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws; this occurrence
            // becomes the new occurrence's original, so occurrences nest.
            return new MeshSectionSketchOcc((ITransformInstance) instance, this);
        }

        public IMoniker<IMeshSectionSketch> Moniker => GetMoniker<IMeshSectionSketch>(Context);
        public IMoniker<IMeshSectionSketch> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IMeshSectionSketch>(sourceContext);
        }

        public new IMeshSectionSketch Original => (IMeshSectionSketch) base.Original;
        public new IMeshSectionSketch Master => (IMeshSectionSketch) base.Master;

        public override void Transform(Matrix trans)
        {
            // As SketchOcc: the move is re-expressed in the master's frame.
            ((ITransformable)Master).Transform(TransformFromMaster.Inverse * trans * TransformFromMaster);
        }
    }
}
