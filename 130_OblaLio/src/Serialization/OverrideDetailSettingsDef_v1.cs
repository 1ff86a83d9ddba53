using System;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  /// <summary>
  /// Proxy that reads the override detail settings of an object.
  /// </summary>
  class OverrideDetailSettingsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    OverrideDetailSettingsDef def = null;

    //Version 148 data
    internal UserDetailSettings overrideSettings = null;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "overrideSettings", out this.overrideSettings);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((OverrideDetailSettingsDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Gets the real object.
    /// </summary>
    /// <returns></returns>
    public object GetRealObject()
    {
      // The definition is built once and cached, so every reference shares the same instance.
      if (def == null)
        def = new OverrideDetailSettingsDef(this);
      return def;
    }
  }
}
