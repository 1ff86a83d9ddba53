namespace OblaLio.Commands
{
    /// <summary>
    /// Tells which bodies the shell (thin wall) commands and tools can work on.
    /// </summary>
    public static class ThinHelper
    {
        /// <summary>
        /// A body can be shelled only when it is closed (a solid).
        /// </summary>
        public static bool CanShell(this INominalBody body)
        {
            if (!body.Form.Body.IsClosedBody)
                return false;

            return true;
        }
    }
}
