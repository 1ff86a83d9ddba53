using System.Security;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Face group as seen in one transformed instance. Its member faces are mapped into that
    /// instance instead of being returned as stored on the original.
    /// </summary>
    public class FaceGroupProxyOcc : TransformOcc, IFaceGroupProxyOcc
    {
        public FaceGroupProxyOcc(ITransformInstance instance, IFaceGroupProxy eval) : base(instance, eval)
        {
        }

        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // The new occurrence wraps this occurrence rather than the master, so a further
            // instance builds on this placement. The cast throws InvalidCastException when the
            // instance is not an ITransformInstance.
            return new FaceGroupProxyOcc((ITransformInstance) instance, this);
        }

        /// <summary>
        /// Gets the original evaluation that the current occurrence represents.
        /// </summary>
        public new IFaceGroupProxy Original
        {
            get { return (IFaceGroupProxy)base.Original; }
        }

        /// <summary>
        /// Gets the evaluation that the current occurrence represents.
        /// </summary>
        public new IFaceGroupProxy Master => (IFaceGroupProxy) base.Master;

        /// <summary>
        /// Gets the nominal face parent.
        /// </summary>
        public new INominalFace Parent => (INominalFace) base.Parent;

        /// <summary>
        /// The faces.
        /// </summary>
        public ICollection<INominalFace> Faces => GetOccurrences<INominalFace>(Original.Faces);

        /// <summary>
        /// Deletes the object.
        /// </summary>
        public void Delete()
        {
        }

        /// <summary>
        /// Determines whether the object has been deleted.
        /// </summary>
        public bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted;

        /// <summary>
        /// Gets the target moniker of the source context.
        /// </summary>
        /// <param name="sourceContext">The source context.</param>
        /// <returns>The target moniker.</returns>
        public IMoniker<IFaceGroupProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFaceGroupProxy>(sourceContext);
        }

    }
}
