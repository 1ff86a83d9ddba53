/*
 * Carries the adapter of a changed document. The internal constructors resolve an engine wrapper
 * through ApolloDocument.GetDocument, so they reuse the cached adapter or create and cache one.
 */
using ApolloEngineManaged;
using System;

namespace ApolloAdapter
{
    public class ApolloDocumentChangeEventArgs : EventArgs
    {
        public ApolloDocumentChangeEventArgs(IApolloDocument document)
        {
            this.Document = document;
        }

        internal ApolloDocumentChangeEventArgs(ApolloEngineManaged.DocumentWrapper documentWrapper)
        {
            this.Document = ApolloDocument.GetDocument(documentWrapper);
        }

        internal ApolloDocumentChangeEventArgs(ApolloEngineManaged.DocumentChangeEventArgs args)
        {
            this.Document = ApolloDocument.GetDocument(args.Document);
        }

        public IApolloDocument Document { get; private set; }
    }
}
