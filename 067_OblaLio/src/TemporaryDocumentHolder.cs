using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Holder for a temporary document, registered with the document manager.
    /// </summary>
    public class TemporaryDocumentHolder : DisposableWithNotify, IDocHolder
    {
        private readonly IDocument document;

        /// <summary>
        /// Registers with the document manager on construction; the holder exposes exactly one
        /// document.
        /// </summary>
        public TemporaryDocumentHolder(IDocument document)
        {
            this.document = document;
            DocManager.Instance.RegisterHolder(this);
        }

        public ICollection<IDocument> Documents => Collections.CollectionHelper.Collection(this.document);
    }
}
