/*
 * Proxy for reading a saved LineWeightAttribute. Deserialize fills lineWeight from the
 * "lineWeight" entry, SetObjectData passes this proxy to an existing attribute, and GetRealObject
 * builds a new attribute from it.
 */
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class LineWeightAttribute_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal LineWeight lineWeight;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "lineWeight", out this.lineWeight);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((LineWeightAttribute)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      // No instance is cached here, so each call creates a separate LineWeightAttribute from the
      // same proxy.
      return new LineWeightAttribute(this);
    }
  }
}
