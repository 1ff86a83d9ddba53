using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionTabHeaderViewModel class.
    /// Defines a tab header option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionTabHeaderViewModel : IBaseExpandableViewModel, IBaseTextViewModel, IBaseImageViewModel, IBaseSelectableViewModel
    {
        /// <summary>
        /// Gets or sets the image position within the tab header option.
        /// </summary>
        OptionLayoutPosition ImagePosition { get; set; }

        /// <summary>
        /// Gets or sets the close position within the tab header option.
        /// </summary>
        OptionTabClosePosition ClosePosition { get; set; }

        /// <summary>
        /// Gets or sets the command associated with the close button within the tab header option.
        /// </summary>
        ICommand CloseCommand { get; set; }

        /// <summary>
        /// Gets or sets the command parameter associated with the close button within the tab header option.
        /// </summary>
        object CloseCommandParameter { get; set; }
    }
}
