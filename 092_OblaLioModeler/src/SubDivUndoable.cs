using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio.Modeler
{
    /// <summary>
    /// The subdivision modeler that the mixed modeler takes as its SubDivModeler when sub-d history is on
    /// (ModelerStarter), with an undo history of its own: the mixed modeler's marks make a mark here too, and
    /// undo and redo move this modeler to its part of them. The subdivision kernel is not here, so the modeler
    /// holds no bodies: a load reads none, and no mark records a change.
    /// </summary>
    public class SubDivUndoable : ISubDModeler
    {
        private static SubDivUndoable _instance;

        public static SubDivUndoable Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SubDivUndoable();
                }
                return _instance;
            }
        }

        // The marks of each target in the order they were made (the oldest first), and the current one of each.
        private readonly Dictionary<int, List<SubDivUndoMark>> marks = new Dictionary<int, List<SubDivUndoMark>>();
        private readonly Dictionary<int, SubDivUndoMark> currentMarks = new Dictionary<int, SubDivUndoMark>();
        // State ids count up from 1, so a later mark has a larger id (CompareOrderOfMark).
        private int nextStateId = 1;
        private int activeTarget;
        private bool aborted;

        private SubDivUndoable()
        {
            ActiveTarget = 0;
        }

        /// <summary>
        /// The first switch to a target gives it its root mark, which is its current mark until another is made.
        /// </summary>
        public int ActiveTarget
        {
            get { return activeTarget; }
            set
            {
                activeTarget = value;
                if (!marks.ContainsKey(value))
                {
                    StartTarget(value);
                }
            }
        }

        private void StartTarget(int target)
        {
            var root = new SubDivUndoMark(target, nextStateId++);
            marks[target] = new List<SubDivUndoMark> { root };
            currentMarks[target] = root;
        }

        /// <summary>
        /// Reads a body that this modeler saved to a file. The subdivision kernel is not here: no body is read.
        /// </summary>
        public ISolidBody LoadBodyFromFile(string filename)
        {
            return null;
        }

        /// <summary>
        /// Reads a body that this modeler saved to a stream. The subdivision kernel is not here: no body is read.
        /// </summary>
        public ISolidBody LoadBodyFromStream(Stream stream)
        {
            return null;
        }

        /// <summary>
        /// The flag stays set once signalled; IsAborted only reads it.
        /// </summary>
        public void SignalAbort()
        {
            aborted = true;
        }

        public bool IsAborted()
        {
            return aborted;
        }

        /// <summary>
        /// The modeler holds no bodies, so no key names one of its topologies.
        /// </summary>
        public TTopology GetTopology<TTopology>(int key, ModelerImplementation modeler) where TTopology : class, ITopology
        {
            return null;
        }

        public TTopology GetByKey<TTopology>(int key, ModelerImplementation modeler) where TTopology : class, ITopology
        {
            return GetTopology<TTopology>(key, modeler);
        }

        /// <summary>
        /// Sub-d bodies live in the undoable partition: their changes are recorded in this modeler's history.
        /// </summary>
        public Partition GetPartition(ITopology modelerObject)
        {
            return Partition.Undoable;
        }

        /// <summary>
        /// The modelers' lock scope, as the other modelers give it.
        /// </summary>
        public IDisposable Lock()
        {
            return new global::ModelerLock();
        }

        public IUndoMark CreateUndoMark()
        {
            var mark = new SubDivUndoMark(activeTarget, nextStateId++);
            marks[activeTarget].Add(mark);
            currentMarks[activeTarget] = mark;
            return mark;
        }

        public IUndoMark CurrentUndoMark
        {
            get { return currentMarks[activeTarget]; }
        }

        /// <summary>
        /// The active target's marks, the oldest first.
        /// </summary>
        public IList<IUndoMark> UndoMarks
        {
            get { return marks[activeTarget].ConvertAll<IUndoMark>(mark => mark); }
        }

        /// <summary>
        /// The oldest mark the active target still holds.
        /// </summary>
        public IUndoMark RootMark
        {
            get
            {
                var targetMarks = marks[activeTarget];
                return targetMarks.Count > 0 ? targetMarks[0] : null;
            }
        }

        /// <summary>
        /// A change is recorded in a mark after the root; no mark records one.
        /// </summary>
        public bool AnyChangesAfterRootMark
        {
            get
            {
                var targetMarks = marks[activeTarget];
                for (int i = 1; i < targetMarks.Count; i++)
                {
                    if (!targetMarks[i].IsEmpty)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Makes the mark current on its target. No mark records a change, so there is no state to restore.
        /// </summary>
        public void GotoMark(IUndoMark mark)
        {
            var subDivMark = (SubDivUndoMark)mark;
            currentMarks[subDivMark.Target] = subDivMark;
        }

        /// <summary>
        /// Rolls the changes made since the current mark back; none are recorded, so nothing changes.
        /// </summary>
        public bool Recover()
        {
            return false;
        }

        public void DeleteMarkAndOlder(IUndoMark mark)
        {
            var subDivMark = (SubDivUndoMark)mark;
            List<SubDivUndoMark> targetMarks;
            if (!marks.TryGetValue(subDivMark.Target, out targetMarks))
                return;
            foreach (var older in targetMarks.FindAll(m => m.StateId <= subDivMark.StateId))
            {
                older.IsDeleted = true;
                targetMarks.Remove(older);
            }
        }

        /// <summary>
        /// Deletes the marks of the target; the current mark goes too only when forced, and the target then
        /// starts again from a new root mark.
        /// </summary>
        public void DeleteAllMarks(int target, bool force)
        {
            List<SubDivUndoMark> targetMarks;
            if (!marks.TryGetValue(target, out targetMarks))
                return;
            var current = currentMarks[target];
            foreach (var mark in targetMarks.FindAll(m => force || m != current))
            {
                mark.IsDeleted = true;
                targetMarks.Remove(mark);
            }
            if (force)
                StartTarget(target);
        }

        /// <summary>
        /// Marks of one target are ordered by their state ids; marks of other targets, or of another modeler,
        /// are not ordered.
        /// </summary>
        public int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2)
        {
            var first = mark1 as SubDivUndoMark;
            var second = mark2 as SubDivUndoMark;
            if (first == null || second == null || first.Target != second.Target)
                return null;
            return first.StateId.CompareTo(second.StateId);
        }

        public bool DoesContainUndoMark(IUndoMark mark)
        {
            var subDivMark = mark as SubDivUndoMark;
            List<SubDivUndoMark> targetMarks;
            return subDivMark != null && marks.TryGetValue(subDivMark.Target, out targetMarks) && targetMarks.Contains(subDivMark);
        }

        /// <summary>
        /// The mark made next after fromMark on its target, or null when there is none.
        /// </summary>
        public IUndoMark RedoMark(IUndoMark fromMark)
        {
            var from = (SubDivUndoMark)fromMark;
            List<SubDivUndoMark> targetMarks;
            if (!marks.TryGetValue(from.Target, out targetMarks))
                return null;
            return targetMarks.Find(mark => mark.StateId > from.StateId);
        }

        /// <summary>
        /// Goes back to the mark current now when disposed without a commit.
        /// </summary>
        public ITransaction CreateTransaction()
        {
            return new SubDivTransaction(this, currentMarks[activeTarget]);
        }

        private class SubDivUndoMark : IUndoMark
        {
            public SubDivUndoMark(int target, int stateId)
            {
                Target = target;
                StateId = stateId;
            }

            public int Target { get; }

            public int StateId { get; }

            /// <summary>
            /// The kernel is not here, so no change is recorded in the mark.
            /// </summary>
            public bool IsEmpty
            {
                get { return true; }
            }

            /// <summary>
            /// Set by the modeler when it deletes the mark (DeleteMarkAndOlder, DeleteAllMarks).
            /// </summary>
            public bool IsDeleted { get; set; }
        }

        private class SubDivTransaction : ITransaction
        {
            private readonly SubDivUndoable modeler;
            private SubDivUndoMark mark;

            public SubDivTransaction(SubDivUndoable modeler, SubDivUndoMark mark)
            {
                this.modeler = modeler;
                this.mark = mark;
            }

            public void Commit()
            {
                // With the mark cleared, Dispose keeps what was done.
                mark = null;
            }

            public void Dispose()
            {
                if (mark != null)
                    modeler.GotoMark(mark);
            }
        }
    }
}
