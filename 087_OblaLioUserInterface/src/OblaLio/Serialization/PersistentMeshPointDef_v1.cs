/*
 * Reads the named values of a stored mesh point definition into fields and hands them on to an
 * OblaLio.PersistentMeshPointDef. Deserialize fills the fields from SerializationInfo;
 * GetRealObject then builds the real object from this proxy, and SetObjectData instead passes the
 * proxy to an existing object's own SetObjectData.
 */
using System.Runtime.Serialization;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
  internal class PersistentMeshPointDef_v1
    : DeserializationProxy, IDeserializationProxy
  {
    /// <summary>
    /// Cached by GetRealObject, so repeated calls return the same instance.
    /// </summary>
    OblaLio.PersistentMeshPointDef realObject = null;

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      // Each value is read under a key equal to the name of the field it fills.
      DeserializationProxy.GetValue(info, "hitPointCurve", out hitPointCurve);
      DeserializationProxy.GetValue(info, "hitPoint", out hitPoint);
      DeserializationProxy.GetValue(info, "facetIndex", out facetIndex);
      DeserializationProxy.GetValue(info, "p0", out p0);
      DeserializationProxy.GetValue(info, "p1", out p1);
      DeserializationProxy.GetValue(info, "p2", out p2);
      DeserializationProxy.GetValue(info, "n0", out n0);
      DeserializationProxy.GetValue(info, "n1", out n1);
      DeserializationProxy.GetValue(info, "n2", out n2);
      DeserializationProxy.GetValue(info, "code", out code);
      DeserializationProxy.GetValue(info, "distance", out distance);
      DeserializationProxy.GetValue(info, "poly", out poly);
      DeserializationProxy.GetValue(info, "facets", out facets);
      DeserializationProxy.GetValue(info, "edges", out edges);
    }

    internal OblaLio.Geometry.ITrimmedCurve hitPointCurve;
    internal OblaLio.Geometry.Point3D hitPoint;
    internal int facetIndex;
    internal OblaLio.Geometry.Point3D p0;
    internal OblaLio.Geometry.Point3D p1;
    internal OblaLio.Geometry.Point3D p2;
    internal OblaLio.Geometry.Direction n0;
    internal OblaLio.Geometry.Direction n1;
    internal OblaLio.Geometry.Direction n2;
    internal OblaLio.ExtensibleEnum<OblaLio.MeshPointCode> code;
    internal double distance;
    internal OblaLio.Geometry.Point3D[] poly;
    internal int[] facets;
    internal int[] edges;

    /// <summary>
    /// The cast throws InvalidCastException if obj is not a PersistentMeshPointDef.
    /// </summary>
    public void SetObjectData(object obj)
    {
      ((OblaLio.PersistentMeshPointDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      // Only the first call constructs; the proxy itself, with its filled fields, is passed to the
      // constructor.
      if (realObject == null)
        realObject = new OblaLio.PersistentMeshPointDef(this);
      return realObject;
    }
  }
}
