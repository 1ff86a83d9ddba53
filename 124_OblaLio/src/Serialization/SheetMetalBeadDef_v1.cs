/*
 * Reads a stored sheet-metal bead's type, its path of trimmed curves and the monikers of its
 * faces, and turns them into a SheetMetalBeadDef built from this proxy.
 */
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalBeadDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] faces;
    internal ITrimmedCurve[] path;
    internal ExtensibleEnum<SheetMetalBeadType> type;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ExtensibleEnum<SheetMetalBeadType>>(info, "type", out this.type);
      GetValue<ITrimmedCurve[]>(info, "path", out this.path);
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
    }

    /// <summary>
    /// The direct cast throws InvalidCastException when obj is not a SheetMetalBeadDef.
    /// </summary>
    public void SetObjectData(object obj)
    {
      ((SheetMetalBeadDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Creates the SheetMetalBeadDef only when def is still null, so repeated calls return one
    /// shared instance.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalBeadDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalBeadDef def;

    public SheetMetalBeadDef_v1()
    {
    }
  }
}
