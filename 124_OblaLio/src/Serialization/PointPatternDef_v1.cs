/*
 * Reads a stored point pattern's base and transform matrix into fields. GetRealObject builds one
 * PointPatternDef from this proxy on its first call and returns that cached instance afterwards,
 * while SetObjectData passes the proxy to a given PointPatternDef.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class PointPatternDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal PatternBase patternBase;
    internal Matrix transform;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<PatternBase>(info, "patternBase", out this.patternBase);
      GetValue<Matrix>(info, "transform", out this.transform);
    }

    public void SetObjectData(object obj)
    {
      ((PointPatternDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new PointPatternDef((IDeserializationProxy) this);
      return this.def;
    }

    private PointPatternDef def;

    public PointPatternDef_v1()
    {
    }
  }
}
