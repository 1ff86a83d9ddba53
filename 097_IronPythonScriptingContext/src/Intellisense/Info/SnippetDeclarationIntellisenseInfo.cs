/*
 * Copies another result set. Each non-null member is wrapped in a
 * SnippetDeclarationIntellisenseMemberWrapper, and the exact-match flag and a copy of the filter
 * list are taken over.
 */
using System.Collections.Generic;
using ScriptingContext.Intellisense;

namespace IronPythonScriptingContext.Intellisense.Info
{
    public class SnippetDeclarationIntellisenseInfo :
        IntellisenseInfoBase
    {
        #region Constructors

        public SnippetDeclarationIntellisenseInfo(
            IntellisenseInfoBase inner
            )
            : base(inner.RequiresExactMatch)
        {
            foreach (var member in inner.Members)
            {
                if (member == null)
                    continue;

                Members.Add(new SnippetDeclarationIntellisenseMemberWrapper(member));
            }

            // If the inner set has no filters, this set's Filters stays unassigned as well.
            if (inner.Filters == null)
                return;

            Filters = new List<IIntellisenseFilter>(inner.Filters);
        }

        #endregion Constructors
    }
}
