using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Interface that defines a Progress Bar option object type. The interface is used to implement progress bar
    /// options.
    /// Derived from <see cref="IOptionBaseViewModel"/>, <see cref="IBaseAutomatableViewModel"/>, <see cref="IBaseAlignableViewModel"/>, <see cref="IBaseNumericValueViewModel"/>.
    /// </summary>
    public interface IOptionProgressBarViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseAlignableViewModel, IBaseNumericValueViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the progress bar is working or idle.
        /// </summary>
        bool IsWorking { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show progress in percentage terms.
        /// </summary>
        bool ShowPercentage { get; set; }

        /// <summary>
        /// Gets or sets the progress bar state.
        /// </summary>
        OptionProgressBarState State { get; set; }
    }
}
