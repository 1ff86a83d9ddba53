/*
 * Reads the layer id of a stored sheet-metal marker and yields a SheetMetalMarkerDef built from
 * this proxy, created once by GetRealObject and then reused. SetObjectData passes the proxy to an
 * existing SheetMetalMarkerDef.
 */
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalMarkerDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal ObjectId layerId;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ObjectId>(info, "layerId", out this.layerId);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalMarkerDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalMarkerDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalMarkerDef def;

    public SheetMetalMarkerDef_v1()
    {
    }
  }
}
