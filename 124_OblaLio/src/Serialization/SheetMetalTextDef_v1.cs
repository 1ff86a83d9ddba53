/*
 * Carries a sheet metal text's plane, a proxy face moniker, a list of object ids each paired with
 * a text type, and a single text type. Deserialize reads the four entries by key. GetRealObject
 * builds the SheetMetalTextDef once from this proxy and caches it, and SetObjectData applies the
 * proxy to an existing text.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Serialization
{
  internal class SheetMetalTextDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.SheetMetal.SheetMetalTextDef def;
    internal IPlane plane;
    internal IMoniker<INominalFace> proxy;
    internal Pair<ObjectId, ExtensibleEnum<OblaLio.SheetMetal.SheetMetalTextType>>[] types;
    internal ExtensibleEnum<OblaLio.SheetMetal.SheetMetalTextType> type;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // No type argument is written here; C# infers IPlane from the out parameter, so changing the
      // field's type changes what is read.
      DeserializationProxy.GetValue(info, "plane", out this.plane);
      DeserializationProxy.GetValue<IMoniker<INominalFace>>(info, "proxy", out this.proxy);
      DeserializationProxy.GetValue<Pair<ObjectId, ExtensibleEnum<OblaLio.SheetMetal.SheetMetalTextType>>[]>(info, "types", out this.types);
      DeserializationProxy.GetValue<ExtensibleEnum<OblaLio.SheetMetal.SheetMetalTextType>>(info, "type", out this.type);
    }

    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalTextDef) obj).SetObjectData(this);

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new OblaLio.SheetMetal.SheetMetalTextDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.def;
    }
  }
}
