namespace OblaLio
{
    /// <summary>
    /// An occurrence of a planar cross section.
    /// </summary>
    public interface IPlanarCrossSectionOcc : IPlanarCrossSection, IBasePlanarCrossSectionOcc, IOccurrence<IPlanarCrossSection>
    {
        new IPlanarCrossSection Original { get; }
        new IPlanarCrossSection Master { get; }
    }
}
