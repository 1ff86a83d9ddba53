/*
 * Holds the Linear and Reversed flags for pulling a curve point, both set to false explicitly in
 * the constructor.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the PullCurvePoint command</summary>
  public class PullCurvePointOptions
  {
    public PullCurvePointOptions()
    {
      this.Linear = false;
      this.Reversed = false;
    }

    [LocalizedParameter("Linear", "ScriptLinear")]
    public bool Linear { get; set; }

    [LocalizedParameter("Reversed", "ScriptReversed")]
    public bool Reversed { get; set; }
  }
}
