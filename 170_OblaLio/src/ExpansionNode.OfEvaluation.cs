/*
 * Base for expansion nodes that stand for more children of one evaluation type. They take no
 * children, drops or properties, and they report TEvaluation as SubjectType, the key under which
 * the parent stores the expansion level.
 */
namespace OblaLio
{
    #region using directives
    using System;
    #endregion

    abstract class ExpansionNode<TEvaluation> : ExpansionNode
        where TEvaluation : class, IEvaluation
    {
        protected ExpansionNode(StructureTreeView treeView, int expansionLevel)
            : base(treeView, expansionLevel)
        {
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }
        public override bool AllowDrop(System.Windows.Forms.TreeNode draggedNode, System.Nullable<System.Drawing.Point> targetPoint)
        {
            return false;
        }
        public override bool HasProperties
        {
            get { return false; }
        }
        public override Type SubjectType
        {
            get { return typeof(TEvaluation); }
        }
    }
}
