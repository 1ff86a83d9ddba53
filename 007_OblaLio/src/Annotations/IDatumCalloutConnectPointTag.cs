/*
 * Declares a connect-point tag on a datum callout, located by an index and an anchor position,
 * whose normal, outer-point and inner-point queries each take the callout, return a bool and give
 * their result through an out parameter.
 */
namespace OblaLio.Annotations
{
    public interface IDatumCalloutConnectPointTag : IAnnotationConnectPointTag
    {
        int Index { get; }

        AnchorPosition Position { get; }

        bool TryOutwardNormalInFrame(IDatumCallout text, out Geometry.Direction dir);

        bool Equals(IDatumCalloutConnectPointTag other);

        bool TryEvaluateOuterPoint(IDatumCallout text, out Geometry.Point3D point);

        bool TryEvaluateInnerPoint(IDatumCallout text, out Geometry.Point3D point);
    }
}
