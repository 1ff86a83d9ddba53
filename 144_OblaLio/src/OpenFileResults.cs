/*
 * Holds an opened document together with its result messages, which the constructor sorts once
 * into error, warning and info lists.
 */
using System.Collections.Generic;

namespace OblaLio
{

    /// <summary>
    /// Used by the dripservice to store results of the document open operation.
    /// </summary>
    public class OpenFileResults
    {
        public OpenFileResults(IDocument document, HashSet<ResultMessage> messages)
        {
            this.Document = document;
            this.ProcessMessages(messages);
        }

        public IDocument Document { get; private set; }

        public List<ResultMessage> ErrorMessages { get; private set; }

        public List<ResultMessage> WarningMessages { get; private set; }

        public List<ResultMessage> InfoMessages { get; private set; }

        /// <summary>
        /// A message whose type is neither Error nor Warning goes to InfoMessages. Each list keeps
        /// the set's enumeration order. A null set throws when the foreach starts.
        /// </summary>
        private void ProcessMessages(HashSet<ResultMessage> messages)
        {
            this.ErrorMessages = new List<ResultMessage>();
            this.WarningMessages = new List<ResultMessage>();
            this.InfoMessages = new List<ResultMessage>();

            foreach (ResultMessage message in messages)
            {
                if (message.MessageType == StatusMessageType.Error)
                {
                    this.ErrorMessages.Add(message);
                }
                else if (message.MessageType == StatusMessageType.Warning)
                {
                    this.WarningMessages.Add(message);
                }
                else
                {
                    this.InfoMessages.Add(message);
                }
            }
        }
    }
}
