/*
 * Reads a stored reference image into fields and yields the RefImageDef built from them: its
 * frame, anchor, transparency, textured points, color keys, sizing, visibility, lock state and
 * wrap data. Which image fields are read depends on the static RefImageDef.SaveImageWithDef flag,
 * so that flag must be set before Deserialize runs. GetRealObject creates the RefImageDef once
 * from this proxy and returns the cached one afterwards.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class RefImageDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    /// <summary>
    /// Marked to be written as an XML attribute rather than an element, like targetSource below.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute]
    internal string targetImage;
    internal Frame frame;
    internal Point3D anchor;
    internal float transparency;
    internal Point3DTextured[] points;
    internal int[] colorKeys;
    internal bool keepAspect;
    internal bool stickyAnchor;
    internal double initialWidth;
    internal double initialHeight;
    internal bool? visible;
    internal int createdInVersion;
    internal string targetSourceName;
    internal byte[] targetImageData;
    [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.R19)]
    [XmlAlwaysAllowUnknownDataInField]
    internal ExtensibleEnum<RefImageLock> locked;
    [System.Xml.Serialization.XmlAttribute]
    [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.R19)]
    internal string targetSource;
    internal RefImageWrapDataDef wrapDataDef;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      // With SaveImageWithDef set, the image comes from the embedded bytes and source name;
      // otherwise it comes from the targetImage and targetSource strings. Only one pair is read,
      // so on a new proxy the other pair's fields stay null after this call.
      if (RefImageDef.SaveImageWithDef)
      {
        GetValue<byte[]>(info, "targetImageData", out this.targetImageData);
        GetValue<string>(info, "targetSourceName", out this.targetSourceName);
      }
      else
      {
        GetValue<string>(info, "targetImage", out this.targetImage);
        GetValue<string>(info, "targetSource", out this.targetSource);
      }
      GetValue<Frame>(info, "frame", out this.frame);
      GetValue<Point3D>(info, "anchor", out this.anchor);
      GetValue<float>(info, "transparency", out this.transparency);
      GetValue<Point3DTextured[]>(info, "points", out this.points);
      GetValue<int[]>(info, "colorKeys", out this.colorKeys);
      GetValue(info, "keepAspect", out this.keepAspect);
      GetValue<ExtensibleEnum<RefImageLock>>(info, "locked", out this.locked);
      GetValue(info, "stickyAnchor", out this.stickyAnchor);
      GetValue(info, "initialWidth", out this.initialWidth);
      GetValue(info, "initialHeight", out this.initialHeight);
      GetValue<bool?>(info, "visible", out this.visible);
      GetValue<RefImageWrapDataDef>(info, "wrapDataDef", out this.wrapDataDef);
      GetValue(info, "createdInVersion", out this.createdInVersion);
    }

    public void SetObjectData(object obj)
    {
      ((RefImageDef)obj).SetObjectData(this);
    }

    /// <summary>
    /// Builds the RefImageDef only while def is null, so repeated calls return one shared instance.
    /// </summary>
    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new RefImageDef((IDeserializationProxy) this);
      return this.def;
    }

    private RefImageDef def;

    public RefImageDef_v1()
    {
    }
  }
}
