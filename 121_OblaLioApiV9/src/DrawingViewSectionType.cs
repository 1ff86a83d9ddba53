/*
 * Two section kinds: Area is 0, so it is the default, and Total is 1.
 */
namespace OblaLio.Api.V9
{
  public enum DrawingViewSectionType
  {
    Area,
    Total
  }
}
