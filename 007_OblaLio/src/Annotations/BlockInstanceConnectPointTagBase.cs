/*
 * Adapts block-instance connect point tags to the general annotation tag interface. Each
 * evaluation method checks that the parent is an IBlockInstance and forwards to the
 * IBlockInstanceConnectPointTag overload by casting this; otherwise it fails through
 * TryGetHelper.Failed. A subclass that does not implement IBlockInstanceConnectPointTag makes the
 * cast throw InvalidCastException.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public abstract class BlockInstanceConnectPointTagBase : IAnnotationConnectPointTag
    {
        public abstract bool Equals(IAnnotationConnectPointTag other);

        public bool TryEvaluateOuterPoint(IAnnotation parent, out Point3D point)
        {
            return parent is IBlockInstance blockInstance
                ? ((IBlockInstanceConnectPointTag) this).TryEvaluateOuterPoint(blockInstance, out point)
                : TryGetHelper.Failed(out point);
        }

        public bool TryEvaluateInnerPoint(IAnnotation parent, out Point3D point)
        {
            return parent is IBlockInstance blockInstance
                ? ((IBlockInstanceConnectPointTag) this).TryEvaluateInnerPoint(blockInstance, out point)
                : TryGetHelper.Failed(out point);
        }
    }
}
