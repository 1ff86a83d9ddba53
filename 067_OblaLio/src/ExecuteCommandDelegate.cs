namespace OblaLio
{
  /// <summary>
  /// An Interface for executing a command with an optional task
  /// </summary>
  /// <param name="name">the name of the command</param>
  /// <param name="task">an optional reference to a Task - pass null if there isn't one</param>
  /// <returns></returns>
  public delegate bool ExecuteCommandDelegate(string name, Task task);
}
