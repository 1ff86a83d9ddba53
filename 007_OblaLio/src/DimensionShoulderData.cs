/*
 * Holds a dimension shoulder's position and length as an immutable value, with equality that
 * matches positions exactly and lengths within the tolerance of Accuracy.EqualDoubles, so Equals
 * and both operators agree.
 */
namespace OblaLio
{
  using System;
  using OblaLio.Geometry;

  [Serializable]
  public struct DimensionShoulderData: IEquatable<DimensionShoulderData>
  {
    private ExtensibleEnum<DimensionShoulderPosition> position;
    private double length;

    public DimensionShoulderData(DimensionShoulderPosition position, double length)
    {
      this.position = (ExtensibleEnum<DimensionShoulderPosition>) position;
      this.length = length;
    }

    public DimensionShoulderPosition Position
    {
      get { return (DimensionShoulderPosition) this.position; }
    }

    public double Length
    {
      get { return this.length; }
    }

    public bool Equals(DimensionShoulderData other)
    {
      return this.position == other.position && Accuracy.EqualDoubles(this.length, other.length);
    }

    public override bool Equals(object obj)
    {
      // Null or any other type gives false before the unboxing cast.
      if( !(obj is DimensionShoulderData) ) return false;
      return this.Equals((DimensionShoulderData) obj);
    }

    public override int GetHashCode()
    {
      // Only the position is hashed, since lengths that count as equal within tolerance can differ
      // in their bits and would otherwise give equal values different hashes.
      return this.position.GetHashCode();
    }

    public override string ToString()
    {
      return "Position = " + this.position + " ,Length = " + this.length;
    }

    public static bool operator ==(DimensionShoulderData a, DimensionShoulderData b)
    {
      return a.Equals(b);
    }

    public static bool operator !=(DimensionShoulderData a, DimensionShoulderData b)
    {
      return !(a == b);
    }
  }
}
