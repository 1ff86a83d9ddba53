namespace OblaLio.Commands
{
    /// <summary>
    /// A problem area of the share-topology tools for coincident edges (edges of different bodies or beams that lie over each other).
    /// </summary>
    public interface ICoincidentEdgeProblemArea : ICoincidentProblemArea
    {
    }
}
