/*
 * Exposes the modeler's outcome and error text as static read-only properties. Each property
 * forwards to the entry of the same name on the Resources class, so the text is read from
 * resources on every access rather than fixed in code. The first two give generic success and
 * failure text. The others name specific failure causes, such as offset, side-curve and extension
 * failures, entities from different bodies, unconnected or non-laminar edges, and disjoint or
 * non-manifold bodies.
 */
using OblaLio.Modeler.Properties;

namespace OblaLio.Modeler
{
  public static class ModelerMessage
  {
    public static string Success => Resources.Success;
    public static string Failed => Resources.Failed;
    public static string FailedFaceCheck => Resources.FailedFaceCheck;
    public static string FailedToGetVertexGeometry => Resources.FailedToGetVertexGeometry;
    public static string FailedToGetEdgeGeometry => Resources.FailedToGetEdgeGeometry;
    public static string FailedToOffsetSurfaceGeometry => Resources.FailedToOffsetSurfaceGeometry;
    public static string FailedToOffset => Resources.FailedToOffset;
    public static string FailedToCreateSideCurve =>
    Resources.FailedToCreateSideCurve;
    public static string FailedToCreateSideSurface =>
    Resources.FailedToCreateSideSurface;
    public static string EntitiesNotFromSameBody => Resources.EntitiesNotFromSameBody;
    public static string FaceFaceCheckFailed => Resources.FaceFaceCheckFailed;
    public static string FailedToDeleteEdge => Resources.FailedToDeleteEdge;
    public static string PointContact => Resources.PointContact;
    public static string BadReferenceEntities => Resources.BadReferenceEntities;
    public static string UnsupportedOperation => Resources.UnsupportedOperation;
    public static string FailedToExtendGeometry => Resources.FailedToExtendGeometry;
    public static string SheetTooSmall => Resources.SheetTooSmall;
    public static string CurveGeometryDoesNotLieInFace =>
    Resources.CurveGeometryDoesNotLieInFace;
    public static string UnconnectedEdges => Resources.UnconnectedEdges;
    public static string NonLaminarEdges => Resources.NonLaminarEdges;
    public static string InvalidReferenceLoop => Resources.InvalidReferenceLoop;
    public static string LoopIsOutsideFace => Resources.LoopIsOutsideFace;
    public static string DisjointBody => Resources.DisjointBody;
    public static string NonManifoldBody => Resources.NonManifoldBody;
  }
}
