namespace OblaLio
{
    /// <summary>
    /// An occurrence of a composite cross section.
    /// </summary>
    public interface ICompositeCrossSectionOcc : ICompositeCrossSection, IBasePlanarCrossSectionOcc, IOccurrence<ICompositeCrossSection>
    {
        new ICompositeCrossSection Original { get; }
        new ICompositeCrossSection Master { get; }
    }
}
