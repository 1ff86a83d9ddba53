using Internal = OblaLio;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Lets a Task be invoked remotely; KeepAliveObject keeps the object alive while it is held.
  /// </summary>
  internal class TaskShim : KeepAliveObject
  {
    private readonly Task task;

    public TaskShim(Task task)
    {
      this.task = task;
    }

    public void Execute()
    {
      task.Invoke();
    }
  }
}
