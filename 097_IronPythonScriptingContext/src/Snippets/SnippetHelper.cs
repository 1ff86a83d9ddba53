/*
 * Decides whether a snippet's surround mode fits the current context. Expand-only, surround-only
 * and expand-and-surround always fit. Selection surround needs the node to be an expression.
 * Full-line surround needs an expression that is at top level or directly under a statement, and
 * that is also the expression found at the cursor in the innermost scope.
 */
using System;
using IronPythonTypeDerivationEngine.Expressions;
using IronPythonTypeDerivationEngine.HelperTypes;
using ScriptingContext.Snippets;
using TypeDerivationContracts.Contexts;

namespace IronPythonScriptingContext.Snippets
{
    public static class SnippetHelper
    {
        public static bool IsValidSurroundType(SnippetSurroundType surroundType, IContext context)
        {
            switch (surroundType)
            {
                case SnippetSurroundType.ExpandOnly:
                case SnippetSurroundType.SurroundOnly:
                case SnippetSurroundType.ExpandAndSurround:
                    {
                        return true;
                    }
                case SnippetSurroundType.SurroundForSelection:
                    {
                        if (context?.Node is Expression)
                        {
                            return true;
                        }

                        break;
                    }
                case SnippetSurroundType.SurroundForFullLineSelection:
                    {
                        // A missing context or a non-expression node fails here and falls through
                        // to return false.
                        if (context?.Node is Expression expression && ((expression.Parent == null) || (expression.Parent is Statement)))
                        {
                            var scope = context.Scope;
                            var location = context.Location;
                            // The text before the cursor becomes an offset, or null when there is
                            // none, which is used to find the innermost scope at the location.
                            var textUpTo = expression.TextUpTo(context.Location);
                            var offset = textUpTo == null ? null : TypeHelper.GetOffset(textUpTo);
                            var innerScope = scope.GetInnerScope(location, offset);
                            var possibleCodeBlock = innerScope.GetExpression(context.Location);
                            // True only when the expression found at the cursor is this same
                            // expression.
                            return possibleCodeBlock == expression;
                        }
                        break;
                    }
                default:
                    {
                        // An unknown enum value throws instead of returning false.
                        throw new ArgumentOutOfRangeException(nameof(surroundType), surroundType, null);
                    }
            }
            return false;
        }
    }
}
