/*
 * Records, for each undoable object the transaction system walks, an undo mark to roll back to,
 * and later rolls every recorded object back to its mark. Mark clears the entries in the requested
 * categories, then records a fresh mark for each undoable the walk yields for those options.
 * StoreCurrentMarks instead records each object's current mark across all categories. Recover goes
 * through the entries in the order the transaction supplies, restores each one under that object's
 * lock and reports whether anything changed. Recoverable is a cheap check that rejects the point
 * when a stored mark has been reversed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using OblaLio.Collections;
using OblaLio.Modeler;


namespace OblaLio.UserInterface
{
	public class RecoveryPoint : IDebugPrint, IDebugToString
	{
		/// <summary>
		/// Holds at most one mark per undoable; recording an object again overwrites its earlier
		/// mark.
		/// </summary>
		readonly Dictionary<IUndoable, IUndoMark> undoMarks = new Dictionary<IUndoable, IUndoMark>();

		public void Mark()
		{
			Mark(RecoveryOptions.All);
		}

		public void Mark(RecoveryOptions options)
		{
			if (DebugKeys.ContainsKey(DebugKeys.DebugRecoveryPoint))
			{
			}
			// Only entries in the selected categories are dropped, so a partial Mark keeps marks
			// already held for the other categories.
			Clear(options);
			foreach(IUndoable undoable in Transaction.WalkAllUndoables(options))
			{
				// The object is locked, when it can be, while its mark is read; the using block
				// releases the lock even if reading throws.
				using (UndoHelper.LockIfLockable(undoable))
				{
					debugUndoable(undoable);
					RecordUndoMark(undoable);
				}
			}
		}

		private void RecordUndoMark(IUndoable undoable)
		{
			undoMarks[undoable] = UndoHelper.GetUndoMark(undoable);
		}

		/// <summary>
		/// Unlike Mark, takes each object's CurrentUndoMark directly rather than through
		/// UndoHelper, and always replaces the whole set.
		/// </summary>
		public void StoreCurrentMarks()
		{
			Clear();
			foreach (IUndoable undoable in Transaction.WalkAllUndoables(RecoveryOptions.All))
			{
				using (UndoHelper.LockIfLockable(undoable))
				{
					undoMarks[undoable] = undoable.CurrentUndoMark;
				}
			}
		}

		public void Clear()
		{
			undoMarks.Clear();
		}

		public void Clear(RecoveryOptions options)
		{
			// If every All bit is set, everything is cleared, and options of 0 removes nothing.
			// Otherwise an entry goes when its category shares any bit with options, so options A
			// removes an entry whose category is A|B.
			if ((options & (RecoveryOptions.All)) == (RecoveryOptions.All))
			{
				undoMarks.Clear();
			}
			else if (options != 0)
			{
				// Removals go through the modifier because a Dictionary cannot be changed while
				// its Keys are being enumerated.
				using (DictionaryModifier<IUndoable, IUndoMark> modifier = DictionaryHelper.GetModifier(undoMarks))
				{
					foreach (IUndoable undoable in undoMarks.Keys)
					{
						if ((Transaction.GetUndoableCategory(undoable) & options) != 0)
							modifier.Remove(undoable);
					}
				}
			}
		}

		public bool IsEmpty
		{
			get { return undoMarks.Count == 0; }
		}

		/// <summary>
		/// Recoverable is true if this is a good recovery point.  This is used to check for in session crashes.  For performance
		/// reasons we don't check all of the entries in the RecoveryPoint, since that is of roughly the same cost as doing
		/// the recover.  We pick a few "indicators" - ones that may be more common when an error occurs - and check for errors only
		/// in those.
		/// </summary>
		public bool Recoverable
		{
			get
			{
				// An empty point counts as recoverable. Only BasicUndoMark values are checked, and
				// the first reversed one ends the scan.
				bool recoverable = true;
				foreach (KeyValuePair<IUndoable, IUndoMark> entry in undoMarks)
				{
					IUndoMark undoMark = entry.Value;
					// a common error is to mark when an undoable is past the point we want to recover to - ie, we marked, then undo then crash.
					if (undoMark is BasicUndoMark && (undoMark as BasicUndoMark).IsReversed)
					{
						recoverable = false;
						break;
					}
				}
				return recoverable;
			}
		}

		public bool Recover()
		{
			if (DebugKeys.ContainsKey(DebugKeys.DebugRecoveryPoint))
			{
			}
			// Every entry is still restored after the first change; the result is true when at
			// least one RecoverToMark call reports a change.
			bool changed = false;
			foreach (KeyValuePair<IUndoable, IUndoMark> entry in Transaction.WalkInRecoveryOrder(undoMarks))
			{
				AssertValidForRecover(entry);
				IUndoable undoable = entry.Key;
				using (UndoHelper.LockIfLockable(undoable))
				{
					debugUndoable(undoable);
					if (UndoHelper.RecoverToMark(undoable, entry.Value))
					{
						changed = true;
						if (DebugKeys.ContainsKey(DebugKeys.DebugTrackSessionUpdates))
						{
						}
					}
				}
			}
			return changed;
		}

		/// <summary>
		/// Because of the Conditional attribute, the call in Recover is compiled only in builds
		/// that define DEBUG.
		/// </summary>
		[Conditional("DEBUG")]
		static void AssertValidForRecover(KeyValuePair<IUndoable, IUndoMark> entry)
		{
			IUndoable undoable = entry.Key;
			IUndoMark undoMark = entry.Value;
			if (undoMark != null)
			{
				if (entry.Value.IsDeleted)
				{
					string valueDescriptor = string.Empty;
					try
					{
						valueDescriptor = string.Format("Deleted To IUndoMark {0} for From IUndoable {1}", undoMark, undoable);
					}
					catch (Exception)
					{
					}
					return;
				}

				if (undoMark is BasicUndoMark)
				{
					bool valid = !(undoMark as BasicUndoMark).IsReversed;
				}
			}
		}

		/// <summary>
		/// Returns null both for an undoable that has no entry and for one whose stored mark is
		/// null.
		/// </summary>
		public IUndoMark GetUndoMark(IUndoable undoable)
		{
			IUndoMark undoMark;
			if (undoMarks.TryGetValue(undoable, out undoMark))
				return undoMark;

			return null;
		}

		public void DebugWrite()
		{
			Debug.DebugWriteFromDump(this);
		}

		public string DebugToString()
		{
			return Debug.DebugToStringFromDump(this);
		}

		/// <summary>
		/// Each entry is numbered from #0 on its own line, indented two spaces past the prefix.
		/// Marks that can dump themselves are indented three spaces further. An exception is caught
		/// and its message is appended to what was written so far.
		/// </summary>
		public void DebugDump(StringBuilder sb, string label, string prefix)
		{
			try
			{
				if (prefix == null)
					prefix = string.Empty;
				if (label == null)
					label = prefix;

				sb.Append(prefix);
				sb.Append(this.ToString());
				sb.Append(": ");
				string detailPrefix = prefix + "  ";
				int index = 0;
				foreach (KeyValuePair<IUndoable, IUndoMark> member in undoMarks)
				{
					sb.AppendLine();
					sb.Append(detailPrefix);
					sb.AppendFormat("#{0}: {1}: ", index++, member.Key);
					IUndoMark value = member.Value;
					IDebugPrint debugValue = value as IDebugPrint;
					if (debugValue != null)
						debugValue.DebugDump(sb, string.Empty, detailPrefix + "   ");
					else
						sb.Append(value.ToString());
				}
			}
			catch (Exception ex)
			{
				if (sb != null)
				{
					sb.AppendLine();
					sb.Append("Caught exception: " + ex.Message);
					sb.AppendLine();
				}
			}
		}

		public override string ToString()
		{
			try
			{
				// Reports only the number of stored marks and falls back to the bare name if
				// formatting throws.
				return string.Format("RecoveryPoint: {0} undoMarks", undoMarks == null ? 0 : undoMarks.Count);
			}
			catch (Exception)
			{
			}
			return string.Format("RecoveryPoint");
		}

		/// <summary>
		/// Builds its text only when the recovery-point debug key is set. For undoables that are
		/// not IModeler it lists every undo mark, and for each BasicUndoMark it gives either all
		/// its actions or just their count, depending on a second key.
		/// </summary>
		static void debugUndoable(IUndoable undoable)
		{
			if (DebugKeys.ContainsKey(DebugKeys.DebugRecoveryPoint))
			{
				string text = string.Format("Undoable {0}, {1}\n", undoable, undoable.CurrentUndoMark);
				if (!(undoable is IModeler))
				{
					foreach(IUndoMark undoMark in undoable.UndoMarks)
					{
						text += string.Format("\tIUndoMark: {0}\n", undoMark);
						if (undoMark is BasicUndoMark)
						{
							BasicUndoMark bmark = undoMark as BasicUndoMark;
							if (DebugKeys.ContainsKey(DebugKeys.DebugRecoveryPointActions))
							{
								foreach (IUndoAction undoAction in bmark.UndoActions)
								{
									text += string.Format("\t\tAction: {0}\n", undoAction);
								}
							}
							else
							{
								text += string.Format("\t\t{0} Actions\n", bmark.UndoActions.Count);
							}
						}
					}
				}
			}
		}
	}
}
