/*
 * Holds the outcome that ExtrudePoints.Execute and SetDimension return: whether the command
 * succeeded, plus the command info it ran under.
 */
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
  public class ExtrudePointsCommandResult : ICommandResult
  {
    protected ICommandInfo info;

    /// <summary>
    /// Info is null when Execute took the zero-distance shortcut without running a command.
    /// </summary>
    internal ExtrudePointsCommandResult(bool success, ICommandInfo info)
    {
      this.Succeeded = success;
      this.info = info;
    }

    [CommandResultAccessMethod("body", false)]
    public CommandResultArgumentDescription body { get; set; }

    public bool Succeeded { get; private set; }
  }
}
