using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the main tool bar for the <see cref="ISpecialResultsViewModel"/>.
    /// </summary>
    public interface ISpecialResultsMainToolBarViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets or sets the flyout change action
        /// </summary>
        Action<object, DependencyPropertyChangedEventArgs> FlyoutVisibleChanged { get; set; }

        /// <summary>
        /// Gets or sets the home command.
        /// </summary>
        ICommandViewModel HomeCommand { get; set; }

        /// <summary>
        /// Gets or sets the collection of groups for the main bar.
        /// </summary>
        ObservableCollection<ISpecialResultsFlyoutGroupViewModel> Groups { get; set; }
    }
}
