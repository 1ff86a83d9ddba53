/*
 * Counts, per subject type, how many times a partially shown node's expansion has been
 * incremented. IncrementExpansionState raises one type's count, starting at 1, and calls Update
 * inside a SetFlag scope on isIncrementing. IsIncrementing exposes that flag through
 * IHasNodeExpansionStates, and TryUpdateNodeswithUnchangedChildList reads it to refuse its
 * in-place shortcut. ResetExpansionStates drops every count.
 */
using System;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// A base class for a node representing an IEvaluation which can only display
    /// part of the Nodes tree.  When the count or nodes changes, only part of
    /// the nodes change.
    /// </summary>
    internal abstract class PartiallyExpandableEvaluationNode<TEvaluation> : EvaluationNode<TEvaluation>, IHasNodeExpansionStates
        where TEvaluation : class, IEvaluation
    {
        protected PartiallyExpandableEvaluationNode(StructureTreeView treeView, TEvaluation obj)
            : base(treeView, obj)
        {
        }

        /// <summary>
        /// Null until the first increment and after a reset; the ExpansionStates getter returns an
        /// empty dictionary instead of null.
        /// </summary>
        private LittleDictionary<Type, int> expansionStates;
        public System.Collections.Generic.IDictionary<Type, int> ExpansionStates
        {
            get
            {
                System.Collections.Generic.IDictionary<Type, int> result = expansionStates;
                return result ?? EmptyDictionary<Type, int>.Default;
            }
        }

        private Flag isIncrementing = false;
        public bool IsIncrementing { get { return isIncrementing; } }
        
        public void IncrementExpansionState(Type subjectType)
        {
            using(new SetFlag(isIncrementing, true, true))
            {
                if (expansionStates == null)
                {
                    expansionStates = new LittleDictionary<Type, int>();
                }

                int currentExpand;
                if(expansionStates.TryGetValue(subjectType, out currentExpand))
                {
                    expansionStates[subjectType] = currentExpand + 1;
                }
                else
                {
                    expansionStates[subjectType] = 1;
                }

                Update();
            }
        }

        protected void ResetExpansionStates()
        {
            expansionStates = null;
        }
    }
}
