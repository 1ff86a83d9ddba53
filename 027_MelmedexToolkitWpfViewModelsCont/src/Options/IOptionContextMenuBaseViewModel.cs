using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the base contract for any option which is to become part of the contextual menu system.
    /// </summary>
    public interface IOptionContextMenuBaseViewModel : IOptionBaseViewModel,
                                                       IBaseCommandViewModel,
                                                       IBaseImageSizeViewModel,
                                                       IBaseImageViewModel,
                                                       IBaseTextViewModel
    {
        /// <summary>
        /// Gets or sets whether to force the default font.
        /// </summary>
        bool ForceDefaultFont { get; set; }

        /// <summary>
        /// Gets or sets the text label for gestures.
        /// </summary>
        string GestureText { get; set; }

        /// <summary>
        /// Gets or sets the type of text to be displayed within the menu item.
        /// </summary>
        OptionContextMenuTextType ContextMenuTextType { get; set; }
    }
}
