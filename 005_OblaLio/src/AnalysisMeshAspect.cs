/*
 * Exposes the mesh body held by an analysis mesh aspect's definition, together with node and
 * element counts that are recomputed from mesh statistics on each read. Create builds a definition
 * on the master of the given evaluation, evaluates it in the master's context and maps the result
 * back to the occurrence that matches the caller's object. UpdateBodyMeshData pushes a new mesh
 * into the definition of every aspect child of that master. The layer is cached and refreshed
 * through LayerHelper, the lock state comes from the definition or else the layer, and line style
 * and weight are fixed.
 */
using System.Diagnostics.CodeAnalysis;

namespace OblaLio
{
    public partial class AnalysisMeshAspect : Evaluation, IAnalysisMeshAspect
    {
        #region " Constructors "
        /// <summary/>
        protected internal AnalysisMeshAspect(IEvalContext context, IAnalysisMeshAspectDef def) : base(context, def)
        {
            // nothing else to do, since most of the state is in the Definition
        }

        /// <inheritdoc />
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance is cast to ITransformInstance, so any other instance kind throws
            // InvalidCastException here.
            return new AnalysisMeshAspectOcc((ITransformInstance)instance, this);
        }
        #endregion

        /// <inheritdoc />
        public IAnalysisMeshAspectDef Definition => (IAnalysisMeshAspectDef)base.Definition;

        /// <inheritdoc />
        public uint PartId => Definition.PartId;

        /// <summary>
        /// Create IAnalysisMeshAspect and properly assign the occurrenceCreator
        /// </summary>
        /// <param name="evalObject"></param>
        /// <param name="baseMesh"></param>
        /// <returns></returns>
        public static IAnalysisMeshAspect Create(IEvaluation evalObject, IMelmedexBodyMesh baseMesh)
        {
            // Working on the master keeps the new definition and its evaluation in the master's
            // context, even when evalObject is an occurrence.
            var master = Occurrence.GetMaster(evalObject);

            IAnalysisMeshAspect body = new AnalysisMeshAspectDef(master, baseMesh).GetEvaluation(master.Context);
            // Maps the master-level evaluation back to the occurrence equivalent to evalObject, so
            // a caller passing an occurrence gets an occurrence back.
            return Occurrence.GetEquivalentOccurrence(evalObject, body);
        }

        /// <summary>
        /// Update the Body mesh data associated with this body
        /// </summary>
        /// <param name="evalObject"></param>
        /// <param name="baseMesh"></param>
        public static void UpdateBodyMeshData(IEvaluation evalObject, IMelmedexBodyMesh baseMesh)
        {
            var master = Occurrence.GetMaster(evalObject);

            // Every aspect child of the master gets the new mesh; a child whose definition is null
            // is skipped.
            var bodyAspects = master.GetChildren<IAnalysisMeshAspect>();

            foreach (var bodyAspect in bodyAspects)
            {
                if (bodyAspect.Definition != null)
                    bodyAspect.Definition.UpdateBodyMeshData(baseMesh);
            }
        }

        /// <inheritdoc />
        public IMelmedexBodyMesh MeshBody
        {
            get { return Definition.MeshBody; }
        }

        private int _updateState = 0;

        private int _nodeCount = 0;

        /// <inheritdoc />
        public int NodeCount
        {
            get
            {
                // Counts are refreshed on every read; when MeshBody is null or the aspect is
                // deleted, the previously computed value (initially 0) is returned.
                this.RefreshMeshData(Parent);
                return _nodeCount;
            }
        }

        private int _elementCount = 0;

        /// <inheritdoc />
        public int ElementCount
        {
            get
            {
                this.RefreshMeshData(Parent);
                return _elementCount;
            }
        }

        /// <inheritdoc />
        public void RefreshMeshData(IEvaluation parent)
        {
            // The early exit leaves the last computed counts in place instead of resetting them.
            if (MeshBody == null || IsDeleted)
            {
                return;
            }

            // Check mesh data
            _updateState = ((IHasMesh)MeshBody).UpdateState;
            // Counts are taken relative to the given parent; the casts require the mesh body to
            // implement IMelmedexMeshStatistics and throw otherwise.
            _nodeCount = ((IMelmedexMeshStatistics)MeshBody).GetNodeCount(parent);
            _elementCount = ((IMelmedexMeshStatistics)MeshBody).GetElementCount(parent);
        }

        /// <inheritdoc />
        public override void Delete()
        {
            // Deletion clears the mesh held by the definition rather than calling the base Delete.
            Definition.ClearMesh();
        }

        private CachedDataState cachedDataState;

        private ILayer cachedLayer = null;

        /// <inheritdoc />
        public bool IsLayerReadOnly
        {
            get { return true; }
        }

        /// <inheritdoc />
        [UserScriptingApi]
        public ILayer Layer
        {
            get
            {
                // LayerHelper receives the current cached layer and returns the layer to use,
                // which replaces the cache on each read.
                this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, this);
                return this.cachedLayer;
            }
            set
            {
                // Reassignment is skipped when the definition has no layer id and the current
                // layer already equals value; otherwise LayerHelper assigns it and its result
                // becomes the cache.
                if (this.Definition.LayerId.IsEmpty && this.Layer == value)
                    return;

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        bool IHasLayer.IsLocked
        {
            // An explicit lock on the definition wins; otherwise the layer's lock is used, and
            // with no layer the aspect counts as locked.
            get { return this.Definition.IsLocked ?? ((IHasLayer)this).Layer?.IsLocked ?? true; }
            set { this.Definition.IsLocked = value; }
        }

        /// <summary>
        /// Getters return null and None, and setters discard the value.
        /// </summary>
        ILineStyle IHasLayer.LineStyle { get { return null; } set { } }
        LineWeight IHasLayer.LineWeight { get { return LineWeight.None; } set { } }
    }

    /// <summary/>
    [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = "Planned to be Public API")]
    public partial interface IAnalysisMeshAspect : IEvaluation
    {
        /// <summary/>
        uint PartId { get; }

        /// <summary>
        /// Gets the definition
        /// </summary>
        new IAnalysisMeshAspectDef Definition { get; }

        /// <summary/>
        IMelmedexBodyMesh MeshBody { get; }

        /// <summary/>
        int NodeCount { get; }

        /// <summary/>
        int ElementCount { get; }

        /// <summary/>
        void RefreshMeshData(IEvaluation parent);
    }
}
