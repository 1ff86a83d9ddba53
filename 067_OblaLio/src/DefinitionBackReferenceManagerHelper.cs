using OblaLio;

namespace OblaLio
{
	/// <summary>
	/// Helper for managing back references for a definition
	/// </summary>
	public static class DefinitionBackReferenceManagerHelper
	{
		/// <summary>
		/// Handles the id changed event of a given IDefinitionWithTrackedReferences. This is speciall (and separated from the other methods) to track the back-references
		/// by their old id, before the id is changed.
		/// </summary>
		/// <param name="oldId">Old id of the definition</param>
		/// <param name="newId">Updated id of the definition</param>
		/// <param name="doc">The document of the definition</param>
		public static void HandleIdChanged(ObjectId oldId, ObjectId newId, IDocument doc)
		{
			// During undo or redo rolling the tracking state is restored from the backups, so it
			// is not rebuilt here.
			if (!UndoManagerBase.Instance.IsRolling)
			{
				// Back references are looked up under oldId, which requires this to run before
				// tracking has been moved to the new id.
				foreach (IDefinition def in DefinitionBackReferenceManager.GetAllBackReferenceDefinitions(oldId, doc))
				{
					// even though we would only get back references of classes that implement IDefinitionWithTrackedReferences, we will
					// play safe and check it anyway
					if (def is IDefinitionWithTrackedReferences)
					{
						// Only the tracking side effect matters here; setting the flag true forces
						// the old entries to be stopped first.
						bool tempBackReferenceLoggingInitiated = true; // needed to pass as a ref but it doesn't matter
						HandleIdChanged(def as IDefinitionWithTrackedReferences, oldId, newId, ref tempBackReferenceLoggingInitiated);
					}
				}
			}
		}

		/// <summary>
		/// Handles the id changed event of a given IDefinitionWithTrackedReferences
		/// </summary>
		/// <param name="def">The Definition that's being handled</param>
		/// <param name="oldId">The id associated with the old id</param>
		/// <param name="newId">The new id</param>
		/// <param name="backReferenceLoggingInitiated">When the id changes, we may have to add back-reference logging if the key type is now not NoLogging</param>
		public static void HandleIdChanged(IDefinitionWithTrackedReferences def, ObjectId oldId, ObjectId newId, ref bool backReferenceLoggingInitiated)
		{
			if (!UndoManagerBase.Instance.IsRolling)
			{
				IDocument defDoc = def.Document;
				// Tracking under the old id is removed only if it was ever started, and it must be
				// removed before re-tracking so that entries do not linger.
				if (backReferenceLoggingInitiated)
				{
					DefinitionBackReferenceManager.StopTrackingReferences(defDoc, oldId);
				}

				// if the definition has been converted from NOT being logged to being logged, we have start tracking back-references now
				if (defDoc != null)
				{
					// in either case we want to add back-references to the definitions the definition references
					backReferenceLoggingInitiated = true;
					// A definition that has no document is left untracked, and its flag keeps its
					// earlier value.
					DefinitionBackReferenceManager.TrackReferences(def);
				}
			}
		}

		/// <summary>
		/// Handles the document changed event of a given IDefinition which may also be IDefinitionWithTrackedReferences.
		/// </summary>
		/// <param name="def">The Definition that's being handled</param>
		/// <param name="oldDoc">The old document</param>
		/// <param name="newDoc">The new document</param>
		/// <param name="backReferenceLoggingInitiated">Whether back-reference logging has already been initiated for the definition</param>
		public static void HandleDocumentChanged(IDefinitionWithTrackedReferences def, IDocument oldDoc, IDocument newDoc, ref bool backReferenceLoggingInitiated)
		{
			if (!UndoManagerBase.Instance.IsRolling)
			{
				// remove the back-services based on their old document, we need to do it only if they have been initialized to start with!
				if (backReferenceLoggingInitiated)
				{
					// Entries are stopped against the old document, since that is where they were
					// recorded.
					DefinitionBackReferenceManager.StopTrackingReferences(oldDoc, def.Id);
				}

				// if the definition has been converted from NOT being logged to being logged, we have start tracking back-references now
				if (newDoc != null)
				{
					// in either case we want to add back-references to the definitions the definition references
					backReferenceLoggingInitiated = true;
					DefinitionBackReferenceManager.TrackReferences(def);
				}
			}
		}

