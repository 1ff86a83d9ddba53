/*
 * Extension methods mapping between the internal TextAlignType and the public TextAlignment for
 * Left, Center and Right.
 */
using OblaLio.Annotations;

namespace OblaLio.Api.V9
{
  internal static class TextAlignmentHelper
  {
    public static TextAlignment ToExternal(this TextAlignType alignment)
    {
      switch (alignment)
      {
        case TextAlignType.Left:
          return TextAlignment.Left;
        case TextAlignType.Center:
          return TextAlignment.Center;
        case TextAlignType.Right:
          return TextAlignment.Right;
      }
      // Any other value, such as an undefined integer cast to the enum, returns Left instead of
      // throwing.
      return TextAlignment.Left;
    }

    public static TextAlignType ToInternal(this TextAlignment alignment)
    {
      switch (alignment)
      {
        case TextAlignment.Left:
          return TextAlignType.Left;
        case TextAlignment.Center:
          return TextAlignType.Center;
        case TextAlignment.Right:
          return TextAlignType.Right;
      }
      // Values outside the three handled cases also return Left.
      return TextAlignType.Left;
    }
  }
}
