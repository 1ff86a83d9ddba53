namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Values the commands' validation attributes share.
    /// </summary>
    internal static class Private
    {
        /// <summary>
        /// Every selection type: a selection validated with it may hold any kind of object.
        /// </summary>
        internal const OblaLio.Scripting.SelectionType AllSelectTypes = OblaLio.Scripting.SelectionType.All;
    }
}
