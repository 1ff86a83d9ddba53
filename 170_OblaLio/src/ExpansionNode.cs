/*
 * Base for tree nodes that hold no evaluation and only carry a fixed expansion level. They have no
 * checkbox, and Update does nothing, so text set at creation stays.
 */
namespace OblaLio
{
    #region using directives
    using OblaLio.UserInterface;
    using OblaLio.Collections;
    using System;
    #endregion

    abstract class ExpansionNode : StructureNode
    {
        private readonly int expansionLevel;

        protected ExpansionNode(StructureTreeView treeView, int expansionLevel)
            : base(treeView, null)
        {
            this.expansionLevel = expansionLevel;
            CheckBoxes = false;
        }
        public int ExpansionLevel { get { return expansionLevel; } }
        protected override void Update(UpdateChildren updateChildren)
        {
        }

        public abstract void NotifyParent();

        public abstract Type SubjectType { get; }
    }
}
