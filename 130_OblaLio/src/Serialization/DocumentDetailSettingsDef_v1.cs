using System;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  /// <summary>
  /// Proxy that reads document-wide detail settings.
  /// </summary>
  class DocumentDetailSettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    DocumentDetailSettingsDef def = null;

    //Version 148 data
    internal UserDetailSettings settings = null;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "settings", out this.settings);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((DocumentDetailSettingsDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Gets the real object.
    /// </summary>
    /// <returns></returns>
    public object GetRealObject()
    {
      // The definition is created once and cached, so callers share one instance.
      if (def == null)
        def = new DocumentDetailSettingsDef(this);
      return def;
    }
  }
}
