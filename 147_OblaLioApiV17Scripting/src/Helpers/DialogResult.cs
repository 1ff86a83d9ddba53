using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    /// <summary>
    /// Identifies the result of a message box operation.
    /// </summary>
    public enum DialogResult
    {
        /// <summary>
        /// Abort is 0 and is the default, and None sits at 6, so an unset result reads as Abort,
        /// not None.
        /// </summary>
        Abort,
        OK,
        Cancel,
        Yes,
        No,
        Ignore,
        None,
        Retry,
    }
}
