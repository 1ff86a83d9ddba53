/*
 * Connects an ApplyLoop to the session's command machinery. The public Apply, Complete and Cancel
 * methods first refuse to run inside a write block, then call the current session. The session is
 * given this object as an ICommand. Its Prepare, Apply, Complete and Finally callbacks each run
 * the matching ApplyLoop hook inside a temporary write block, and only if the subclass overrides
 * that hook. A hook that returns false is turned into a CommandException.
 */
using System;
using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    internal class ApplyLoopStatic :
        RemoteStatic
    {
        private static ApplyLoopStatic instance;
        /// <summary>
        /// Created through SingleCall.Create on first access, then the same instance is reused.
        /// </summary>
        public static ApplyLoopStatic Instance => instance ?? (instance =
            SingleCall.Create<ApplyLoopStatic>());

        public InnerApplyLoop CreateInnerApplyLoop(ApplyLoop applyLoop, string[] overriddenMethods)
        {
            return new InnerApplyLoop(applyLoop, overriddenMethods);
        }
    }

    [Command(IsDynamic = true)]
    internal class InnerApplyLoop :
        RemoteObject,
        ICommand
    {
        readonly ApplyLoop applyLoop;
        /// <summary>
        /// Holds the hook names the subclass overrides, as found by reflection in ApplyLoop. For
        /// example, a subclass that overrides only OnApply yields {"OnApply"}, so Prepare, Complete
        /// and Finally return before opening any write block.
        /// </summary>
        readonly Set<string> overriddenMethods;

        public InnerApplyLoop(ApplyLoop applyLoop, string[] overriddenMethods)
        {
            this.applyLoop = applyLoop;
            // Registers the ApplyLoop with Api.KeepAlive for as long as this command object refers
            // to it.
            Api.KeepAlive(applyLoop);
            this.overriddenMethods = new Set<string>(overriddenMethods);
        }

        bool MethodIsOverridden(string methodName)
        {
            return overriddenMethods.Contains(methodName);
        }

        /// <summary>
        /// This guard makes the session-level calls fail fast with InvalidOperationException when
        /// they are made from inside a hook or any other active write block.
        /// </summary>
        static void CheckNotNested()
        {
            if (WriteBlockStatic.BlockIsActive)
                throw new InvalidOperationException("This method cannot be called from inside a write block.");
        }

        public void Apply(string commandText)
        {
            // The text is stored before the nesting check, so Name reports the new text even when
            // the check then throws.
            this.commandText = commandText;
            CheckNotNested();
            UserInterface.Session.Current.ApplyCommand(this);
        }

        public bool Complete(bool addToLastCommand)
        {
            CheckNotNested();
            bool completed;
            UserInterface.Session.Current.CompleteCommand(false, addToLastCommand, out completed);
            return completed;
        }

        public void Cancel()
        {
            CheckNotNested();
            ((OblaLio.SessionCore.ISessionCore)UserInterface.Session.Current).AbortCommand(false, false);
        }

        string commandText;
        public string Name => commandText;

        /// <summary>
        /// A new CommandException is built on each access, so every failure throws a fresh
        /// instance.
        /// </summary>
        static Exception Failed => OblaLio.CommandException.Create("Apply loop failed.");

        public void Prepare()
        {
            var scripted = applyLoop as IScriptedCommand;
            // When script recording is on and the loop implements IScriptedCommand, the start is
            // reported to the active script environment whether or not OnPrepare is overridden.
            if (scripted != null && ((IScriptContext)UserInterface.Session.Current.ScriptingContext).IsRecording)
                scripted.CommandStarted(ScriptEnvironment.ActiveEnvironment);
            // nameof yields the bare name "OnPrepare", which matches the MethodInfo names gathered
            // by reflection.
            if (!MethodIsOverridden(nameof(applyLoop.OnPrepare)))
                return;
            TemporaryWriteBlock.Execute(new Task(() =>
            {
                if (!applyLoop.OnPrepare())
                    throw Failed;
            }));
        }

        public void Apply()
        {
            if (!MethodIsOverridden(nameof(applyLoop.OnApply)))
                return;
            TemporaryWriteBlock.Execute(new Task(() =>
            {
                if (!applyLoop.OnApply())
                    throw Failed;
            }));
        }

        public void Complete()
        {
            var scripted = applyLoop as IScriptedCommand;
            if (scripted != null && ((IScriptContext)UserInterface.Session.Current.ScriptingContext).IsRecording)
            {
                // The buffer returned by the scripted command is handed to the active environment,
                // together with its feature-track text and image.
                var recordBuffer = scripted.CommandComplete(ScriptEnvironment.ActiveEnvironment);
                ScriptEnvironment.ActiveEnvironment.SetRecordBuffer(recordBuffer,
                    scripted.FeatureTrackText, scripted.FeatureTrackImage);
            }

            if (!MethodIsOverridden(nameof(applyLoop.OnComplete)))
                return;
            TemporaryWriteBlock.Execute(new Task(() =>
            {
                if (!applyLoop.OnComplete())
                    throw Failed;
            }));
        }

        public void Finally(bool succeeded)
        {
            // OnCancel runs only after an unsuccessful run; when the run succeeded, no write block
            // is opened.
            if (succeeded)
                return;
            if (!MethodIsOverridden(nameof(applyLoop.OnCancel)))
                return;
            TemporaryWriteBlock.Execute(new Task(() =>
            {
                applyLoop.OnCancel();
            }));
        }

        /// <summary>
        /// This object never reports itself as aborted.
        /// </summary>
        public bool IsAborted => false;
    }
}
