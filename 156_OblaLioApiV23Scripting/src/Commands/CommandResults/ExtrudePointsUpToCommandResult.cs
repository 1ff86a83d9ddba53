/*
 * Holds the outcome that ExtrudePointsUpTo.Execute returns: whether the initializer succeeded,
 * plus the command info it used.
 */
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
  public class ExtrudePointsUpToCommandResult : ICommandResult
  {
    protected ICommandInfo info;

    /// <summary>
    /// Every call that gets past validation passes the caller's info or a temporary one here.
    /// </summary>
    internal ExtrudePointsUpToCommandResult(bool success, ICommandInfo info)
    {
      this.Succeeded = success;
      this.info = info;
    }

    [CommandResultAccessMethod("body", false)]
    public CommandResultArgumentDescription body { get; set; }

    public bool Succeeded { get; private set; }
  }
}
