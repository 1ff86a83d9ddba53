using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// CurveExplicit items drawn by registering a callback on the scene
    /// </summary>
    public interface IRenderingCurveExplicit
    {
        /// <summary>
        /// Trimmed curve drawn as-is by the scene callback, with its own color, weight and line
        /// style.
        /// </summary>
        ITrimmedCurve Curve { get; }
        Color Color {get;}
        double Weight { get; }
        LineStyleId LineStyleId { get; }
    }
}
