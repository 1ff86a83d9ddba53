using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// A datum representing a mesh section sketch.
    /// </summary>
    public interface IImplicitSectionDatum : IDatum, IDatumPlanarBase, IDatumBase, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBounded, ITransformable, IScalable, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IPinnedDatum, IHasMoniker<IDatum>, IAnnotationHasDeterminants, IHasDCMProviderProxy, IHasLayer, IHasSuppressState, IHasSuperSketchAxes {
        
        /// <summary>
        /// Gets a moniker for this datum as seen from another evaluation context.
        /// </summary>
        IMoniker<IImplicitSectionDatum> GetTargetMoniker(IEvalContext sourceContext);
        
        IMoniker<IImplicitSectionDatum> Moniker { get; }
        /// <summary>
        /// Explicitly specifies this datum with the specified IDatum
        /// </summary>
        /// <param name="explicitDatum">The specified explicit datum that this datum explicitely holds</param>
        void OnReplaceWithExplicit(IDatum explicitDatum);
    }
}
