namespace OblaLio
{
    /// <summary>
    /// The stored definition of a planar cross section proxy.
    /// </summary>
    public interface IPlanarCrossSectionProxyDef : IPlanarCrossSectionDef
    {
        new IPlanarCrossSectionProxy GetEvaluation(IEvalContext context);

        IMoniker<IPlanarCrossSection> OriginalPlanarCrossSection { get; }
        string LastEvaluatedName { get; set; }
    }
}
