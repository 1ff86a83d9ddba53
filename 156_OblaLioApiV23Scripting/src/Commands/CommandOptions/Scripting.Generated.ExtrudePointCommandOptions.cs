namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the ExtrudePoint command</summary>
  public class ExtrudePointCommandOptions : SweepPointCommandOptions
  {
    /// <summary>
    /// This adds nothing to the base class, so it has the same defaults: not backwards and not both
    /// sides.
    /// </summary>
    public ExtrudePointCommandOptions() { }
  }
}
