using System;
using System.ComponentModel;
using OblaLio.Commands;
using OblaLio.DocumentArchive;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Specifies which actions will be taken by <see cref="ISessionCore.StartCommand"/> or
    /// <see cref="ISessionCore.EndCommand"/>. By default commands do all three actions.
    /// </summary>
    [Flags]
    public enum CommandActions
    {
        /// <summary>
        /// The command does nothing.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Prepare the model for
        /// <see cref="ICommand.CallPrepare"/>.
        /// </summary>
        Prepare = 0x01,

        /// <summary>
        /// Call and apply the command using
        /// <see cref="ICommand.CallApply"/>.
        /// </summary>
        Apply = 0x02,

        /// <summary>
        /// Complete the command with a cleanup using
        /// <see cref="ICommand.CallComplete"/>.
        /// </summary>
        Complete = 0x04,

        /// <summary>
        /// Default value; command will do
        /// all three actions
        /// </summary>
        All = -1,
    }

    /// <summary>
    /// ISessionCore interface.
    /// </summary>
    public interface ISessionCore
    {
        /// <summary>
        /// This event occurs before a commit has been asked for but has not yet occurred.
        /// </summary>
        event EventHandler<CommandSTUpdateEventArgs> CommandUpdateShareTopology;

        /// <summary>
        /// This event occurs after a command has completed or after a commit.
        /// </summary>
        event EventHandler<CommandCommittedEventArgs> CommandCompleted;

        /// <summary>
        /// This event occurs when commands are almost done. It does not matter if there are commands in the stack.
        /// During this event, new commands can be added to the stack.
        /// </summary>
        event EventHandler<CommandFinalizedEventArgs> CommandFinalized;

        /// <summary>
        /// This event occurs before a commit has actually occured.
        /// Handlers of this event can cancel the commit attempt.
        /// </summary>
        event EventHandler<CancelEventArgs> BeforeCommitChanges;

        /// <summary>
        /// This event occurs after a command has occurred that references a nominal body.
        /// It indicates to which body each feature is attached.
        /// </summary>
        event EventHandler<NominalBodyTrackingEventArgs> NominalBodyTrackingUpdated;

        /// <summary>
        /// This event occurs when command is initiated that references a nominal body.
        /// It indicates to which body each feature is attached.
        /// </summary>
        event EventHandler<NominalBodyTrackingEventArgs> CommandApplyNominalBodyTracking;

        /// <summary>
        /// This event occurs before a PlayCommand is executed.
        /// Handlers of this event can cancel the executing PlayCommand.
        /// </summary>
        event EventHandler<BeforeExecuteEventArgs> BeforeExecuteCommand;

        /// <summary>
        /// This event occurs before command is applied. For design they update the command.
        /// </summary>
        event EventHandler BeforeApplyCommand;

        /// <summary>
        /// This event occurs after an inner PlayCommand has completed.
        /// </summary>
        event EventHandler<CommandCompletedEventArgs> InnerCommandCompleted;

        /// <summary>
        /// This event occurs after a command has completed or one or more commands have been cancelled. It is raised just after the
        /// <see cref="CommandCompleted"/> event.
        /// </summary>
        event EventHandler CommandPlayCompleted;

        /// <summary>
        /// A command has updated the session.
        /// </summary>
        event UpdatedEventHandler Updated;

        /// <summary>
        /// Occurs just before any changes to the command model tree.
        /// </summary>
        event EventHandler PreUpdated;
        /// <summary>
        /// Subscribe an event handler to the PreUpdated event. The event handler will be automatically
        /// unsubscribed when the passed in subscriber is disposed.
        /// </summary>
        /// <param name="subscriber">Subscriber to the PreUpdated event.</param>
        /// <param name="handler">Event handler to subscribe to the PreUpdated event.</param>
        /// <remarks>For <see cref="OblaLio.SessionCore.LiveDocTreeNode"/>, and any other <see cref="System.Windows.Forms.Control"/>, 
        /// use this instead of subscribing directly, as these types generally do not get disposed when being closed.</remarks>
        void HandlePreUpdated(INotifyDisposed subscriber, EventHandler handler);

        /// <summary>
        /// Subscribe an event handler to the CommandPlayCompleted event. The event handler will be automatically
        /// unsubscribed when the passed in subscriber is disposed.
        /// </summary>
        /// <param name="subscriber">Subscriber to the CommandPlayCompleted event.</param>
        /// <param name="handler">Event handler to subscribe to the CommandPlayCompleted event.</param>
        /// <remarks>For <see cref="OblaLio.SessionCore.LiveDocTreeNode"/>, and any other <see cref="System.Windows.Forms.Control"/>, 
        /// use this instead of subscribing directly, as these types generally do not get disposed when being closed.</remarks>
        void HandleCommandPlayCompleted(INotifyDisposed subscriber, EventHandler handler);



        /// <summary>
        /// A roll is about to happen.
        /// </summary>
        event EventHandler<SessionRollEventArgs> Rolling;

        /// <summary>
        /// A roll has happened.
        /// </summary>
        event EventHandler<SessionRollEventArgs> Rolled;

        /// <summary>
        /// Occurs after multiple bodies in a design document have been suppressed
        /// </summary>
        event EventHandler BodiesSuppressed;

        /// <summary>
        /// Informs the subscribers that bodies have been suppressed.
        /// </summary>
        void OnBodySuppressed();

        /// <summary>
        /// This method will make sure the task is executed after the command is completed.
        /// This means last command was successfully committed.
        /// In some cases, the task will be executed immediately.
        /// </summary>
        /// <param name="task">The followup task</param>
        void WhenCommandCompleted(Action task);

        /// <summary>
        /// A command was aborted
        /// </summary>
        event EventHandler CommandAborted;



        /// <summary>
        /// Gets the current nesting level of commands.
        /// </summary>
        int NestingLevel { get; }

        /// <summary>
        /// Seen only in the API.
        /// True if the StartCommand sequence has been started, and will not be closed
        /// until we do a PlayCommand, EndCommand, or AbortCommand.
        /// This flag is released in a matching call to "EndCommand", or "AbortPlayCommand".
        /// (Once IsApiCommandActive, future undos or rolls will abort the the command first.)
        /// 
        /// </summary>
        bool ApiCommandIsInProgress { get; }

        /// <summary>
        /// An identifer for the currently executing PlayCommand. Not assigned until <see cref="ISessionCore.StartCommand"/>
        /// is called; stays valid past <see cref="ISessionCore.EndCommand"/>. Never has the
        /// value <see cref="BaseCommand.InvalidCommandId"/>.
        /// </summary>
        int CurrentCommandId { get; }

        /// <summary>
        /// The last command to begin successfully. Includes commands that are still open (not ended). Returns NULL if no
        /// command has ever successfully begun. Cleared when CommittedCommand is committed, or when an undo erases the
        /// command.
        /// </summary>
        ICommand CurrentCommand { get; }

        /// <summary>
        /// The last command to be committed to the command history or to end successfully. Includes Redos. Returns NULL
        /// if no command has ever ended successfully.
        /// </summary>
        ICommand CommittedCommand { get; }

        /// <summary>
        /// Appends a command to the currently opened PlayCommand.
        /// </summary>
        /// <remarks>
        ///  Undos are opaque to the appended command.
        /// </remarks>
        /// <param name="name">
        /// The name that will be provided to the new PlayCommand.
        /// </param>
        /// <param name="task">
        /// A task which performs all the appended work.
        /// </param>
        void AppendCommand(string name, Task task);

        /// <summary>
        /// Must be invoked by all API callers before making any changes to the document through the .NET API; after
        /// changes are complete, the caller must invoke <see cref="ISessionCore.EndCommand"/>. Ensures that the
        /// <see cref="ICommand"/> is built, or "played". All document modifications are performed when the
        /// command is played. Because the UI is stopped while commands are being played, they will
        /// play synchronously. Requires that the command is validated prior to execution.
        /// </summary>
        /// <remarks>
        /// Cannot be called re-entrantly. (If a PlayCommand is begun, another PlayCommand cannot be opened until the
        /// first was completed, cancelled, or appended.) Undo calls are not opaque to the PlayCommand at all; the undo
        /// immediately invalidates the PlayCommand.
        /// </remarks>
        /// <param name="name">
        /// The name that will be provided to the new PlayCommand.
        /// </param>
        /// <param name="isCalledFromApi">
        /// If true, sets this flag in the PlayCommand so that consumers can tell that commands where issued via the API
        /// rather than via a truly interactive user-initiated commands. Value does not impact the PlayCommand execution.
        /// Default is false.
        /// </param>
        /// <param name="branchCommand">Is it a branch command?</param>
        /// <param name="startFeatureTrack">True to mark the command as a feature-tracking command.</param>
        void StartCommand(string name, bool isCalledFromApi = false, bool branchCommand = false, bool startFeatureTrack = false);

        /// <summary>
        /// Completes and plays a PlayCommand begun with <see cref="StartCommand"/>.
        /// </summary>
        /// <param name="addToLastCommand">True to add to last designCommand.</param>
        /// <remarks>
        /// <see cref="EndCommand"/> cannot report status due to implementation restrictions. This means that error
        /// status already reported through <see cref="ICommand.CallApply"/> will be ignored.
        /// </remarks>
        /// <param name="startFeatureTrack">True to end the feature-tracking command as well.</param>
        void EndCommand(bool addToLastCommand = false, bool startFeatureTrack = false);

        /// <summary>
        /// Eliminates a command in its entirety. <see cref="CommandState.Cancelling"/> and <see cref="CommandState.Cancelled"/> will be
        /// applied to the command. goes through Calling <see cref="ICommand.CallCancel"/> which lets the command clean up
        /// any changes that might have been made before cancel was called. Useful when the user presses the escape key
        /// after dragging a graphical gizmo (giving the command a chance to reset geometry).
        /// </summary>
        /// <param name="isCalledFromApi">
        ///  Specify value True to hint that this is called from .i.e. COM API.
        /// This value can disable ribbon state update etc.
        ///  Specify value False to hint that this is called from user interface code.
        ///  </param>
        /// <param name="endFeatureCommand">
        ///  Specify value True to force ending feature command. 
        ///  Specify value False to only abort but not ending feature command.
        /// This value can be true when error occurs within the command.
        /// </param>
        /// <returns>True if the command is cancelled. False if cancel is not possible.</returns>
        /// <remarks>AbortPlayCommand must not be called while an undo is in progress.</remarks>
        bool AbortCommand(bool isCalledFromApi = false, bool endFeatureCommand = false);

        /// <summary>
        /// Invalidates autobuild and other cached information.
        /// Use <see cref="UpdatedDesignObject"/> to cause updated events to fire on shared topology.
        /// </summary>
        void LogChange();
    }
}
