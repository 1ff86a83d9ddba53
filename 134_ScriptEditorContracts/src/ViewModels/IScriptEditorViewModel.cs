/*
 * The top-level script editor contract: it holds the console and document tab collections, tracks
 * the active console, document and API version, and exposes the WPF commands a view binds to.
 * Events announce changes of the active console, document and API context. Command collections,
 * key bindings and context menu items come separately for document editors and line editors, and
 * script results are passed in through HandleResults.
 */
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptFoundation.Document;
using ScriptFoundation.Services;
using ScriptingContext.Api;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Input;
using TypeDerivationContracts.Expressions;

namespace ScriptEditorContracts.ViewModels
{
    public interface IScriptEditorViewModel
    {
        event EventHandler<IConsoleViewModel> ActiveConsoleChanged;
        event EventHandler<IDocumentEditorViewModel> ActiveDocumentChanged;
        event EventHandler<IApiContext> ActiveApiChanged;

        /// <summary>
        /// Indexing a Dictionary with a message type that has no entry throws KeyNotFoundException,
        /// so lookups for possibly missing types need TryGetValue.
        /// </summary>
        Dictionary<ScriptEditorMessageType, Color> MessageColors { get; }

        #region properties
        string ActiveApiVersion { get; set; }
        IList<string> ApiVersions { get; }
        bool Enabled { get; set; }


        string Theme { get; set; }
        bool IsDarkTheme { get; set; }
        bool IsJournalRunning { get; }
        /// <summary>
        /// ActiveConsole and ActiveConsoleTab are separate settable properties, and nothing in this
        /// contract ties one to the other; the same holds for ActiveDocument and ActiveDocumentTab.
        /// </summary>
        IConsoleViewModel ActiveConsole { get; set; }

        ITabItemWrapperViewModel ActiveConsoleTab { get; set; }

        IDocumentEditorViewModel ActiveDocument { get; set; }
        ITabItemWrapperViewModel ActiveDocumentTab { get; set; }
        /// <summary>
        /// Both tab collections are ObservableCollection, so adding or removing tabs raises
        /// CollectionChanged for any bound view.
        /// </summary>
        ObservableCollection<ITabItemWrapperViewModel> ConsoleTabs { get; }
        ObservableCollection<ITabItemWrapperViewModel> DocumentTabs { get; }
        /// <summary>
        /// Fully qualified because the System using also brings System.IServiceProvider into scope,
        /// and the bare name would be ambiguous.
        /// </summary>
        ScriptFoundation.Services.IServiceProvider ServiceProvider { get; }
        #endregion

        /// <summary>
        /// Document editors and line editors get separate command sets, just as
        /// GetDocumentCommandBindings and GetLineCommandBindings split the key bindings and the two
        /// context menu getters split the menus.
        /// </summary>
        IEditorCommandCollection DocumentEditorCommandCollection { get; set; }
        IEditorCommandCollection LineEditorCommandCollection { get; set; }
        /// <summary>
        /// Every command property has a setter, so any command can be replaced after the view model
        /// is built.
        /// </summary>
        ICommand ClearAll { get; set; }
        ICommand CloseConsole { get; set; }
        ICommand CloseDocument { get; set; }
        ICommand DebugScript { get; set; }
        ICommand MoveUpSpecial { get; set; }
        ICommand MoveDownSpecial { get; set; }
        ICommand ExecuteSnippet { get; set; }
        ICommand Find { get; set; }
        ICommand NewConsole { get; set; }
        ICommand NewDocument { get; set; }
        ICommand OpenFile { get; set; }
        ICommand OpenSnippets { get; set; }
        ICommand PlayScript { get; set; }
        ICommand Replace { get; set; }
        ICommand Save { get; set; }
        ICommand SaveAll { get; set; }
        ICommand SaveAs { get; set; }
        ICommand Step { get; set; }
        ICommand StepInto { get; set; }
        ICommand StepOutOf { get; set; }
        ICommand Stop { get; set; }

        bool AllowTabChange(ITabItemWrapperViewModel item);
        /// <summary>
        /// promptSave defaults to true, so a caller that wants to close without prompting must pass
        /// false.
        /// </summary>
        void CloseTab(ITabItemWrapperViewModel tab, bool promptSave = true);
        void CreateConsole(IApiContext context);
        void CreateNewDocument(string path, IApiContext context);
        ICommand GetCommand(string name);
        ICollection<IConsoleViewModel> GetConsoles();
        IDocumentEditorViewModel GetDocument(IDocument id);
        IList<ICommandBinding> GetDocumentCommandBindings();
        ICollection<IDocumentEditorViewModel> GetDocuments();
        IList<ICommandBinding> GetLineCommandBindings();
        IList<IContextMenuItem> GetDocumentContextMenuItems();
        IList<IContextMenuItem> GetLineContextMenuItems();
        void HandleResults(IScriptResult results);
        /// <summary>
        /// Try-style: the bool says whether there is an executing node, and node is meaningful only
        /// when it is true.
        /// </summary>
        bool TryGetExecutingNode(out INode node);
        /// <summary>
        /// saveAs defaults to false when omitted.
        /// </summary>
        bool SaveDocument(IDocumentEditorViewModel doc, bool saveAs = false);
        void ShowCurrentLine();
        /// <summary>
        /// IScriptEditorViewModel does not inherit ISyntaxEditorBaseViewModel, so this member and
        /// GetIdentifierType are declared separately from the editor members of the same names.
        /// </summary>
        void OnBreakPointToggled(int line);
        IdentifierType GetIdentifierType(string name);
    }
}
