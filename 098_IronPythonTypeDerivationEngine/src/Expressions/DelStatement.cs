/*
 * Adds nothing to ExpressionListWrapper beyond a distinct node type, so child collection and
 * typing are inherited unchanged.
 */
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Expressions;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class DelStatement : ExpressionListWrapper
    {
        public DelStatement(INode parent, ISourceSpan sourceSpan, string[] source)
            : base(parent, sourceSpan, source)
        {
        }
    }
}
