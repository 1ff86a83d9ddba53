/*
 * Reads one stored flag, isNameLocked, and exposes it as a RootCaptionDef. GetRealObject builds
 * that object from this proxy on first use and returns the same one afterwards, and SetObjectData
 * passes the proxy to a given RootCaptionDef.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class RootCaptionDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal bool isNameLocked;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue(info, "isNameLocked", out this.isNameLocked);
    }

    public void SetObjectData(object obj)
    {
      ((RootCaptionDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new RootCaptionDef((IDeserializationProxy) this);
      return this.def;
    }

    private RootCaptionDef def;

    public RootCaptionDef_v1()
    {
    }
  }
}
