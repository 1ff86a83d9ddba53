/*
 * Deserialization proxy for a blend specification definition: it reads no fields, builds the real
 * definition on the first GetRealObject call and caches it, and SetObjectData passes the proxy to
 * that object.
 */
using System.Runtime.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  class BlendSpecificationDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
  {
    BlendSpecificationDef def;

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
    }

    public void SetObjectData(object obj)
    {
      ((BlendSpecificationDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (def == null)
        def = new BlendSpecificationDef(this);
      return def;
    }
  }
}
