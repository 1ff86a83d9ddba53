/*
 * Immutable value that pairs a trimmed curve with the colour, weight and line style for drawing
 * it, exposed read-only through IRenderingCurveExplicit.
 */
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public struct RenderingCurveExplicit : IRenderingCurveExplicit
    {
        private ITrimmedCurve curve;
        private Color color;
        private double weight;
        private LineStyleId lineStyleId;

        /// <summary>
        /// The arguments are stored without checks, so a null curve or style id is handed on
        /// unchanged to whatever reads these properties.
        /// </summary>
        public RenderingCurveExplicit(
            ITrimmedCurve curve,
            Color color,
            double weight,
            LineStyleId lineStyleId)
        {
            this.curve = curve;
            this.color = color;
            this.weight = weight;
            this.lineStyleId = lineStyleId;
        }

        public ITrimmedCurve Curve
        {
            get { return curve; }
        }

        public Color Color
        {
            get { return color; }
        }

        public double Weight
        {
            get { return weight; }
        }

        public LineStyleId LineStyleId
        {
            get { return lineStyleId; }
        }
    }
}
