/*
 * Adds the parent type to an expansion node: NotifyParent raises the parent's expansion level for
 * SubjectType, and it does nothing when the parent is not a PartiallyExpandableEvaluationNode of
 * exactly TParent.
 */
namespace OblaLio
{
    #region using directives
    #endregion

    class ExpansionNode<TParent, TEvaluation> : ExpansionNode<TEvaluation>
        where TParent : class, IEvaluation
        where TEvaluation : class, IEvaluation
    {
        public ExpansionNode(StructureTreeView treeView, int expansionLevel)
            : base(treeView, expansionLevel)
        {
        }

        public override void NotifyParent()
        {
            var node = Parent as PartiallyExpandableEvaluationNode<TParent>;
            if (node != null)
                node.IncrementExpansionState(SubjectType);
        }
    }
}
