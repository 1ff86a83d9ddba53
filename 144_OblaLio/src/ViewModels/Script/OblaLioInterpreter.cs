/*
 * Extends the base interpreter so that Python scripts run inside the application's session
 * commands and under an execution lock. The main run and debug methods first wait until
 * RunInitializationScript has signaled _initializeResetEvent. They then obtain an execution switch
 * from the scripting context, unless the environment is already active, and start a command titled
 * from the script text. After running the base interpreter they end or abort that command by the
 * outcome and dispose the switch. Synchronous runs do this inside WrapInCommand, while the async
 * and debug paths do it in a task continuation that also calls NotifyComplete. Variable helpers
 * wrap the scope's lock-timed calls and turn lock failures into false or an error message, and a
 * handshake over _journalAutoResetEvent lets Continue wait, while a journal is running, until the
 * script pauses or finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using InterpreterContracts.Events;
using InterpreterContracts.Interpreter;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script
{
    public class OblaLioInterpreter : IronPythonInterpreter.Interpreter.Interpreter, IOblaLioInterpreter
    {
        /// <summary>
        /// Handshake signal for journal runs: JournalContinue sets it when a script pauses or
        /// finishes, and JournalWait resets it and waits for it; as a manual-reset event it stays
        /// set until Reset is called.
        /// </summary>
        private readonly ManualResetEvent _journalAutoResetEvent;
        /// <summary>
        /// Set once RunInitializationScript has run; WaitForInitializing polls it, so calls made
        /// earlier block until then.
        /// </summary>
        private readonly ManualResetEvent _initializeResetEvent;
        public IScriptEnvironment EnvironmentBase { get; }

        public override InterpreterContracts.Results.IScriptResult RunInitializationScript(TypeDerivationContracts.Namespace.IDocumentScope scope)
        {
            var result = base.RunInitializationScript(scope);
            if (IncubatorOptions.ScriptValidation)
            {
                // The sys.path step runs only when validation is enabled and the first run
                // returned a result without error; the outcome of this second run is discarded and
                // the first result is returned.
                if (result != null ? !result.HasError : false)
                {
                    var doc = CompileScript("import sys\nsys.path.append('.')");
                    base.RunInitializationScript(doc);
                }
            }
            // Signaled whether or not initialization succeeded, so waiting callers are released
            // even after a failed initialization script.
            _initializeResetEvent.Set();
            if (result.HasError)
                Trace.WriteLine("Script initialization failed: " + (result.Error?.Message ?? string.Empty));

            return result;
        }

        /// <summary>
        /// Unlike RunCommand, this skips the execution switch, LoadScriptObjects and command
        /// wrapping, and calls the base RunCommand directly.
        /// </summary>
        public InterpreterContracts.Results.IScriptResult RunScriptNoCommand(string script)
        {
            WaitForInitializing();
            return base.RunCommand(script);
        }

        /// <summary>
        /// A lock failure while checking the scope is reported as the name being absent.
        /// </summary>
        public bool ContainsVariable(string name)
        {
            try
            {
                return !Scope.IsNameFree(name, 10);
            }
            catch (TypeDerivationContracts.Exceptions.LockFailedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Matches the call only after a non-word character or at the start of the text: 'x =
        /// Beta.InputHelper.PauseAndGetInput(1)' matches, but
        /// 'MyBeta.InputHelper.PauseAndGetInput(1)' does not, because 'y' is a word character.
        /// </summary>
        public bool ContainsInteractiveCode(string code)
        {
            return System.Text.RegularExpressions.Regex.Match(code, @"(\W|^)Beta.InputHelper.PauseAndGetInput\(.*\)").Success;
        }

        public void RemoveScriptObject(IScriptObject obj)
        {
            WaitForInitializing();
            Scope.RemoveVariable(obj.Name);
        }

        /// <summary>
        /// After resuming, JournalWait blocks while a journal is running, until the script pauses
        /// again or finishes.
        /// </summary>
        public override void Continue()
        {
            WaitForInitializing();
            base.Continue();
            JournalWait();
        }

        /// <summary>
        /// Returns the StartDebug task itself, not its continuation; ending the command, releasing
        /// the switch and calling NotifyComplete happen in the continuation. A lock refusal or a
        /// synchronous exception instead returns a task whose result carries the error, without
        /// calling NotifyComplete.
        /// </summary>
        public override Task<InterpreterContracts.Results.IScriptResult> DebugScript(TypeDerivationContracts.Namespace.IDocumentScope script)
        {
            WaitForInitializing();

            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out var exSwitch))
                return System.Threading.Tasks.Task.Run<InterpreterContracts.Results.IScriptResult>(() => new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, "Unable to obtain execution lock -- script is already running")));

            // Only the outermost run (nesting level 0) begins and ends the interruptible operation
            // and aborts its command on failure; a nested run ends its command even on error.
            var startCommand = Session.Current.NestingLevel == 0;
            try
            {
                ScriptHelper.ExecuteAllOnMainThread((new Task(() => Session.Current.StartCommand(GetTitle(script.Text)))));

                if (startCommand)
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnBeginInterruptibleOperation(new EventArgs())));

                EnvironmentBase.LoadScriptObjects();
                var task = StartDebug(script);
                task.ContinueWith(t =>
                {
                    // A faulted or cancelled task, or a null result, counts as failure and is
                    // passed to NotifyComplete as an 'Unexpected error' result.
                    var res = t.Status == TaskStatus.RanToCompletion ? t.Result : null;
                    if ((res == null || res.HasError) & startCommand)
                        ScriptHelper.ExecuteScriptOnMainThread((new Task(() => Session.Current.AbortCommand())));
                    else
                        ScriptHelper.ExecuteScriptOnMainThread((new Task(() => Session.Current.EndCommand())));
                    if (startCommand)
                        ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnEndInterruptibleOperation(new EventArgs())));

                    // The switch is disposed only after the command end and the
                    // interruptible-operation end have been passed to ExecuteScriptOnMainThread.
                    exSwitch.Dispose();

                    NotifyComplete(new InterpreterContracts.Events.ScriptCompleteEventArgs(res ?? new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, "Unexpected error"))));
                }
                , TaskContinuationOptions.ExecuteSynchronously);
                return task;
            }
            catch (Exception ex)
            {
                // On a synchronous exception, the outermost run aborts its command and ends the
                // interruptible operation in one main-thread task, while a nested run only ends
                // its command; the switch is then released and the exception message is returned
                // as an error result.
                if (startCommand)
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => { Session.Current.AbortCommand(); Session.Current.OnEndInterruptibleOperation(new EventArgs()); }));
                else
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.EndCommand()));

                exSwitch.Dispose();
                return System.Threading.Tasks.Task.Run<InterpreterContracts.Results.IScriptResult>(() => new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, ex.Message)));
            }
        }

        public override InterpreterContracts.Results.IScriptResult RunCommandNoTrace(string script)
        {
            WaitForInitializing();
            return base.RunCommandNoTrace(script);
        }

        /// <summary>
        /// Follows the same flow as DebugScript, but compiles the text first, inside the try, so a
        /// compile exception releases the switch. The command is titled with commandName when one
        /// is given.
        /// </summary>
        public Task<InterpreterContracts.Results.IScriptResult> RunScriptAsync(string script, string commandName, bool forceUndo)
        {
            WaitForInitializing();

            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out var exSwitch))
                return System.Threading.Tasks.Task.Run<InterpreterContracts.Results.IScriptResult>(() => new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, "Unable to obtain execution lock -- script is already running")));

            var startCommand = Session.Current.NestingLevel == 0;
            try
            {
                var doc = CompileScript(script);
                ScriptHelper.ExecuteAllOnMainThread((new Task(() => Session.Current.StartCommand(commandName ?? GetTitle(script)))));

                if (startCommand)
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnBeginInterruptibleOperation(new EventArgs())));

                EnvironmentBase.LoadScriptObjects();
                var task = StartDebug(doc);
                task.ContinueWith(t =>
                {
                    // With forceUndo, an EmptyAction is added after the script finishes and before
                    // its command is ended or aborted, whereas WrapInCommand adds it before the
                    // script runs.
                    if (forceUndo)
                    {
                        UndoManagerBase.Instance.AddUndoAction(new Scripting.EmptyAction());
                    }

                    var res = t.Status == TaskStatus.RanToCompletion ? t.Result : null;
                    if ((res == null || res.HasError) & startCommand)
                        ScriptHelper.ExecuteScriptOnMainThread((new Task(() => Session.Current.AbortCommand())));
                    else
                        ScriptHelper.ExecuteScriptOnMainThread((new Task(() => Session.Current.EndCommand())));
                    if (startCommand)
                        ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.OnEndInterruptibleOperation(new EventArgs())));

                    exSwitch.Dispose();
                    if (res?.HasError ?? false)
                        Trace.WriteLine("Script failed: " + (res.Error?.Message ?? string.Empty));

                    NotifyComplete(new InterpreterContracts.Events.ScriptCompleteEventArgs(res ?? new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, "Unexpected error"))));
                }, TaskContinuationOptions.ExecuteSynchronously);
                return task;
            }
            catch (Exception ex)
            {
                if (startCommand)
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => { Session.Current.AbortCommand(); Session.Current.OnEndInterruptibleOperation(new EventArgs()); }));
                else
                    ScriptHelper.ExecuteScriptOnMainThread(new Task(() => Session.Current.EndCommand()));

                exSwitch.Dispose();
                return System.Threading.Tasks.Task.Run<InterpreterContracts.Results.IScriptResult>(() => new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, ex.Message)));
            }
        }

        public override InterpreterContracts.Results.IScriptResult RunCommand(string script)
        {
            WaitForInitializing();
            EnvironmentBase.LoadScriptObjects();

            InterpreterContracts.Results.IScriptResult result;
            // When this environment is already the active one, the command runs without requesting
            // an execution switch; otherwise a switch is required, and a refusal returns an error
            // result without running anything.
            if (Session.Current.ScriptingContext.ActiveEnvironment == EnvironmentBase)
                result = this.WrapInCommand(GetTitle(script), () => this.RunCommandBase(script));
            else
            {
                if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out var exSwitch))
                {
                    Trace.WriteLine("Unable to obtain execution lock -- script is already running");
                    return new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, "Unable to obtain execution lock -- script is already running"));
                }
                using (exSwitch)
                {
                    result = this.WrapInCommand(GetTitle(script), () => this.RunCommandBase(script));
                }
            }

            if (result != null && result.HasError)
                Trace.WriteLine("Script failed: " + (result.Error?.Message ?? string.Empty));

            return result;
        }

        public override InterpreterContracts.Results.IScriptResult RunScript(TypeDerivationContracts.Namespace.IDocumentScope script)
        {
            WaitForInitializing();

            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out var exSwitch))
            {
                Trace.WriteLine("Unable to obtain execution lock -- script is already running");
                return new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, "Unable to obtain execution lock -- script is already running"));
            }

            using (exSwitch)
            {
                EnvironmentBase.LoadScriptObjects();
                var result = WrapInCommand(GetTitle(script.Text), () => this.RunScriptBase(script));
                if (result != null && result.HasError)
                    Trace.WriteLine("Script failed: " + (result.Error?.Message ?? string.Empty));
                else if (TryGetVariable("result", out var val) && result != null)
                    result.Value = val;

                return result;
            }

        }

        public InterpreterContracts.Results.IScriptResult RunScript(string script, string commandName, bool forceUndo, bool startFeatureTracking = false)
        {
            WaitForInitializing();

            if (!Session.Current.ScriptingContext.TryCreateExecutionSwitch(EnvironmentBase, out var exSwitch))
            {
                Trace.WriteLine("Unable to obtain execution lock -- script is already running");
                return new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(null, "Unable to obtain execution lock -- script is already running"));
            }

            // The script is compiled inside the using block, so exSwitch is disposed even when
            // compiling throws.
            using (exSwitch)
            {
                var doc = CompileScript(script);
                EnvironmentBase.LoadScriptObjects();
                // forceUndo and startFeatureTracking are forwarded to WrapInCommand, which adds an
                // EmptyAction before the script runs and passes startFeatureTracking to
                // StartCommand, EndCommand and AbortCommand.
                var result = WrapInCommand(commandName ?? GetTitle(script), () => this.RunScriptBase(doc), forceUndo, startFeatureTracking);
                if (result != null && result.HasError)
                    Trace.WriteLine("Script failed: " + (result.Error?.Message ?? string.Empty));

                return result;
            }
        }


        public event EventHandler<InterpreterContracts.Results.IScriptResult> DebugScriptFinished;
        public ScriptingContext.Api.IApiContext ApiContext { get; }

        public void ScriptAbort()
        {
            this.Stop();
        }

        /// <summary>
        /// Raises DebugScriptFinished and then releases any JournalWait in progress.
        /// </summary>
        public void OnScriptFinished(InterpreterContracts.Results.IScriptResult result)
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
            catch (TypeDerivationContracts.Exceptions.LockFailedException)
            {
                // The error is shown through the currently active environment, which need not be
                // EnvironmentBase.
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Unable to remove item");
            }
        }

        public void SetVariables(IDictionary<string, object> variableMap)
        {
            try
            {
                // A lock failure is shown as an error message rather than thrown; the wait is 1000
                // ms only while a journal is running, and 10 otherwise.
                Scope.SetVariables(variableMap, OblaLio.Journal.JournalManager.Instance.IsJournalRunning ? 1000 /*1000 ms*/ : 10);
            }
            catch (TypeDerivationContracts.Exceptions.LockFailedException)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Unable to set script objects");
            }
        }

        public bool TryGetVariable(string name, out object value)
        {
            // value is cleared first, so a lock failure leaves it null and returns false.
            value = null;
            try
            {
                return Scope.TryGetVariable(name, out value, 1000);
            }
            catch (TypeDerivationContracts.Exceptions.LockFailedException)
            {
                return false;
            }
        }

        public bool TryAddVariable(string name, object value)
        {
            try
            {
                return Scope.TryAddVariable(name, value, 1000);
            }
            catch (TypeDerivationContracts.Exceptions.LockFailedException)
            {
                return false;
            }
        }

        public bool TrySetVariable(string name, object value)
        {
            try
            {
                return Scope.SetVariable(name, value, 1000);
            }
            catch (TypeDerivationContracts.Exceptions.LockFailedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Releasing the handshake on each pause lets a JournalWait started by Continue return when
        /// execution stops again.
        /// </summary>
        public override void NotifyPause(ScriptDebugEventArgs args)
        {
            base.NotifyPause(args);
            JournalContinue();
        }

        public void JournalWait()
        {
            if (OblaLio.Journal.JournalManager.Instance.IsJournalRunning)
            {
                // If the event is not already set within 1 ms, the method returns at once; if it
                // is set, it is reset and the method then pumps messages until JournalContinue
                // sets it again, on the next pause or when the script finishes.
                if (!_journalAutoResetEvent.WaitOne(1))
                    return;
                _journalAutoResetEvent.Reset();
                WaitForScriptToComplete();
            }
        }

        public void JournalContinue()
        {
            if (OblaLio.Journal.JournalManager.Instance.IsJournalRunning)
            {
                // The Set goes through ScriptHelper.ExecuteAllOnMainThread, and the waiting loops
                // pump Application.DoEvents while polling rather than blocking outright.
                ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
                {
                    _journalAutoResetEvent.Set();
                }));
            }
        }

        /// <summary>
        /// No variable of that name means no conflict; a variable that is not an IScriptObject, a
        /// different ToXml serialization, or any exception, including a lock failure, counts as a
        /// conflict.
        /// </summary>
        public bool HasConflictingScriptObject(IScriptObject obj)
        {
            try
            {
                if (!Scope.TryGetVariable(obj.Name, out var val, 10))
                    return false;

                var variableExists = val as IScriptObject;
                if (variableExists == null)
                    return true;

                return obj.ToXml() != variableExists.ToXml();
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Keeps at most the first 20 characters in italics: 'print('hello world from script')' has
        /// 31 characters and gives 'Script: &lt;i&gt;print('hello world f...&lt;/i&gt;', and an
        /// empty script gives 'Script: &lt;i&gt;&lt;/i&gt;'.
        /// </summary>
        private string GetTitle(string script)
        {
            var substringLength = (script.Length < 20 ? script.Length : 20);
            var title = "Script: <i>" + script.Substring(0, substringLength);
            if (substringLength == 20)
                title += "...";
            title += "</i>";
            return title;
        }

        private void WaitForScriptToComplete()
        {
            // Polls every 5 ms with no timeout, calling Application.DoEvents between polls so that
            // Windows Forms messages keep being processed.
            while (!_journalAutoResetEvent.WaitOne(5))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs action inside a session command labeled label and returns its result; if anything
        /// throws, the command is aborted and null is returned.
        /// </summary>
        private InterpreterContracts.Results.IScriptResult WrapInCommand(string label, Func<InterpreterContracts.Results.IScriptResult> action, bool forceUndoStep = false, bool startFeatureTrack = false)
        {
            var layerStarted = Session.Current.NestingLevel == 0;
            InterpreterContracts.Results.IScriptResult result = null;
            try
            {
                Session.Current.StartCommand(label, true, false, startFeatureTrack);
                if (layerStarted)
                    Session.Current.OnBeginInterruptibleOperation(new EventArgs());
                // The EmptyAction is added after StartCommand and before the script runs, so it
                // follows the command start.
                if (forceUndoStep)
                {
                    UndoManagerBase.Instance.AddUndoAction(new Scripting.EmptyAction());
                }
                result = action();
                // A null result throws on HasError and lands in the catch, which aborts the
                // command. An error result aborts only at nesting level 0, and a nested run ends
                // its command instead.
                if (result.HasError & layerStarted)
                    Session.Current.AbortCommand(true, startFeatureTrack);
                else
                    Session.Current.EndCommand(false, startFeatureTrack);
            }
            catch
            {
                Session.Current.AbortCommand(true, startFeatureTrack);
            }
            finally
            {
                if (layerStarted)
                    Session.Current.OnEndInterruptibleOperation(new EventArgs());

                if (OblaLio.Scripting.ScriptTestingManager.IsInitialized)
                {
                    if (result != null && result.HasError)
                    {
                        OblaLio.Scripting.ScriptTestingManager.Instance.OnScriptFinished(result.Error != null ? (result.Error?.Span?.Start == null ? string.Empty : "Line: " + result.Error.Span.Start.Line) + result.Error.Message : string.Empty);
                    }
                    else if (result != null)
                    {
                        OblaLio.Scripting.ScriptTestingManager.Instance.OnScriptFinished(null);
                    }
                }

            }

            return result;
        }

        private void WaitForInitializing()
        {
            // Polls every 10 ms with no timeout, pumping Application.DoEvents between polls, until
            // RunInitializationScript has set the event.
            while (!_initializeResetEvent.WaitOne(10))
            {
                Application.DoEvents();
            }
        }

        private void RunCommand_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
        {
            // Rewrites the 'Parameters' scope variable with the script group manager's current
            // parameters object.
            Scope.WriteVariable("Parameters", Session.Current.ScriptingContext.ScriptGroupManager.GetParametersObject());
        }

        /// <summary>
        /// Calls the base RunCommand rather than this class's override, so WrapInCommand does not
        /// re-enter the override's switch and command handling; DebuggerHidden keeps the debugger
        /// from stepping into the wrapper.
        /// </summary>
        [DebuggerHidden]
        private InterpreterContracts.Results.IScriptResult RunCommandBase(string script) => base.RunCommand(script);

        /// <summary>
        /// Calls the base RunScript for the same reason, so the override's switch and command
        /// handling are not re-entered.
        /// </summary>
        [DebuggerHidden]
        private InterpreterContracts.Results.IScriptResult RunScriptBase(TypeDerivationContracts.Namespace.IDocumentScope script) => base.RunScript(script);
    }
}
