/*
 * Explicit values 0 to 4 fix the integer code of each unit.
 */
namespace OblaLio.Api.V9
{
  public enum AcisUnits
  {
    Meters = 0,
    Centimeters = 1,
    Millimeters = 2,
    Feet = 3,
    Inches = 4
  }
}
