using System.Collections.ObjectModel;
using System.Windows;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the welcome screen for the <see cref="ISpecialResultsViewModel"/>.
    /// </summary>
    public interface ISpecialResultsWelcomeViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the title for sample models
        /// </summary>
        string TitleSampleModel { get; set; }

        /// <summary>
        /// Gets or sets the title for recent documents.
        /// </summary>
        string TitleRecentDocuments{ get; set; }

        /// <summary>
        /// Gets or sets the close command.
        /// </summary>
        ICommandViewModel CloseCommand { get; set; }

        /// <summary>
        /// Gets or sets the file commands.
        /// </summary>
        ObservableCollection<ICommandViewModel> FileCommands { get; set; }

        /// <summary>
        /// Gets or sets the analysis templates.
        /// </summary>
        ObservableCollection<ICommandViewModel> AnalysisTemplateCommands { get; set; }

        /// <summary>
        /// Gets or sets the sample models to open (not displayed directly).
        /// </summary>
        ObservableCollection<ICommandViewModel> SampleModelCommands { get; set; }

        /// <summary>
        /// Gets the list of recent documents.
        /// </summary>
        ObservableCollection<ICommandViewModel> RecentDocuments { get; }

        /// <summary>
        /// Gets true if there are any recent documents.
        /// </summary>
        bool AnyRecentDocuments { get; }

        /// <summary>
        /// Gets the panel margin.
        /// </summary>
        Thickness PanelMargin { get; }

        /// <summary>
        /// Gets the max height
        /// </summary>
        double MaxHeight { get; }
    }
}
