using System;
using OblaLio.Serialization;
using OblaLio.Numeric;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  /// <summary>
  /// Proxy that reads the primary, alternate and secondary units of a document.
  /// </summary>
  class DocumentUnitsDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    private DocumentUnitsDef def = null;

    //Version 148 data
    internal Units units = null;

    //Version 149 data
    internal Units alternateUnits = null;
    /// <summary>
    /// The secondary unit fields may be missing from older files and are then left null.
    /// </summary>
    internal Units unitsSecondary = null;
    internal Units alternateUnitsSecondary = null;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "units", out this.units);
      GetValue(info, "alternateUnits", out this.alternateUnits);
      GetValue(info, "unitsSecondary", out this.unitsSecondary);
      GetValue(info, "alternateUnitsSecondary", out this.alternateUnitsSecondary);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((DocumentUnitsDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Gets the real object.
    /// </summary>
    /// <returns></returns>
    public object GetRealObject()
    {
      // The definition is cached, so every reference resolves to the same instance.
      if (def == null)
        def = new DocumentUnitsDef(this);
      return def;
    }
  }
}
