using ScriptEditorViewModels.ViewModels;
using ScriptFoundation.Services;

namespace ScriptEditorViewModels.Services
{
    /// <summary>
    /// Lets the scripting services (intellisense, snippets) run editor commands: each command is passed to
    /// the editor view model's <see cref="SyntaxEditorBaseViewModel.RunCommand"/>, which raises it to the editor control.
    /// </summary>
    public class CommandProvider : ICommandProvider
    {
        private readonly SyntaxEditorBaseViewModel _editor;

        public CommandProvider(SyntaxEditorBaseViewModel editor)
        {
            _editor = editor;
        }

        public void ExecuteCommand(string command, object parameter)
        {
            _editor.RunCommand(command, parameter);
        }
    }
}
