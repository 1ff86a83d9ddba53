/*
 * Pairs an evaluation array with a set used for membership tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;

namespace OblaLio.UserInterface
{
    class TreeViewState
    {
        internal TreeViewState(IEvaluation[] pathToTop, HashSet<IEvaluation> set)
        {
            this.topToRoot = pathToTop;
            this.set = set;
        }
        internal IEvaluation[] topToRoot;
        internal HashSet<IEvaluation> set;

        /// <summary>
        /// The array reference is dropped, but the set is emptied in place, so any other holder of
        /// the same set sees it empty.
        /// </summary>
        internal void Clear()
        {
            this.topToRoot = null;
            this.set.Clear();
        }

        internal bool Contains(IEvaluation eval)
        {
            return this.set.Contains(eval);
        }
    }
}
