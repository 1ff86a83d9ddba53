/*
 * Registers delayed-load UI command names and checks whether a command qualifies. It also sets and
 * queries modeling validity for a document and has a hook for when a document closes.
 */
using OblaLio.UICommands;

namespace OblaLio.Modules.Melmedex_Modeling.Interfaces
{
    public interface IMelmedexDelayedModelingHandler
    {
        void RegisterDelayedLoadUICommandName(string commandName);

        bool IsValidDelayedLoadUICommand(UICommand command);

        bool IsModelingEnabled(IDocument document);

        void SetValidityForDocument(IDocument document, bool isValid);

        void OnDocumentClosed(IDocument document);
    }
}
