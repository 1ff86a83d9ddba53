/*
 * Reads a stored sheet-metal miter's type and face monikers, then yields a SheetMetalMiterDef.
 * GetRealObject creates it from this proxy once and returns the cached instance on later calls,
 * and SetObjectData gives the proxy to an existing SheetMetalMiterDef.
 */
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalMiterDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] faces;
    internal ExtensibleEnum<SheetMetalMiterType> type;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ExtensibleEnum<SheetMetalMiterType>>(info, "type", out this.type);
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalMiterDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalMiterDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalMiterDef def;

    public SheetMetalMiterDef_v1()
    {
    }
  }
}
