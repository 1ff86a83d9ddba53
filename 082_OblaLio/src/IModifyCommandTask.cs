namespace OblaLio.Commands
{
    /// <summary>
    /// The task of a modify command as the command takes it: the change it makes to the document,
    /// run by Invoke. A ModifyCommandTask converts to it.
    /// </summary>
    public class IModifyCommandTask
    {
        private readonly ModifyCommandTask task;

        public IModifyCommandTask(ModifyCommandTask task)
        {
            this.task = task;
        }

        public void Invoke()
        {
            if (task != null)
            {
                task();
            }
        }

        public static implicit operator IModifyCommandTask(ModifyCommandTask task)
        {
            return task == null ? null : new IModifyCommandTask(task);
        }
    }
}
