using System;

namespace OblaLio
{
  #region BomValue
  /// <summary>
  /// Base class for BOM values.
  /// </summary>
  [Serializable]
  public abstract class BomValue : IBomValue, IEquatable<IBomValue>
  {
    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <param name="units">The units.</param>
    /// <param name="createdInVersion">The version this file was originally created in.</param>
    /// <returns>System.String.</returns>
    public abstract string GetValue(OblaLio.Numeric.IUnits units, BuildVersion.MajorReleaseVersions createdInVersion);

    /// <summary>
    /// Return value without conversions/presentation.
    /// </summary>
    public abstract double? GetValue();

    /// <summary>
    /// GetBomValuehashCode
    /// </summary>
    protected abstract int GetBomValuehashCode();

    /// <summary>
    /// Initializes a new instance of the <see cref="BomValue"/> class.
    /// </summary>
    protected BomValue()
    {
    }

    #region IBomValue Members

    /// <summary>
    /// Gets whether the value is of unknown origin.
    /// Unknown values are acceptable, but can not be modified.
    /// </summary>
    public bool IsUnknownValue
    {
      [ClrDependency]
      get { return false; }
    }

    /// <summary>
    /// Determines whether the specified <see cref="IBomValue"/> is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="IBomValue"/> to compare with the current <see cref="IBomValue"/>.</param>
    /// <returns><c>true</c> if the specified <see cref="IBomValue"/> is equal to this instance; otherwise, <c>false</c>.</returns>
    public virtual bool Equals(IBomValue other)
    {
      // The base check only proves the exact runtime type matches; derived classes must then
      // compare their own fields.
      if (ReferenceEquals(this, other))
        return true;
      if (ReferenceEquals(other, null))
        return false;
      // Comparing the exact runtime type keeps a string value from ever equalling a real value,
      // and lets subclasses cast other without a check.
      if (GetType() != other.GetType())
        return false;
      return true;
    }
    #endregion // IBomValue Members

    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
      IBomValue other = obj as IBomValue;
      // Objects that are not IBomValue, including null, are never equal.
      if (other == null)
        return false;
      return Equals(other);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
    public override int GetHashCode()
    {
      return GetBomValuehashCode();
    }
  }
  #endregion // BomValue

  #region BomStringValue
  /// <summary>
  /// Class BomStringValue
  /// </summary>
  [Serializable]
  public sealed class BomStringValue : BomValue
  {
    private readonly string value;

    /// <summary>
    /// Initializes a new instance of the <see cref="BomStringValue"/> class.
    /// </summary>
    public BomStringValue()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BomStringValue"/> class.
    /// </summary>
    /// <param name="value">The value.</param>
    public BomStringValue(string value)
    {
      this.value = value;
    }

    #region IBomValue Members

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <param name="units">The units.</param>
    /// <param name="createdInVersion">The version this file was originally created in.</param>
    /// <returns>System.String.</returns>
    public override string GetValue(OblaLio.Numeric.IUnits units, BuildVersion.MajorReleaseVersions createdInVersion)
    {
      // A null string is shown as empty, so display never yields null.
      return value ?? string.Empty;
    }

    public override double? GetValue()
    {
      // Text has no numeric form, so calculations receive null for string values.
      return null;
    }

    /// <inheritdoc />
    protected override int GetBomValuehashCode()
    {
      // A null string hashes to 0, which stays consistent with Equals treating two null values as
      // equal.
      return value == null ?
        0 :
        value.GetHashCode();
    }

    /// <inheritdoc/>
    public override bool Equals(IBomValue other)
    {
      if (!base.Equals(other))
        return false;
      // The cast is sound because base.Equals has already confirmed the same exact type.
      return value == ((BomStringValue)other).value;
    }
    #endregion // IBomValue Members

    /// <inheritdoc/>
    public override string ToString()
    {
      return string.Format("{0}: {1}", base.ToString(), this.value);
    }
  }
  #endregion // BomStringValue

  #region BomRealValue
  /// <summary>
  /// Class BomRealValue
  /// </summary>
  [Serializable]
  public class BomRealValue : BomValue
  {
    private readonly ExtensibleEnum<ValueUnits> units;
    private readonly double value;

    /// <summary>
    /// Initializes a new instance of the <see cref="BomRealValue"/> class.
    /// </summary>
    public BomRealValue()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BomRealValue"/> class.
    /// </summary>
    /// <param name="units">The units.</param>
    /// <param name="value">The value.</param>
    public BomRealValue(ValueUnits units, double value)
    {
      this.units = units;
      this.value = value;
    }

    #region IBomValue Members

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <param name="inputUnits">The units.</param>
    /// <param name="createdInVersion">The version this file was originally created in.</param>
    /// <returns>System.String.</returns>
    public override string GetValue(OblaLio.Numeric.IUnits inputUnits, BuildVersion.MajorReleaseVersions createdInVersion)
    {
      // Units that are not known to the enum fall through to the plain number below, with no unit
      // symbol.
      if (!this.units.HasUnknownValue)
      {
        switch (this.units.Value)
        {
          case ValueUnits.Unitless:
            // Unitless values use the current culture's default number format.
            return value.ToString();
          case ValueUnits.Angular:
            return Numeric.Angle.Format(this.value, inputUnits);
          case ValueUnits.Length:
            // Files created in this release or earlier keep the older length format options, so
            // existing tables show the same text as before.
            if (createdInVersion <= BuildVersion.MajorReleaseVersions.Release_16R1_0) {
              return OblaLio.Numeric.Length.Format(this.value, inputUnits, true, true, false);
            }
            return Numeric.Length.Format(this.value, inputUnits, true);
          case ValueUnits.Area:
            // The area is formatted with squared length units on a local copy, so the caller's
            // units object is left unchanged.
            return Numeric.Length.Format(value, inputUnits.CreateLocalCopy().Squared, true);
          case ValueUnits.Volume:
            // The volume uses cubed length units, so 2.0 in cubed millimetres prints as a cubic
            // length rather than a plain length.
            return Numeric.Length.Format(value, inputUnits.CreateLocalCopy().Cubed, true);
          case ValueUnits.Mass:
            return OblaLio.Numeric.Mass.FormatMass(value, inputUnits, true);
          case ValueUnits.Density:
            return Numeric.Density.Format(value, true, inputUnits);
        }
      }
      // This also covers any enum member that has no case above.
      return value.ToString();
    }

    // Used by calculations.  If it is needed, it could be changed to pass in similar units as above.
    public override double? GetValue()
    {
      // The raw value is returned with no unit conversion, in the stored units.
      return this.value;
    }
    #endregion // IBomValue Members

    /// <inheritdoc/>
    public override string ToString()
    {
      return string.Format("{0}: {1} {2}", base.ToString(), this.value, this.units);
    }

    /// <inheritdoc />
    protected override int GetBomValuehashCode()
    {
      // Two values holding the same number in different units hash differently, which matches the
      // Equals check.
      return value.GetHashCode() ^ units.GetHashCode();
    }

    /// <inheritdoc/>
    public override bool Equals(IBomValue other)
    {
      if (!base.Equals(other))
        return false;
      // Exact double comparison is used, so values that differ only by rounding are not equal.
      return value == ((BomRealValue)other).value &&  units == ((BomRealValue)other).units;
    }
  }
  #endregion // BomRealValue
}
