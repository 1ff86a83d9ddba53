/*
 * Extends the Python completion provider so that completion lists come from the view model's
 * scripting context, with the base provider as a fallback. Typing a word start or '.' starts an
 * asynchronous context lookup. Its continuation runs on the main thread and opens a session only
 * if the caret still lies on the typed word. An explicit request instead blocks while pumping
 * messages. A commit records the chosen member, which the close handler then tells about
 * completion or cancellation, and every entry point does nothing while the view model reports a
 * journal running.
 */
using ActiproSoftware.Text.Languages.Python.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.HelperTypes;
using ScriptingContext.Intellisense;
using System;
using System.Linq;
using System.Threading;
using ActiproSoftware.Text.Languages.Python;
using ScriptFoundation;
using ScriptFoundation.Source;
using System.Threading.Tasks;
using TypeDerivationContracts.Contexts;
using ScriptFoundation.Services;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public partial class CustomCompletionProvider : PythonCompletionProvider
    {
        private readonly ISyntaxEditorBaseViewModel _viewModel;
        /// <summary>
        /// Pending auto-open attempt, holding the continuation and the token source that lets the
        /// next keystroke cancel it; null when none is pending.
        /// </summary>
        private Tuple<Task,CancellationTokenSource> _openTask;
        /// <summary>
        /// Member taken from the item committed in the last session; cleared when a session opens
        /// and at each commit, and read by the close handler.
        /// </summary>
        private IIntellisenseMember _selectedMember;
        public CustomCompletionProvider(ISyntaxEditorBaseViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Raised from OnSessionOpening with the session about to open, before the selected member
        /// is cleared.
        /// </summary>
        public event EventHandler<ICompletionSession> SessionOpening;

        /// <summary>
        /// Opens a completion session for info and context already in hand, such as those attached
        /// to snippet declarations, without a context lookup; a null result from
        /// GetCompletionSession leaves nothing open.
        /// </summary>
        public void RequestSession(IIntellisenseInfo info, IContext context, IEditorView view)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }
            ICompletionSession session = GetCompletionSession(info, context, view, false);
            session?.Open(view);
        }


        /// <summary>
        /// Explicit request: when a completion session is already open it cycles that session's
        /// filters instead of opening another; otherwise it fetches the context synchronously and
        /// falls back to the base provider when no custom session is produced.
        /// </summary>
        public override bool RequestSession(IEditorView view, bool canCommitWithoutPopup)
        {
            if (_viewModel.IsJournalRunning)
            {
                return false;
            }
            if (view?.SyntaxEditor?.IntelliPrompt?.Sessions == null)
            {
                return false;
            }

            if (view.SyntaxEditor.IntelliPrompt.Sessions.Contains(IntelliPromptSessionTypes.Completion) && 
                view.SyntaxEditor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.Completion] is ICompletionSession session)
            {
                // The first active filter is switched off and the next non-null filter on,
                // wrapping to the first non-null filter when the active one was last; with filters
                // A (active), B, C the result is B active, and with C active it wraps to A. The
                // session is closed and reopened to apply this, with no active filter nothing
                // changes, and false is returned in every case.
                if (session.Filters != null)
                {
                    bool previousWasActive = false;
                    foreach (var filter in session.Filters)
                    {
                        if (filter == null)
                        {
                            continue;
                        }
                        if (previousWasActive)
                        {
                            filter.IsActive = true;
                            session.Close(true);
                            session.Open(view);
                            return false;
                        }

                        if (filter.IsActive)
                        {
                            filter.IsActive = false;
                            previousWasActive = true;
                        }
                    }

                    if(previousWasActive)
                    {
                        session.Filters.FirstOrDefault(f => f != null).IsActive = true;
                        session.Close(true);
                        session.Open(view);
                    }

                    return false;
                }
            }
            IPythonContext context = CreateContext(view);
            
            // No completion inside comments or string literals, or when no Python context can be
            // built at the caret.
            if (context == null || context.Location != null && 
                (context.Location == PythonContextLocations.Comment || context.Location == PythonContextLocations.LiteralString))
            {
                return false;
            }

            Task<IContext> task = _viewModel.GetContextAsync(CancellationToken.None, LocationHelper.GetMelmedexStartLocation(view.Selection), false);
            // Blocks until the context arrives, polling every 10 ms and pumping the Windows Forms
            // message loop meanwhile so the UI keeps processing messages; a null task skips the
            // wait and yields a null context.
            while(task != null && !task.Wait(10))
            {
                System.Windows.Forms.Application.DoEvents();
            }

            IContext foundContext = task?.Result;
            if (foundContext == null)
            {
                return false;
            }

            IIntellisenseInfo info = foundContext.ServiceProvider?.RequestService<IIntellisenseProvider>()?.GetIntellisenseInfo(foundContext);

            
            ICompletionSession result = GetCompletionSession(info, foundContext, view, false);
            if (result == null)
            {
                // No custom session could be built, so the base Python provider handles the
                // request.
                return base.RequestSession(view, canCommitWithoutPopup);
            }
            result.Open(view);
            return true;
        }

        /// <summary>
        /// Auto-opens completion after a keystroke that starts a word or types '.', as long as no
        /// completion session is already open.
        /// </summary>
        protected override void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }
            if (e == null || editor?.ActiveView == null || editor.IntelliPrompt?.Sessions == null || editor.IntelliPrompt.Sessions.Contains(IntelliPromptSessionTypes.Completion))
            {
                return;
            }

            if (e.IsTypedWordStart == false && e.TypedText != ".")
            {
                return;
            }
            // A newer keystroke supersedes any pending lookup; its token is cancelled so its
            // continuation drops out.
            _openTask?.Item2?.Cancel();
            _openTask = null;
            // Skips documents with no word character at all, or whose text begins with '.'.
            if (!System.Text.RegularExpressions.Regex.Match(editor.Document?.CurrentSnapshot?.Text ?? string.Empty, @"\w").Success ||
                editor.Document?.CurrentSnapshot?.Text?.StartsWith(".") == true)
            {
                return;
            }
            //Check to make sure we are not commenting our or in a string context
            IPythonContext context = CreateContext(editor.ActiveView);   

            if (context == null || context.Location != null &&
                (context.Location == PythonContextLocations.Comment || context.Location == PythonContextLocations.LiteralString))
            {
                return;
            }

            // Caret position at the keystroke, used later in place of the live caret if the
            // document has changed since.
            ISourceLocation start = LocationHelper.GetMelmedexStartLocation(editor.ActiveView.Selection);
            IEditorDocument doc = editor.Document;
            CancellationTokenSource token = new CancellationTokenSource();
            var location = LocationHelper.GetMelmedexStartLocation(editor.ActiveView.Selection);
            bool member = (e.TypedText == ".");
            // Queries one offset left of the caret, clamped to 1: a caret at line offset 5 queries
            // 4, and at 1 still queries 1.
            ISourceLocation sl = new SourceLocation(location.Line,  Math.Max(location.LineOffset-1,1));
            // Runs synchronously on the thread completing the lookup and bails out if the lookup
            // faulted or was cancelled; any exception inside is swallowed so a failing lookup
            // never surfaces.
            var continuation = _viewModel.GetContextAsync(token.Token, sl, member)?.ContinueWith(
                task =>
                {
                    try
                    {
                        if (task?.Status != TaskStatus.RanToCompletion)
                        {
                            return;
                        }
                        IContext foundContext = task.Result;
                        IIntellisenseProvider provider = foundContext?.ServiceProvider?.RequestService<IIntellisenseProvider>();
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }


                        // UI work must run on the main thread; cancellation is checked both before
                        // and after the hand-off because a newer keystroke can arrive while the
                        // call is queued.
                        ApplicationServices.RunOnMainThread(() =>
                        {
                            if (token.IsCancellationRequested)
                            {
                                return;
                            }
                            // Abandons the open if the editor now shows another document or the
                            // change carries no new snapshot.
                            if (!ReferenceEquals(editor.Document, doc) || editor.Document == null ||
                                e.NewSnapshot == null)
                            {
                                return;
                            }

                            Tuple<string, ActiproSoftware.Text.TextRange> tuple =
                                LocationHelper.GetCurrentWord(e.NewSnapshot, e.ChangedSnapshotRange.EndOffset, member);
                            if (tuple == null)
                            {
                                return;
                            }

                            // The caret is read now while the text is as it was at the keystroke;
                            // after further typing the word range above no longer matches it.
                            int offset = LocationHelper.GetOffset(ReferenceEquals(editor.Document.CurrentSnapshot, e.NewSnapshot) ? LocationHelper.GetMelmedexStartLocation(editor.ActiveView.Selection) : start, editor.ActiveView);
                            // For a typed '.', the offset steps back by one before it is compared
                            // with the word range.
                            if (member)
                            {
                                offset--;
                            }

                            // Opens only when the offset lies in the word's range, sits at its
                            // end, or the range is empty; otherwise the caret has moved away from
                            // the word.
                            if (!tuple.Item2.Contains(offset) && tuple.Item2.EndOffset != offset &&
                                tuple.Item2.EndOffset != tuple.Item2.StartOffset)
                            {
                                return;
                            }

                            IIntellisenseInfo info = provider?.GetIntellisenseInfo(foundContext);
                            if (info == null)
                            {
                                return;
                            }
                            ICompletionSession result = GetCompletionSession(info, foundContext, editor.ActiveView, e.IsTypedWordStart);
                            if (result == null)
                            {
                                return;
                            }
                            result.Open(editor.ActiveView);
                        });
                    }
                    catch (Exception)
                    {
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
            // Stored so the next keystroke can cancel it; the continuation part is null when
            // GetContextAsync returns null.
            _openTask = new Tuple<Task,CancellationTokenSource>(continuation, token);
        }

        /// <summary>
        /// Overridden empty, so the base provider's handling of this event does not run.
        /// </summary>
        protected override void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }

        /// <summary>
        /// Outside a journal run, raises SessionOpening and clears any member left from an earlier
        /// session so the close handler only acts on a commit made in this one; false is returned
        /// on every path.
        /// </summary>
        protected override bool OnSessionOpening(ICompletionSession session)
        {
            if (_viewModel.IsJournalRunning)
            {
                return false;
            }
            SessionOpening?.Invoke(this, session);
            _selectedMember = null;
            return false;
        }

        /// <summary>
        /// Close handler, taking the session's context as an extra argument: a cancelled close
        /// calls OnCancel and any other close calls OnComplete on the member recorded at commit,
        /// with the current selection span. Nothing happens without a context, a span and a
        /// recorded member.
        /// </summary>
        private void SessionOnClosed(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs, IContext context)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }
            var session = sender as CompletionSession;
            if (session == null)
            {
                return;
            }
            var view = session.View;
            var span = view?.Selection != null ? LocationHelper.GetMelmedexSpan(view.Selection) : null;
            if (context != null && span != null && _selectedMember != null)
            {
                if (cancelEventArgs?.Cancel == true)
                {
                    _selectedMember.OnCancel(context, span);
                    return;
                }
                _selectedMember.OnComplete(context, span);
            }
        }

        /// <summary>
        /// Commit handler: records the committed item's IIntellisenseMember tag, or null, for the
        /// close handler. When info demands an exact match, it blocks commits that differ from the
        /// typed text only in letter case.
        /// </summary>
        private void SessionOnCommitting(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs, IIntellisenseInfo info)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }
            CompletionSession session = sender as CompletionSession;
            if (session == null)
            {
                return;
            }

            _selectedMember = null;
            if (session.Selection?.Item?.Tag is IIntellisenseMember member)
            {
                _selectedMember = member;
            }

            if (info == null || !info.RequiresExactMatch)
            {
                return;
            }

            var text = session.Selection?.Item?.Text?.ToLower();
            var type = session.TypedText?.ToLower();
            // Typed 'print' with item 'Print' compares equal in lower case but differs exactly, so
            // the commit is cancelled and the session closed; typed 'pr' with item 'print' commits
            // normally.
            if (text == type && cancelEventArgs != null)
            {
                if (session.Selection?.Item?.Text != session.TypedText)
                {
                    cancelEventArgs.Cancel = true;
                    session.Close(true);
                }
            }
        }

    }
}
