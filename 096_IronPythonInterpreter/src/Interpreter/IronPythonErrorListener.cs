/*
 * Collects IronPython compiler errors as error expressions tied to one scope and its source lines.
 * Each reported span's start and end are converted to a `ScriptFoundation` `SourceSpan`. The error
 * code and severity are dropped, and a null message is stored as an empty string.
 */
using System.Collections.Generic;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace IronPythonInterpreter.Interpreter
{
    using HelperTypes;
    using IronPython.Compiler;
    using IronPython.Runtime;
    using IronPythonTypeDerivationEngine.Expressions;
    using IronPythonTypeDerivationEngine.HelperTypes;
    using Microsoft.Scripting;
    using Microsoft.Scripting.Hosting;

    public class IronPythonErrorListener : ErrorListener
    {
        private readonly IScope _scope;
        private readonly string[] _source;

        public IronPythonErrorListener(IScope scope, string[] source)
        {
            _scope = scope;
            _source = source;
            Errors = new List<IErrorExpression>();
        }

        public IList<IErrorExpression> Errors { get; }

        public override void ErrorReported(ScriptSource source, string message, SourceSpan span, int errorCode, Severity severity)
        {
            Errors.Add(new ErrorExpression(_scope, null, new ScriptFoundation.Source.SourceSpan(span.Start.GetMelmedexLocation(), span.End.GetMelmedexLocation()), _source, message ?? string.Empty));
        }
    }
}
