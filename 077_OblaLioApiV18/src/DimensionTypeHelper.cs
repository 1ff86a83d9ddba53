/*
 * Maps a scripting PublishedUnits value to the public DimensionType reported by
 * ReplayParameter.Type: Angle, Area and Length become Angular, Area and Linear, and every other
 * value is reported as Unitless instead of throwing.
 */
#pragma warning disable 1591 // do not require xml doc comments
namespace OblaLio.Api.V18
{
  using OblaLio.Scripting;
  static class DimensionTypeHelper
  {
    public static DimensionType GetExternal(this OblaLio.ViewModels.Script.PublishedUnits type)
    {
      switch (type)
      {
        case OblaLio.ViewModels.Script.PublishedUnits.Angle:
          return DimensionType.Angular;
        case OblaLio.ViewModels.Script.PublishedUnits.Area:
          return DimensionType.Area;
        case OblaLio.ViewModels.Script.PublishedUnits.Length:
          return DimensionType.Linear;
      }
      return DimensionType.Unitless;
    }
  }
}
