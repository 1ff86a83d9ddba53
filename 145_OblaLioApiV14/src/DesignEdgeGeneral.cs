namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wrapper of an edge occurrence, as V17's DesignEdgeGeneral.
    /// </summary>
    internal class DesignEdgeGeneral : DocObjectGeneral, IDesignEdge
    {
        internal DesignEdgeGeneral(INominalEdge subject)
            : base(subject)
        {
        }
    }
}
