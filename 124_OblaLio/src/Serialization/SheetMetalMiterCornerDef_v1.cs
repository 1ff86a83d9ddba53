/*
 * Reads a stored sheet-metal miter corner's type and face monikers and yields the
 * SheetMetalMiterCornerDef built from them.
 */
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalMiterCornerDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] faces;
    internal ExtensibleEnum<SheetMetalMiterCornerType> type;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ExtensibleEnum<SheetMetalMiterCornerType>>(info, "type", out this.type);
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
    }

    /// <summary>
    /// Fails with a cast exception unless obj is a SheetMetalMiterCornerDef.
    /// </summary>
    public void SetObjectData(object obj)
    {
      ((SheetMetalMiterCornerDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// The object is built from this proxy only while def is null, so every call after the first
    /// returns the same SheetMetalMiterCornerDef.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalMiterCornerDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalMiterCornerDef def;

    public SheetMetalMiterCornerDef_v1()
    {
    }
  }
}
