/*
 * Builds a drawing view's scale object from its numeric scale and scale format, and turns a scale
 * back into display text. Fractional formats become "numerator:denominator" and any other scale
 * becomes a decimal.
 */
namespace OblaLio.Api.V19
{
	using OblaLio.Geometry;
	using OblaLio.Scripting;
	using System;

	static class DrawingViewScaleHelper
	{
        public static DrawingViewScale GetDrawingViewScale(this IHasViewScale subject)
		{
			double scale = subject.Scale;
            var scaleFormat = subject.ScaleFormat as OblaLio.Annotations.FractionalScaleFormatBase;

            if (scaleFormat != null)
            {
                double denominator = scaleFormat.Denominator;
                // Numerator is the scale times the format's denominator, rounded. For example,
                // scale 0.5 with denominator 4 gives 2, so the result is 2:4. The denominator is
                // truncated to an int.
                return new FractionalViewScale((int)Math.Round(scale * denominator), (int)denominator);
            }

            return new DecimalViewScale(scale);
		}

		public static string GetUserText(this DrawingViewScale scale)
		{
            FractionalViewScale fractionalScale = scale as FractionalViewScale;
            if (fractionalScale == null)
            {
                // Non-fractional scales use the default number formatting of the current culture.
                return scale.Scale.ToString();
            }
            else
            {
                return string.Format("{0}:{1}",
                    fractionalScale.Numerator,
                    fractionalScale.Denominator);
            }
		}
	}
}
