using System;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  /// <summary>
  /// Proxy that reads document settings, currently the top view direction.
  /// </summary>
  class DocumentSettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    DocumentSettingsDef def = null;

    //Version 148 data
    internal ExtensibleEnum<TopViewDirection> topViewDirection;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "topViewDirection", out this.topViewDirection);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((DocumentSettingsDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Gets the real object.
    /// </summary>
    /// <returns></returns>
    public object GetRealObject()
    {
      // The definition is created once and cached, so repeated calls return the same object.
      if (def == null)
        def = new DocumentSettingsDef(this);
      return def;
    }
  }
}
