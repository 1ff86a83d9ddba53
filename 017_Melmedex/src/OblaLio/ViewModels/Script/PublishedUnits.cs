/*
 * Internal unit kinds with explicit values 0 to 11, so reordering the names keeps each number
 * unchanged.
 */
namespace OblaLio.ViewModels.Script
{
  internal enum PublishedUnits
  {
    Length = 0,
    Area = 1,
    Volume = 2,
    Angle = 3,
    Percentage = 4,
    None = 5,
    Curvature = 6,
    Double = 7,
    PositiveLength = 8,
    PositiveInteger = 9,
    PositiveDouble = 10,
    NonNegativeDouble = 11,
  }
}
