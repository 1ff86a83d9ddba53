/*
 * Proxy for reading a saved LineStyleAttribute. Deserialize fills lineStyleId from the
 * "lineStyleId" entry, SetObjectData passes this proxy to an existing attribute, and GetRealObject
 * builds a new attribute from it.
 */
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class LineStyleAttribute_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal LineStyleId lineStyleId;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "lineStyleId", out this.lineStyleId);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((LineStyleAttribute)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      // No instance is cached here, so each call creates a separate LineStyleAttribute from the
      // same proxy.
      return new LineStyleAttribute(this);
    }
  }
}
