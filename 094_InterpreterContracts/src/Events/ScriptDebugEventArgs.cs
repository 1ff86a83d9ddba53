/*
 * Describes one debugger stop: the kind of step, the statement and line involved, its file and
 * document, and the debug namespace. DoPause, Abort, DoStopScope and LineNumber can be set, so
 * handlers can pass choices back to the code that raised the event. Abort and DoStopScope always
 * start out false.
 */
namespace InterpreterContracts.Events
{
    using System;
    using ScriptFoundation.Document;
    using TypeDerivationContracts.Expressions;
    using TypeDerivationContracts.Namespace;

    /// <summary>
    /// Kind of step reported: a scope being entered or left, a line executing, or an exception.
    /// </summary>
    public enum DebugType
    {
        EnteringScope,
        ExecutingLine,
        LeavingScope,
        Exception
    }

    public class ScriptDebugEventArgs : EventArgs
    {
        public ScriptDebugEventArgs(
            DebugType type,
            INode currentStatement,
            int lineNumber,
            string filePath,
            IDocument document,
            IDebugNamespace ns,
            bool doPause)
        {
            DoPause = doPause;
            Type = type;
            CurrentStatement = currentStatement;
            LineNumber = lineNumber;
            FilePath = filePath;
            Document = document;
            Namespace = ns;
            Abort = DoStopScope = false;
        }

        public bool Abort { get; set; }
        public INode CurrentStatement { get; }
        public IDocument Document { get; }
        public bool DoPause { get; set; }
        public bool DoStopScope { get; set; }
        public string FilePath { get; }
        public int LineNumber { get; set; }
        public IDebugNamespace Namespace { get; }
        public DebugType Type { get; }
    }
}
