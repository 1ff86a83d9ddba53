/*
 * Keeps an ordered list of BasicUndoMark objects plus a current mark, both supplied by a subclass,
 * and moves between marks by undoing or redoing the marks in between. New actions go into the
 * current mark, and CreateUndoMark discards any marks newer than the current one before appending
 * a fresh current mark. GotoMark applies each intervening mark and swaps its action list one slot,
 * so redo data ends up beside the mark it restores. BasicTransaction detaches the newer marks when
 * created and, unless committed, rolls back and reattaches them on Dispose. The methods assume the
 * list is sorted by ascending Order and holds BasicUndoMark objects.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public abstract class BasicUndoable : IUndoable, IBranchableUndoable
    {
        /// <summary>
        /// Commit must come before Dispose to keep the transaction's work; disposing an uncommitted
        /// transaction undoes it and restores the detached redo marks.
        /// </summary>
        private class BasicTransaction : Disposable, ITransaction
        {
            private BasicUndoable undoable;
            private BasicUndoMark mark;
            private LazyList<BasicUndoMark> futureMarks;

            public BasicTransaction(BasicUndoable thisUndoable, BasicUndoMark thisMark)
            {
                this.undoable = thisUndoable;
                this.mark = thisMark;
                // Marks newer than the current one are held here for the transaction's lifetime.
                futureMarks = undoable.DetachFutureMarks();

                // A non-empty current mark gets a fresh mark after it, so rolling back to the
                // transaction's mark leaves actions recorded before the transaction in place.
                if (!mark.IsEmpty)
                    mark = (BasicUndoMark)undoable.CreateUndoMark();
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing && (mark != null))
                    {
                        // Undoes the current mark's pending actions and returns to the
                        // transaction's mark, then drops marks made during the transaction and
                        // puts the detached ones back.
                        undoable.Cancel(mark);
                        undoable.RemoveFutureMarks();
                        undoable.ReattachFutureMarks(futureMarks);
                        this.mark = null;
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }

            public void Commit()
            {
                // Throws away the detached redo marks and nulls the mark so Dispose skips the
                // rollback.
                futureMarks.Clear();
                this.mark = null;
            }
        }

        #region IUndoable Members

        public ITransaction CreateTransaction()
        {
            BasicUndoMark thisMark = this.CurrentUndoMark as BasicUndoMark;
            return new BasicTransaction(this, thisMark);
        }

        public IUndoMark CreateUndoMark()
        {
            // Creating a mark discards redo history, so the new mark is last and has the highest
            // Order.
            this.RemoveFutureMarks();
            BasicUndoMark mark = new BasicUndoMark();
            this.UndoMarks.Add(mark);
            this.CurrentUndoMark = mark;
            ValidateUndoMarks();
            return mark;
        }

        public IUndoMark RootMark
        {
            get { return UndoMarks[0]; }
        }

        public bool AnyChangesAfterRootMark
        {
            // Counts marks, not actions: a second mark makes this true even if it is empty.
            get { return UndoMarks.Count > 1; }
        }

        public void RemoveFutureMarks()
        {
            var currentBasicMark = CurrentUndoMark as BasicUndoMark;
            int currentOrder = currentBasicMark.Order;
            bool removed = false;

            // Scans from the end so RemoveAt does not shift indexes still to be visited.
            for (int index = this.UndoMarks.Count - 1; index >= 0; --index)
            {
                var basicMark = this.UndoMarks[index] as BasicUndoMark;
                if (basicMark.Order > currentOrder)
                {
                    this.UndoMarks.RemoveAt(index);
                    removed = true;
                }
            }

            if (removed)
                this.CurrentUndoMark = currentBasicMark;
        }

        public LazyList<BasicUndoMark> DetachFutureMarks()
        {
            this.ValidateUndoMarks();
            var basicMark = this.CurrentUndoMark as BasicUndoMark;
            var list = new LazyList<BasicUndoMark>();
            
            // Stops before index 0, so the first mark is never detached, and at the first mark not
            // newer than the current one. Example: Orders [0, 1, 2, 3] with current 1 removes 3
            // then 2, and Reverse returns [2, 3].
            for (int index = this.UndoMarks.Count - 1; index >= 1; --index)
            {
                BasicUndoMark source = this.UndoMarks[index] as BasicUndoMark;
                if (source.Order <= basicMark.Order)
                    break;
                list.Add(source);
                this.UndoMarks.RemoveAt(index);
            }
            list.Reverse();
            return list;
        }

        public void ReattachFutureMarks(LazyList<BasicUndoMark> futureMarks)
        {
            var basicMark = this.CurrentUndoMark as BasicUndoMark;

            if (futureMarks.Count > 0)
            {
                // Order of the oldest detached mark; a last mark with a higher Order was created
                // after the detach.
                int lastId = futureMarks.First().Order;

                BasicUndoMark lastMark = UndoMarks.Last() as BasicUndoMark;
                // Example: list [0, 1, 4] with detached [2, 3] drops mark 4, makes 1 current and
                // ends as [0, 1, 2, 3].
                if (lastMark.Order > lastId)
                    UndoMarks.Remove(lastMark);

                // The AddRange cast needs UndoMarks to be a List<IUndoMark>, otherwise it throws
                // InvalidCastException.
                basicMark = UndoMarks.Last() as BasicUndoMark;
                ((List<IUndoMark>)UndoMarks).AddRange(futureMarks);
                futureMarks.Clear(); //Empty out the lazy list so it can be used again
                this.CurrentUndoMark = basicMark;
            }

            ValidateUndoMarks();
        }

        public void Cancel(IUndoMark mark)
        {
            // Recover runs first so the current mark's pending actions are undone and cleared
            // before any move.
            this.Recover();
            if (mark != CurrentUndoMark)
                this.GotoMark(mark);
        }

        public void GotoMark(IUndoMark mark)
        {
            if (this.UndoMarks == null)
                throw new Exception("no undo marks to go to");

            var currentBasicMark = this.CurrentUndoMark as BasicUndoMark;
            if (currentBasicMark == null)
                throw new Exception("no current undo mark");

            // The target must be a BasicUndoMark; otherwise reading its Order throws
            // NullReferenceException.
            var basicMark = mark as BasicUndoMark;

            int iCurrentId = currentBasicMark.Order;
            int iUseId = basicMark.Order;

            //If our target mark is before our current mark
            if (iUseId < iCurrentId)
            {
                // Moving back: newest first, each mark with Order from the target up to but
                // excluding the current one is undone, turning its list into redo actions, then
                // swapped into the next slot. Example: current 5, target 3 undoes mark 4 then mark
                // 3. index1 + 1 exists because a newer slot holds the current mark.
                for (int index1 = this.UndoMarks.Count - 1; index1 >= 0; --index1)
                {
                    var undoableAsBasic = this.UndoMarks[index1] as BasicUndoMark;
                    var undoableId = undoableAsBasic.Order;
                    if (undoableId < iCurrentId)
                    {
                        if (undoableId < iUseId)
                            break;
                        undoableAsBasic.Apply(false);
                        BasicUndoMark.Swap(this.UndoMarks[index1] as BasicUndoMark, this.UndoMarks[index1 + 1] as BasicUndoMark);
                    }
                }
            }
            else //iUseId >= iCurrentId
            {
                // Moving forward mirrors this: oldest first, each mark with Order above the
                // current one up to the target is applied, turning redo actions back into undo
                // actions, and swapped into the slot before it.
                for (int index1 = 0; index1 < this.UndoMarks.Count; ++index1)
                {
                    var undoableAsBasic = this.UndoMarks[index1] as BasicUndoMark;
                    var undoableId = undoableAsBasic.Order;
                    if (undoableId > iCurrentId)
                    {
                        if (undoableId > iUseId)
                            break;
                        undoableAsBasic.Apply(false);
                        BasicUndoMark.Swap(this.UndoMarks[index1] as BasicUndoMark, this.UndoMarks[index1 - 1] as BasicUndoMark);
                    }
                }
            }

            this.CurrentUndoMark = basicMark;
            this.ValidateUndoMarks();
        }

        public bool Recover()
        {
            var basicMark = this.CurrentUndoMark as BasicUndoMark;
            if (basicMark == null)
                throw new Exception("current undo mark is null");
            
            // Returns false and changes nothing when the current mark has no actions.
            bool undone = !basicMark.IsEmpty;
            if (undone)
            {
                basicMark.Apply(true);
                basicMark.Clear();
                this.CurrentUndoMark = basicMark;
            }
            return undone;
        }

        public void DeleteMarkAndOlder(IUndoMark mark)
        {
            var current = this.CurrentUndoMark;
            var basicMark = mark as BasicUndoMark;
            if (!(mark is BasicUndoMark))
                throw new Exception("target undo mark is null");

            int markOrder = basicMark.Order;
            // Removes from the front every mark whose Order is below the given mark's; the given
            // mark itself stays. Relies on the list being sorted by Order.
            while (this.UndoMarks.Count > 0 && (this.UndoMarks.First() as BasicUndoMark).Order < markOrder)
                this.UndoMarks.RemoveAt(0);
        }

        public void DeleteAllMarks(int target, bool force)
        {
        }

        public int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2)
        {
            // Positive when mark2 is newer: mark1 Order 3 and mark2 Order 7 give 4.
            return (mark2 as BasicUndoMark).Order - (mark1 as BasicUndoMark).Order;
        }

        public bool DoesContainUndoMark(IUndoMark mark)
        {
            // List.Contains falls back to reference equality, since BasicUndoMark does not
            // override Equals.
            return UndoMarks.Contains(mark);
        }

        /// <summary>
        /// The methods above expect this to be a BasicUndoMark held in UndoMarks.
        /// </summary>
        public abstract IUndoMark CurrentUndoMark
        {
            get;
            set;
        }

        public abstract IList<IUndoMark> UndoMarks
        {
            get;
        }

        #endregion

        #region IBranchableUndoable Members

        /// <summary>
        /// Actions go to the current mark, which need not be the last in the list.
        /// </summary>
        public void AddUndoAction(IUndoAction action)
        {
            var basicMark = this.CurrentUndoMark as BasicUndoMark;
            var basicMark2 = this.UndoMarks.Last() as BasicUndoMark;
            basicMark.AddUndoAction(action);
        }

        #endregion

        private static int next;
        private readonly int id;

        private int Order
        {
            get { return id; }
        }

        protected BasicUndoable()
        {
            id = next++;
        }

        // For debugging only.  No Logic
        internal void ValidateUndoMarks()
        {
            // Throws if the current mark or a scanned mark is not a BasicUndoMark; otherwise
            // returns without effect.
            int currentId = ((BasicUndoMark)CurrentUndoMark).Order;
            for (int i = 0; i < UndoMarks.Count; i++)
            {
                int thisId = ((BasicUndoMark)UndoMarks[i]).Order;
                if (thisId == currentId)
                {
                    return;
                }
            }
        }
    }
}
