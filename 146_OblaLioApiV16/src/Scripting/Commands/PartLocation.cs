namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Where a command places or looks up what it makes (as the V17 and V23 scripting's
    /// PartLocation): the root part of the active document or the active part.
    /// </summary>
    public enum PartLocation
    {
        /// <summary>
        /// The top level (root) part of the active document.
        /// </summary>
        Root,
        /// <summary>
        /// The active part.
        /// </summary>
        Active
    }
}
