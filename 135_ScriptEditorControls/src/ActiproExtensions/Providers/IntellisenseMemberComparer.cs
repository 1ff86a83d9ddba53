/*
 * Sorts completion items by Text with invariant-culture comparison, placing null items and items
 * with null Text after all others.
 */
using System;
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class IntellisenseMemberComparer : IComparer<ICompletionItem>
    {
        public int Compare(ICompletionItem x, ICompletionItem y)
        {
            if (x == null || x.Text == null)
            {
                return 1;
            }

            if (y == null || y.Text == null)
            {
                return -1;
            }

            // The same instance counts as equal without comparing strings.
            if (x == y)
            {
                return 0;
            }

            return string.Compare(x.Text, y.Text, StringComparison.InvariantCulture);
        }
    }
}
