/*
 * A try block that adds nothing to StatementListWrapper: every processed child becomes a body
 * statement within its scope.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Expressions;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class TryStatement : StatementListWrapper
    {
        public TryStatement(INode parent, ISourceSpan sourceSpan, string[] source, IScope scope) : base(parent,
            sourceSpan,
            source, scope)
        {
        }
    }
}
