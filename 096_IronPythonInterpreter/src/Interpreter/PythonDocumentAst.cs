/*
 * Holds an IronPython `PythonAst` so it can be attached to a document as its `IDocumentAst`.
 */
using IronPython.Compiler.Ast;
using ScriptFoundation.Document;

namespace IronPythonInterpreter.Interpreter
{
    public class PythonDocumentAst : IDocumentAst
    {
        public PythonDocumentAst(PythonAst ast)
        {
            Ast = ast;
        }

        public PythonAst Ast { get; }
    }
}
