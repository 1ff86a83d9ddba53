using System.ComponentModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines
{
    /// <summary>
    /// Defines the contract for the user mention inline element in a editible paragraph.
    /// </summary>
    public interface IInlineMentionViewModel : IInlineTextViewModel, IInlineBaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        string UserId { get; set; }

        /// <summary>
        /// Gets or sets the user viewmodel.
        /// </summary>
        IOptionUserViewModel User { get; set; }
    }
}
