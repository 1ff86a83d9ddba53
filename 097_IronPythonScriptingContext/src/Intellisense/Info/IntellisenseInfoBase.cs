/*
 * Base for the completion result sets. It owns the member list, created empty once and filled by
 * subclass constructors, and keeps the exact-match flag passed up. Filters is left for each
 * subclass to assign.
 */
using System.Collections.Generic;
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public abstract class IntellisenseInfoBase :
        IIntellisenseInfo
    {
        #region Constructors

        protected IntellisenseInfoBase(
            bool requiresExactMatch
        )
        {
            Members = new List<IIntellisenseMember>();
            RequiresExactMatch = requiresExactMatch;
        }

        #endregion Constructors
        #region Properties

        public IList<IIntellisenseFilter> Filters { get; protected set; }

        public IList<IIntellisenseMember> Members { get; }

        public bool RequiresExactMatch { get; }
        
        #endregion Properties
    }
}
