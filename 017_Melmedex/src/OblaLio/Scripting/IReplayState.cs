namespace OblaLio.Scripting
{
    /// <summary>
    /// The state of the document a feature track starts from (ReplayDocState): the start block keeps it, and the
    /// start block's replay data stores it and gives it back on load.
    /// </summary>
    public interface IReplayState
    {
    }
}
