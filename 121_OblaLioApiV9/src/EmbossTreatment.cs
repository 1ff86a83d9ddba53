/*
 * Two treatments: Offset is 0, so it is the default, and Shift is 1.
 */
namespace OblaLio.Api.V9
{
  public enum EmbossTreatment
  {
    Offset,
    Shift,
  }
}
