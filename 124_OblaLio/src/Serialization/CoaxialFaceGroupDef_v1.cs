/*
 * Stands in for a CoaxialFaceGroupDef while serialized data is read. Deserialize reads no entries,
 * so the proxy holds nothing beyond the real object it caches.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class CoaxialFaceGroupDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.CoaxialFaceGroupDef realObject;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
    }

    public void SetObjectData(object obj) => ((OblaLio.CoaxialFaceGroupDef) obj).SetObjectData(this);

    /// <summary>
    /// The first call builds the CoaxialFaceGroupDef from this proxy and stores it, so repeated
    /// calls return that same instance.
    /// </summary>
    public object GetRealObject()
    {
      if (this.realObject == null)
        this.realObject = new OblaLio.CoaxialFaceGroupDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.realObject;
    }
  }
}
