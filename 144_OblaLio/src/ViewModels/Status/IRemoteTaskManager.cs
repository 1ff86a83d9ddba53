namespace OblaLio
{
    /// <summary>
    /// Keeps the list of running remote tasks: a command reports each task it sends off as started, processing, in
    /// error or finished (the status bar's remote task list implements it).
    /// </summary>
    public interface IRemoteTaskManager
    {
        void Start(RemoteTask.RemoteTaskAsyncBase task);

        void Processing(RemoteTask.RemoteTaskAsyncBase task);

        void Error(RemoteTask.RemoteTaskAsyncBase task);

        void Finish(RemoteTask.RemoteTaskAsyncBase task);
    }
}
