/*
 * Extends a shared syntax-editor base into a multi-line document editor that keeps its document
 * and an IDocumentEditorViewModel data context in sync in both directions. Changes on the view
 * model (executing node, error node, path, modified flag, auto-save) are pushed into the editor
 * document and its current-statement indicator. The document's IsModifiedChanged and
 * FileNameChanged events write changes back to the view model. Equality checks on each side stop
 * values from echoing between the two. On each data context change it registers a callback that
 * the view model can call to ask for the next breakpoint after a line, and the Find, Replace and
 * CloseFindReplace commands open or close one floating search window held in _findWindow.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.HelperTypes;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using Window = System.Windows.Window;

namespace ScriptEditorControls.ActiproExtensions.Editors
{
    using CustomCommand = Melmedex.Toolkit.Wpf.Extensions.Helpers.DelegateCommand;

    /// <summary>
    /// The custom document editor.
    /// </summary>
    public class CustomDocumentEditor : CustomSyntaxEditorBase
    {
        #region Private Fields

        /// <summary>
        /// Holds at most one find/replace window: OpenFileReplace closes any previous one before
        /// replacing it, and CloseFindReplace closes it.
        /// </summary>
        private System.Windows.Window _findWindow;
        #endregion
        #region Constructors
        public CustomDocumentEditor()
        {
            // Multi-line mode; the single-line counterpart, CustomLineEditor, sets this to false.
            IsMultiLine = true;
            // Commands are stored by key in CustomCommands, and each can always execute because
            // every can-execute delegate returns true. Find opens the search window in search-only
            // mode and Replace opens it in search-and-replace mode.
            CustomCommands["Find"] = new CustomCommand(o =>
            {
                OpenFileReplace(false);
            },
            o =>
            {
                return true;
            });
            CustomCommands["Replace"] = new CustomCommand(o =>
            {
                OpenFileReplace(true);
            },
           o =>
           {
               return true;
           });
            CustomCommands["CloseFindReplace"] = new CustomCommand(o =>
            {
                CloseFindReplace();
            },
           o =>
           {
               return true;
           });
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>
        /// The owner.
        /// </value>
        public System.Windows.Forms.Form Owner { get; set; }
        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        private IDocumentEditorViewModel ViewModel => DataContext as IDocumentEditorViewModel;

        #endregion

        #region Overrides of FrameworkElement
        /// <summary>
        /// Called when data context changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="dependencyPropertyChangedEventArgs">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            base.OnDataContextChanged(sender, dependencyPropertyChangedEventArgs);
            // The callback is registered again on every data context change, and nothing is
            // registered when the new context is not an IDocumentEditorViewModel. It finds the
            // view model's document through DocumentMap. It returns null when the view model is
            // null, has no mapped document, or the document has no current snapshot.
            ViewModel?.SetNextBreakpointCallBack((vm, line) =>
            {
                if (vm is null || !DocumentMap.TryGetValue(vm, out var document))
                {
                    return null;
                }
                if (document?.CurrentSnapshot is null)
                {
                    return null;
                }

                var document1 = document.CurrentSnapshot;
                var offset = new TextSnapshotOffset(document1, document1.PositionToOffset(new TextPosition(line - 1, 0)));
                var range = DebuggingHelper.GetNextBreakPoint(document, offset);
                // A deleted range is treated as no result and yields null.
                if (range.IsDeleted)
                {
                    return null;
                }
                // The range is converted to line and column positions, and both forms go to
                // LocationHelper to build the span returned to the view model.
                return LocationHelper.GetMelmedexSpan(document.CurrentSnapshot.TextRangeToPositionRange(range), range);
            });

        }

        /// <summary>
        /// Called when data context property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyChangedEventArgs">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            base.OnDataContextPropertyChanged(sender, propertyChangedEventArgs);
            if (propertyChangedEventArgs is null)
            {
                return;
            }
            // dc and ViewModel read the same DataContext cast; the later cases read through
            // ViewModel directly.
            var dc = ViewModel;
            if (dc is null)
            {
                return;
            }
            try
            {
                // Only the ExecutingNode and ErrorNode cases set this. The other cases leave it
                // null, so the highlighting step below is skipped.
                INode executingNode = null;

                switch (propertyChangedEventArgs.PropertyName)
                {
                    case nameof(dc.ExecutingNode):
                        // Clearing first leaves a single highlighted statement. The
                        // current-statement style is registered again on each change, yellow for
                        // the executing node and red for an error node, so the latest change
                        // decides the colour.
                        Document?.IndicatorManager?.CurrentStatement?.Clear();

                        executingNode = dc.ExecutingNode;
                        AmbientHighlightingStyleRegistry.Instance?.Register(new DisplayItemClassificationTypeProvider().CurrentStatement,
                            new HighlightingStyle(Brushes.Black, Brushes.Yellow),
                            true);

                        break;
                    case nameof(ViewModel.ErrorNode):
                        Document?.IndicatorManager?.CurrentStatement?.Clear();

                        executingNode = dc.ErrorNode;
                        AmbientHighlightingStyleRegistry.Instance?.Register(new DisplayItemClassificationTypeProvider().CurrentStatement,
                            new HighlightingStyle(Brushes.Black, Brushes.Red),
                            true);
                        break;
                    case nameof(ViewModel.Path):
                        string path = ViewModel.Path;
                        // The comparison avoids raising FileNameChanged, and so OnPathChanged, for
                        // a path that already matches.
                        if (!(Document is null) && Document.FileName != path)
                        {
                            Document.FileName = path;
                        }

                        break;
                    case nameof(ViewModel.IsModified):
                        bool isModified = ViewModel.IsModified;
                        // The same guard applies to the modified flag and avoids a round trip
                        // through OnIsModifiedChanged.
                        if (!(Document is null) && Document.IsModified != isModified)
                        {
                            Document.IsModified = isModified;
                        }

                        break;
                    case nameof(ViewModel.IsAutoSave):
                        // Line modification marks are shown only when auto-save is off. Turning
                        // auto-save off also marks the document as modified, which
                        // OnIsModifiedChanged copies back to the view model if the values differ.
                        AreLineModificationMarksVisible = !ViewModel.IsAutoSave;
                        if (!ViewModel.IsAutoSave && Document is not null)
                        {
                            Document.IsModified = true;
                        }
                        break;
                    default:
                        break;
                }
                // Highlighting needs an active view, a current-statement indicator and a node with
                // a real source span; a NullSpan node has no location and is skipped.
                if (ActiveView is null || Document?.IndicatorManager?.CurrentStatement is null || executingNode is null || executingNode.SourceSpan is NullSpan)
                {
                    return;
                }

                // agent is the node text without trailing whitespace and text is the node text
                // without leading whitespace. The length differences shrink the highlighted range
                // so it excludes surrounding whitespace.
                var agent = executingNode.Text.TrimEnd();
                var text = executingNode.Text.TrimStart();

                var start = ActiveView.PositionToOffset(new TextPosition(executingNode.SourceSpan.Start.Line - 1, executingNode.SourceSpan.Start.LineOffset - 1)) + (executingNode.Text.Length - text.Length);
                var end = ActiveView.PositionToOffset(new TextPosition(executingNode.SourceSpan.End.Line - 1, executingNode.SourceSpan.End.LineOffset - 1)) - (executingNode.Text.Length - agent.Length);
                // The statement's start is scrolled into view before the indicator range is set.
                ActiveView?.Scroller?.ScrollIntoView(new TextPosition(executingNode.SourceSpan.Start.Line - 1, executingNode.SourceSpan.Start.LineOffset - 1), true);
                var range = new TextSnapshotRange(ActiveView?.CurrentSnapshot, start, end);
                // SetInstance places the indicator on the computed range.
                Document.IndicatorManager.CurrentStatement.SetInstance(range);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Called when document changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="editorDocumentChangedEventArgs">The <see cref="EditorDocumentChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnDocumentChanged(object sender, EditorDocumentChangedEventArgs editorDocumentChangedEventArgs)
        {
            base.OnDocumentChanged(sender, editorDocumentChangedEventArgs);
            if (editorDocumentChangedEventArgs is null)
            {
                return;
            }
            // Handlers are detached from the old document before they are attached to the new one.
            // A replaced document then no longer updates the view model, and a document set again
            // does not fire twice.
            if (editorDocumentChangedEventArgs.OldValue is not null)
            {
                editorDocumentChangedEventArgs.OldValue.IsModifiedChanged -= OnIsModifiedChanged;
                editorDocumentChangedEventArgs.OldValue.FileNameChanged -= OnPathChanged;
            }

            if (editorDocumentChangedEventArgs.NewValue is null)
            {
                return;
            }
            // This is the document-to-view-model direction of the sync.
            editorDocumentChangedEventArgs.NewValue.IsModifiedChanged += OnIsModifiedChanged;

            editorDocumentChangedEventArgs.NewValue.FileNameChanged += OnPathChanged;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Closes the find replace.
        /// </summary>
        private void CloseFindReplace()
        {
            // Focus returns to the editor after the window closes, including when Escape in the
            // search view triggers the close.
            _findWindow?.Close();
            Focus();
        }

        /// <summary>
        /// Called when [is modified changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        void OnIsModifiedChanged(object sender, EventArgs eventArgs)
        {
            // Returns early when either side is missing or the values already agree, which stops
            // the change bouncing back through OnDataContextPropertyChanged.
            if (ViewModel is null || Document is null || ViewModel.IsModified == Document.IsModified)
            {
                return;
            }
            ViewModel.IsModified = Document.IsModified;
        }

        /// <summary>
        /// Called when [path changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        void OnPathChanged(object sender, EventArgs eventArgs)
        {
            // Uses the same guard as OnIsModifiedChanged, applied to the file path.
            if (ViewModel is null || Document is null || ViewModel.Path == Document.FileName)
            {
                return;
            }
            ViewModel.Path = Document.FileName;
        }
        /// <summary>
        /// Opens the find and replace window.
        /// </summary>
        /// <param name="replace">if set to <c>true</c> [replace].</param>
        private void OpenFileReplace(bool replace)
        {
            // A new search view and window are built on each call; any previous window is closed
            // before _findWindow is overwritten.
            var editorSearchView = new EditorSearchView()
            {
                IsFindAllButtonVisible = false,
                IsOptionsPanelExpanded = true,
                MinWidth = 350,
                SyntaxEditor = this
            };
            // The search box starts with the current selection, or empty when nothing is selected
            // or there is no active view.
            if (editorSearchView.SearchOptions is not null)
            {
                editorSearchView.SearchOptions.FindText = ActiveView?.SelectedText ?? string.Empty;
            }
            editorSearchView.Mode = replace == false ? EditorSearchMode.Search : EditorSearchMode.SearchAndReplace;

            // Escape anywhere in the search view closes the window and refocuses the editor.
            editorSearchView.PreviewKeyDown += (sender, args) =>
            {
                if (args?.Key == Key.Escape)
                {
                    CloseFindReplace();
                }
            };

            _findWindow?.Close();
            _findWindow = new System.Windows.Window()
            {
                Title = "Find and Replace",
                Content = editorSearchView,
                Icon = null,
                SizeToContent = SizeToContent.WidthAndHeight
            };
            var isInitialized = false;
            // The owner decides how the window is shown. If the WPF application has windows, the
            // first one becomes the owner. Otherwise the WinForms Owner form is attached through
            // its native handle. Either case shows the window modelessly.
            if (System.Windows.Application.Current?.Windows.Count > 0)
            {
                _findWindow.Owner = System.Windows.Application.Current.Windows[0];
                isInitialized = true;
            }
            else if (Owner != null)
            {
                var helper = new System.Windows.Interop.WindowInteropHelper(_findWindow)
                {
                    Owner = Owner.Handle
                };
                isInitialized = true;
            }
            // CenterOwner positions the window relative to whichever owner was set.
            _findWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (isInitialized)
            {
                _findWindow.Show();
            }
            else
            {
                // With no owner of either kind, the window is shown modally and focus is set once
                // it has loaded.
                _findWindow.Loaded += (s, e) =>
                {
                    editorSearchView.FocusFindWhatTextBox();
                    editorSearchView.Focus();
                    Keyboard.Focus(s as IInputElement);
                };
                // ShowDialog blocks until the window closes, so the method returns here instead of
                // reaching the focus code below.
                _findWindow.ShowDialog();
                return;
            }
            // Focus is set after Show returns, or on Loaded for the modal window, so the find text
            // box gets the keyboard.
            editorSearchView.FocusFindWhatTextBox();
            editorSearchView.Focus();
            Keyboard.Focus(_findWindow);
        }
        #endregion

    }
}
