/*
 * Holds per-body drawing state for a RenderPartItem and derives its fill and edge colors;
 * RenderSubItemIncomplete carries the same kind of style and transform fields for an entry of a
 * RenderItemIncomplete, with visibility starting false.
 */
using OblaLio;
using OblaLio.Geometry;

namespace Preview
{	
	public class RenderBodyItem
	{
		internal RenderPartItem item;
		internal FillStyle fillStyle;
		internal OblaLio.ColorValue bodyColor;
		internal OblaLio.ColorValue edgeColor;
		internal BodyDisplay bodyDisplay;
		internal OblaLio.Geometry.Matrix transform;

		internal RenderBodyItem(RenderPartItem item)
		{
			this.item = item;
			
		}
		/// <summary>
		/// Set fillStyle before calling, because it chooses the alpha: the color's own alpha for
		/// Default, 90 for Transparent, 255 for any other style; an empty color becomes black.
		/// </summary>
		internal void SetColors(System.Drawing.Color color, OblaLio.ColorValue edgeargb) 
		{
			if (color.IsEmpty)
			{
				color = System.Drawing.Color.Black;
			}
			int alpha = 255;
			if (fillStyle == FillStyle.Default)
			{
				alpha = color.A;
			}
			else if (fillStyle == FillStyle.Transparent)
			{
				alpha = 90;
			}
			bodyColor = OblaLio.ColorValue.FromColor(alpha, color);

			OblaLio.ColorHls hls = (OblaLio.ColorHls)color;

			// With no edge color given, one is derived from the body color: light or translucent
			// bodies get lightness 0.105, so opaque black (lightness 0) gets 0.6.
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

				// Near-gray colors only get hue 120 and keep their saturation; other colors get
				// saturation 0.875.
				if (hls.Saturation < 0.0001)
				{
					hls.Hue = 120;
				}
				else
				{
					hls.Saturation = 0.875f;
				}
				// The derived edge color is always fully opaque.
				color = System.Drawing.Color.FromArgb(255, (System.Drawing.Color)hls);
				
				edgeColor = OblaLio.ColorValue.FromColor(color);
			}
			else
			{
				edgeColor = edgeargb;
			}
		}

		
	}

	internal class RenderSubItemIncomplete
	{
		internal RenderItemIncomplete item;

		internal ObjectId objectId;

		internal bool visible = false;

		internal System.Drawing.Color color;
		internal FillStyle fillStyle;
		internal DesignBodyType bodyType;

		internal RenderingStyle renderingStyle;

		internal FinishStyle finishStyle;

		internal OblaLio.Geometry.Matrix transform;
		
		internal RenderSubItemIncomplete(RenderItemIncomplete item)
		{
			this.item = item;
		}
	}
}
