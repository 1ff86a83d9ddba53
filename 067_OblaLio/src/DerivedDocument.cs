/*
 * Presents a read-only, lazily refreshed copy of a source Document: each source definition is
 * cloned into defToDef under its source id, and many queries call CheckUpdate first. CheckUpdate
 * compares the recorded source update state, derivation update state and source completeness with
 * the current ones. When they differ, it drops stale clones, clones the missing ones, runs the
 * subclass Action over the context and records an UpdateUndoAction with before and after states,
 * which undo and redo replay by swapping entries. Mutating members throw NotPossibleException, and
 * replacement queries go to a ReplacementTable rebuilt from the source's table. Completion
 * callbacks queue until both this document and the source are complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	public abstract class DerivedDocument : DocumentBase, IInternalDocument
	{
		/// <summary>
		/// The document being derived from; identity, versions, relationships and persistent ids
		/// are all forwarded to it.
		/// </summary>
		readonly Document sourceDocument;
		/// <summary>
		/// Monitor used only around reads and writes of definitionGlobalUpdateStates in the Set and
		/// TryGet methods.
		/// </summary>
		readonly object access = new object();
		// This dictionary is shared across all threads, so we synchronize all access
		readonly Dictionary<ObjectId, Definition> defToDef = new Dictionary<ObjectId, Definition>();
		/// <summary>
		/// Overwritten with a copy of the source's list on every update and on every undo or redo,
		/// so local writes last only until the next refresh.
		/// </summary>
		readonly DefinitionGlobalUpdateStateList definitionGlobalUpdateStates = new DefinitionGlobalUpdateStateList(); // not under lock
		/// <summary>
		/// Callbacks waiting for IsComplete; WhenCompleted and the IsThisDocumentComplete setter
		/// lock on this list itself while touching it.
		/// </summary>
		readonly List<Action<IDocument>> whenCompletedActions = new List<Action<IDocument>>(); // not under lock

		/// <summary>
		/// Source UpdateState captured at the last update; used both for the up-to-date test and as
		/// the base value of UpdateState.
		/// </summary>
		ObjectId sourceUpdateState;
		/// <summary>
		/// Null until the first update, so the first CheckUpdate call always fails the up-to-date
		/// test and runs.
		/// </summary>
		IUpdateState derivationUpdateState;
		/// <summary>
		/// Null before the first update, so comparing it with the source's bool IsComplete fails
		/// until an update has recorded a value.
		/// </summary>
		bool? wasComplete;
		/// <summary>
		/// Number of update states handed out by CreateUpdateState since the last update; added to
		/// sourceUpdateState.Value and reset to zero on each update.
		/// </summary>
		int nextId;

		/// <summary>
		/// Unassigned until the first update; CheckUpdate and undo rebuild it from the source's
		/// table.
		/// </summary>
		ReplacementTable replacementTable;
		ObjectId lastDefinitionAddedUpdateState;
		ObjectId lastDefinitionRemovedUpdateState;

		/// <summary>
		/// True only while CheckUpdate is refreshing; it blocks re-entrant refreshes and is
		/// required by the Backup methods.
		/// </summary>
		readonly Flag inUpdate = new Flag(false);
		/// <summary>
		/// Copies made by BackupDefinition during Action, keyed by id; CheckUpdate folds them into
		/// the undo states and then clears them.
		/// </summary>
		readonly Dictionary<ObjectId, Definition> backups = new Dictionary<ObjectId, Definition>(); // not under lock

		/// <summary>
		/// Set when the creation undo action is applied; while true, CheckUpdate does no
		/// refreshing.
		/// </summary>
		bool creationUndone;

		/// <summary>
		/// One-way flag for this document's own completion; IsComplete also requires the source to
		/// be complete.
		/// </summary>
		bool isComplete;

		/// <summary>
		/// Applying with created true marks the creation as undone; the redo action carries the
		/// opposite value, so redo clears the mark again.
		/// </summary>
		private class CreationUndoAction : IUndoAction
		{
			private readonly DerivedDocument doc;
			private readonly bool created;

			public CreationUndoAction(DerivedDocument doc, bool created)
			{
				this.doc = doc;
				this.created = created;
			}

			public IUndoAction GetRedoAction()
			{
				return new CreationUndoAction(doc, !created);
			}

			public void Apply()
			{
				doc.creationUndone = created;
			}
		}

		/// <summary>
		/// Apply always restores oldState; GetRedoAction swaps the two states, so undo and redo run
		/// the same code in opposite directions.
		/// </summary>
		private class UpdateUndoAction : IUndoAction
		{
			private readonly DerivedDocument doc;
			private State oldState;
			private State newState;

			public UpdateUndoAction(DerivedDocument doc, State oldState, State newState)
			{
				this.doc = doc;
				this.oldState = oldState;
				this.newState = newState;
			}

			public IUndoAction GetRedoAction()
			{
				return new UpdateUndoAction(doc, newState, oldState);
			}

			public void Apply()
			{
                // Same lock that GetNewDefinition and the readers take, so no reader sees the map
                // half swapped.
                lock (doc.defToDef)
                {
                    doc.sourceUpdateState = oldState.SourceUpdateState;
                    doc.derivationUpdateState = oldState.DerivationUpdateState;
                    doc.wasComplete = oldState.IsComplete;

                    // Takes out the entries the update had put in. Null values are slots emptied
                    // by RemoveDefinition, so there is no clone to mark.
                    foreach (var t in newState.Added)
                    {
                        if (t.Value != null)
                            t.Value.IsCurrent = false;
                        doc.defToDef.Remove(t.Key);
                    }
                    // Dictionary.Add throws on a duplicate key, so each key here must have been
                    // removed by the previous loop or been absent.
                    foreach (var t in oldState.Added)
                    {
                        if (t.Value != null)
                            t.Value.IsCurrent = true;
                        doc.defToDef.Add(t.Key, t.Value);
                    }
                    // Restores the counter so UpdateState returns the values it gave before the
                    // update.
                    doc.nextId = oldState.IdIncrement;
                    // Global update states, replacement table and last-added/removed states are
                    // not stored in State; they are re-read from the source as it stands when the
                    // undo runs.
                    doc.definitionGlobalUpdateStates.CopyFrom(((IInternalDocument)doc.sourceDocument).DefinitionGlobalUpdateStateList);
                    doc.replacementTable = new ReplacementTable(doc, ((IInternalDocument)doc.sourceDocument).ReplacementTable, true);
                    doc.lastDefinitionAddedUpdateState = doc.sourceDocument.LastDefinitionAddedUpdateState;
                    doc.lastDefinitionRemovedUpdateState = doc.sourceDocument.LastDefinitionRemovedUpdateState;
                }
            }
		}

		/// <summary>
		/// Snapshot of what one update changes; for the old state, Added holds the cancelled
		/// entries, and for the new state, the entries the update created.
		/// </summary>
		private struct State
		{
			public ObjectId SourceUpdateState;
			public IUpdateState DerivationUpdateState;
			public bool? IsComplete;
			public List<KeyValuePair<ObjectId, Definition>> Added;
			public int IdIncrement;
		}

		/// <summary>
		/// Registers a creation undo action so that undoing past this point stops refreshing; on
		/// the background loading thread it is recorded as transparent.
		/// </summary>
		protected DerivedDocument(Document sourceDocument)
		{
			this.sourceDocument = sourceDocument;

			// The context that Action receives; CheckUpdate refreshes it before and after Action.
			base.Context = new EvalContext(this);

			UndoManagerBase.Instance.AddUndoAction(
				new CreationUndoAction( this, true ),
				BackgroundLoading.IsBackgroundLoadingThread == false ? UndoActionType.Command : UndoActionType.Transparent
				);
		}

		/// <summary>
		/// Subclass derivation over the cloned definitions, run only when the source is complete;
		/// if it throws, CheckUpdate discards all clones and reclones every source definition.
		/// </summary>
		protected abstract void Action(IEvalContext context);

		public Document SourceDocument
		{
			get
			{
				return sourceDocument;
			}
		}

		public IEvalContext Context
		{
			get
			{
				return base.Context;
			}
		}

		/// <summary>
		/// The loop body either returns early or makes one update attempt and then breaks, whether
		/// the attempt succeeds or throws, so it never retries.
		/// </summary>
		public void CheckUpdate()
		{
			while (true)
			{
				if (sourceDocument.IsRemoved)
					return;

				// Up to date only when the source update state, the derivation state (compared by
				// Equals with true) and the source completeness all match the last update.
				if (sourceUpdateState == sourceDocument.UpdateState &&
						derivationUpdateState != null &&
						derivationUpdateState.Equals(DerivationUpdateState, true) &&
						sourceDocument.IsComplete == wasComplete)
					return;
				// Re-entrant calls made during the refresh, for instance from Action reading
				// Definitions, see the document as it currently is.
				if (inUpdate)
					return;

				if (this.creationUndone)
					return;

				// While the undo manager is rolling, no refresh runs and no undo action is added;
				// UpdateUndoAction.Apply restores the state instead.
				if (UndoManagerBase.Instance.IsRolling)
					return;

				// A Transaction is created only for the Acis modeler; otherwise the variable is
				// null.
				using (Transaction transaction = ModelerEnvironment.Current == ModelerImplementation.Acis
					? new Transaction()
					: null)
				{
					try
					{
						using (new SetFlag(inUpdate, true, true))
						{
							// True when exactly one of the recorded and current derivation states
							// is null, for example on the first update after construction; then
							// every existing clone is cancelled.
							bool derivationStateCreation = (derivationUpdateState == null) ^ (DerivationUpdateState == null);

							// A clone is cancelled when its source is missing or not current, its
							// slot is null, its update state differs from the source's, or it
							// reports IsValid false. The def-null case short-circuits before
							// def.UpdateState is read.
							var cancelled = new Dictionary<ObjectId, Definition>();
							foreach (var t in defToDef)
							{
								var id = t.Key;
								var def = sourceDocument.GetDefinition(id);
								var srcCurrent = def == null || !def.IsCurrent;
								var valid = !(t.Value is IDefinitionWithUpdateIsValid)
									|| ((IDefinitionWithUpdateIsValid)t.Value).IsValid;

                                if (!(srcCurrent || t.Value == null || t.Value.UpdateState != def.UpdateState || !valid)
									&& !derivationStateCreation)
									continue;

								cancelled.Add(t.Key, t.Value);
							}
							// Cancelled clones lose IsCurrent and their unmanaged data, and are
							// removed from the map; they stay in cancelled so the old undo state
							// can put them back.
							foreach (var t in cancelled)
							{
								if (t.Value != null)
								{
									t.Value.IsCurrent = false;
									t.Value.DeleteUnmanagedData();
								}
								defToDef.Remove(t.Key);
							}

							// ToArray takes a snapshot first, because GetNewDefinition adds to
							// defToDef during the loop and the LINQ filter reads it.
							ICollection<IDefinition> definitions = sourceDocument.Definitions.Where(def => !defToDef.ContainsKey(def.Id)).ToArray();

							var added = new Dictionary<ObjectId, Definition>();

							replacementTable = new ReplacementTable(this, ((IInternalDocument)sourceDocument).ReplacementTable, true);
							try
							{
								// Raises the static suppression counter while cloning; the finally
								// lowers it even if cloning throws.
								AllTextLayoutUpdatesSuppressed = true;
								foreach (var def in definitions)
								{
									// May return a clone already created recursively for a family
									// head or parent earlier in this loop.
									var newDef = GetNewDefinition(def);
									added.Add(def.Id, newDef);
								}
							}
							finally
							{
								AllTextLayoutUpdatesSuppressed = false;
							}

							// Kept for the old undo state before the fields below are overwritten.
							var oldSourceUpdateState = sourceUpdateState;
							var oldDerivationUpdateState = derivationUpdateState;
							var oldIsComplete = wasComplete;

							sourceUpdateState = sourceDocument.UpdateState;
							derivationUpdateState = DerivationUpdateState;
							wasComplete = sourceDocument.IsComplete;
							definitionGlobalUpdateStates.CopyFrom(((IInternalDocument)sourceDocument).DefinitionGlobalUpdateStateList);
							lastDefinitionAddedUpdateState = sourceDocument.LastDefinitionAddedUpdateState;
							lastDefinitionRemovedUpdateState = sourceDocument.LastDefinitionRemovedUpdateState;

							// backup
							var oldNextId = nextId;
							// With nextId at zero, UpdateState equals the source's update state
							// while Action runs; the old count goes into oldState.IdIncrement.
							nextId = 0;

							Context.Update(false);

							// Action only runs on a complete source; otherwise the document holds
							// plain clones.
							if (sourceDocument.IsComplete)
							{
								try
								{
									Action(Context);
								}
								catch
								{
									// Fallback when Action fails: every clone, including ones
									// added in this pass, is cancelled, and every source
									// definition is cloned again. Both collections are rebuilt so
									// the undo states describe a full replacement.
									cancelled.Clear();
									added.Clear();

									foreach (var t in defToDef)
									{
										if (t.Value != null)
										{
											t.Value.IsCurrent = false;
											t.Value.DeleteUnmanagedData();
										}
										cancelled.Add(t.Key, t.Value);
									}
									defToDef.Clear();
									definitions = sourceDocument.Definitions;
									foreach (var def in definitions)
									{
										var newDef = GetNewDefinition(def);
										added.Add(def.Id, newDef);
									}
								}
							}

							// For each definition backed up during Action, the backup copy goes
							// into the old state, unless that id was already cancelled, and the
							// live clone goes into the new state, so undo swaps the backup back
							// in.
							foreach (var t in backups)
							{
								if (!cancelled.ContainsKey(t.Key))
								{
									cancelled[t.Key] = t.Value;
								}
								added[t.Key] = defToDef[t.Key];
							}

							// Old state: the entries removed by this update plus the fields as
							// they were before it.
							var oldState = new State
							{
								Added = new List<KeyValuePair<ObjectId, Definition>>(cancelled),
								DerivationUpdateState = oldDerivationUpdateState,
								IdIncrement = oldNextId,
								IsComplete = oldIsComplete,
								SourceUpdateState = oldSourceUpdateState
							};
							// New state: the entries created by this update plus the freshly
							// recorded fields.
							var newState = new State
							{
								Added = new List<KeyValuePair<ObjectId, Definition>>(added),
								DerivationUpdateState = derivationUpdateState,
								IdIncrement = nextId,
								IsComplete = wasComplete,
								SourceUpdateState = sourceUpdateState
							};

							var creationUndoAction = new UpdateUndoAction(this, oldState, newState);
							// background text saving has to schedule undos as non-undoable
							// in case the user does a save and a background text save is in progress, because
							// the main thread will be in the undos
							UndoManagerBase.Instance.AddUndoAction(creationUndoAction, BackgroundLoading.IsBackgroundLoadingThread == false ? UndoActionType.Command : UndoActionType.Transparent);
							// Cleared so that the next update collects only its own backups.
							backups.Clear();

							Context.Update(false);
						}
						// Any exception in the attempt is caught below and ends CheckUpdate
						// without retrying; fields already assigned keep their new values.
						transaction.Commit();
						break;
					}
					catch
					{ // turns out we couldn't update
						break;
					}
				}
			}
		}

	/// <summary>
	/// Returns the clone for a source definition, creating it together with its family. The lock is
	/// re-entrant, so the recursive calls for heads and parents run inside the same lock. If a slot
	/// holds null from RemoveDefinition, TryGetValue succeeds and null is returned rather than a
	/// new clone. The loop always returns on its first pass.
	/// </summary>
	Definition GetNewDefinition( IDefinition oldDef )
	{
	  while ( true )
	  {
		ObjectId defId;
		Definition newDef;
		lock ( defToDef )
		{
		  defId = oldDef.Id;
		  // we test to see to see of another thread beat us here
		  if ( defToDef.TryGetValue( defId, out newDef ) )
			return newDef;

		  // Source definitions must be Definition instances. The clone is stored before its family
		  // is resolved, so a recursive request for the same id returns it instead of cloning
		  // twice.
		  newDef = ((Definition) oldDef).Clone( true );
		  defToDef.Add( defId, newDef );


		  Family family = oldDef.Family;
		  IDefinition head = family.Head;
		  // Example: B's family has head A, and A's family is nested under a family headed by P.
		  // Requesting B clones B, then calls GetNewDefinition(A); that clones A and calls
		  // GetNewDefinition(P). P gets a root family, A gets a family nested under P's, and B
		  // joins A's family.
		  if ( head == oldDef )
		  { // we are the head
            IDefinition head2 = newDef;
            Family parent = family.Parent;
			Family destination;
			if (parent != null)
			{
				IDefinition parentHead = parent.Head;
				Family parentDestination = GetNewDefinition(parentHead).Family;
				destination = this.CreateNestedFamily(parentDestination, head2);
			}
			else
			{
				destination = this.CreateRootFamily(head2);
			}
			newDef.Family = destination;
		  }
		  else
		  { // we are not the head - we will get the family from our head
            // A non-head shares the family of its head's clone, creating that clone first if
            // needed.
            newDef.Family = GetNewDefinition( head ).Family;
		  }

          // Notifies the clone that it now belongs to this document, after its family is set.
          newDef.Added( this );
		  return newDef;
		}
	  }
	}

		ReplacementTable IInternalDocument.ReplacementTable
		{
			get
			{
				return replacementTable;
			}
		}

		public IUndoMark CreateUndoMark()
		{
			throw new NotImplementedException();
		}

		public IUndoMark CurrentUndoMark
		{
			get { throw new NotImplementedException(); }
		}

		public bool AnyChangesAfterRootMark
		{
			get { throw new NotImplementedException(); }
		}

		public IUndoMark RootMark
		{
			get { throw new NotImplementedException(); }
		}

		public int? CompareOrderOfMark( IUndoMark mark1, IUndoMark mark2 )
		{
			throw new NotImplementedException();
		}

		public bool DoesContainUndoMark( IUndoMark mark )
		{
			throw new NotImplementedException();
		}

		public IList<IUndoMark> UndoMarks
		{
			get { throw new NotImplementedException(); }
		}

		public void GotoMark( IUndoMark mark )
		{
			throw new NotImplementedException();
		}

		public bool Recover()
		{
			throw new NotImplementedException();
		}

		public void DeleteMarkAndOlder( IUndoMark mark )
		{
			throw new NotImplementedException();
		}

		public void DeleteAllMarks( int target, bool force )
		{
			throw new NotImplementedException();
		}

		public ITransaction CreateTransaction()
		{
			throw new NotImplementedException();
		}

		public void ReattachFutureMarks( Collections.LazyList<BasicUndoMark> futureMarks )
		{
			throw new NotImplementedException();
		}

		public void RemoveFutureMarks()
		{
			throw new NotImplementedException();
		}

		public Collections.LazyList<BasicUndoMark> DetachFutureMarks()
		{
			throw new NotImplementedException();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Deleted when the source reports the id as deleted, or when there is no clone for it or
		/// its slot is null.
		/// </summary>
		public bool IdIsDeleted(ObjectId id)
		{
			while (true)
			{
				lock (defToDef)
				{
					if (((IInternalDocument)sourceDocument).IdIsDeleted( id ))
						return true;
					var def = sourceDocument.GetDefinition( id );
					return !defToDef.TryGetValue( def.Id, out Definition newDef ) || newDef == null;
                }
            }
		}

		/// <summary>
		/// Only checks that an update is running; nothing is recorded for families.
		/// </summary>
		public void BackupFamily( Family family )
		{
			if ( inUpdate == false )
				throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );
		}

		public Family CreateRootFamily( IDefinition head )
		{
			return new Family( this, head );
		}

		public Family CreateNestedFamily( Family parent, IDefinition head )
		{
			return new Family( parent, head );
		}
		#region IInternalDocument Members

		public void OnClose()
		{
			throw Error.NotSupportedException( this );
		}

		public bool Closed
		{
			get { return false; }
		}

    /// <summary>
    /// Allowed only during CheckUpdate. At most one backup per id is kept per update: after the
    /// Add, the next loop pass sees the key and returns.
    /// </summary>
    public void BackupDefinition( IDefinition def )
		{
			while ( true )
			{
				if ( inUpdate == false )
					throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );

				// already backed up this item
				if ( backups.ContainsKey( def.Id ) )
					return;

				var backup = ( (Definition) def ).CreateBackup();
				backups.Add( def.Id, backup );
			}
		}

    /// <summary>
    /// Only enforces the in-update rule; the undo action factory is not used.
    /// </summary>
    public void BackupDefinition( IDefinition def, Func<IUndoAction> undoAction )
    {
      if (inUpdate == false)
        throw new NotPossibleException(OblaLio.Properties.Resources.CannotModifyLockedObject);
    }

    public void ForceBackupDefinition( IDefinition def, IUndoAction undoAction )
    {
      throw new NotImplementedException();
    }

		public void AddUndoAction( IUndoAction action )
		{
			throw new NotImplementedException();
		}

		public int CurrentUndoMarkSetCounter
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Both backup queries return false for every definition.
		/// </summary>
		public bool DefinitionIsMaximallyBackedUp( IDefinition def )
		{
			return false;
		}

		public bool DefinitionIsMinimallyBackedUp( IDefinition def )
		{
			return false;
		}

		public void ClearModified( ClearModifiedReason reason )
		{
			throw new NotImplementedException();
		}

		public void SetModified()
		{
			throw new NotImplementedException();
		}

		public void SetModifiedUndoable( bool modified )
		{
			throw new NotImplementedException();
		}

		public bool IsModified
		{
			get { return false; }
		}

		/// <summary>
		/// CheckUpdate runs first so the write lands on the current list; a later refresh copies
		/// the source's list over it.
		/// </summary>
		public void SetDefinitionGlobalUpdateState( DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flags, DefinitionGlobalUpdateState value )
		{
			CheckUpdate();
			ThreadHelper.Monitor.Enter( this.access );
			try
			{
				this.definitionGlobalUpdateStates.SetDefinitionGlobalUpdateState( key, flags, value );
			}
			finally
			{
				ThreadHelper.Monitor.Exit( this.access );
			}
		}

		public bool TryGetDefinitionGlobalUpdateState( DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag, out DefinitionGlobalUpdateState state )
		{
		  while (true)
		  {
			CheckUpdate();
			// An empty key fails at once without taking the lock.
			if (key.IsEmpty)
			  return TryGetHelper.Failed( out state );

			ThreadHelper.Monitor.Enter( this.access );
			try
			{
			  return this.definitionGlobalUpdateStates.TryGetDefinitionGlobalUpdateState( key, flag, out state );
			}
			finally
			{
			  ThreadHelper.Monitor.Exit( this.access );
			}
		  }
		}

		/// <summary>
		/// Returns DefinitionGlobalUpdateState.Empty when no entry is found.
		/// </summary>
		public DefinitionGlobalUpdateState GetDefinitionGlobalUpdateState( DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag )
		{
			CheckUpdate();
			DefinitionGlobalUpdateState state;
			return this.TryGetDefinitionGlobalUpdateState( key, flag, out state )
					 ? state
					 : DefinitionGlobalUpdateState.Empty;
		}

		DefinitionGlobalUpdateStateList IInternalDocument.DefinitionGlobalUpdateStateList
		{
			get
			{
				CheckUpdate();
				return this.definitionGlobalUpdateStates;
			}
		}

		/// <summary>
		/// Always reported as unlocked, and setting the value has no effect.
		/// </summary>
		public bool IsLocked
		{
			get
			{
				return false;
			}
			set
			{
				// Do nothing: ignore
			}
		}

		/// <summary>
		/// Returns a copy taken under the lock; it can contain null for definitions removed with
		/// RemoveDefinition.
		/// </summary>
		public ICollection<IDefinition> Definitions
		{
			get
			{
			  while (true)
			  {
			    lock (defToDef)
			    {
			      CheckUpdate();
			      return new List<IDefinition>(defToDef.Values);
			    }
			  }
			}
		}

		public ICollection<DocumentRelationship> Relationships
		{
			get
			{
				return sourceDocument.Relationships;
			}
		}

		/// <summary>
		/// Uses the source's relationships. A direct target matches at once; with Indirect, each
		/// target is also asked recursively. The document itself is never a dependency.
		/// </summary>
		public bool DependsOn( IDocument otherDoc, DependencyNature nature )
		{
			while ( true )
			{
				Argument.IsNotNull( "otherDoc", otherDoc );

				if ( otherDoc == this )
					return false;

				foreach (DocumentRelationship relationship in this.Relationships)
				{
					IDocument target = relationship.Target;
					if ( target == otherDoc || nature == DependencyNature.Indirect && target.DependsOn( otherDoc, nature ) )
						return true;
				}
				return false;
			}
			// We check to see if we have a dependency on the document (directly or indirectly)
		}
		public ObjectId AddRoot( DocSection docSection, IDefinition def )
		{
			throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );
		}

		/// <summary>
		/// Maps the source root's id to its clone; null when no clone exists, and null also for an
		/// emptied slot.
		/// </summary>
		public IDefinition GetRoot( DocSection docSection )
		{
			while ( true )
			{
				Definition newDef;
				lock ( defToDef )
				{
					CheckUpdate();
					if (!defToDef.TryGetValue(sourceDocument.GetRoot(docSection).Id, out newDef))
						return null;
					return newDef;
				}
			}
		}

		public ObjectId GetNewObjectId()
		{
			throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );
		}

		public void TryBumpingToObjectId( ObjectId objectId )
		{
			throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );
		}

		public ObjectId AddDefinition( IDefinition def )
		{
			return AddDefinition( def, null );
		}

		public ObjectId AddDefinition( IDefinition def, ObjectId? objectId )
		{
			throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );
		}

		public ObjectId AddDefinitionNoBackup( IDefinition def, ObjectId? objectId )
		{
			throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );
		}

		/// <summary>
		/// Null when the source has no definition with this id or this document has no clone for
		/// it.
		/// </summary>
		public IDefinition GetDefinition( ObjectId id )
		{
			while ( true )
			{
				lock ( defToDef )
				{
					CheckUpdate();

					// check to see if this definition was deleted. also makes sure the definition exists.
					if (sourceDocument.GetDefinition( id ) == null)
						return null;

					// If we do not have this definition then we must have deleted it.
					return defToDef.TryGetValue(id, out Definition newDef)
					    ? newDef
					    : null;
				}
			}
		}

		public void ReplaceDefinition( IDefinition oldDef, IDefinition newDef )
		{
			throw new NotImplementedException();
		}

		public void ReplaceDefinitionId( IDefinition def, ObjectId newId )
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns the current UpdateState and then increments nextId. Example: source value 100,
		/// nextId 0 gives 100, and the next call gives 101 unless a refresh resets nextId in
		/// between. The increment is unchecked and wraps on overflow.
		/// </summary>
		public ObjectId CreateUpdateState( IDefinition def )
		{
			if ( def.Document != this )
			{
				throw new ArgumentException( "Definition does not belong to this document." );
			}

			ObjectId id = this.UpdateState;
			unchecked { nextId++; }
			return id;
		}

		/// <summary>
		/// The source's version index with its value offset by the number of states handed out
		/// since the last update.
		/// </summary>
		public ObjectId UpdateState
		{
			get
			{
				CheckUpdate();
				return new ObjectId( sourceUpdateState.VersionIndex, sourceUpdateState.Value + nextId );
			}
		}

		public ObjectId NonUndoableUpdateState
		{
			get { throw new NotImplementedException(); }
		}

		public ObjectId LastDefinitionAddedUpdateState
		{
			get
			{
				CheckUpdate();
				return lastDefinitionAddedUpdateState;
			}
		}

		public ObjectId LastDefinitionRemovedUpdateState
		{
			get
			{
				CheckUpdate();
				return lastDefinitionRemovedUpdateState;
			}
		}

		/// <summary>
		/// The later of the two; both getters call CheckUpdate.
		/// </summary>
		public ObjectId LastDefinitionAddedOrRemovedUpdateState
		{
			get
			{
				return ObjectId.Max( this.LastDefinitionAddedUpdateState, this.LastDefinitionRemovedUpdateState );
			}
		}

		public bool NeedsUpdate
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Only a false-to-true change does anything. Queued actions run here only if the source is
		/// also complete; otherwise the callback that WhenCompleted registered on the source runs
		/// them.
		/// </summary>
		protected bool IsThisDocumentComplete
		{
			get { return isComplete; }
			set
			{
				if ( !value || isComplete )
					return;

				lock ( whenCompletedActions )
				{
					isComplete = true;
					if ( IsComplete )
					{
						foreach (var action in whenCompletedActions)
						{
							action( this );
						}
						whenCompletedActions.Clear();
					}
				}
			}
		}

		public bool IsComplete
		{
			get { return sourceDocument.IsComplete && IsThisDocumentComplete; }
		}

		public bool IsCompletable
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Refreshes first, then reports the source's removal state.
		/// </summary>
		public virtual bool IsRemoved
		{
			get
			{
				CheckUpdate();
				return sourceDocument.IsRemoved;
			}
		}

		public bool IsStub
		{
			get
			{
				return false;
			}
		}

		public bool IsFeatureTrackEnabled { get; set; }

		public bool IsFeatureTrackRegenerating { get; set;}


    /// <summary>
    /// If already complete, the action runs at once, inside the lock. Otherwise it is queued, and
    /// only the first queued action registers one callback on the source. Example: the source
    /// completes first, so the callback finds this document incomplete and returns; later, setting
    /// IsThisDocumentComplete to true runs the queue.
    /// </summary>
    public void WhenCompleted( Action<IDocument> action )
		{
			while ( true )
			{
				lock ( whenCompletedActions )
				{
					if ( IsComplete )
					{
						action( this );
						return;
					}

					if ( whenCompletedActions.Count == 0 )
						sourceDocument.WhenCompleted( delegate( IDocument d )
						{
							while ( true )
							{
								lock ( whenCompletedActions )
								{
									// The next check is for the case where IsThisDocumentComplete was set concurrently
									// on another thread
									if ( IsComplete )
									{
										foreach (var action2 in whenCompletedActions)
										{
											action2( this );
										}
										whenCompletedActions.Clear();
									}
									return;
								}
							}
						} );
					whenCompletedActions.Add( action );
				}
				break;
			}
			// if we are already complete then do actions
		}

		public void ConvertToLightweight( bool isCompletable )
		{
			throw new NotImplementedException();
		}

		public Converter<ObjectId, ObjectId> Merge( IDocument other, ObjectId[] mergeDefs, bool overrideDefinitionLock )
		{
			throw new NotPossibleException( OblaLio.Properties.Resources.CannotModifyLockedObject );
		}

		/// <summary>
		/// Each call returns a new, empty property object.
		/// </summary>
		public DocumentProperties Properties
		{
			get { return new DocumentProperties(); }
		}

		public CustomDocumentProperties CustomProperties
		{
			get { return new CustomDocumentProperties(); }
		}

		public ImportData ImportData
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Id and Version are the source's, so the two documents share identity.
		/// </summary>
		public Guid Id
		{
			get { return sourceDocument.Id; }
		}

		public Guid Version
		{
			get { return sourceDocument.Version; }
		}

		public PersistentId GetPersistentId( ObjectId id )
		{
			return sourceDocument.GetPersistentId( id );
		}

		public ObjectId GetObjectId( PersistentId id )
		{
			return sourceDocument.GetObjectId( id );
		}

		public bool ObjectIdWasSavedFromFutureReleaseVersion( ObjectId id )
		{
			throw new NotImplementedException();
		}

		public bool WasSavedFromFutureReleaseVersion {
			get { throw new NotImplementedException(); }
		}

		public IDictionary<Guid, int> HighestSavedFromReleaseVersionTable
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public DocumentVersionComparison CompareByAge( IDocument otherDocument )
		{
			throw new NotImplementedException();
		}

		public IList<DocumentVersion> VersionHistory
		{
			get { throw new NotImplementedException(); }
		}

		public IDocument GetChanges( IUndoMark sinceMark )
		{
			throw new NotImplementedException();
		}

		public void ApplyChanges( IDocument changeDoc )
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The replacement members rely on replacementTable, which only CheckUpdate and undo set;
		/// these members do not call CheckUpdate themselves.
		/// </summary>
		public void LogReplacement( ObjectId original, ICollection<ObjectId> survivors )
		{
			replacementTable.LogReplacement( original, survivors, null, null );
		}

        public void LogReplacement(ObjectId original, ICollection<ObjectId> survivors, Definition originalDef, ICollection<Definition> survivorDefs)
        {
            replacementTable.LogReplacement(original, survivors, originalDef, survivorDefs);
        }

		public void LogReplacement( IMoniker original, ICollection<IMoniker>  survivors )
		{
		  replacementTable.LogReplacement( original, survivors );
		}

		public void AddReplacement( IMoniker original, IMoniker survivor )
		{
		  replacementTable.AddReplacements( original, Collections.Walk.Over( survivor ) );
		}

    public void ChangeReplacement( ObjectId original, ObjectId survivor )
		{
			throw new NotImplementedException();
		}

    public void AddReplacement( ObjectId original, ObjectId survivor )
		{
			replacementTable.AddReplacements( original, Collections.Walk.Over( survivor ), null, null );
		}

		public IList<ObjectId> GetExplicitOriginalsOnly( ObjectId id )
		{
			return replacementTable.GetExplicitOriginalsOnly( id );
		}

    public IList<IMoniker> GetOriginals( IMoniker moniker )
		{
			return replacementTable.GetOriginals( moniker );
		}
		public bool IsOriginalOf( ObjectId possibleOriginal, ObjectId possibleDescendant )
		{
			return replacementTable.IsOriginalOf( possibleOriginal, possibleDescendant );
		}

		public IList<ObjectId> GetExplicitSurvivorsOnly( ObjectId id )
		{
			return replacementTable.GetExplicitSurvivorsOnly( id );
		}

		public IList<Tuple<ObjectId, int>> GetExplicitSurvivorsAndGenerationsOnly(ObjectId id)
		{
			return replacementTable.GetExplicitSurvivorsAndGenerationsOnly(id, 0);
		}

		public IList<IMoniker> GetSurvivors( ObjectId id )
		{
			return replacementTable.GetSurvivors( id );
		}

		public bool HasSurvivors( IMoniker moniker )
		{
			return replacementTable.HasSurvivors( moniker );
		}

    public IList<IMoniker> GetSurvivors( IMoniker moniker )
		{
			return replacementTable.GetSurvivors( moniker );
		}

		public ICollection<TDefinitionWithUpdate> GetDefinitionsWithUpdate<TDefinitionWithUpdate>() where TDefinitionWithUpdate : class, IDefinitionWithUpdate
		{
			throw new NotImplementedException();
		}

		public void Update( bool force = false )
		{
			throw new NotImplementedException();
		}

		public void RequeueForUpdate( IDefinitionWithUpdate def )
		{
			throw new NotImplementedException();
		}

		public void InitializeUsageCounts()
		{
			throw new NotImplementedException();
		}

		public bool TryGetDefinitionUpdateWorker<TDefinitionUpdateWorker>( DefinitionUpdateWorkerKey key, out TDefinitionUpdateWorker worker ) where TDefinitionUpdateWorker : DefinitionUpdateWorker
		{
			throw new NotImplementedException();
		}

		public IEnumerable<IDefinitionWithUpdate> WalkDefinitionsWithUpdate(DefinitionUpdateWorkerKey key)
		{
			return sourceDocument.WalkDefinitionsWithUpdate(key);
		}

		public ChangedDefinitions ChangedDefinitions
		{
			get { return sourceDocument.ChangedDefinitions; }
		}

		/// <summary>
		/// The slot is set to null instead of removing the key, so GetDefinition and GetRoot return
		/// null. The next refresh that runs treats the null slot as stale and reclones it from the
		/// source.
		/// </summary>
		public void RemoveDefinition( Definition definition )
		{
		  while (true)
		  {
		    lock (defToDef)
		    {
		      if (definition == null || definition.Document != this)
		        throw new ArgumentException("Cannot remove this definition");
		      IDefinition sourceDef = sourceDocument.GetDefinition(definition.Id);
		      defToDef[sourceDef.Id] = null;
		      definition.IsCurrent = false;
		      this.lastDefinitionRemovedUpdateState = this.UpdateState;
		    }
		    return;
		  }
		}

		/// <summary>
		/// Walks the chain of source documents; a document counts as derived from itself.
		/// </summary>
		public static bool IsDerivedFrom(IDocument document, IDocument sourceDocument)
		{
			if (document == sourceDocument)
				return true;
			DerivedDocument derivedDocument = document as DerivedDocument;
			if (derivedDocument != null)
				return IsDerivedFrom(derivedDocument.sourceDocument, sourceDocument);
			return false;
		}

		public abstract string GetName( string baseName );

		/// <summary>
		/// Counter shared by all instances to allow nested suppression. Example: two true
		/// assignments and one false still leave suppression on; false never takes the counter
		/// below zero.
		/// </summary>
		static uint allTextLayoutUpdatesSuppressed;
		public static bool AllTextLayoutUpdatesSuppressed {
			get { return allTextLayoutUpdatesSuppressed != 0; }
			set {
				if ( value )
					allTextLayoutUpdatesSuppressed++;
				else if ( allTextLayoutUpdatesSuppressed > 0 )
					allTextLayoutUpdatesSuppressed--;
			}
		}

		/// <summary>
		/// Compared with the state recorded at the last update; any change triggers a refresh, and
		/// a change between null and non-null cancels every clone.
		/// </summary>
		public abstract IUpdateState DerivationUpdateState { get; }

		#endregion

		public abstract IDocument Clone();

		public abstract void Dispose();
	}
}
