/*
 * One chamfer stop: its side, its end, its parameter, a reference point and direction, the faces
 * involved and an apex offset, all settable.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public interface IChamferStop
  {
    bool IsLeft { get; set; }

    bool IsStart { get; set; }

    double Parameter { get; set; }

    OblaLio.Geometry.Point3D RefPoint { get; set; }

    ICollection<IFace> Faces { get; set; }

    OblaLio.Geometry.Direction RefDirection { get; set; }

    double ApexOffset { get; set; }

    new string ToString();
  }
}
