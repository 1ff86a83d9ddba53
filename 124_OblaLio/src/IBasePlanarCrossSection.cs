using OblaLio.Geometry;

namespace OblaLio
{
    /// <inheritdoc />
    public interface IBasePlanarCrossSection : ICrossSection, IDatumPlanarBase, IPlanarEvaluation, IFramedEvaluation, IHasMoniker<IBasePlanarCrossSection>
    {
        /// <summary>
        /// Gets the moniker for this cross-section information.
        /// </summary>
        IMoniker<IBasePlanarCrossSection> Moniker { get; }
        /// <inheritdoc />
        IMoniker<IBasePlanarCrossSection> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the definition for this base planar cross-section.
        /// </summary>
        IBasePlanarCrossSectionDef Definition { get; }

        /// <summary>
        /// Gets the plane in which the selected faces are defined.
        /// </summary>
        IPlane SectionPlane { get; }
    }
}
