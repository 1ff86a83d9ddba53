/*
 * Represents one occurrence of an analysis mesh aspect, with most members forwarding to Original.
 * MeshBody is resolved on every read: it finds the mesh modeler of the master definition's
 * document, asks it for a topology reference for this occurrence's parent and returns that part's
 * display mesh, or the original's mesh when there is no modeler or no reference. Node and element
 * counts are computed directly from that mesh on each read, with 0 when no mesh is found.
 */
using System.Diagnostics.CodeAnalysis;


namespace OblaLio
{
    /// <summary/>
    public class AnalysisMeshAspectOcc : TransformOcc, IAnalysisMeshAspectOcc
    {
        #region " Constructors "
        /// <summary>
        /// Constructor for handling external CreateOccurrence
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="eval">The eval.</param>
        public AnalysisMeshAspectOcc(ITransformInstance instance, IAnalysisMeshAspect eval) : base(instance, eval)
        {
        }
        #endregion

        /// <inheritdoc />
        [UserScriptingApi]
        public new IAnalysisMeshAspect Original => (IAnalysisMeshAspect)base.Original;

        /// <inheritdoc />
        [UserScriptingApi]
        public new IAnalysisMeshAspect Master => (IAnalysisMeshAspect)base.Master;

        /// <inheritdoc />
        [UserScriptingApi]
        public new IAnalysisMeshAspectDef Definition => (IAnalysisMeshAspectDef)base.Definition;

        /// <inheritdoc />
        public uint PartId => Original.PartId;

        /// <inheritdoc />
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences can themselves be instanced; the new occurrence wraps this one as its
            // evaluation.
            return new AnalysisMeshAspectOcc((ITransformInstance)instance, this);
        }

        /// <inheritdoc />
        [UserScriptingApi]
        public IMelmedexBodyMesh MeshBody
        {
            get
            {
                // The document comes from the master's definition, so every occurrence of the same
                // master looks up the same modeler.
                var doc = Master.Definition.Document as Document;
                var meshModeler = MelmedexSessionModelManager.Instance.GetDocMeshModeler(doc);

                // Without a modeler there is no part reference, which leads to the original's mesh
                // below.
                OblaLio.ElroNia.ComponentReferences.IMelmedexTopologyReference partRef =
                    (meshModeler != null) ? meshModeler.ModelManager.QueryHelper.GetTopologyReferenceFromEvaluation(Parent) : null;

                if (partRef == null)
                {
                    return Original.MeshBody;
                }
                else
                {
                    // The part's PartId selects its display mesh, so an occurrence can show a mesh
                    // different from the original's.
                    return meshModeler.GetPartMeshDisplayData(partRef.PartId);
                }
            }
        }

        /// <inheritdoc />
        [UserScriptingApi]
        public int NodeCount
        {
            get
            {
                // Each MeshBody access repeats the modeler lookup; a null mesh yields 0 instead of
                // failing in the cast below.
                if (this.MeshBody == null)
                {
                    return 0;
                }

                // The count is relative to this occurrence's parent, not the original's.
                return ((IMelmedexMeshStatistics)this.MeshBody).GetNodeCount(this.Parent);
            }
        }

        /// <inheritdoc />
        [UserScriptingApi]
        public int ElementCount
        {
            get
            {
                if (this.MeshBody == null)
                {
                    return 0;
                }

                return ((IMelmedexMeshStatistics)this.MeshBody).GetElementCount(this.Parent);
            }
        }

        /// <inheritdoc />
        public void Delete()
        {
            // Forwarding means deleting any occurrence clears the mesh in the shared definition.
            Original.Delete();
        }

        /// <inheritdoc />
        public void RefreshMeshData(IEvaluation parent)
        {
            // Only the original's stored counts are refreshed; this occurrence computes its counts
            // directly and keeps none.
            Original.RefreshMeshData(parent);
        }

        /// <inheritdoc />
        public bool IsLayerReadOnly
        {
            get { return Original.IsLayerReadOnly; }
        }

        /// <inheritdoc />
        [UserScriptingApi]
        public ILayer Layer
        {
            // Layer reads and writes go to the original, so a change made here is seen by every
            // occurrence of it.
            get { return Original.Layer; }
            set { Original.Layer = value; }
        }

        bool IHasLayer.IsLocked
        {
            // Lock state, line style and line weight likewise read and write through to the
            // original.
            get { return Original.IsLocked; }
            set { Original.IsLocked = value; }
        }

        ILineStyle IHasLayer.LineStyle { get { return Original.LineStyle; } set { Original.LineStyle = value; } }
        LineWeight IHasLayer.LineWeight { get { return Original.LineWeight; } set { Original.LineWeight = value; } }
    }
}
