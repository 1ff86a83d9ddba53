namespace OblaLio.Api.V22
{
    /// <summary>
    /// Runs document changes as one undoable task, as V23's WriteBlock (the member the V22 callers
    /// use).
    /// </summary>
    public static class WriteBlock
    {
        /// <summary>
        /// Runs the task as one undoable step named text (through V23's ExecuteTask).
        /// </summary>
        public static void ExecuteTask(string text, Task task)
        {
            if (task == null)
                throw new System.ArgumentNullException("task");
            V23.WriteBlock.ExecuteTask(text, () => task());
        }
    }
}
