/*
 * The shared contract for document and line editors: text, selection, focus, the API context,
 * interpreter and type casts they use, and their parent script editor. Events for activation,
 * command runs, text and selection changes, cut or copy, and paste or drop sit beside methods
 * named for the matching notifications, such as OnDocumentChanged, OnSelectionChanged,
 * OnCutCopyPaste and OnPasteDrop. Context lookups go through the asynchronous, cancellable
 * GetContextAsync, which yields an IContext for a source location, and scope lookups through
 * GetScope.
 */
using InterpreterContracts.Interpreter;
using ScriptEditorContracts.Document;
using ScriptEditorContracts.Events;
using ScriptFoundation.Document;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptingContext.Api;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Threading;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Namespace;
using System.Threading.Tasks;
using TypeDerivationContracts.Types;

namespace ScriptEditorContracts.ViewModels
{
    public interface ISyntaxEditorBaseViewModel : INotifyPropertyChanged
    {

        event EventHandler ActivatedEvent;
        event EventHandler<RunCommandEventArgs> ExecuteCommandEvent;
        /// <summary>
        /// The event data is an IScriptSnapshot, the same type OnDocumentChanged receives.
        /// </summary>
        event EventHandler<IScriptSnapshot> TextChangedEvent;
        event EventHandler<ISourceSpan> SelectionChangedEvent;
        /// <summary>
        /// CutCopyEvent and OnCutCopyPaste share ICutCopyDragEventArgs, whose Handled flag is
        /// settable; PasteDropEvent and OnPasteDrop likewise share IPasteDropEventArgs.
        /// </summary>
        event EventHandler<ICutCopyDragEventArgs> CutCopyEvent;
        event EventHandler<IPasteDropEventArgs> PasteDropEvent;
        IApiContext ApiContext { get; set; }
        IDocument Current { get; }
        ISourceSpan CurrentSelection { get; set; }
        bool Focused { get; set; }
        bool FocusOnCommand { get; set; }
        IInterpreter Interpreter { get; set; }
        string Text { get; set; }
        /// <summary>
        /// Type casts are keyed by ITypeCastKey, and the whole dictionary can be swapped through
        /// the setter.
        /// </summary>
        IDictionary<ITypeCastKey, ITypeCast> TypeCasts { get; set; }
        IScriptEditorViewModel Parent { get; }
        bool IsJournalRunning { get;}
        IEditorCommandCollection EditorCommandCollection { get; set; }
        ICommand GetCommand(string name);
        IEnumerable<ICommandBinding> GetCommandBindings();
        IList<IContextMenuItem> GetContextMenuItems();
        /// <summary>
        /// The cancellation token comes first; the second overload is the same call without the
        /// isMember flag.
        /// </summary>
        Task<IContext> GetContextAsync(CancellationToken cancellationToken, ISourceLocation location, bool isMember);
        Task<IContext> GetContextAsync(CancellationToken cancellationToken, ISourceLocation location);
        /// <summary>
        /// wait is a nullable int that defaults to null when omitted.
        /// </summary>
        IDocumentScope GetScope(int? wait = null);
        void OnDocumentChanged(IScriptSnapshot snapshot);
        /// <summary>
        /// CancelEventArgs carries a Cancel flag that a handler can set to true to ask that the
        /// pending change be stopped.
        /// </summary>
        void OnDocumentChanging(System.ComponentModel.CancelEventArgs args);
        void OnSelectionChanged(ISourceSpan selectionSpan);
        /// <summary>
        /// parameter defaults to null; RunCommandEventArgs carries the same name and parameter
        /// pair.
        /// </summary>
        void RunCommand(string name, object parameter = null);
        void SetActive();
        void SetTextWithUndo(string text);
        void OnCutCopyPaste(ICutCopyDragEventArgs args);
        void OnPasteDrop(IPasteDropEventArgs args);
        void OnBreakPointToggled(int line);
        IdentifierType GetIdentifierType(string text);
    }
}
