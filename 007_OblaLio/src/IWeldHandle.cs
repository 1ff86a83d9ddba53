/*
 * Declares a welding symbol element handle for a weld, giving the weld, its method and removable
 * texts, and the vertices of a melt-through triangle fan.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    using System.Collections.Generic;

    public interface IWeldHandle : IWeldingSymbolElementHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex, IEvaluationProvider<IEvaluation>, IEvaluationProvider
    {
        //
        // Properties
        //
        IWeld Weld { get; }
        IText Method { get; }
        IText Removable { get; }
        ICollection<Point3D> MeltThroughTriangleFanVertices { get; }
    }
}
