namespace OblaLio.Api.V23
{
  /// <summary>
  /// Maps text alignment between the internal and public enums in both directions.
  /// </summary>
  internal static class TextAlignmentHelper
  {
    public static HorizontalAlignment ToExternal (this OblaLio.Annotations.TextAlignType alignment)
    {
      switch (alignment)
      {
        case OblaLio.Annotations.TextAlignType.TextAlignLeft:
          return HorizontalAlignment.Left;

        case OblaLio.Annotations.TextAlignType.TextAlignCenter:
          return HorizontalAlignment.Center;

        case OblaLio.Annotations.TextAlignType.TextAlignRight:
          return HorizontalAlignment.Right;

        // Any other internal value falls back to Left rather than throwing.
        default:
          return HorizontalAlignment.Left;
      }
    }

    public static OblaLio.Annotations.TextAlignType ToInternal (this HorizontalAlignment alignment)
    {
      switch (alignment)
      {
        case HorizontalAlignment.Left:
          return OblaLio.Annotations.TextAlignType.TextAlignLeft;

        case HorizontalAlignment.Center:
          return OblaLio.Annotations.TextAlignType.TextAlignCenter;

        case HorizontalAlignment.Right:
          return OblaLio.Annotations.TextAlignType.TextAlignRight;

        // Values outside the three named members, such as a cast integer, also fall back to Left.
        default:
          return OblaLio.Annotations.TextAlignType.TextAlignLeft;
      }
    }
  }
}
