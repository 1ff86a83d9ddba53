/*
 * Defines a group of face references with a tolerance and decides whether that group is still
 * valid. IsExpired resolves every face moniker in the document's context. On its first successful
 * call it records each face's master update state and parent body in two non-serialized caches;
 * later calls compare the live faces against those records. ClearCache empties both caches, so the
 * next IsExpired call records a fresh baseline. Only the face set and tolerance are persisted:
 * GetObjectData writes them under the SharedTopologyFaceGroupDef_v1 proxy type and SetObjectData
 * reads them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
  [Serializable]
  [XmlIgnoredObsoleteField("objectParameterMap")]
  public class SharedTopologyFaceGroupDef : Definition, ISharedTopologyFaceGroupDef
  {
    private Set<IMoniker<INominalFace>> faces;
    private double tolerance = 0.0001;
    /// <summary>
    /// Holds, for each resolved face's moniker, the update state of its master definition when it
    /// was recorded; IsExpired fills it only while it is empty.
    /// </summary>
    [NonSerialized]
    private IDictionary<IMoniker<INominalFace>, ObjectId> referenceToUpdateStates = new Dictionary<IMoniker<INominalFace>, ObjectId>();
    [NonSerialized]
    private HashSet<INominalBody> faceBodies = new HashSet<INominalBody>();

    internal SharedTopologyFaceGroupDef(IPartDef parent,
      ICollection<IMoniker<INominalFace>> faces, double tol)
      : base(parent)
    {
      this.faces = new Set<IMoniker<INominalFace>>(faces);
      this.tolerance = tol;
    }

    protected SharedTopologyFaceGroupDef(SharedTopologyFaceGroupDef other) :
      base(other)
    {
      this.faces = new Set<IMoniker<INominalFace>>(other.faces);
      // The clone shares the same cache instances as its source, so ClearCache or the first
      // IsExpired fill on either one affects both.
      this.referenceToUpdateStates = other.referenceToUpdateStates;
      this.tolerance = other.tolerance;
      this.faceBodies = other.faceBodies;
    }

    public new ISharedTopologyFaceGroup GetEvaluation(IEvalContext context)
    {
      return (ISharedTopologyFaceGroup)base.GetEvaluation(context);
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new SharedTopologyFaceGroup(context, this);
    }

    public sealed override IDefinition Clone()
    {
      return new SharedTopologyFaceGroupDef(this);
    }

    public bool IsExpired()
    {
      var refsCount = Faces.Count;
      // A group with fewer than two face references counts as expired.
      if (refsCount < 2) return true;

      var doc = Document;
      var context = DocManager.Instance.GetContext(doc);


      var localFaces = new HashSet<INominalFace>();
      foreach (var moniker in Faces)
      {
        var face = moniker.Resolve(context);
        if (face != null)
          localFaces.Add(face);
      }

      // A moniker that fails to resolve, or two monikers resolving to the same face and collapsing
      // in the HashSet, makes the counts differ; three monikers yielding two faces means expired.
      if (localFaces.Count != refsCount) return true;

      // With no recorded states the group is taken as current, and the baseline is recorded from
      // the faces just resolved.
      if (CollectionHelper.IsEmpty(referenceToUpdateStates))
      {
        foreach (var face in localFaces)
        {
          referenceToUpdateStates.Add(face.Moniker, Occurrence.GetMaster<INominalFace>(face).Definition.UpdateState);
          faceBodies.Add(face.Parent);

        }
        return false;
      }

      foreach (var localFace in localFaces)
      {
        if (localFace == null || !NominalHelper.IsAlive(localFace)) return true;
        ObjectId savedId;
        if (!referenceToUpdateStates.TryGetValue(localFace.Moniker, out savedId)) return true;
        // The group expires if any face's master update state differs from the recorded one, or if
        // its parent body was not among the recorded bodies.
        if (savedId != Occurrence.GetMaster<INominalFace>(localFace).Definition.UpdateState || !faceBodies.Contains(localFace.Parent)) return true;
      }


      return false;
    }

   
    /// <summary>
    /// Tolerance keeps its 0.0001 initializer until SetObjectData supplies the stored value.
    /// </summary>
    protected internal SharedTopologyFaceGroupDef(IDeserializationProxy proxy) : base(proxy) { }

  
    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(@"faces", CollectionHelper.ToArray(faces));
      info.AddValue(@"tolerance", tolerance);

      // Deserialization goes through the v1 proxy type, whose faces array and tolerance
      // SetObjectData then copies in.
      DeserializationProxy.SetType(info, typeof(SharedTopologyFaceGroupDef_v1));
    }

   
    internal void SetObjectData(SharedTopologyFaceGroupDef_v1 data)
    {
      faces = new Set<IMoniker<INominalFace>>();

      for (var i = 0; i < data.faces.Length; i++)
        faces.Add(data.faces[i]);

      tolerance = data.tolerance;
    }

    public ICollection<IMoniker<INominalFace>> Faces
    {
      get { return faces; }
    }

    public void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces)
    {
      // The cached states are not cleared here; the remaining faces still find their recorded
      // entries when IsExpired runs.
      Backup();
      faces.RemoveRange(nomFaces);
    }

    public double Tolerance
    {
      get
      {
        return tolerance;
      }
    }

    public void ClearCache()
    {
      referenceToUpdateStates.Clear();
      faceBodies.Clear();
    }

    
  }
}
