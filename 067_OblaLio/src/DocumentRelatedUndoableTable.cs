/*
 * Keeps one undo table per integer target in a static map, created on first request under a shared
 * lock. Instance returns the table for DocumentRelatedUndoable.ActiveTarget. When document-level
 * undo/redo is enabled, pending undo actions move between tables. PreChangingTarget parks the
 * active table's actions in a static zeroMark. ChangingTarget moves parked actions and this
 * table's actions into the destination table, and TargetCheck discards parked actions. The
 * mark-set event and its counter are static, so they cover every table.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public sealed class DocumentRelatedUndoableTable : DocumentRelatedUndoable
	{
		/// <summary>
		/// Counts mark sets across all tables, incremented with Interlocked.
		/// </summary>
		private static volatile int currentMarkSetCounter = 0;
		static Object padlock = new Object();
		static Dictionary<int, DocumentRelatedUndoableTable> targetMap = new Dictionary<int, DocumentRelatedUndoableTable>();
		/// <summary>
		/// Holds actions detached from a table until ChangingTarget or TargetCheck consumes them.
		/// </summary>
		static BasicUndoMark zeroMark = new BasicUndoMark();
		public int CurrentUndoMarkSetCounter
		{
			get { return currentMarkSetCounter; }
		}
		/// <summary>
		/// Returns the <see cref="DocumentRelatedUndoableTable"/> object associated with the active target.
		/// </summary>
		public static DocumentRelatedUndoableTable Instance
		{
			get
			{
				lock (padlock)
				{
					int target = DocumentRelatedUndoable.ActiveTarget;
					DocumentRelatedUndoableTable tableEntry = null;
					if (!targetMap.TryGetValue(target, out tableEntry))
					{
						tableEntry = new DocumentRelatedUndoableTable(target);
						targetMap.Add(target, tableEntry);
					}
					return tableEntry;
				}
			}
		}

		/// <summary>
		/// Acts on the static map. After the active target is removed, the next call to Instance
		/// creates a fresh, empty table for it.
		/// </summary>
		public void RemoveTarget(int key)
		{
			lock (padlock)
			{
				targetMap.Remove(key);
			}
		}

		/// <summary>
		/// Returns false and drops the parked actions only when document-level undo is on and
		/// zeroMark holds actions. Otherwise it returns true.
		/// </summary>
		public static bool TargetCheck()
		{
			lock (padlock)
			{
				if (UndoManagerBase.Instance.DocumentLevelUndoRedo && !zeroMark.IsEmpty)
				{
					zeroMark.Clear();
					return false;
				}
			}
			return true;
		}

		public static void PreChangingTarget()
		{
			if (UndoManagerBase.Instance.DocumentLevelUndoRedo)
			{
				lock (padlock)
				{
					BasicUndoMark mark = DocumentRelatedUndoableTable.Instance.CurrentUndoMark as BasicUndoMark;
					// After copying, the actions are cleared from the table's mark, so they exist
					// only in zeroMark.
					if (!mark.IsEmpty)
					{
						foreach (IUndoAction ua in mark.UndoActions)
						{
							zeroMark.AddUndoAction(ua);
						}
						mark.Clear();
					}
				}
			}
		}

		public static void ClearPendingUndoActionsOnRemove()
		{
			if (UndoManagerBase.Instance.DocumentLevelUndoRedo)
			{
				lock (padlock)
				{
					DocumentRelatedUndoableTable documentTable = DocumentRelatedUndoableTable.Instance;
					BasicUndoMark mark = documentTable.CurrentUndoMark as BasicUndoMark;
					if (!mark.IsEmpty)
					{
						mark.Clear();
						documentTable.CurrentUndoMark = mark;
					}
				}
			}
		}

		/// <summary>
		/// Also runs when the target is unchanged but zeroMark holds actions. Parked actions are
		/// added to the destination before this table's own pending actions, so they come first.
		/// </summary>
		public void ChangingTarget(int toTarget)
		{
			if (!UndoManagerBase.Instance.DocumentLevelUndoRedo)
				return;
			lock (padlock)
			{
				int fromTarget = DocumentRelatedUndoable.ActiveTarget;
				if (fromTarget != toTarget || !zeroMark.IsEmpty)
				{
					DocumentRelatedUndoableTable toTable = null;
					if (!targetMap.TryGetValue(toTarget, out toTable))
					{
						toTable = new DocumentRelatedUndoableTable(toTarget);
						targetMap.Add(toTarget, toTable);
					}
					if (!zeroMark.IsEmpty)
					{
						IUndoMark mark = toTable.CurrentUndoMark;
						foreach (IUndoAction ua in zeroMark.UndoActions)
						{
							toTable.AddUndoAction(ua);
						}
						zeroMark.Clear();
					}
					if (fromTarget != toTarget)
					{
						if (!CurrentUndoMark.IsEmpty)
						{
							BasicUndoMark fromMark = CurrentUndoMark as BasicUndoMark;
							List<IUndoAction> actions = fromMark.UndoActions;
							for (int i = 0; i < actions.Count; i++)
							{
								toTable.AddUndoAction(actions[i]);
							}
							fromMark.Clear();
							CurrentUndoMark = fromMark;
						}
					}
				}
			}
		}

		private DocumentRelatedUndoableTable(int target)
			: base(target)
		{ }

		#region Event
		/// <summary>
		/// Static, so handlers added through any table are notified by every table.
		/// </summary>
		static event EventHandler currentMarkSet;
		/// <summary>
		/// Event raised when <see cref="CurrentUndoMark"/> is changed
		/// </summary>
		public event EventHandler CurrentMarkSet
		{
			add
			{
				using (Lock())
				{
					currentMarkSet += value;
				}
			}
			remove
			{
				using (Lock())
				{
					currentMarkSet -= value;
				}
			}
		}

		/// <summary>
		/// The counter is incremented before the base handling and before the event is raised.
		/// </summary>
		public override void OnCurrentMarkSet()
		{
			System.Threading.Interlocked.Increment(ref currentMarkSetCounter);
			base.OnCurrentMarkSet();
			if (currentMarkSet != null)
				currentMarkSet(this, EventArgs.Empty);
		}
		#endregion
		public override string ToString()
		{
			return string.Format("DocumentRelatedUndoableTable for Target {0}, base {1}", Target, base.ToString());

		}
	}
}
