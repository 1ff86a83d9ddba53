/*
 * Method scope for a lambda, marked as a line scope through ILineScope. All its arguments, name
 * included, go straight to MethodScope with no further behaviour.
 */
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class LambdaScope : MethodScope, ILineScope {
        public LambdaScope(IDocumentNamespace documentNamespace, IScope parent, ISourceSpan span, string[] source, string name, string offset)
            : base(documentNamespace, parent, span, source, name, offset) {
        }
    }
}
