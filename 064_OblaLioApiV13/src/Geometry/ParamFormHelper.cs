namespace OblaLio.Api.V13.Geometry
{
  /// <summary>
  /// Methods to convert between the external and internal ParamForm types.
  /// </summary>
  internal static class ParamFormHelper
  {
    public static ParamForm ToExternal(this OblaLio.Geometry.ParamForm type)
    {
      switch (type)
      {
        case OblaLio.Geometry.ParamForm.Open:
        // Any unknown host value falls back to Open because it shares a case label with default.
        default:
          return ParamForm.Open;
        case OblaLio.Geometry.ParamForm.Closed:
          return ParamForm.Closed;
        case OblaLio.Geometry.ParamForm.Periodic:
          return ParamForm.Periodic;
      }
    }

    public static OblaLio.Geometry.ParamForm ToInternal(this ParamForm space)
    {
      switch (space)
      {
        case ParamForm.Open:
        // As in ToExternal, an unknown value maps to Open instead of throwing.
        default:
          return OblaLio.Geometry.ParamForm.Open;
        case ParamForm.Closed:
          return OblaLio.Geometry.ParamForm.Closed;
        case ParamForm.Periodic:
          return OblaLio.Geometry.ParamForm.Periodic;
      }
    }
  }
}
