namespace OblaLio
{
    /// <summary>
    /// Base of the watchers, which attach handlers to events of the application and detach them
    /// when disposed.
    /// </summary>
    public abstract class WatchBase : DisposableWithNotify
    {
        /// <summary>
        /// Detaches whatever handlers the watcher has attached.
        /// </summary>
        protected abstract void RemoveHandler();

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    RemoveHandler();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
