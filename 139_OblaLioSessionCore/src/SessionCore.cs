/*
 * Runs document commands inside nested frames on a single session object and keeps the modeler,
 * the documents and the undo history consistent when a command fails. StartCommand and EndCommand
 * open and close a frame, and CompleteCommand finishes the current command through PlayCommand and
 * CallCommand. Those run the command's Prepare, Apply and Complete steps, update changed documents
 * and, when needed, the whole world, then commit or abort the undo step in UndoManagerBase. A
 * static recovery point holds marks taken when an outermost frame opens, so Recover can roll state
 * back. The nested classes load documents from packages and archive body geometry into package
 * parts.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.DocumentArchive;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Journal.Validation;
using OblaLio.Modeler;
using OblaLio.SessionCore.Properties;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace OblaLio.SessionCore
{
	/// <summary>
	/// Abstract session base. Each construction overwrites the static CoreInstance and
	/// SessionHelper, so static code and the archivers below always reach the session built most
	/// recently. Derived classes supply journaling, status reporting, file prompts and save/load
	/// manager creation.
	/// </summary>
	public abstract class SessionCore : ISessionCore
	{
		/// <summary>
		/// The three importers are static and are replaced together by SetModelerBodyImporters. The
		/// lightweight archiver reads the single-body importer, and the single-part-file archivers
		/// read the multiple and parallel ones.
		/// </summary>
		private static ImportMultipleModelerBodies _multipleBodyImporter;

		private static ImportMultipleModelerBodiesInParallel _multipleBodyParallelImporter;

		protected static ImportModelerBody _bodyImporter;

		/// <summary>
		/// Holds invokers registered by DoUpdateWorldInvoker and is locked on itself. DoUpdateWorld
		/// empties it, so any invoker still queued at that point finds itself missing and does
		/// nothing.
		/// </summary>
		protected readonly List<DoUpdateWorldInvoker> pendingUpdates = new List<DoUpdateWorldInvoker>();

		public static ExportMultipleModelerBodiesDelegate ModelerBodyExporter { get; set; }

		public static ImportMultipleModelerBodies MultipleModelerBodyImporter
		{
			get
			{
				return SessionCore._multipleBodyImporter;
			}
		}

		public static ImportMultipleModelerBodiesInParallel MultipleModelerBodyParallelImporter
		{
			get
			{
				return SessionCore._multipleBodyParallelImporter;
			}
		}

		/// <summary>
		/// Replaces all three importers in one call. Geometry loaded afterwards uses the new set.
		/// </summary>
		public static void SetModelerBodyImporters(ImportModelerBody bodyImporter, ImportMultipleModelerBodies multipleBodyImporter, ImportMultipleModelerBodiesInParallel multipleBodyParallelImporter)
		{
			SessionCore._bodyImporter = bodyImporter;
			SessionCore._multipleBodyImporter = multipleBodyImporter;
			SessionCore._multipleBodyParallelImporter = multipleBodyParallelImporter;
		}

		protected bool inApiCommand = false;

		/// <summary>
		/// Holds the nesting level that was current when the outermost API frame opened.
		/// ApiCommandIsInProgress is cleared once NestingLevel comes back down to this value.
		/// </summary>
		protected int apiCommandOuterNesting = 0;

		/// <summary>
		/// Holds a status from a failed Apply of a repeated-apply command that defers its status.
		/// CallCommand reports it on the next Complete and clears it on every Apply.
		/// </summary>
		protected CommandStatusEventArgs deferredStatus = null;

		/// <summary>
		/// Counter behind RegisterPendingUpdate. It only grows and is never reset, so no two
		/// registrations share an id.
		/// </summary>
		protected int nextPendingUpdateId = 0;

		/// <summary>
		/// Set by StartCommand and cleared by EndCommand or AbortCommand, but only when those calls
		/// pass startFeatureTrack.
		/// </summary>
		public bool FromFeatureTracking { get; protected set; }

		public ICommand CurrentFeatureCommand { get; protected set; }

		/// <summary>
		/// True while any PlayCommand call is on the stack, including nested ones.
		/// </summary>
		protected bool InPlayCommand
		{
			get
			{
				return this.playCommandLevel > 0;
			}
		}

		public int CurrentCommandId
		{
			get
			{
				return this.currentCommandId;
			}
		}

		protected ICommand currentCommand;

		/// <summary>
		/// Incremented by LogChange, which StartCommandCore calls only when it opens an outermost
		/// frame. Other code can also call it through the public LogChange.
		/// </summary>
		protected int currentCommandId = 0;

		/// <summary>
		/// Changed only with Interlocked in PlayCommand, so the level read after the decrement is
		/// exact even when plays overlap.
		/// </summary>
		protected volatile int playCommandLevel = 0;

		/// <summary>
		/// Depth of StartRoll/EndRoll pairs. Only the step from 0 to 1 and the step from 1 back to
		/// 0 raise events.
		/// </summary>
		protected int rollingNesting = 0;

		/// <summary>
		/// When set, clearing CurrentCommand writes a wait line to the journal. The write happens
		/// under writeWaitLineLock.
		/// </summary>
		protected static bool writeWaitLineToJournal = false;

		protected static bool commandUsesBackgroundLoading;

		private static ISessionCore _coreInstance;

		public static ISessionCore CoreInstance
		{
			get
			{
				return SessionCore._coreInstance;
			}
			set
			{
				SessionCore._coreInstance = value;
			}
		}

		/// <summary>
		/// Shared by every session instance. StartCommandCore stores its marks, CompleteCommand
		/// marks it when it is empty, and CommitChanges marks it with the options that were
		/// recorded. Recover and CompleteCommand clear it.
		/// </summary>
		protected static readonly RecoveryPoint recoveryPoint = new RecoveryPoint();

		/// <summary>
		/// Snapshot of Document.NonUndoableUpdateStateOfAllDocuments taken by OnUpdated.
		/// WorldNeedsUpdate compares it with the live value to spot changes made since the last
		/// session update.
		/// </summary>
		protected ObjectId nonUndoableUpdateStateOfAllDocumentsAtLastSessionUpdate = ObjectId.Empty;

		/// <summary>
		/// Same snapshot, but refreshed only when OnUpdated runs at nesting level zero. An update
		/// inside a nested frame therefore cannot hide a change from the check made at level zero.
		/// </summary>
		protected ObjectId nonUndoableUpdateStateOfAllDocumentsAtLevelZeroLastSessionUpdate = ObjectId.Empty;

		/// <summary>
		/// DocManager AddUpdateState at the last session update. When it differs from the live
		/// value, documents were added since then and the world must update.
		/// </summary>
		protected DocManagerUpdateState addDocumentUpdateStateAtLastSessionUpdate = DocManagerUpdateState.Empty;

		/// <summary>
		/// Replaced with a new state object by every OnUpdated. PlayCommand compares the object
		/// before and after a call to learn whether a session update ran in between.
		/// </summary>
		protected SessionUpdateState currentSessionUpdateState = SessionUpdateState.CreateSessionUpdateState();

		/// <summary>
		/// Set just before CommandCompleted and CommandFinalized fire and reset to null right
		/// after. Handlers can still see the finished command even though CurrentCommand is already
		/// null.
		/// </summary>
		public ICommand CommittedCommand { get; protected set; }

		/// <summary>
		/// Name and task pairs queued by AppendCommand while CommandCompleted handlers run.
		/// RunDeferredAppendedCommands executes them afterwards, each as its own appended frame.
		/// </summary>
		protected List<Tuple<string, Task>> deferredCommands = new List<Tuple<string, Task>>();

		protected Flag runningDeferredCommands = new Flag(false);

		/// <summary>
		/// True while the commands appended during CommandCompleted are being run.
		/// </summary>
		public bool IsDeferredCommand
		{
			get { return this.runningDeferredCommands; }
		}

		/// <summary>
		/// True only while CommandCompleted handlers run inside OnCommandCompleted. AppendCommand
		/// reads it to decide whether to defer.
		/// </summary>
		protected Flag inCommandCompleted = new Flag(false);

		/// <summary>
		/// One-shot actions queued by WhenCommandCompleted. The list is locked on itself and
		/// drained at the start of the next OnCommandCompleted.
		/// </summary>
		protected readonly List<Action> whenCompletedActions = new List<Action>();

		protected static bool isJournalExitingApp = false;

		/// <summary>
		/// Set to true by each successful CallCommand. It is set to false when a
		/// NotPossibleException during Apply is handled without being rethrown.
		/// </summary>
		protected bool isJournalApplySuccessful = true;

		protected static readonly object writeWaitLineLock = new object();

		public static bool IsExitingApp
		{
			get
			{
				return SessionCore.isJournalExitingApp;
			}
			set
			{
				SessionCore.isJournalExitingApp = value;
			}
		}

		public event EventHandler<CommandSTUpdateEventArgs> CommandUpdateShareTopology;

		protected void OnCommandUpdateShareTopology(CommandSTUpdateEventArgs e)
		{
			if (this.CommandUpdateShareTopology != null)
			{
				this.CommandUpdateShareTopology(this, e);
			}
		}

		/// <summary>
		/// The setter also sets UndoManagerBase.DebugAssertOnAddUndoAction, turning it on at level
		/// zero and off at every other level. Methods that clear that flag for a while save the old
		/// value and restore it afterwards. Assigning the current value returns early and leaves
		/// the undo manager's flag untouched.
		/// </summary>
		public virtual int NestingLevel
		{
			get
			{
				return this.nestingLevel;
			}
			protected set
			{
				if (this.nestingLevel == value)
				{
					return;
				}
				this.nestingLevel = value;
				UndoManagerBase.Instance.DebugAssertOnAddUndoAction = (this.nestingLevel == 0);
			}
		}

		public virtual bool ApiCommandIsInProgress
		{
			get
			{
				return this.inApiCommand;
			}
			protected set
			{
				this.inApiCommand = value;
			}
		}

		protected int nestingLevel = 0;
		/// <summary>
		/// The setter runs under writeWaitLineLock, so the journal wait line is written at most
		/// once for each clearing and never at the same moment as another assignment.
		/// </summary>
		public virtual ICommand CurrentCommand
		{
			get
			{
				return this.currentCommand;
			}
			protected set
			{
				lock (SessionCore.writeWaitLineLock)
				{
					this.currentCommand = value;
					if (this.currentCommand == null)
					{
						if (SessionCore.writeWaitLineToJournal)
						{
							this.CoreDoWriteWaitLineToJournal();
						}
					}
				}
			}
		}

		public event EventHandler<CommandCommittedEventArgs> CommandCompleted;

		/// <summary>
		/// Raises CommandCompleted directly. It skips the when-completed actions, the session-data
		/// building and the deferred commands that OnCommandCompleted adds around the same event.
		/// </summary>
		protected void FireCommandCompleted(CommandCommittedEventArgs args)
		{
			if (this.CommandCompleted != null)
			{
				this.CommandCompleted(this, args);
			}
		}

		/// <summary>
		/// Runs in four steps: the queued when-completed actions, session-data completion, the
		/// CommandCompleted handlers with inCommandCompleted set, and then the commands those
		/// handlers deferred. The last three steps share one SessionUpdatedDataBuilding scope.
		/// </summary>
		protected void OnCommandCompleted(CommandCommittedEventArgs e)
		{
			lock (this.whenCompletedActions)
			{
				if (this.whenCompletedActions.Count > 0)
				{
					// The queue is copied and cleared before any action runs. An action that calls
					// WhenCommandCompleted re-enters the lock on the same thread and queues itself
					// for the next completion instead of this loop.
					Action[] array = this.whenCompletedActions.ToArray();
					this.whenCompletedActions.Clear();
					foreach (Action action in array)
					{
						action();
					}
				}
			}
			using (new SessionUpdatedData.SessionUpdatedDataBuilding())
			{
				// Tells the session data whether appended commands are still waiting to run after
				// the handlers.
				SessionUpdatedData.CompleteSessionUpdatedData(this.deferredCommands.Count > 0);
				if (this.CommandCompleted != null)
				{
					// The flag is set only for the duration of the handlers, so AppendCommand
					// calls made by them are deferred instead of being nested inside the
					// completion.
					using (new SetFlag(this.inCommandCompleted, true, true))
					{
						this.CommandCompleted(this, e);
					}
				}
				// Runs inside the same building scope, so the deferred frames belong to the same
				// session-data pass.
				this.RunDeferredAppendedCommands();
			}
		}

		public event EventHandler<CommandFinalizedEventArgs> CommandFinalized;

		protected void OnCommandFinalized(CommandFinalizedEventArgs e)
		{
			if (this.CommandFinalized != null)
			{
				this.CommandFinalized(this, e);
			}
		}

		public event EventHandler CommandAborted;

		protected void OnCommandAborted(EventArgs e)
		{
			if (this.CommandAborted != null)
			{
				this.CommandAborted(this, e);
			}
		}

		/// <summary>
		/// The subscription is tied to the subscriber's lifetime: the handler is removed when the
		/// subscriber raises Disposed. HandlePreUpdated, HandleUpdated and
		/// HandleCommandPlayCompleted follow the same pattern.
		/// </summary>
		public void HandleCommandAborted(INotifyDisposed subscriber, EventHandler handler)
		{
			Argument.IsNotNull("subscriber", subscriber);
			Argument.IsNotNull("handler", handler);
			this.CommandAborted += handler;
			subscriber.Disposed += delegate (object s, EventArgs e)
			{
				this.CommandAborted -= handler;
			};
		}

		public event EventHandler<CancelEventArgs> BeforeCommitChanges;

		protected void OnBeforeCommitChanges(CancelEventArgs e)
		{
			if (this.BeforeCommitChanges != null)
			{
				this.BeforeCommitChanges(this, e);
			}
		}

		public event EventHandler<NominalBodyTrackingEventArgs> NominalBodyTrackingUpdated;

		protected void OnNominalBodyTrackingUpdated(NominalBodyTrackingEventArgs e)
		{
			if (this.NominalBodyTrackingUpdated != null)
			{
				this.NominalBodyTrackingUpdated(this, e);
			}
		}

		public event EventHandler<NominalBodyTrackingEventArgs> CommandApplyNominalBodyTracking;

		private void OnCommandApplyNominalBodyTracking(NominalBodyTrackingEventArgs e)
		{
			if (this.CommandApplyNominalBodyTracking != null)
			{
				this.CommandApplyNominalBodyTracking(this, e);
			}
		}

		public event EventHandler<BeforeExecuteEventArgs> BeforeExecuteCommand;

		protected void OnBeforeExecuteCommand(BeforeExecuteEventArgs e)
		{
			if (this.BeforeExecuteCommand != null)
			{
				this.BeforeExecuteCommand(this, e);
			}
		}

		public event EventHandler<CommandCompletedEventArgs> InnerCommandCompleted;

		protected void OnInnerCommandCompleted(CommandCompletedEventArgs e)
		{
			if (this.InnerCommandCompleted != null)
			{
				this.InnerCommandCompleted(this, e);
			}
		}

		public event EventHandler BeforeApplyCommand;

		protected void OnBeforeApplyCommand(EventArgs e)
		{
			if (this.BeforeApplyCommand != null)
			{
				this.BeforeApplyCommand(this, e);
			}
		}

		public void OnBodySuppressed()
		{
			BodiesSuppressed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// A null task is ignored. Queued tasks run at the next OnCommandCompleted, whether the
		/// commit succeeded or failed. AbortCommand does not run them, so they stay queued across
		/// an abort.
		/// </summary>
		public void WhenCommandCompleted(Action task)
		{
			if (task == null)
			{
				return;
			}
			lock (this.whenCompletedActions)
			{
				this.whenCompletedActions.Add(task);
			}
		}

		public virtual IEvalContext OpenDocument(string path)
		{
			return this.OpenDocument(path, null);
		}

		/// <summary>
		/// Loads a package through LoadDocumentFromFile with the shared FilePackageDatabase and
		/// reports each recorded SerializationError as a status message. A SaveLoadException is
		/// reported and turns into a null result. Any other exception reaches the caller.
		/// </summary>
		public virtual IEvalContext OpenDocument(string path, SaveLoadOptions options)
		{
			PathArgument.IsValid("path", path);
			// The two runtime flags are reset before loading, so afterwards they describe only
			// this load.
			RuntimeHelper.PhysicsObjectsWereRemoved = false;
			RuntimeHelper.SheetMetalPropertiesHaveBeenRemoved = false;
			IEvalContext result;
			try
			{
				SessionCore.LoadDocumentFromFile loadDocumentFromFile = new SessionCore.LoadDocumentFromFile(this, FilePackageDatabase.Instance, null);
				loadDocumentFromFile.LoadDocument(path, options, out result);
				foreach (SerializationError serializationError in SerializationError.Errors)
				{
					SessionCore.SessionHelper.ReportStatus(serializationError.Message, serializationError.Type);
				}
			}
			catch (SaveLoadException exception)
			{
				SessionCore.SessionHelper.ReportSaveLoadException(exception);
				result = null;
			}
			return result;
		}

		public static ImportModelerBody ModelerBodyImporter
		{
			get
			{
				return SessionCore._bodyImporter;
			}
		}

		public event EventHandler PreUpdated;

		public void HandlePreUpdated(INotifyDisposed subscriber, EventHandler handler)
		{
			Argument.IsNotNull("subscriber", subscriber);
			Argument.IsNotNull("handler", handler);
			this.PreUpdated += handler;
			subscriber.Disposed += delegate (object s, EventArgs e)
			{
				this.PreUpdated -= handler;
			};
		}

		public event UpdatedEventHandler Updated;

		/// <summary>
		/// With the debug key set, nothing happens at all, including the snapshots that
		/// WorldNeedsUpdate relies on. Otherwise a new update state and fresh snapshots are taken
		/// first. The configuration update and the PreUpdated and Updated events follow only when
		/// UpdateAnimation returns false.
		/// </summary>
		protected void OnUpdated(UpdatedEventArgs e)
		{
			if (DebugKeys.ContainsKey(DebugKeys.DebugDisableSessionUpdate))
			{
				return;
			}
			this.CreateSessionUpdateState();
			SessionCore.SessionHelper.DebugOnUpdated();
			this.nonUndoableUpdateStateOfAllDocumentsAtLastSessionUpdate = Document.NonUndoableUpdateStateOfAllDocuments;
			this.addDocumentUpdateStateAtLastSessionUpdate = DocManager.Instance.AddUpdateState;
			// The level-zero snapshot advances only outside nested frames, which is how
			// WorldNeedsUpdate tells nested updates apart from top-level ones.
			if (this.NestingLevel == 0)
			{
				this.nonUndoableUpdateStateOfAllDocumentsAtLevelZeroLastSessionUpdate = Document.NonUndoableUpdateStateOfAllDocuments;
			}
			if (!SessionCore.SessionHelper.UpdateAnimation(e))
			{
				OblaLio.Configurations.ConfigurationDerivedDocument.UpdateAllDocuments();
				// PreUpdated always fires before Updated, and both fire while graphics are
				// suspended.
				using (SessionCore.SessionHelper.SuspendGraphics())
				{
					if (this.PreUpdated != null)
					{
						this.PreUpdated(this, e);
					}
					if (this.Updated != null)
					{
						this.Updated(this, e);
					}
				}
			}
		}

		public void HandleUpdated(INotifyDisposed subscriber, UpdatedEventHandler handler)
		{
			Argument.IsNotNull("subscriber", subscriber);
			Argument.IsNotNull("handler", handler);
			this.Updated += handler;
			subscriber.Disposed += delegate (object s, EventArgs e)
			{
				this.Updated -= handler;
			};
		}

		public event EventHandler<SessionRollEventArgs> Rolling;

		protected void OnRolling(SessionRollEventArgs e)
		{
			if (this.Rolling != null)
			{
				this.Rolling(this, e);
			}
		}

		public event EventHandler<SessionRollEventArgs> Rolled;

		public event EventHandler BodiesSuppressed;

		protected void OnRolled(SessionRollEventArgs e)
		{
			if (this.Rolled != null)
			{
				this.Rolled(this, e);
			}
		}

		/// <summary>
		/// Only the outermost roll notifies. For example, StartRoll, StartRoll, EndRoll, EndRoll
		/// raises Rolling once at the first start and Rolled once at the last end. The undo manager
		/// hears about the roll before the session's Rolling event, and EndRoll reverses that
		/// order.
		/// </summary>
		protected void StartRoll(RollEventType rollEventType, RollDirection rollDirection)
		{
			int previousNesting = this.rollingNesting;
			this.rollingNesting = previousNesting + 1;
			if (0 == previousNesting)
			{
				UndoManagerOnRolling(rollDirection);
				this.OnRolling(new SessionRollEventArgs(rollEventType, rollDirection));
			}
		}

		protected void EndRoll(RollEventType rollEventType, RollDirection rollDirection)
		{
			SessionCore session = this;
			// Decrements before testing, so the events fire only when the count returns to zero.
			int nesting = this.rollingNesting - 1;
			session.rollingNesting = nesting;
			if (0 == nesting)
			{
				this.OnRolled(new SessionRollEventArgs(rollEventType, rollDirection));
				UndoManagerOnRolled(rollDirection);
			}
		}

		public SessionUpdateState CurrentSessionUpdateState
		{
			get
			{
				return this.currentSessionUpdateState;
			}
		}

		public void CreateSessionUpdateState()
		{
			this.currentSessionUpdateState = SessionUpdateState.CreateSessionUpdateState();
		}

		protected static ISessionHelper SessionHelper { get; private set; }

		/// <summary>
		/// Opens a frame. An outermost frame completes or aborts a leftover current command, logs a
		/// change, starts an undo step, stores recovery marks and becomes CurrentCommand. A nested
		/// frame only raises NestingLevel.
		/// </summary>
		void StartCommandCore(string name, bool isCalledFromApi, bool branchCommand)
		{
			// The frame's command carries an empty task. The real work runs between StartCommand
			// and EndCommand.
			CustomCommand command = new CustomCommand(name, new Task(EmptyTask.Default), true, branchCommand);
			// Only the first API frame records its starting level. Later API frames nested inside
			// it leave that level unchanged.
			if (isCalledFromApi && !this.ApiCommandIsInProgress)
			{
				this.ApiCommandIsInProgress = true;
				this.apiCommandOuterNesting = this.NestingLevel;
			}
			// At level zero a command that is still current is handled by TerminateCurrentCommand
			// before the new frame starts.
			if (0 == this.NestingLevel && this.CurrentCommand != null)
			{
				this.TerminateCurrentCommand(command);
			}
			int nestingLevel = this.NestingLevel;
			this.NestingLevel = nestingLevel + 1;
			// Nested frames stop here, so no undo step, recovery marks or CurrentCommand change is
			// made for them.
			if (nestingLevel > 0)
			{
				return;
			}
			this.LogChange();
			UndoManagerBase.Instance.StartCommand(this.GetUndoStepNameFromCommandName(name), command, false);
			SessionCore.recoveryPoint.StoreCurrentMarks();
			this.CurrentCommand = command;
		}

		/// <summary>
		/// StartCommand that, with startFeatureTrack, also marks the frame as a feature-tracking
		/// command; EndCommand or AbortCommand with startFeatureTrack clears the mark. allowFail (a
		/// script's command, whose failure goes back to the script) opens the frame as an API call.
		/// </summary>
		public void StartCommand(string name, bool allowFail = false, bool branchCommand = false, bool startFeatureTrack = false)
		{
			this.StartCommandCore(name, allowFail, branchCommand);
			if (startFeatureTrack)
			{
				this.FromFeatureTracking = true;
				this.CurrentFeatureCommand = this.CurrentCommand;
			}
		}

		/// <summary>
		/// Reads the attribute from the command's runtime type and falls back to
		/// CommandAttribute.Default when the type has none.
		/// </summary>
		protected static CommandAttribute GetCommandAttribute(ICommand command)
		{
			return Attribute.GetCustomAttribute<CommandAttribute>(command.GetType()) ?? CommandAttribute.Default;
		}

		/// <summary>
		/// A current command of the same type is kept. Otherwise, when the new command modifies the
		/// document, the current one is completed if its attribute allows AutoComplete and aborted
		/// if not. When the new command does not modify the document, the current one stays.
		/// </summary>
		protected void TerminateCurrentCommand(ICommand command)
		{
			if (command.GetType() == this.CurrentCommand.GetType())
			{
				return;
			}
			CommandAttribute commandAttribute = SessionCore.GetCommandAttribute(command);
			if (SessionCore.GetCommandAttribute(this.CurrentCommand).AutoComplete && commandAttribute.ModifiesDocument)
			{
				this.CompleteCommand(false, false);
				return;
			}
			if (commandAttribute.ModifiesDocument)
			{
				this.AbortCommand(false, false);
				return;
			}
		}

		public void EndCommand(bool addToLastCommand = false, bool startFeatureTrack = false)
		{
			if (startFeatureTrack)
			{
				this.FromFeatureTracking = false;
				this.CurrentFeatureCommand = null;
			}
			this.EndCommandCore(addToLastCommand);
		}

		/// <summary>
		/// Pops one nesting level first. Every frame updates changed documents and, if needed, the
		/// world. Only a frame that brings the level back to zero commits changes and the undo
		/// step, clears CurrentCommand and raises the completion events.
		/// </summary>
		void EndCommandCore(bool addToLastCommand)
		{
			int nestingLevel = this.NestingLevel;
			this.NestingLevel = nestingLevel - 1;
			try
			{
				// At level zero, outside a roll, a refusal from RetireUnusedDocuments aborts the
				// whole command instead of committing it.
				if (this.NestingLevel == 0 && !UndoManagerBase.Instance.IsRolling && !DocManager.Instance.RetireUnusedDocuments(false, true))
				{
					this.AbortCommand(false, false);
					return;
				}
				bool updateWorld;
				// A failed document update has already called Recover inside TryUpdateDocuments,
				// so this frame returns without committing.
				if (!this.TryUpdateDocuments(null, out updateWorld, false))
				{
					return;
				}
				if (this.WorldNeedsUpdate(updateWorld) && !this.UpdateWorld())
				{
					return;
				}
				if (this.NestingLevel == 0)
				{
					this.CommitChanges();
					// A null result from CommitCommand is passed to OnCommandCompleted as
					// CommandCommittedEventArgs.Failed.
					CommandCommittedEventArgs commandCommittedEventArgs = UndoManagerBase.Instance.CommitCommand(addToLastCommand, this.CurrentCommand);
					ICommand command = this.CurrentCommand;
					// CommittedCommand is set before CurrentCommand is cleared, so handlers of
					// both events can read the finished command.
					this.CommittedCommand = this.CurrentCommand;
					this.CurrentCommand = null;
					OnCommandCompleted(commandCommittedEventArgs ?? CommandCommittedEventArgs.Failed);
					// Appended frames, as used by AppendCommand and the deferred commands, raise
					// CommandCompleted but not CommandFinalized.
					if (!addToLastCommand)
					{
						OnCommandFinalized(new CommandFinalizedEventArgs(command, commandCommittedEventArgs.UndoStepAdded));
					}
					CommittedCommand = null;
				}
			}
			finally
			{
				// Runs even when a step above throws or returns early, so the API flag cannot stay
				// set after the API frame closes.
				if (this.ApiCommandIsInProgress && this.NestingLevel == this.apiCommandOuterNesting)
				{
					this.ApiCommandIsInProgress = false;
				}
			}
		}

		/// <summary>
		/// Returns false during an undo or redo roll, or when there is no current command, and true
		/// otherwise. The command's Finally(false) and Aborted notification run before state is
		/// rolled back through Recover and the undo manager.
		/// </summary>
		public bool AbortCommand(bool isCalledFromApi = false, bool startFeatureTrack = false)
		{
			if (UndoManagerBase.Instance.IsRolling)
			{
				return false;
			}
			// An abort from the API pops one nesting level. Other callers leave NestingLevel as it
			// is.
			if (isCalledFromApi && this.NestingLevel > 0)
			{
				int nestingLevel = this.NestingLevel;
				this.NestingLevel = nestingLevel - 1;
			}
			if (startFeatureTrack)
			{
				this.FromFeatureTracking = false;
				CurrentFeatureCommand = null;
			}
			if (this.CurrentCommand == null)
			{
				return false;
			}
			this.CurrentCommand.Finally(false);
			ICommandWithAbortNotification commandWithAbortNotification = this.CurrentCommand as ICommandWithAbortNotification;
			if (commandWithAbortNotification != null)
			{
				commandWithAbortNotification.Aborted();
			}
			// Checked again because Finally or Aborted may already have cleared CurrentCommand. In
			// that case recovery, the undo abort and CommandAborted are all skipped.
			if (this.CurrentCommand != null)
			{
				this.CurrentCommand = null;
				// The world is rebuilt only when Recover actually restored something.
				if (this.Recover())
				{
					this.UpdateWorld();
				}
				UndoManagerBase.Instance.AbortCommand();
				SessionCore.SessionHelper?.SetNewJournalStep();
				this.OnCommandAborted(EventArgs.Empty);
			}
			if (isCalledFromApi && this.ApiCommandIsInProgress && this.NestingLevel == this.apiCommandOuterNesting)
			{
				this.ApiCommandIsInProgress = false;
			}
			return true;
		}

		/// <summary>
		/// Runs inside an undo roll with the debug assert off. It aborts any script, restores the
		/// recovery point if it can, always clears it, and then asks the undo manager to recover to
		/// the start of the step. Future steps are dropped when the recovery point was used. The
		/// result is true when either path restored state.
		/// </summary>
		protected bool Recover()
		{
			this.StartRoll(RollEventType.Commit, RollDirection.Undo);
			bool debugAssertOnAddUndoAction = UndoManagerBase.Instance.DebugAssertOnAddUndoAction;
			bool result;
			try
			{
				SessionCore.SessionHelper.AbortScript();
				UndoManagerBase.Instance.DebugAssertOnAddUndoAction = false;
				bool newRecoveryPointUsed = false;
				if (SessionCore.recoveryPoint.Recoverable)
				{
					newRecoveryPointUsed = SessionCore.recoveryPoint.Recover();
				}
				SessionCore.recoveryPoint.Clear();
				bool recoveredToStart = UndoManagerBase.Instance.RecoverToStart();
				if (newRecoveryPointUsed)
				{
					UndoManagerBase.Instance.RemoveFutureSteps(null);
				}
				result = (recoveredToStart || newRecoveryPointUsed);
			}
			finally
			{
				this.EndRoll(RollEventType.Commit, RollDirection.Undo);
				UndoManagerBase.Instance.DebugAssertOnAddUndoAction = debugAssertOnAddUndoAction;
			}
			return result;
		}

		public void LogChange()
		{
			this.currentCommandId++;
		}

		public bool CompleteCommand(bool updateWorld = false, bool addToLastCommand = false)
		{
			bool undoStepAdded;
			return this.CompleteCommand(updateWorld, addToLastCommand, out undoStepAdded);
		}

		/// <summary>
		/// Plays the current command's Complete step. On success it commits changes and the undo
		/// step unless a BeforeCommitChanges handler cancels. On failure it aborts the undo step,
		/// updates the world and beeps. In both cases it finalizes the command, clears
		/// CurrentCommand and the recovery point, starts a new journal step and raises
		/// CommandCompleted. CommandFinalized is raised only on success.
		/// </summary>
		public bool CompleteCommand(bool updateWorld, bool addToLastCommand, out bool undoStepAdded)
		{
			// A pending sheet-metal text update forces a world update even when the caller did not
			// ask for one.
			if (!updateWorld && SessionCore.SessionHelper.IsSheetMetalTextUpdatePending)
			{
				updateWorld = true;
			}
			// With no current command there is nothing to play. An update can still run, but the
			// result is false with no undo step.
			if (this.CurrentCommand == null)
			{
				if (updateWorld)
				{
					this.UpdateWorld();
				}
				undoStepAdded = false;
				return false;
			}
			// Marks are taken only when none were stored earlier, so marks from StartCommandCore
			// are kept.
			if (SessionCore.recoveryPoint.IsEmpty)
			{
				SessionCore.recoveryPoint.Mark();
			}
			bool succeeded = this.PlayCommand(this.CurrentCommand, CommandActions.Complete, updateWorld, false);
			CommandCommittedEventArgs commandCommittedEventArgs;
			ICommand originalCommand;
			if (succeeded)
			{
				CancelEventArgs cancelEventArgs = new CancelEventArgs();
				this.OnBeforeCommitChanges(cancelEventArgs);
				// A cancel goes through AbortCommand, which calls Finally(false) and raises
				// CommandAborted. No completion events follow.
				if (cancelEventArgs.Cancel)
				{
					this.AbortCommand(false, false);
					undoStepAdded = false;
					return false;
				}
				ICommandWithNominalBodyTracking commandWithNominalBodyTracking = this.CurrentCommand as ICommandWithNominalBodyTracking;
				if (commandWithNominalBodyTracking != null)
				{
					this.OnNominalBodyTrackingUpdated(new NominalBodyTrackingEventArgs(commandWithNominalBodyTracking.NominalBodyTracker));
					// The tracker is handed to handlers once and then cleared from the command.
					commandWithNominalBodyTracking.NominalBodyTracker = null;
				}
				this.CommitChanges();


				commandCommittedEventArgs = UndoManagerBase.Instance.CommitCommand(addToLastCommand, this.CurrentCommand);
			}
			else
			{
				UndoManagerBase.Instance.AbortCommand();
				this.UpdateWorld();
				commandCommittedEventArgs = CommandCommittedEventArgs.Failed;
				SessionCore.SessionHelper.BeepPlayConditionally();
			}
			originalCommand = this.CurrentCommand;
			this.CurrentCommand.Finally(succeeded);
			this.CommittedCommand = this.CurrentCommand;
			this.CurrentCommand = null;
			SessionCore.recoveryPoint.Clear();
			SessionCore.SessionHelper.SetNewJournalStep();
			// A status report is made only when the commit actually added an undo step.
			if (commandCommittedEventArgs.UndoStepAdded)
			{
				this.ReportCommandResultToStatus(originalCommand);
			}
			this.OnCommandCompleted(commandCommittedEventArgs);
			if (succeeded)
			{
				this.OnCommandFinalized(new CommandFinalizedEventArgs(originalCommand, commandCommittedEventArgs.UndoStepAdded));
			}
			CommittedCommand = null;
			undoStepAdded = commandCommittedEventArgs.UndoStepAdded;
			return succeeded;
		}

		protected abstract void ReportCommandResultToStatus(ICommand command);

		/// <summary>
		/// Never true during a roll, even when forced. Otherwise it is true when forced, when
		/// non-undoable state or the set of added documents changed since the last update, or when
		/// the current command closes a window. Example: an update inside a nested frame refreshes
		/// the first snapshot but not the level-zero one, so back at level zero the world still
		/// updates once more.
		/// </summary>
		protected bool WorldNeedsUpdate(bool updateWorld)
		{
			if (UndoManagerBase.Instance.IsRolling)
			{
				return false;
			}
			if (updateWorld)
			{
				return true;
			}
			ObjectId nonUndoableUpdateStateOfAllDocuments = Document.NonUndoableUpdateStateOfAllDocuments;
			if (this.nonUndoableUpdateStateOfAllDocumentsAtLastSessionUpdate != nonUndoableUpdateStateOfAllDocuments)
			{
				return true;
			}
			if (this.addDocumentUpdateStateAtLastSessionUpdate != DocManager.Instance.AddUpdateState)
			{
				return true;
			}
			if (this.NestingLevel == 0 && this.nonUndoableUpdateStateOfAllDocumentsAtLevelZeroLastSessionUpdate != nonUndoableUpdateStateOfAllDocuments)
			{
				return true;
			}
			return this.CurrentCommand is ICloseWindowCommand;
		}

		/// <summary>
		/// Returns true when DoUpdateWorld finishes. If it throws, the error is traced, state is
		/// recovered and the world is rebuilt once more when recovery restored anything, and the
		/// result is false. An exception from that second attempt is rethrown. The caller's
		/// debug-assert flag is restored in every case.
		/// </summary>
		protected bool UpdateWorld()
		{
			UndoManagerBase instance = UndoManagerBase.Instance;
			bool debugAssertOnAddUndoAction = instance.DebugAssertOnAddUndoAction;
			bool result;
			try
			{
				instance.DebugAssertOnAddUndoAction = false;
				try
				{
					this.DoUpdateWorld();
					result = true;
				}
				catch (Exception ex)
				{
					Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
					Trace.WriteLine("Current stacktrace: ");
					// Failure to capture the stack trace is ignored so that recovery still runs.
					try
					{
						Trace.WriteLine(new StackTrace(true).ToString());
					}
					catch (Exception)
					{
					}
					string text = string.Empty;
					// Building the command description can itself throw. The trace then falls back
					// to the plain message.
					try
					{
						if (this.CurrentCommand != null)
						{
							text = string.Format("{0} : '{1}'", this.CurrentCommand.GetType().Name, this.CurrentCommand.Name);
						}
					}
					catch (Exception)
					{
						text = string.Empty;
					}
					if (string.IsNullOrEmpty(text))
					{
						Trace.WriteLine("Session.UpdateWorld - unhandled exception - rolling back.");
					}
					else
					{
						Trace.WriteLine(text + ": Session.UpdateWorld - unhandled exception - rolling back.");
					}
					try
					{
						if (this.Recover())
						{
							this.DoUpdateWorld();
						}
					}
					catch (Exception ex2)
					{
						Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex2));
						Trace.WriteLine("Session.UpdateWorld - failed to recover from unhandled exception.");
						throw;
					}
					result = false;
				}
			}
			finally
			{
				instance.DebugAssertOnAddUndoAction = debugAssertOnAddUndoAction;
			}
			return result;
		}

		protected abstract void CoreDoWriteWaitLineToJournal();

		/// <summary>
		/// Does nothing during a roll. Otherwise it creates undo actions for modified undoables and
		/// records in the recovery point which kinds were marked.
		/// </summary>
		protected void CommitChanges()
		{
			if (UndoManagerBase.Instance.IsRolling)
			{
				return;
			}
			RecoveryOptions recoveryOptions = this.CreateUndoMarksForModifiedUndoables(false);
			if (recoveryOptions != RecoveryOptions.None)
			{
				SessionCore.recoveryPoint.Mark(recoveryOptions);
			}
		}

		/// <summary>
		/// Calls the command and then decides whether the world needs an update. The update is
		/// needed when forced, when documents changed, when a failed command had already made
		/// changes, or when a failed command ran a session update part way. A failed world update
		/// turns the result into false. When the outermost play ends, CommandPlayCompleted fires,
		/// even if an exception was thrown.
		/// </summary>
		protected bool PlayCommand(ICommand command, CommandActions actions, bool forceUpdateWorld, bool changesWereAlreadyMade = false)
		{
			Interlocked.Increment(ref  this.playCommandLevel);
			UndoManagerBase instance = UndoManagerBase.Instance;
			bool debugAssertOnAddUndoAction = instance.DebugAssertOnAddUndoAction;
			bool result;
			try
			{
				instance.DebugAssertOnAddUndoAction = false;
				bool updateWorld = forceUpdateWorld;
				StringBuilder stringBuilder = null;
				if (DebugKeys.ContainsKey(DebugKeys.DebugTrackSessionUpdates))
				{
					stringBuilder = new StringBuilder();
					stringBuilder.AppendFormat("changesWereAlreadyMade={0}, initial updateWorld={1}", changesWereAlreadyMade, updateWorld);
				}
				// Reference captured so that an OnUpdated run during the call can be detected
				// afterwards.
				SessionUpdateState sessionUpdateStateBeforeCommand = this.CurrentSessionUpdateState;
				bool succeeded = this.CallCommand(command, actions);
				if (stringBuilder != null)
				{
					stringBuilder.AppendFormat(", succeeded={0}", succeeded);
				}
				if (succeeded)
				{
					ICommandWithNominalBodyTracking commandWithNominalBodyTracking = command as ICommandWithNominalBodyTracking;
					if (commandWithNominalBodyTracking != null && commandWithNominalBodyTracking.NominalBodyTracker != null)
					{
						this.OnCommandApplyNominalBodyTracking(new NominalBodyTrackingEventArgs(commandWithNominalBodyTracking.NominalBodyTracker));
					}
					// On the skip path documents are not updated here. It only checks whether any
					// document still needs an update and, if so, forces a world update.
					if (this.CanSkipGlobalDefinitionUpdates(command, actions))
					{
						foreach (IDocument document in SessionCore.DocumentsWithContents)
						{
							if (document.NeedsUpdate)
							{
								updateWorld = true;
								break;
							}
						}
					}
					else
					{
						bool docsWereChanged;
						// A failed update turns success into false. TryUpdateDocuments has already
						// recovered state by then.
						if (this.TryUpdateDocuments(stringBuilder, out docsWereChanged, true))
						{
							if (docsWereChanged)
							{
								updateWorld = true;
							}
						}
						else
						{
							succeeded = false;
						}
					}
				}
				if (!succeeded && changesWereAlreadyMade)
				{
					updateWorld = true;
				}
				// A failure that still ran a session update part way, for example through a nested
				// command, forces a rebuild so the world matches the rolled-back documents.
				if (!updateWorld && !succeeded && this.CurrentSessionUpdateState != sessionUpdateStateBeforeCommand && !instance.IsRolling)
				{
					if (stringBuilder != null)
					{
						stringBuilder.AppendFormat(", re-updating world because a nested command was cancelled", new object[0]);
					}
					updateWorld = true;
				}
				if (this.WorldNeedsUpdate(updateWorld) && !this.UpdateWorld())
				{
					succeeded = false;
				}
				result = succeeded;
			}
			finally
			{
				instance.DebugAssertOnAddUndoAction = debugAssertOnAddUndoAction;
				// Plays can nest, so CommandPlayCompleted fires only when the count falls back to
				// zero.
				int playLevel = Interlocked.Decrement(ref this.playCommandLevel);
				if (playLevel == 0)
				{
					this.OnCommandPlayCompleted(EventArgs.Empty);
				}
			}
			return result;
		}

		public event EventHandler CommandPlayCompleted;

		protected void OnCommandPlayCompleted(EventArgs e)
		{
			if (this.CommandPlayCompleted != null)
			{
				this.CommandPlayCompleted(this, e);
			}
		}

		public void HandleCommandPlayCompleted(INotifyDisposed subscriber, EventHandler handler)
		{
			Argument.IsNotNull("subscriber", subscriber);
			Argument.IsNotNull("handler", handler);
			this.CommandPlayCompleted += handler;
			subscriber.Disposed += delegate (object s, EventArgs e)
			{
				this.CommandPlayCompleted -= handler;
			};
		}

		/// <summary>
		/// Takes the write traversal lock, drops pending update invokers so they will not repeat
		/// this work, updates every evaluation context and then raises OnUpdated with the Do
		/// originator.
		/// </summary>
		protected void DoUpdateWorld()
		{
			using (new Document.TraversalLock(LockType.Write))
			{
				this.DeregisterAllPendingUpdates();
				// With the ValdanoMark option, contexts get a full update only at nesting level
				// zero. Without it they always get one.
				if (IncubatorOptions.ValdanoMark)
				{
					SessionCore.UpdateContexts(this.NestingLevel == 0);
				}
				else
				{
					SessionCore.UpdateContexts(true);
				}
				this.OnUpdated(new UpdatedEventArgs(UpdatedOriginator.Do));
			}
		}

		/// <summary>
		/// Updates each open evaluation context and then the configuration-derived documents,
		/// passing the same flag to both.
		/// </summary>
		protected internal static void UpdateContexts(bool updateWorld = false)
		{
			foreach (IEvalContext context in SessionCore.EvalContexts)
			{
				context.Update(updateWorld);
			}
			OblaLio.Configurations.ConfigurationDerivedDocument.UpdateAllEvalContexts(updateWorld);
		}

		protected static IEnumerable<IEvalContext> EvalContexts
		{
			get
			{
				return DocManager.Instance.EvalContexts;
			}
		}

		protected static ICollection<IDocument> DocumentsWithContents
		{
			get
			{
				return DocManager.Instance.DocumentsWithContents;
			}
		}

		/// <summary>
		/// Adds undo actions that capture modified state and returns which recovery options were
		/// marked. With force set, the modeler and all transaction undoables are marked; otherwise
		/// only the documents are, plus the modeler and document-related undoables
		/// when the command cannot be merged.
		/// </summary>
		protected RecoveryOptions CreateUndoMarksForModifiedUndoables(bool forceModelerUndoMark)
		{
			RecoveryOptions recoveryOptions = RecoveryOptions.None;
			// In the forced path, any marked undoable adds both the Documents and the
			// DocumentRelated options together.
			if (forceModelerUndoMark)
			{
				if (SessionCore.CreateModelerUndoMark())
				{
					recoveryOptions |= RecoveryOptions.Modeler;
				}
				foreach (IUndoable undoable in Transaction.WalkAllUndoables(RecoveryOptions.Documents | RecoveryOptions.DocumentRelated))
				{
					if (SessionCore.CreateUndoableUndoMark(undoable))
					{
						recoveryOptions |= (RecoveryOptions.Documents | RecoveryOptions.DocumentRelated);
					}
				}
			}
			else
			{
				foreach (IDocument doc in DocManager.Instance.WalkDocuments(DocumentStates.All))
				{
					if (SessionCore.CreateUndoableUndoMark(doc))
					{
						recoveryOptions |= RecoveryOptions.Documents;
					}
				}
				// Modeler and document-related marks are skipped while the command uses background
				// loading and for replay commands. Example: one modified document in a
				// non-mergeable command yields Documents, plus Modeler and DocumentRelated when
				// those marks succeed.
				if (!SessionCore.CommandUsesBackgroundLoading && SessionCore.NonMergeableCommandIsInProgress && !(this.CurrentCommand is IReplayCommand))
				{
					if (SessionCore.CreateModelerUndoMark())
					{
						recoveryOptions |= RecoveryOptions.Modeler;
					}
					foreach (IUndoable undoable in UndoManagerBase.Instance.WalkDocumentRelatedUndoablesOnly(false))
					{
						if (SessionCore.CreateUndoableUndoMark(undoable))
						{
							recoveryOptions |= RecoveryOptions.DocumentRelated;
						}
					}
				}
			}
			return recoveryOptions;
		}

		/// <summary>
		/// False when the undo manager is not initialized, which means no command counts as
		/// non-mergeable then.
		/// </summary>
		protected static bool NonMergeableCommandIsInProgress
		{
			get
			{
				return UndoManagerBase.Instance.IsInitialized && !UndoManagerBase.Instance.CommandIsMergeable;
			}
		}

		/// <summary>
		/// Setting the flag to true also marks the current command as non-mergeable. Setting it
		/// back to false does not remove that mark.
		/// </summary>
		protected static bool CommandUsesBackgroundLoading
		{
			get
			{
				return commandUsesBackgroundLoading;
			}
			set
			{
				SessionCore.commandUsesBackgroundLoading = value;
				if (value)
				{
					UndoManagerBase.Instance.MarkCurrentCommandAsNonMergeable();
				}
			}
		}

		/// <summary>
		/// Runs the requested Prepare, Apply and Complete steps one level deeper, with modeler
		/// interrupts enabled. It returns true on success and also for CommandActions.None.
		/// Failures within the rethrow threshold are reported, then state is recovered and the
		/// result is false. Deeper failures propagate to the enclosing call.
		/// </summary>
		protected bool CallCommand(ICommand command, CommandActions actions)
		{
			UndoManagerBase instance = UndoManagerBase.Instance;
			bool debugAssertOnAddUndoAction = instance.DebugAssertOnAddUndoAction;
			try
			{
				if (actions == CommandActions.None)
				{
					return true;
				}
				// The call counts as outermost only when it is made at nesting level zero. Only
				// such calls are journaled.
				bool isOutermost = true;
				if (this.NestingLevel > 0)
				{
					isOutermost = false;
				}
				int nestingLevel = this.NestingLevel;
				this.NestingLevel = nestingLevel + 1;
				bool journaledBeforeExecuted = true;
				try
				{
					IJournalCommand journalCommand = command as IJournalCommand;
					if (journalCommand != null)
					{
						journaledBeforeExecuted = journalCommand.IsJournaledBeforeExecuted;
					}
					bool prepare = (actions & CommandActions.Prepare) != CommandActions.None;
					bool apply = (actions & CommandActions.Apply) != CommandActions.None;
					bool complete = (actions & CommandActions.Complete) != CommandActions.None;
					// Commands journaled before execution are written here. The others are written
					// only after Complete succeeds, further down.
					if (complete && isOutermost && journaledBeforeExecuted)
					{
						SessionCore.SessionHelper.DoJournalCommand(command);
					}
					if (apply)
					{
						this.deferredStatus = null;
					}
					bool allowInterrupts = DefaultModeler.Modeler.Settings.AllowInterrupts;
					DefaultModeler.Modeler.Settings.AllowInterrupts = true;
					try
					{
						// The abort check runs before and after the steps, so a command aborted
						// during its own steps still fails.
						if (command.IsAborted)
						{
							throw CommandException.Create(Resources.CommandTerminated);
						}
						if (prepare)
						{
							command.Prepare();
						}
						if (apply)
						{
							this.OnBeforeApplyCommand(EventArgs.Empty);
							command.Apply();
						}
						if (complete)
						{
							command.Complete();
							this.OnInnerCommandCompleted(new CommandCompletedEventArgs(command));
						}
						if (command.IsAborted)
						{
							throw CommandException.Create(Resources.CommandTerminated);
						}
						if (complete && isOutermost && !journaledBeforeExecuted)
						{
							SessionCore.SessionHelper.DoJournalCommand(command);
						}
						if (complete && this.deferredStatus != null)
						{
							SessionCore.SessionHelper.OnCommandStatus(this.deferredStatus);
							this.deferredStatus = null;
						}
						// NestingLevel is 1 here only for a call made at level zero. A refusal
						// from RetireUnusedDocuments then fails the command.
						if (complete && this.NestingLevel == 1 && !instance.IsRolling && !DocManager.Instance.RetireUnusedDocuments(true, true))
						{
							throw CommandException.Create(Resources.CommandTerminated);
						}
						this.isJournalApplySuccessful = true;
						return true;
					}
					catch (NotPossibleException ex)
					{
						Trace.WriteLine(string.Format("Command: {0} '{1}' failed: {2}", command.GetType().Name, command.Name, ex.Message));
						CommandException ex2 = ex as CommandException;
						CommandStatusEventArgs e = (ex2 != null) ? new CommandStatusEventArgs(command, ex2.Message, ex2.OffendingObjects, ex2) : new CommandStatusEventArgs(command, ex.Message, ex);
						IRepeatedApplyCommand repeatedApplyCommand = command as IRepeatedApplyCommand;
						if (!prepare && apply && repeatedApplyCommand != null && repeatedApplyCommand.DeferStatus)
						{
							this.deferredStatus = e;
						}
						else
						{
							SessionCore.SessionHelper.OnCommandStatus(e);
						}
						if (this.NestingLevel > ((this.ApiCommandIsInProgress && !SessionCore.SessionHelper.IsScriptRunning) ? 2 : 1))
						{
							throw;
						}
						if (apply)
						{
							this.isJournalApplySuccessful = false;
						}
						// When the journal reports a match with success, the call returns true
						// without recovering state.
						if (SessionCore.SessionHelper.JournalFoundAndSuccess())
						{
							return true;
						}
					}
					catch (AssertAsException)
					{
						throw;
					}
					catch (JournalValidationException)
					{
						throw;
					}
					catch (Exception ex3)
					{
						if (this.NestingLevel > ((this.ApiCommandIsInProgress && !SessionCore.SessionHelper.IsScriptRunning) ? 2 : 1))
						{
							throw;
						}
						DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex3));
					}
					finally
					{
						DefaultModeler.Modeler.Settings.AllowInterrupts = allowInterrupts;
					}
				}
				finally
				{
					// The flag is forced off after the level is lowered, overriding the value the
					// NestingLevel setter just chose. Recover below therefore runs with it off,
					// and the outer finally restores the caller's value.
					int nestingLevel2 = this.NestingLevel;
					this.NestingLevel = nestingLevel2 - 1;
					instance.DebugAssertOnAddUndoAction = false;
				}
				// Reached only after a handled failure. During a script the script is aborted and
				// an exception is thrown instead of returning false.
				this.Recover();
				if (SessionCore.SessionHelper.IsScriptRunning)
				{
					SessionCore.SessionHelper.AbortScript();
					throw new Exception("Command failed");
				}
				return false;
			}
			finally
			{
				instance.DebugAssertOnAddUndoAction = debugAssertOnAddUndoAction;
			}
		}

		/// <summary>
		/// A command array can skip only when each of its subcommands can, checked recursively.
		/// Example: a skip subcommand followed by a skip subcommand gives true; a skip subcommand
		/// followed by a non-skip one returns false at the second; an empty array gives false.
		/// </summary>
		protected bool GetSkipUpdateAttribute(ICommand command)
		{
			ICommandArrayCommand commandArrayCommand = command as ICommandArrayCommand;
			if (commandArrayCommand == null)
			{
				return SessionCore.GetCommandAttribute(command).SkipGlobalDefinitionUpdatesOnApply;
			}
			int commandCount = 0;
			foreach (ICommand subCommand in commandArrayCommand.Commands)
			{
				if (!this.GetSkipUpdateAttribute(subCommand))
				{
					return false;
				}
				commandCount++;
			}
			// commandCount > 0 makes an empty array count as not skippable.
			return commandCount > 0;
		}

		/// <summary>
		/// Skipping applies only to nested plays or to plays without a Complete step. At level zero
		/// with Complete the result is always false, whatever the attribute says.
		/// </summary>
		protected bool CanSkipGlobalDefinitionUpdates(ICommand command, CommandActions actions)
		{
			return (this.NestingLevel != 0 || (actions & CommandActions.Complete) == CommandActions.None) && this.GetSkipUpdateAttribute(command);
		}

		/// <summary>
		/// Returns the id from before the increment, so the first registration gets 0, the next 1,
		/// and so on.
		/// </summary>
		protected int RegisterPendingUpdate(DoUpdateWorldInvoker invoker)
		{
			int result;
			lock (this.pendingUpdates)
			{
				this.pendingUpdates.Add(invoker);
				SessionCore session = this;
				int nextPendingUpdateId = session.nextPendingUpdateId;
				this.nextPendingUpdateId = nextPendingUpdateId + 1;
				result = nextPendingUpdateId;
			}
			return result;
		}

		/// <summary>
		/// The boolean result lets an invoker run its update only if it was still registered, so it
		/// runs at most once and never after DoUpdateWorld cleared the list.
		/// </summary>
		protected bool DeregisterPendingUpdate(DoUpdateWorldInvoker invoker)
		{
			bool result;
			lock (this.pendingUpdates)
			{
				result = this.pendingUpdates.Remove(invoker);
			}
			return result;
		}

		protected void DeregisterAllPendingUpdates()
		{
			lock (this.pendingUpdates)
			{
				this.pendingUpdates.Clear();
			}
		}

		protected abstract string GetUndoStepNameFromCommandName(string commandName);

		/// <summary>
		/// Looks up the recovery point's mark for this undoable, which may be null, and passes it
		/// on.
		/// </summary>
		protected static bool CreateUndoableUndoMark(IUndoable undoable)
		{
			IUndoMark undoMark = SessionCore.recoveryPoint.GetUndoMark(undoable);
			return SessionCore.DoCreateUndoableUndoMark(undoable, undoMark);
		}

		protected abstract string FindMissingPackage(string targetPath, Guid docId, Guid docVersion);

		protected abstract bool SearchForCorrectDocument(string targetPath, bool keepAsking);

		/// <summary>
		/// Calls to this method are kept only when DEBUG_TRACK_DOUBLE_MARKING is defined. Any
		/// exception from the test is swallowed.
		/// </summary>
		[Conditional("DEBUG_TRACK_DOUBLE_MARKING")]
		protected static void AssertNoUndoActionForMark(IUndoable undoable, IUndoMark targetMark)
		{
			try
			{
				UndoManagerBase.Instance.TestUndoActions<IUndoMarkUndoAction>(delegate (IUndoMarkUndoAction action)
				{
					IUndoMark targetMark2 = action.TargetMark;
					IUndoMark undoMark = targetMark;
				});
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Works under the undoable's lock when it has one. A recovery mark the undoable does not
		/// contain gives false. Otherwise a usable mark is derived from the recovery mark and an
		/// UndoDocument action is added to the command. The result is true only when that action
		/// was added.
		/// </summary>
		protected static bool DoCreateUndoableUndoMark(IUndoable undoable, IUndoMark recoveryMark)
		{
			bool result;
			using (UndoHelper.LockIfLockable(undoable))
			{
				if (recoveryMark != null && !undoable.DoesContainUndoMark(recoveryMark))
				{
					result = false;
				}
				else
				{
					IUndoMark undoMarkToUse = recoveryMark;
					if (!UndoHelper.CreateUndoMarkFromRecoveryMarkIfNeeded(undoable, recoveryMark, out undoMarkToUse))
					{
						result = false;
					}
					else
					{
						UndoManagerBase.Instance.AddUndoAction(new UndoDocument(undoable, undoMarkToUse), UndoActionType.Command);
						result = true;
					}
				}
			}
			return result;
		}

		protected static bool CreateModelerUndoMark()
		{
			IUndoMark undoMark = SessionCore.recoveryPoint.GetUndoMark(DefaultModeler.Modeler);
			return SessionCore.DoCreateModelerUndoMark(undoMark);
		}

		protected static bool DoCreateModelerUndoMark(IUndoMark recoveryMark)
		{
			// For a non-Acis modeler, a positive mark target is read as a runtime document key.
			// When that key resolves to no document, no modeler undo action is made.
			if (!DefaultModeler.IsAcis && recoveryMark != null && recoveryMark.Target > 0 && DocManager.Instance.GetDocumentByRuntimeKey((RuntimeDocumentKey)recoveryMark.Target) == null)
			{
				return false;
			}
			IModeler modeler = DefaultModeler.Modeler;
			bool result;
			// The modeler mark is created while the modeler is locked and the undoable partition
			// is active. The UndoModeler action receives the session helper.
			using (((ILockableUndoable)modeler).Lock())
			{
				using (new SetPartition(Partition.Undoable))
				{
					IUndoMark undoMarkToUse = recoveryMark;
					if (!UndoHelper.CreateUndoMarkFromRecoveryMarkIfNeeded(modeler, recoveryMark, out undoMarkToUse))
					{
						result = false;
					}
					else
					{
						UndoManagerBase.Instance.AddUndoAction(new UndoModeler(modeler, undoMarkToUse, SessionCore.SessionHelper), UndoActionType.Command);
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Updates each document that needs it, raising CommandUpdateShareTopology and, outside the
		/// service runtime and only when asked, flagging autosave. The first failure recovers state
		/// and returns false. docsWereChanged is then still true if earlier documents had already
		/// updated.
		/// </summary>
		protected bool TryUpdateDocuments(StringBuilder sb, out bool docsWereChanged, bool updateAutosave)
		{
			UndoManagerBase instance = UndoManagerBase.Instance;
			bool debugAssertOnAddUndoAction = instance.DebugAssertOnAddUndoAction;
			try
			{
				instance.DebugAssertOnAddUndoAction = false;
				docsWereChanged = false;
				int updatedCount = 0;
				foreach (IDocument document in SessionCore.DocumentsWithContents)
				{
					if (document.NeedsUpdate)
					{
						if (sb != null)
						{
							sb.AppendFormat(", changed: ({0})", document);
						}
						if (!SessionCore.UpdateDocument(document, false))
						{
							if (sb != null)
							{
								sb.AppendFormat(" (UPDATE FAILED)", new object[0]);
							}
							this.Recover();
							return false;
						}
						CommandSTUpdateEventArgs action = new CommandSTUpdateEventArgs(document);
						this.OnCommandUpdateShareTopology(action);
						updatedCount++;
						docsWereChanged = true;
						if (updateAutosave && RuntimeHelper.Current != RuntimeEnvironment.Service)
						{
							Autosave.Instance.UpdateAutosaveChangeState(document, AutosaveChangeState.Modifying);
						}
					}
				}
			}
			finally
			{
				instance.DebugAssertOnAddUndoAction = debugAssertOnAddUndoAction;
			}
			return true;
		}

		/// <summary>
		/// Returns false only for a cyclic dependency. The cycle is traced, the document recovers
		/// its own state and a beep plays. Any other exception reaches the caller.
		/// </summary>
		public static bool UpdateDocument(IDocument doc, bool force = false)
		{
			bool result;
			try
			{
				doc.Update(force);
				result = true;
			}
			catch (CyclicDependencyException ex)
			{
				SessionCore.DumpCycle(ex.Cycle);
				((IUndoable)doc).Recover();
				SessionCore.SessionHelper?.BeepPlayConditionally();
				result = false;
			}
			return result;
		}

		protected abstract SaveLoadManagerBase CreateSaveLoadManagerBase(GeometrySerializationOptions serializationOptions, Document document);

		/// <summary>
		/// Writes each definition of the cycle on its own indented trace line.
		/// </summary>
		protected static void DumpCycle(IEnumerable<IDefinition> cycle)
		{
			Trace.WriteLine("Cyclic dependency detected:");
			using (new TraceIndent())
			{
				foreach (IDefinition obj in cycle)
				{
					Trace.WriteLine(obj);
				}
			}
		}

		/// <summary>
		/// Calls are kept only in DEBUG builds. It forces a blocking collection of every
		/// generation.
		/// </summary>
		[Conditional("DEBUG")]
		protected static void ForceGarbageCollection()
		{
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
		}

		protected abstract IDocPackage OpenOldFile(string packagePath);

		/// <summary>
		/// Maps the session roll direction onto the undo manager's own enum. An unknown value
		/// throws ArgumentOutOfRangeException before any event is raised.
		/// </summary>
		protected static void UndoManagerOnRolling(RollDirection rollDirection)
		{
			UndoManagerRollEventArgs.RollDirection rollDirection2;
			switch (rollDirection)
			{
			case RollDirection.Undo:
				rollDirection2 = UndoManagerRollEventArgs.RollDirection.Undo;
				break;
			case RollDirection.Redo:
				rollDirection2 = UndoManagerRollEventArgs.RollDirection.Redo;
				break;
			case RollDirection.Indeterminate:
				rollDirection2 = UndoManagerRollEventArgs.RollDirection.Indeterminate;
				break;
			default:
				throw new ArgumentOutOfRangeException("rollDirection", rollDirection, null);
			}
			UndoManagerBase.Instance.OnRolling(new UndoManagerRollEventArgs(rollDirection2));
		}

		protected static void UndoManagerOnRolled(RollDirection rollDirection)
		{
			UndoManagerRollEventArgs.RollDirection rollDirection2;
			switch (rollDirection)
			{
			case RollDirection.Undo:
				rollDirection2 = UndoManagerRollEventArgs.RollDirection.Undo;
				break;
			case RollDirection.Redo:
				rollDirection2 = UndoManagerRollEventArgs.RollDirection.Redo;
				break;
			case RollDirection.Indeterminate:
				rollDirection2 = UndoManagerRollEventArgs.RollDirection.Indeterminate;
				break;
			default:
				throw new ArgumentOutOfRangeException("rollDirection", rollDirection, null);
			}
			UndoManagerBase.Instance.OnRolled(new UndoManagerRollEventArgs(rollDirection2));
		}

		/// <summary>
		/// In the Disco application mode, a call made from a CommandCompleted handler is queued
		/// until the handlers finish. Otherwise the task runs at once inside an appended frame,
		/// which is closed even when the task throws.
		/// </summary>
		public void AppendCommand(string name, Task task)
		{
			if (ApplicationHelperBase.Instance.IsDisco && !this.runningDeferredCommands && this.inCommandCompleted)
			{
				this.deferredCommands.Add(new Tuple<string, Task>(name, task));
				return;
			}
			this.StartCommand(name, false, false);
			try
			{
				task();
			}
			finally
			{
				this.EndCommand(true);
			}
		}

		/// <summary>
		/// Does nothing when deferred commands are already running or none are queued. The loop
		/// works on a copy, and the queue is cleared in a finally, so commands left over after an
		/// exception are dropped rather than retried.
		/// </summary>
		protected void RunDeferredAppendedCommands()
		{
			if (this.runningDeferredCommands)
			{
				return;
			}
			if (!this.deferredCommands.Any<Tuple<string, Task>>())
			{
				return;
			}
			// While this flag is set AppendCommand runs tasks directly, so commands appended by a
			// deferred task do not join this queue.
			using (new SetFlag(this.runningDeferredCommands, true, true))
			{
				try
				{
					foreach (Tuple<string, Task> tuple in this.deferredCommands.Copy<Tuple<string, Task>>())
					{
						this.StartCommand(tuple.Item1, false, false);
						try
						{
							tuple.Item2();
						}
						finally
						{
							this.EndCommand(true);
						}
					}
				}
				finally
				{
					this.deferredCommands.Clear();
				}
			}
		}

		protected abstract string FindMissingPackage(string targetPath, string filter);

		protected abstract bool AskFileNotFound(string targetPath, ref bool keepAsking);

		protected abstract LoadDocumentWorker.RestorePromptResult PromptForRestore(string prompt, bool multipleFiles);

		protected SessionCore(ISessionHelper helper)
		{
			SessionCore.CoreInstance = this;
			SessionCore.SessionHelper = helper;
		}

		/// <summary>
		/// Uses the manager's collected bodies for both loading and saving, but saves only
		/// lightweight or hybrid bodies.
		/// </summary>
		private class LightweightBodyGeometryArchiver : SessionCore.GeometryArchiverBase
		{
			protected override IList<INominalBodyDef> LoadedBodies
			{
				get
				{
					return this.Manager.SerializedBodies;
				}
			}

			protected override IList<INominalBodyDef> SavedBodies
			{
				get
				{
					return this.Manager.SerializedBodies;
				}
			}

			public LightweightBodyGeometryArchiver(PackagePartArchiverManager manager) : base(manager, DocPackagePartId.LightweightBodyGeometry)
			{
			}

			public override void Load(IDocPackagePart part)
			{
				IList<INominalBodyDef> loadedBodies = this.LoadedBodies;
				// Nothing is read when every body already has a raw form template.
				if (this.AllBodiesLoaded(loadedBodies))
				{
					return;
				}
				RawFormTemplate.LoadLightweightBodiesFromPartitions(this.Manager.Document, loadedBodies, part, ModelerBodyImporter);
			}

			public override void Save(IDocPackagePart part)
			{
				// When no body qualifies, the part receives no data.
				IEnumerable<INominalBodyDef> source = from p in this.SavedBodies
				where p.IsLightweight || p.RawFormTemplate.Body is IHybridBody
				select p;
				List<INominalBodyDef> list = source.ToList<INominalBodyDef>();
				if (list.Count > 0)
				{
					RawFormTemplate.SaveLightweightBodiesInSizedPartitions(this.Manager.SerializationOptions, list, part);
				}
			}
		}

		public class SaveLoadManagerPartial : SessionCore.SaveLoadManagerBase
		{
			public SaveLoadManagerPartial(GeometrySerializationOptions options, Document doc) : base(options, doc)
			{
			}
		}

		/// <summary>
		/// Each manager registers three archivers: lightweight geometry, part bodies and thread
		/// bodies. They all share the collectors filled during serialization.
		/// </summary>
		public abstract class SaveLoadManagerBase : PackagePartArchiverManager
		{
			public SaveLoadManagerBase(GeometrySerializationOptions options, Document doc) : base(doc)
			{
				this.serializationOptions = options;
				RegisterArchiver(new LightweightBodyGeometryArchiver(this));
				RegisterArchiver(new SinglePartFileBodyGeometryArchiver(this));
				RegisterArchiver(new SinglePartFileThreadBodyGeometryArchiver(this));
			}

			public GeometrySerializationOptions SerializationOptions
			{
				get
				{
					return this.serializationOptions;
				}
			}

			/// <summary>
			/// Empty until SetupSerializer creates the collectors, and afterwards the list
			/// collected by the latest serializer.
			/// </summary>
			public IList<INominalBodyDef> SerializedBodies
			{
				get
				{
					if (this.bodiesCollector != null)
					{
						return this.bodiesCollector.ObjectList;
					}
					return EmptyList<INominalBodyDef>.Default;
				}
			}

			public IList<INominalThreadDef> SerializedThreads
			{
				get
				{
					if (this.threadCollector != null)
					{
						return this.threadCollector.ObjectList;
					}
					return EmptyList<INominalThreadDef>.Default;
				}
			}

			public IList<IMeshDef> SerializedMeshes
			{
				get
				{
					if (this.meshesCollector != null)
					{
						return this.meshesCollector.ObjectList;
					}
					return EmptyList<IMeshDef>.Default;
				}
			}

			/// <summary>
			/// Fresh collectors are made on each setup, so the lists hold only objects seen by the
			/// current serialization. They are attached before the base setup runs.
			/// </summary>
			protected internal override void SetupSerializer(XmlFieldSerializer serializer)
			{
				this.bodiesCollector = new XmlSerializationCollector<INominalBodyDef>();
				this.threadCollector = new XmlSerializationCollector<INominalThreadDef>();
				this.meshesCollector = new XmlSerializationCollector<IMeshDef>();
				serializer.TrackObjects<INominalBodyDef>(this.bodiesCollector);
				serializer.TrackObjects<INominalThreadDef>(this.threadCollector);
				serializer.TrackObjects<IMeshDef>(this.meshesCollector);
				base.SetupSerializer(serializer);
			}

			/// <summary>
			/// The package is completed in the database before the base notification runs. Sealed
			/// so that derived managers keep this order.
			/// </summary>
			protected override sealed void OnDocumentSaved(IDocPackage package)
			{
				FilePackageDatabase.CompletePackage(package);
				base.OnDocumentSaved(package);
			}

			protected GeometrySerializationOptions serializationOptions;

			protected XmlSerializationCollector<INominalBodyDef> bodiesCollector;

			protected XmlSerializationCollector<INominalThreadDef> threadCollector;

			protected XmlSerializationCollector<IMeshDef> meshesCollector;
		}

		public abstract class GeometryArchiverBase : PackagePartArchiver
		{
			/// <summary>
			/// Returns a new converting view over the manager's thread list on each access.
			/// </summary>
			protected IList<INominalBodyDef> SerializedThreadsAsNomBodies
			{
				get
				{
					return new ListConverter<INominalThreadDef, INominalBodyDef>(this.Manager.SerializedThreads);
				}
			}

			protected SessionCore.SaveLoadManagerBase Manager
			{
				get
				{
					return (SessionCore.SaveLoadManagerBase)base.Manager;
				}
			}

			protected virtual bool CheckAlreadyLoaded(INominalBodyDef nomBodyDef)
			{
				return nomBodyDef.RawFormTemplate != null;
			}

			protected bool AllBodiesLoaded(IList<INominalBodyDef> bodies)
			{
				// A null or empty list counts as loaded. Otherwise every body must pass
				// CheckAlreadyLoaded. Example: three bodies with one missing its template gives
				// false.
				return bodies == null || bodies.Count == 0 || CollectionHelper.TestAll<INominalBodyDef>(bodies, new Converter<INominalBodyDef, bool>(this.CheckAlreadyLoaded)) == true;
			}

			protected bool IsNotNominalThreadDef(INominalBodyDef nomBodyDef)
			{
				return !(nomBodyDef is INominalThreadDef);
			}

			protected abstract IList<INominalBodyDef> LoadedBodies { get; }

			protected abstract IList<INominalBodyDef> SavedBodies { get; }

			protected GeometryArchiverBase(PackagePartArchiverManager manager, DocPackagePartId partId) : base(manager, partId)
			{
			}

			protected static readonly string[] unusedStorageNames = new string[]
			{
				"Acis.xml",
				"Parasolid.xml"
			};
		}

		/// <summary>
		/// Loads one package for a session and routes file-not-found prompts and package searches
		/// back to that session.
		/// </summary>
		public class LoadDocumentFromFile : LoadDocumentWorker
		{
			public LoadDocumentFromFile(SessionCore session, IDocPackageDatabase database, DocPackagePartId[] specialLoadOrder = null) : base(database, specialLoadOrder)
			{
				this._session = session;
				this.preLoadValidation = false;
			}

			/// <summary>
			/// The options are held only for this call and reset in the finally, so a later load
			/// without options does not reuse them.
			/// </summary>
			public SaveLoadResult LoadDocument(string packagePath, SaveLoadOptions options, out IEvalContext context)
			{
				this.options = options;
				SaveLoadResult result;
				try
				{
					result = this.LoadDocument(packagePath, out context);
				}
				finally
				{
					this.options = null;
				}
				return result;
			}

			public string FindMissingPackage(string targetPath, string filter)
			{
				return this._session.FindMissingPackage(targetPath, filter);
			}

			/// <summary>
			/// Returns an empty string when the user declines the prompt. Otherwise it returns
			/// whatever the session's package search finds.
			/// </summary>
			public string AskMissingFilePath(string targetPath, string filter)
			{
				string result = string.Empty;
				if (this.AskFileNotFound(targetPath))
				{
					result = this.FindMissingPackage(targetPath, filter);
				}
				return result;
			}

			/// <summary>
			/// For a new-format package it uses the given options, or full options with null
			/// serialization settings when none were given. For a package opened by OpenOldFile it
			/// uses the base options.
			/// </summary>
			protected override DocumentArchive.SaveLoadOptions LoadOptions
			{
				get
				{
					DocumentArchive.SaveLoadOptions result;
					if (!this.loadingOldPackage)
					{
						SaveLoadOptions saveLoadOptions = this.options;
						if ((result = saveLoadOptions) == null)
						{
							return new SaveLoadOptionsFull(null);
						}
					}
					else
					{
						result = base.LoadOptions;
					}
					return result;
				}
			}

			/// <summary>
			/// The session first tries to open the path as an old-format package. When it cannot,
			/// the normal load runs. Otherwise the old package is loaded and disposed here, and
			/// success means a context was produced.
			/// </summary>
			public override SaveLoadResult LoadDocument(string packagePath, out IEvalContext context)
			{
				IDocPackage document = this._session.OpenOldFile(packagePath);
				if (document == null)
				{
					this.loadingOldPackage = false;
					return base.LoadDocument(packagePath, out context);
				}
				this.loadingOldPackage = true;
				SaveLoadResult result;
				using (document)
				{
					context = this.LoadPackage(document, this.specialLoadOrder);
					result = context != null;
				}
				return result;
			}

			/// <summary>
			/// When a command-line script exists and the package holds replay data, the package
			/// loads with background loading disabled. A loaded document is named after its file
			/// and updates its configurations once it completes.
			/// </summary>
			protected override IEvalContext LoadPackage(IDocPackage package, DocPackagePartId[] specialLoadOrder)
			{
				if (this.preLoadValidation && !this.loadingOldPackage)
				{
					FilePackageDatabase.ValidatePackage(package);
				}
				bool replayInPackage = false;
				// All of these must hold: a script path is set and exists on disk, background
				// loading is in use, no special part order was requested and the load mode is a
				// full load.
				if (!String.IsNullOrEmpty(SessionHelper.CommandLineScript) &&
				    PackagePartArchiverManager.UseBackgroundThread &&
				    specialLoadOrder == null &&
				    RuntimeHelper.LoadMode == LoadModeType.FullLoad &&
				    File.Exists(SessionHelper.CommandLineScript))
				{
					using (IDocPackagePart p = package.GetPart(DocPackagePartId.Replay))
					{
						if (p != null && p.Storages != null && p.Storages.Count > 0)
						{
							replayInPackage = true;
						}
					}
				}
				IEvalContext evalContext = null;
				if (replayInPackage)
				{
					using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
					{
						evalContext = base.LoadPackage(package, specialLoadOrder);
					}
				}
				else
				{
					evalContext = base.LoadPackage(package, specialLoadOrder);
				}
				if (evalContext != null)
				{
					IDocument doc = evalContext.Document;
					string documentPath = DocManager.Instance.GetDocumentPath(doc);
					if (!string.IsNullOrEmpty(documentPath))
					{
						DocManager.Instance.SetDocumentName(doc, Path.GetFileNameWithoutExtension(documentPath));
					}
					// Deferred until the document reports completion, since loading may finish in
					// the background.
					doc.WhenCompleted(delegate(IDocument e)
					{
						PartDef.UpdateAllConfigurations(doc);
					});
				}
				return evalContext;
			}

			/// <summary>
			/// keepAsking is passed by reference so the session can stop further prompts for the
			/// rest of this load. SearchForCorrectDocument receives its current value.
			/// </summary>
			protected override bool AskFileNotFound(string targetPath)
			{
				return this._session.AskFileNotFound(targetPath, ref this.keepAsking);
			}

			protected override bool SearchForCorrectDocument(string targetPath)
			{
				return this._session.SearchForCorrectDocument(targetPath, this.keepAsking);
			}

			protected override string FindMissingPackage(string targetPath, Guid docId, Guid docVersion)
			{
				return this._session.FindMissingPackage(targetPath, docId, docVersion);
			}

			private readonly SessionCore _session;

			private readonly bool preLoadValidation;

			private SaveLoadOptions options;

			private bool loadingOldPackage;

			private bool keepAsking = true;

			/// <summary>
			/// Full options whose manager factory goes through the current CoreInstance. The
			/// factory returns null when that instance is not a SessionCore.
			/// </summary>
			private class SaveLoadOptionsFull : SaveLoadOptions
			{
				public SaveLoadOptionsFull(GeometrySerializationOptions serializationOptions) : base(serializationOptions)
				{
					this.CreateOverride = delegate(GeometrySerializationOptions option, Document doc)
					{
						SessionCore sessionCore = SessionCore.CoreInstance as SessionCore;
						if (sessionCore == null)
						{
							return null;
						}
						return sessionCore.CreateSaveLoadManagerBase(serializationOptions, doc);
					};
				}
			}
		}

		/// <summary>
		/// Base for archivers that store all bodies of one kind in a single part. It has content to
		/// save only when the single-part option is on and there is at least one body.
		/// </summary>
		private abstract class SinglePartFileGeometryArchiverBase<TNominalBodyDef> : GeometryArchiverBase where TNominalBodyDef : class, INominalBodyDef
		{
			public override bool HasContentsToSave
			{
				get
				{
					return IncubatorOptions.StoreAllBodiesInOneScdocPart && this.SavedBodies.Count > 0;
				}
			}

			protected abstract string Prefix { get; }

			private static bool IsRecoveryMode
			{
				get
				{
					return IncubatorOptions.ScdocRecoveryMode || RuntimeHelper.GeometryLoadOptions == GeometryLoadOptions.ForceLoad;
				}
			}

			public override void Save(IDocPackagePart part)
			{
				RawFormTemplate.SaveBodiesInParts(this.Manager.SerializationOptions, this.SavedBodies, part, this.Prefix);
			}

			/// <summary>
			/// On a load error in recovery mode, orphan bodies are disposed and loading continues.
			/// Otherwise every body already attached to a template is disposed and the error is
			/// rethrown.
			/// </summary>
			public override void Load(IDocPackagePart part)
			{
				IList<INominalBodyDef> loadedBodies = this.LoadedBodies;
				if (this.AllBodiesLoaded(loadedBodies))
				{
					return;
				}
				// Starts as an empty collection so the error path has something to dispose even if
				// the load throws before setting it.
				ICollection<Pair<PersistentId, ISolidBody>> orphanBodies = EmptyCollection<Pair<PersistentId, ISolidBody>>.Default;
				try
				{
					RawFormTemplate.LoadBodiesInParts(Manager.Document, loadedBodies, part, MultipleModelerBodyImporter, MultipleModelerBodyParallelImporter, out orphanBodies);
					HandleOrphanBodies(orphanBodies);
				}
				catch (Exception ex)
				{
					if (SinglePartFileGeometryArchiverBase<TNominalBodyDef>.IsRecoveryMode)
					{
						this.DisposeOrphanBodies(orphanBodies);
					}
					else
					{
						foreach (INominalBodyDef nominalBodyDef in this.LoadedBodies)
						{
							IRawFormTemplate rawFormTemplate = nominalBodyDef.RawFormTemplate;
							if (rawFormTemplate != null)
							{
								rawFormTemplate.Body.Dispose();
							}
						}
						throw ex;
					}
				}
			}

			protected abstract void HandleOrphanBodies(ICollection<Pair<PersistentId, ISolidBody>> orphanBodies);

			/// <summary>
			/// Disposes only orphans that are still alive and that no nominal body definition
			/// refers to through the cross-reference table.
			/// </summary>
			protected void DisposeOrphanBodies(ICollection<Pair<PersistentId, ISolidBody>> orphanBodies)
			{
				if (orphanBodies == null || orphanBodies.Count < 1)
				{
					return;
				}
				foreach (Pair<PersistentId, ISolidBody> pair in orphanBodies)
				{
					ISolidBody second = pair.Second;
					if (second != null && !second.IsDeleted && NominalBodyToBodyCrossReferenceTable.Instance.GetExistingNominalBodyDefFromModelerBody(second) == null)
					{
						second.Dispose();
					}
				}
			}

			public SinglePartFileGeometryArchiverBase(PackagePartArchiverManager manager, DocPackagePartId partId) : base(manager, partId)
			{
			}
		}

		/// <summary>
		/// Handles ordinary part bodies. Thread definitions count as already loaded and are left
		/// out when saving if any threads exist, because the thread archiver handles them.
		/// </summary>
		private class SinglePartFileBodyGeometryArchiver : SinglePartFileGeometryArchiverBase<INominalBodyDef>
		{
			protected override IList<INominalBodyDef> LoadedBodies
			{
				get
				{
					return this.Manager.SerializedBodies;
				}
			}

			protected override bool CheckAlreadyLoaded(INominalBodyDef nomBodyDef)
			{
				return base.CheckAlreadyLoaded(nomBodyDef) || !base.IsNotNominalThreadDef(nomBodyDef);
			}

			protected override IList<INominalBodyDef> SavedBodies
			{
				get
				{
					if (this.Manager.SerializedThreads == null || this.Manager.SerializedThreads.Count < 1)
					{
						return this.Manager.SerializedBodies;
					}
					// Threads are filtered out of the saved list only when the manager collected
					// at least one thread.
					return new LazyList<INominalBodyDef>(Walk.Filter<INominalBodyDef>(this.Manager.SerializedBodies, new Predicate<INominalBodyDef>(base.IsNotNominalThreadDef))).List;
				}
			}

			public SinglePartFileBodyGeometryArchiver(PackagePartArchiverManager manager) : base(manager, DocPackagePartId.PartBodyGeometry)
			{
			}

			protected override string Prefix
			{
				get
				{
					return "bodies";
				}
			}

			/// <summary>
			/// Reattaches each live orphan to the part definition found by its persistent id and
			/// disposes bodies that cannot be reattached. If the document is still loading, the
			/// work waits for that document's completion and then runs on the main thread as an
			/// appended command, after which the document's undo history is purged.
			/// </summary>
			protected override void HandleOrphanBodies(ICollection<Pair<PersistentId, ISolidBody>> orphanBodies)
			{
				if (orphanBodies == null || orphanBodies.Count < 1)
				{
					return;
				}
				IDocument doc = Manager.Document;
				if (doc == null)
				{
					DisposeOrphanBodies(orphanBodies);
					return;
				}
				EventHandler<SubjectEventArgs<IDocument>> handler = null;
				Task task = new Task(delegate()
				{
					foreach (Pair<PersistentId, ISolidBody> pair in orphanBodies)
					{
						ISolidBody second = pair.Second;
						if (second != null && !second.IsDeleted)
						{
							PersistentId first = pair.First;
							INominalBodyDef nomBodyDef = null;
							if (first != PersistentId.Empty)
							{
								IPartDef partDef = doc.GetDefinition(doc.GetObjectId(first)) as IPartDef;
								if (partDef != null)
								{
									nomBodyDef = NominalBodyDef.CreateCompleteSlow(partDef, second, LabelOptions.None);
								}
							}
							if (nomBodyDef == null)
							{
								second.Dispose();
							}
						}
					}
				});
				if (!doc.IsComplete)
				{
					handler = delegate(object s, SubjectEventArgs<IDocument> args)
					{
						// Completion events for other documents are ignored. The handler
						// unsubscribes itself on the first match, so it runs once.
						if (args.Subject != doc)
						{
							return;
						}
						Document.DocumentCompleted -= handler;
						ThreadHelper.MarshallToMainThread(delegate()
						{
							CoreInstance.AppendCommand("Handle orphan bodies", task);
							UndoManagerBase.Instance.Purge(doc);
						});
					};
					Document.DocumentCompleted += handler;
					return;
				}
				task();
			}
		}

		private class SinglePartFileThreadBodyGeometryArchiver : SessionCore.SinglePartFileGeometryArchiverBase<INominalThreadDef>
		{
			protected override IList<INominalBodyDef> LoadedBodies
			{
				get
				{
					return SerializedThreadsAsNomBodies;
				}
			}

			protected override IList<INominalBodyDef> SavedBodies
			{
				get
				{
					return SerializedThreadsAsNomBodies;
				}
			}

			protected override string Prefix
			{
				get
				{
					return "threadBodies";
				}
			}

			public SinglePartFileThreadBodyGeometryArchiver(PackagePartArchiverManager manager) : base(manager, DocPackagePartId.PartThreadBodyGeometry)
			{
			}

			/// <summary>
			/// Orphan thread bodies are never reattached; they are disposed.
			/// </summary>
			protected override void HandleOrphanBodies(ICollection<Pair<PersistentId, ISolidBody>> orphanBodies)
			{
				if (orphanBodies == null || orphanBodies.Count < 1)
				{
					return;
				}
				base.DisposeOrphanBodies(orphanBodies);
			}
		}

		/// <summary>
		/// Registers itself with the session when constructed. DoUpdateWorld runs the session's
		/// update only if the invoker is still registered, which makes it a one-shot that a full
		/// DoUpdateWorld cancels.
		/// </summary>
		public class DoUpdateWorldInvoker
		{
			public DoUpdateWorldInvoker(SessionCore session)
			{
				this.session = session;
				this.id = session.RegisterPendingUpdate(this);
			}

			public void DoUpdateWorld()
			{
				if (this.session.DeregisterPendingUpdate(this))
				{
					this.session.DoUpdateWorld();
				}
			}

			private readonly SessionCore session;

			private int id;
		}
	}
}
