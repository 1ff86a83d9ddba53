/*
 * Node tied to an inferred group item and its selected evaluations. It can highlight them in a
 * context and update, optionally including its children.
 */
using OblaLio.Inference;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio
{
    internal interface IPowerSelectionNode
    {
        InferredGroupItem Item { get; }

        ICollection<IEvaluation> Selection { get; }

        void Highlight(IInteractionContext context, IEvalContext evalContext);

        void Update(bool updateChildren);
    }
}
