/*
 * Carries the frame, visibility and handedness of a CoordinateSystemDef read from serialized data.
 * Deserialize copies the three named entries into fields, and GetRealObject then creates the real
 * CoordinateSystemDef from this proxy, whose constructor is given access to those fields.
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
  internal class CoordinateSystemDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.CoordinateSystemDef def;
    internal IFrame frame;
    internal bool? visible;
    internal bool leftHanded;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      DeserializationProxy.GetValue<IFrame>(info, "frame", out this.frame);
      DeserializationProxy.GetValue<bool?>(info, "visible", out this.visible);
      DeserializationProxy.GetValue<bool>(info, "leftHanded", out this.leftHanded);
    }

    public void SetObjectData(object obj) => ((OblaLio.CoordinateSystemDef) obj).SetObjectData(this);

    /// <summary>
    /// The ?? with an assignment creates the object only while def is null and keeps it, so every
    /// later call returns the same instance.
    /// </summary>
    public object GetRealObject() => (object) this.def ?? (object) (this.def = new OblaLio.CoordinateSystemDef((OblaLio.Serialization.IDeserializationProxy) this));
  }
}
