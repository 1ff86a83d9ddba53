/*
 * Converts internal padding to public TextPadding by copying all four sides.
 */
using OblaLio.Api.V19;

namespace OblaLio.Api.V19.Display
{
  internal static class TextPaddingHelper
  {
    public static TextPadding ToExternal(this OblaLio.Display.Padding padding)
    {
        return new TextPadding(padding);
    }
  }
}
