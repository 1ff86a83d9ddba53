/*
 * Holds the outcome that RevolvePoints.Execute returns: whether the revolve command succeeded,
 * plus the command info it used.
 */
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
  public class RevolvePointsCommandResult : ICommandResult
  {
    ICommandInfo info;

    /// <summary>
    /// Info is null when a zero angle ended the call without running a command.
    /// </summary>
    internal RevolvePointsCommandResult(bool success, ICommandInfo info)
    {
      this.Succeeded = success;
      this.info = info;
    }

    [CommandResultAccessMethod("body", false)]
    public CommandResultArgumentDescription body { get; set; }

    public bool Succeeded { get; private set; }
  }
}
