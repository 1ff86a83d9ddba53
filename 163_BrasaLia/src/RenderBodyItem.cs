/*
 * Holds the render state of one body of a RenderPartItem and derives its fill and edge colors.
 * SetColors reads fillStyle, so set fillStyle first; it writes bodyColor, edgeColor and
 * explicitEdgeColor.
 */
using System.Drawing;
using DxWrapper;
using Preview;
using ColorValue = OblaLio.ColorValue;
using Matrix = OblaLio.Geometry.Matrix;

namespace BrasaLia
{
    public class RenderBodyItem
    {
        internal RenderBodyItem(RenderPartItem item)
        {
            this.item = item;
        }

        internal void SetColors(Color color, ColorValue edgeargb)
        {
            // An empty color falls back to black.
            if (color.IsEmpty)
            {
                color = Color.Black;
            }
            // Bodies are opaque unless the Default style keeps the color's own alpha or
            // Transparent forces 80.
            int alpha = 255;
            if (this.fillStyle == FillStyle.Default)
            {
                alpha = (int)color.A;
            }
            if (this.fillStyle == FillStyle.Transparent)
            {
                alpha = 80;
            }
            this.bodyColor = ColorValue.FromColor(alpha, color);
            ColorHls hls = (ColorHls)color;
            // With no edge color given, the edge contrasts with the body: light or translucent
            // bodies get a dark edge, dark opaque ones a light edge; opaque black (Light 0) gets
            // Light 0.6.
            if (edgeargb.IsEmpty)
            {
                if (hls.Light > 0.3f || alpha < 255)
                {
                    hls.Light = 0.105f;
                }
                else
                {
                    hls.Light = 0.6f;
                }
                if ((double)hls.Saturation < 0.0001)
                {
                    hls.Hue = 120f;
                }
                else
                {
                    hls.Saturation = 0.875f;
                }
                color = Color.FromArgb(255, (Color)hls);
                this.edgeColor = ColorValue.FromColor(color);
                return;
            }
            // A supplied edge color is kept as is and flagged explicit.
            this.edgeColor = edgeargb;
            this.explicitEdgeColor = true;
        }

        internal RenderPartItem item;

        internal bool explicitEdgeColor;

        internal bool visible;

        internal FillStyle fillStyle;

        internal RenderingStyle renderingStyle;

        internal DesignBodyType bodyType;

        internal ColorValue bodyColor;

        internal ColorValue edgeColor;

        internal BodyDisplay bodyDisplay;

        internal Matrix transform;
    }
}
