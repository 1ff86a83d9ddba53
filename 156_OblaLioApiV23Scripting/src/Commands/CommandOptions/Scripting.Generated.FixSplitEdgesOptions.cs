using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
  /// <summary>Options for the FixSplitEdges command</summary>
  public class FixSplitEdgesOptions : CommandOptionsBase
  {
    /// <summary>Return the minimum between two faces to be considered for processing</summary>
    [ValueParameter("DefaultMinAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDefaultMinAngle")]
    public static readonly double DefaultMinAngle = OblaLio.Commands.FixSplitEdgesCommand.DefaultMinAngle;

    /// <summary>Return the default maximum size of an edge</summary>
    [ValueParameter("DefaultMaxLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxLength")]
    public static readonly double DefaultMaxLength = OblaLio.Commands.FixSplitEdgesCommand.DefaultMaxLength;

    /// <summary>Return maximum size of edges considered if the value was set. If not set has no value.</summary>
    [ValueParameter("MaxEdgeLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptMaxEdgeLength")]
    public double? MaxEdgeLength { get; set; }

    /// <summary>Return the value for the minimum edge angle required for processing. Will only process if knot is on the shared angle of two or more faces.</summary>
    [ValueParameter("MinEdgeAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptMinEdgeAngle")]
    public double? MinEdgeAngle { get; set; }

    /// <summary>Construct an options object of default values.</summary>
    public FixSplitEdgesOptions()
    {
      // Null means unset. The statics taken from FixSplitEdgesCommand are not applied to these
      // properties.
      this.MaxEdgeLength = default(double?);
      this.MinEdgeAngle = default(double?);
    }
  }
}
