/*
 * Wraps a collection of child evaluations as a read-only ICollection. Reads are passed to the
 * wrapped collection, and Add, Clear and Remove throw Error.ReadOnly. Subclasses override
 * GetExpandedChildren and GetExpansionNode to show only part of the children, using GetIndex to
 * read the expansion level stored for each evaluation type.
 */
namespace OblaLio
{
    #region using directives
    using OblaLio.UserInterface;
    using OblaLio.Collections;
    using System.Collections.Generic;
    #endregion

    class ChildEvaluationList : ICollection<IEvaluation>
    {
        private readonly ICollection<IEvaluation> children;

        public ChildEvaluationList(ICollection<IEvaluation> children)
        {
            this.children = children;
        }
        protected int GetIndex<TEvaluation>(IDictionary<System.Type, int> states)
            where TEvaluation : class, IEvaluation
        {
            int index;
            // A type with no entry in states is treated as level 0, the first page.
            if (!states.TryGetValue(typeof(TEvaluation), out index))
                return 0;
            return index;
        }
        public virtual ICollection<IEvaluation> GetExpandedChildren(IDictionary<System.Type, int> states)
        {
            // By default every child is shown, and because GetExpansionNode returns null, no
            // expansion node is added.
            return children;
        }
        public virtual ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<System.Type, int> states)
            where TParent : class, IEvaluation
        {
            return null;
        }
        #region ICollection<IEvaluation> Members

        public IEnumerator<IEvaluation> GetEnumerator()
        {
            return children.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(IEvaluation item)
        {
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public bool Contains(IEvaluation item)
        {
            return children.Contains(item);
        }

        public void CopyTo(IEvaluation[] array, int arrayIndex)
        {
            children.CopyTo(array, arrayIndex);
        }

        public bool Remove(IEvaluation item)
        {
            throw Error.ReadOnly;
        }

        public int Count { get { return children.Count; } }

        /// <summary>
        /// Always true, matching the mutators that throw.
        /// </summary>
        public bool IsReadOnly { get { return true; } }

        #endregion
    }
}
