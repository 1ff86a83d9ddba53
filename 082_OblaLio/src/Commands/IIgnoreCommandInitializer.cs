namespace OblaLio.Commands
{
    /// <summary>
    /// A command initializer that can ask not to be recorded in the script.
    /// </summary>
    public interface IIgnoreCommandInitializer
    {
        /// <summary>
        /// True when the script recorder leaves the command out.
        /// </summary>
        bool Ignore { get; }
    }
}
