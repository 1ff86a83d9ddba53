/*
 * Defines the mesh aspect that attaches an analysis mesh to a body, keeping a part id and a body
 * mesh that is looked up only when first needed. Update finds the mesh: by part id through the
 * document's mesh modeler, or from the parent blocking when the part id is zero. The MeshBody
 * getter calls Update whenever no mesh is held. ClearMesh sets a flag that stops Update from
 * finding the mesh again. Only the part id is serialized, so a loaded instance gets its mesh back
 * through Update. A static helper gathers the bodies that mesh settings refer to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class AnalysisMeshAspectDef : DefinitionWithUpdate, IAnalysisMeshAspectDef, IHasLayerDef
    {
        /// <summary>
        /// Part id used while no mesh is held; PartId prefers the id of the live mesh, and
        /// UpdateBodyMeshData keeps the two in step.
        /// </summary>
        private new uint _partId;
        /// <summary>
        /// Set only by ClearMesh. It is not copied by the copy constructor and not serialized, so
        /// clones and loaded instances start with it false.
        /// </summary>
        private bool _meshCleared;
        private IMelmedexBodyMesh _bodyMesh;

        internal AnalysisMeshAspectDef(IEvaluation evalObject, IMelmedexBodyMesh bodyMesh)
            : base(evalObject.Definition)
        {
            _bodyMesh = bodyMesh;
            _partId = bodyMesh.PartId;
        }

        /// <summary>
        /// Reading other.MeshBody can run other's Update to find its mesh before the reference is
        /// taken. If that still yields null, this copy finds its own mesh later through its part
        /// id.
        /// </summary>
        public AnalysisMeshAspectDef(AnalysisMeshAspectDef other)
            : base(other)
        {
            if (other.MeshBody != null)
            {
                _bodyMesh = other.MeshBody;
            }
            _partId = other.PartId;
        }

        public new uint PartId
        {
            // A live mesh wins: with _partId 5 and a held mesh whose PartId is 7, this returns 7.
            get { return (_bodyMesh == null) ? _partId : _bodyMesh.PartId; }
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshAspect(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshAspectDef(this);
        }

        #region Update
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Returns false when the base update fails, the mesh was cleared, or the document is
        /// missing or removed. The modeler is looked up on the context's document, which can differ
        /// from this definition's document.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }
            if (_meshCleared)
            {
                return false;
            }
            Document doc = this.Document as Document;
            if (doc == null || doc.IsRemoved)
            {
                return false;
            }
            IEvalContext ctx = DocManager.Instance.GetContext(doc);
            Document docMaster = ctx.Document as Document;
            if (doc != null && _bodyMesh == null)
            {
                ILorlaLin docModeler = MelmedexSessionModelManager.Instance.GetDocMeshModeler(docMaster);
                if (docModeler == null)
                {
                    return false;
                }
                // A zero part id means the mesh belongs to the parent blocking. This path returns
                // true even if GetBlockMesh returns null.
                if (PartId == 0)
                {
                    IBlocking parentBlocking = GetEvaluation(ctx).Parent as IBlocking;
                    if (parentBlocking == null)
                    {
                        return false;
                    }
                    _bodyMesh = parentBlocking.GetBlockMesh();
                    return true;
                }
                _bodyMesh = docModeler.GetPartMeshDisplayData(PartId);
                if (_bodyMesh == null)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        public new IAnalysisMeshAspect GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshAspect)base.GetEvaluation(context);
        }

        /// <summary>
        /// Backup runs before the fields change. After this, MeshBody returns null on each read,
        /// because Update stops at the cleared flag.
        /// </summary>
        public void ClearMesh()
        {
            Backup();
            _meshCleared = true;
            _bodyMesh = null;
        }

        /// <summary>
        /// Can return null when Update fails, so callers must check.
        /// </summary>
        public IMelmedexBodyMesh MeshBody
        {
            get
            {
                if (_bodyMesh == null)
                {
                    Update();
                }
                return _bodyMesh;
            }
        }

        /// <summary>
        /// bodyMesh must not be null because its PartId is read. The cleared flag is left as it is.
        /// </summary>
        public void UpdateBodyMeshData(IMelmedexBodyMesh bodyMesh)
        {
            BackedUp();
            _bodyMesh = bodyMesh;
            _partId = bodyMesh.PartId;
        }

        /// <summary>
        /// This definition has no layer attributes. Each getter returns a fixed empty value and
        /// each setter does nothing.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { }
        }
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

        #region Serialization
        protected internal AnalysisMeshAspectDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// The mesh is not written. The part id is read through PartId, so a held mesh supplies it.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("partid", PartId);
            DeserializationProxy.SetType(info, typeof(global::OblaLio.Serialization.AnalysisMeshAspectDef_v1));
        }

        internal void SetObjectData(global::OblaLio.Serialization.AnalysisMeshAspectDef_v1 data)
        {
            _partId = data.partid;
        }
        #endregion
    }

    #region Extensions

    public static class AnalysisMeshSettingsExtensionMethods
    {
        /// <summary>
        /// For part settings it returns the bodies of each part whose master has a mesh aspect
        /// child. For body settings it returns the listed bodies. For anything else it returns an
        /// empty collection.
        /// </summary>
        public static ICollection<IEvaluation> GetReferences<TMeshSettings>(TMeshSettings meshSettings) where TMeshSettings : class, IEvaluation
        {
            IAnalysisMeshPartSettings pmeshsets = meshSettings as IAnalysisMeshPartSettings;
            if (pmeshsets != null)
            {
                var list = new List<IEvaluation>();
                foreach (IPart part in pmeshsets.Parts)
                {
                    list.AddRange(part.WalkAllBodies.Where(HasMeshBody));
                }
                return list;
            }
            IAnalysisMeshBodySettings bmeshsets = meshSettings as IAnalysisMeshBodySettings;
            if (bmeshsets != null)
            {
                return bmeshsets.Bodies.Cast<IEvaluation>().ToList();
            }
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Checks the master of the occurrence, so instances share the answer of their master body.
        /// </summary>
        private static bool HasMeshBody(INominalBody nomBody)
        {
            return ((IEvaluation)Occurrence.GetMaster(nomBody))
                             .GetChildren<IAnalysisMeshAspect>()
                             .Any();
        }
    }

    #endregion 
}
