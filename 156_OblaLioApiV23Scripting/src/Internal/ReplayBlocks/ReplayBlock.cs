/*
 * Runs a replay block as one session command whose body is a script function. RunInitializeScript
 * defines that function in the active environment and assigns it to Def, with a keyword-argument
 * variant assigned to DefArgs. Run and RunBlock invoke Def or DefArgs between OnStarted and
 * OnCompleted. Both first reset Result, collect status events raised during the run, and notify
 * the start and end callbacks on the main thread. RunInitializeScript must run before either run
 * method, because a null Def or DefArgs fails the run and is recorded as its exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;

using InterpreterContracts.Results;

using ScriptFoundation.Source;

using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    [DataContract]
    public abstract class ReplayBlock : ReplayBlockBase, IReplayBlockInterface_Legacy
    {
        /// <summary>
        /// Non-null only while a run is in progress. The status handler appends to it, and the
        /// finally block hands it to Result.StatusEvents before clearing it.
        /// </summary>
        protected IList<IStatusLog> StatusLog = null;

        protected ReplayBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, string baseName, bool addBlock)
            : base(id, blockNumber, startedCallBack, endCallBack, baseName, addBlock)
        {
        }

        /// <summary>
        /// Serialized with the block and raised once per Run or RunBlock before OnStarted, so
        /// failing runs are counted too.
        /// </summary>
        [DataMember]
        public int RunCount { get; protected set; }

        /// <summary>
        /// Set by the script that RunInitializeScript executes, through the line "Name.Def = _bN".
        /// </summary>
        public ReplayBlockRun Def { get; set; }

        /// <summary>
        /// Set by RunInitializeScriptWithArgs; RunBlock passes its args dictionary to it.
        /// </summary>
        public ReplayBlockRunArgs DefArgs { get; set; }

        public virtual string Description => BlockDescription;

        public virtual ICommandTracker Info => null;

        public string Name => BlockName;

        public IReplayResult_Legacy RunResult => Result;

        public virtual ICollection<IMasterSmartVariable> SmartVariables => new List<IMasterSmartVariable>();

        /// <summary>
        /// Run wraps Def in a session command that starts with Description and always ends in the
        /// finally block. It records any exception on Result and rethrows it. The callbacks receive
        /// a ReplayRunContext built with false, while RunBlock passes true.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Hidden)]
        public override void Run()
        {
            Session.Current.StartCommand(Description);
            try
            {
                StatusLog = new List<IStatusLog>();
                // A new result object for each run keeps the previous run's exception and status
                // events from carrying over.
                Result = new EmptyReplayResults();
                
                // The handler is detached in the finally block, so only status raised during this
                // run lands in StatusLog.
                Session.Current.StatusQueue.CommandStatus += StatusQueueOnCommandStatus;

                if (StartedCallBack != null)
                {
                    ScriptHelper.ExecuteAllOnMainThread(() => { StartedCallBack(new ReplayRunContext(false)); });
                }

                ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.WriteBlockMessage(
                        $"{Name}: {Description}");
                });

                RunCount++;
                OnStarted();
                Def();
                OnCompleted();
            }
            catch (Exception e)
            {
                Result.Exception = e;
                throw;
            }
            finally
            {
                // The handler is detached before the log is attached to Result, so nothing is
                // added to the list after it is handed over.
                Session.Current.StatusQueue.CommandStatus -= StatusQueueOnCommandStatus;
                Result.StatusEvents = StatusLog;
                StatusLog = null;

                if (EndCallBack != null)
                {
                    ScriptHelper.ExecuteAllOnMainThread(() => { EndCallBack(new ReplayRunContext(false)); });
                }
                ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.WriteBlockMessage(Result.Success
                        ? $"{Name}: Completed Successfully"
                        : $"{Name}: Failed");
                });

                Session.Current.EndCommand();
            }
        }

        /// <summary>
        /// Works like Run, but calls DefArgs with args, which may be null, and creates the callback
        /// contexts with true.
        /// </summary>
        public virtual void RunBlock(IDictionary args = null)
        {
            Session.Current.StartCommand(Description);
            try
            {
                StatusLog = new List<IStatusLog>();
                Result = new EmptyReplayResults();

                Session.Current.StatusQueue.CommandStatus += StatusQueueOnCommandStatus;

                if (StartedCallBack != null)
                {
                    ScriptHelper.ExecuteAllOnMainThread(() => { StartedCallBack(new ReplayRunContext(true)); });
                }

                ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.WriteBlockMessage(
                        $"{Name}: {Description}");
                });

                RunCount++;
                OnStarted();
                DefArgs(args);
                OnCompleted();
            }
            catch (Exception e)
            {
                Result.Exception = e;
                throw;
            }
            finally
            {
                Session.Current.StatusQueue.CommandStatus -= StatusQueueOnCommandStatus;
                Result.StatusEvents = StatusLog;
                StatusLog = null;

                if (EndCallBack != null)
                {
                    ScriptHelper.ExecuteAllOnMainThread(() => { EndCallBack(new ReplayRunContext(true)); });
                }
                ScriptHelper.ExecuteAllOnMainThread(() =>
                {
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.WriteBlockMessage(
                        Result.Success
                            ? $"{Name}: Completed Successfully"
                            : $"{Name}: Failed");
                });

                Session.Current.EndCommand();
            }
        }

        [ScriptIntellisenseUsage(UsageFilter.Hidden)]
        public abstract void OnCompleted();

        [ScriptIntellisenseUsage(UsageFilter.Hidden)]
        public abstract void OnStarted();

        public override void RunInitializeScript()
        {
            var def = new StringBuilder();
            // The regex turns every \r\n, \r or \n into a newline plus tab, which indents each
            // script line into the function body. For example, BlockNumber 3 with Script
            // "a()\nb()" gives "def _b3():\n\ta()\n\tb()" followed by "Blk.Def = _b3" for a block
            // named Blk.
            def.Append($"def _b{BlockNumber}():\n\t");
            def.AppendLine(Regex.Replace(Script, @"\r\n?|\n", "\n\t"));
            def.AppendLine();
            // The assignment runs in the active environment, so Name must resolve there to this
            // block for Def to be set.
            def.AppendLine($"{Name}.Def = _b{BlockNumber}");
            Session.Current.ScriptingContext.ActiveEnvironment.RunScriptNoCommand(def.ToString());
            // The argument variant is defined after Def, and OnScriptUpdate runs only after both
            // definitions have been attempted.
            RunInitializeScriptWithArgs();
            OnScriptUpdate();
        }

        /// <summary>
        /// Replaces Result with a fresh one. Its exception comes from the inner exception of the
        /// script error. If the result reports an error without one, a new exception wraps the
        /// error message, or "Error" when there is no message.
        /// </summary>
        public void SetResult(IScriptResult result)
        {
            Result = new EmptyReplayResults();
            Result.Exception = result.Error?.Exception?.InnerException;
            if (result.HasError && Result.Exception == null)
            {
                Result.Exception = new Exception(result.Error?.Message ?? "Error");
            }
        }

        /// <summary>
        /// Any failure here is caught and ignored, including a null ScriptArgs rejected by
        /// Regex.Replace. In that case DefArgs keeps whatever value it had before.
        /// </summary>
        protected virtual void RunInitializeScriptWithArgs()
        {
            try
            {
                var def = new StringBuilder();
                // The kywArgs parameter receives the dictionary that RunBlock passes to DefArgs.
                def.Append($"def _b{BlockNumber}_Args(kywArgs):\n\t");
                def.AppendLine(Regex.Replace(ScriptArgs, @"\r\n?|\n", "\n\t"));
                def.AppendLine();
                def.AppendLine($"{Name}.DefArgs = _b{BlockNumber}_Args");
                Session.Current.ScriptingContext.ActiveEnvironment.RunScriptNoCommand(def.ToString());
            }
            catch (Exception) { }
        }

        public abstract string ScriptArgs { get; }

        /// <summary>
        /// The null-conditional add drops status events that arrive while no run is collecting.
        /// </summary>
        private void StatusQueueOnCommandStatus(object sender, StatusEventArgs statusEventArgs)
        {
            StatusLog?.Add(statusEventArgs);
        }
    }
}
