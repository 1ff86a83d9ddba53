/*
 * Wraps blend faces and blend specifications for use as occurrences and evaluations.
 * BlendSpecification.Create turns each chosen edge into a moniker of its nominal source plus a
 * fragment index, and stores these with a radius in a BlendSpecificationDef. GetEdgesToBlend later
 * resolves those monikers in a given part's context to get simple edges back. The occurrence
 * classes hand most work to their Original and map the results into their own frame;
 * BlendSpecificationOcc also rescales the radius through TransformFromMaster.
 */
namespace OblaLio
{
    /// <summary>
    /// Occurrence of an IBlendFace within a component; Original and Master hide the base members
    /// and cast them back to IBlendFace.
    /// </summary>
    public class BlendFaceOcc : GeneratedFaceOcc, IBlendFaceOcc
    {
        public BlendFaceOcc(IComponent instance, IBlendFace original) : base(instance, original)
        {
        }
        public new IBlendFace Original
        {
            get
            {
                return (IBlendFace)base.Original;
            }
        }
        public new IBlendFace Master
        {
            get
            {
                return (IBlendFace)base.Master;
            }
        }
        public IMoniker<IBlendFace> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBlendFace>(sourceContext);
        }
        public IMoniker<IBlendFace> Moniker
        {
            get
            {
                return this.GetMoniker<IBlendFace>(Context);
            }
        }
        /// <summary>
        /// Passes this occurrence as the original, so an occurrence of an occurrence chains back
        /// through each level.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlendFaceOcc((IComponent)instance, this);
        }
        public INominalEdge NominalSource
        {
            get
            {
                // Takes the original's nominal source edge and maps it into this occurrence
                // through GetOccurrence.
                return this.GetOccurrence(Original.NominalSource);
            }
        }
        public int FragmentIndex
        {
            get
            {
                return Original.FragmentIndex;
            }
        }
        /// <summary>
        /// Explicit implementation, so callers using IGeneratedObject get the same edge typed as
        /// IEvaluation.
        /// </summary>
        IEvaluation IGeneratedObject.NominalSource
        {
            get
            {
                return NominalSource;
            }
        }
        public OblaLio.Modeler.IFace ModelerFace { get { throw Error.NotImplementedException(this); } }
    }
    public class BlendSpecification : Evaluation, IBlendSpecification
    {
        public new static IBlendSpecification Create(IPart parent, System.Collections.Generic.ICollection<ISimpleEdge> edgesToBlend, double radius)
        {
            // Only parent is checked here; edgesToBlend is passed to ConvertAll unchecked.
            Argument.IsNotNull("parent", parent);
            // Each edge is kept as its nominal source moniker plus fragment index rather than as
            // the edge itself, so GetEdgesToBlend can resolve it again in a later context.
            System.Collections.Generic.ICollection<EdgeToBlend> edgeToBlends = OblaLio.Collections.CollectionHelper.ConvertAll(edgesToBlend, edge => new EdgeToBlend(edge.NominalSource.Moniker, edge.FragmentIndex));
            BlendSpecificationDef blendSpec = new BlendSpecificationDef(parent.Definition, edgeToBlends, radius);
            // The new definition is evaluated in the parent's own context.
            return blendSpec.GetEvaluation(((IEvaluation)parent).Context);
        }
        protected internal BlendSpecification(IEvalContext context, IBlendSpecificationDef def) : base(context, def)
        {
        }
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }
        public IMoniker<IBlendSpecification> Moniker
        {
            get
            {
                return this.GetMoniker<IBlendSpecification>(Context);
            }
        }
        public IMoniker<IBlendSpecification> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBlendSpecification>(sourceContext);
        }
        public new IBlendSpecificationDef Definition { get { return (IBlendSpecificationDef)base.Definition; } }
        public new IPart Parent { get { return (IPart)base.Parent; } set { base.Parent = value; } }
        public System.Collections.Generic.ICollection<ISimpleEdge> GetEdgesToBlend(IGeneratedPart part)
        {
            // Resolves each stored moniker in the given part's context and asks that part for the
            // simple edge at the stored fragment index, giving one edge per stored entry.
            return OblaLio.Collections.CollectionHelper.ConvertAll(Definition.EdgesToBlend, edgeToBlend => part.GetSimpleEdge(edgeToBlend.NominalEdge.Resolve(((IEvaluation)part).Context), edgeToBlend.FragmentIndex));
        }
        public double Radius{
            get
            {
                return Definition.Radius;
            }
            set
            {
                // Writes through to the definition; nothing is stored on this evaluation itself.
                Definition.Radius = value;
            }
        }
    }
    public class BlendSpecificationOcc : TransformOcc, IBlendSpecificationOcc
    {
        public BlendSpecificationOcc(ITransformInstance instance, IBlendSpecification original) : base(instance, original)
        {
        }
        public new IBlendSpecification Original
        {
            get
            {
                return (IBlendSpecification)base.Original;
            }
        }
        public new IBlendSpecification Master
        {
            get
            {
                return (IBlendSpecification)base.Master;
            }
        }
        public IMoniker<IBlendSpecification> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBlendSpecification>(sourceContext);
        }
        public IMoniker<IBlendSpecification> Moniker
        {
            get
            {
                return this.GetMoniker<IBlendSpecification>(Context);
            }
        }
        public new IBlendSpecificationDef Definition { get { return (IBlendSpecificationDef)base.Definition; } }
        /// <summary>
        /// An occurrence cannot be given a new parent, so the setter always throws.
        /// </summary>
        public new IPart Parent { get { return (IPart)base.Parent; } set { throw Occurrence.ErrorNotSupported; } }
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlendSpecificationOcc((ITransformInstance)instance, this);
        }
        public System.Collections.Generic.ICollection<ISimpleEdge> GetEdgesToBlend(IGeneratedPart part)
        {
            // The part must be an IGeneratedPartOcc, otherwise this cast throws
            // InvalidCastException.
            IGeneratedPartOcc generatedPartOcc = (IGeneratedPartOcc)part;
            // Edges are first found on the original specification and original part, then mapped
            // into this occurrence.
            return this.GetOccurrences(Original.GetEdgesToBlend(generatedPartOcc.Original));
        }
        public double Radius{
            get
            {
                // The radius is reported in this occurrence's frame, and the setter applies the
                // inverse transform before storing. For example, if TransformFromMaster * r
                // doubles r, an original radius of 3 reads as 6, and setting 10 stores 5 on the
                // original.
                return (base.TransformFromMaster * Original.Radius);
            }
            set
            {
                Original.Radius =(base.TransformFromMaster.Inverse * value);
            }
        }
    }
}
