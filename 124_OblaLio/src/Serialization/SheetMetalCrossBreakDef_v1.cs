/*
 * Reads the creases of a stored sheet-metal cross break as an array of trimmed curves and yields a
 * SheetMetalCrossBreakDef. GetRealObject builds it from this proxy once and then returns the
 * cached one, and SetObjectData hands the proxy to an existing SheetMetalCrossBreakDef.
 */
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalCrossBreakDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal ITrimmedCurve[] creases;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ITrimmedCurve[]>(info, "creases", out this.creases);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalCrossBreakDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalCrossBreakDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalCrossBreakDef def;

    public SheetMetalCrossBreakDef_v1()
    {
    }
  }
}
