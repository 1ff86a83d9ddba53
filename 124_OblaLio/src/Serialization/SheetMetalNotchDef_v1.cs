/*
 * Reads a stored sheet-metal notch's type and face monikers and yields the SheetMetalNotchDef
 * built from this proxy.
 */
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalNotchDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] faces;
    internal ExtensibleEnum<SheetMetalNotchType> type;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ExtensibleEnum<SheetMetalNotchType>>(info, "type", out this.type);
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalNotchDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Creates the notch object on the first call and keeps it in def, so later calls return that
    /// same instance instead of building another.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalNotchDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalNotchDef def;

    public SheetMetalNotchDef_v1()
    {
    }
  }
}
