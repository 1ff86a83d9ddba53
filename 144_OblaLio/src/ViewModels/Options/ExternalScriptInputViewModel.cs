using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Options
{
    /// <summary>
    /// A class for viewing information about external scripts and running them
    /// </summary>
    internal class ExternalScriptInputViewModel : ToolOptionsBaseViewModel, IExternalScriptInputOption
    {
        public ExternalScriptInputViewModel(IInputHelperExternalOptions options)
        {
            // Kept exactly as passed, null included. Nothing else in this class assigns
            // ExternalOptions.
            ExternalOptions = options;
        }

        public IInputHelperExternalOptions ExternalOptions { get; }
    }
}
