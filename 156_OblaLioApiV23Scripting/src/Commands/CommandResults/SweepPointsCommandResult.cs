/*
 * Holds the outcome that SweepPoints.Execute returns: whether the sweep command succeeded, plus
 * the command info it used.
 */
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
  public class SweepPointsCommandResult : ICommandResult
  {
    protected ICommandInfo info;

    /// <summary>
    /// Info is null when a zero distance ended the call without running a command.
    /// </summary>
    internal SweepPointsCommandResult(bool success, ICommandInfo info)
    {
      this.Succeeded = success;
      this.info = info;
    }

    [CommandResultAccessMethod("body", false)]
    public CommandResultArgumentDescription body { get; set; }

    public bool Succeeded { get; private set; }
  }
}
