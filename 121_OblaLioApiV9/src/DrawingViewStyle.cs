/*
 * Four display styles numbered 0 to 3; Shaded is zero, so it is the default.
 */
namespace OblaLio.Api.V9
{
  public enum DrawingViewStyle
  {
    Shaded,
    WireFrame,
    HiddenEdgesDashed,
    HiddenEdgesRemoved
  }
}
