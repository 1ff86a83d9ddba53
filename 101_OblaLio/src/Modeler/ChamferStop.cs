using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// A stop of a chamfer on an edge (given as the edge, or as its trimmed curve): at the start or
  /// the end of the edge, at the parameter of the reference point on it, with the direction of
  /// the stop's axis and the apex offset. isReversed puts the stop on the right side of the edge
  /// (IsLeft false), as the script's Chamfer.ChamferStop records a stop that is not on the left.
  /// The faces are the edge's faces when an edge is given.
  /// </summary>
  public class ChamferStop : IChamferStop
  {
    public ChamferStop(bool isStart, ITrimmedCurve edgeCurve, Point3D refPoint, Direction refDirection, double apexOffset, bool isReversed)
    {
      Argument.IsNotNull("edgeCurve", edgeCurve);
      IsStart = isStart;
      RefPoint = refPoint;
      RefDirection = refDirection;
      ApexOffset = apexOffset;
      IsLeft = !isReversed;
      Parameter = edgeCurve.ProjectPointToCurve(refPoint).Param;
      IEdge edge = edgeCurve as IEdge;
      Faces = edge != null ? new List<IFace>(edge.Faces) : new List<IFace>();
    }

    public bool IsLeft { get; set; }

    public bool IsStart { get; set; }

    public double Parameter { get; set; }

    public Point3D RefPoint { get; set; }

    public ICollection<IFace> Faces { get; set; }

    public Direction RefDirection { get; set; }

    public double ApexOffset { get; set; }

    public override string ToString()
    {
      return string.Format("ChamferStop({0}, {1}, parameter {2}, apex offset {3})", IsStart ? "start" : "end", IsLeft ? "left" : "right", Parameter, ApexOffset);
    }
  }
}
