using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a text box that edits a number between a minimum and a maximum.
    /// </summary>
    public interface IOptionNumericTextBoxViewModel : IOptionBaseViewModel, IBaseReadOnlyViewModel, IBaseWatermarkViewModel
    {
        double Value { get; set; }

        double Minimum { get; set; }

        double Maximum { get; set; }

        /// <summary>
        /// Gets or sets whether the watermark is shown.
        /// </summary>
        bool WatermarkVisible { get; set; }
    }
}
