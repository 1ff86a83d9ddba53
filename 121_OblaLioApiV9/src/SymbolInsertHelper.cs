/*
 * Converts a block instance's position between 2D parameters on its planar parent and its 3D
 * frame: GetLocation projects the frame origin onto the parent's plane, and SetLocation evaluates
 * the plane at a parameter and installs a new child frame there.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  internal static class SymbolInsertHelper
  {
    public static PointUV GetLocation(IBlockInstance subject)
    {
      // The cast throws InvalidCastException unless the parent implements IPlanarEvaluation.
      IPlanarEvaluation planarParent = (IPlanarEvaluation)subject.Parent;
      Point3D testPoint = subject.Frame.Origin;
      return PointUV.Wrap(planarParent.Plane.ProjectPoint(testPoint).Param);
    }
    public static void SetLocation(IBlockInstance subject, ParamUV location)
    {
      IPlanarEvaluation planarParent = (IPlanarEvaluation)subject.Parent;
      Point3D worldPoint = planarParent.Plane.Evaluate(location).Point;
      IAnnotationOnPlaneFrame frame = AnnotationOnPlaneFrame.CreateChildFrame(planarParent, worldPoint);
      subject.EvaluatedFrame = (IEvaluatedAnnotationFrame)frame;
    }
  }
}
