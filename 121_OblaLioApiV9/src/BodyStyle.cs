/*
 * Type of IDesignBody.Style; Opaque has the value zero, so it is the default.
 */
namespace OblaLio.Api.V9
{
  public enum BodyStyle
  {
    Opaque,
    Transparent,
    Metal
  }
}
