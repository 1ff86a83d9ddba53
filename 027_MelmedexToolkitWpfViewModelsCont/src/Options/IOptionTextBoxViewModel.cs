using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionTextBoxViewModel class.
    /// Defines a text box option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionTextBoxViewModel : IBaseTextBoxViewModel, IOptionBaseViewModel, IBaseAutomatableViewModel,
                                               IBaseTextViewModel, IBaseTextEntryViewModel, IBaseWatermarkViewModel, IBaseEditableViewModel, IBaseEditTextViewModel, IBaseTextBoxTreatmentViewModel,
                                               IBaseScrollVisibility
    {
        /// <summary>
        /// Gets or sets a value indicating whether CTRL key was pressed.
        /// </summary>
        bool CtrlKeyPressed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether SHIFT key was pressed.
        /// </summary>
        bool ShiftKeyPressed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ALT key was pressed.
        /// </summary>
        bool AltKeyPressed { get; set; }

        /// <summary>
        /// Gets or sets the rich text box short character property.
        /// </summary>
        string SingleCharacterShort { get; set; }

        /// <summary>
        /// Gets or sets the rich text box long character property.
        /// </summary>
        string SingleCharacterLong { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to allow spaces in the entry.
        /// </summary>
        OptionTextBoxMode Mode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether text box should update value after changing immediately or after a delay.
        /// </summary>
        OptionSourceUpdatedMode UpdatedMode { get; set; }
    }
}
