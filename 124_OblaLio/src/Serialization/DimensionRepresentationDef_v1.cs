/*
 * Holds the values of one stored dimension representation while it is read, then supplies the
 * DimensionRepresentationDef built from them. Deserialize copies each named entry from the
 * SerializationInfo into the matching field through the inherited GetValue. GetRealObject builds
 * the real object once from this proxy. SetObjectData hands the proxy to a
 * DimensionRepresentationDef so it can take the values.
 */
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class DimensionRepresentationDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal DimensionTolerance tolerance;
    internal IDerivedGeometry[] derivedGeometries;
    internal bool isBasic;
    internal AxisId axisId;
    internal bool isAngular;
    internal IMoniker<INominalFace> nominalFaceMoniker;
    internal IMoniker<INominalFace> secondNominalFaceMoniker;
    internal IMoniker<IDatumTarget> datumTargetMoniker;
    internal bool patternStepX;
    internal bool patternStepY;
    internal bool patternStepAngle;
    internal bool compositeFeatureRadius;
    internal bool compositeFeatureWidth;
    internal bool distanceToAxis;
    internal bool datumAxisTargetsSetsStepAngle;
    internal double? lockedValue;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<DimensionTolerance>(info, "tolerance", out this.tolerance);
      GetValue<IDerivedGeometry[]>(info, "derivedGeometries", out this.derivedGeometries);
      GetValue(info, "isBasic", out this.isBasic);
      GetValue<AxisId>(info, "axisId", out this.axisId);
      GetValue(info, "isAngular", out this.isAngular);
      GetValue<IMoniker<INominalFace>>(info, "nominalFaceMoniker", out this.nominalFaceMoniker);
      GetValue<IMoniker<INominalFace>>(info, "secondNominalFaceMoniker", out this.secondNominalFaceMoniker);
      GetValue<IMoniker<IDatumTarget>>(info, "datumTargetMoniker", out this.datumTargetMoniker);
      GetValue(info, "patternStepX", out this.patternStepX);
      GetValue(info, "patternStepY", out this.patternStepY);
      GetValue(info, "patternStepAngle", out this.patternStepAngle);
      GetValue(info, "compositeFeatureRadius", out this.compositeFeatureRadius);
      GetValue(info, "compositeFeatureWidth", out this.compositeFeatureWidth);
      GetValue(info, "distanceToAxis", out this.distanceToAxis);
      GetValue(info, "datumAxisTargetsSetsStepAngle", out this.datumAxisTargetsSetsStepAngle);
      GetValue<double?>(info, "lockedValue", out this.lockedValue);
      // An axis read as AxisId.None is turned into AxisId.Normal, so after Deserialize the field
      // never holds None; any other value is kept as read.
      if (this.axisId != AxisId.None)
        return;
      this.axisId = AxisId.Normal;
    }

    /// <summary>
    /// The direct cast throws InvalidCastException when obj is not a DimensionRepresentationDef.
    /// </summary>
    public void SetObjectData(object obj)
    {
      ((DimensionRepresentationDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// The result is cached in def: the first call constructs it from this proxy and every later
    /// call returns that same instance, so all callers of one proxy share one object.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new DimensionRepresentationDef((IDeserializationProxy) this);
      return this.def;
    }

    private DimensionRepresentationDef def;

    public DimensionRepresentationDef_v1()
    {
    }
  }
}
