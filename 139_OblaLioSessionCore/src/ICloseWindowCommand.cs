namespace OblaLio.SessionCore
{
    /// <summary>
    /// A command that closes a window. The session updates the world after it even when no document state
    /// changed.
    /// </summary>
    public interface ICloseWindowCommand
    {
    }
}
