/*
 * Holds a spot weld built from CAD data: a point count, a diameter and a penetration, added to the
 * AWeldData base. WeldDataFactory.makeSpotData fills these internal fields from wData[1] to
 * wData[3], truncating the count from a double. The copy constructor copies all three after the
 * base copy, and Clone returns that copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Modeler
{
  public class SpotCADWeldData : AWeldData
  {
    internal int nPoints;
    internal double diameter, penetration;

    internal SpotCADWeldData(IList<ITopology> entities, IList<ITrimmedCurve> curves) : base(entities, curves) { }

    public SpotCADWeldData(SpotCADWeldData other) : base(other)
    {
      this.nPoints = other.nPoints;
      this.diameter = other.diameter;
      this.penetration = other.penetration;
    }

    public override WeldType Type
    {
      get { return WeldType.Spot; }
    }

    public int NPoints
    {
      get { return nPoints; }
    }

    public double Diameter
    {
      get { return diameter; }
    }

    public double Penetration
    {
      get { return penetration; }
    }

    protected override void GetObjectDataImpl(SerializationInfo info, StreamingContext context)
    {
      throw new NotImplementedException();
    }

    public override AWeldData Clone()
    {
      return new SpotCADWeldData(this);
    }

  }
}
