namespace OblaLio.Api.V9.Display
{
  using OblaLio.Api.V9;

  /// <summary>
  /// Methods to convert between the external and internal GraphicStyle types.
  /// </summary>
  internal static class GraphicStyleHelper
  {
    /// <summary>
    /// A null host style maps to a null external style.
    /// </summary>
    public static GraphicStyle ToExternal(this OblaLio.Display.GraphicStyle style)
    {
      return (style == null) ? null : new GraphicStyle(style);
    }

    /// <summary>
    /// A null style stays null, so the host graphic is created without a style.
    /// </summary>
    public static OblaLio.Display.GraphicStyle ToInternal(this GraphicStyle style)
    {
      return (style == null) ? null : style.GetInternalStyle();
    }
  }
}
