/*
 * Stores the undo actions recorded against one owner object and gives each mark a rising id, so
 * marks of the same owner can be ordered. Actions collect in a list until Delete drops it, after
 * which the mark reports itself as both deleted and empty. PartialCompareTo orders two marks only
 * when they are the same runtime type and share an owner, and returns null otherwise.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace OblaLio
{
    public class GenericUndoMark<TUndoable> : IUndoMark, IDebugPrint, IDebugToString where TUndoable : class, IUndoable
    {
        private TUndoable undoable;
        private long id;
        
        //Used for IUndoMark::Target
        private int documentId;
        /// <summary>
        /// Zero unless the two-argument constructor supplied a document id.
        /// </summary>
        public int Target
        {
            get { return documentId; }
        }

        private List<IUndoAction> undoActions = new List<IUndoAction>();
        /// <summary>
        /// Static in a generic class, so each constructed type such as GenericUndoMark&lt;A&gt; has
        /// its own counter. Interlocked.Increment makes the first id 2 and keeps ids unique under
        /// concurrent construction.
        /// </summary>
        private static long nextId = 1;

        public GenericUndoMark(TUndoable undoable)
        {
            this.undoable = undoable;
            this.id = Interlocked.Increment(ref nextId);
        }

        public GenericUndoMark(TUndoable undoable, int docId)
        {
            this.undoable = undoable;
            this.id = Interlocked.Increment(ref nextId);
            this.documentId = docId;
        }

        public TUndoable Undoable
        {
            get { return this.undoable; }
        }

        public long Id
        {
            get { return this.id; }
        }

        public virtual void AddUndoAction(IUndoAction undoAction)
        {
            this.undoActions.Add(undoAction);
        }

        public IList<IUndoAction> Actions
        {
            // Returns the live list, not a copy, and null after Delete.
            get { return this.undoActions; }
        }

        /// <summary>
        /// Afterwards AddUndoAction and Clear must not be called, because the list is gone.
        /// </summary>
        public void Delete()
        {
            this.undoActions = null;
        }

        public void Clear()
        {
            this.undoActions.Clear();
        }

        #region IUndoMark Members

        public bool IsEmpty
        {
            get { return this.undoActions == null || this.undoActions.Count == 0; }
        }

        #endregion

        #region IUndoMark Members

        public bool IsDeleted
        {
            get { return this.undoActions == null; }
        }

        #endregion

        public override string ToString()
        {
            try
            {
                //The immediate mode window will call the ToString when the undoActions have been deleted, need to protect that.
                return this.IsDeleted
                    ? String.Format("{0} (id = {1}, undoable={2}, IsDeleted={3})", base.ToString(), this.id, undoable, IsDeleted)
                    : String.Format("{0} (id = {1}, undoable={2}, Actions.Count={3})", base.ToString(), this.id, undoable, undoActions == null ? "none" : undoActions.Count.ToString());
            }
            catch
            {
                return base.ToString();
            }
        }

        #region IUndoMark Members
        public Int32? PartialCompareTo(IUndoMark other)
        {
            IUndoMark _other = other as IUndoMark;
            if (_other == null)
                return null;
            if (this.GetType() != other.GetType())
                return null;                        //Different kind of undomark so can't compare
            GenericUndoMark<TUndoable> _mark = other as GenericUndoMark<TUndoable>;
            if (_mark == null)
                return null;                        //Undo Marks cast wrong, so must be a bug
            // Owners are compared by reference, since TUndoable is constrained to class.
            if (this.undoable != _mark.undoable)
                return null;                        //Undo Marks from different undoables, so can't compare.
            // Example: ids 3 and 5 give a negative result, meaning this mark is older.
            return this.id.CompareTo(_mark.id);
        }
        #endregion

        #region IDebugPrint Members

        public void DebugWrite()
        {
            Debug.DebugWriteFromDump(this);
        }

        public string DebugToString()
        {
            return Debug.DebugToStringFromDump(this);
        }

        public void DebugDump(StringBuilder sb, string label, string prefix)
        {
            // A null label falls back to the prefix, which in turn falls back to empty.
            if (prefix == null)
                prefix = String.Empty;
            if (label == null)
                label = prefix;
            sb.Append(label);
            sb.Append(ToString());
            sb.AppendLine();
        }

        #endregion
    }
}
