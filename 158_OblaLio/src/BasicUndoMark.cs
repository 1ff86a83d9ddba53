/*
 * Holds one undo step's list of actions and flips it between undo and redo form. Apply with
 * recover=false runs the actions newest first and keeps the redo actions they hand out, so
 * applying the mark again reverses that. Apply with recover=true runs them and keeps nothing new.
 * Swap lets the owning undoable move action lists between marks while each mark keeps its Order.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    public class BasicUndoMark : IUndoMark
    {
        private List<IUndoAction> undoActions;
        /// <summary>
        /// Shared by all instances and incremented per construction, so Order starts at 0 and rises
        /// in creation order across every mark.
        /// </summary>
        private static int next;
        private int id;
        private bool reversed;

        public BasicUndoMark()
        {
            this.id = next++;
            undoActions = new List<IUndoAction>();
        }

        public override string ToString()
        {
            return string.Format("BasicUndoMark Order {0}, IsEmpty {1}, IsDeleted {2}, IsReversed {3}, Target {4}, {5} UndoActions", Order, IsEmpty, IsDeleted, IsReversed, Target, UndoActions.Count);
        }

        public bool IsEmpty
        {
            get
            {
                return undoActions.Count == 0;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return undoActions == null;
            }
        }

        public bool IsReversed
        {
            get { return reversed; }
        }

        public int Target
        {
            get
            {
                return 0;
            }
        }

        public List<IUndoAction> UndoActions
        {
            get { return undoActions; }
        }

        public int Order
        {
            get { return id; }
        }

        public void AddUndoAction(IUndoAction action)
        {
            undoActions.Add(action);
        }

        public void Apply(bool recover)
        {
            // Recover path: actions run newest first and the list is left as is; the caller clears
            // it afterwards.
            if (recover)
            {
                foreach (IUndoAction undoAction in Walk.InReverse(undoActions))
                    undoAction.Apply();
            }
            else
            {
                // The redo list is built in walk order, so undo list [a1, a2, a3] yields [r3, r2,
                // r1]; a later Apply walks it backwards as r1, r2, r3, redoing in the original
                // order. Null entries are skipped and do not carry over.
                List<IUndoAction> undoActions2 = new List<IUndoAction>();
                foreach (IUndoAction undoAction in Walk.InReverse(undoActions))
                {
                    if (undoAction != null)
                    {
                        IUndoAction redoAction = undoAction.GetRedoAction();
                        undoAction.Apply();
                        undoActions2.Add(redoAction);
                    }
                }
                undoActions = undoActions2;
            }
            reversed = !reversed;
        }

        public void Clear()
        {
            undoActions.Clear();
            reversed = false;
        }

        /// <summary>
        /// Exchanges only action lists and reversed flags; ids stay put, so each slot in the
        /// owner's list keeps its Order while its contents move.
        /// </summary>
        public static void Swap(BasicUndoMark source, BasicUndoMark target)
        {
            List<IUndoAction> temp = target.undoActions;
            target.undoActions = source.undoActions;
            source.undoActions = temp;

            bool tempBool = target.reversed;
            target.reversed = source.reversed;
            source.reversed = tempBool;
        }
    }
}
