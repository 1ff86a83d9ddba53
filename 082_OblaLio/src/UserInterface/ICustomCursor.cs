namespace OblaLio.UserInterface
{
    /// <summary>
    /// A command that implements this interface provides a cursor to be used
    /// in conjunction with the ITool interface's Enter and Leave methods.
    /// </summary>
    public interface ICustomCursor
    {
        /// <summary>
        /// Cursor shown while the tool is active, between Enter and Leave.
        /// </summary>
        System.Windows.Forms.Cursor Cursor { get; }
    }
}
