using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Inference
{
    /// <summary>
    /// Builds the smart input stores of a selection: the inputs that a power selection relation
    /// group holds go into one store with that group, the rest into one store of their own. A
    /// store's inputs come out unchanged, so no store reports an inference.
    /// </summary>
    public static class Intelligences
    {
        public static void FillInputStore(ICollection<IEvaluation> inputs, ICollection<IInferredRelationGroup> relations, out ICollection<ISmartInputStore> stores)
        {
            stores = new List<ISmartInputStore>();
            if (inputs == null)
            {
                return;
            }

            var remaining = new List<IEvaluation>(inputs);
            if (relations != null)
            {
                foreach (IInferredRelationGroup relation in relations)
                {
                    if (relation == null || relation.Selection == null)
                    {
                        continue;
                    }
                    List<IEvaluation> members = remaining.Where(relation.Selection.Contains).ToList();
                    if (members.Count == 0)
                    {
                        continue;
                    }
                    stores.Add(new InputStore(members, relation));
                    remaining.RemoveAll(members.Contains);
                }
            }
            if (remaining.Count > 0)
            {
                stores.Add(new InputStore(remaining, null));
            }
        }

        private sealed class InputStore : ISmartInputStore
        {
            private readonly ICollection<IEvaluation> inputs;

            public InputStore(ICollection<IEvaluation> inputs, IInferredRelationGroup relation)
            {
                this.inputs = inputs;
                Relation = relation;
            }

            public IInferredRelationGroup Relation { get; private set; }

            public bool ProcessInputs(out ICollection<IEvaluation> outputs)
            {
                outputs = new List<IEvaluation>(inputs);
                return false;
            }
        }
    }
}
