namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    /// <summary>
    /// Marks a parameter bound to a data command (a value of the data object).
    /// </summary>
    public interface IReplayDataParameter
    {
    }
}
