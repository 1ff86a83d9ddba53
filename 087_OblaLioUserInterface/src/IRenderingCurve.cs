/*
 * Declares one curve to render, with a visible flag, a Visibility value, a color, a trimmed curve
 * and a layer.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
  public interface IRenderingCurve
  {
    bool IsVisible { get; }
    Visibility Visibility { get; }
    Color Color { get; }
    ITrimmedCurve Curve { get; }
    ILayer Layer { get; }
  }
}
