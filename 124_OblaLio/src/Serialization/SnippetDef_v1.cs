/*
 * Reads a stored snippet's reference face moniker and its point, and yields a SnippetDef.
 * GetRealObject builds it from this proxy on the first call and returns that same object later,
 * while SetObjectData hands the proxy to a given SnippetDef.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SnippetDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal IMoniker<INominalFace> referenceFace;
    internal Point3D point;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<IMoniker<INominalFace>>(info, "referenceFace", out this.referenceFace);
      GetValue<Point3D>(info, "point", out this.point);
    }

    public void SetObjectData(object obj)
    {
      ((SnippetDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SnippetDef((IDeserializationProxy) this);
      return this.def;
    }

    private SnippetDef def;

    public SnippetDef_v1()
    {
    }
  }
}
