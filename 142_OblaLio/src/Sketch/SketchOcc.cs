/*
 * A sketch occurrence that passes edits to its master sketch; nested occurrences take this
 * occurrence as their original, and transforms given in occurrence space are converted into master
 * space first.
 */
using OblaLio.Geometry;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Sketch Occurrence
    /// </summary>
    internal class SketchOcc : SketchOccBase
    {
        public SketchOcc(ITransformInstance instance, ISketch original): base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchOcc((ITransformInstance)instance, this);
        }

        public override void Transform(Matrix trans)
        {
            // Conjugating trans by TransformFromMaster expresses the requested change in the
            // master's coordinates, so the master moves as the occurrence was asked to move.
            Matrix transform = TransformFromMaster.Inverse * trans * TransformFromMaster;
            ((ITransformable)Master).Transform(transform);
        }
    }
}
