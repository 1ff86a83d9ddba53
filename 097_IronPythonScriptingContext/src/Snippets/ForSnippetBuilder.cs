/*
 * Offers a For snippet in member intellisense that wraps an expression in a for loop. It applies
 * only to instance types assignable to the non-generic IEnumerable, and only when the expression
 * fills its whole line. The loop variable is an editable name field that defaults to item.
 */
using System.Collections;
using IronPythonTypeDerivationEngine.Types;
using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.Snippets
{
    public class ForSnippetBuilder : IIntellisenseSnippetBuilder
    {
        public bool TryAddSnippet(IContext context, IIntellisenseInfo info)
        {
            var valueSnippetIntellisenseInfo = info as global::IronPythonScriptingContext.Intellisense.Info.MemberIntellisenseInfo;
            if (valueSnippetIntellisenseInfo == null)
            {
                return false;
            }

            if (!(valueSnippetIntellisenseInfo.Type is IInstanceType))
            {
                return false;
            }

            // The instance check above runs first, so only instance types reach this assignability
            // test.
            if (!new ReflectedInstanceType(typeof(IEnumerable)).IsAssignableFrom(valueSnippetIntellisenseInfo.Type))
            {
                return false;
            }

            if (!SnippetHelper.IsValidSurroundType(SnippetSurroundType.SurroundForFullLineSelection, context))
            {
                return false;
            }

            // If Members is null, nothing is added, but true is still returned.
            info.Members?.Add(new global::IronPythonScriptingContext.Intellisense.SnippetIntellisenseMember(new ForSnippet()));

            return true;
        }

        private class ForSnippet : CodeSnippet
        {
            /// <summary>
            /// For example, selecting xs yields "for item in xs:" followed by an indented empty
            /// line.
            /// </summary>
            public ForSnippet() :
                base("For", "python", "for $name$ in $selected$:\n    $end$", "Surround this expression in an for loop.",
                     SnippetSurroundType.SurroundForFullLineSelection, null)
            {
                Declarations.Add(new SnippetDeclaration("item", "name", null, null));
            }

            public override void OnCancel()
            {
            }

            public override void OnComplete()
            {
            }
        }
    }
}
