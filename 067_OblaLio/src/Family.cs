/*
 * Tracks a group of definitions led by a head definition within a document, with an optional
 * parent family. Head re-fetches the head by id when the cached one is no longer current, and
 * returns null if it is gone. UpdateState only rises, and each rise is passed up the parent chain.
 * Backup captures Parent and UpdateState as an undo action that restores them.
 */
using System;
namespace OblaLio
{
    public class Family
    {
        IDefinition head;

        internal IDocument Document { get; set; }

        public Family Parent { get; internal set; }

        public ObjectId UpdateState { get; private set; }

        internal Family(IDocument doc, IDefinition head)
        {
            Document = doc;
            this.head = head;
        }

        internal Family(Family parent, IDefinition head)
        {
            Document = parent.Document;
            Parent = parent;
            this.head = head;
        }

        public IDefinition Head
        {
            get
            {
                // A stale head is replaced by the document's definition with the same Id; if there
                // is none, the cached head is kept but null is returned.
                if (!head.IsCurrent)
                {
                    ObjectId id = head.Id;
                    IDefinition newHead = Document.GetDefinition(id);
                    if (newHead == null)
                        return null;
                    head = newHead;
                }
                return head;
            }
        }

        internal ObjectId HeadId
        {
            get
            {
                return head.Id;
            }
        }

        public bool IsHead(IDefinition def)
        {
            // Reference equality is tried first; otherwise an Id match counts, so a stale copy of
            // the head still qualifies.
            return (object)def == (object)head ||
                def.Id == head.Id;
        }

        public static bool IsFamilyHead<TDefinition>()
            where TDefinition : Definition
        {
            return Attribute.IsDefined<FamilyHeadAttribute>(typeof(TDefinition));
        }

        public static bool IsFamilyHead(IDefinition def)
        {
            return Attribute.IsDefined<FamilyHeadAttribute>(def.GetType());
        }

        internal void SetUpdateState(ObjectId state)
        {
            // Lower or equal states are ignored. For example, a family at 5 given 3 keeps 5 and
            // does not notify its parent. Given 7, it becomes 7, and each ancestor below 7 rises
            // to 7 until one already at 7 or above stops the chain.
            if (state <= UpdateState)
                return;
            UpdateState = state;
            if (Parent != null)
                Parent.SetUpdateState(state);
        }

        internal void SetLightweight()
        {
            // After this, SetUpdateState only accepts states comparing above this one.
            UpdateState = new ObjectId(0, int.MaxValue);
        }

        internal void ClearUpdateState()
        {
            UpdateState = ObjectId.Empty;
        }

        internal IUndoAction Backup()
        {
            return new BackupState(this);
        }

        class BackupState : IUndoAction
        {
            readonly Family family;
            readonly Family parent;
            readonly ObjectId updateState;

            public BackupState(Family family)
            {
                this.family = family;
                parent = family.Parent;
                updateState = family.UpdateState;
            }

            public IUndoAction GetRedoAction()
            {
                // Redo captures the family as it stands when undo runs, so repeated undo and redo
                // swap the two states.
                return new BackupState(family);
            }

            public void Apply()
            {
                family.Parent = parent;
                family.UpdateState = updateState;
            }
        }
    }
}
