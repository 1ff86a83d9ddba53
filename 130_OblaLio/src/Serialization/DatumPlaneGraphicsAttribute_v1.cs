using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  /// <summary>
  /// Proxy that reads the display state and the three colours of a datum plane.
  /// </summary>
  internal class DatumPlaneGraphicsAttribute_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal ExtensibleEnum<DatumPlaneGraphicsAttribute.State> State;
    /// <summary>
    /// The colours stay empty when their fields are missing from the file; the attribute receives
    /// them as they are.
    /// </summary>
    internal ColorValue FillColor = ColorValue.Empty;
    internal ColorValue OutlineColor = ColorValue.Empty;
    internal ColorValue ClipFaceColor = ColorValue.Empty;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "State", out this.State);
      GetValue(info, "FillColor", out this.FillColor);
      GetValue(info, "OutlineColor", out this.OutlineColor);
      GetValue(info, "ClipFaceColor", out this.ClipFaceColor);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((DatumPlaneGraphicsAttribute)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      return new DatumPlaneGraphicsAttribute(this);
    }
  }
}
