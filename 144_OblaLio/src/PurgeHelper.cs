/*
 * Releases cached and undo-held objects and forces garbage collection, so that memory can be
 * measured and journal replays can be checked for growth past a set limit. TestMemoryPurgeOnReplay
 * arms the check by storing the limit and subscribing two handlers. JournalReplayStarted records a
 * baseline, and HandleJournalExiting closes all windows, runs the full purge and compares usage
 * with that baseline. Each memory reading is taken after a forced full collection.
 */
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// This class provides helpers for testing purging and memory utilization
    /// </summary>
    static class PurgeHelper
    {
        public static void ExecutePurgeUndoCommand(object sender, UICommandEventArgs e)
        {
            GraphicsSceneContext.UpdateDisplays(true, true);
            GraphicsSceneContext.UpdateHiddenLines();
            RenderSketchItem.CleanupSketchDisplays(false);
            GraphicsSceneContext.CleanupDatumDisplays(null);
            UndoManagerBase.Instance.Purge(null);
            JournalManager.Instance.JournalValidateClass = null;
            JournalManager.Instance.JournalMassPropertiesValidateClass = null;
            Session.ClearRecoveryPoint();
            DesignSectionFactory.CleanupCache();
            SectionPlane.CleanupCache();
            GraphicsWindow.ResetNextId();
            MainForm.ClearStatusBox();
            WatcherForm.UpdateDocumentList();

            bool objectsPurged;
            // Repeats while PurgeAllWeakReferences reports something purged, because each
            // collection can free objects whose weak references only become purgeable on the next
            // pass.
            do
            {
                objectsPurged = UndoManagerBase.Instance.PurgeAllWeakReferences();
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                GC.WaitForPendingFinalizers();
            }
            while (objectsPurged);

            DefaultModeler.Modeler.ClearAllFreeLists();
        }

        #region Memory Check on Replay

        /// <summary>
        /// Allowed growth in bytes, since it is compared with GC.GetTotalMemory differences.
        /// </summary>
        private static long maximumMemoryIncrease;

        public static void TestMemoryPurgeOnReplay(long memoryIncrease)
        {
            // A zero or negative limit leaves the check unarmed, with no handlers attached.
            if (memoryIncrease > 0)
            {
                maximumMemoryIncrease = memoryIncrease;
                JournalManager.Instance.ValidateReplayOutcome += HandleJournalExiting;
                JournalRunner.Instance.JournalReplayStarted += JournalReplayStarted;
            }
        }

        /// <summary>
        /// Zero means no baseline was recorded; HandleJournalExiting then does nothing, and it
        /// resets this to zero after each check.
        /// </summary>
        static long initialMemoryUse;

        static void JournalReplayStarted(object sender, EventArgs e)
        {
            initialMemoryUse = GetMemoryUse();
        }

        static void HandleJournalExiting(object sender, ReplayOutcomeEventArgs e)
        {
            if (initialMemoryUse == 0)
                return;

            // close all open windows, otherwise the
            // design is still in memory
            foreach (var window in GraphicsWindow.AllWindows.ToArray())
            {
                Session.Current.ExecuteCommand(new CloseWindowCommand(window, false, true));
            }

            // also purge everything to make sure we check after everything is clear
            ExecutePurgeUndoCommand(null, new UICommandEventArgs());

            var increase = GetMemoryUse() - initialMemoryUse;
            // For example, a 100 MB baseline, a 10 MB limit and 115 MB after the purge give a 15
            // MB increase, so the replay outcome becomes Failure.
            if (increase > maximumMemoryIncrease)
            {
                string error = "Unexpected memory increase: " + increase;
                JournalManager.Instance.WriteToLog(error);
                // we need to write the message directly into the journal, because it has already exited the recording code
                e.Outcome = ReplayOutcome.Failure;
                JournalManager.Instance.SetLastError(e.Outcome, error);
            }

            initialMemoryUse = 0;
        }

        private static long GetMemoryUse()
        {
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            GC.WaitForPendingFinalizers();
            // Passing false skips another collection, since one was just forced above.
            return GC.GetTotalMemory(false);
        }
        #endregion
    }
}
