using ScriptEditorContracts.ViewModels;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    /// <summary>
    /// The one-argument form of IConsoleViewModel.WriteMessage that the replay blocks call: the text goes to the
    /// console as output, as a script's print does.
    /// </summary>
    internal static class ConsoleViewModelExtensions
    {
        public static void WriteMessage(this IConsoleViewModel console, string message)
        {
            console.WriteMessage(message, ScriptEditorMessageType.Output);
        }
    }
}
