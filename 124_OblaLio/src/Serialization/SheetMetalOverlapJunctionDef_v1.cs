/*
 * Carries only the overlap type of a sheet metal overlap junction. Deserialize reads that one
 * entry. GetRealObject creates a SheetMetalOverlapJunctionDef from this proxy on the first call
 * and returns the same instance afterwards, while SetObjectData applies the proxy to an existing
 * one.
 */
using OblaLio;
using OblaLio.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Serialization
{
  internal class SheetMetalOverlapJunctionDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.SheetMetal.SheetMetalOverlapJunctionDef def;
    internal ExtensibleEnum<OblaLio.SheetMetal.SheetMetalOverlapJunctionType> overlapType;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) => DeserializationProxy.GetValue<ExtensibleEnum<OblaLio.SheetMetal.SheetMetalOverlapJunctionType>>(info, "overlapType", out this.overlapType);

    /// <summary>
    /// The cast throws InvalidCastException if obj is not a SheetMetalOverlapJunctionDef, before
    /// any data is applied.
    /// </summary>
    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalOverlapJunctionDef) obj).SetObjectData(this);

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new OblaLio.SheetMetal.SheetMetalOverlapJunctionDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.def;
    }
  }
}
