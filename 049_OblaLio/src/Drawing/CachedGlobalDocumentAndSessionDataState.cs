using System;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Remembers the update state of all documents and of the session when a cache was last
    /// refreshed, so the refresh runs again only after either has moved on. The default value has
    /// refreshed nothing yet.
    /// </summary>
    internal struct CachedGlobalDocumentAndSessionDataState
    {
        private bool hasState;
        private ObjectId documentsState;
        private OblaLio.SessionCore.SessionUpdateState sessionState;

        /// <summary>
        /// Runs update on eval unless no document and nothing in the session has changed since the
        /// last run.
        /// </summary>
        public void CheckUpdate(IEvaluation eval, Action<IEvaluation> update)
        {
            ObjectId currentDocumentsState = Document.UpdateStateOfAllDocuments;
            OblaLio.SessionCore.SessionUpdateState currentSessionState = OblaLio.UserInterface.Session.Current.CurrentSessionUpdateState;
            if (hasState && currentDocumentsState == documentsState && currentSessionState == sessionState)
                return;

            hasState = true;
            documentsState = currentDocumentsState;
            sessionState = currentSessionState;
            update(eval);
        }
    }
}
