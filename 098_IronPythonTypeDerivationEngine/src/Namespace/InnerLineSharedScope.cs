/*
 * Inner shared scope marked as a line scope through ILineScope. It passes all its arguments
 * straight to InnerSharedScope and adds no behaviour.
 */
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class InnerLineSharedScope : InnerSharedScope, ILineScope {
        public InnerLineSharedScope(IDocumentNamespace documentNamespace, IScope parent, ISourceSpan span, string[] source, string offset)
            : base(documentNamespace, parent, span, source, offset) {
        }
    }
}
