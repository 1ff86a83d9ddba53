/*
 * Reads a stored sheet-metal joggle's face monikers and optional bend allowance override, and
 * yields one SheetMetalJoggleDef. GetRealObject builds it from this proxy on first use and returns
 * the same instance afterwards, while SetObjectData hands the proxy to a given
 * SheetMetalJoggleDef.
 */
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalJoggleDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal double? overrideBendAllowance;
    internal IMoniker<INominalFace>[] faces;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
      GetValue<double?>(info, "overrideBendAllowance", out this.overrideBendAllowance);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalJoggleDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalJoggleDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalJoggleDef def;

    public SheetMetalJoggleDef_v1()
    {
    }
  }
}
