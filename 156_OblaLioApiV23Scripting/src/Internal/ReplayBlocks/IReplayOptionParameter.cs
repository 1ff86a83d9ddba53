namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    /// <summary>
    /// Marks a parameter bound to an options command (a property of the options object).
    /// </summary>
    public interface IReplayOptionParameter
    {
    }
}
