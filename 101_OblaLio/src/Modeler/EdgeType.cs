/*
 * Edge kinds numbered 0 to 17 with no gaps. Line is the only alias and shares Linear's value 4, so
 * one switch cannot have a case for both.
 */
namespace OblaLio.Modeler
{
  public enum EdgeType
  {
    Wireframe = 0,

    Laminar = 1,

    Manifold = 2,

    General = 3,
    Linear = 4,
    Line = Linear,
    Convex = 5,
    Arc = 6,
    Degenerate = 7,
    Ring = 8,
    ClosedCurveSeam = 9,
    Planar = 10,
    SmoothContinuous = 11,
    Smooth = 12,
    Circle = 13,
    Tangent = 14,
    Open = 15,
    CurveEdge = 16,
    Seam = 17,
  }
}
