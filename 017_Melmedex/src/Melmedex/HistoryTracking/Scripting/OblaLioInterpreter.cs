/*
 * Runs IronPython scripts inside the host session's command and undo model. Every run entry point
 * first waits until the initialization script has finished. The main run paths also take an
 * execution switch for the environment and wrap the script in StartCommand, followed by EndCommand
 * or AbortCommand. Top-level runs also raise the begin and end interruptible-operation events. The
 * asynchronous paths do these closing steps in a task continuation and post the session calls to
 * the main thread. Two manual reset events are shared state: one holds callers until
 * initialization is done, the other paces journal playback between Continue and the next pause or
 * finish.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ScriptFoundation.Source;
using InterpreterContracts.Events;
using TypeDerivationContracts.Namespace;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Journal.Validation;
using OblaLio.UserInterface;
using ScriptingContext.Api;
using InterpreterContracts.Results;
using IronPythonInterpreter.Interpreter;
using TypeDerivationContracts.Exceptions;
using System.Threading.Tasks;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.Managers;
using System.Diagnostics;
using System.Windows.Forms;
using Task = OblaLio.Task;

namespace Melmedex.HistoryTracking.Scripting
{
    public class OblaLioInterpreter : IronPythonInterpreter.Interpreter.Interpreter, IOblaLioInterpreter
    {
        /// <summary>
        /// Gets the environment for the interpreter.
        /// </summary>
        public IScriptEnvironment EnvironmentBase { get; private set; }

        /// <summary>
        /// Creates a new <b>SpeceClaimInterpreter</b> for the specified 
        /// <see cref="IScriptEnvironment"/>.
        /// </summary>
        /// <param name="environmentBase"></param>
        public OblaLioInterpreter(IApiContext api, IScriptEnvironment environmentBase)
        {
            // The environment is kept for taking execution switches, for comparing against the
            // active environment in RunCommand, and for loading script objects before a run.
            EnvironmentBase = environmentBase;
            ApiContext = api;
            // This argument must be added first. IronPython seems to create a ScriptInterface
            // after the Parameters variable is set if it's the only variable that exists when
            // compiling the script (like a top level function call inside the scope of a python
            // script).
            if (Session.Current.ScriptingContext.ScriptGroupManager != null)
            {
                Scope.WriteVariable("Parameters", Session.Current.ScriptingContext.ScriptGroupManager.GetParametersObject());
            }
            // Scripts always find an args list and an argDict dictionary, both empty until
            // something overwrites them.
            Scope.WriteVariable("args", new List<string>());
            Scope.WriteVariable("argDict", new Dictionary<string, object>());
            if (Session.Current.ScriptingContext.ScriptGroupManager != null)
            {
                // While a script group manager exists, Parameters is rewritten on every
                // active-window change, so the scope always holds the parameters object of the
                // current window.
                InteractionWindow.ActiveWindowChanged += (sender, args) =>
                {
                    Scope.WriteVariable("Parameters", Session.Current.ScriptingContext.ScriptGroupManager.GetParametersObject());
                };
            }
            // Every piece of script output is passed to ScriptOutputAction for recording.
            OutputGeneratedEvent += (sender, args) => ScriptOutputAction.Instance.Record(args.Output);
            // The event is already created unsignaled; it stays that way until
            // RunInitializationScript sets it, so every WaitForInitializing call blocks until
            // then.
            _initializeResetEvent.Reset();
        }

        /// <summary>
        /// Starts signaled. JournalWait clears it and then waits for JournalContinue to set it
        /// again, which happens when the script pauses or finishes.
        /// </summary>
        private readonly ManualResetEvent _journalAutoResetEvent = new ManualResetEvent(true);
        /// <summary>
        /// Signaled once by RunInitializationScript and never reset afterwards, so after the first
        /// initialization every later wait returns at once.
        /// </summary>
        private readonly ManualResetEvent _initializeResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Runs the initialization script. The InitializeComplete event will be called
        /// when the initialization script has completed.
        /// </summary>
        /// <param name="scope">The section in the script that runs initialization.</param>
        public override IScriptResult RunInitializationScript(IDocumentScope scope)
        {
            // The base result is what this method returns; the extra sys.path run below does not
            // replace it.
            var result = base.RunInitializationScript(scope);

            if (IncubatorOptions.ScriptValidation)
            {
                // A null result counts as an error here, so the path snippet only runs after an
                // initialization that actually succeeded.
                if (!(result?.HasError ?? true))
                {
                    // Include the current directory in the system paths so included scripts can be found
                    // when testing the script.
                    var initScope = CompileScript("import sys\nsys.path.append('.')");
                    base.RunInitializationScript(initScope);
                }
            }
            // The event is set whether or not initialization failed, so waiting callers are
            // released in both cases.
            _initializeResetEvent.Set();

            if (result.HasError)
            {
                Trace.WriteLine("Script initialization failed: " + (result.Error?.Message ?? string.Empty));
            }

            return result;
        }

        /// <summary>
        /// Runs a script without starting a new command or register loading variables
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public IScriptResult RunScriptNoCommand(string script)
        {
            WaitForInitializing();
            // Calls the base RunCommand, not this class's override, so no execution switch,
            // command wrapping or script-object loading happens.
            return base.RunCommand(script);
        }

        /// <summary>
        /// Check if the interpreter has a variable in its scope.
        /// </summary>
        /// <param name="name">The name of the variable.</param>
        /// <returns>Whether the name is taken in the scope, or false if the scope could not be locked.</returns>
        public bool ContainsVariable(string name)
        {
            try
            {
                // Only 10 ms is spent waiting for the scope lock. A lock timeout is reported as
                // false, the same answer as when the name is free.
                return !Scope.IsNameFree(name, 10);
            }
            catch (LockFailedException)
            {

            }
            return false;
        }

        /// <summary>
        /// Check if the input code contains interactive code
        /// </summary>
        /// <param name="code">Code to check</param>
        public bool ContainsInteractiveCode(string code)
        {
            // With an API version id below 20, only the Beta-qualified call counts as interactive;
            // from 20 on, the name without the prefix is searched, which also matches the Beta
            // form. The check is a plain substring search, so a match inside a comment or string
            // also counts.
            if (ScriptApiHelper.VersionId(ApiContext) < 20)
            {
                return code.Contains("Beta.InputHelper.PauseAndGetInput");
            }
            return code.Contains("InputHelper.PauseAndGetInput");
        }

        /// <summary>
        /// Remove a variable of the same name in the scope
        /// </summary>
        /// <param name="obj">The name of the variable</param>
        public void RemoveScriptObject(IScriptObject obj)
        {
            WaitForInitializing();
            // No timeout is given here, and a LockFailedException is not caught, unlike
            // RemoveVariable.
            Scope.RemoveVariable(obj.Name);
        }

        /// <summary>
        /// Resumes a paused script. During journal playback it then blocks, pumping messages, until
        /// the script pauses or finishes again.
        /// </summary>
        public override void Continue()
        {
            WaitForInitializing();
            base.Continue();
            JournalWait();
        }

        public override Task<IScriptResult> DebugScript(IDocumentScope script)
        {
            WaitForInitializing();
            IExecutionSwitch exSwitch;
            // If another run holds the execution lock, nothing starts and the returned task
            // completes with an error result.
            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out exSwitch))
            {
                return System.Threading.Tasks.Task.Run<IScriptResult>(() => new ScriptResult(null, new ScriptError(null, "Unable to obtain execution lock -- script is already running")));
            }
            // Only a run at nesting level 0 owns the command. Nested runs leave abort and the
            // interruptible-operation events to the outer command, and they always end their
            // command, even on error.
            var startCommand = Session.Current.NestingLevel == 0;

            try
            {
                // StartCommand is called even for nested runs, so each run has a matching
                // EndCommand or AbortCommand in the continuation or the catch.
                ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
                    Session.Current.StartCommand(GetTitle(script.Text), allowFail: true)));
                if (startCommand)
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnBeginInterruptibleOperation(new EventArgs())));

                ((IScriptEnvironmentBase)EnvironmentBase).LoadScriptObjects();
                var task = StartDebug(script);
                // ExecuteSynchronously makes the cleanup run on the thread that completes the
                // debug task. A faulted or cancelled task gives a null result, which counts as an
                // error below.
                task.ContinueWith(t =>
                {
                    var res = t.Status == TaskStatus.RanToCompletion ? t.Result : null;
                    try
                    {
                        if ((res?.HasError ?? true) && startCommand)
                        {
                            ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>Session.Current.AbortCommand()));
                        }
                        else
                        {
                            ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                            {
                                try
                                {
                                    // Exceptions from EndCommand are swallowed so the rest of the
                                    // cleanup and NotifyComplete still run.
                                    Session.Current.EndCommand();
                                }
                                catch (Exception)
                                {
                                }
                            }));
                        }
                        if (startCommand)
                            ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnEndInterruptibleOperation(new EventArgs())));
                        // The switch is released only after the command has been closed and the
                        // end event has been posted, so a new run cannot start in between.
                        exSwitch.Dispose();
                    }
                    catch (Exception)
                    {

                    }
                    
                    // NotifyComplete always fires. A missing result is replaced by an "Unexpected
                    // error" result.
                    NotifyComplete(new ScriptCompleteEventArgs(res ?? new ScriptResult(null, new ScriptError(null, "Unexpected error"))));
                }, TaskContinuationOptions.ExecuteSynchronously);
                return task;
            }
            catch(Exception e)
            {
                // This path runs only when starting the debug session throws. The returned task
                // then completes with the exception message as its error.
                if (startCommand)
                {
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                    {
                        Session.Current.AbortCommand();
                        Session.Current.OnEndInterruptibleOperation(new EventArgs());
                    }));
                }
                else
                {
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                        Session.Current.EndCommand()));
                }
                exSwitch.Dispose();
                return System.Threading.Tasks.Task.Run<IScriptResult>(() => new ScriptResult(null, new ScriptError(null, e.Message)));
            }
        }

        public override IScriptResult RunCommandNoTrace(string script)
        {
            WaitForInitializing();
            return base.RunCommandNoTrace(script);
        }

        /// <summary>
        /// Same flow as DebugScript, but for script text. The text is compiled first, commandName
        /// overrides the generated title, and forceUndo adds an empty undo action once the script
        /// has finished.
        /// </summary>
        public Task<IScriptResult> RunScriptAsync(string script, string commandName, bool forceUndo)
        {
            WaitForInitializing();
            IExecutionSwitch exSwitch;
            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out exSwitch))
            {
                return System.Threading.Tasks.Task.Run<IScriptResult>(() => new ScriptResult(null, new ScriptError(null, "Unable to obtain execution lock -- script is already running")));
            }
            var startCommand = Session.Current.NestingLevel == 0;

            try
            {
                // A compile error is thrown here and handled by the catch below, which closes the
                // command and disposes the switch.
                var newScript = CompileScript(script);
                ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
                    Session.Current.StartCommand(commandName ?? GetTitle(script), allowFail: true)));
                if (startCommand)
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnBeginInterruptibleOperation(new EventArgs())));

                ((IScriptEnvironmentBase)EnvironmentBase).LoadScriptObjects();
                var task = StartDebug(newScript);
                task.ContinueWith(t =>
                {
                    if (forceUndo)
                    {
                        // The empty action goes into the undo history before the command is ended
                        // or aborted, whatever the script's result.
                        UndoManagerBase.Instance.AddUndoAction(new OblaLio.Scripting.EmptyAction(), UndoActionType.Command);
                    }
                    var res = t.Status == TaskStatus.RanToCompletion ? t.Result : null;
                    if ((res?.HasError ?? true) && startCommand)
                    {
                        ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.AbortCommand()));
                    }
                    else
                    {
                        ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.EndCommand()));
                    }
                    if (startCommand)
                        ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnEndInterruptibleOperation(new EventArgs())));
                    exSwitch.Dispose();
                    // A null result is not traced here; NotifyComplete reports "Unexpected error"
                    // in its place.
                    if (res?.HasError ?? false)
                    {
                        Trace.WriteLine("Script failed: " + (res.Error?.Message ?? string.Empty));
                    }
                    NotifyComplete(new ScriptCompleteEventArgs(res ?? new ScriptResult(null,new ScriptError(null, "Unexpected error"))));
                }, TaskContinuationOptions.ExecuteSynchronously);
                return task;
            }
            catch (Exception e)
            {
                if (startCommand)
                {
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                    {
                        Session.Current.AbortCommand();
                        Session.Current.OnEndInterruptibleOperation(new EventArgs());
                    }));
                }
                else
                {
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() =>
                        Session.Current.EndCommand()));
                }
                exSwitch.Dispose();
                return System.Threading.Tasks.Task.Run<IScriptResult>(() => new ScriptResult(null, new ScriptError(null, e.Message)));
            }
        }

        /// <summary>
        /// Synchronous run of script text, wrapped in a command with the generated title.
        /// </summary>
        public override IScriptResult RunCommand(string script)
        {
            WaitForInitializing();
            ((IScriptEnvironmentBase)EnvironmentBase).LoadScriptObjects();
            IScriptResult result;

            // Use the existing execution lock if we already have it.
            if (Session.Current.ScriptingContext.ActiveEnvironment == EnvironmentBase)
            {
                result = WrapInCommand(GetTitle(script), () => base.RunCommand(script));
            }
            else
            {
                IExecutionSwitch exSwitch;
                if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out exSwitch))
                {
                    Trace.WriteLine("Unable to obtain execution lock -- script is already running");
                    return new ScriptResult(null, new ScriptError(null, "Unable to obtain execution lock -- script is already running"));
                }
                // The switch is disposed when the command wrapper returns, even if it throws.
                using (exSwitch)
                {
                    result = WrapInCommand(GetTitle(script), () => base.RunCommand(script));
                }
            }
            if (result != null && result.HasError)
            {
                Trace.WriteLine("Script failed: " + (result.Error?.Message ?? string.Empty));
            }
            return result;
        }

        public override IScriptResult RunScript(IDocumentScope script)
        {
            WaitForInitializing();
            IExecutionSwitch exSwitch;
            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out exSwitch))
            {
                Trace.WriteLine("Unable to obtain execution lock -- script is already running");
                return new ScriptResult(null, new ScriptError(null, "Unable to obtain execution lock -- script is already running"));
            }
            using (exSwitch)
            {
                ((IScriptEnvironmentBase)EnvironmentBase).LoadScriptObjects();
                var result = WrapInCommand(GetTitle(script.Text), () => base.RunScript(script));
                if (result != null && result.HasError)
                {
                    Trace.WriteLine("Script failed: " + (result.Error?.Message ?? string.Empty));
                }
                else if (TryGetVariable("result", out var value) && result != null)
                {
                    result.Value = value;
                }
                return result;
            }
        }

        public IScriptResult RunBlock(string script, string commandName, bool forceUndo, bool startFeatureTracking = false)
        {
            WaitForInitializing();

            IExecutionSwitch exSwitch;
            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out exSwitch))
            {
                Trace.WriteLine("Unable to obtain execution lock -- script is already running");
                return new ScriptResult(null, new ScriptError(null, "Unable to obtain execution lock -- script is already running"));
            }
            // Compilation happens inside the using block, so a compile exception still disposes
            // the switch.
            using(exSwitch)
            {
                var newScript = CompileScript(script);
                // forceUndo and startFeatureTracking are passed straight to the command wrapper.
                // RunBlock does not load the environment's script objects first, unlike RunScript
                // and RunCommand.
                var result = WrapInCommand(commandName ?? GetTitle(script), () => base.RunScript(newScript), forceUndo, startFeatureTracking);
                if (result != null && result.HasError)
                {
                    Trace.WriteLine("Script failed: " + (result.Error?.Message ?? string.Empty));
                }
                return result;
            }
        }
        /// <summary>
        /// The property that is set when journal exception has happened.
        /// </summary>
        public Exception JournalException { get; set; }

        public event EventHandler<IScriptResult> DebugScriptFinished;

        public IApiContext ApiContext { get; }

        /// <summary>
        /// The method that aborts the script.
        /// </summary>
        public void ScriptAbort()
        {
            // Stops the running script through the base interpreter.
            Stop();
        }

        /// <summary>
        /// Subscribers hear the result first; then a journal waiting in JournalWait is released.
        /// </summary>
        public void OnScriptFinished(IScriptResult result)
        {
            DebugScriptFinished?.Invoke(this, result);
            JournalContinue();
        }

        public void RemoveVariable(string name)
        {
            try
            {
                Scope.RemoveVariable(name);
            }
            catch (LockFailedException)
            {
                ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ErrorMessage("Unable to remove item");
            }
        }

        public void SetVariables(IDictionary<string, object> variableMap)
        {
            try
            {
                // During journal playback the lock wait is 1000 ms instead of 10 ms. A timeout is
                // reported as an error message on the active environment rather than thrown.
                Scope.SetVariables(variableMap, JournalManager.Instance.IsJournalRunning ? 1000 : 10);
            }
            catch (LockFailedException)
            {
                ((IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ErrorMessage("Unable to set script objects");
            }
        }
        
        /// <summary>
        /// Waits up to 1000 ms for the scope lock. A lock timeout returns false with value left
        /// null, the same as a missing name.
        /// </summary>
        public bool TryGetVariable(string name, out object value)
        {
            value = null;
            try
            {
                return Scope.TryGetVariable(name, out value, 1000);
            }
            catch (LockFailedException)
            {

            }
            return false;
        }

        public bool TryAddVariable(string name, object value)
        {
            try
            {
                // Waits up to 1000 ms for the lock; a lock failure returns false, the same as when
                // the add is refused.
                return Scope.TryAddVariable(name, value, 1000);
            }
            catch (LockFailedException)
            {

            }
            return false;
        }

        public bool TrySetVariable(string name, object value)
        {
            try
            {
                // Same 1000 ms lock wait as TryAddVariable; a lock failure returns false.
                return Scope.SetVariable(name, value, 1000);
            }
            catch (LockFailedException)
            {

            }
            return false;
        }

        /// <summary>
        /// Each pause releases journal playback, so a JournalWait started by Continue returns when
        /// the script pauses.
        /// </summary>
        public override void NotifyPause(ScriptDebugEventArgs args)
        {
            base.NotifyPause(args);
            JournalContinue();
        }

        public void JournalWait()
        {
            // The 1 ms wait only tests whether the event is signaled. If a previous wait has not
            // been released yet, JournalWait returns at once instead of waiting again.
            if (JournalManager.Instance.IsJournalRunning && _journalAutoResetEvent.WaitOne(1))
            {
                _journalAutoResetEvent.Reset();
                WaitForScriptToComplete();
            }
        }

        public void JournalContinue()
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                // The event is set on the main thread, after work already queued there.
                ScriptHelper.ExecuteAllOnMainThread(new Task(() => _journalAutoResetEvent.Set()));
            }
        }

        /// <summary>
        /// Reports whether adding obj would clash with something already in the scope under the
        /// same name.
        /// </summary>
        public bool HasConflictingScriptObject(IScriptObject obj)
        {
            try
            {
                object value;
                // Uses a 10 ms lock wait. A lock failure throws into the catch below and so counts
                // as a conflict.
                if (!Scope.TryGetVariable(obj.Name, out value, 10))
                {
                    return false;
                }
                if (value is IScriptObject other)
                {
                    // Two script objects conflict only when their XML forms differ; an identical
                    // object under the same name is not a conflict.
                    return obj.ToXml() != other.ToXml();
                }
                return true; // If other is a helper, then we may want to warn the user.
            }
            catch
            {
                // If there's an existing name that is invalid, then we'll want to
                // warn the user.
                return true;
            }
        }

        private string GetTitle(string script)
        {
            // The title shows at most 20 characters. For example, "x = 1" gives "Script: <i>x =
            // 1</i>", while a 25-character script gives its first 20 characters followed by "...".
            // A script of exactly 20 characters also gets the "...".
            var length = script.Length < 20 ? script.Length : 20;
            var name = "Script: <i>" + script.Substring(0, length);
            if (length == 20)
            {
                name += "...";
            }
            return name + "</i>";
        }

        private void WaitForScriptToComplete()
        {
            // Polls every 5 ms and pumps Windows Forms messages in between, so the main thread can
            // run the queued task that sets the event.
            while (!_journalAutoResetEvent.WaitOne(5))
            {
                System.Windows.Forms.Application.DoEvents();
            }
            // A journal exception recorded by other code is rethrown to the caller of Continue
            // once the wait ends.
            if (JournalException != null)
                throw JournalException;
        }

        /// <summary>
        /// Runs action as one session command. Only the outermost command (nesting level 0) raises
        /// the interruptible-operation events and is aborted on error. A nested run is always
        /// ended, so its error does not abort the outer command.
        /// </summary>
        private IScriptResult WrapInCommand(string label, Func<IScriptResult> action, bool forceUndoStep = false, bool startFeatureTrack = false)
        {
            var commandStarted = Session.Current.NestingLevel == 0;
            IScriptResult result = null;
            try
            {
                Session.Current.StartCommand(label, allowFail: true, startFeatureTrack: startFeatureTrack);
                if (commandStarted)
                {
                    Session.Current.OnBeginInterruptibleOperation(new EventArgs());
                }

                // The empty command-type undo action is added after StartCommand and before the
                // script runs.
                if (forceUndoStep)
                {
                    UndoManagerBase.Instance.AddUndoAction(new OblaLio.Scripting.EmptyAction(), UndoActionType.Command);
                }
                result = action();
                if (result.HasError && commandStarted)
                {
                    Session.Current.AbortCommand(startFeatureTrack: startFeatureTrack);
                }
                else
                {
                    Session.Current.EndCommand(startFeatureTrack: startFeatureTrack);
                }
            }
            catch (JournalValidationException)
            {
                // Journal validation failures are rethrown without aborting the command. The
                // finally block still raises the end event for top-level runs.
                throw;
            }
            catch
            {
                // Any other exception aborts the command and is not rethrown; the method then
                // returns null.
                Session.Current.AbortCommand(startFeatureTrack: startFeatureTrack);
            }
            finally
            {
                // The end event fires on every exit path, including the rethrown journal
                // validation failure.
                if (commandStarted)
                {
                    Session.Current.OnEndInterruptibleOperation(new EventArgs());
                }
                if (ScriptTestingManager.IsInitialized)
                {
                    if (result != null && result.HasError)
                    {
                        ScriptTestingManager.Instance.OnScriptFinished((result.Error != null ? (result.Error?.Span?.Start == null ? String.Empty : $"Line: {result.Error.Span.Start.Line}") + result.Error.Message : String.Empty));
                    }
                    else if (result != null)
                    {
                        ScriptTestingManager.Instance.OnScriptFinished(null);
                    }
                }
            }
            return result;
        }

        private void WaitForInitializing()
        {
            // Polls every 10 ms and pumps Windows Forms messages, so a caller on the UI thread
            // keeps the interface responsive while initialization finishes.
            while (!_initializeResetEvent.WaitOne(10))
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }

}
