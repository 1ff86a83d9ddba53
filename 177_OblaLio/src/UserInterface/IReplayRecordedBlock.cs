namespace OblaLio.UserInterface
{
    /// <summary>
    /// A replay block holding a recorded command's script (the scripter kind of block).
    /// </summary>
    public interface IReplayRecordedBlock : IReplayScripterBlock
    {
    }
}
