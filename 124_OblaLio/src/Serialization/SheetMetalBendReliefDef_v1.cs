/*
 * Carries a bend relief's type, placement frame, depth, width and its faces, each with a face
 * type, for a SheetMetalBendReliefDef. Deserialize reads all five fields by key. GetRealObject
 * creates the real object once from this proxy and caches it, and SetObjectData hands the proxy to
 * an existing object.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalBendReliefDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.SheetMetal.SheetMetalBendReliefDef def;
    internal ExtensibleEnum<OblaLio.SheetMetal.SheetMetalBendReliefType> type;
    /// <summary>
    /// XmlIgnore keeps frame, depth and width out of XmlSerializer output, yet Deserialize below
    /// still reads all three from SerializationInfo.
    /// </summary>
    [XmlIgnore]
    internal IFrame frame;
    [XmlIgnore]
    internal double depth;
    [XmlIgnore]
    internal double width;
    /// <summary>
    /// Each pair links one face moniker to its bend relief face type. Pairs stay in stored order,
    /// and nothing here checks for the same face appearing twice.
    /// </summary>
    internal KeyValuePair<OblaLio.IMoniker<OblaLio.INominalFace>, ExtensibleEnum<OblaLio.SheetMetal.SheetMetalBendReliefFaceType>>[] faces;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      DeserializationProxy.GetValue<ExtensibleEnum<OblaLio.SheetMetal.SheetMetalBendReliefType>>(info, "type", out this.type);
      DeserializationProxy.GetValue<IFrame>(info, "frame", out this.frame);
      DeserializationProxy.GetValue<double>(info, "depth", out this.depth);
      DeserializationProxy.GetValue<double>(info, "width", out this.width);
      DeserializationProxy.GetValue<KeyValuePair<OblaLio.IMoniker<OblaLio.INominalFace>, ExtensibleEnum<OblaLio.SheetMetal.SheetMetalBendReliefFaceType>>[]>(info, "faces", out this.faces);
    }

    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalBendReliefDef) obj).SetObjectData(this);

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new OblaLio.SheetMetal.SheetMetalBendReliefDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.def;
    }
  }
}
