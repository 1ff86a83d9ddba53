namespace OblaLio.UserInterface
{
    public interface IEscapeHandler
    {
        /// <summary>
        /// Called whenever an escape event is sent to the  tool.
        /// </summary>
        /// <returns>Should return true if the escape event was consumed.</returns>
        bool ProcessEscape();
    }
}
