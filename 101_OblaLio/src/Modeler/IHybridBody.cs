using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A body that wraps inner bodies, which may come from different modeler implementations.
    /// </summary>
    public interface IHybridBody : ISolidBody
    {
        ICollection<ISolidBody> GetBodiesFromModeler(ModelerImplementation modeler);
        ICollection<ISolidBody> GetAllInnerBodies();
        /// <summary>
        /// Restores the links between hybrid and inner topology after the body is loaded.
        /// </summary>
        void SetupPartnersOnLoad();

        /// <summary>
        /// If the face has a corresponing face on the inner body return it, else null
        /// </summary>
        IHybridFace ResolveInnerFace(IFace innerFace);

        /// <summary>
        /// If the edge has a corresponing edge on the inner body return it, else null
        /// </summary>
        IHybridEdge ResolveInnerEdge(IEdge innerEdge);
    }
}
