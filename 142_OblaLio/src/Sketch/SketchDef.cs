/*
 * Defines a sketch by the plane it lies on and creates the Sketch evaluation for it.
 * RetireEmptySketchDefs deletes sketch definitions that have no children and are not under a datum
 * definition, and Update returns false for such a definition. Lifecycle hooks forward each add,
 * unmanaged-data delete, document change, id change and backup to a per-session singleton tracker,
 * whose key and state the static properties expose once any tracker exists. The plane is written
 * under "plane" with SketchDef_v1 as the deserialization type. Transforms and scales replace the
 * plane after calling Backup.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using OblaLio.Properties;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    [Serializable, FamilyHead]
    public class SketchDef : DefinitionWithUpdate, ISketchDef, ITransformable, IScalable, ISketchCurveContainerDef, ISerializable
    {
        private IPlane plane;

        /// <summary>
        /// Does nothing for lightweight documents. All candidates are gathered before any is
        /// deleted, so no definition is removed while doc.Definitions is being enumerated.
        /// </summary>
        public static void RetireEmptySketchDefs(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (isLightweight)
                return;

            LazyList<ISketchDef> emptySketchBin = new LazyList<ISketchDef>();
            foreach (SketchDef sketchDef in doc.Definitions.Filter<SketchDef>())
            {
                if (sketchDef.CanBeRetired)
                    emptySketchBin.Add(sketchDef);
            }
            foreach (ISketchDef sketchDef in emptySketchBin)
            {
                sketchDef.Delete();
            }
        }

        /// <summary>
        /// A sketch is retirable only when it has no children and its parent is not an IDatumDef.
        /// </summary>
        bool CanBeRetired
        {
            get
            {
                if (AnyChildren) return false;
                if (IDefinition.Parent is IDatumDef) return false;

                return true;
            }
        }

        /// <summary>
        /// Exposes this instance as ISketchDef so that its explicitly implemented members can be
        /// reached from inside this class and its subclasses.
        /// </summary>
        protected ISketchDef ISketchDef
        {
            get { return this; }
        }

        #region Construction
        /// <summary>
        /// Stores the result of plane.Clone(), not the passed plane itself.
        /// </summary>
        public SketchDef(IDefinition parent, IPlane plane)
            : base(parent)
        {
            this.plane = plane.Clone();
        }

        /// <summary>
        /// Used by Clone; the plane is taken through Clone from the other definition as well.
        /// </summary>
        protected SketchDef(SketchDef other)
            : base(other)
        {
            this.plane = other.plane.Clone();
        }
        #endregion

        /// <summary>
        /// The cast relies on the evaluation being of the Sketch type that CreateEvaluation builds;
        /// any other type would throw InvalidCastException.
        /// </summary>
        ISketchCurveContainer ISketchCurveContainerDef.GetEvaluation(IEvalContext context)
        {
            return (ISketchCurveContainer)IDefinition.GetEvaluation(context);
        }

        ISketch ISketchDef.GetEvaluation(IEvalContext context)
        {
            return (ISketch)IDefinition.GetEvaluation(context);
        }

        public override IDefinition Clone()
        {
            return new SketchDef(this);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Sketch(context, this);
        }

        /// <summary>
        /// Returns false when the base update fails, and also when CanBeRetired holds afterwards,
        /// so an empty sketch never counts as successfully updated.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update()) return false;
            if (CanBeRetired) return false;
            return true;
        }

        #region Update Worker

        /// <summary>
        /// The worker key is computed once in the static constructor and shared by all instances;
        /// because the instance constructor is private, instances come only from CreateWorker.
        /// </summary>
        public sealed class SketchDefUpdateWorker : SelfOrChildrenDeterminantDefinitionUpdateWorkerWithNoPostUpdate
        {
            static DefinitionUpdateWorkerKey staticKey;
            static SketchDefUpdateWorker()
            {
                staticKey = GetKey<SketchDefUpdateWorker>();
            }

            public static DefinitionUpdateWorkerKey StaticKey
            {
                get { return staticKey; }
            }

            static public SketchDefUpdateWorker CreateWorker()
            {
                return new SketchDefUpdateWorker();
            }

            SketchDefUpdateWorker() : base(staticKey) { }

            protected override DefinitionGlobalUpdateStateKey MyDefinitionGlobalUpdateStateKey
            {
                get { return GlobalUpdateStateKey; }
            }

            /// <summary>
            /// Adds nothing to the base post-update.
            /// </summary>
            public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
            {
                base.PostUpdate(doc, defs);
            }

            /// <summary>
            /// Does nothing when doc is null or has no worker registered under this key.
            /// </summary>
            internal static void FindAndInvalidate(IDocument doc)
            {
                SketchDefUpdateWorker worker;
                if (doc != null && doc.TryGetDefinitionUpdateWorker(definitionUpdateWorkerKey, out worker))
                    worker.Invalidate(doc);
            }
        }

        #endregion

        #region Global Update State Tracker

        /// <summary>
        /// The first access to Instance runs the private constructor, which sets anyInSessionEver,
        /// so the static properties below switch from the Empty values to the tracker's values.
        /// </summary>
        private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<ISketchDef>
        {
            private GlobalUpdateStateTracker() { anyInSessionEver = true; }
            static public GlobalUpdateStateTracker Instance { get { return Singleton<GlobalUpdateStateTracker>.Instance; } }
        }

        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = SketchDefUpdateWorker.StaticKey;

        /// <summary>
        /// Being static and NonSerialized, the flag lives per session rather than per document;
        /// volatile makes the write from the tracker's constructor visible to readers on other
        /// threads.
        /// </summary>
        [NonSerializedAttribute] static volatile bool anyInSessionEver = false;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return SketchDefUpdateWorker.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Returns Empty without creating the tracker while no sketch tracker has existed in this
        /// session.
        /// </summary>
        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get
            {
                if (!anyInSessionEver)
                    return DefinitionGlobalUpdateState.Empty;
                return GlobalUpdateStateTracker.Instance.UpdateState;
            }
        }

        public static bool AnyInSessionEver
        {
            get { return anyInSessionEver; }
        }

        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            // This is called a lot.  We don't want to allload all the "design" assemblies, with all the resources, just to check the hash of zero things.
            get
            {
                if (!anyInSessionEver)
                    return DefinitionGlobalUpdateStateKey.Empty;
                return GlobalUpdateStateTracker.Instance.Key;
            }
        }

        /// <summary>
        /// Each of these hooks runs the base behaviour first and then notifies the tracker, so the
        /// tracker hears of a change only after the base has applied it.
        /// </summary>
        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        protected internal override void DeleteUnmanagedData()
        {
            IDocument doc = this.Document;                           // Important not to use null here; this is called in deserialization too.
            base.DeleteUnmanagedData();
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void BackedUp()
        {
            base.BackedUp();
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        #endregion

#region serialization
        /// <summary>
        /// Leaves the plane unset; SetObjectData assigns it later from the SketchDef_v1 data.
        /// </summary>
        protected internal SketchDef(IDeserializationProxy proxy)
                                : base(proxy)
        {
        }

        /// <summary>
        /// Records SketchDef_v1 as the type to deserialize through; SetObjectData then takes the
        /// plane back from that type.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("plane", this.plane);
            DeserializationProxy.SetType(info, typeof(SketchDef_v1));
        }

        /// <summary>
        /// Takes the deserialized plane as it is, without Clone.
        /// </summary>
        internal void SetObjectData(SketchDef_v1 data)
        {
            this.plane = data.plane;
        }
#endregion

        IPlane ISketchDef.Plane
        {
            get { return this.plane; }
        }

        /// <summary>
        /// An identity matrix returns early, so no Backup is taken for a change that does nothing;
        /// otherwise Backup runs while the old plane is still in place.
        /// </summary>
        void ITransformable.Transform(Matrix trans)
        {
            if (trans.IsIdentity) return;

            Backup();

            this.plane = this.plane.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// The scaled plane is computed before Backup, so a scale that yields no plane throws a
        /// CommandException and leaves both the definition and its backup untouched.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
            if (scale.IsIdentity) return;

            IPlane scaledPlane = this.plane.CreateScaledCopy(scale);

            if (scaledPlane == null)
            {
                throw CommandException.Create(Resources.FailedToGetObjectsSketchCurvesException);
            }

            Backup();

            this.plane = scaledPlane;
        }
    }
}
