/*
 * Holds the inputs of a volume body: cap edges, faces and bodies, contributing bodies, a seed face
 * with an optional seed point, and three flags, plus two multi-valued maps from original face and
 * edge monikers to those of the volume body. Clone and CreateBackup both go through the copy
 * constructor, and CreateEvaluation builds a NominalVolumeBody from this definition.
 * SetFaceEdgeAssociations fills the maps after calling Backup, and GetVolumeFaces and
 * GetVolumeEdges read them back. GetObjectData flattens the maps into key/value arrays and tags
 * the data with NominalVolumeBodyDef_v1, from which SetObjectData rebuilds the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using ISerializable = System.Runtime.Serialization.ISerializable;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace OblaLio
{
    [Serializable]
    public class NominalVolumeBodyDef : NominalBodyDef, INominalVolumeBodyDef
    {
        /// <summary>
        /// Input monikers are kept as arrays; the public properties hand out read-only wrappers
        /// over them, and the copy constructor gives each copy its own arrays.
        /// </summary>
        IMoniker<INominalEdge>[] capEdges;
        IMoniker<INominalFace>[] capFaces;
        IMoniker<INominalBody>[] capBodies;
        IMoniker<INominalBody>[] contributingBodies;
        IMoniker<INominalFace> seedFace;
        /// <summary>
        /// Nullable so that a missing seed point can be told apart from any real point;
        /// GetObjectData writes it only when it has a value.
        /// </summary>
        Point3D? seedPoint;
        bool merge;
        bool imprintEdges;
        bool createShareTopology;
        /// <summary>
        /// One original face or edge moniker can map to several monikers on the volume body. These
        /// maps are filled only through SetFaceEdgeAssociations, SetObjectData or ReplaceContents.
        /// </summary>
        OverflowValueDictionary<IMoniker<INominalFace>, IMoniker<INominalFace>> originalBodyToVolumeBodyFaceMap;
        OverflowValueDictionary<IMoniker<INominalEdge>, IMoniker<INominalEdge>> originalBodyToVolumeBodyEdgeMap;

        /// <summary>
        /// This overload takes no cap-face collection, so capFaces ends up as an empty array. Every
        /// collection argument is read through ToArray, so a null collection throws.
        /// </summary>
        public NominalVolumeBodyDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> capEdgeMonikers,
            ICollection<IMoniker<INominalBody>> capBodyMonikers, ICollection<IMoniker<INominalBody>> contributingBodyMonikers,
            IMoniker<INominalFace> seedFaceMoniker, Point3D? seedPoint, bool merge, bool imprintEdges, bool createShareTopology, ISolidBody body)
            : base(parent, body)
        {
            capEdges = capEdgeMonikers.ToArray();
            capBodies = capBodyMonikers.ToArray();
            contributingBodies = contributingBodyMonikers.ToArray();
            this.seedFace = seedFaceMoniker;
            this.seedPoint = seedPoint;
            this.merge = merge;
            this.imprintEdges = imprintEdges;
            this.createShareTopology = createShareTopology;

            // The list is never filled, so ToArray below yields a zero-length array rather than
            // null, and later code can read capFaces.Length safely.
            List<IMoniker<INominalFace>> cfaces = new List<IMoniker<INominalFace>>();

            capFaces = cfaces.ToArray();
            // Both maps start empty; associations are added only after evaluation supplies them.
            this.originalBodyToVolumeBodyFaceMap = new OverflowValueDictionary<IMoniker<INominalFace>, IMoniker<INominalFace>>();
            this.originalBodyToVolumeBodyEdgeMap = new OverflowValueDictionary<IMoniker<INominalEdge>, IMoniker<INominalEdge>>();
        }

        /// <summary>
        /// Same as the other constructor, except that the cap faces are taken from the caller.
        /// </summary>
        public NominalVolumeBodyDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> capEdgeMonikers,
            ICollection<IMoniker<INominalFace>> capFaceMonikers, ICollection<IMoniker<INominalBody>> capBodyMonikers,
            ICollection<IMoniker<INominalBody>> contributingBodyMonikers,
            IMoniker<INominalFace> seedFaceMoniker, Point3D? seedPoint, bool merge, bool imprintEdges, bool createShareTopology, ISolidBody body)
            : base(parent, body)
        {
            capEdges = capEdgeMonikers.ToArray();
            capBodies = capBodyMonikers.ToArray();
            contributingBodies = contributingBodyMonikers.ToArray();
            this.seedFace = seedFaceMoniker;
            this.seedPoint = seedPoint;
            this.merge = merge;
            this.imprintEdges = imprintEdges;
            this.createShareTopology = createShareTopology;
            capFaces = capFaceMonikers.ToArray();
            this.originalBodyToVolumeBodyFaceMap = new OverflowValueDictionary<IMoniker<INominalFace>, IMoniker<INominalFace>>();
            this.originalBodyToVolumeBodyEdgeMap = new OverflowValueDictionary<IMoniker<INominalEdge>, IMoniker<INominalEdge>>();
        }

        /// <summary>
        /// Each array is copied into a new one, so the copy and the source can later be given
        /// different arrays. The moniker references inside the arrays are shared, because CopyTo on
        /// a reference-type array copies only references.
        /// </summary>
        protected NominalVolumeBodyDef(NominalVolumeBodyDef other, bool backup)
            : base(other, backup)
        {
            capEdges = new IMoniker<INominalEdge>[other.capEdges.Length];
            other.capEdges.CopyTo(capEdges, 0);
            capFaces = new IMoniker<INominalFace>[other.capFaces.Length];
            other.capFaces.CopyTo(capFaces, 0);
            capBodies = new IMoniker<INominalBody>[other.capBodies.Length];
            other.capBodies.CopyTo(capBodies, 0);
            contributingBodies = new IMoniker<INominalBody>[other.contributingBodies.Length];
            other.contributingBodies.CopyTo(contributingBodies, 0);
            this.seedFace = other.seedFace;
            this.seedPoint = other.seedPoint;
            this.merge = other.merge;
            this.imprintEdges = other.imprintEdges;
            this.createShareTopology = other.createShareTopology;
            // The maps are not shared with the source; each one is replaced by the result of its
            // own Backup call.
            this.originalBodyToVolumeBodyFaceMap = other.originalBodyToVolumeBodyFaceMap.Backup();
            this.originalBodyToVolumeBodyEdgeMap = other.originalBodyToVolumeBodyEdgeMap.Backup();
        }

        /// <summary>
        /// Narrows the base result to INominalVolumeBody. The cast throws InvalidCastException if
        /// the evaluation is of any other type.
        /// </summary>
        public new INominalVolumeBody GetEvaluation(IEvalContext context)
        {
            return (INominalVolumeBody) base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalVolumeBody(context, this);
        }

        /// <summary>
        /// Clone passes false and CreateBackup passes true to the same copy constructor; only the
        /// base constructor receives the flag.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new NominalVolumeBodyDef(this, false);
        }

        protected internal override Definition CreateBackup()
        {
            return new NominalVolumeBodyDef(this, true);
        }
        /// <summary>
        /// Adds no volume-specific checks, so the result is exactly the base result.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            return true;
        }
        /// <summary>
        /// Leaves every field unset; SetObjectData fills them once the versioned data has been
        /// read.
        /// </summary>
        protected internal NominalVolumeBodyDef(IDeserializationProxy proxy)
            : base(proxy) { }
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("capEdges", capEdges);
            info.AddValue("capFaces", capFaces);
            info.AddValue("capBodies", capBodies);
            info.AddValue("contributingBodies", contributingBodies);
            info.AddValue("seedFace", seedFace);
            // A null seed point writes no "seedPoint" entry at all, so the stored data has no
            // value for that key.
            if (seedPoint.HasValue)
                info.AddValue("seedPoint", seedPoint.Value);
            info.AddValue("merge", merge);
            info.AddValue("imprintEdges", imprintEdges);
            info.AddValue("createShareTopology", createShareTopology);
            // ValueCount sizes the array by the total number of values across all keys. For
            // example, F1 → {V1, V2} and F2 → {V3} flatten to the three pairs (F1,V1), (F1,V2),
            // (F2,V3).
            var faceMap = new KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>[originalBodyToVolumeBodyFaceMap.ValueCount];
            int index = 0;
            foreach (var pair in originalBodyToVolumeBodyFaceMap)
            {
                foreach (var face in pair.Value)
                    faceMap[index++] = new KeyValuePair<IMoniker<INominalFace>, IMoniker<INominalFace>>(pair.Key, face);
            }
            info.AddValue("faceMap", faceMap);
            var edgeMap = new KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>[originalBodyToVolumeBodyEdgeMap.ValueCount];
            index = 0;
            foreach (var pair in originalBodyToVolumeBodyEdgeMap)
            {
                foreach (var edge in pair.Value)
                    edgeMap[index++] = new KeyValuePair<IMoniker<INominalEdge>, IMoniker<INominalEdge>>(pair.Key, edge);
            }
            info.AddValue("edgeMap", edgeMap);
            // Points deserialization at NominalVolumeBodyDef_v1, whose data is then handed to
            // SetObjectData.
            DeserializationProxy.SetType(info, typeof(NominalVolumeBodyDef_v1));
        }
        /// <summary>
        /// The arrays are taken from the data object itself rather than copied.
        /// </summary>
        internal void SetObjectData(NominalVolumeBodyDef_v1 data)
        {
            capEdges = data.capEdges;
            capFaces = data.capFaces;
            capBodies = data.capBodies;
            contributingBodies = data.contributingBodies;
            seedFace = data.seedFace;
            seedPoint = data.seedPoint;
            merge = data.merge;
            imprintEdges = data.imprintEdges;
            createShareTopology = data.createShareTopology;
            this.originalBodyToVolumeBodyFaceMap = new OverflowValueDictionary<IMoniker<INominalFace>, IMoniker<INominalFace>>();
            // The pairs are added one at a time, which undoes the flattening done in
            // GetObjectData; the pairs (F1,V1) and (F1,V2) both go in under F1.
            for (int i = 0; i < data.faceMap.Length; i++)
            {
                originalBodyToVolumeBodyFaceMap.Add(data.faceMap[i].Key, data.faceMap[i].Value);
            }
            this.originalBodyToVolumeBodyEdgeMap = new OverflowValueDictionary<IMoniker<INominalEdge>, IMoniker<INominalEdge>>();
            for (int i = 0; i < data.edgeMap.Length; i++)
            {
                originalBodyToVolumeBodyEdgeMap.Add(data.edgeMap[i].Key, data.edgeMap[i].Value);
            }
        }
        /// <summary>
        /// Passes straight through to the base class; nothing is remapped at this level.
        /// </summary>
        public new Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }
        /// <summary>
        /// Callers get read-only views over the arrays, so they cannot change the definition
        /// through these properties.
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> CapEdges
        {
            get { return CollectionHelper.AsReadOnly(capEdges); }
        }

        public ICollection<IMoniker<INominalFace>> CapFaces
        {
            get { return CollectionHelper.AsReadOnly(capFaces); }
        }

        public ICollection<IMoniker<INominalBody>> CapBodies
        {
            get { return CollectionHelper.AsReadOnly(capBodies); }
        }

        public ICollection<IMoniker<INominalBody>> ContributingBodies
        {
            get { return CollectionHelper.AsReadOnly(contributingBodies); }
        }

        public IMoniker<INominalFace> SeedFace
        {
            get { return seedFace; }
        }

        public Point3D? SeedPoint
        {
            get { return seedPoint; }
        }


        public bool Merge
        {
            get { return merge; }
        }

        public bool ImprintEdges
        {
            get { return imprintEdges; }
        }

        public bool CreateShareTopology
        {
            get { return createShareTopology; }
        }

        /// <summary>
        /// If both maps are empty, the method returns before Backup, so no backup is taken.
        /// Otherwise the pairs are added to the existing entries as monikers, and nothing already
        /// recorded is cleared.
        /// </summary>
        public void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> origToVolumeFaceMap,
            IAssociation<INominalEdge, INominalEdge> origToVolumeEdgeMap)
        {
            // Count is read through an ICollection cast of the association; the cast throws if the
            // object does not implement that interface for these pair types.
            if (((ICollection<KeyValuePair<INominalFace, INominalFace>>) origToVolumeFaceMap).Count == 0 &&
                ((ICollection<KeyValuePair<INominalEdge, INominalEdge>>) origToVolumeEdgeMap).Count == 0)
            {
                return;
            }

            // Backup runs before the first Add, so the state from before these associations were
            // added can be restored.
            base.Backup();
            foreach (KeyValuePair<INominalFace, INominalFace> pair in origToVolumeFaceMap)
                this.originalBodyToVolumeBodyFaceMap.Add(pair.Key.Moniker, pair.Value.Moniker);
            foreach (KeyValuePair<INominalEdge, INominalEdge> pair in origToVolumeEdgeMap)
                this.originalBodyToVolumeBodyEdgeMap.Add(pair.Key.Moniker, pair.Value.Moniker);
        }

        /// <summary>
        /// Count() here is the LINQ count of keys. Each key's collection is expanded into one Add
        /// per value, so a face mapped to three volume faces adds three pairs.
        /// </summary>
        public void SetFaceEdgeAssociations(IMultiValueDictionary<INominalFace, INominalFace> origToVolumeFaceMap,
            IMultiValueDictionary<INominalEdge, INominalEdge> origToVolumeEdgeMap)
        {
            if (origToVolumeFaceMap.Count() == 0 && origToVolumeEdgeMap.Count() == 0)
                return;
            base.Backup();
            foreach (KeyValuePair<INominalFace, ICollection<INominalFace>> pair in origToVolumeFaceMap)
            {
                foreach(INominalFace face in pair.Value)
                    this.originalBodyToVolumeBodyFaceMap.Add(pair.Key.Moniker, face.Moniker);
            }
            foreach (KeyValuePair<INominalEdge, ICollection<INominalEdge>> pair in origToVolumeEdgeMap)
            {
                foreach(INominalEdge edge in pair.Value)
                    this.originalBodyToVolumeBodyEdgeMap.Add(pair.Key.Moniker, edge.Moniker);
            }
        }

        /// <summary>
        /// Returns the map's key collection directly, so it holds only the original faces that have
        /// at least one recorded association.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> GetOriginalFaces()
        {
            return originalBodyToVolumeBodyFaceMap.Keys;
        }

        /// <summary>
        /// An unknown face gives a shared empty collection instead of null or an exception, so
        /// callers can enumerate the result without checks.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> GetVolumeFaces(IMoniker<INominalFace> originalFace)
        {
            if (originalBodyToVolumeBodyFaceMap.ContainsKey(originalFace))
                return originalBodyToVolumeBodyFaceMap.GetValues(originalFace);
            return EmptyCollection<IMoniker<INominalFace>>.Default;
        }

        public ICollection<IMoniker<INominalEdge>> GetOriginalEdges()
        {
            return originalBodyToVolumeBodyEdgeMap.Keys;
        }

        /// <summary>
        /// Works like GetVolumeFaces: an edge with no recorded association gives the shared empty
        /// collection.
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> GetVolumeEdges(IMoniker<INominalEdge> originalEdge)
        {
            if (originalBodyToVolumeBodyEdgeMap.ContainsKey(originalEdge))
                return originalBodyToVolumeBodyEdgeMap.GetValues(originalEdge);
            return EmptyCollection<IMoniker<INominalEdge>>.Default;
        }

        public override void ReplaceContents(INominalBodyDef sourceDef)
        {
            // Backup runs before any field changes, whatever type the source is.
            base.Backup();

            // Only these fields are taken from the source, and the arrays and maps are shared
            // with the source rather than copied.
            if (sourceDef is NominalVolumeBodyDef srcblendDef)
            {
                this.capEdges = srcblendDef.capEdges;
                this.capFaces = srcblendDef.capFaces;
                this.capBodies = srcblendDef.capBodies;
                this.contributingBodies = srcblendDef.contributingBodies;
                this.seedFace = srcblendDef.seedFace;
                this.seedPoint = srcblendDef.seedPoint;
                this.merge = srcblendDef.merge;
                this.imprintEdges = srcblendDef.imprintEdges;
                this.createShareTopology = srcblendDef.createShareTopology;
                this.originalBodyToVolumeBodyFaceMap = srcblendDef.originalBodyToVolumeBodyFaceMap;
                this.originalBodyToVolumeBodyEdgeMap = srcblendDef.originalBodyToVolumeBodyEdgeMap;
            }
            // Runs in both cases, so a source of another INominalBodyDef type still replaces the
            // base-class contents.
            base.ReplaceContents(sourceDef);
        }
    }
}
