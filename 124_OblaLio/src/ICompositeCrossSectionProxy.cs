namespace OblaLio
{
    /// <summary>
    /// A composite cross section that stands for another one (its original).
    /// </summary>
    public interface ICompositeCrossSectionProxy : ICompositeCrossSection, IHasMoniker<ICompositeCrossSectionProxy>
    {
        new IMoniker<ICompositeCrossSectionProxy> Moniker { get; }
        new IMoniker<ICompositeCrossSectionProxy> GetTargetMoniker(IEvalContext sourceContext);
        new ICompositeCrossSectionProxyDef Definition { get; }
    }
}
