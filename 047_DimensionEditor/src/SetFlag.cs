using OblaLio.Api.V23;

namespace DimensionEditor {
    // For behaviors whose scope can be defined lexically, such as event
    // handlers installed and deinstalled, etc.
    // If you want "not thread safe", set autoDispose = false and use using() {} and
    // be sure to manually call Clear() prior to exiting the block in all code paths.
    // If you want "thread safe", set autoDispose = true 
    public class SetFlag : Disposable {
        /// <summary>
        /// Sets a flag for a scope and restores it afterwards. With autoDispose true, Dispose
        /// restores the old value; with it false, the caller must call Clear on every path.
        /// </summary>
        private readonly bool autoDispose;
        private readonly Flag flag;
        private readonly bool oldValue;


        // Will not be thread safe if autoDispose is false, because
        // no disposal takes place, therefore no reset of the flag value
        public SetFlag(
            Flag flag,
            bool newValue,
            bool autoDispose = true) {
            this.flag               = flag;
            this.autoDispose        = autoDispose;
            // The old value is captured before the change, so Clear and Dispose restore the value
            // from before this scope. Nested scopes unwind correctly only when they are disposed
            // in reverse order.
            oldValue                = flag.Value;
            flag.Value              = newValue;
        }


        // Manual clear, in case autoDispose is FALSE
        public void Clear() {
            // Restoring the old value raises FlagValueChanged when the value differs from the
            // current one.
            flag.Value              = oldValue;
        }


        // Reset the flag value on dispose if autoDispose is TRUE;
        protected override void Dispose(
            bool disposing) {
            try {
                if (autoDispose) {
                    if (disposing) {
                        flag.Value  = oldValue;
                    }
                }
            } finally {
                base.Dispose(disposing);
            }
        }
    }
}
