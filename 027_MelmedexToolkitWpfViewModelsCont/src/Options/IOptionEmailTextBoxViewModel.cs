using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for a email textbox option which will be expected to responds to the entry of a textual type of data.
    /// </summary>
    public interface IOptionEmailTextBoxViewModel : IBaseTextBoxViewModel,
                                                    IOptionBaseViewModel,
                                                    IBaseTextViewModel,
                                                    IBaseTextEntryViewModel,
                                                    IBaseEditTextViewModel,
                                                    IBaseAlignableTextViewModel,
                                                    IBaseScrollVisibility
    {
        /// <summary>
        /// Gets or sets an "Autocomplete" collection of possible contacts to enter, both to the option and in the editable email field.
        /// </summary>
        ObservableCollection<object> Contacts { get; set; }

        /// <summary>
        /// Gets or sets the function to be called when the email suggestions are required.
        /// </summary>
        System.Func<string, Task<System.Collections.IEnumerable>> GetSuggestionsAsync { get; set; }

        /// <summary>
        /// Gets or sets the delayed time for the search timer to wait before the suggestions are generated when typing.
        /// </summary>
        OptionDelay SuggestionsDelay { get; set; }
    }
}
