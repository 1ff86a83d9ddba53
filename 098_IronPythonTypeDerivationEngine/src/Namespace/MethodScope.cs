/*
 * Declaration scope for a method: the constructor passes every argument to DeclarationScope, and
 * Method returns the declaration as an IMethodStatement, or null for other declaration kinds.
 */
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;

namespace IronPythonTypeDerivationEngine.Namespace {
  public class MethodScope : DeclarationScope, IMethodScope {
    public MethodScope(IDocumentNamespace documentNamespace, IScope parent, ISourceSpan span, string[] source,
      string name, string offset) : base(documentNamespace, parent, span, source, name, offset) {
    }

    public IMethodStatement Method => Declaration as IMethodStatement;
  }
}
