namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An text box view-model.
    /// </summary>
    public interface IBaseTextBoxViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseViewModel, IBaseTextViewModel, IBaseInputViewModel, IBaseFocusableViewModel, IBaseReadOnlyViewModel, IBaseTextEntryViewModel, IBaseWatermarkViewModel, IBaseEditableViewModel, IBaseEditTextViewModel, IBaseAlignableTextViewModel, IBaseTextBoxTreatmentViewModel, IBaseAlignableViewModel, IBaseAlignableContentViewModel, IBaseScrollVisibility
    {
        /// <summary>
        /// Gets or sets treat return as a character.
        /// </summary>
        bool ReturnTreatedAsCharacter { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of lines.
        /// </summary>
        int MaxLines { get; set; }

        /// <summary>
        /// Gets or sets if the overflow tooltip is visible or not.
        /// </summary>
        bool ShowOverflowTooltip { get; set; }
    }
}
