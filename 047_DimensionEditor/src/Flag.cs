using System;

namespace DimensionEditor {
    // Flags and SetFlags
    public class Flag {
        /// <summary>
        /// A bool wrapper that raises FlagValueChanged only when the value actually changes.
        /// </summary>
        private bool                flagValue;


        // Event whenever the value changes
        public event EventHandler   FlagValueChanged;


        private void OnFlagValueChanged() {
            if (FlagValueChanged == null) {
                return;
            }
            FlagValueChanged(this, EventArgs.Empty);
        }


        public Flag(
            bool flagValue) {
            this.flagValue = flagValue;
        }


        // Bool value accessors; trigger event if value changes
        public bool Value {
            get => flagValue;
            set {
                // Assigning the same value raises no event, so listeners see only real changes.
                if (flagValue == value) {
                    return;
                }
                flagValue = value;
                OnFlagValueChanged();
            }
        }


        // Will match any Flag where a bool is expected OR a Flag is expected
        public static implicit operator bool(
            Flag flag) {
            // A null Flag throws here when it is converted to bool.
            return flag.Value;
        }


        // Will match any Flag where a bool is expected OR a Flag is expected
        public static implicit operator Flag(
            bool                flagValue) {
            // Each conversion creates a new Flag. Assigning a bool to a Flag variable replaces the
            // instance, so handlers attached to the old one are no longer reached.
            return new Flag(flagValue);
        }


        public override string ToString() {
            return this.flagValue.ToString();
        }
    }
}
