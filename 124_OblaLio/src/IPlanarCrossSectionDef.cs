using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The stored definition of a planar cross section.
    /// </summary>
    public interface IPlanarCrossSectionDef : IBasePlanarCrossSectionDef, IHasVisibilityDef, IHasName
    {
        new IPlanarCrossSection GetEvaluation(IEvalContext context);

        IDerivedPlanarGeometry SectionPlaneDerivation { get; set; }
        IPlane LastEvaluatedPlane { get; set; }
    }
}
