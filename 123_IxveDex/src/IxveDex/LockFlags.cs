namespace DxWrapper
{
        /// <summary>
        /// Describes options that affect how Lock() behaves.
        /// </summary>
        public enum LockFlags
        {
            /// <summary>
            /// Flags are OR-ed together; values are single bits except None.
            /// </summary>
            None = 0x0,	 // normal lock
            ReadOnly = 0x10,     // lock the buffer for reading only, not writing.
            NoSystemLock = 0x800,    // do not take the system-wide critical section for the duration of the lock.
            NoOverwrite = 0x1000,    // the application will not overwrite data used by pending draw calls.
            /// <summary>
            /// Discard and NoOverwrite each state a different promise about the buffer contents.
            /// </summary>
            Discard = 0x2000,    // discards the data in the buffer.  Lock will return a pointer to a new buffer without waiting for the previous to be freed.
            DoNotWait = 0x4000,  // if we cannot lock now, return an error, do not block.
            NoDirtyUpdate = 0x8000,  // do not add a dirty region for this lock.
            DISCARD = Discard,
            FastNoDirty = NoSystemLock | NoDirtyUpdate,    // a quick read lock: no system-wide critical section, no dirty region.
            FastGeometryHint = NoSystemLock | Discard,    // geometry written anew each time: no critical section, the old contents discarded.
        }
}
