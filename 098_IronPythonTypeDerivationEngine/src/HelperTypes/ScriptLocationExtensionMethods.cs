/*
 * Converts IronPython source locations and AST node spans into the engine's location and span
 * types, optionally shifted by line and column offsets.
 */
using System;
using ScriptFoundation.Source;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    public static class ScriptLocationExtensionMethods
    {
        public static ISourceLocation GetMelmedexLocation(this Microsoft.Scripting.SourceLocation location, int lineOffset = 0, int indentOffset = 0)
        {
            return lineOffset <= 0 && indentOffset <= 0
                ? (ISourceLocation)new SourceLocation(location.Line, location.Column)
                : new SourceLocation(location.Line + lineOffset, location.Column + indentOffset);
        }

        public static ISourceSpan GetMelmedexSpan(this IronPython.Compiler.Ast.Node node, int lineOffset = 0, int indentOffset = 0)
        {
            if (node == null)
            {
                return new NullSpan();
            }

            // A null node, or any exception while reading or converting its span, yields a
            // NullSpan instead of propagating.
            try
            {
                var span = node.Span;
                return new SourceSpan(span.Start.GetMelmedexLocation(lineOffset, indentOffset), span.End.GetMelmedexLocation(lineOffset, indentOffset));
            }
            catch (Exception)
            {
                return new NullSpan();
            }
        }
    }
}
