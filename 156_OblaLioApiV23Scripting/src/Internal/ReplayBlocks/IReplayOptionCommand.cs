namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    /// <summary>
    /// Marks a script line that makes an options (or data) object: the parameters that refer to
    /// it are options, not inputs of the replay block.
    /// </summary>
    public interface IReplayOptionCommand
    {
    }
}
