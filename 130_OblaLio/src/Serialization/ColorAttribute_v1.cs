/*
 * Proxy for reading a saved ColorAttribute: Deserialize fills color from the "color" entry,
 * GetRealObject builds a new ColorAttribute from this proxy on every call, and SetObjectData
 * passes the proxy to an existing attribute.
 */
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class ColorAttribute_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    public Color color;

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue<Color>(info, "color", out this.color);
    }

    public void SetObjectData(object obj)
    {
      ((ColorAttribute)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      return new ColorAttribute(this);
    }
  }
}
