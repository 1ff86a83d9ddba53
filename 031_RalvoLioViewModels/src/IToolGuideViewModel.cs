namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Interface represeting a single tool guide placed in a grid
    /// </summary>
    public interface IToolGuideViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the command of this tool guide
        /// </summary>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Gets the group
        /// </summary>
        int Group { get; }

        /// <summary>
        /// Gets the row
        /// </summary>
        int Row { get; }

        /// <summary>
        /// Gets the column
        /// </summary>
        int Column { get; }
    }
}
