/*
 * Carries sheet metal behaviour settings between serialized data and a SheetMetalBehaviorDef:
 * thickness, inner radius and its scaling, K-factor and its type, bend table and flatten form
 * type. Deserialize reads each of the seven non-obsolete fields by key. GetRealObject creates and
 * caches the real object from this proxy on first call, and SetObjectData passes the proxy to an
 * existing object instead.
 */
using OblaLio.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Serialization
{
  internal class SheetMetalBehaviorDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.SheetMetal.SheetMetalBehaviorDef def;
    internal double thickness;
    internal double innerRadius;
    [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.Release5Dev2)]
    internal ExtensibleEnum<OblaLio.SheetMetal.SheetMetalScalingOptions> innerRadiusScaling;
    internal ExtensibleEnum<KFactorType> kFactorType;
    internal double kFactor;
    internal string bendTable;
    internal ExtensibleEnum<FlattenFormType> flattenFormType;
    /// <summary>
    /// Deserialize never fills the three fields marked Obsolete (state, otherPart and
    /// unfoldAnchorFace), so they keep their default values after it runs.
    /// </summary>
    [Obsolete]
    internal string state;
    [Obsolete]
    internal IMoniker<OblaLio.IPart> otherPart;
    [Obsolete]
    internal IMoniker<INominalFace> unfoldAnchorFace;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // Each key string must match the one the data was written with, or the stored value will not
      // reach its field.
      DeserializationProxy.GetValue<double>(info, "thickness", out this.thickness);
      DeserializationProxy.GetValue<double>(info, "innerRadius", out this.innerRadius);
      DeserializationProxy.GetValue<ExtensibleEnum<OblaLio.SheetMetal.SheetMetalScalingOptions>>(info, "innerRadiusScaling", out this.innerRadiusScaling);
      DeserializationProxy.GetValue<ExtensibleEnum<KFactorType>>(info, "kFactorType", out this.kFactorType);
      DeserializationProxy.GetValue<double>(info, "kFactor", out this.kFactor);
      DeserializationProxy.GetValue<string>(info, "bendTable", out this.bendTable);
      DeserializationProxy.GetValue<ExtensibleEnum<FlattenFormType>>(info, "flattenFormType", out this.flattenFormType);
    }

    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalBehaviorDef) obj).SetObjectData(this);

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new OblaLio.SheetMetal.SheetMetalBehaviorDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.def;
    }
  }
}
