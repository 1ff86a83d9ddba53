/*
 * Connects the session's undo and redo to the user interface. InitializeUndo must run first: it
 * sets up the undo manager and subscribes the session handlers. Those handlers create numbered
 * step commands ("UndoStep1", "RedoStep1" and so on) whenever the step counts grow, and they
 * suspend and then restore graphics around each roll, passing the suspension object through a
 * shared field. The button-update methods keep dropdown menus matched to the current step lists.
 * Undo and Redo write a journal summary and then roll the session through RollSession.
 */
namespace OblaLio
{
    #region Imports

    using DevComponents.DotNetBar;
    using OblaLio.Journal;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.SessionCore;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    #endregion

    internal static class UndoRedoCommandsHelper
    {
        #region Initialization

        // SAL-110
        private static readonly List<UICommand> undoStepCommands = new List<UICommand>();
        /// <summary>
        /// Both lists are only ever appended to, so position i always holds the command whose Tag
        /// is i + 1, and the lists grow to the largest step count reached.
        /// </summary>
        private static readonly List<UICommand> redoStepCommands = new List<UICommand>();

        public static void InitializeUndo()
        {
            // SAL-124
            var isAcis = ModelerStarter.GetDLURMode(DefaultModeler.IsAcis ? ModelerImplementation.Acis : DefaultModeler.Type);
            UndoManagerBase.Instance.DocumentLevelUndoRedo = isAcis;
            UndoManagerBase.Instance.Initialize(UserSettings.Default.MaxUndoSteps);
            Session.Current.CommandCompleted += Session_CommandCompleted;
            Session.Current.Rolling += Session_Rolling;
            Session.Current.Rolled += Session_Rolled;
            // Undo and Redo are excluded from automatic journaling because OnUndo and OnRedo
            // journal the command explicitly, and Undo and Redo add their own comment lines.
            DisableJournaling("Undo");
            DisableJournaling("Redo");
        }

        #endregion

        private static void Session_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Only an added step can raise the counts beyond the existing lists, so other
            // completed commands skip this work.
            if (e.UndoStepAdded)
            {
                CreateUndoRedoCommands(UndoManagerBase.Instance.UndoStepCount, undoStepCommands, "UndoStep", ExecuteUndoStep);
                CreateUndoRedoCommands(UndoManagerBase.Instance.RedoStepCount, redoStepCommands, "RedoStep", ExecuteRedoStep);
            }
        }

        private static IGraphicsSuspended suspendGraphics = null;

        private static void Session_Rolling(object sender, SessionRollEventArgs e)
        {
            // Nothing is suspended during animation, and Session_Rolled returns early under the
            // same condition, so suspendGraphics stays null in that case.
            if (Animation.IsAnimating)
            {
                return;
            }
            else
            {
                suspendGraphics = Session.Current.SuspendGraphics();
                InteractionWindow.IsSuspended = true;
            }
        }

        /// <summary>
        /// The graphics part is skipped during animation, matching Session_Rolling, so suspendGraphics
        /// is only disposed when it was set.
        /// </summary>
        private static void Session_Rolled(object sender, SessionRollEventArgs e)
        {
            // The step counts change with every roll, so missing commands are created here, before
            // the animation check, which means they also appear when animating.
            CreateUndoRedoCommands(UndoManagerBase.Instance.UndoStepCount, undoStepCommands, "UndoStep", ExecuteUndoStep);
            CreateUndoRedoCommands(UndoManagerBase.Instance.RedoStepCount, redoStepCommands, "RedoStep", ExecuteRedoStep);
            if (Animation.IsAnimating)
            {
                return;
            }
            else
            {
                try
                {
                    // Clear the render lists since there may be stale render primitives without bodies after an undo step
                    //  SAL-120
                    foreach (IInteractionWindow window in MainForm.InteractionWindows)
                    {
                        window.ClearRenderList();
                    }

                    // SAL-120
                    InteractionWindow.IsSuspended = false;
                    foreach (var window in MainForm.InteractionWindows)
                    {
                        window.IsSuspended = false;
                    }
                }
                finally
                {
                    // Disposing ends the suspension started in Session_Rolling, and it sits in
                    // finally so graphics resume even if clearing a render list throws.
                    suspendGraphics.Dispose();
                    suspendGraphics = null;
                }
            }
        }

