/*
 * Carries a visibility change's old and new values, set by the constructor and read-only to code
 * outside the class.
 */
using System;

namespace OblaLio.VisualizationTool {
    public class ToolVisibilityChangeEventArgs : EventArgs {
        public bool OldValue { get; private set; }
        public bool NewValue { get; private set; }

        public ToolVisibilityChangeEventArgs(bool oldValue, bool newValue) {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
