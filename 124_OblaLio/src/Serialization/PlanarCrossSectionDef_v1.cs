/*
 * Stands in for a PlanarCrossSectionDef while serialized data is read, holding its plane
 * derivation, the last evaluated plane and its name. Deserialize fills these three fields from
 * named entries. GetRealObject then creates the PlanarCrossSectionDef once, passing this proxy to
 * its constructor, while SetObjectData applies the same proxy to an existing object instead.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class PlanarCrossSectionDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.PlanarCrossSectionDef realObject;
    internal IDerivedPlanarGeometry sectionPlaneDerivation;
    internal IPlane lastEvaluatedPlane;
    internal string name;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      DeserializationProxy.GetValue<IDerivedPlanarGeometry>(info, "sectionPlaneDerivation", out this.sectionPlaneDerivation);
      DeserializationProxy.GetValue<IPlane>(info, "lastEvaluatedPlane", out this.lastEvaluatedPlane);
      DeserializationProxy.GetValue<string>(info, "name", out this.name);
    }

    public void SetObjectData(object obj) => ((OblaLio.PlanarCrossSectionDef) obj).SetObjectData(this);

    /// <summary>
    /// After the first call the cached instance is returned, never a new one.
    /// </summary>
    public object GetRealObject()
    {
      if (this.realObject == null)
        this.realObject = new OblaLio.PlanarCrossSectionDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.realObject;
    }
  }
}
