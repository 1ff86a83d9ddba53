/*
 * Occurrence of a geometric evaluation, with Original and Master typed as IGeometric.
 */
namespace OblaLio{
    public partial interface IGeometricOcc : IGeometric, IOccurrence<IGeometric>, IEvaluationOcc{

        // Properties
        new IGeometric Original { get; }
        new IGeometric Master { get; }
    }
}
