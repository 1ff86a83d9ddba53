using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionRolloverContainerViewModel class.
    /// Defines an option that can have an expandable and a persistent region at the same time to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionRolloverContainerViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseExpandableViewModel
    {
        /// <summary>
        /// Gets or sets the persistent part of the option.
        /// </summary>
        IOptionBaseViewModel PersistentOption { get; set; }

        /// <summary>
        /// Gets or sets the expandable part of the option.
        /// </summary>
        IOptionBaseViewModel ExpandableOption { get; set; }

    }
}
