/*
 * A for loop body: a statement list wrapper with its own scope that adds no behavior of its own.
 */
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class ForStatement : StatementListWrapper
    {
        public ForStatement(INode parent, ISourceSpan sourceSpan, string[] source, IScope scope) : base(parent,
            sourceSpan, source, scope)
        {
        }
    }
}
