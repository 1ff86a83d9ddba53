/*
 * Gives scripts static entry points into the running application: running an action on the main
 * thread, posting status messages, clearing script output, reading the status history, running a
 * frame animation, and driving structure-tree and geometry-check commands. Each command method
 * first checks the selection's evaluations and throws ArgumentException when the count is wrong.
 * It then converts public API enums to the program's enums through private or extension helpers,
 * executes a command initializer and wraps the outcome in a result object. The methods that go
 * through Session.Current depend on a current session being set when they are called.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Api.V20.Scripting.Commands.CommandResults;
using OblaLio.Api.V20.Scripting.Selection;
using OblaLio.Api.V20.Scripting.Operations;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    // The selected evaluation is tested against the program's part, not the API one.
    using IPart = OblaLio.IPart;
    // Session is the program's session, not the API one (OblaLio.Api.V20.Session).
    using Session = OblaLio.UserInterface.Session;

    /// <summary>
    /// Class <c>ApplicationHelper</c> groups common application level scripts.
    /// </summary>
    public class ApplicationHelper
    {
        /// <summary>
        /// Executes the scripting function on Main thread.
        /// </summary>
        /// <param name="func">function to be executed</param>
        public static void ExecuteFunctionOnMainThread(Action func)
        {
            // The lambda captures func, so the action runs only when
            // ScriptHelper.ExecuteAllOnMainThread runs the Task, not when this method is entered.
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => func.Invoke()));
        }

        /// <summary>
        /// Reports error.
        /// </summary>
        /// <param name="message">Error message.</param>
        public static void ReportError(string message)
        {
            // The three Report methods differ only in the StatusMessageType they pass; each
            // forwards the message unchanged with a null final argument.
            Application.ReportStatus(message, StatusMessageType.Error, null);
        }

        /// <summary>
        /// Reports warning.
        /// </summary>
        /// <param name="message">Warning message.</param>
        public static void ReportWarning(string message)
        {
            Application.ReportStatus(message, StatusMessageType.Warning, null);
        }

        /// <summary>
        /// Reports information.
        /// </summary>
        /// <param name="message">Information message.</param>
        public static void ReportInformation(string message)
        {
            Application.ReportStatus(message, StatusMessageType.Information, null);
        }

        /// <summary>
        /// Clears output log.
        /// </summary>
        public static void ClearOutput()
        {
            Session.Current.ScriptingContext.ActiveEnvironment.ClearOutput();
        }

        ///<summary>
        ///Status messages history.
        ///</summary>
        public static ICollection<StatusMessage> StatusHistory
        {
            get
            {
                // A new list of new StatusMessage objects is built on every read, so callers get a
                // snapshot and changing it does not touch StatusQueue.History.
                var statusMessages = new List<StatusMessage>();
                // A null history gives an empty list rather than null, so LatestStatusMessage then
                // returns null through LastOrDefault.
                if (StatusQueue.History == null) return statusMessages;
                foreach (var statusMessage in StatusQueue.History)
                {
                    // Each entry is rebuilt as the public StatusMessage, with its type converted
                    // by GetExternalType.
                    statusMessages.Add(new StatusMessage(statusMessage.Message, statusMessage.Type.GetExternalType()));
                }
                return statusMessages;
            }
        }

        /// <summary>
        /// Latest status message.
        /// </summary>
        public static StatusMessage LatestStatusMessage => StatusHistory.LastOrDefault();

        /// <param name="action">action to animate</param>
        /// <param name="frameCount">total number of frame</param>
        /// <summary>
        /// Start the frame to frame animation based on the input action.
        /// </summary>
        public static void Animate(Action action, int frameCount)
        {
            // Starts unset and is set only by the animator's Completed handler; it is the only
            // link between the animation thread and the waiting caller.
            var reset = new ManualResetEvent(false);
            // Animation.Start runs on its own thread so that the calling thread stays free to pump
            // messages while it waits.
            var thread = new Thread(() =>
            {
                var animator = new ScriptAnimator(action,frameCount);
                // The handler is attached before Animation.Start, so Completed cannot fire before
                // anyone is listening.
                animator.Completed += (sender, args) => reset.Set();
                Animation.Start("Starting Animation", animator);
            });
            // Inside OverrideSuspend the caller starts the thread, then polls the event with a 1
            // ms timeout and calls DoEvents between polls. Windows Forms messages therefore keep
            // being processed until Completed sets the event, instead of the message loop blocking
            // for the whole animation.
            Session.Current.OverrideSuspend(() => {
                thread.Start();
                while (!reset.WaitOne(1)) System.Windows.Forms.Application.DoEvents();
            });
            // Disposed only after the wait loop has exited, that is after Completed has set the
            // event.
            reset.Dispose();
        }

        /// <summary>
        /// Animator that runs the script action once for each Advance call.
        /// </summary>
        private class ScriptAnimator : Animator
        {
            private readonly Action _action;
            private readonly int _frameCount;

            public ScriptAnimator(Action action,int frameCount)
            {
                _action = action;
                _frameCount = frameCount;
            }

            /// <summary>
            /// Every call invokes the action and returns the configured frame count, whatever frame
            /// is passed in; an exception from the action propagates out of Advance.
            /// </summary>
            public override int Advance(int frame)
            {
                _action.Invoke();
                return _frameCount;
            }
        }

        /// <summary>
        /// Maps sort direction between the public ArrangeStructureTreeType and the one in
        /// OblaLio.Commands.
        /// </summary>
        private static class ArrangeStructureTreeHelper
        {
            internal static OblaLio.Commands.ArrangeStructureTreeType GetInternalSortStructureTree(ArrangeStructureTreeType type)
            {
                switch (type)
                {
                    case ArrangeStructureTreeType.SortAscending:
                        return OblaLio.Commands.ArrangeStructureTreeType.SortAscending;
                    case ArrangeStructureTreeType.SortDescending:
                        return OblaLio.Commands.ArrangeStructureTreeType.SortDescending;
                    // Any value other than the two sort members falls back to SortAscending
                    // instead of throwing.
                    default:
                        return OblaLio.Commands.ArrangeStructureTreeType.SortAscending;
                }
            }

            /// <summary>
            /// Takes and returns the OblaLio.Commands enum: SortDescending stays SortDescending and
            /// every other value becomes SortAscending.
            /// </summary>
            internal static OblaLio.Commands.ArrangeStructureTreeType GetExternalSortStructureTree(OblaLio.Commands.ArrangeStructureTreeType type)
            {
                switch (type)
                {
                    case OblaLio.Commands.ArrangeStructureTreeType.SortAscending:
                        return OblaLio.Commands.ArrangeStructureTreeType.SortAscending;
                    case OblaLio.Commands.ArrangeStructureTreeType.SortDescending:
                        return OblaLio.Commands.ArrangeStructureTreeType.SortDescending;
                    default:
                        return OblaLio.Commands.ArrangeStructureTreeType.SortAscending;
                }
            }
        }

        /// <summary>
        /// In the interface all siblings of the selected tree node are sorted either in descent or ascending structure.
        /// </summary>
        /// <param name="selection">Selection</param>
        public static CommandResult SortStructureTree(ISelection selection,ArrangeStructureTreeType arrangementType)
        {
            // Exactly one evaluation is required, so zero, two or more evaluations all throw
            // ArgumentException.
            if (selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Evaluation Empty");
            }

            var evaluation = selection.GetEvaluations().First();
            var structureViewPanel = (Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel);
            // The public direction is converted before the initializer is built; for example,
            // SortDescending maps to the program's SortDescending.
            var internalSortMethod = ArrangeStructureTreeHelper.GetInternalSortStructureTree(arrangementType);
            // The command's Execute outcome becomes the CommandResult.
            return new CommandResult(new ArrangeStructureTreeCommandInitializer(structureViewPanel, evaluation, internalSortMethod).Execute());
        }

        /// <summary>
        /// The check geometry script.
        /// </summary>
        public static CheckGeometryCommandResult CheckGeometry(ISelection selection)
        {
            // Unlike the tree commands, this accepts one or more evaluations.
            if (selection.GetEvaluations().Count < 1)
            {
                throw new ArgumentException("Evaluation Empty:");
            }

            // The selection is converted to bodies, which are then unwrapped into the program's
            // body objects that the check command takes.
            var bodies = DesignBodyGeneral.Unwrap("bodies", selection.ConvertToBodies().Bodies);
            // The check runs at the Self level and stopOnFirstError is false, so checking
            // continues past the first error.
            var level = ModelerCheckLevel.Self;
            var stopOnFirstError = false;
            // The command fills this dictionary during Execute, keyed by the checked body.
            var checkMessageByBodyDictionary = new Dictionary<INominalBody, IList<OblaLio.CheckMessage>>();
            var isChecked = new CheckGeometryCommandInitializer(bodies, level, stopOnFirstError, checkMessageByBodyDictionary).Execute();
            var newCheckMessageByBodyDictionary = new Dictionary<IDesignBody, IList<CheckMessage>>();
            foreach (var entry in checkMessageByBodyDictionary)
            {
                // Each key is re-wrapped as a design body, and each message is rebuilt with the
                // external type and ID and with wrapped topology entities.
                var key = DesignBodyGeneral.Wrap(entry.Key);
                var newList = new List<CheckMessage>();
                foreach (var value in entry.Value)
                {
                    newList.Add(
                       new CheckMessage(value.MessageType.GetExternal(), value.MessageID.GetExternal(), OblaLio.Api.V23.Modeler.Topology.Wrap(value.ModelerEntities), value.ModelerMessage));
                }
                // Indexer assignment means that if two bodies wrap to equal keys, only the later
                // list is kept.
                newCheckMessageByBodyDictionary[key] = newList;
            }

            // isChecked is the command's own outcome, returned together with the converted
            // messages.
            return new CheckGeometryCommandResult(isChecked, newCheckMessageByBodyDictionary);
        }

        /// <summary>
        /// Structure tree collapse command.
        /// </summary>
        public static CommandResult Collapse(ISelection selection)
        {
            // Collapse, Expand and ExpandAll apply the same checks: exactly one evaluation, and it
            // must be a part, component or blocking.
            if (selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Evaluation Empty");
            }

            var evaluation = selection.GetEvaluations().First();

            if (!(evaluation is IPart || evaluation is IComponent || evaluation is IBlocking))
            {
                throw new ArgumentException("Selection must be of type part or component");
            }

            // A missing panel, or one that is not a StructureViewPanel, gives null through the as
            // cast and ?.; the method then returns a failed result instead of throwing.
            var treeView = (Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel)?.TreeView;
            if (treeView == null)
            {
                return new CommandResult(false);
            }
            return new CommandResult(new CollapseCommandInitializer(evaluation, treeView).Execute());
        }

        /// <summary>
        /// Structure tree expand command.
        /// </summary>
        public static CommandResult Expand(ISelection selection)
        {
            if (selection.GetEvaluations().Count != 1)
            {
                // Same rule as Collapse: a selection with zero or several evaluations throws
                // ArgumentException.
                throw new ArgumentException("Evaluation Empty");
            }

            var evaluation = selection.GetEvaluations().First();

            if (!(evaluation is IPart || evaluation is IComponent || evaluation is IBlocking))
            {
                throw new ArgumentException("Selection must be of type part or component");
            }

            var treeView = (Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel)?.TreeView;
            if (treeView == null)
            {
                // With no tree view, the method returns a failed result before any initializer is
                // built.
                return new CommandResult(false);
            }
            return new CommandResult(new ExpandCommandInitializer(evaluation, treeView).Execute());
            
        }

        /// <summary>
        /// Structure tree expand all command.
        /// </summary>
        public static CommandResult ExpandAll(ISelection selection)
        {
            if (selection.GetEvaluations().Count != 1)
            {
                // As with Collapse and Expand, the evaluation count must be exactly one.
                throw new ArgumentException("Evaluation Empty");
            }

            var evaluation = selection.GetEvaluations().First();

            if (!(evaluation is IPart || evaluation is IComponent || evaluation is IBlocking))
            {
                throw new ArgumentException("Selection must be of type part or component");
            }

            var treeView = (Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel)?.TreeView;
            if (treeView == null)
            {
                return new CommandResult(false);
            }
            // Same flow as Expand, but uses ExpandAllCommandInitializer.
            return new CommandResult(new ExpandAllCommandInitializer(evaluation, treeView).Execute());
        }

    }
}
