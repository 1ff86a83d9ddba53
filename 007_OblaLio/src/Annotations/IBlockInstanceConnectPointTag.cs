/*
 * Declares an indexed connect-point tag on a block instance, whose outward-normal, outer-point and
 * inner-point queries each take the instance, return a bool and give their result through an out
 * parameter.
 */
namespace OblaLio.Annotations
{
    public interface IBlockInstanceConnectPointTag : IAnnotationConnectPointTag
    {
        int Index { get; }

        bool TryOutwardNormalInFrame(IBlockInstance text, out Geometry.Direction dir);

        bool Equals(IBlockInstanceConnectPointTag other);

        bool TryEvaluateOuterPoint(IBlockInstance text, out Geometry.Point3D point);

        bool TryEvaluateInnerPoint(IBlockInstance text, out Geometry.Point3D point);
    }
}
