namespace OblaLio.Commands
{
    /// <summary>
    /// A problem area of the share-topology tools for a beam's end that lies on another beam or body.
    /// </summary>
    public interface ICoincidentBeamVertexProblemArea : ICoincidentProblemArea
    {
    }
}
