namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wrapper of a master edge (one that is no occurrence), as V17's DesignEdge; DesignEdgeGeneral
    /// wraps the edges of occurrences.
    /// </summary>
    public class DesignEdge : DocObject, IDesignEdge
    {
        internal DesignEdge(INominalEdge subject)
            : base(subject)
        {
        }
    }
}
