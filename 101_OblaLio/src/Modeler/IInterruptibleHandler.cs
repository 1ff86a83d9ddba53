namespace OblaLio.Modeler
{
    /// <summary>
    /// Interface for objects that can periodically be interrupted by a calling method. Use CheckInterrupt
    /// to periodically check for an interrupt, which will return true if the thread was interrupted.
    /// </summary>
    public interface IInterruptibleHandler
    {
        /// <summary>
        /// Checks for an interrupt condition. Returns true if the interrupt occurred,
        /// otherwise false. 
        /// </summary>
        bool CheckInterrupt();
    }
}
