/*
 * Holds the settings for a blocking: the moniker lists of bodies and meshes it covers, a part
 * transform, and a per-edge size-mode table. Setters and geometry edits call Backup before they
 * change anything. Update reports whether any listed body or mesh still resolves in the document's
 * context. CreateEvaluation builds a Blocking from these settings. Serialization writes the fields
 * under the BlockingDef_v1 type, and SetObjectData reads them back after the proxy constructor has
 * run. A static class at the end keeps process-wide lookup tables keyed by evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Serialization;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio;
using BriveVik;
using StrideWrapper;

namespace OblaLio
{
    [Serializable]
    public class BlockingDef : DefinitionWithUpdate, IBlockingDef, IHasLayerDef, ISerializable

    {
        #region private fields
        /// <summary>
        /// Held as whatever collection the caller passes; the copy constructor and SetObjectData
        /// replace it with a fresh List.
        /// </summary>
        private ICollection<IMoniker<INominalBody>> bodies;
        private ICollection<IMoniker<IMesh>> meshes;
        private Matrix melmedexPartTransform;
        /// <summary>
        /// Keyed by a pair of ints per blocking edge; may be null, which the copy constructor
        /// preserves.
        /// </summary>
        Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>> dictBlockingEdgeSizeMode;
        #endregion

        /// <summary>
        /// Stores the passed collections and dictionary by reference, so later changes made through
        /// the caller's references also show up here.
        /// </summary>
        internal BlockingDef(IPartDef parent, ICollection<IMoniker<INominalBody>> bodies, ICollection<IMoniker<IMesh>> meshes, Matrix transform, Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>> dictBlockingEdgeSizeMode)
            : base(parent)
        {
            this.bodies = bodies;
            this.meshes = meshes;
            this.melmedexPartTransform = transform;
            this.dictBlockingEdgeSizeMode = dictBlockingEdgeSizeMode;
        }

        #region Properties
        public ICollection<IMoniker<INominalBody>> Bodies => bodies;

        public ICollection<IMoniker<IMesh>> Meshes => meshes;

        public Matrix MelmedexPartTransform
        {
            get
            {
                // A null transform, which the setter accepts, is reported as Matrix.Identity, so
                // readers never see null.
                if (melmedexPartTransform == null)
                {
                    return Matrix.Identity;
                }
                return this.melmedexPartTransform;
            }
            set
            {
                // Backup must come before the assignment so the stored state still holds the old
                // transform.
                this.Backup();
                this.melmedexPartTransform = value;
            }
        }

        public Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>> DictBlockingEdgeSizeMode
        {
            get
            {
                return dictBlockingEdgeSizeMode;
            }
            set
            {
                // As in the transform setter, Backup runs before the field changes so that undo
                // can restore the previous dictionary.
                this.Backup();
                dictBlockingEdgeSizeMode = value;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// The explicit cast throws InvalidCastException if the base evaluation is some other type;
        /// a null result passes through as null.
        /// </summary>
        public IBlocking GetEvaluation(IEvalContext context)
        {
            return (IBlocking)base.GetEvaluation(context);
        }

        /// <summary>
        /// The explicit IHasLayerDef members return fixed values (null, ObjectId.Empty,
        /// LineWeight.None, null), and their setters discard the assigned value.
        /// </summary>
        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { }
        }
        ObjectId IHasLayerDef.LayerId
        {
            get { return ObjectId.Empty; }
            set { }
        }
        LineWeight IHasLayerDef.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }
        Boolean? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { }
        }

        public void AddGeometry(ICollection<IMoniker<INominalBody>> addBodies, ICollection<IMoniker<IMesh>> addMeshes)
        {
            // A single Backup covers the whole batch, so undo restores the state from before any
            // body or mesh was added.
            Backup();
            // Both arguments must be non-null, since foreach over null throws
            // NullReferenceException.
            foreach (var body in addBodies)
            {
                bodies.AddUnique(body);
            }
            foreach (var mesh in addMeshes)
            {
                meshes.AddUnique(mesh);
            }
        }
        public void RemoveGeometry(ICollection<IMoniker<INominalBody>> removeBodies, ICollection<IMoniker<IMesh>> removeMeshes)
        {
            Backup();
            // Monikers that are not in the list are skipped, so removing absent geometry changes
            // nothing beyond the Backup.
            foreach (var body in removeBodies)
            {
                if (bodies.Contains(body))
                {
                    bodies.Remove(body);
                }
            }
            foreach (var mesh in removeMeshes)
            {
                if (meshes.Contains(mesh))
                {
                    meshes.Remove(mesh);
                }
            }
        }

        #endregion

        #region Initialization
        /// <summary>
        /// Creates an evaluation on this Definition to allow the state to be evaluated
        /// into results
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Each call builds a new Blocking over this definition and the given context.
            return new Blocking(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new BlockingDef(this);
        }
        #endregion

        #region Update
        /// <summary>
        /// One static key is shared by every BlockingDef, so all instances report the same update
        /// worker kind.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() => DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();

        public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;


        public override bool Update()
        {
            // If the base update fails, the geometry is never checked.
            if (!base.Update()) { return false; }
            var document = this.Document;
            IEvalContext sameContext = DocManager.Instance.GetContext(document);
            // Returns true at the first moniker that resolves; for example, with no bodies and
            // meshes [m1 unresolved, m2 resolved], it returns true at m2. Empty lists, or lists
            // where nothing resolves, give false.
            foreach (IMoniker<INominalBody> body in bodies)
            {
                INominalBody resolved = body.Resolve(sameContext);
                if (resolved != null)
                {
                    return true;
                }
            }

            foreach (IMoniker<IMesh> mesh in meshes)
            {
                IMesh resolved2 = mesh.Resolve(sameContext);
                if (resolved2 != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copy constructor used by Clone: the body and mesh lists are new lists, so adding or
        /// removing geometry on the clone leaves the original untouched; the edge size-mode
        /// dictionary is copied too, while the transform is shared by reference with the original.
        /// </summary>
        protected BlockingDef(BlockingDef other)
            : base(other)
        {
            this.bodies = new List<IMoniker<INominalBody>>(other.bodies);
            this.meshes = new List<IMoniker<IMesh>>(other.meshes);
            this.melmedexPartTransform = other.melmedexPartTransform;
            this.dictBlockingEdgeSizeMode = other.dictBlockingEdgeSizeMode == null
                ? null
                : new Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>>(other.dictBlockingEdgeSizeMode);
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Leaves the fields unset; SetObjectData fills them from the BlockingDef_v1 data.
        /// </summary>
        protected internal BlockingDef(IDeserializationProxy proxy)
            : base(proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Collections are stored as arrays, which SetObjectData reads back into new Lists.
            info.AddValue("bodies", bodies.ToArray());
            info.AddValue("meshes", meshes.ToArray());
            info.AddValue("melmedexPartTransform", melmedexPartTransform);
            // Create is called on the field directly, so the dictionary is passed to it even when
            // it is null.
            info.AddValue("dictBlockingEdgeSizeMode", dictBlockingEdgeSizeMode.Create());
            // Tags the stored data with the BlockingDef_v1 type, the same type that SetObjectData
            // takes.
            DeserializationProxy.SetType(info, typeof(Serialization.BlockingDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.BlockingDef_v1 data)
        {
            // Builds fresh lists instead of keeping the deserialized arrays, so AddGeometry and
            // RemoveGeometry can change them.
            bodies = new List<IMoniker<INominalBody>>();
            for (var i = 0; i < data.bodies.Length; ++i)
            {
                bodies.Add(data.bodies[i]);
            }
            meshes = new List<IMoniker<IMesh>>();
            for (var i = 0; i < data.meshes.Length; ++i)
            {
                meshes.Add(data.meshes[i]);
            }
            melmedexPartTransform = data.melmedexPartTransform;
            // The target is passed by ref, so CopyDictionaryOnto can write into the field itself,
            // including a field that is still null.
            data.dictBlockingEdgeSizeMode.CopyDictionaryOnto(ref dictBlockingEdgeSizeMode);
        }

        #endregion
    }

    public static class BlockingBodies
    {
        /// <summary>
        /// Public static, mutable dictionaries shared by the whole process; entries stay until code
        /// removes them, because nothing here clears them.
        /// </summary>
        public static Dictionary<IEvaluation, IBlockMaterial> BodyToBlockMaterial = new Dictionary<IEvaluation, IBlockMaterial>();
        public static Dictionary<IEvaluation, IBlocking> BodyToBlocking = new Dictionary<IEvaluation, IBlocking>();
        public static Dictionary<IEvaluation, ICollection<IBlockVolume>> BodyToBlockVolumes = new Dictionary<IEvaluation, ICollection<IBlockVolume>>();
    }
}
