using System;
using OblaLio.Commands;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// ISessionHelper interface.
    /// </summary>
    public interface ISessionHelper
    {
        /// <summary>
        /// Gets the running command line script.
        /// </summary>
        string CommandLineScript { get; }

        /// <summary>
        /// Gets the current sheet metal text update pending.
        /// </summary>
        bool IsSheetMetalTextUpdatePending { get; }

        /// <summary>
        /// Gets the current journal reporing for strictly valid creation of journal.
        /// </summary>
        bool IsJournalReportingPicky { get; }

        /// <summary>
        /// Gets whether a command line script is running.
        /// </summary>
        bool IsScriptRunning { get; }

        /// <summary>
        /// Gets whether a journal is running.
        /// </summary>
        bool IsJournalRunning { get; }

        /// <summary>
        /// Plays the beep conditionally.
        /// </summary>
        void BeepPlayConditionally();

        /// <summary>
        /// Set journal step.
        /// </summary>
        void SetNewJournalStep();

        /// <summary>
        /// Gets the current journal replaying step number.
        /// </summary>
        long JournalReplayingStepNumber { get; }

        /// <summary>
        /// Abort the running script.
        /// </summary>
        void AbortScript();

        /// <summary>
        /// Performs a journal command.
        /// </summary>
        void DoJournalCommand(ICommand command);

        /// <summary>
        /// Called on command status event.
        /// </summary>
        void OnCommandStatus(StatusEventArgs message);

        /// <summary>
        /// Reports whether a journal was found and ran successfully.
        /// </summary>
        bool JournalFoundAndSuccess();
        /// <summary>
        /// Action for DebugOnUpdated.
        /// </summary>
        void DebugOnUpdated();

        /// <summary>
        /// Updates the animation.
        /// </summary>
        bool UpdateAnimation(UpdatedEventArgs e);

        /// <summary>
        /// Report the status.
        /// </summary>
        void ReportStatus(string message, StatusMessageType type);

        /// <summary>
        /// The exception that has occured during save-or-load. Argument e is null if no exception.
        /// </summary>
        void ReportSaveLoadException(SaveLoadException exception);

        /// <summary>
        /// Suspend the graphics.
        /// </summary>
        IDisposable SuspendGraphics();
    }
}
