namespace OblaLio
{
    /// <summary>
    /// A planar cross section that stands for another one (its original).
    /// </summary>
    public interface IPlanarCrossSectionProxy : IPlanarCrossSection, IHasMoniker<IPlanarCrossSectionProxy>
    {
        new IMoniker<IPlanarCrossSectionProxy> Moniker { get; }
        new IMoniker<IPlanarCrossSectionProxy> GetTargetMoniker(IEvalContext sourceContext);
        new IPlanarCrossSectionProxyDef Definition { get; }

        IPlanarCrossSection OriginalPlanarCrossSection { get; }
    }
}
