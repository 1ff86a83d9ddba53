/*
 * Base for scopes tied to a declaring statement. Each instance gets a fresh Guid. Location lookups
 * ask the attached Declaration first and fall back to the ordinary scope lookup when Declaration
 * is null or finds nothing. Expression processing does nothing.
 */
using ScriptFoundation.Source;
using System;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    public abstract class DeclarationScope : Scope, IDeclarationScope {
        protected DeclarationScope(IDocumentNamespace documentNamespace, IScope parent, ISourceSpan span, string[] source, string name, string offset)
            : base(documentNamespace, parent, span, source, Guid.NewGuid(), name, offset) {
        }

        public IScopedStatement Declaration { get; set; }

        public override INode GetInnerExpression(ISourceLocation location) {
            return Declaration?.GetInnerChild(location) ?? base.GetInnerExpression(location);
        }

        protected override void ProcessesExpression(INode node) {
        }
    }
}
