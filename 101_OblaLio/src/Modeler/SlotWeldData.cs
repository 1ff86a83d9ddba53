/*
 * Holds a slot weld's depth on top of the data kept by AWeldData. WeldDataFactory.makeSlotData
 * sets the internal depth field from wData[1], and Clone goes through the copy constructor to copy
 * both the base data and the depth.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Modeler
{
  public class SlotWeldData : AWeldData
  {
    internal double depth = 0.0;

    internal SlotWeldData(IList<ITopology> entities, IList<ITrimmedCurve> curves) : base(entities, curves) { }

    public SlotWeldData(SlotWeldData other) : base(other)
    {
      this.depth = other.depth;
    }

    public override WeldType Type
    {
      get { return WeldType.Plug; }
    }

    public double Depth
    {
      get { return depth; }
    }

    protected override void GetObjectDataImpl(SerializationInfo info, StreamingContext context)
    {
      throw new NotImplementedException();
    }

    public override AWeldData Clone()
    {
      return new SlotWeldData(this);
    }
  }
}
