namespace OblaLio.Replay.V1
{
    /// <summary>
    /// A version 1 replay step that carries the legacy block it runs (ReplayExecutableData); the file managers
    /// turn such a step into a legacy replay block.
    /// </summary>
    public interface IExecutableReplayBlockViewModelData
    {
        OblaLio.Scripting_Legacy.IReplayBlockBase_Legacy Block { get; }
    }
}
