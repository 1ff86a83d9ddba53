using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Implemented by commands that are capable of being run in the Session.
    /// </summary>
    public interface ICommand : ICommandBase
    {
        /// <summary>
        /// The name of the command.
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        string Name { get; }

        /// <summary>
        /// As part of the two-stage commit cycle, Prepare is called once for every command before modifying the state of the
        /// application.  It is always called for all commands before Apply for any command.
        /// </summary>
        void Prepare();

        /// <summary>
        /// As part of the two-stage commit cycle, Apply is called to actually execute the command to change the state
        /// of the application.
        /// </summary>
        void Apply();

        /// <summary>
        /// As part of the two-stage commit cycle, Complete is called after all commands have completed phase 2 (Apply).
        /// Do not make any changes to the state of the application, but do any bookkeeping that needs to happen afterwards.
        /// </summary>
        void Complete();

        /// <summary>
        /// Last step in the command's lifecycle.  Do cleanup here.
        /// </summary>
        /// <param name="succeeded">
        /// True if Apply() completed without throwing an exception, false if
        /// an exception is thrown at any point.
        /// </param>
        void Finally(bool succeeded);

        /// <summary>
        /// Set to true if user interrupts execution
        /// </summary>
        bool IsAborted { get; }
    }

    /// <summary>
    /// Implement to notify a command that the command was aborted.
    /// </summary>
    public interface ICommandWithAbortNotification
    {
        /// <summary>
        /// OnAborted will get called when a running command is aborted by the system.
        /// </summary>
        void Aborted();
    }

    /// <summary>
    /// Implemented alongside ICommand by commands whose Apply runs many times. Each run may raise
    /// status.
    /// </summary>
    public interface IRepeatedApplyCommand
    {
        /// <summary>
        /// If true, StatusEventArgs objects created by this command are deferred until Apply has finished. This will
        /// improve performance for commands that apply repeatedly.
        /// </summary>
        bool DeferStatus { get; }
    }

    /// <summary>
    /// Implement this interface if you want to store the command in a journal
    /// </summary>
    public interface IJournalCommand
    {
        /// <summary>
        /// Unique identifier for your command.  You must handle the JournalLoader event in order to
        /// be notified when the signature was read by a journal.
        /// </summary>
        string Signature { get; }

        /// <summary>
        /// True if this command's journal entry should occur before the command gets a chance to run.
        /// </summary>
        /// <remarks>
        ///  <para>Generally, you want to leave this as false, but there are a few cases where you want this to be true:</para>
        ///  <para>1. You want to abort a command that has been modified during Prepare() based on the result file.</para>
        ///  <para>2. The command closes the Session.Current you won't get a chance to journal it at the end.</para>
        /// </remarks>
        bool IsJournaledBeforeExecuted{ get;}
    }

    /// <summary>
    /// Interface that can be used to get all contributing iCommands of a command if the the current command implements ICommandArrayCommand
    /// </summary>
    public interface ICommandArrayCommand
    {
        /// <summary>
        /// The commands that contribute to this one. The interface does not fix their order.
        /// </summary>
        ICollection<ICommand> Commands { get; }
    }
}
