/*
 * Reads a stored sheet-metal hem's type, an optional bend allowance override and its face
 * monikers. It then yields the SheetMetalHemDef built from this proxy, created on the first
 * GetRealObject call and reused after.
 */
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalHemDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] faces;
    internal ExtensibleEnum<SheetMetalHemType> type;
    /// <summary>
    /// Nullable, so a hem can carry no override at all; null here is distinct from an override of
    /// zero.
    /// </summary>
    internal double? overrideBendAllowance;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ExtensibleEnum<SheetMetalHemType>>(info, "type", out this.type);
      GetValue<double?>(info, "overrideBendAllowance", out this.overrideBendAllowance);
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalHemDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalHemDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalHemDef def;

    public SheetMetalHemDef_v1()
    {
    }
  }
}
