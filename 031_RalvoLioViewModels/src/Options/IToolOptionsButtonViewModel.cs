using System.Windows.Controls;

namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// An option button that also acts as a container of options. Text, image, size and flow are
    /// read-only, so the implementation fixes the layout.
    /// </summary>
    public interface IToolOptionsButtonViewModel : IToolOptionsContainerViewModel
    {
        /// <summary>
        /// Gets a value indicating whether to show text
        /// </summary>
        bool ShowText { get; }

        /// <summary>
        /// Gets a value indicating whether to show the image
        /// </summary>
        bool ShowImage { get; }

        /// <summary>
        /// Gets the image size.
        /// </summary>
        ImageSize ImageSize { get; }

        /// <summary>
        /// Gets the flow of the button and the commands.
        /// </summary>
        Orientation Flow { get; }
    }
}
