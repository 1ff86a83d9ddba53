using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for commands that sweep an input curve about a point</summary>
  public class SweepPointCommandOptions
  {
    /// <summary>
    /// Both flags start false, so the sweep runs forward on one side only.
    /// </summary>
    public SweepPointCommandOptions()
    {
      this.Backwards = false;
      this.BothSides = false;
    }

    [LocalizedParameter("Backwards", "ScriptBackwards")]
    public bool Backwards { get; set; }

    [LocalizedParameter("BothSides", "ScriptBothSides")]
    public bool BothSides { get; set; }
  }
}
