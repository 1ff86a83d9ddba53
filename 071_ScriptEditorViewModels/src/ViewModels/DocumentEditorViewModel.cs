/*
 * Backs a single script document in the editor. On top of the shared syntax-editor base, it tracks
 * the node to mark as an error, the node currently executing, the modified and auto-save flags,
 * and a display name that follows the file path. The editor commands, command bindings, context
 * menu and saving all come from the parent editor. Breakpoint checks rely on a callback that must
 * be supplied through SetNextBreakpointCallBack. Edits made while a script runs either stop the
 * script or are cancelled.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using InterpreterContracts.Interpreter;
using ScriptEditorContracts.Document;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Source;
using ScriptingContext.Api;
using TypeDerivationContracts.Expressions;

namespace ScriptEditorViewModels.ViewModels
{
    public class DocumentEditorViewModel : SyntaxEditorBaseViewModel, IDocumentEditorViewModel
    {
        private INode _errorNode;
        private INode _executingNode;
        private bool _isModified;
        private bool _isAutoSave;
        private string _name;
        private string _path;
        /// <summary>
        /// Takes this document and a line and returns the next breakpoint span. It stays null until
        /// SetNextBreakpointCallBack is called, and until then HasBreakPoint always returns false.
        /// </summary>
        private Func<IDocumentEditorViewModel, int, ISourceSpan> _nextBreakpoint;

        public DocumentEditorViewModel(
            IInterpreter interpreter,
            IScriptEditorViewModel parent,
            IApiContext context,
            int index = -1) : base(interpreter, parent, context)
        {
            Index = index;
            // Index is assigned first because the default name uses it, so the default index of -1
            // gives "New Script (-1)".
            Name = $"New Script ({Index})";
            IsModified = false;
            ApiContext = context;

            // A non-empty header from the API context becomes the starting text of every new
            // document.
            if (!string.IsNullOrEmpty(context.DocumentHeader))
            {
                Text = context.DocumentHeader;
            }
        }

        public INode ErrorNode
        {
            get => _errorNode;
            set
            {
                if (_errorNode == value)
                {
                    return;
                }

                _errorNode = value;
                OnPropertyChanged(nameof(ErrorNode));
            }
        }

        public INode ExecutingNode
        {
            get => _executingNode;
            set
            {
                if (_executingNode == value)
                {
                    return;
                }

                _executingNode = value;
                OnPropertyChanged(nameof(ExecutingNode));
            }
        }

        public bool IsModified
        {
            // While auto-save is on, this reads false whatever the stored flag holds. The setter
            // still stores the flag, so it shows again once auto-save is turned off.
            get => !IsAutoSave && _isModified;
            set
            {
                // The comparison uses the stored field, not the getter, so a write is kept even
                // while auto-save hides it.
                if (value == _isModified)
                {
                    return;
                }

                _isModified = value;
                OnPropertyChanged(nameof(IsModified));
            }
        }

        public bool IsAutoSave
        {
            get => _isAutoSave;
            set
            {
                if (value == _isAutoSave)
                {
                    return;
                }

                _isAutoSave = value;
                OnPropertyChanged(nameof(IsAutoSave));
            }
        }

        public int Index { get; }

        public string Name
        {
            get => _name;
            set
            {
                if (value == _name)
                {
                    return;
                }

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Path
        {
            get => _path;
            set
            {
                if (value == _path)
                {
                    return;
                }

                _path = value;
                // The name follows the file name of the path, so "scripts/run.scr" gives
                // "run.scr". Name raises its own change before Path does.
                var fileName = System.IO.Path.GetFileName(_path);
                Name = fileName;
                OnPropertyChanged(nameof(Path));
            }
        }

        public override IEditorCommandCollection EditorCommandCollection
        {
            // The command collection lives on the parent and is shared with it. Without a parent
            // the getter returns null and the setter does nothing.
            get => Parent?.DocumentEditorCommandCollection;
            set
            {
                if (Parent == null)
                {
                    return;
                }

                Parent.DocumentEditorCommandCollection = value;
            }
        }

        /// <summary>
        /// Without a parent this falls back to an empty list, whereas GetContextMenuItems returns
        /// null.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<ICommandBinding> GetCommandBindings() => Parent?.GetDocumentCommandBindings() ?? new System.Collections.Generic.List<ICommandBinding>();

        public override System.Collections.Generic.IList<IContextMenuItem> GetContextMenuItems() => Parent?.GetDocumentContextMenuItems();

        public bool HasBreakPoint(int line)
        {
            var breakpoint = _nextBreakpoint?.Invoke(this, line);
            if (breakpoint == null)
            {
                return false;
            }

            return breakpoint.Start.Line <= line && breakpoint.End.Line >= line;
        }

        /// <summary>
        /// Returns false when there is no parent to save through.
        /// </summary>
        public bool TrySave() => Parent?.SaveDocument(this, false) ?? false;

        public override void OnDocumentChanged(IScriptSnapshot snapshot)
        {
            base.OnDocumentChanged(snapshot);
            // Any text change clears the error marker.
            ErrorNode = null;
        }

        public override void OnDocumentChanging(CancelEventArgs args)
        {
            // A prompt appears only while a script runs and is past initialization.
            if (Interpreter.IsScriptRunning && !Interpreter.IsInitializing)
            {
                if (MessageBox.Show(
                        "Unable to edit a running script. Abort script to edit?",
                        "Abort Script",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // The edit goes ahead because Cancel is left unset after the script is
                    // stopped.
                    RunCommand("Stop", null);
                    return;
                }

                // Answering No blocks the edit.
                args.Cancel = true;
            }
        }

        public override void OnSelectionChanged(ISourceSpan selectionSpan)
        {
            base.OnSelectionChanged(selectionSpan);
            // Moving the selection also clears the error marker.
            ErrorNode = null;
        }

        public void SetNextBreakpointCallBack(Func<IDocumentEditorViewModel, int, ISourceSpan> value)
        {
            _nextBreakpoint = value;
        }
    }
}