        /// <summary>
        /// The loop starts at the existing count, so only missing commands are made: with 3
        /// existing and maxSteps 5 it creates UndoStep4 and UndoStep5, tagged 4 and 5. If maxSteps
        /// is not larger than the count, nothing is created.
        /// </summary>
        private static void CreateUndoRedoCommands(int maxSteps, ICollection<UICommand> stepCommands, string commandRootName, UICommandEventHandler executeHandler)
        {
            // SAL-110
            for (var i = stepCommands.Count; i < maxSteps; ++i)
            {
                var stepNum = i + 1;
                // Tag holds the 1-based position that ExecuteUndoStep and ExecuteRedoStep pass on,
                // so choosing the third entry rolls three steps at once.
                var stepCommand = new UICommand { CommandName = commandRootName + stepNum, Text = string.Empty, Tag = stepNum };
                stepCommand.Execute += executeHandler;
                UICommandManager.Instance.UICommands.Add(stepCommand);
                stepCommands.Add(stepCommand);
            }
        }

        // LAUNCH-738 (must be protected against changing collection during enumeration)
        internal static void UpdateUndoButton(IList<string> steps, ButtonItem button, int nTrailingButtons)
        {
            UpdateUndoRedoButtons(steps, undoStepCommands, button, nTrailingButtons);
        }

        // LAUNCH-738 (must be protected against changing collection during enumeration)
        internal static void UpdateRedoButton(IList<string> steps, ButtonItem button, int nTrailingButtons)
        {
            UpdateUndoRedoButtons(steps, redoStepCommands, button, nTrailingButtons);
        }

        /// <summary>
        /// The first count() sub-items are step buttons, and the last nTrailingButtons are other
        /// items that stay at the end. For example, with 7 sub-items, 2 trailing and 3 steps,
        /// count() is 5, so indexes 4 and 3 are removed. stepCommands must hold at least
        /// steps.Count entries, or the indexing below fails.
        /// </summary>
        private static void UpdateUndoRedoButtons(IList<string> steps, IList<UICommand> stepCommands, ButtonItem button, int nTrailingButtons)
        {
            SubItemsCollection subItems = button.SubItems;
            // A lambda rather than a stored value, because each removal or insertion changes the
            // count and the loops must see the new value.
            Func<int> count = () => subItems.Count - nTrailingButtons;
            
            // LAUNCH-738
            while (steps.Count < count())
            {
                // remove extra buttons
                var index = count() - 1;
                // The command binding is released before the button leaves the collection, so the
                // command manager keeps no link to a removed button.
                UICommandManager.Instance.UnsetUICommand(subItems[index]);
                subItems.RemoveAt(index);
            }

            // LAUNCH-738
            for (var index = count(); index < steps.Count; ++index)
            {
                // add new buttons, specific commands are related
                var step = stepCommands[index];
                var buttonItem =
                    new ButtonItem
                        {
                            Name = step.CommandName + "ButtonItem",
                            CanCustomize = false,
                        };
                UICommandManager.Instance.SetUICommand(buttonItem, step);
                // Inserting at index puts the new button just before the trailing items, so they
                // stay last.
                subItems.Insert(index, buttonItem);
            }

            // set text only, all data is in the corresponding button and command
            for (var i = 0; i < steps.Count; ++i)
            {
                // The entry at each position changes after every undo or redo, so all texts are
                // reassigned, not only those of the new buttons.
                stepCommands[i].Text = steps[i];
            }
        }

        private static void DisableJournaling(string commandName)
        {
            var command = UICommandManager.Instance.GetUICommand(commandName);
            if (command != null)
            {
                command.Journal = false;
            }
        }

        /// <summary>
        /// This is null when no interaction window is active.
        /// </summary>
        internal static IDocument ActiveDocument => InteractionWindow.ActiveWindow?.Document;

        /// <summary>
        /// Calls to this method are dropped unless DEBUG is defined, and its body only reads
        /// values.
        /// </summary>
        [Conditional("DEBUG")]
        static void DebugDumpUICommands(ButtonItem buttonItem)
        {
            if (buttonItem.SubItems.Count == 0)
            {
                return;
            }
            for (int i = 0; i < buttonItem.SubItems.Count; i++)
            {
                var cmd = UICommandManager.Instance.GetUICommand(buttonItem.SubItems[i]);
                var test = UICommandCollection.EmptyCommand;
            }
        }

        private static void ExecuteUndoStep(object sender, EventArgs e)
        {
            // The sender must be a UICommand whose Tag is a boxed int, as set up in
            // CreateUndoRedoCommands.
            Undo((int)(sender as UICommand).Tag);
        }

        private static void ExecuteRedoStep(object sender, EventArgs e)
        {
            Redo((int)(sender as UICommand).Tag);
        }

