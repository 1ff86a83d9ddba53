using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Dictionary that supports undo.
    /// </summary>
    /// <typeparam name="TKey">the type of the Key.</typeparam>
    /// <typeparam name="TValue">the type of the Value.</typeparam>
    public class UndoableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IDictionary<TKey, TValue>, ICollection<KeyValuePair<TKey, TValue>>, IEnumerable<KeyValuePair<TKey, TValue>>, System.Collections.IEnumerable
    {
        #region IDictionary<TKey,TValue> Members

        /// <summary>
        /// Gets or sets TValue with the specified key.
        /// </summary>
        /// <value>The value stored under the key.</value>
        public new TValue this[TKey key]
        {
            get { return base[key]; }
            set
            {
                // The entry is backed up before it is written so that undo restores the earlier
                // value, or removes the key if it was absent.
                this.BackupEntry(key);
                base[key] = value;
            }
        }

        /// <summary>
        /// Add TValue with the given key.
        /// </summary>
        /// <param name="key">Lookup of TValue</param>
        /// <param name="value">TValue</param>
        public new void Add(TKey key, TValue value)
        {
            // The backup runs before base.Add, so an Add that throws on a duplicate key still
            // leaves an undo action that sets the entry back to its current value.
            this.BackupEntry(key);
            base.Add(key, value);
        }

        /// <summary>
        /// Remove TValue with the given key.
        /// </summary>
        /// <param name="key">Lookup of TValue to remove</param>
        /// <returns>True if key was found, else false.</returns>
        public new bool Remove(TKey key)
        {
            // Even a Remove of a missing key records an undo action; undoing it just removes the
            // key again.
            this.BackupEntry(key);
            return base.Remove(key);
        }

        /// <summary>
        /// Clears the dictionary.
        /// </summary>
        public new void Clear()
        {
            // Clear snapshots every entry, so a single undo restores the whole dictionary.
            this.BackupAllEntries();
            base.Clear();
        }

        #endregion

        #region ICollection <KeyValuePair<TKey,TValue>> Members

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            this.BackupEntry(item.Key);
            base.Add(item.Key, item.Value);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            TValue existing;
            // A pair is removed only when both its key and its value match, using the default
            // comparer; otherwise nothing is backed up.
            if (!base.TryGetValue(item.Key, out existing) || !EqualityComparer<TValue>.Default.Equals(existing, item.Value))
            {
                return false;
            }
            this.BackupEntry(item.Key);
            return base.Remove(item.Key);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Clear()
        {
            // This routes through the new Clear so that the snapshot is taken.
            this.Clear();
        }
        #endregion
        #region Private Implementation

        /// <summary>
        /// Check if not rolling.
        /// </summary>
        private static void CheckNotRolling ()
        {
            // Writing while the undo manager is rolling would record new actions during an undo or
            // redo, so it is refused.
            if (UndoManagerBase.Instance.IsRolling)
            {
                throw new System.InvalidOperationException("Cannot modify an UndoableDictionary when rolling.");
            }
        }

        /// <summary>
        /// Back up the entries.
        /// </summary>
        /// <param name="key">Key of value to backup.</param>
        private void BackupEntry(TKey key)
        {
            UndoableDictionary<TKey, TValue>.CheckNotRolling();
            // Every change registers one mergeable undo action that holds the prior state of the
            // key.
            UndoManagerBase.Instance.AddUndoAction(new UndoSetEntry(this, key), UndoActionType.Mergeable);
        }

        /// <summary>
        /// Virtual method to Set the entry.
        /// </summary>
        /// <param name="key">Reoslving value to return.</param>
        /// <param name="value">Value to set.</param>
        protected virtual void SetEntry(TKey key, TValue value)
        {
            // Undo writes through SetEntry and RemoveEntry, which skip backup; going through the
            // public members here would throw while rolling.
            base[key] = value;
        }

        /// <summary>
        /// Virtual method to reset the entry.
        /// </summary>
        /// <param name="key">Reoslving value to return.</param>
        /// <returns>True if removed, else false.</returns>
        protected virtual bool RemoveEntry(TKey key)
        {
            return base.Remove(key);
        }

        /// <summary>
        /// Virtual method before base clear.
        /// </summary>
        protected virtual void BeforeBaseClear()
        {
        }

        /// <summary>
        /// Back up all the entries.
        /// </summary>
        private void BackupAllEntries()
        {
            UndoableDictionary<TKey, TValue>.CheckNotRolling();
            UndoManagerBase.Instance.AddUndoAction(new UndoSetAllEntries(this), UndoActionType.Mergeable);
        }

        /// <summary>
        /// Set all the Entries with the given collection.
        /// </summary>
        /// <param name="entries">Entries to set.</param>
        private void SetEntries(ICollection<KeyValuePair<TKey, TValue>> entries)
        {
            // BeforeBaseClear runs before the clear and the refill, giving subclasses a hook
            // before the undo restore.
            this.BeforeBaseClear();
            base.Clear();
            foreach (KeyValuePair<TKey, TValue> entry in entries)
            {
                this.SetEntry(entry.Key, entry.Value);
            }
        }

        /// <summary>
        /// Undoable action to set an entry.
        /// </summary>
        private class UndoSetEntry : IUndoAction
        {
            /// <summary>
            /// The _dict.
            /// </summary>
            private readonly UndoableDictionary<TKey, TValue> dict;

            /// <summary>
            /// The _key.
            /// </summary>
            private readonly TKey key;

            /// <summary>
            /// The _old values.
            /// </summary>
            private readonly TValue oldValue;

            /// <summary>
            /// The _have old values.
            /// </summary>           
            private readonly bool haveOldValue;

            /// <summary>
            /// Initializes a new instance of the <see cref="UndoSetEntry"/> class.
            /// </summary>
            /// <param name="dict">the <see cref="UndoableDictionary{TKey,TValue}"/> that this undo action belongs to.</param>
            /// <param name="key">the key of the value to be changed.</param>
            public UndoSetEntry(UndoableDictionary<TKey, TValue> dict, TKey key)
            {
                this.dict = dict;
                this.key = key;
                // The prior state is captured when the action is built: whether the key existed,
                // and its value if it did.
                this.haveOldValue = dict.TryGetValue(key, out this.oldValue);
            }

            /// <summary>
            /// Gets the redo action to undoing this action (which will be the redo action), to a group.
            /// </summary>
            /// <returns>The redo action for this undo action.</returns>
            public IUndoAction GetRedoAction()
            {
                // The redo action is built from the dictionary's current state, so it has to be
                // taken before Apply runs.
                return new UndoSetEntry(this.dict, this.key);
            }

            /// <summary>
            /// Applies undo action.
            /// </summary>
            public void Apply()
            {
                if (this.haveOldValue)
                {
                    this.dict.SetEntry(this.key, this.oldValue);
                }
                else
                {
                    this.dict.RemoveEntry(this.key);
                }
            }
        }

        /// <summary>
        /// Undoable action to set all entries.
        /// </summary>
        private class UndoSetAllEntries : IUndoAction
        {
            /// <summary>
            /// The _dict.
            /// </summary>
            private readonly UndoableDictionary<TKey, TValue> dict;

            /// <summary>
            /// The _old values.
            /// </summary>
            private readonly KeyValuePair<TKey, TValue>[] oldEntries;

            /// <summary>
            /// Initializes a new instance of the <see cref="UndoSetAllEntries"/> class.
            /// </summary>
            /// <param name="dict">the <see cref="UndoableDictionary{TKey,TValue}"/> that this undo action belongs to.</param>
            public UndoSetAllEntries(UndoableDictionary<TKey, TValue> dict)
            {
                this.dict = dict;
                // The array copy keeps the snapshot fixed when the dictionary changes later.
                this.oldEntries = CollectionHelper.ToArray<KeyValuePair<TKey, TValue>>(dict);
            }

            /// <summary>
            /// Gets the redo action to undoing this action (which will be the redo action), to a group.
            /// </summary>
            /// <returns>The redo action for this undo action.</returns>
            public IUndoAction GetRedoAction()
            {
                return new UndoSetAllEntries(this.dict);
            }

            /// <summary>
            /// Applies undo action.
            /// </summary>
            public void Apply()
            {
                // The dictionary is emptied and then refilled from the snapshot.
                this.dict.SetEntries(this.oldEntries);
            }
        }
        #endregion
    }
}
