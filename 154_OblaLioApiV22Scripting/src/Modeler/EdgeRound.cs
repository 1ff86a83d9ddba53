namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// How an edge is rounded (Body.RoundEdges), as V23's.
    /// </summary>
    public abstract class EdgeRound
    {
        internal abstract V23.Modeler.EdgeRound Inner { get; }
    }
}
