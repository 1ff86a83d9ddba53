/*
 * Presents an enclosure aspect as seen through a transform instance, without holding any enclosure
 * data of its own. Every setting is read from the Master aspect and every write goes to it, so
 * changing EnclosureType or Cushion here changes the master. Objects going in are mapped to their
 * masters with Occurrence.GetMaster before the master is asked. Objects coming back are mapped
 * into this occurrence with GetEquivalentOccurrence or GetOccurrence, so callers work with
 * occurrences on their own side.
 */
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Collections;
using System.Collections.Generic;


namespace OblaLio
{
    public class EnclosureBodyAspectOcc : Occurrence, IEnclosureBodyAspectOcc
    {
        /// <summary>
        /// Also reached from CreateOccurrence below, which nests a further occurrence with this
        /// occurrence as its original.
        /// </summary>
        public EnclosureBodyAspectOcc(ITransformInstance instance, IEnclosureBodyAspect original) : base(instance, original) { }

        public new IEnclosureBodyAspect Original => (IEnclosureBodyAspect)base.Original;
        public new IEnclosureBodyAspect Master => (IEnclosureBodyAspect)base.Master;

        public IMoniker<IEnclosureBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEnclosureBodyAspect>(sourceContext);
        }

        public IMoniker<IEnclosureBodyAspect> Moniker => GetMoniker<IEnclosureBodyAspect>(Context);

        public new IEnclosureBodyAspectDef Definition => (IEnclosureBodyAspectDef)base.Definition;

        public new INominalBody Parent
        {
            get => (INominalBody)base.Parent;
            // The getter returns the base parent, and any assignment throws the not-supported
            // error.
            set => throw ErrorNotSupported;
        }

        sealed public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new EnclosureBodyAspectOcc((ITransformInstance)instance, this);
        }

        public EnclosureType EnclosureType { get => Master.EnclosureType; set => Master.EnclosureType = value; }
        public IFrame Frame => Master.Frame;
        public IEnclosureCushion Cushion { get => Master.Cushion; set => Master.Cushion = value; }
        /// <summary>
        /// Builds a new list on each read. Each body of the master is replaced by its equivalent
        /// occurrence here, keeping the master's enumeration order and count.
        /// </summary>
        public ICollection<INominalBody> ContributingBodies
        {
            get
            {
                var contributingBodies = Master.ContributingBodies;
                var contributingBodyOccs = new List<INominalBody>();
                foreach (var body in contributingBodies)
                {
                    contributingBodyOccs.Add(Occurrence.GetEquivalentOccurrence<INominalBody>(this, body));
                }
                return contributingBodyOccs;
            }
        }
        /// <summary>
        /// Same mapping as ContributingBodies, applied to meshes.
        /// </summary>
        public ICollection<IMesh> ContributingMeshes
        {
            get
            {
                var contributingMeshes = Master.ContributingMeshes;
                var contributingMeshOccs = new List<IMesh>();
                foreach (var mesh in contributingMeshes)
                {
                    contributingMeshOccs.Add(Occurrence.GetEquivalentOccurrence<IMesh>(this, mesh));
                }
                return contributingMeshOccs;
            }
        }
        public INominalBody CustomShape
        {
            get
            {
                // The master's custom shape is null when none was stored; that value is passed
                // straight to GetEquivalentOccurrence.
                var customShape = Master.CustomShape;
                return Occurrence.GetEquivalentOccurrence<INominalBody>(this, customShape);
            }
        }
        public EnclosureInteriorTreatment InteriorTreatment { get => Master.InteriorTreatment; }

        /// <summary>
        /// The parameters hold occurrence faces and edges. Each key and value is reduced to its
        /// master, so the master aspect stores a single map that all reads through Master see. For
        /// example, a pair (face occurrence A', face occurrence B') is stored as (A, B).
        /// </summary>
        public void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> faceOccMap, IAssociation<INominalEdge, INominalEdge> edgeOccMap)
        {
            var origEnclMap = new Association<INominalFace, INominalFace>();
            foreach (var faceOccPair in faceOccMap)
            {
                origEnclMap.Add(Occurrence.GetMaster<INominalFace>(faceOccPair.Key), Occurrence.GetMaster<INominalFace>(faceOccPair.Value));
            }
            var edgeOrigEnclMap = new Association<INominalEdge, INominalEdge>();
            foreach (var edgeOccPair in edgeOccMap)
            {
                edgeOrigEnclMap.Add(Occurrence.GetMaster<INominalEdge>(edgeOccPair.Key), Occurrence.GetMaster<INominalEdge>(edgeOccPair.Value));
            }
            Master.SetFaceEdgeAssociations(origEnclMap, edgeOrigEnclMap);
        }

        /// <summary>
        /// Three steps: map the enclosure face to its master, look up the master's original face,
        /// then bring that face back into this occurrence. An unmapped face returns null before
        /// GetOccurrence is called.
        /// </summary>
        public INominalFace GetOriginalFace(INominalFace enclosureNomFace)
        {
            var origFace = Master.GetOriginalFace(Occurrence.GetMaster<INominalFace>(enclosureNomFace));
            if (origFace == null)
            {
                return null;
            }
            return base.GetOccurrence<INominalFace>(origFace);
        }

        public INominalFace GetEnclosureFace(INominalFace origNomFace)
        {
            var enclFace = Master.GetEnclosureFace(Occurrence.GetMaster<INominalFace>(origNomFace));
            if (enclFace == null)
            {
                return null;
            }
            return base.GetOccurrence<INominalFace>(enclFace);
        }

        /// <summary>
        /// Edge version of the same three-step lookup, returning null for an unmapped edge.
        /// </summary>
        public INominalEdge GetOriginalEdge(INominalEdge enclosureNomEdge)
        {
            var origEdge = Master.GetOriginalEdge(Occurrence.GetMaster<INominalEdge>(enclosureNomEdge));
            if (origEdge == null)
            {
                return null;
            }
            return base.GetOccurrence<INominalEdge>(origEdge);
        }

        public INominalEdge GetEnclosureEdge(INominalEdge origNomEdge)
        {
            var enclEdge = Master.GetEnclosureEdge(Occurrence.GetMaster<INominalEdge>(origNomEdge));
            if (enclEdge == null)
            {
                return null;
            }
            return base.GetOccurrence<INominalEdge>(enclEdge);
        }

        /// <summary>
        /// The master has already dropped unresolvable faces and duplicates; its set is converted
        /// to occurrences in one call.
        /// </summary>
        public ICollection<INominalFace> GetMappedEnclosureFaces()
        {
            return GetOccurrences<INominalFace>(Master.GetMappedEnclosureFaces());
        }

    }
}
