/*
 * Carries a sheet metal marker's placement: the face it sits on, a UV parameter, a 3D point and
 * two directions. Deserialize reads these five entries by key. GetRealObject creates the
 * SheetMetalMarkerBaseDef once from this proxy and caches it, and SetObjectData passes the proxy
 * to an existing marker instead.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Serialization
{
  internal class SheetMetalMarkerBaseDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    [NonSerialized]
    private OblaLio.SheetMetal.SheetMetalMarkerBaseDef def;
    internal OblaLio.IMoniker<OblaLio.INominalFace> face;
    internal ParamUV uv;
    internal Point3D point;
    internal Direction dirU;
    internal Direction dirV;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      DeserializationProxy.GetValue<OblaLio.IMoniker<OblaLio.INominalFace>>(info, "face", out this.face);
      DeserializationProxy.GetValue<ParamUV>(info, "uv", out this.uv);
      DeserializationProxy.GetValue<Point3D>(info, "point", out this.point);
      DeserializationProxy.GetValue<Direction>(info, "dirU", out this.dirU);
      DeserializationProxy.GetValue<Direction>(info, "dirV", out this.dirV);
    }

    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalMarkerBaseDef) obj).SetObjectData(this);

    /// <summary>
    /// The result is cached in def, so every later caller gets the object made on the first call
    /// rather than a second instance.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new OblaLio.SheetMetal.SheetMetalMarkerBaseDef((OblaLio.Serialization.IDeserializationProxy) this);
      return (object) this.def;
    }
  }
}
