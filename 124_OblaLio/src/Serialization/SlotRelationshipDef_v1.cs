/*
 * Reads a stored slot relationship's end-face monikers, its sweep trajectory as a composite curve
 * and its sweep distance, and yields the SlotRelationshipDef built from them. GetRealObject
 * creates that object from this proxy once and returns the cached one afterwards. SetObjectData
 * passes the proxy to an existing SlotRelationshipDef.
 */
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SlotRelationshipDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] endFaces;
    internal CompositeCurve sweepTrajectory;
    internal double sweepDistance;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<IMoniker<INominalFace>[]>(info, "endFaces", out this.endFaces);
      GetValue<CompositeCurve>(info, "sweepTrajectory", out this.sweepTrajectory);
      GetValue(info, "sweepDistance", out this.sweepDistance);
    }

    public void SetObjectData(object obj)
    {
      ((SlotRelationshipDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SlotRelationshipDef((IDeserializationProxy) this);
      return this.def;
    }

    private SlotRelationshipDef def;

    public SlotRelationshipDef_v1()
    {
    }
  }
}
