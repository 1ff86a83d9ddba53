using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for FixCurveGaps command</summary>
  public class FixCurveGapsOptions : CommandOptionsBase
  {
    /// <summary>Default value for Distance</summary>
    [ValueParameter("DefaultDistance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultDistance")]
    public static double DefaultDistance = 0.0001;

    /// <summary>Fix problems at curve ends within given distance.</summary>
    [ValueParameter("Distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance")]
    public double Distance { get; set; }
    /// <summary>
    /// DefaultDistance is a writable static field, so a change to it alters the starting Distance
    /// of every instance created afterwards.
    /// </summary>
    public FixCurveGapsOptions()
    {
      this.Distance = DefaultDistance;
    }
  }
}
