/*
 * Holds the parameters of a groove weld on top of the entities and curves kept by AWeldData. The
 * internal fields are written by WeldDataFactory.makeGrooveData from its numeric array and only
 * read through the properties here. The copy constructor copies each of the six groove fields
 * after the base copy, and Clone uses it to return a separate GrooveWeldData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Modeler
{
  public partial class GrooveWeldData : AWeldData
  {
    internal double buttWidth, faceOffset, trajectoryLength, penetration;
    internal int sides;
    internal GrooveWeldType type;

    internal GrooveWeldData(IList<ITopology> entities, IList<ITrimmedCurve> curves) : base(entities, curves) {}

    public GrooveWeldData(GrooveWeldData other) : base(other)
    {
      this.buttWidth = other.buttWidth;
      this.faceOffset = other.faceOffset;
      this.trajectoryLength = other.trajectoryLength;
      this.penetration = other.penetration;
      this.sides = other.sides;
      this.type = other.type;
    }

    public override WeldType Type
    {
      get { return WeldType.Groove; }
    }

    public GrooveWeldType GrooveType
    {
      get { return type; }
    }

    public double TrajectoryLength
    {
      get { return trajectoryLength; }
    }

    public double Penetration
    {
      get { return penetration; }
    }

    public double FaceOffset
    {
      get { return faceOffset; }
    }

    public double ButtWidth
    {
      get { return buttWidth; }
    }

    public int Sides
    {
      get { return sides; }
    }

    protected override void GetObjectDataImpl(SerializationInfo info, StreamingContext context)
    {
      throw new NotImplementedException();
    }

    public override AWeldData Clone()
    {
      return new GrooveWeldData(this);
    }

    /// <summary>
    /// Enum values run one above the factory's groove codes: code -1 maps to None (0), and code 2
    /// maps to Bevel (3).
    /// </summary>
    public enum GrooveWeldType : int
    {
      None = 0, Square = 1, V = 2, Bevel = 3, U = 4, J = 5, FlaredV = 6, FlaredBevel = 7, Y = 8, HQ = 9
    }
  }
}
