/*
 * Pairs a composite face object with a transform instance. Original and Master cast the base
 * values back to the composite type, and Faces maps each face of the original into an occurrence
 * under this same instance.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A contained object combined with an instance
    /// </summary>
    public class CompositeFaceObjectOcc : TransformOcc, ICompositeFaceObjectOcc
    {
        public CompositeFaceObjectOcc(ITransformInstance instance, ICompositeFaceObject original)
            : base(instance, original)
        {
        }

        public new ICompositeFaceObject Original
        {
            get { return (ICompositeFaceObject)base.Original; }
        }

        public new ICompositeFaceObject Master
        {
            get { return (ICompositeFaceObject)base.Master; }
        }

        public ICollection<INominalFace> Faces => this.GetOccurrences(this.Original.Faces);

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence, not the underlying object, becomes the new original, so occurrences
            // can chain through further instances.
            return new CompositeFaceObjectOcc((ITransformInstance)instance, this);
        }
    }
}
