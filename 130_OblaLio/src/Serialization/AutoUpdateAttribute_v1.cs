/*
 * Proxy for reading a saved AutoUpdateAttribute: Deserialize fills the nullable autoUpdate from
 * the "autoUpdate" entry, GetRealObject builds a new attribute through AutoUpdateAttribute.Create,
 * and SetObjectData passes this proxy to an existing attribute.
 */
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  public class AutoUpdateAttribute_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal bool? autoUpdate = null;

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "autoUpdate", out autoUpdate);
    }

    public void SetObjectData(object obj)
    {
      ((AutoUpdateAttribute)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      return AutoUpdateAttribute.Create(autoUpdate);
    }
  }
}
