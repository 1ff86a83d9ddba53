/*
 * A document editor contract that adds to the shared syntax editor members a file path, modified
 * and auto-save flags, nodes for an error and for execution, a breakpoint query, saving, and a
 * breakpoint callback.
 */
using ScriptFoundation.Source;
using System;
using System.ComponentModel;
using TypeDerivationContracts.Expressions;

namespace ScriptEditorContracts.ViewModels
{
    public interface IDocumentEditorViewModel : ISyntaxEditorBaseViewModel, INotifyPropertyChanged, ITabDataViewModel
    {
        INode ErrorNode { get; set; }
        INode ExecutingNode { get; set; }
        bool IsModified { get; set; }
        bool IsAutoSave { get; set; }
        string Path { get; set; }
        bool HasBreakPoint(int line);
        bool TrySave();
        /// <summary>
        /// The callback takes the editor and an int and returns a source span.
        /// </summary>
        void SetNextBreakpointCallBack(Func<IDocumentEditorViewModel, int, ISourceSpan> value);
    }
}
