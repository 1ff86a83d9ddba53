/*
 * Deformation edits on a body: moving a point on a face to a target point within the affected
 * faces, replacing an edge with a trimmed curve, and snapping two faces tangent. Each edit takes a
 * tracker and returns a bool.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public interface IDeformableBody
  {
    bool DeformableMovePoint(ICollection<IFace> affectedFaces, IFace pointFace, Point3D point, Point3D targetPoint, ITracker tracker);

    bool DeformableReplaceEdge(IEdge edge, ITrimmedCurve target, ITracker tracker);

    bool SnapTangnet(IFace face1, IFace face2, ITracker tracker);
  }
}
