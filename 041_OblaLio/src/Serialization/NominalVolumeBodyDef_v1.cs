/*
 * Restores a saved volume body definition: cap edges, faces and bodies, contributing bodies, a
 * seed face with a nullable seed point, three boolean options, and face and edge maps. Deserialize
 * reads eleven keyed entries in an order that differs from the field declarations, with capFaces
 * read second. GetRealObject builds the NominalVolumeBodyDef from this proxy once and caches it,
 * and SetObjectData passes the proxy to an existing instance.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class NominalVolumeBodyDef_v1 : DeserializationProxy, IDeserializationProxy
  {
    private NominalVolumeBodyDef def;

    internal IMoniker<INominalEdge>[] capEdges;
    internal IMoniker<INominalBody>[] capBodies;
    internal IMoniker<INominalBody>[] contributingBodies;
    internal IMoniker<INominalFace> seedFace;
    /// <summary>
    /// XmlIntroducedIn tags this field and the attributed fields after it with a value from
    /// BuildVersion.MajorReleaseVersions. The untagged fields carry no such marker.
    /// </summary>
    [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.OblaLio2006)]
    internal Point3D? seedPoint;
    [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.OblaLio2015)]
    internal bool merge;
    [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.OblaLio2015)]
    internal bool imprintEdges;
    [XmlIntroducedIn(BuildVersion.MajorReleaseVersions.OblaLio2018)]
    internal bool createShareTopology;

		/// <summary>
		/// Declared apart from the other cap arrays and tagged with its own release value, but read
		/// right after capEdges in Deserialize.
		/// </summary>
		[XmlIntroducedIn(BuildVersion.MajorReleaseVersions.OblaLio2021)]
		internal IMoniker<INominalFace>[] capFaces;

		internal KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>[] faceMap;
    internal KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>[] edgeMap;

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue<IMoniker<INominalEdge>[]>(info, "capEdges", out this.capEdges);
      GetValue<IMoniker<INominalFace>[]>(info, "capFaces", out this.capFaces);
      GetValue<IMoniker<INominalBody>[]>(info, "capBodies", out this.capBodies);
      GetValue<IMoniker<INominalBody>[]>(info, "contributingBodies", out this.contributingBodies);
      GetValue<IMoniker<INominalFace>>(info, "seedFace", out this.seedFace);
      GetValue<Point3D?>(info, "seedPoint", out this.seedPoint);
      GetValue<bool>(info, "merge", out this.merge);
      GetValue<bool>(info, "imprintEdges", out this.imprintEdges);
      GetValue<bool>(info, "createShareTopology", out this.createShareTopology);
      GetValue<KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>[]>(info, "faceMap", out this.faceMap);
      GetValue<KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>[]>(info, "edgeMap", out this.edgeMap);
    }

    public void SetObjectData(object obj)
    {
      ((NominalVolumeBodyDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (def == null)
      {
        def = new NominalVolumeBodyDef(this);
      }
      return def;
    }
  }
}
