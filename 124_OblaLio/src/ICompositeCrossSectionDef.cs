using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The stored definition of a composite cross section.
    /// </summary>
    public interface ICompositeCrossSectionDef : IBasePlanarCrossSectionDef, IHasVisibilityDef, IHasName, IHasCompositeSectionLastEvaluatedData
    {
        new ICompositeCrossSection GetEvaluation(IEvalContext context);

        IDerivedPlanarGeometry PrincipalPlanarGeometry { get; set; }
        IMoniker<ITransformInstance> OrientationMoniker { get; }
        ISectionSegment[] Segments { get; set; }
        bool IsAligned { get; }
        bool HasSlantedSections { get; }
    }
}
