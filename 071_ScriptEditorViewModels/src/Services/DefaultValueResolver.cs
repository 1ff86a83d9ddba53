using InterpreterContracts.Interpreter;
using ScriptFoundation.Services;

namespace ScriptEditorViewModels.Services
{
    /// <summary>
    /// The value resolver of an editor without a parent: an expression is evaluated by the editor's interpreter.
    /// </summary>
    public class DefaultValueResolver : IValueResolver
    {
        private readonly IInterpreter _interpreter;

        public DefaultValueResolver(IInterpreter interpreter)
        {
            _interpreter = interpreter;
        }

        public object Resolve(string expression) => _interpreter.GetValue(expression, true);
    }
}
