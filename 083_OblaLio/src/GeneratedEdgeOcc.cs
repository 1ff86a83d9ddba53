/*
 * Wraps a generated edge as seen through one component instance. It narrows the inherited
 * Original, Master and Parent to generated types by casting, and maps the original's faces into
 * this occurrence.
 */
using OblaLio.Modeler;

namespace OblaLio
{
    public abstract class GeneratedEdgeOcc : DesignEdgeOcc, IGeneratedEdgeOcc
    {
        public GeneratedEdgeOcc(IComponent instance, IGeneratedEdge original)
            : base(instance, original)
        { }

        public new IGeneratedEdge Original => (IGeneratedEdge) base.Original;

        public new IGeneratedEdge Master => (IGeneratedEdge) base.Master;

        public IMoniker<IGeneratedEdge> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IGeneratedEdge>(sourceContext);

        public IMoniker<IGeneratedEdge> Moniker => GetMoniker<IGeneratedEdge>(Context);

        public new IGeneratedBody Parent => (IGeneratedBody) base.Parent;

        public System.Collections.Generic.ICollection<IGeneratedFace> Faces => GetOccurrences(Original.Faces);

        /// <summary>
        /// Builds a new TransformedEdge on every read from the master's modeler edge and the
        /// inherited TransformFromMaster.
        /// </summary>
        public IEdge ModelerEdge => new TransformedEdge(Master.ModelerEdge, TransformFromMaster);

        public IEvaluation NominalSource => throw Error.AbstractMemberException(this);
    }
}
