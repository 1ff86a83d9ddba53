using RalvoLio.ViewModels.Generic;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the interrupt gif
    /// </summary>
    public interface IInterrupterViewModel : IBaseThreadedViewModel
    {
        /// <summary>
        /// Gets or sets the current skin
        /// </summary>
        AppearanceSkinKey SkinId { get; set; }

        /// <summary>
        /// Gets or sets the interrupt command
        /// </summary>
        ICommandViewModel Interrupt { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Executes the command
        /// </summary>
        void Execute();
    }
}
