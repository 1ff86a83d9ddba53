/*
 * Describes an enclosure aspect attached to a nominal body or mesh definition. It keeps the
 * enclosure settings, the bodies or meshes it was built from, and two-way maps that link original
 * faces and edges to enclosure ones. Changes through the setters and SetFaceEdgeAssociations call
 * Backup before any state changes. Clone goes through the copy constructor. Serialization writes
 * the fields in GetObjectData under EnclosureBodyAspectDef_v1, and SetObjectData loads data of
 * that type into an instance made by the proxy constructor.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio
{
  [Serializable]
  public class EnclosureBodyAspectDef : Definition, IEnclosureBodyAspectDef
  {
    /// <summary>
    /// The value is stored wrapped in ExtensibleEnum, and the EnclosureType property converts it
    /// both ways with casts.
    /// </summary>
    private ExtensibleEnum<EnclosureType> enclosureType;
    private IFrame frame;
    private IEnclosureCushion cushion;
    /// <summary>
    /// Each internal constructor fills only one of contributingBodies and contributingMeshes and
    /// leaves the other null.
    /// </summary>
    private IMoniker<INominalBody>[] contributingBodies;
    private IMoniker<IMesh>[] contributingMeshes;
    private IMoniker<INominalBody> customShape;
    private ExtensibleEnum<EnclosureInteriorTreatment> interiorTreatment;
    /// <summary>
    /// Keys are original faces and values are enclosure faces, so forward lookups use TryGetValue
    /// and reverse lookups use TryGetKey; edgeMap has the same layout for edges.
    /// </summary>
    private Association<IMoniker<INominalFace>, IMoniker<INominalFace>> faceMap;
    private Association<IMoniker<INominalEdge>, IMoniker<INominalEdge>> edgeMap;

    /// <summary>
    /// Builds the aspect from contributing bodies, so contributingMeshes stays null.
    /// </summary>
    internal EnclosureBodyAspectDef(
      INominalBodyDef parent,
      EnclosureType enclosureType,
      IFrame frame,
      IEnclosureCushion cushion,
      ICollection<IMoniker<INominalBody>> contributingBodyMonikers,
      IMoniker<INominalBody> customShape,
      EnclosureInteriorTreatment interiorTreatment)
      : base((IDefinition) parent)
    {
      this.enclosureType = (ExtensibleEnum<EnclosureType>) enclosureType;
      this.frame = frame;
      this.cushion = cushion;
      this.interiorTreatment = (ExtensibleEnum<EnclosureInteriorTreatment>) interiorTreatment;
      this.contributingBodies = CollectionHelper.ToArray<IMoniker<INominalBody>>(contributingBodyMonikers);
      this.customShape = customShape;
      this.faceMap = new Association<IMoniker<INominalFace>, IMoniker<INominalFace>>();
      this.edgeMap = new Association<IMoniker<INominalEdge>, IMoniker<INominalEdge>>();
    }

    /// <summary>
    /// Builds the aspect from contributing meshes under a mesh definition, so contributingBodies
    /// stays null.
    /// </summary>
    internal EnclosureBodyAspectDef(
      IMeshDef parent,
      EnclosureType enclosureType,
      IFrame frame,
      IEnclosureCushion cushion,
      ICollection<IMoniker<IMesh>> contributingMeshMonikers,
      IMoniker<INominalBody> customShape,
      EnclosureInteriorTreatment interiorTreatment)
      : base((IDefinition) parent)
    {
      this.enclosureType = (ExtensibleEnum<EnclosureType>) enclosureType;
      this.frame = frame;
      this.cushion = cushion;
      this.contributingMeshes = CollectionHelper.ToArray<IMoniker<IMesh>>(contributingMeshMonikers);
      this.customShape = customShape;
      this.faceMap = new Association<IMoniker<INominalFace>, IMoniker<INominalFace>>();
      this.edgeMap = new Association<IMoniker<INominalEdge>, IMoniker<INominalEdge>>();
      this.interiorTreatment = (ExtensibleEnum<EnclosureInteriorTreatment>) interiorTreatment;
    }

    /// <summary>
    /// Takes a nominal body parent but contributing meshes, so contributingBodies stays null.
    /// </summary>
    internal EnclosureBodyAspectDef(
      INominalBodyDef parent,
      EnclosureType enclosureType,
      IFrame frame,
      IEnclosureCushion cushion,
      ICollection<IMoniker<IMesh>> contributingMeshMonikers,
      IMoniker<INominalBody> customShape,
      EnclosureInteriorTreatment interiorTreatment)
      : base((IDefinition) parent)
    {
      this.enclosureType = (ExtensibleEnum<EnclosureType>) enclosureType;
      this.frame = frame;
      this.cushion = cushion;
      this.contributingMeshes = CollectionHelper.ToArray<IMoniker<IMesh>>(contributingMeshMonikers);
      this.customShape = customShape;
      // Here the face and edge maps start empty, as in the other constructors.
      this.faceMap = new Association<IMoniker<INominalFace>, IMoniker<INominalFace>>();
      this.edgeMap = new Association<IMoniker<INominalEdge>, IMoniker<INominalEdge>>();
      this.interiorTreatment = (ExtensibleEnum<EnclosureInteriorTreatment>) interiorTreatment;
    }

    /// <summary>
    /// The moniker arrays are copied into new arrays, so resizing or replacing elements in one
    /// array does not touch the other. Frame, cushion, custom shape and the monikers themselves are
    /// shared by reference. A null array in the source stays null.
    /// </summary>
    protected EnclosureBodyAspectDef(EnclosureBodyAspectDef other)
      : base((Definition) other)
    {
      this.enclosureType = other.enclosureType;
      this.frame = other.frame;
      this.cushion = other.cushion;
      if (other.contributingBodies != null)
      {
        this.contributingBodies = new IMoniker<INominalBody>[other.contributingBodies.Length];
        other.contributingBodies.CopyTo((Array) this.contributingBodies, 0);
      }
      if (other.contributingMeshes != null)
      {
        this.contributingMeshes = new IMoniker<IMesh>[other.contributingMeshes.Length];
        other.contributingMeshes.CopyTo((Array) this.contributingMeshes, 0);
      }
      this.customShape = other.customShape;
      // This constructor never creates faceMap or edgeMap, so they are passed by ref for the
      // helper to set from the source entries.
      AssociationHelper.CopyAssociationOnto<IMoniker<INominalFace>, IMoniker<INominalFace>>((IEnumerable<KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>>) other.faceMap, ref this.faceMap);
      AssociationHelper.CopyAssociationOnto<IMoniker<INominalEdge>, IMoniker<INominalEdge>>((IEnumerable<KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>>) other.edgeMap, ref this.edgeMap);
      this.interiorTreatment = other.interiorTreatment;
    }

    /// <summary>
    /// Returns the enclosure-side faces, that is the values of faceMap, not the original faces.
    /// </summary>
    public ICollection<IMoniker<INominalFace>> GetMappedEnclosureFaces() => this.faceMap.Values;

    public IEnclosureBodyAspect GetEvaluation(IEvalContext context) => (IEnclosureBodyAspect) base.GetEvaluation(context);

    public INominalBodyDef Parent
    {
      get => (INominalBodyDef) this.IDefinition.Parent;
      set => this.IDefinition.Parent = (IDefinition) value;
    }

    /// <summary>
    /// Sealed so that evaluations of this definition are always EnclosureBodyAspect instances,
    /// which GetEvaluation casts back to IEnclosureBodyAspect.
    /// </summary>
    public sealed override IEvaluation CreateEvaluation(IEvalContext context) => (IEvaluation) new EnclosureBodyAspect(context, (IEnclosureBodyAspectDef) this);

    public sealed override IDefinition Clone() => (IDefinition) new EnclosureBodyAspectDef(this);

    /// <summary>
    /// Leaves every field unset, including the maps, until SetObjectData is given
    /// EnclosureBodyAspectDef_v1 data.
    /// </summary>
    protected internal EnclosureBodyAspectDef(IDeserializationProxy proxy)
      : base(proxy)
    {
    }

    /// <summary>
    /// Writes each field under its own name. The maps are stored as arrays of key-value pairs and
    /// are skipped when null, and the serialized type is set to EnclosureBodyAspectDef_v1 instead
    /// of this class.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("enclosureType", (object) this.enclosureType);
      info.AddValue("frame", (object) this.frame);
      info.AddValue("cushion", (object) this.cushion);
      info.AddValue("interiorTreatment", (object) this.interiorTreatment);
      info.AddValue("contributingBodies", (object) this.contributingBodies);
      info.AddValue("contributingMeshes", (object) this.contributingMeshes);
      info.AddValue("customShape", (object) this.customShape);
      if (this.faceMap != null)
        info.AddValue("faceMap", (object) ArrayHelper.Create<KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>>((IEnumerable<KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>>) this.faceMap));
      if (this.edgeMap != null)
        info.AddValue("edgeMap", (object) ArrayHelper.Create<KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>>((IEnumerable<KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>>) this.edgeMap));
      DeserializationProxy.SetType(info, typeof (EnclosureBodyAspectDef_v1));
    }

    /// <summary>
    /// The arrays are assigned straight from the data, while the maps are copied entry by entry
    /// into fields that may still be unset, which is why they are passed by ref.
    /// </summary>
    internal void SetObjectData(EnclosureBodyAspectDef_v1 data)
    {
      this.enclosureType = data.enclosureType;
      this.frame = data.frame;
      this.cushion = data.cushion;
      this.interiorTreatment = data.interiorTreatment;
      this.contributingBodies = data.contributingBodies;
      this.contributingMeshes = data.contributingMeshes;
      this.customShape = data.customShape;
      AssociationHelper.CopyAssociationOnto<IMoniker<INominalFace>, IMoniker<INominalFace>>((IEnumerable<KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>>) data.faceMap, ref this.faceMap);
      AssociationHelper.CopyAssociationOnto<IMoniker<INominalEdge>, IMoniker<INominalEdge>>((IEnumerable<KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>>) data.edgeMap, ref this.edgeMap);
    }

    public Action RemapContents(DefinitionIdMapping mapping) => base.RemapContents(mapping);

    public EnclosureType EnclosureType
    {
      get => (EnclosureType) this.enclosureType;
      set
      {
        // An unchanged value returns before Backup, so assigning the same type again has no
        // effect.
        if (this.enclosureType == (ExtensibleEnum<EnclosureType>) value)
          return;
        this.Backup();
        this.enclosureType = (ExtensibleEnum<EnclosureType>) value;
      }
    }

    public IFrame Frame => this.frame;

    public IEnclosureCushion Cushion
    {
      get => this.cushion;
      set
      {
        // The check compares references, so a different cushion object with equal values still
        // calls Backup and replaces the field.
        if (object.ReferenceEquals((object) this.cushion, (object) value))
          return;
        this.Backup();
        this.cushion = value;
      }
    }

    /// <summary>
    /// Gives a read-only view of the stored array, or null when the aspect was built from meshes.
    /// </summary>
    public ICollection<IMoniker<INominalBody>> ContributingBodies => this.contributingBodies == null ? (ICollection<IMoniker<INominalBody>>) null : CollectionHelper.AsReadOnly<IMoniker<INominalBody>>((ICollection<IMoniker<INominalBody>>) this.contributingBodies);

    public ICollection<IMoniker<IMesh>> ContributingMeshes => this.contributingMeshes == null ? (ICollection<IMoniker<IMesh>>) null : CollectionHelper.AsReadOnly<IMoniker<IMesh>>((ICollection<IMoniker<IMesh>>) this.contributingMeshes);

    public IMoniker<INominalBody> CustomShape => this.customShape;

    public EnclosureInteriorTreatment InteriorTreatment => (EnclosureInteriorTreatment) this.interiorTreatment;

    /// <summary>
    /// Returns without calling Backup when both input maps are empty. Otherwise it converts each
    /// pair to monikers and adds it to the existing maps without clearing them. For example,
    /// passing face A mapped to B makes GetEnclosureFace(A.Moniker) return B.Moniker and
    /// GetOriginalFace(B.Moniker) return A.Moniker.
    /// </summary>
    public void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> origToEnclosureFaceMap, IAssociation<INominalEdge, INominalEdge> origToEnclosureEdgeMap)
    {
      if (((ICollection<KeyValuePair<INominalFace, INominalFace>>) origToEnclosureFaceMap).Count == 0 && ((ICollection<KeyValuePair<INominalEdge, INominalEdge>>) origToEnclosureEdgeMap).Count == 0)
        return;
      this.Backup();
      foreach (KeyValuePair<INominalFace, INominalFace> keyValuePair in (IEnumerable<KeyValuePair<INominalFace, INominalFace>>) origToEnclosureFaceMap)
        this.faceMap.Add(keyValuePair.Key.Moniker, keyValuePair.Value.Moniker);
      foreach (KeyValuePair<INominalEdge, INominalEdge> keyValuePair in (IEnumerable<KeyValuePair<INominalEdge, INominalEdge>>) origToEnclosureEdgeMap)
        this.edgeMap.Add(keyValuePair.Key.Moniker, keyValuePair.Value.Moniker);
    }

    /// <summary>
    /// Reverse lookup that finds the original face for an enclosure face, returning null when no
    /// entry has enclosureFace as its value.
    /// </summary>
    public IMoniker<INominalFace> GetOriginalFace(IMoniker<INominalFace> enclosureFace)
    {
      IMoniker<INominalFace> key;
      return !this.faceMap.TryGetKey(enclosureFace, out key) ? (IMoniker<INominalFace>) null : key;
    }

    public IMoniker<INominalFace> GetEnclosureFace(IMoniker<INominalFace> origFace)
    {
      IMoniker<INominalFace> moniker;
      return !this.faceMap.TryGetValue(origFace, out moniker) ? (IMoniker<INominalFace>) null : moniker;
    }

    public IMoniker<INominalEdge> GetOriginalEdge(IMoniker<INominalEdge> enclosureEdge)
    {
      IMoniker<INominalEdge> key;
      return !this.edgeMap.TryGetKey(enclosureEdge, out key) ? (IMoniker<INominalEdge>) null : key;
    }

    /// <summary>
    /// Forward edge lookup that returns null when origEdge has no entry, mirroring
    /// GetEnclosureFace.
    /// </summary>
    public IMoniker<INominalEdge> GetEnclosureEdge(IMoniker<INominalEdge> origEdge)
    {
      IMoniker<INominalEdge> moniker;
      return !this.edgeMap.TryGetValue(origEdge, out moniker) ? (IMoniker<INominalEdge>) null : moniker;
    }
  }
}
