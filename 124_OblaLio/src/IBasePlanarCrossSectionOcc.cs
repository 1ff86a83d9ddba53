namespace OblaLio
{
    /// <inheritdoc />
    public interface IBasePlanarCrossSectionOcc : ICrossSectionOcc, IBasePlanarCrossSection, IOccurrence<IBasePlanarCrossSection>, IOccurrence<IDatumBase>, IOccurrence<IDatumPlanarBase>
    {
        /// <inheritdoc />
        new IBasePlanarCrossSection Original { get; }

        /// <inheritdoc />
        new IBasePlanarCrossSection Master { get; }
    }
}
