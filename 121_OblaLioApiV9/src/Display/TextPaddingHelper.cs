namespace OblaLio.Api.V9.Display
{
  /// <summary>
  /// Methods to convert between the external and internal TextPadding types.
  /// </summary>
  internal static class TextPaddingHelper
  {
    public static TextPadding ToExternal(this OblaLio.Display.Padding padding)
    {
      // Padding is a struct, so there is no null case to handle, unlike the style helper.
      return new TextPadding(padding);
    }
  }
}
