namespace OblaLio.SessionCore
{
    /// <summary>
    /// The task of a command frame opened by <see cref="SessionCore.StartCommand"/>: the work is done by the
    /// caller between StartCommand and EndCommand, so the frame's own task does nothing.
    /// </summary>
    public static class EmptyTask
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        public static void Default()
        {
        }
    }
}
