using System.ComponentModel;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Describes the contract for a hyperlink inline lement for an editible text paragraph option.
    /// </summary>
    public interface IInlineLinkViewModel : IInlineBaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the command to be performed in the link is activated.
        /// </summary>
        ICommand Command { get; set; }

        /// <summary>
        /// Gets or sets whether the link should be formatted as a link or appear as a plain style run even though it is a hyperlink.
        /// </summary>
        InlineLinkTreatment LinkTreatment { get; set; }
    }
}
