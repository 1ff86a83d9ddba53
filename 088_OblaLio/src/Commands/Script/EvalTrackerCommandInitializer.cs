/*
 * Records which evaluations a command added, modified or deleted, and stores those lists in a
 * command-info script object. Execute runs the command on the main thread and then calls Complete.
 * Complete takes the change lists from the command itself when it implements
 * ICreatedTrackerCommand; otherwise, when tracking is on, it diffs against a ScriptObjectTracker
 * whose baseline snapshot was taken before the command ran. Complete does its work at most once
 * per instance. The CommandInfo getter calls Complete first and then either fetches the object
 * keyed by CommandInfoId or creates one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.UserInterface;

namespace OblaLio.Commands.Script
{
  [DataContract]
  public abstract partial class EvalTrackerCommandInitializer : CommandInitializer, ITrackerCommandInitializer
  {
    /// <summary>
    /// Set by the first Complete call, so the change lists are gathered only once.
    /// </summary>
    protected bool _isCompleted;
    protected ScriptObjectTracker<IEvaluation> _objectTracker;
    /// <summary>
    /// When this is false and the command is not an ICreatedTrackerCommand, Complete returns early
    /// and the three change lists stay null.
    /// </summary>
    [DataMember] private readonly bool _trackEvals;

    /// <summary>
    /// Guid.Empty means no command-info object exists yet; once set, CommandInfo fetches that
    /// object instead of creating another, and Complete updates it.
    /// </summary>
    [DataMember] protected Guid CommandInfoId;

    public ICollection<IEvaluation> AddedItems { get; private set; }
    public ICollection<IEvaluation> ModifiedItems { get; private set; }
    public ICollection<IEvaluation> DeletedItems { get; private set; }
    public ICommandInfo CommandInfo
    {
      get
      {
        // Yields null when there is no environment, when metadata is not allowed, or when the
        // active environment is the feature-track environment itself.
        if (!Session.Current.ScriptingContext.HasEnvironment
          || !Session.Current.ScriptingContext.ActiveEnvironment.CanUseMetaData
          || Session.Current.ScriptingContext.FeatureTrackEnvironment == Session.Current.ScriptingContext.ActiveEnvironment)
          return null; //only record meta-data for features

        if (CommandInfoId != Guid.Empty)
        {
          return Session.Current.ScriptingContext.ActiveEnvironment.Document.Manager
            .GetScriptObject(CommandInfoId) as ICommandInfo;
        }

        Complete(); //Make sure we're completed first

        ICommandInfo cmdInfo = null;
        // AddedItems is null only when Complete found no source of changes; in that case no object
        // is created, but IsRecorded is still set.
        if (AddedItems != null)
        {
          cmdInfo = Session.Current.ScriptingContext.ActiveEnvironment.Document.Manager.CreateCommandInfo() as
            ICommandInfo;
          if (cmdInfo == null)
            return null;

          cmdInfo.Update(AddedItems, ModifiedItems, DeletedItems, null);
          CommandInfoId = cmdInfo.Id;
        }
        IsRecorded = true;

        return cmdInfo;
      }
    }

    public ICommand Command { get; set; }
    public bool IsRecorded { get; private set; }

    protected EvalTrackerCommandInitializer(bool trackEvals, ICommand command)
    {
      Command = command;
      _trackEvals = trackEvals;
      if (_trackEvals)
        InitializeReplay();
    }

    /// <summary>
    /// Binds this initializer to an existing command-info object, so Complete updates that object
    /// in place rather than creating a new one.
    /// </summary>
    protected EvalTrackerCommandInitializer(bool trackEvals, ICommandInfo scriptObject)
    {
      if (scriptObject != null)
        CommandInfoId = scriptObject.Id;
      _trackEvals = trackEvals;
      if (_trackEvals)
        InitializeReplay();
    }

    public void InitializeReplay()
    {
      // Keeps the first tracker, because replacing it would move the baseline snapshot to a later
      // point.
      if (_objectTracker != null)
        return;
      //Creates a ScriptObjectTracker object that is used track changes
      _objectTracker = new ScriptObjectTracker<IEvaluation>();
    }

    public override bool Execute()
    {
      // _objectTracker is not a data member, so after deserialization it is null until this call
      // recreates it before the command runs.
      if (_trackEvals)
        InitializeReplay();

      //Make sure the command gets executed on the main thread
      return ScriptHelper.ExecuteAllOnMainThread(() =>
      {
        // The command is rebuilt by GetCommand on every Execute, and Complete later inspects this
        // same object.
        Command = GetCommand();

        var result = Session.Current.ExecuteCommand(Command);

        // Runs right after execution, so the tracker diff covers the changes made by this command.
        Complete();

        //log command executions to our metadata
        Session.Current.ScriptingContext.OnCommandExecuted(Name);

        var externalSyncManager = Session.Current.ScriptingContext.ExternalSyncManager;
        if (externalSyncManager != null)
          externalSyncManager.Sync();

        return result;
      });
    }

    public virtual void Complete()
    {
      if (_isCompleted) //Only execute once
        return;

      _isCompleted = true;

      // A command that reports its own changes takes precedence over the tracker diff.
      if (Command is ICreatedTrackerCommand command)
      {
        // During feature-track regeneration, the live created evaluations are also handed to
        // RecordCreatedOverride.
        if (Session.Current.ScriptingContext.IsFeatureTrackRegenerating)
        {
          Session.Current.ScriptingContext.RecordCreatedOverride(command.CreatedEvals.Where(e => !e.IsDeleted).ToList());
        }

        // Deleted evaluations are filtered out of the added and modified lists; the deleted list
        // is taken as is.
        AddedItems = command.CreatedEvals.Where(e => !e.IsDeleted).ToList();
        ModifiedItems = command.ModifiedEvals.Where(e => !e.IsDeleted).ToList();
        DeletedItems = command.DeletedEvals.ToList();
      }
      else if (_trackEvals && _objectTracker != null)
      {
        var added = new List<IEvaluation>();
        var modified = new List<IEvaluation>();
        var deleted = new List<IEvaluation>();
        // GetChanges takes its parameters in the order added, deleted, changed, which differs from
        // the order of the properties here.
        _objectTracker.GetChanges(added, deleted, modified);
        AddedItems = added.Where(e => !e.IsDeleted).ToList();
        ModifiedItems = modified.Where(e => !e.IsDeleted).ToList();
        DeletedItems = deleted.ToList();
      }
      else
      {
        return;
      }

      // The tracker and its snapshot are dropped, since Complete will not run again.
      _objectTracker = null;

      if (CommandInfoId != Guid.Empty)
      {
        var scriptCommand =
          Session.Current.ScriptingContext.ActiveEnvironment.Document.Manager.GetScriptObject(CommandInfoId) as
            ICommandInfo;
        if (scriptCommand == null)
          return;
        scriptCommand.Update(AddedItems, ModifiedItems, DeletedItems, null);
        CommandInfoId = scriptCommand.Id;
      }
    }
  }
}
