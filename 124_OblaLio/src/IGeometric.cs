/*
 * Base geometric evaluation that can be reversed and yields its geometry. TryGetGeometry returns a
 * bool, while the generic methods fetch or test for a specific IGeometry type.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IGeometric : IEvaluation, IHasMoniker<IGeometric> {
        IMoniker<IGeometric> Moniker { get; }
        IMoniker<IGeometric> GetTargetMoniker(IEvalContext sourceContext);
        
        bool IsReversed { get; }
        bool TryGetGeometry(out IGeometry geometry);
        /// <summary>
        /// TGeometry must be a class implementing IGeometry. IsGeometry tests for the same type
        /// without returning it.
        /// </summary>
        TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry;

        bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry;
    }
}
