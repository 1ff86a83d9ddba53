/*
 * Holds a mesh hit record and an optional trimmed curve, both taken from a mesh point under a
 * parent mesh definition. The internal setters call Backup before replacing either value. Clone,
 * CreateEvaluation and GetEvaluation produce copies and PersistentMeshPoint evaluations of this
 * definition. Serialization flattens the hit record into named entries tagged as
 * PersistentMeshPointDef_v1, and SetObjectData rebuilds the record from that data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Collections;
namespace OblaLio
{
    [Serializable]
    public class PersistentMeshPointDef : DefinitionWithUpdate, IPersistentMeshPointDef
    {
        internal ITrimmedCurve hitPointCurve;
        internal MeshHitInfoInternal hitInfo;



        /// <summary>
        /// Assigns the same hitInfo and curve values that other holds; Clone relies on this
        /// constructor.
        /// </summary>
        protected PersistentMeshPointDef(PersistentMeshPointDef other) : base(other)
        {
            this.hitInfo = other.hitInfo;
            this.hitPointCurve = other.hitPointCurve;
        }

        internal PersistentMeshPointDef(IMeshDef parent, IMeshPoint meshPoint) : base(parent)
        {
            this.hitInfo = meshPoint.MeshHitInfoInternal;
            this.hitPointCurve = meshPoint.HitPointCurve;
        }

        protected PersistentMeshPointDef(IMeshDef parent, IMeshPoint meshPoint, ObjectId? defUpdateObjectId) : base(parent, defUpdateObjectId)
        {
            this.hitInfo = meshPoint.MeshHitInfoInternal;
            this.hitPointCurve = meshPoint.HitPointCurve;
        }

        public ITrimmedCurve HitPointCurve
        {
            get { return this.hitPointCurve; }
        }
        internal void SetHitPointCurve(ITrimmedCurve newHitPointCurve)
        {
            // The test compares references, so a distinct but equal curve still triggers Backup
            // and replacement, while the same instance returns without calling Backup.
            if ((object)this.hitPointCurve == (object)newHitPointCurve)
                return;
            Backup();
            this.hitPointCurve = newHitPointCurve;
        }

        /// <summary>
        /// Keeps only the old HitPoint and builds a new area record with 0 as its second argument.
        /// The remaining old fields are not carried over. A null collection throws at ToArray after
        /// Backup has already run.
        /// </summary>
        internal void SetFacets(ICollection<int> newFacets)
        {
            Backup();
            hitInfo = MeshHitInfoInternal.CreateAreaHitInfo(hitInfo.HitPoint, 0, newFacets.ToArray());
        }

        /// <summary>
        /// Unlike SetHitPointCurve, this calls Backup even when the new record equals the current
        /// one.
        /// </summary>
        internal void SetHitInfo(MeshHitInfoInternal newHitInfo)
        {
            Backup();
            hitInfo = newHitInfo;
        }

        /// <summary>
        /// Same rebuild as SetFacets, but it passes a single facet index instead of an array.
        /// </summary>
        internal void SetFacetIndex(int newFacetIndex)
        {
            Backup();
            hitInfo = MeshHitInfoInternal.CreateAreaHitInfo(hitInfo.HitPoint, 0, newFacetIndex);
        }

        public override IDefinition Clone()
        {
            return new PersistentMeshPointDef(this);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new PersistentMeshPoint(context, this);
        }

        public IPersistentMeshPoint GetEvaluation(IEvalContext context)
        {
            // The cast goes through object and throws if the base returns an evaluation of another
            // type.
            return (PersistentMeshPoint)(object)base.GetEvaluation(context);
        }


        /// <summary>
        /// Sets the key before any instance exists. UpdateWorkerKey returns this key and
        /// CreateDefinitionUpdateWorker builds the worker of the same default type, so the two stay
        /// paired.
        /// </summary>
        static PersistentMeshPointDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return definitionUpdateWorkerKey;
            }
        }

        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        public override bool Update()
        {
            // Returns false whenever the base update does; it adds no work of its own.
            if (!base.Update())
                return false;

            return true;
        }
        #region Serialization
        protected internal PersistentMeshPointDef(Serialization.IDeserializationProxy proxy) : base(proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            do
            {
                base.GetObjectData(info, context);
                info.AddValue("hitPointCurve", this.hitPointCurve);
                info.AddValue("hitPoint", this.hitInfo.HitPoint);
                info.AddValue("facetIndex", this.hitInfo.FacetIndex);
                info.AddValue("p0", this.hitInfo.P0);
                info.AddValue("p1", this.hitInfo.P1);
                info.AddValue("p2", this.hitInfo.P2);
                info.AddValue("n0", this.hitInfo.N0);
                info.AddValue("n1", this.hitInfo.N1);
                info.AddValue("n2", this.hitInfo.N2);
                info.AddValue("code", this.hitInfo.Code);
                info.AddValue("distance", this.hitInfo.Distance);
                // Poly, facets and edges are written only when non-empty, so an empty collection
                // leaves its entry out entirely.
                if (this.hitInfo.Poly != null && this.hitInfo.Poly.Length != 0)
                    info.AddValue("poly", this.hitInfo.Poly);
                if (this.hitInfo.Facets != null && this.hitInfo.Facets.Count > 0)
                    info.AddValue("facets", this.hitInfo.Facets.ToArray<int>());
                if (this.hitInfo.Edges != null && this.hitInfo.Edges.Length != 0)
                    info.AddValue("edges", this.hitInfo.Edges);
                // Tags the data so that deserialization produces the v1 record that SetObjectData
                // consumes.
                Serialization.DeserializationProxy.SetType(info, typeof(Serialization.PersistentMeshPointDef_v1));
                return;
            } while (false);
        }

        internal void SetObjectData(Serialization.PersistentMeshPointDef_v1 data)
        {
            hitPointCurve = data.hitPointCurve;
            // Empty or missing arrays become null, and facets are rebuilt as a set, so stored
            // facets [3, 7, 3] come back as {3, 7}.
            hitInfo = new MeshHitInfoInternal(data.hitPoint, data.facetIndex, data.p0, data.p1, data.p2, data.n0, data.n1, data.n2, (MeshPointCode)data.code, data.distance, ((data.poly == null || data.poly.Length == 0) ? (Point3D[])null : data.poly), data.facets == null || data.facets.Length == 0 ? null : new HashSet<int>((IEnumerable<int>)data.facets), data.edges == null || data.edges.Length == 0 ? null : data.edges);
        }
        #endregion
    }
}
