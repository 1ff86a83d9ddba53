/*
 * Converts between the internal AngularUnits enumeration and the public AngleUnit enumeration, as
 * extension methods used by unit-system wrappers such as ImperialUnits. The two switches mirror
 * each other, so a value converted one way and back comes out unchanged, and any value outside the
 * four listed cases throws through Error.UnexpectedCase rather than falling back to a default.
 */
#pragma warning disable 1591 // do not require xml doc comments
namespace OblaLio.Api.V18
{
  using OblaLio.Numeric;

  internal static class AngleUnitHelper
  {
    public static AngleUnit ToExternal(this AngularUnits type)
    {
      switch (type)
      {
        case AngularUnits.dms:
          return AngleUnit.DegreesMinutesSeconds;
        case AngularUnits.degrees:
          return AngleUnit.Degrees;
        // The internal minutes value maps to DegreesMinutes; the reverse case in ToInternal must
        // stay in step with it.
        case AngularUnits.minutes:
          return AngleUnit.DegreesMinutes;
        case AngularUnits.radians:
          return AngleUnit.Radians;
      }
      throw Error.UnexpectedCase("Unknown angle unit.");
    }

    public static AngularUnits ToInternal(this AngleUnit unit)
    {
      switch (unit)
      {
        case AngleUnit.DegreesMinutesSeconds:
          return AngularUnits.dms;
        case AngleUnit.Degrees:
          return AngularUnits.degrees;
        case AngleUnit.DegreesMinutes:
          return AngularUnits.minutes;
        case AngleUnit.Radians:
          return AngularUnits.radians;
      }
      throw Error.UnexpectedCase("Unknown angle unit.");
    }
  }
}
