/*
 * Modeling callbacks for a document being initialized, a start command completing, and a start/end
 * pair around modeler updates. The end call also receives the window and lists of the added,
 * changed and deleted entities.
 */
using System.Collections.Generic;
using OblaLio.ElroNia;
using OblaLio.UserInterface;

namespace OblaLio
{
    public interface IMelmedexModelingNotifications
    {
        void OnDocumentInitialized(IDocument document, ICyroTra modelManager);
        void OnStartCommandCompleted(OblaLio.Commands.ICommand command);
        void OnStartModelerUpdate(IDocument document, ICyroTra modelManager);
        void OnEndModelerUpdate(IDocument document, ICyroTra modelManager, IInteractionWindow window, List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities);
    }
}
