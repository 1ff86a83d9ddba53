/*
 * Deserialization proxy for a generated part definition: Deserialize reads applyBlends into a
 * field, GetRealObject builds one GeneratedPartDef from the proxy and caches it, and SetObjectData
 * passes the proxy to that object.
 */
using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  class GeneratedPartDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
  {
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "applyBlends", out applyBlends);
    }

    public void SetObjectData(object obj)
    {
      ((GeneratedPartDef)obj).SetObjectData(this);
    }

    GeneratedPartDef realObject;

    public object GetRealObject()
    {
      if (realObject == null)
        realObject = new GeneratedPartDef(this);
      return realObject;
    }

    internal bool applyBlends;
  }
}
