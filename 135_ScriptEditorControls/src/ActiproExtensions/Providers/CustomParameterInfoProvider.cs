/*
 * Supplies Python parameter-info popups for a syntax editor, using signatures that the view
 * model's context produces asynchronously. The public entry points and the selection-change
 * override all skip journal runs and caret positions inside comments or string literals. They then
 * either ask for signatures for the invocation under the caret or, for a bare identifier, for
 * whatever the context reports. The shared fields _startOffset and _index record which invocation
 * and argument the popup currently shows, while _pendingRequest and _openTask track the latest
 * background request so outdated results can be dropped. OpenSession swaps in a new session and
 * hands the nested ArgumentResolver to the intellisense provider, and the Closed handler undoes
 * both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.Text.Languages.Python;
using ActiproSoftware.Text.Languages.Python.Ast.Implementation;
using ActiproSoftware.Text.Languages.Python.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Extensions;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.HelperTypes;
using ScriptFoundation.Services;
using ScriptingContext.Intellisense;
using ScriptingContext.ParameterInfo;
using Tasks = System.Threading.Tasks;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Types;


// ReSharper disable once CheckNamespace
namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class CustomParameterInfoProvider : PythonParameterInfoProvider
    {
        /// <summary>
        /// One resolver instance is reused for every session; OpenSession points it at the current
        /// session so the intellisense provider can read the selected signature's parameter type.
        /// </summary>
        private readonly ArgumentResolver _argumentResolver;

        private readonly ISyntaxEditorBaseViewModel _viewModel;

        /// <summary>
        /// Pairs the continuation from the most recent DoRequestSession call with its token source;
        /// cancelling Item2 makes that continuation and its main-thread callback do nothing.
        /// </summary>
        private Tuple<Tasks.Task, CancellationTokenSource> _openTask;

        /// <summary>
        /// True from the moment DoRequestSession starts a request until OpenSession or
        /// RequestSession clears it; while true, UpdateSession requests again even if the position
        /// looks unchanged.
        /// </summary>
        private volatile bool _pendingRequest;

        private IParameterInfoSession _session;

        /// <summary>
        /// A value of -1 here and in _startOffset means no popup is being shown; the pair is
        /// compared with freshly computed values to avoid reopening an identical popup.
        /// </summary>
        private int _index = -1;

        private int? _startOffset = -1;

        public CustomParameterInfoProvider(ISyntaxEditorBaseViewModel viewModel)
        {
            _viewModel = viewModel;
            // A session exists and has the Closed handler from the start, so Refresh and
            // OnViewSelectionChanged can test IsOpen before any popup was opened.
            _session = new ParameterInfoSession();
            _session.Closed += SessionOnClosed;

            _argumentResolver = new ArgumentResolver();
            _argumentResolver.Update(_session);
        }

        public void Refresh()
        {
            if (!_session.IsOpen)
            {
                return;
            }

            _session.Reposition();
        }

        /// <summary>
        /// Synchronous path: it blocks until the context task finishes and then opens the session
        /// directly, returning OpenSession's result. For an invocation the start offset and
        /// argument index come from the syntax tree; for a bare identifier they come from the
        /// context result's location and the first signature's Info.Index.
        /// </summary>
        public override bool RequestSession(IEditorView view)
        {
            if (_viewModel.IsJournalRunning)
            {
                return false;
            }

            if(view?.Selection == null)
            {
                return false;
            }

            var context = CreateContext(view);
            // A null Location is allowed; only the comment and literal-string locations block the
            // popup.
            if(context == null || context.Location != null && (context.Location == PythonContextLocations.Comment || context.Location == PythonContextLocations.LiteralString))
            {
                return false;
            }

            switch (context.TargetExpression)
            {
                case InvocationExpression invocation:
                    _startOffset = invocation.StartOffset;
                    _index = GetIndex(invocation, view);
                    break;
                default:
                {
                    if(context.Kind != PythonContextKind.Identifier)
                    {
                        return false;
                    }
                    break;
                }
            }

            // Cancels any background request so that its late result cannot replace the session
            // opened here.
            _openTask?.Item2?.Cancel();
            
            _pendingRequest = false;

            var contextTask = _viewModel.GetContextAsync(CancellationToken.None, view.Selection.GetMelmedexStartLocation());
            // Polls every 10 ms and pumps window messages in between, so other event handlers of
            // this provider can run while the wait is in progress.
            while (contextTask != null && !contextTask.Wait(10))
            {
                Application.DoEvents();
            }

            var items = GetItems(contextTask?.Result);
            if(!(context.TargetExpression is InvocationExpression))
            {
                // Without an invocation node, the context result's LineOffset takes the place of
                // the invocation start offset.
                _startOffset = contextTask?.Result?.Location.LineOffset;
                _index = items?.FirstOrDefault()?.Info.Index ?? 0;
            }

            return OpenSession(view, items, _startOffset, _index);
        }

        /// <summary>
        /// Non-blocking counterpart of RequestSession: a bare identifier starts a background
        /// request with no invocation, and an invocation goes through UpdateSession, which skips
        /// the request when nothing has changed.
        /// </summary>
        public void TryRequest(IEditorView view)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }

            var context = CreateContext(view);
            if(context == null || context.Location != null && (context.Location == PythonContextLocations.Comment || context.Location == PythonContextLocations.LiteralString))
            {
                return;
            }

            if (!(context.TargetExpression is InvocationExpression invocation))
            {
                if (context.Kind == PythonContextKind.Identifier)
                {
                    DoRequestSession(view, null);
                }
                return;
            }

            UpdateSession(view, invocation);
        }

        /// <summary>
        /// Same flow as TryRequest, applied to the editor's active view; a null editor is ignored.
        /// </summary>
        public void UpdateAfterDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }

            if(editor == null)
            {
                return;
            }

            var context = CreateContext(editor.ActiveView);
            if (context == null || context.Location != null && (context.Location == PythonContextLocations.Comment || context.Location == PythonContextLocations.LiteralString))
            {
                return;
            }

            if (!(context.TargetExpression is InvocationExpression invocation))
            {
                if (context.Kind == PythonContextKind.Identifier)
                {
                    DoRequestSession(editor.ActiveView, null);
                }
                return;
            }

            UpdateSession(editor.ActiveView, invocation);
        }

        protected override void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            // T10903: Since we are now updating in response to this event, we don't want to do it again by the default requestors.
        }

        protected override void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
            // T10903: Since we are now updating in response to events, we don't want to do it again by the default requestors.
        }

        /// <summary>
        /// Called when the current selection changes in the view.
        /// </summary>
        /// <param name="view">The view associated with the event.</param>
        /// <param name="e">An <see cref="EditorViewSelectionEventArgs" /> that contains the event data.</param>
        protected override void OnViewSelectionChanged(IEditorView view, EditorViewSelectionEventArgs e)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }

            // Selection changes are only followed while a popup is open. Moving the caret outside
            // any invocation and off an identifier closes the popup.
            if (!_session.IsOpen)
            {
                return;
            }

            var context = CreateContext(view);
            if (context == null || context.Location != null && (context.Location == PythonContextLocations.Comment || context.Location == PythonContextLocations.LiteralString))
            {
                return;
            }

            if (!(context.TargetExpression is InvocationExpression invocation))
            {
                if (context.Kind == PythonContextKind.Identifier)
                {
                    DoRequestSession(view, null);
                    return;
                }
                _session.Close(false);
                return;
            }

            UpdateSession(view, invocation);
            return;
        }

        /// <summary>
        /// Asynchronous path. The previous request is cancelled when there is no invocation, when a
        /// request is still pending, or when the invocation start differs from the one shown;
        /// otherwise it keeps running. The continuation runs synchronously on the thread that
        /// completes the context task, computes start and index, drops the result if it matches
        /// what is shown, and otherwise marshals OpenSession to the main thread.
        /// </summary>
        private void DoRequestSession(IEditorView view, InvocationExpression invocation)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }

            if (view?.Selection == null)
            {
                return;
            }

            if (invocation == null || _pendingRequest || _startOffset != invocation.StartOffset)
            {
                _openTask?.Item2?.Cancel();
            }

            var token = new CancellationTokenSource();
            var continuation = _viewModel.GetContextAsync(token.Token, view.Selection.GetMelmedexStartLocation())?.ContinueWith(task =>
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // The invocation's start offset is taken from the node captured at request time,
                // but GetIndex reads the view's selection when the task completes.
                int? start = null, index = null;
                if (invocation != null)
                {
                    start = invocation.StartOffset;
                    index = GetIndex(invocation, view);
                }

                var items = GetItems(task?.Result);
                if (invocation == null)
                {
                    start = task?.Result?.Location.LineOffset;
                    index = items?.FirstOrDefault()?.Info.Index;
                }

                // Example: the popup shows the invocation starting at offset 40 on argument 1, and
                // the result again gives start 40 and index 1, so nothing is reopened.
                if(start == _startOffset && index == _index)
                {
                    return;
                }
                ApplicationServices.RunOnMainThread(() =>
                {
                    // This reads the _openTask field, not the local token, so it checks the newest
                    // request at the time the callback runs; with no request recorded it also
                    // returns.
                    if(_openTask?.Item2?.IsCancellationRequested ?? true)
                    {
                        return;
                    }
                    OpenSession(view, items, start, index);
                });
            }, Tasks.TaskContinuationOptions.ExecuteSynchronously);
            _pendingRequest = true;
            _openTask = new Tuple<Tasks.Task, CancellationTokenSource>(continuation, token);
        }

        /// <summary>
        /// Counts the arguments that end before the caret, and a null argument counts as already
        /// passed. Example: in foo(a, bc) with the caret inside bc, a ends before the caret (index
        /// 1) and bc does not, so the result is 1. A caret past every argument yields the argument
        /// count, and a missing caret or argument list yields 0.
        /// </summary>
        private int GetIndex(InvocationExpression invocation, IEditorView view)
        {
            var start = view?.Selection?.StartOffset;
            if(!start.HasValue || invocation.Arguments == null)
            {
                return 0;
            }

            var index = 0;
            foreach(var argument in invocation.Arguments)
            {
                if(argument == null)
                {
                    index++;
                    continue;
                }

                var end = argument.EndOffset;
                // The comparison is strict, so a caret sitting exactly at an argument's end still
                // counts as inside that argument.
                if(end < start)
                {
                    index++;
                    continue;
                }

                break;
            }

            return index;
        }

        /// <summary>
        /// Asks the context's service provider for parameter info and wraps each non-null overload
        /// together with the shared info object. A null context returns null, which makes
        /// OpenSession reset and return false, while missing info returns an empty list.
        /// </summary>
        private IList<CustomSignature> GetItems(IContext context)
        {
            if(context == null)
            {
                return null;
            }

            var info = context.ServiceProvider?.RequestService<IParameterInfoProvider>()?.GetParameterInfo(context);
            var signatures = new List<CustomSignature>();
            if (info != null)
            {
                foreach (var overload in info.MethodOverloads)
                {
                    if (overload == null)
                    {
                        continue;
                    }

                    signatures.Add(new CustomSignature(info, overload));
                }
            }
            var valid = new List<CustomSignature>();
            var invalid = new List<CustomSignature>();
            foreach (var signature in signatures)
            {
                if (signature == null)
                {
                    continue;
                }

                if (signature.IsValid)
                {
                    valid.Add(signature);
                }
                else
                {
                    invalid.Add(signature);
                }
            }

            // put invalid after
            valid.AddRange(invalid);
            // Valid signatures come first and invalid ones after, each group keeping the overload
            // order, so FirstOrDefault in OpenSession prefers a valid one.
            return valid;
        }

        /// <summary>
        /// Always closes and replaces the current session, even when the same items are shown
        /// again. With null items it resets the position and returns false. If the new session's
        /// item list differs from items in count or membership, a further fresh session is created
        /// and filled, with the first item selected. It opens at the view's selection range,
        /// repoints the resolver and publishes it to the intellisense provider.
        /// </summary>
        private bool OpenSession(IEditorView view, IList<CustomSignature> items, int? start, int? index)
        {
            if (_viewModel.IsJournalRunning)
            {
                return false;
            }

            // items will change, use a new instance, triggers an update for ArgumentResolver
            _pendingRequest = false;
            _session.Close(true);
            // The Closed handler is removed before the old instance is dropped so that a stale
            // session cannot reset the state later. The instance created below inside the if block
            // is given this handler in the same way.
            _session.Closed -= SessionOnClosed;
            _session = new ParameterInfoSession();
            _session.Closed += SessionOnClosed;

            if (items == null)
            {
                _index = -1;
                _startOffset = -1;
                return false;
            }

            // Assigned only after the closes above, because SessionOnClosed resets both fields to
            // -1 whenever a Closed event fires.
            _index = index ?? 0;
            _startOffset = start ?? -1;
            var item = items.FirstOrDefault();
            if (_session.Items == null || _session.Items.Count != items.Count || _session.Items.Any(i => !items.Contains(i)))
            {
                _session.Close(false);
                _session.Closed -= SessionOnClosed;
                _session = new ParameterInfoSession();
                _session.Closed += SessionOnClosed;
                _session.Items?.Clear();
                _session.Items.AddRange(items);
                _session.Selection = item;
            }

            // The first item is selected again only when it is valid.
            if (item?.IsValid == true)
            {
                _session.Selection = item;
            }
            
            if(view?.Selection == null)
            {
                return false;
            }
            _session.Open(view, view.Selection.TextRange);
            _argumentResolver.Update(_session);
            // Without an intellisense provider the popup still counts as opened; only
            // argument-type lookup is left out.
            var intellisenseProvider = _viewModel.ApiContext.ServiceProvider.RequestService<IIntellisenseProvider>();
            if (intellisenseProvider == null)
            {
                return true;
            }
            intellisenseProvider.ArgumentResolver = _argumentResolver;
            return true;
        }

        /// <summary>
        /// Resetting the shown position to -1 keeps the next request from being skipped as
        /// unchanged. Clearing the provider's resolver stops it from reading the selection of a
        /// closed session.
        /// </summary>
        private void SessionOnClosed(object sender, CancelEventArgs cancelEventArgs)
        {
            _startOffset = -1;
            _index = -1;
            var intellisenseProvider = _viewModel.ApiContext.ServiceProvider.RequestService<IIntellisenseProvider>();
            if (intellisenseProvider == null)
            {
                return;
            }
            intellisenseProvider.ArgumentResolver = null;
        }

        /// <summary>
        /// A null invocation closes the popup and resets the position. Otherwise the request is
        /// skipped only when nothing is pending, the invocation start matches, the session is open
        /// and the argument index is unchanged; any difference starts DoRequestSession for this
        /// invocation.
        /// </summary>
        private void UpdateSession(IEditorView view, InvocationExpression invocation)
        {
            if (_viewModel.IsJournalRunning)
            {
                return;
            }

            if (invocation == null)
            {
                _session.Close(false);
                _startOffset = -1;
                _index = -1;
                return;
            }

            var index = GetIndex(invocation, view);
            if (!_pendingRequest && invocation.StartOffset == _startOffset && _session.IsOpen && _index == index)
            {
                return;
            }

            DoRequestSession(view, invocation);
        }

        /// <summary>
        /// Exposes the selected signature's Type and its Info.Index, and returns null when there is
        /// no session or the selection is not a CustomSignature. The session is read on each
        /// access, so the value follows selection changes without another Update call.
        /// </summary>
        private class ArgumentResolver : IArgumentResolver
        {
            private IParameterInfoSession _session;

            /// <inheritdoc />
            public Tuple<IParsedType, int> ArgumentType
            {
                get
                {
                    if (!(_session?.Selection is CustomSignature signature))
                    {
                        return null;
                    }

                    return new Tuple<IParsedType, int>(signature.Type, signature.Info.Index);
                }
            }

            public void Update(IParameterInfoSession session)
            {
                _session = session;
            }
        }
    }
}
