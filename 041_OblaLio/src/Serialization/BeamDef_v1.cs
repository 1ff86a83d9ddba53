/*
 * Holds the fields of one saved beam definition while it is read back, then turns them into a
 * BeamDef. Deserialize copies eleven named entries from the SerializationInfo into internal
 * fields. GetRealObject builds the BeamDef from this proxy on its first call and caches it, while
 * SetObjectData hands the proxy to a BeamDef that already exists. Call Deserialize first, since
 * both later paths pass the proxy with whatever its fields hold at that moment.
 */
using OblaLio.Geometry;
using System.Drawing;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class BeamDef_v1 : DeserializationProxy, IDeserializationProxy
  {

    /// <summary>
    /// Cached result of GetRealObject, null until its first call.
    /// </summary>
    BeamDef realObject;
    internal IDerivedTrimmedCurveGeometry pathSource;
    internal ObjectId sectionSource;
    internal bool reversed;
    internal double orientation;
    internal ExtensibleEnum<SectionAnchor> anchor;
    internal ParamUV anchorLocation;
    internal Color? color;
    internal ObjectId materialId;
    internal bool rigid;
    internal ExtensibleEnum<BeamType> beamType;
    internal Direction? yDirection;

    public BeamDef_v1()
    {
    }

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue<IDerivedTrimmedCurveGeometry>(info, "pathSource", out this.pathSource);
      GetValue<ObjectId>(info, "sectionSource", out this.sectionSource);
      GetValue<bool>(info, "reversed", out this.reversed);
      GetValue<double>(info, "orientation", out this.orientation);
      GetValue<ExtensibleEnum<SectionAnchor>>(info, "anchor", out this.anchor);
      GetValue<ParamUV>(info, "anchorLocation", out this.anchorLocation);
      GetValue<Color?>(info, "color", out this.color);
      GetValue<ObjectId>(info, "materialId", out this.materialId);
      GetValue<bool>(info, "rigid", out this.rigid);
      GetValue<ExtensibleEnum<BeamType>>(info, "beamType", out this.beamType);
      GetValue<Direction?>(info, "yDirection", out this.yDirection);
    }

    /// <summary>
    /// The cast throws InvalidCastException when obj is not a BeamDef.
    /// </summary>
    public void SetObjectData(object obj)
    {
      ((BeamDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (realObject == null)
      {
        realObject = new BeamDef(this);
      }
      return realObject;
    }
  }
}