		/// <summary>
		/// Handles the AdjustObjectIds callback for a given IDefinitionWithTrackedReferences
		/// </summary>
		/// <param name="def">The definition that's being handled</param>
		/// <param name="backReferenceLoggingInitiated">Whether back reference logging has already been initiated for the definition</param>
		public static void HandleAdjustObjectIds(IDefinitionWithTrackedReferences def, ref bool backReferenceLoggingInitiated)
		{
			// on an id adjustment (probably as part of a ConfigureTo operation), we need to first of all clean up all the 
			// back-referenced elements as they are based on logged-references - logged according to old ids
			// these will automatically be re-added once the ids are adjusted
			// The reason for this is that we cannot handle the changes in a OnAdjustObjectIds callback anyway - the
			// only thing we can do there is call the ConfigureTo method again, which invalidated the objects!
			if (backReferenceLoggingInitiated)
			{
				// The backup is taken before tracking is dropped, so that undo can bring back the
				// old referenced state.
				if (def is Definition)
				{
					// need to backup the definition, so that we can do undo
					(def as Definition).Backup();
				}

				// once the definition has been backup-ed up, there is no point in keeping the back-references anymore
				backReferenceLoggingInitiated = false;
				// Tracking is not re-added here; it is re-established later once the ids have been
				// adjusted.
				DefinitionBackReferenceManager.StopTrackingReferences(def.Document, def.Id);
			}
		}

		/// <summary>
		/// Handles the Created callback for a given IDefintion
		/// </summary>
		/// <param name="def">The definition that's being handled</param>
		/// <param name="backReferenceLoggingInitiated">Whether back reference logging has been initiated for this definition</param>
		public static void HandleCreated(IDefinitionWithTrackedReferences def, ref bool backReferenceLoggingInitiated)
		{
			// Unlike the other handlers, this runs even during rolling and does not check the
			// existing flag.
			DefinitionBackReferenceManager.TrackReferences(def);
			backReferenceLoggingInitiated = true;
		}

		/// <summary>
		/// Handles the Changed callback of a given IDefinition
		/// </summary>
		/// <param name="def">The IDefinition we're handling</param>
		/// <param name="backReferenceLoggingInitiated">Whether we're tracking back references for this definition or not</param>
		public static void HandleChanged(IDefinitionWithTrackedReferences def, ref bool backReferenceLoggingInitiated)
		{
			// since we're not tracking back references of definitions which don't have logging enabled, we only worry about referenced definitions which do not have logging enabled, which will also have 
			// loging initiated, unless we're enabling logging for the very first time.
			// We will take this opportunity to track the references of the definition again, we need to do it because there may have been change to
			// references reference itself
			if (backReferenceLoggingInitiated)
			{
				// Definitions whose tracking was never started are skipped, so a change on its own
				// never starts tracking.
				DefinitionBackReferenceManager.TrackReferences(def);
			}
		}

		/// <summary>
		/// Handles the Clone or Backup callback for a given IDefinitionWithTrackedReferences
		/// </summary>
		/// <param name="otherBackReferenceLoggingInitiated">The other backReferenceLoggingInitiated we are replacing with.</param>
		/// <param name="backup">Indicates if this call back is for a backup</param>
		/// <param name="backReferenceLoggingInitiated">Indicates if is this object is currently backreference logging.</param>
		/// <remarks>
		/// If creating a cloned object of edge, or require a backup of a face, we need to respect the state of backReferenceLoggingInitiated
		/// otherwise, we want to turn it off.
		/// </remarks>
		public static void HandleCloneOrBackup(bool otherBackReferenceLoggingInitiated, bool backup, out bool backReferenceLoggingInitiated)
		{
			// A backup carries over the source's tracking state; a clone or disposal always ends
			// up with tracking off.
			if (backup)
			{
				backReferenceLoggingInitiated = otherBackReferenceLoggingInitiated;
			}
			else
			{
				// no clone palette or backup but disposing
				// NOTE as this is a call back from the desctructor, we cannot call StopTrackingReferences, causing an exception
				// so we rely on the invariant that StopTrackingReferences was called for this Definition (by HandleIdChanged) before
				// it was replaced
				backReferenceLoggingInitiated = false;
			}
		}
	}
}
