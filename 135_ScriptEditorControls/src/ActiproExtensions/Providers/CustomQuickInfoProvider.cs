/*
 * Shows Python quick-info tooltips whose content comes from an asynchronous context lookup in the
 * view model rather than from the editor's own parse. GetContext(hitTestResult) records the
 * hovered word range, cancels any earlier lookup and returns a (task, cancellation source) pair
 * that the editor passes back to RequestSession. RequestSession accepts only the pair still stored
 * in _openTask, then attaches a continuation that builds HTML on the main thread and opens a
 * QuickInfoSession at the resolved location. When FindValue later delivers text,
 * OnCompleteCallback reopens the session with that text. Every shared field is read and written
 * under _classLock, and while a journal runs GetContext, RequestSession and CreateTask return
 * early.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Languages.Python.Implementation;
using ActiproSoftware.Text.Languages.Python.SyntaxTree;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Themes;
using ScriptingContext.QuickInfo;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.HelperTypes;
using TypeDerivationContracts.Contexts;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class CustomQuickInfoProvider : PythonQuickInfoProvider
    {
        private readonly ISyntaxEditorBaseViewModel _viewModel;
        /// <summary>
        /// Guards _currentContext, _currentRange, _openTask and _quickInfo, which are touched both
        /// by editor callbacks and by continuations posted to the main thread.
        /// </summary>
        private readonly object _classLock = new object();
        private IContext _currentContext;
        private TextRange? _currentRange;
        /// <summary>
        /// The lookup currently in flight; RequestSession compares the incoming context against it,
        /// so only the newest hover can open a tooltip.
        /// </summary>
        private Tuple<Task<IContext>, CancellationTokenSource> _openTask;
        private QuickInfoSession _quickInfo;

        public CustomQuickInfoProvider(ISyntaxEditorBaseViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override object GetContext(IEditorView view, int offset)
        {
            // Returning null means an offset alone never produces quick info; only hit tests do.
            return null;
        }

        public override object GetContext(IHitTestResult hitTestResult)
        {
            if (_viewModel.IsJournalRunning)
            {
                return null;
            }

            try
            {
                lock (_classLock)
                {
                    // Moving off text closes any open tooltip and calls Clear on the description
                    // resolver if that service is available.
                    if (hitTestResult == null || hitTestResult.Type != HitTestResultType.Text)
                    {
                        _quickInfo?.Close(false);
                        _viewModel.ApiContext.ServiceProvider.RequestService<IDescriptionResolver>()?.Clear();
                        return null;
                    }

                    var location = hitTestResult.Position.GetMelmedexLocation();

                    // First hover: there is no earlier lookup to cancel.
                    if (!_currentRange.HasValue)
                    {
                        _currentRange = hitTestResult.Snapshot?.GetWordTextRange(hitTestResult.Offset);

                        return CreateTask(location);
                    }

                    // Later hover: drop the resolved context and cancel the previous lookup so
                    // that its continuation sees a cancelled token and does nothing.
                    _currentRange = hitTestResult.Snapshot?.GetWordTextRange(hitTestResult.Offset);
                    _currentContext = null;
                    _openTask?.Item2?.Cancel();
                    _openTask = null;

                    return CreateTask(location);
                }
            }
            catch (Exception)
            {
                // Any failure simply means no tooltip for this hover.
                return null;
            }
        }

        protected override bool OnSessionOpening(IQuickInfoSession session)
        {
            return true;
        }

        protected override bool RequestSession(IEditorView view, object context)
        {
            if (_viewModel.IsJournalRunning)
            {
                return false;
            }

            try
            {
                lock (_classLock)
                {
                    // Rejects a pair from an earlier hover, or a null from CreateTask, and closes
                    // the tooltip; Tuple equality compares the task and source by reference, and
                    // each lookup has its own source.
                    if (!(context is Tuple<Task<IContext>, CancellationTokenSource> tupleContext)
                        || !Equals(tupleContext, _openTask))
                    {
                        _quickInfo?.Close(false);
                        return false;
                    }

                    if (_openTask?.Item2 == null || _openTask.Item1 == null)
                    {
                        return false;
                    }

                    // Captured now so that the checks below refer to this lookup's source even
                    // after _openTask is replaced by a newer hover.
                    var token = _openTask.Item2.Token;

                    // The continuation runs on the completing thread and only posts work to the
                    // main thread.
                    _openTask.Item1.ContinueWith(task =>
                        {
                            if (token.IsCancellationRequested)
                            {
                                return;
                            }

                            ApplicationServices.RunOnMainThread(() =>
                            {
                                lock (_classLock)
                                {
                                    // Checked again because a newer hover may cancel between
                                    // posting and running.
                                    if (token.IsCancellationRequested)
                                    {
                                        return;
                                    }

                                    // A null result means nothing was found at that location, so
                                    // no tooltip opens.
                                    _currentContext = task?.Result;

                                    if (_currentContext == null)
                                    {
                                        return;
                                    }

                                    // The tooltip is anchored at the context's own location, not
                                    // at the mouse; without a view the offset falls back to 0.
                                    var offset = view?.PositionToOffset(
                                                     LocationHelper.GetTextPosition(_currentContext.Location)) ?? 0;

                                    object content;

                                    try
                                    {
                                        // Initial content comes from GetQuickInfo; FindValue may
                                        // later hand a string to OnCompleteCallback, which checks
                                        // it against resolvedContext to see whether it still
                                        // belongs to the current lookup.
                                        var quickInfo = _currentContext
                                            .ServiceProvider?.RequestService<IQuickInfoProvider>()
                                            ?.GetQuickInfo(_currentContext);
                                        content = new HtmlContentProvider(
                                                quickInfo?.GetContent(HtmlContentProvider.Escape))
                                            .GetContent();

                                        var resolvedContext = _currentContext;
                                        quickInfo?.FindValue((s) => { OnCompleteCallback(view, offset, resolvedContext, s); },
                                            HtmlContentProvider.Escape);
                                    }
                                    catch
                                    {
                                        // If building the content fails, any open tooltip is
                                        // closed and none is shown.
                                        _quickInfo?.Close(false);
                                        return;
                                    }

                                    _quickInfo = new QuickInfoSession
                                    {
                                        Context = context,
                                        Content = content
                                    };

                                    _quickInfo.Open(view, new TextRange(offset, offset));
                                }
                            });
                        }
                        , TaskContinuationOptions.ExecuteSynchronously);

                    // Always false; any tooltip is opened later by the continuation above.
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Starts a lookup with its own cancellation source and stores the pair as _openTask;
        /// callers hold _classLock, which this method relies on. While a journal runs it returns
        /// null, which RequestSession then rejects.
        /// </summary>
        private Tuple<Task<IContext>, CancellationTokenSource> CreateTask(ISourceLocation location)
        {
            if (_viewModel.IsJournalRunning)
            {
                return null;
            }

            var openToken = new CancellationTokenSource();
            var task = _viewModel.GetContextAsync(openToken.Token, location, false);
            _openTask = new Tuple<Task<IContext>, CancellationTokenSource>(task, openToken);

            return _openTask;
        }

        /// <summary>
        /// Runs when FindValue delivers text. On the main thread it ignores the text unless the
        /// context is still current and the tooltip is still open. If both hold, it replaces the
        /// session with a new one at the same offset showing that text, and any exception is
        /// swallowed.
        /// </summary>
        private void OnCompleteCallback(IEditorView view, int offset, IContext context, string s)
        {
            try
            {
                ApplicationServices.RunOnMainThread(() =>
                {
                    lock (_classLock)
                    {
                        if (!ReferenceEquals(_currentContext, context) || _quickInfo == null || !_quickInfo.IsOpen)
                        {
                            return;
                        }

                        var content = new HtmlContentProvider(s).GetContent();

                        _quickInfo = new QuickInfoSession
                        {
                            Context = context,
                            Content = content
                        };

                        _quickInfo.Open(view, new TextRange(offset, offset));
                    }
                });
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
