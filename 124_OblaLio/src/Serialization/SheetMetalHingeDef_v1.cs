/*
 * Reads a stored sheet-metal hinge as two groups of face monikers, two frames and an optional bend
 * allowance override, and yields the SheetMetalHingeDef built from them. GetRealObject builds that
 * object from this proxy once and returns the cached one afterwards. SetObjectData passes the
 * proxy to an existing SheetMetalHingeDef.
 */
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalHingeDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace>[] faceGroup1;
    internal IMoniker<INominalFace>[] faceGroup2;
    internal IFrame frame1;
    internal IFrame frame2;
    /// <summary>
    /// Null means no override was stored, while a value of zero is still an override.
    /// </summary>
    internal double? overrideBendAllowance;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<double?>(info, "overrideBendAllowance", out this.overrideBendAllowance);
      GetValue<IMoniker<INominalFace>[]>(info, "faceGroup1", out this.faceGroup1);
      GetValue<IMoniker<INominalFace>[]>(info, "faceGroup2", out this.faceGroup2);
      GetValue<IFrame>(info, "frame1", out this.frame1);
      GetValue<IFrame>(info, "frame2", out this.frame2);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalHingeDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalHingeDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalHingeDef def;

    public SheetMetalHingeDef_v1()
    {
    }
  }
}
