/*
 * Unnamed nested scope. Each instance gets an empty name and a fresh Guid, passes its other
 * arguments to Scope, and ignores expressions given to ProcessesExpression.
 */
using ScriptFoundation.Source;
using System;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class InnerSharedScope : Scope {
        public InnerSharedScope(IDocumentNamespace documentNamespace, IScope parent, ISourceSpan span, string[] source, string offset)
            : base(documentNamespace, parent, span, source, Guid.NewGuid(), string.Empty, offset) {
        }

        protected override void ProcessesExpression(INode node) {
        }
    }
}
