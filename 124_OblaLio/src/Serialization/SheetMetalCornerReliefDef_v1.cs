/*
 * Carries a corner relief's type, reference type, face monikers and an optional 2D-corner flag for
 * a SheetMetalCornerReliefDef. Deserialize fills the four fields by key. GetRealObject builds the
 * real object once from this proxy and caches it, while SetObjectData gives the proxy to an
 * existing object.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalCornerReliefDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.SheetMetal.SheetMetalCornerReliefDef def;
    internal ExtensibleEnum<OblaLio.SheetMetal.SheetMetalCornerReliefType> type;
    internal ExtensibleEnum<OblaLio.SheetMetal.SheetMetalReliefReferenceType> reference;
    internal OblaLio.IMoniker<OblaLio.INominalFace>[] faces;
    /// <summary>
    /// As a bool?, is2DCorner can be null as well as true or false, so code reading it must handle
    /// all three.
    /// </summary>
    internal bool? is2DCorner;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      DeserializationProxy.GetValue<ExtensibleEnum<OblaLio.SheetMetal.SheetMetalCornerReliefType>>(info, "type", out this.type);
      DeserializationProxy.GetValue<ExtensibleEnum<OblaLio.SheetMetal.SheetMetalReliefReferenceType>>(info, "reference", out this.reference);
      DeserializationProxy.GetValue<OblaLio.IMoniker<OblaLio.INominalFace>[]>(info, "faces", out this.faces);
      // nameof ties the key to the field name, so renaming is2DCorner also changes the key, which
      // then no longer matches data written under the old name.
      DeserializationProxy.GetValue<bool?>(info, nameof (is2DCorner), out this.is2DCorner);
    }

    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalCornerReliefDef) obj).SetObjectData(this);

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new OblaLio.SheetMetal.SheetMetalCornerReliefDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.def;
    }
  }
}
