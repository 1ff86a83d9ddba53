/*
 * Holds a dotted name as the list of parts it was built with. It always derives a null type and
 * ignores every child node, so it adds nothing to type derivation or to the tree below it.
 */
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Namespace;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Expressions
{
    public class DottedNameExpression : Expression
    {
        private readonly IList<string> _names;

        public DottedNameExpression(INode parent, ISourceSpan sourceSpan, string[] source, IList<string> names) :
            base(parent, sourceSpan, source)
        {
            _names = names;
        }

        protected override IParsedType DeriveType(IDocumentNamespace documentNamespace)
        {
            return null;
        }

        protected override void DoProcessChild(INode child)
        {
        }
    }
}
