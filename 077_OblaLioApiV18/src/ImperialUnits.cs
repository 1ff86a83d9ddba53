/*
 * Describes an imperial units system with length, mass and angle units for the public API, and
 * turns it into the internal LengthType, MassType and AngularUnits through the overridden
 * UnitsSystem properties. It can be built from public enum values or, internally, from internal
 * types. The internal constructor throws for a non-imperial length but stores a non-imperial mass
 * as null. That null only surfaces later, when the Mass getter throws NotSupportedException and
 * the MassType getter throws through Error.UnexpectedCase.
 */
#pragma warning disable 1591 // do not require xml doc comments
using OblaLio.Numeric;
using System;

namespace OblaLio.Api.V18
{
  [Serializable]
  public class ImperialUnits : UnitsSystem
  {
    private readonly ImperialLengthUnit length;
    /// <summary>
    /// Nullable because an internal mass other than pound or ounce is stored as null; the public
    /// constructor always sets a value.
    /// </summary>
    private readonly ImperialMassUnit? mass;
    private readonly AngleUnit angle;

    public ImperialUnits(ImperialLengthUnit length, ImperialMassUnit mass, AngleUnit angle)
    {
      this.length = length;
      this.mass = mass;
      this.angle = angle;
    }

    internal ImperialUnits(LengthType length, MassType mass, AngularUnits angle)
    {
      // Any LengthType outside the four imperial ones throws, so no length from another system is
      // ever stored.
      this.length = ToExternal(length);
      this.mass = ToExternal(mass);
      this.angle = AngleUnitHelper.ToExternal(angle);
    }

    private static ImperialLengthUnit ToExternal(LengthType type)
    {
      switch (type)
      {
        case LengthType.Imperial_Foot:
          return ImperialLengthUnit.Feet;
        case LengthType.Imperial_Inch:
          return ImperialLengthUnit.Inches;
        case LengthType.Imperial_Feet_Inch:
          return ImperialLengthUnit.FeetAndInches;
        case LengthType.Imperial_Mil:
          return ImperialLengthUnit.Mils;
      }
      throw Error.UnexpectedCase("Unknown length unit.");
    }

    private static LengthType ToInternal(ImperialLengthUnit unit)
    {
      switch (unit)
      {
        case ImperialLengthUnit.Feet:
          return LengthType.Imperial_Foot;
        case ImperialLengthUnit.Inches:
          return LengthType.Imperial_Inch;
        case ImperialLengthUnit.FeetAndInches:
          return LengthType.Imperial_Feet_Inch;
        case ImperialLengthUnit.Mils:
          return LengthType.Imperial_Mil;
      }
      throw Error.UnexpectedCase("Unknown length unit.");
    }

    /// <summary>
    /// Converted on each read from the stored public value rather than kept in internal form.
    /// </summary>
    internal override OblaLio.Numeric.LengthType LengthType
    {
      get { return ToInternal(this.length); }
    }

    /// <summary>
    /// Returns null instead of throwing, so a units system with imperial length and non-imperial
    /// mass can still be built.
    /// </summary>
    private static ImperialMassUnit? ToExternal(MassType type)
    {
      switch (type)
      {
        case MassType.Imperial_Pound:
          return ImperialMassUnit.Pounds;
        case MassType.Imperial_Ounce:
          return ImperialMassUnit.Ounces;
      }
      return null;
    }

    private static MassType ToInternal(ImperialMassUnit? unit)
    {
      if (!unit.HasValue)
        throw Error.UnexpectedCase("Mass units are not imperial.");
 
      switch (unit.Value)
      {
        case ImperialMassUnit.Pounds:
          return MassType.Imperial_Pound;
        case ImperialMassUnit.Ounces:
          return MassType.Imperial_Ounce;
      }
      throw Error.UnexpectedCase("Unknown mass unit.");
    }

    internal override OblaLio.Numeric.MassType MassType
    {
      get { return ToInternal(this.mass); }
    }

    internal override AngularUnits AngularUnits
    {
      get { return AngleUnitHelper.ToInternal(this.angle); }
    }

    /// <summary>
    /// Gets the type of this object.
    /// </summary>
    public override UnitsSystemType Type
    {
      // Always Imperial, whatever units were stored.
      get { return UnitsSystemType.Imperial; }
    }

    /// <summary>
    /// Gets the distance units.
    /// </summary>
    /// <value>The distance units.</value>
    public ImperialLengthUnit Length
    {
      get { return this.length; }
    }

    /// <summary>
    /// Gets the mass units.
    /// </summary>
    /// <value>The mass units.</value>
    public ImperialMassUnit Mass
    {
      get 
      {
        if (this.mass.HasValue)
          return mass.Value;
        throw new NotSupportedException("Mass units are not imperial.");
      }
    }

    /// <summary>
    /// Gets the angle units.
    /// </summary>
    /// <value>The angle units.</value>
    public AngleUnit Angle
    {
      get { return this.angle; }
    }
  }
}
