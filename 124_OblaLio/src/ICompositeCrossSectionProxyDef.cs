namespace OblaLio
{
    /// <summary>
    /// The stored definition of a composite cross section proxy.
    /// </summary>
    public interface ICompositeCrossSectionProxyDef : ICompositeCrossSectionDef
    {
        new ICompositeCrossSectionProxy GetEvaluation(IEvalContext context);

        IMoniker<ICompositeCrossSection> OriginalCompositeCrossSection { get; }
        ISectionSegment[] LastOriginalSegments { get; set; }
        string LastEvaluatedName { get; set; }
    }
}
