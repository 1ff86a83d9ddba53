using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for SymmetricConstraint command</summary>
  public class SymmetricConstraintOptions
  {
    /// <summary>Force the center line to pass through the ends of the constraint</summary>
    [LocalizedParameter("SymmetricEnds", "ScriptSymmetricEnds")]
    public bool SymmetricEnds { get; set; }
    /// <summary>
    /// By default the center line is not forced through the ends of the constraint.
    /// </summary>
    public SymmetricConstraintOptions()
    {
      this.SymmetricEnds = false;
    }
  }
}
