/*
 * Declares a welding symbol element handle that gives its leader side, all-around and field-weld
 * symbols in two forms each, and field-weld triangle fan vertices.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using System.Collections.Generic;
    public interface IReferenceLineHandle : IWeldingSymbolElementHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex
    {
        /// <summary>
        /// Nullable, so callers must handle a null side.
        /// </summary>
        bool? LeaderOnTheLeft { get; }
        ISymbolDesign AllAroundSymbol { get; }
        ISymbolDesign AllAroundSymbolInModelSpace { get; }
        ISymbolDesign FieldWeldSymbol { get; }
        ISymbolDesign FieldWeldSymbolInModelSpace { get; }
        ICollection<Point3D> FieldWeldTriangleFanVertices { get; }
    }


}
