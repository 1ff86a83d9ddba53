using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
  /// <summary>
  /// Result of mirroring components, listing the components the command created.
  /// </summary>
  public class MirrorComponentsCommandResult : CommandResult
  {
    /// <summary>
    /// The components that were created by the command.
    /// </summary>
    public ICollection<IComponent> CreatedComponents { get; private set; }

    /// <summary>
    /// MirrorComponentsCommandResult
    /// </summary>
    /// <param name="success">Execution status.</param>
    /// <param name="info">Command info.</param>
    internal MirrorComponentsCommandResult( bool success, ICommandInfo info )
      : base( success, info )
    {
      // Without command info CreatedComponents stays null rather than empty.
      if ( info != null )
      {
	CreatedComponents = GetCreated<IComponent>();
      }
    }
  }
}
