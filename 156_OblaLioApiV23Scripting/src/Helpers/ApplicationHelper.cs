/*
 * Static helpers let scripts run work on the main thread, post and read status messages, play a
 * frame-driven animation, and drive structure-tree and geometry-check commands. The Report methods
 * forward to Application.ReportStatus, and StatusHistory builds a fresh list of public
 * StatusMessage copies from StatusQueue.History on every read. Sort, Collapse, Expand and
 * ExpandAll each require exactly one evaluation, fetch the structure view panel from the scripting
 * context, and wrap their initializer's boolean result in a CommandResult. CheckGeometry unwraps
 * the selected bodies to internal ones, runs the check at a fixed level, and wraps each body's
 * messages back into API types. Animate starts the animation from a worker thread while the
 * calling thread keeps pumping Windows Forms messages until the animation completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using static OblaLio.Api.V23.Scripting.Selection.SelectionMethods;
using IDesignBody = OblaLio.Api.V23.IDesignBody;
using InternalArrangeStructureTreeType = OblaLio.Commands.ArrangeStructureTreeType;
using SC=OblaLio.Api.V23;
using ArrangeStructureTreeType = OblaLio.Api.V23.Scripting.Helpers.ArrangeStructureTreeType;
using ISelection = OblaLio.Api.V23.Scripting.Selection.ISelection;
using DesignBodyGeneral = OblaLio.Api.V23.DesignBodyGeneral;
using StatusQueue = OblaLio.StatusQueue;
using StructureTreeView = OblaLio.StructureTreeView;
using StructureViewPanel = OblaLio.UserInterface.StructureViewPanel;
using CaCheckLevel = OblaLio.ModelerCheckLevel;
using CaCheckMessage = OblaLio.CheckMessage;
using CaCheckMessageType = OblaLio.CheckMessageType;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    using Session = OblaLio.UserInterface.Session;
    using CheckMessage = OblaLio.Api.V23.Modeler.CheckMessage;
    using CheckMessageType = OblaLio.Api.V23.Modeler.CheckMessage.CheckMessageType;
    /// <summary>
    /// Public snapshot of one status entry; its setters are private, and its constructor is
    /// internal, so scripts only receive instances, for example from StatusHistory.
    /// </summary>
    public class StatusMessage
    {
        internal StatusMessage(string message, StatusMessageType type)
        {
            Message = message;
            MessageType = type;
        }

        public string Message { get; private set; }
        public StatusMessageType MessageType { get; private set; }
    }

    public class ApplicationHelper
    {
        /// <summary>
        /// The delegate is wrapped in an OblaLio.Task and handed to
        /// ScriptHelper.ExecuteAllOnMainThread, which decides when it runs.
        /// </summary>
        public static void ExecuteFunctionOnMainThread(Action func)
        {
            ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() =>
            {
                func();
            }));
        }

        public static void ReportError(string message)
        {
            // The three Report methods differ only in the severity they pass to
            // Application.ReportStatus.
            global::OblaLio.Api.V23.Application.ReportStatus(message, OblaLio.Api.V23.StatusMessageType.Error);
        }

        public static void ReportWarning(string message)
        {
            global::OblaLio.Api.V23.Application.ReportStatus(message, OblaLio.Api.V23.StatusMessageType.Warning);
        }

        public static void ReportInformation(string message)
        {
            global::OblaLio.Api.V23.Application.ReportStatus(message, OblaLio.Api.V23.StatusMessageType.Information);
        }

        public static void ClearOutput()
        {
            // Clears the output of whichever scripting environment is active in the current
            // session.
            Session.Current.ScriptingContext.ActiveEnvironment.ClearOutput();
        }

        public static ICollection<StatusMessage> StatusHistory
        {
            get
            {
                // A new list is built on each read, so callers can change it without touching the
                // queue; when the queue has no history the result is an empty list, never null.
                List<StatusMessage> statusHistory = new List<StatusMessage>();
                if (StatusQueue.History == null)
                {
                    return statusHistory;
                }

                foreach (var arg in StatusQueue.History)
                {
                    // Each entry's internal type is converted to the public StatusMessageType
                    // through GetExternalType.
                    statusHistory.Add(new StatusMessage(arg.Message, arg.Type.GetExternalType()));
                }

                return statusHistory;
            }
        }

        public static StatusMessage LatestStatusMessage
        {
            get
            {
                // Rebuilds the whole history and keeps only its last entry, so each read costs
                // time in proportion to the history length; an empty history gives null.
                return StatusHistory.LastOrDefault();
            }
        }

        public static void Animate(System.Action action, int frameCount)
        {
            // Starts unsignaled and is set only by the animator's Completed handler, which ends
            // the polling loop below.
            ManualResetEvent doneEvent = new ManualResetEvent(false);
            // The thread is created here but started only inside OverrideSuspend, so the animation
            // begins within that call.
            Thread t = new Thread(() =>
            {
                ScriptAnimator scriptAnimator = new ScriptAnimator(action, frameCount);
                scriptAnimator.Completed += (sender, args) => doneEvent.Set();
                Animation.Start("Starting Animation", scriptAnimator);
            });

            Session.Current.OverrideSuspend(() =>
            {
                t.Start();
                // Polls the event every millisecond and calls DoEvents between polls, so the
                // calling thread keeps processing window messages while the animation runs on the
                // worker thread; the method returns only after Completed has fired.
                while (!doneEvent.WaitOne(1))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            });
            // Disposed after the loop exits, which happens only once the event has been set.
            doneEvent.Dispose();
        }

        /// <summary>
        /// Adapts a plain action to the Animator contract: each Advance call runs the action once
        /// and returns the frame count given to Animate, whatever frame number it receives.
        /// </summary>
        private class ScriptAnimator : Animator
        {
            private readonly System.Action _action;
            private readonly int _frameCount;

            public ScriptAnimator(Action action, int frameCount)
            {
                _action = action;
                _frameCount = frameCount;
            }

            public override int Advance(int frame)
            {
                _action();
                return _frameCount;
            }
        }

        private static class ArrangeStructureTreeHelper
        {
            /// <summary>
            /// Maps the public sort type to the internal one; the two sort values map by name and
            /// any other value falls back to SortAscending.
            /// </summary>
            internal static InternalArrangeStructureTreeType GetInternalSortStructureTree(ArrangeStructureTreeType type)
            {
                switch (type)
                {
                case ArrangeStructureTreeType.SortAscending:
                    return InternalArrangeStructureTreeType.SortAscending;
                case ArrangeStructureTreeType.SortDescending:
                    return InternalArrangeStructureTreeType.SortDescending;
                }

                return InternalArrangeStructureTreeType.SortAscending;
            }

            /// <summary>
            /// Takes and returns the internal enum; the two sort values pass through unchanged and
            /// any other value becomes SortAscending.
            /// </summary>
            internal static InternalArrangeStructureTreeType GetExternalSortStructureTree(InternalArrangeStructureTreeType type)
            {
                switch (type)
                {
                case InternalArrangeStructureTreeType.SortAscending:
                    return InternalArrangeStructureTreeType.SortAscending;
                case InternalArrangeStructureTreeType.SortDescending:
                    return InternalArrangeStructureTreeType.SortDescending;
                }

                return InternalArrangeStructureTreeType.SortAscending;
            }
        }

        public static CommandResult SortStructureTree(ISelection selection, ArrangeStructureTreeType arrangementType)
        {
            // Exactly one evaluation is required; both an empty selection and a selection of
            // several throw the same ArgumentException.
            if (selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Evaluation Empty");
            }

            IEvaluation ev = selection.GetEvaluations().First();

            StructureViewPanel structureView =
                Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel;
            // The public arrangement type is translated before the initializer sees it, so an
            // unrecognised value sorts ascending.
            InternalArrangeStructureTreeType type =
                ArrangeStructureTreeHelper.GetInternalSortStructureTree(arrangementType);

            ArrangeStructureTreeCommandInitializer commandInit = new ArrangeStructureTreeCommandInitializer(structureView, ev, type);
            return new CommandResult(commandInit.Execute());
        }

        public static CheckGeometryCommandResult CheckGeometry(ISelection selection)
        {
            // Unlike the tree commands, any number of evaluations from one upward is accepted.
            if (selection.GetEvaluations().Count < 1)
            {
                throw new ArgumentException("Evaluation Empty:");
            }

            ICollection<INominalBody> bodies = DesignBodyGeneral.Unwrap("bodies", selection.ConvertToBodies().Bodies);

            // The level and display flag are fixed, and outMessageLists starts empty; the command
            // fills it during Execute, so it must be read only after that call.
            CaCheckLevel checkLevel = CaCheckLevel._70Valid;
            bool displayOnly = false;
            Dictionary<INominalBody, IList<CaCheckMessage>> outMessageLists = new Dictionary<INominalBody, IList<CaCheckMessage>>();

            var internalCheckGeometryInit = new CheckGeometryCommandInitializer(bodies,
                                                                checkLevel,
                                                                displayOnly, outMessageLists);
            bool result = internalCheckGeometryInit.Execute();

            // Each internal body key is wrapped as an IDesignBody and each message is rebuilt
            // field by field as type, ID, wrapped topology and text; the indexer assignment means
            // a later entry replaces an earlier one whose wrapped key is equal.
            Dictionary<IDesignBody, IList<CheckMessage>> outMesages = new Dictionary<IDesignBody, IList<CheckMessage>>();

            foreach(KeyValuePair<INominalBody, IList<CaCheckMessage>> kvp in outMessageLists)
            {
                IDesignBody body = DesignBodyGeneral.Wrap(kvp.Key);

                List<CheckMessage> messages = new List<CheckMessage>();
                foreach(CaCheckMessage cakvp in kvp.Value)
                {
                    CheckMessageType msgType = cakvp.MessageType.GetExternal();
                    var msgID = cakvp.MessageID.GetExternal();
                    ICollection<global::OblaLio.Api.V23.Modeler.Topology> modeTopolgy = global::OblaLio.Api.V23.Modeler.Topology.Wrap(cakvp.ModelerEntities);
                    string modelerMsg = cakvp.ModelerMessage;

                    messages.Add(new CheckMessage(msgType, msgID, modeTopolgy, modelerMsg));
                }
                outMesages[body] = messages;
            }
            // The command's own boolean travels with the messages, so a false result can still
            // carry per-body messages.
            return new CheckGeometryCommandResult(result, outMesages);
        }

        public static CommandResult Collapse(ISelection selection)
        {
            if (selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Evaluation Empty");
            }

            IEvaluation ev = selection.GetEvaluations().First();

            // Only IPart, IComponent and IBlocking evaluations are accepted; any other evaluation
            // type throws ArgumentException.
            if (ev is IPart || ev is IComponent || ev is IBlocking)
            {
                StructureViewPanel structureView = Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel;
                StructureTreeView treeView = structureView?.TreeView;
                // A missing panel or tree view gives a failed CommandResult instead of an
                // exception, unlike an invalid selection, which throws.
                if (treeView == null)
                {
                    return new CommandResult(false);
                }
                
                CollapseCommandInitializer commandInit = new CollapseCommandInitializer(ev, treeView);
                return new CommandResult(commandInit.Execute());
            }
            throw new ArgumentException("Selection must be of type part or component");
        }

        /// <summary>
        /// Follows the same checks and failure handling as Collapse, differing only in the
        /// initializer it runs.
        /// </summary>
        public static CommandResult Expand(ISelection selection)
        {
            if (selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Evaluation Empty");
            }

            IEvaluation ev = selection.GetEvaluations().First();

            if (ev is IPart || ev is IComponent || ev is IBlocking)
            {
                StructureViewPanel structureView = Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel;
                StructureTreeView treeView = structureView?.TreeView;
                if (treeView == null)
                {
                    return new CommandResult(false);
                }

                ExpandCommandInitializer commandInit = new ExpandCommandInitializer(ev, treeView);
                return new CommandResult(commandInit.Execute());
            }
            throw new ArgumentException("Selection must be of type part or component");
        }

        /// <summary>
        /// Same checks as Collapse and Expand; only ExpandAllCommandInitializer differs.
        /// </summary>
        public static CommandResult ExpandAll(ISelection selection)
        {
            if (selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Evaluation Empty");
            }

            IEvaluation ev = selection.GetEvaluations().First();

            if (ev is IPart || ev is IComponent || ev is IBlocking)
            {
                StructureViewPanel structureView = Session.Current.ScriptingContext.GetStructureViewPanel() as StructureViewPanel;
                StructureTreeView treeView = structureView?.TreeView;
                if (treeView == null)
                {
                    return new CommandResult(false);
                }

                ExpandAllCommandInitializer commandInit = new ExpandAllCommandInitializer(ev, treeView);
                return new CommandResult(commandInit.Execute());
            }
            throw new ArgumentException("Selection must be of type part or component");
        }
    }
}
