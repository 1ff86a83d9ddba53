/*
 * Reads a stored pattern member's curve moniker and its percent value, and turns them into a
 * PointPatternMemberDef. GetRealObject constructs it from this proxy once and then reuses it,
 * while SetObjectData gives the proxy to an existing PointPatternMemberDef.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class PointPatternMemberDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<ICurveTransformGenerator> curveMoniker;
    internal double percent;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<IMoniker<ICurveTransformGenerator>>(info, "curveMoniker", out this.curveMoniker);
      // percent is read as a plain double, and no range is checked here.
      GetValue(info, "percent", out this.percent);
    }

    public void SetObjectData(object obj)
    {
      ((PointPatternMemberDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new PointPatternMemberDef((IDeserializationProxy) this);
      return this.def;
    }

    private PointPatternMemberDef def;

    public PointPatternMemberDef_v1()
    {
    }
  }
}
