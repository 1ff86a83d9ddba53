/*
 * Wraps vertex displacement data (vectors, optional locations or a connected mesh) as an
 * evaluation attached under a parent object. The Create overloads build a definition from the
 * parent's definition and resolve it in the parent's context, and GetDisplacementAspect finds an
 * existing aspect on a parent's master. The data properties and both flags read and write through
 * the definition, so the evaluation keeps no displacement state of its own.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public class VertexDisplacementAspect : Evaluation, IVertexDisplacementAspect, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IVertexDisplacementAspect>
    {
        /// <summary>
        /// Only the parent is checked for null; the array goes to the definition as given, and
        /// GetEvaluation resolves the new definition within parent.Context.
        /// </summary>
        public static IVertexDisplacementAspect Create(IEvaluation parent, Vector[] displacementArray)
        {
            Argument.IsNotNull(nameof(parent), (object)parent);
            return ((IVertexDisplacementAspectDef)new VertexDisplacementAspectDef(parent.Definition, displacementArray)).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Same path as the vector overload, but the definition is built from connected mesh data.
        /// </summary>
        public static IVertexDisplacementAspect Create(IEvaluation parent, ConnectedMesh connectedMesh)
        {
            Argument.IsNotNull(nameof(parent), (object)parent);
            return ((IVertexDisplacementAspectDef)new VertexDisplacementAspectDef(parent.Definition, connectedMesh)).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Both arrays are passed to the definition unchanged.
        /// </summary>
        public static IVertexDisplacementAspect Create(
          IEvaluation parent,
          Vector[] displacementArray,
          Point3D[] displacementLocationArray)
        {
            Argument.IsNotNull(nameof(parent), (object)parent);
            return ((IVertexDisplacementAspectDef)new VertexDisplacementAspectDef(parent.Definition, displacementArray, displacementLocationArray)).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// The vertex displacement aspect that the object (or, for an occurrence, its master)
        /// carries; null when it carries none.
        /// </summary>
        public static IVertexDisplacementAspect GetDisplacementAspect(IEvaluation parent)
        {
            // A null parent yields null rather than throwing, unlike the Create overloads.
            if (parent == null)
                return null;
            // The parent is resolved to its master first, so an occurrence finds the aspect on its
            // master; the loop returns on its first item, so only the first enumerated aspect is
            // ever returned.
            foreach (IVertexDisplacementAspect aspect in Occurrence.GetMaster(parent).GetChildren<IVertexDisplacementAspect>())
                return aspect;
            return null;
        }

        protected internal VertexDisplacementAspect(IEvalContext context, IVertexDisplacementAspectDef def)
          : base(context, (IDefinition)def)
        {
        }

        public IMoniker<IVertexDisplacementAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IVertexDisplacementAspect>(sourceContext);
        }

        public IMoniker<IVertexDisplacementAspect> Moniker => GetMoniker<IVertexDisplacementAspect>(Context);

        public new IVertexDisplacementAspectDef Definition => (IVertexDisplacementAspectDef)base.Definition;

        public new IEvaluation Parent => base.Parent;

        public Vector[] DisplacementArray
        {
            get
            {
                return this.Definition.DisplacementArray;
            }
        }

        public Point3D[] DisplacementLocationArray
        {
            get
            {
                return this.Definition.DisplacementLocationArray;
            }
        }

        public bool DisplacementInfoExists
        {
            get
            {
                return this.Definition.DisplacementInfoExists;
            }
        }

        public ConnectedMesh ConnectedMeshData
        {
            get
            {
                return this.Definition.ConnectedMeshData;
            }
        }

        public bool IsDirty
        {
            get
            {
                return this.Definition.IsDirty;
            }
            set
            {
                // The flag is stored in the definition, not on this evaluation.
                this.Definition.IsDirty = value;
            }
        }

        public bool IsMeshVertexDisplacement
        {
            get
            {
                return this.Definition.IsMeshVertexDisplacement;
            }
            set
            {
                this.Definition.IsMeshVertexDisplacement = value;
            }
        }

        /// <summary>
        /// Hides the base member with new and forwards to it unchanged.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public new void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Any instance that is not an ITransformInstance makes this cast throw
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new VertexDisplacementAspectOcc((ITransformInstance)instance, this);
        }

        private VertexDisplacementAspectDef VertexDisplacementAspectDef => (VertexDisplacementAspectDef)this.Definition;
    }
}
