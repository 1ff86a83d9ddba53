using RalvoLio.ViewModels.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Interface representing a display color picker.
    /// </summary>
    public interface IToolOptionsColorViewModel : IToolOptionsBaseViewModel
    {
        /// <summary>
        /// Gets the label identifying the colorpicker
        /// </summary>
        IToolOptionsLabelViewModel Label { get; }

        /// <summary>
        /// Gets or sets the selected color
        /// </summary>
        Color Value { get; set; }

        /// <summary>
        /// Gets the palette for the color picker to use.
        /// </summary>
        ObservableCollection<Color> Palette { get; }

        /// <summary>
        /// Gets the custom color command.
        /// </summary>
        ICommandViewModel Custom { get; }
    }
}
