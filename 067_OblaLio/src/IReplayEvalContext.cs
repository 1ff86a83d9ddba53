/*
 * Base of IEvalContext: it updates an evaluation against a given ObjectId, sets the IDocument and
 * exposes a Switching flag.
 */
using System;

namespace OblaLio
{
    public interface IReplayEvalContext
    {
        void UpdateEvaluation(IEvaluation eval, ObjectId old);
        void ForceUpdateEvaluation(IEvaluation eval, ObjectId id);

		void SetDocument(IDocument document);

		Boolean Switching { get; }
    }
}
