using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ScriptingContext.Intellisense;
using System.Linq;
using TypeDerivationContracts.Contexts;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public partial class CustomCompletionProvider
    {
        /// <summary>
        /// Builds a completion session from the members of an intellisense info, sorted by name, with one filter per info
        /// filter (the first one active). Committing and closing report the chosen member against the context. Returns
        /// null when the info has no members. The session matches the typed word itself, so a lookup started by a typed
        /// word start (<paramref name="isTypedWordStart"/>) opens the same session as one asked for.
        /// </summary>
        private ICompletionSession GetCompletionSession(IIntellisenseInfo info, IContext context, IEditorView view, bool isTypedWordStart)
        {
            if (info?.Members == null || view == null)
            {
                return null;
            }

            var items = info.Members.Where(m => m != null).Select(m => (ICompletionItem)new IntellisenseMember(m)).ToList();
            if (items.Count == 0)
            {
                return null;
            }

            items.Sort(new IntellisenseMemberComparer());
            var session = new CompletionSession();
            foreach (var item in items)
            {
                session.Items.Add(item);
            }

            if (info.Filters != null)
            {
                bool first = true;
                foreach (var filter in info.Filters.Where(f => f != null))
                {
                    session.Filters.Add(new IntellisenseFilter(filter) { IsActive = first });
                    first = false;
                }
            }

            session.Committing += (sender, e) => SessionOnCommitting(sender, e, info);
            session.Closed += (sender, e) => SessionOnClosed(sender, e, context);
            return session;
        }

        /// <summary>
        /// An intellisense filter as a completion filter: while active, it leaves out the members its predicate does not
        /// include.
        /// </summary>
        private class IntellisenseFilter : ICompletionFilter
        {
            private readonly IIntellisenseFilter _filter;

            public IntellisenseFilter(IIntellisenseFilter filter)
            {
                _filter = filter;
            }

            public bool IsActive { get; set; }

            public bool Filter(ICompletionSession session, ICompletionItem item)
            {
                return IsActive && item?.Tag is IIntellisenseMember member && _filter.Include != null && !_filter.Include(member);
            }
        }
    }
}
