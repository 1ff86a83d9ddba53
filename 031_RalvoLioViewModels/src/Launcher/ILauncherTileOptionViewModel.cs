namespace RalvoLio.ViewModels.Launcher
{
    /// <summary>
    /// Interface representing the <see cref="ILauncherTileViewModel"/> check box and radio button options.
    /// </summary>
    public interface ILauncherTileOptionViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the command.
        /// </summary>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Gets whether this is a radio button or a check box.
        /// </summary>
        bool IsRadio { get; }
    }
}
