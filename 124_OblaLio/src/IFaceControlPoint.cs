/*
 * Control point on a nominal face, addressed by integer pairs. It exposes both an absolute and a
 * relative index pair, and it declares an implicit evaluation index of the same pair type as well
 * as the untyped form.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFaceControlPoint : IControlPoint, IHasMoniker<IFaceControlPoint>, IHasImplicitEvalIndex<Pair<int,int>>, IHasImplicitEvalIndex {
        Pair<int,int> AbsoluteIndex { get; }
        Pair<int,int> RelativeIndex { get; }
        INominalFace Parent { get; }
        
        /// <summary>
        /// Redeclared with new so the moniker is typed as IFaceControlPoint rather than the
        /// inherited control-point type.
        /// </summary>
        new IMoniker<IFaceControlPoint> Moniker { get; }
        IMoniker<IFaceControlPoint> GetTargetMoniker(IEvalContext sourceContext);
    }
}
