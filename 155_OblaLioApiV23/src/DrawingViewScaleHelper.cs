/*
 * Extension methods turn a view's stored scale into either a fractional or a decimal scale object,
 * and format that object as text.
 */
using System;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
  internal static class DrawingViewScaleHelper
  {
    public static DrawingViewScale GetDrawingViewScale(this IHasViewScale subject)
    {
      double scale = subject.Scale;
      FractionalScaleFormatBase fractionalScale = subject.ScaleFormat as FractionalScaleFormatBase;
      if (fractionalScale != null)
      {
        double denominator = fractionalScale.Denominator;
        // The numerator is the scale times the denominator, rounded: scale 0.5 with denominator 4
        // gives 2:4. The denominator is truncated to an int.
        return new FractionalViewScale((int) Math.Round(scale * denominator), (int) denominator);
      }
      return new DecimalViewScale(scale);
    }

    public static string GetUserText(this DrawingViewScale scale)
    {
      FractionalViewScale fractionalScale = scale as FractionalViewScale;
      if (fractionalScale == null)
        return scale.Scale.ToString();
      // Fractional scales print as numerator and denominator joined by a colon, e.g. "2:4". Other
      // scales use the double's default ToString.
      return string.Format("{0}:{1}", fractionalScale.Numerator, fractionalScale.Denominator);
    }
  }
}