        /// <summary>
        /// A value of 0 means one step, both in the journal text and in RollSession. For example,
        /// Undo(0) with four entries on the stack writes "Will Undo 1 step(s) stack (4)", followed
        /// by one action line for the first entry.
        /// </summary>
        public static void Undo(int nUndoSteps)
        {
            // record undo operation in journal
            if (JournalManager.Instance != null && UndoManagerBase.Instance.UndoSteps != null)
            {
                // record information about what's going to be undone
                var info = UndoManagerBase.Instance.UndoSteps;
                var steps = nUndoSteps == 0 ? 1 : nUndoSteps; // nUndoSteps == 0 means 1 step
                var s = string.Format("// Will Undo {0} step(s) stack ({1}):", steps, info.Count);
                JournalManager.Instance.WriteToJournal(s);

                var count = 0;
                foreach (string step in info)
                {
                    var item = string.Format("//    Undo Action: '{0}'", step);
                    JournalManager.Instance.WriteToJournal(item);
                    count++;
                    if (count == steps)
                    {
                        break; // stop recording what we already won't undo
                    }
                }
            }

            // "// Done" is written after this call whether or not RollSession actually rolled.
            RollSession(nUndoSteps, nSteps => Session.Current.Undo(nSteps));

            // journal done comment
            if (JournalManager.Instance != null)
            {
                var s = string.Format("// Done");
                JournalManager.Instance.WriteToJournal(s);
            }
        }

        /// <summary>
        /// This mirrors Undo and uses the redo stack and Session.Current.Redo.
        /// </summary>
        public static void Redo(int nRedoSteps)
        {
            // record redo operation in journal
            if (JournalManager.Instance != null && UndoManagerBase.Instance.RedoSteps != null)
            {
                // record information about what's going to be redone
                var info = UndoManagerBase.Instance.RedoSteps;
                var steps = nRedoSteps == 0 ? 1 : nRedoSteps; // nRedoSteps == 0 means 1 step
                var s = string.Format("// Will Redo {0} step(s)stack ({1}):", steps, info.Count);
                JournalManager.Instance.WriteToJournal(s);

                var count = 0;
                foreach (string step in info)
                {
                    var item = string.Format("//    Redo Action: '{0}'", step);
                    JournalManager.Instance.WriteToJournal(item);
                    count++;
                    if (count == steps)
                    {
                        break; // stop recording what we already won't redo
                    }
                }
            }

            RollSession(nRedoSteps, nSteps => Session.Current.Redo(nSteps));

            // journal done comment
            if (JournalManager.Instance != null)
            {
                var s = string.Format("// Done");
                JournalManager.Instance.WriteToJournal(s);
            }
        }

        /// <summary>
        /// AbortCommand is tried first, and CancelInteraction runs only if AbortCommand returns
        /// false. If either succeeds, a 0-step request rolls nothing, so for example Undo(0) during
        /// an active command only aborts that command. An explicit count still rolls. Without an
        /// abort or a cancel, 0 becomes a single step.
        /// </summary>
        private static void RollSession(int nSteps, Action<int> action)
        {
            if (Session.Current.AbortCommand() || MainForm.CancelInteraction(true))
            {
                if (nSteps > 0)
                {
                    action(nSteps);
                }
            }
            else
            {
                if (nSteps == 0)
                {
                    action(1);
                }
                else
                {
                    action(nSteps);
                }
            }
        }

        internal static void OnUndo(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;

            // The message is skipped during journal playback, and the undo still goes ahead after
            // it is reported.
            if (!Session.Current.IsJournalRunning && UndoManagerBase.Instance.DoesUndoChangeDocument())
            {
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.UndoOperationAffectsMultipleDocuments, StatusMessageType.Error);
            }
            
            // The command is journaled once, here, because its automatic journaling was turned off
            // in InitializeUndo.
            Session.Current.JournalCommand(command);

            Undo(0);
        }

        internal static void UpdateUndo(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            // The command is enabled only while the undo stack holds at least one entry.
            command.Enabled = UndoManagerBase.Instance.UndoSteps.Count > 0;
        }

        internal static void OnRedo(object sender, UICommandEventArgs e)
        {
            var command = (UICommand)sender;

            // As in OnUndo, the error is only reported and the redo still runs.
            if (!Session.Current.IsJournalRunning && UndoManagerBase.Instance.DoesRedoChangeDocument())
            {
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.RedoOperationAffectsMultipleDocuments, StatusMessageType.Error);
            }
            
            Session.Current.JournalCommand(command);
            
            Redo(0);
        }

        internal static void UpdateRedo(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            // The command is enabled only while the redo stack holds at least one entry.
            command.Enabled = UndoManagerBase.Instance.RedoSteps.Count > 0;
        }
    }
}
