/*
 * Restores a saved enclosure body aspect: its type, frame, cushion, interior treatment, references
 * to contributing bodies and meshes, a custom shape reference, and face and edge correspondence
 * tables. Deserialize reads nine keyed entries into fields. GetRealObject then constructs the
 * EnclosureBodyAspectDef from this proxy once and caches it in def, and SetObjectData passes the
 * proxy to an existing instance.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class EnclosureBodyAspectDef_v1 : DeserializationProxy, IDeserializationProxy
  {
    EnclosureBodyAspectDef def;

    internal ExtensibleEnum<EnclosureType> enclosureType;
    internal IFrame frame;
    internal IEnclosureCushion cushion;
    internal ExtensibleEnum<EnclosureInteriorTreatment> interiorTreatment;
    internal IMoniker<INominalBody>[] contributingBodies;
    internal IMoniker<IMesh>[] contributingMeshes;
    internal IMoniker<INominalBody> customShape;
    /// <summary>
    /// Each map is an array of key/value pairs rather than a dictionary, so it keeps the stored
    /// order and a repeated key is not rejected when the array is read.
    /// </summary>
    internal KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>[] faceMap;
    internal KeyValuePair< IMoniker< INominalEdge >, IMoniker< INominalEdge >>[] edgeMap;

    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue<ExtensibleEnum<EnclosureType>>(info, "enclosureType", out this.enclosureType);
      GetValue<IFrame>(info, "frame", out this.frame);
      GetValue<IEnclosureCushion>(info, "cushion", out this.cushion);
      GetValue<ExtensibleEnum<EnclosureInteriorTreatment>>(info, "interiorTreatment", out this.interiorTreatment);
      GetValue<IMoniker<INominalBody>[]>(info, "contributingBodies", out this.contributingBodies);
      GetValue<IMoniker<IMesh>[]>(info, "contributingMeshes", out this.contributingMeshes);
      GetValue<IMoniker<INominalBody>>(info, "customShape", out this.customShape);
      GetValue<KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>[]>(info, "faceMap", out this.faceMap);
      GetValue<KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>[]>(info, "edgeMap", out this.edgeMap);
    }

    public void SetObjectData(object obj)
    {
      ((EnclosureBodyAspectDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (def == null)
      {
        def = new EnclosureBodyAspectDef(this);
      }
      return def;
    }
  }
}
