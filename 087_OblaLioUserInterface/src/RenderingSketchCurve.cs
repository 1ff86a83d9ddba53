/*
 * A sketch curve whose colour, layer and line style are fixed when it is built. The setters accept
 * values but discard them, and every line-style property returns the same stored style.
 */
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class RenderingSketchCurve : SketchCurveFactory
	{
		private Color color;

		private ILayer layer;

		private ILineStyle lineStyle;

		/// <summary>
		/// Always has a value: the stored colour, even when that colour is Color.Empty.
		/// </summary>
		public override Color? MasterOverrideColor
		{
			get
			{
				return color;
			}
			set
			{
			}
		}

		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
			}
		}

		public override ILayer Layer => layer;

		public override ILineStyle LineStyle
		{
			get
			{
				return lineStyle;
			}
			set
			{
			}
		}

		public override ILineStyle OverrideLineStyle
		{
			get
			{
				return lineStyle;
			}
			set
			{
			}
		}

		public override ILineStyle EffectiveLineStyle => lineStyle;

		/// <summary>
		/// Leaves the line style null.
		/// </summary>
		public RenderingSketchCurve(ITrimmedCurve curve, Color color, ILayer layer)
			: this(curve, color, layer, null)
		{
		}

		public RenderingSketchCurve(ITrimmedCurve curve, Color color, ILayer layer, ILineStyle lineStyle)
			: base(curve)
		{
			this.color = color;
			this.layer = layer;
			this.lineStyle = lineStyle;
		}
	}
}
