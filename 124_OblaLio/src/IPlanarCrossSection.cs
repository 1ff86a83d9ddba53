using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A cross section cut by one plane.
    /// </summary>
    public interface IPlanarCrossSection : IBasePlanarCrossSection, IHasMoniker<IPlanarCrossSection>
    {
        new IMoniker<IPlanarCrossSection> Moniker { get; }
        new IMoniker<IPlanarCrossSection> GetTargetMoniker(IEvalContext sourceContext);
        new IPlanarCrossSectionDef Definition { get; }

        IDerivedPlanarGeometry SectionPlaneDerivation { get; }
        void SetSectionPlaneDerivation(IEvalContext context, IDerivedPlanarGeometry geometry);
    }
}
