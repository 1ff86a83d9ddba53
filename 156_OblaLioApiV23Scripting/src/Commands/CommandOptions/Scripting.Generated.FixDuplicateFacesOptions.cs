using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for FixDuplicateFaces command</summary>
  public class FixDuplicateFacesOptions : CommandOptionsBase
  {
    /// <summary>Default value for max gap</summary>
    [ValueParameter("DefaultMaxGapDistance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxGapDistance")]
    public static readonly double DefaultMaxGapDistance = 0.0001;

    /// <summary>Fix gaps up to this distance</summary>
    [ValueParameter("MaxGap", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxGap")]
    public double MaxGap { get; set; }
    /// <summary>
    /// MaxGap starts from the read-only default, 0.0001 in document length units.
    /// </summary>
    public FixDuplicateFacesOptions()
    {
      this.MaxGap = DefaultMaxGapDistance;
    }
  }
}
