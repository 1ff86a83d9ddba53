namespace OblaLio.Commands
{
    /// <summary>
    /// A problem area of the share-topology tools for coincident faces (faces of different bodies that lie on each other).
    /// </summary>
    public interface ICoincidentFaceProblemArea : ICoincidentProblemArea
    {
    }
}
