/*
 * Turns a document's text into a `DocumentScope`. It asks `ExecutionImplementation` for a Python
 * AST and script source under a new identity GUID, stores the AST on the document, and walks the
 * AST with a `ScriptWalker` to fill the scope. It then compiles the source so compiler errors are
 * added to that scope. The synchronous method can parse a text fragment placed by a start
 * location. The asynchronous one parses the full document text on a task and observes a
 * cancellation token. Both give null when the AST or source is missing or any later step throws.
 */
using IronPython.Compiler.Ast;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Walkers;
using Microsoft.Scripting.Hosting;
using ScriptFoundation.Document;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace IronPythonInterpreter.Interpreter
{
    using HelperTypes;

    internal class Parser
    {
        private readonly ExecutionImplementation _implementation;
        private readonly IInterpreterNamespace _interpreterNamespace;

        public Parser(ExecutionImplementation implementation, IInterpreterNamespace interpreterNamespace)
        {
            _implementation = implementation;
            _interpreterNamespace = interpreterNamespace;
        }

        /// <summary>
        /// When `text` is given it is parsed instead of `doc.Text`, but its AST still replaces
        /// `doc.DocumentAst`.
        /// </summary>
        public IDocumentScope CreateScope(
            IDocument doc,
            IDictionary<ITypeCastKey, ITypeCast> typeCasts,
            ISourceLocation start = null,
            string text = null)
        {
            var identity = Guid.NewGuid();
            var astResult = _implementation.CreateAst(text ?? doc.Text, identity);
            var pythonAst = astResult?.Item1;
            var scriptSource = astResult?.Item2;
            // Either part missing ends the call before the document is touched.
            if (pythonAst is null || scriptSource is null)
            {
                return null;
            }

            // save the updated Ast for the document
            doc.DocumentAst = new PythonDocumentAst(pythonAst);

            // now walk the tree, building out the document scope (previously the namespace) hierarchy
            var documentSpan = pythonAst.Body?.GetMelmedexSpan() ?? new NullSpan();
            if (start != null)
            {
                // not adding anything before the first line right now, so selection well make a blank Span
                documentSpan = start.LineOffset == 1 ? documentSpan.Offset(start.Line - 1) : new NullSpan();
            }

            var documentScope = new DocumentScope(new DocumentNamespace(_interpreterNamespace, typeCasts), null, documentSpan, doc, scriptSource, start, identity);
            var scriptWalker = new ScriptWalker(documentScope, text ?? doc.Text, CancellationToken.None);
            try
            {
                // The walk must come first so the listener below can be given the walker's
                // `Source` lines.
                pythonAst.Walk(scriptWalker);
                var errorListener = new IronPythonErrorListener(documentScope, scriptWalker.Source);
                // Compiling reports errors through the listener instead of throwing them; they are
                // copied into the scope afterwards.
                scriptSource.Compile(errorListener);

                foreach (var error in errorListener.Errors)
                {
                    documentScope.AddError(error);
                }
            }
            catch (Exception)
            {
                // something internal happened or the parsing failed. just give up
                return null;
            }

            return documentScope;
        }

        /// <summary>
        /// Repeats the steps of `CreateScope` without a fragment or span offset. The token goes
        /// both to `StartNew`, so a token cancelled before the task starts cancels the task, and to
        /// the walker. Cancellation during the walk is caught and, like any other failure, gives a
        /// null result.
        /// </summary>
        public Task<IDocumentScope> CreateScopeAsync(
            CancellationToken cancellationToken,
            IDocument doc,
            IDictionary<ITypeCastKey, ITypeCast> typeCasts,
            ISourceLocation start = null)
        {
            return Task<IDocumentScope>.Factory.StartNew(() =>
            {
                try
                {
                    var identity = Guid.NewGuid();
                    var astResult = _implementation.CreateAst(doc.Text, identity);
                    var pythonAst = astResult?.Item1;
                    var scriptSource = astResult?.Item2;
                    if (pythonAst is null || scriptSource is null)
                    {
                        return null;
                    }

                    // save the updated Ast for the document
                    doc.DocumentAst = new PythonDocumentAst(pythonAst);

                    // now walk the tree, building out the document scope (previously the namespace) hierarchy
                    var documentSpan = pythonAst.Body.GetMelmedexSpan() ?? new NullSpan();

                    var documentScope = new DocumentScope(new DocumentNamespace(_interpreterNamespace, typeCasts), null, documentSpan, doc, scriptSource, start, identity);

                    var scriptWalker = new ScriptWalker(documentScope, doc.Text, cancellationToken);
                    pythonAst.Walk(scriptWalker);
                    var errorListener = new IronPythonErrorListener(documentScope, scriptWalker.Source);
                    scriptSource.Compile(errorListener);

                    foreach (var error in errorListener.Errors)
                    {
                        documentScope.AddError(error);
                    }

                    return documentScope;
                }
                catch (OperationCanceledException)
                {
                    // Operation aborted by the system; no need to log this unless verbose logging is required
                    // for debugging
                }
                catch (Exception)
                {
                    // something internal happened or the parsing failed. just give up
                }

                return default(IDocumentScope);
            }, cancellationToken);
        }
    }
}
