using OblaLio.Annotations;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Converts between text fit values and bounding box limits.
  /// </summary>
  internal static class TextFitHelper
  {
    /// <summary>
    /// Converts a given <see cref="BBoxLimits"/> value to its equivalent <see cref="TextFit"/> value.
    /// </summary>
    /// <param name="limits">The <see cref="BBoxLimits"/> value to convert.</param>
    /// <returns>A <see cref="TextFit"/> value that is equivalent to the given <see cref="BBoxLimits"/> value.</returns>
    public static TextFit ToExternal(this BBoxLimits limits)
    {
      // Each member maps to the member of the same name, and any other value falls back to None.
      switch (limits)
      {
        case BBoxLimits.None:
          return TextFit.None;
        case BBoxLimits.Wrap:
          return TextFit.Wrap;
        case BBoxLimits.Scale:
          return TextFit.Scale;
        case BBoxLimits.Stretch:
          return TextFit.Stretch;
      }
      return TextFit.None;
    }

    /// <summary>
    /// Converts a given <see cref="TextFit"/> value to its equivalent <see cref="BBoxLimits"/> value.
    /// </summary>
    /// <param name="fit">The <see cref="TextFit"/> value to convert.</param>
    /// <returns>A <see cref="BBoxLimits"/> value that is equivalent to the given <see cref="TextFit"/> value.</returns>
    public static BBoxLimits ToInternal(this TextFit fit)
    {
      // Unmapped or out-of-range values become BBoxLimits.None, so the text gets no fit constraint
      // instead of raising an error.
      switch (fit)
      {
        case TextFit.None:
          return BBoxLimits.None;
        case TextFit.Wrap:
          return BBoxLimits.Wrap;
        case TextFit.Scale:
          return BBoxLimits.Scale;
        case TextFit.Stretch:
          return BBoxLimits.Stretch;
      }
      return BBoxLimits.None;
    }
  }
}
