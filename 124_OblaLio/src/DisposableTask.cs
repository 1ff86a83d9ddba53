namespace OblaLio
{
    /// <summary>
    /// Runs a task once when disposed, so a clean-up step can be pushed as an <see cref="System.IDisposable"/>.
    /// </summary>
    public sealed class DisposableTask : Disposable
    {
        private readonly Task task;

        public DisposableTask(Task task)
        {
            this.task = task;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && task != null)
            {
                task();
            }
            base.Dispose(disposing);
        }
    }
}
