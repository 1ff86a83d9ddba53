using System;
using OblaLio.Geometry;

namespace OblaLio
{
/// <summary>
/// The ray a mesh hit test is run with: the pick ray in the mesh's space, the hit radius around it,
/// and whether the hit snaps to the mesh's vertices and edges and is tested finely.
/// </summary>
public struct RayInfo
{
  public ILine ray;
  public double hitRadius;
  public bool snap;
  public bool fine;

  public RayInfo(ILine ray) : this(ray, 0.0, false, false)
  {
  }

  public RayInfo(ILine ray, double hitRadius, bool snap, bool fine)
  {
    this.ray = ray;
    this.hitRadius = hitRadius;
    this.snap = snap;
    this.fine = fine;
  }
}
}
