/*
 * Records an undo mark for each undoable the transaction walk yields, keyed by undoable, and can
 * later roll every recorded undoable back to its mark. Mark and StoreCurrentMarks fill the
 * dictionary, the first through UndoHelper.GetUndoMark and the second from each undoable's
 * CurrentUndoMark, and both hold the undoable's lock, if it has one, while reading. Clear with
 * options drops only entries whose category overlaps the options. Recover walks the entries in the
 * transaction's recovery order and reports whether anything changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
	class RecoveryPoint : IDebugPrint, IDebugToString
	{
		readonly Dictionary<IUndoable, IUndoMark> undoMarks = new Dictionary<IUndoable, IUndoMark>();

		public void Mark()
		{
			this.Mark(RecoveryOptions.All);
		}

		/// <summary>
		/// Clears only the categories named by options and then re-records them, so marks of other
		/// categories are kept; re-recorded entries overwrite any existing ones.
		/// </summary>
		public void Mark(RecoveryOptions options)
		{
			this.Clear(options);

			foreach (IUndoable undoable in Transaction.WalkAllUndoables(options))
			{
				using (UndoHelper.LockIfLockable(undoable))
					this.RecordUndoMark(undoable);
			}
		}

		void RecordUndoMark(IUndoable undoable)
		{
			undoMarks[undoable] = UndoHelper.GetUndoMark(undoable);
		}

		public void StoreCurrentMarks()
		{
			this.Clear();
			foreach (IUndoable undoable in Transaction.WalkAllUndoables(RecoveryOptions.All))
			{
				using(UndoHelper.LockIfLockable(undoable))
					undoMarks[undoable] = undoable.CurrentUndoMark;
			}
		}

		public void Clear()
		{
			undoMarks.Clear();
		}

		public void Clear(RecoveryOptions options)
		{
			// Any options value containing every bit of All clears everything at once, skipping
			// the per-entry category checks.
			if ((options & RecoveryOptions.All) == RecoveryOptions.All)
			{
				undoMarks.Clear();
				return;
			}

			if (options == RecoveryOptions.None)
				return;

			// Removal goes through the modifier rather than the dictionary itself because the loop
			// is enumerating undoMarks.Keys, which a direct Remove may invalidate.
			using(DictionaryModifier<IUndoable, IUndoMark> modifier = DictionaryHelper.GetModifier(undoMarks))
			{
				foreach(IUndoable undoable in undoMarks.Keys)
				{
					if ((Transaction.GetUndoableCategory(undoable) & options) != RecoveryOptions.None)
						modifier.Remove(undoable);
				}
			}
		}

		public bool IsEmpty
		{
			get { return undoMarks.Count == 0; }
		}

		/// <summary>
		/// False as soon as any recorded mark is a BasicUndoMark with IsReversed set; an empty
		/// point counts as recoverable.
		/// </summary>
		public bool Recoverable
		{
			get
			{
				bool recoverable = true;
				foreach (KeyValuePair<IUndoable, IUndoMark> entry in undoMarks)
				{
					IUndoMark obj = entry.Value;
					if (obj is BasicUndoMark && (obj as BasicUndoMark).IsReversed)
					{
						recoverable = false;
						break;
					}
				}
				return recoverable;
			}
		}

		/// <summary>
		/// Returns true if at least one RecoverToMark call reported a change; with no recorded
		/// marks it returns false.
		/// </summary>
		public bool Recover()
		{
			bool modified = false;

			foreach (KeyValuePair<IUndoable, IUndoMark> entry in Transaction.WalkInRecoveryOrder(undoMarks))
			{
				using (UndoHelper.LockIfLockable(entry.Key))
				{
					if (UndoHelper.RecoverToMark(entry.Key, entry.Value))
						modified = true;
				}
			}

			return modified;
		}
		
		[Conditional("DEBUG")]
		private static void AssertValidForRecover(KeyValuePair<IUndoable, IUndoMark> entry)
		{
			if(entry.Value == null)
				return;

			if (entry.Value.IsDeleted)
			{
				string assertMessage = string.Empty;
				try
				{
					assertMessage = string.Format("Deleted IUndoMark {0} (type {1}) for IUndoable {2}", 
						StringHelper.SafeToString(entry.Value), 
						entry.Value.GetType().Name, 
						entry.Key);
				}
				catch(Exception)
				{
					// ignore
				}
			}

			BasicUndoMark basicUndoMark = entry.Value as BasicUndoMark;
		}

		/// <summary>
		/// Returns null when the undoable has no recorded mark.
		/// </summary>
		public IUndoMark GetUndoMark(IUndoable undoable)
		{
			IUndoMark mark;
			return undoMarks.TryGetValue(undoable, out mark) ? mark : null;
		}

		#region IDebugPrint Members

		public void DebugWrite()
		{
			Debug.DebugWriteFromDump(this);
		}

		public string DebugToString()
		{
			return Debug.DebugToStringFromDump(this);
		}

		/// <summary>
		/// Each mark is written indented under the point, through its own DebugDump when it
		/// implements IDebugPrint; an exception appends its message instead of escaping.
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

				string markPrefix = prefix + "  ";
				int index = 0;
				foreach (KeyValuePair<IUndoable, IUndoMark> entry in undoMarks)
				{
					sb.AppendLine();
					sb.Append(markPrefix);
					sb.AppendFormat("#{0}: {1}: ", index++, entry.Key);

					IUndoMark mark = entry.Value;
					IDebugPrint print = mark as IDebugPrint;
					if (print != null)
						print.DebugDump(sb, string.Empty, markPrefix + "   ");
					else
						sb.Append(mark.ToString());
				}
			}
			catch(Exception ex)
			{
				if (sb != null)
				{
					sb.AppendLine();
					sb.Append("Caught exception: " + ex.Message);
					sb.AppendLine();
				}
			}
		}

		#endregion

		#region ToString

		public override string ToString()
		{
			string typeName = base.ToString();

			try
			{
			    return string.Format("{0}: {1} undoMarks", typeName, undoMarks == null ? -1 : undoMarks.Count);
			}
            catch (Exception)
            {
                // ignore
                return typeName;
            }
		}

		#endregion
	}
}
