/*
 * Reads a stored sheet-metal gusset's type, frame and face monikers into fields and yields the
 * SheetMetalGussetDef built from them.
 */
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalGussetDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] faces;
    internal ExtensibleEnum<SheetMetalGussetType> type;
    internal IFrame frame;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ExtensibleEnum<SheetMetalGussetType>>(info, "type", out this.type);
      GetValue<IFrame>(info, "frame", out this.frame);
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
    }

    /// <summary>
    /// The direct cast throws InvalidCastException when obj is not a SheetMetalGussetDef.
    /// </summary>
    public void SetObjectData(object obj)
    {
      ((SheetMetalGussetDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// def starts null, so the first call builds the SheetMetalGussetDef from this proxy and every
    /// later call returns that same object.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalGussetDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalGussetDef def;

    public SheetMetalGussetDef_v1()
    {
    }
  }
}
