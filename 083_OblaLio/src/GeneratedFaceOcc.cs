/*
 * Wraps a generated face as seen through one component instance. Face and edge lists are looked up
 * on the original and mapped into this occurrence, and geometry comes from the master's face under
 * the inherited transform.
 */
using OblaLio.Modeler;

namespace OblaLio
{
    public abstract class GeneratedFaceOcc : DesignFaceOcc, IGeneratedFaceOcc
    {
        public GeneratedFaceOcc(IComponent instance, IGeneratedFace original)
            : base(instance, original)
        { }

        public new IGeneratedFace Original => (IGeneratedFace) base.Original;

        public new IGeneratedFace Master => (IGeneratedFace) base.Master;

        /// <summary>
        /// Does the same moniker lookup as Moniker, but against the caller's context instead of
        /// this occurrence's own Context.
        /// </summary>
        public IMoniker<IGeneratedFace> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IGeneratedFace>(sourceContext);

        public IMoniker<IGeneratedFace> Moniker => GetMoniker<IGeneratedFace>(Context);

        public new IGeneratedBody Parent => (IGeneratedBody) base.Parent;

        public System.Collections.Generic.ICollection<IGeneratedFace> AdjacentFaces => GetOccurrences(Original.AdjacentFaces);

        public System.Collections.Generic.ICollection<IGeneratedEdge> Edges => GetOccurrences(Original.Edges);

        public IFace ModelerFace => new TransformedFace(Master.ModelerFace, TransformFromMaster);

        public IEvaluation NominalSource => throw Error.AbstractMemberException(this);
    }
}
