using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  /// <summary>
  /// Proxy with no saved fields for an abstract units definition.
  /// </summary>
  class ObjectUnitsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((ObjectUnitsDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Always throws; derived proxies create the concrete object.
    /// </summary>
    public object GetRealObject()
    {
      throw Error.AbstractMemberException(this);
    }
  }
}
