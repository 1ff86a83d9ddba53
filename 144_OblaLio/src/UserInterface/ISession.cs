using OblaLio.Avi;
using OblaLio.Commands;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The session as windows, tools and panels use it: the core session together with the program's status
    /// queue and its ways of running, applying and completing commands. <see cref="Session"/> is the one that
    /// implements it.
    /// </summary>
    public interface ISession : ISessionCore
    {
        StatusQueue StatusQueue { get; }

        bool IsJournalRunning { get; }

        void JournalWaitForTask();

        AviController AviController { get; }

        IScriptingContextImplementation ScriptingContext { get; }

        bool GraphicsSuspended { get; }

        bool InCommandAndWorldIsOutOfDate { get; }

        global::OblaLio.SessionCore.SessionUpdateState CurrentSessionUpdateState { get; }

        bool ExecuteCommand(ICommand command);

        bool ExecuteCommand(string name, Task task);

        bool ExecuteCommandInStages(ICommand command, GetValue<bool> nextStage);

        bool ApplyCommand(ICommand command);

        bool CompleteCommand(bool updateWorld = false, bool addToLastCommand = false);

        void HandleUpdated(INotifyDisposed subscriber, global::OblaLio.SessionCore.UpdatedEventHandler handler);

        void AddUndoAction(IUndoAction action, UndoActionType actionType);
    }
}
