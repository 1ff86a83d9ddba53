namespace OblaLio
{
    /// <summary>
    /// An occurrence of a broken-out section.
    /// </summary>
    public interface IBrokenOutCrossSectionOcc : IBrokenOutCrossSection, IBasePlanarCrossSectionOcc, IOccurrence<IBrokenOutCrossSection>
    {
        new IBrokenOutCrossSection Original { get; }
        new IBrokenOutCrossSection Master { get; }
    }
}
