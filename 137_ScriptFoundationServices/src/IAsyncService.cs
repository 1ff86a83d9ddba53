namespace ScriptFoundation.Services
{
    /// <summary>
    /// Tells whether the program is waiting for asynchronous work, during which a running script
    /// holds back.
    /// </summary>
    public interface IAsyncService
    {
        bool IsWaitingForAsync { get; }
    }
}
