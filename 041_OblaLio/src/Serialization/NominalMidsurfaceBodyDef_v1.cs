/*
 * Restores a saved midsurface body definition: its overall thickness and offset type, a per-face
 * thickness table, source face pairs, and three boolean options. Deserialize reads seven keyed
 * entries. GetRealObject builds the NominalMidsurfaceBodyDef from this proxy on its first call and
 * caches it in def, and SetObjectData passes the proxy to an existing one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
  internal class NominalMidsurfaceBodyDef_v1 : DeserializationProxy, IDeserializationProxy
  {
    NominalMidsurfaceBodyDef  def;

    internal double bodyThickness;
    internal MidSurfaceOffsetType bodyOffsetType;
    internal KeyValuePair<IMoniker<INominalFace>, double>[] faceThicknessMap;
    /// <summary>
    /// Each entry maps a face reference to a Quadruple of face reference, id, face reference and
    /// id. The whole table is read as one array under sourceFacePairs, with the faces and ids
    /// paired exactly as stored.
    /// </summary>
    internal KeyValuePair<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>,ObjectId,IMoniker<INominalFace>,ObjectId>>[] sourceFacePairs;
    internal bool allowNonManifold;
    internal bool extendSurfaces;
    internal bool trimSurfaces;

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue<double>(info, "bodyThickness", out this.bodyThickness);
      GetValue<MidSurfaceOffsetType>(info, "bodyOffsetType", out this.bodyOffsetType);
      GetValue<KeyValuePair<IMoniker<INominalFace>,double>[]>(info, "faceThicknessMap", out this.faceThicknessMap);
      GetValue<KeyValuePair<IMoniker<INominalFace>, Quadruple<IMoniker<INominalFace>, ObjectId, IMoniker<INominalFace>, ObjectId>>[]>(info, "sourceFacePairs", out this.sourceFacePairs);
      GetValue<bool>(info, "allowNonManifold", out this.allowNonManifold);
      GetValue<bool>(info, "extendSurfaces", out this.extendSurfaces);
      GetValue<bool>(info, "trimSurfaces", out this.trimSurfaces);
    }

    public void SetObjectData(object obj)
    {
      ((NominalMidsurfaceBodyDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (def == null)
      {
        def = new NominalMidsurfaceBodyDef(this);
      }
      return def;
    }
  }

}
