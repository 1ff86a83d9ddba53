/*
 * Root scope of one document, named "<module>" with a null offset. It keeps the document and its
 * ScriptSource so the module can be run later. The document text is split into lines for the base
 * Scope, and Execute runs the source either in a given ScriptScope or in a new one.
 */
using Microsoft.Scripting.Hosting;
using ScriptFoundation.Document;
using ScriptFoundation.Source;
using System;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {
    public class DocumentScope : Scope, IDocumentScope {
        private readonly ScriptSource _scriptSource;

        public DocumentScope(IDocumentNamespace documentNamespace, IScope parent, ISourceSpan span, IDocument document, ScriptSource scriptSource,
            ISourceLocation startLocation, Guid id)
                : base(documentNamespace, parent, span, document.Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None),
                    id, "<module>", null) {
            _scriptSource = scriptSource;
            StartLocation = startLocation;
            Document = document;
        }

        public IDocument Document { get; }

        public ISourceLocation StartLocation { get; }

        public object Execute(object data) {
            switch (data) {
                case ScriptScope sScope:
                    return _scriptSource.Execute(sScope);
                // Any other argument, null included, uses the parameterless overload, which runs
                // the code in a new scope.
                default:
                    return _scriptSource.Execute();
            }
        }

        protected override void ProcessesExpression(INode node) {
        }
    }
}
