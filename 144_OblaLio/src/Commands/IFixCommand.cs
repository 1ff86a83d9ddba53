namespace OblaLio.Commands
{
    /// <summary>
    /// A command that fixes one problem area (or one selection) of a find-and-fix tool. Several of them
    /// run together in a <see cref="FixArrayCommand"/>, which takes its name and progress text from them.
    /// </summary>
    public interface IFixCommand : ICommand
    {
        /// <summary>
        /// The command's name when one problem is fixed.
        /// </summary>
        string NameSingular { get; }

        /// <summary>
        /// The command's name when several problems are fixed together.
        /// </summary>
        string NamePlural { get; }

        /// <summary>
        /// The text shown while the fix runs.
        /// </summary>
        string ProgressMessage { get; }
    }
}
